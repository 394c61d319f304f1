// Stand-in for the Unity engine (the host program): the built-in components and assets, with only
// the members that the game's scripts, the example and the tests use. Nothing is drawn or heard.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public bool orthographic;
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public float aspect = 1.5f;

		// The first camera on an object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject go in Host.Objects) {
					if (go.tag == "MainCamera" && go.camera != null) {
						return go.camera;
					}
				}
				return null;
			}
		}
	}

	public class Material : Object {
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer {
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		public void Clear() {
			vertices = new Vector3[0];
			colors = new Color[0];
			uv = new Vector2[0];
			triangles = new int[0];
		}
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class AnimationClip : Object {
	}

	public class AnimationState {
		public string name;
		public float speed = 1;
	}

	// Clips have no length here: the one played runs until it is stopped or another is played.
	public class Animation : Behaviour, IEnumerable {
		public AnimationClip clip;
		List<AnimationState> m_States = new List<AnimationState>();
		string m_Playing;

		// null for a clip that was never added.
		public AnimationState this[string name] {
			get {
				foreach (AnimationState state in m_States) {
					if (state.name == name) {
						return state;
					}
				}
				return null;
			}
		}

		// The first clip added is the default one.
		public void AddClip(AnimationClip clip, string newName) {
			AnimationState state = new AnimationState();
			state.name = newName;
			m_States.Add(state);
			if (this.clip == null) {
				this.clip = clip;
			}
		}

		public bool Play() {
			return clip != null && Play(clip.name);
		}

		public bool Play(string animation) {
			if (this[animation] == null) {
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			m_Playing = animation;
			return true;
		}

		public void Stop() {
			m_Playing = null;
		}

		public bool IsPlaying(string name) {
			return m_Playing == name;
		}

		// The clips' states.
		public IEnumerator GetEnumerator() {
			return m_States.GetEnumerator();
		}
	}

	public class AudioClip : Object {
	}

	// There is no sound device: a clip played is printed.
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Debug.Log("Sound: " + clip.name);
		}
	}

	public class TextAsset : Object {
		public string text;
	}
}
