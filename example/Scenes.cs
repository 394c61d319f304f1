// The scenes, built in code as Unity would load them: the objects, their scripts, the references
// between them and the scene settings. Art, clips, sounds and prefabs are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	public static void Load(string scene) {
		// The host is cleared before building, so loading a scene again starts over; J15 loads
		// "game" twice.
		Host.Clear();
		switch (scene) {
			case "game": Game(); break;
			// GameObject.Find already sees Box here because the GameObject constructor registers
			// it with the host.
			case "tilt": Art("Box", null).AddComponent<AccelerationScript>().m_box = GameObject.Find("Box"); break;
			case "circle": new GameObject("Ring").AddComponent<CircleMesh>().mat = new Material(); break;
			case "fortumo": new GameObject("FortumoDemo").AddComponent<FortumoExamples>(); break;
			default: throw new ArgumentException("no scene " + scene + "; scenes: game, tilt, circle, fortumo");
		}
	}

	static void Game() {
		// Fog starts on; J06 turns it off and expects one frame to turn it back on.
		RenderSettings.fog = true;

		GameObject gameUI = new GameObject("GameUI");
		GameUIController ui = gameUI.AddComponent<GameUIController>();
		ui.m_PanelManager = gameUI.AddComponent<PanelManager>();
		ui.m_InitPanel = Art("InitPanel", gameUI);
		// The start panel is also the current one, the state J13 expects once the tutorial ends.
		ui.m_PanelManager.CurrentPanel = ui.m_InitPanel;
		ui.m_MoneyLabel = Art("MoneyLabel", gameUI).AddComponent<UILabel>();
		ui.m_MoneyLabel.text = "0";
		new GameObject("UIController").AddComponent<UIController>();
		new GameObject("DailyLogin").AddComponent<DailyLoginPlugin>();
		new GameObject("DailyTime").AddComponent<DailyTime>().m_TimeServerUrl = "http://127.0.0.1:8000/";

		// Runner at z -40 carries Robot, Wave and Death; the camera below sits at (0, 3.5, -44), 4
		// behind the runner and 3.5 above it.
		GameObject runner = At(new GameObject("Runner"), 0, 0, -40);
		runner.AddComponent<RoleControl>();
		RoleLogic role = runner.AddComponent<RoleLogic>();
		role.m_CurrentRolePosTransform = runner.transform;
		// Robot gets attack1 to attack3, and attack1, being first, is the default.
		GameObject robot = Art("Robot", runner, "attack1", "attack2", "attack3");
		role.m_CurrentAnimEvent = robot.AddComponent<RoleAnimEvent>();
		// Wave sits 4 ahead of Robot and Death 6 ahead of Runner, so Death is 2 beyond the wave
		// (world z -34 against -36); J12 moves Wave to 10, which puts Death 4 behind it.
		At(Child("Wave", robot), 0, 0, 4).AddComponent<RobotWaveControl>().root = robot.transform;
		GameObject death = At(Art("Death", runner), 0, 0, 6);
		// Death starts hidden; J13 sees it shown once the death step begins.
		death.renderer.enabled = false;
		death.AddComponent<DeathControl>();

		GameObject camera = At(new GameObject("GameCamera"), 0, 3.5f, -44);
		// A 180° turn about y makes the camera face -z, the direction J04 checks after
		// ResetToInit.
		camera.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
		GameObject shake = Child("CameraShake", camera);
		// Tagged MainCamera, the tag Unity's Camera.main looks for; the tests read this child
		// camera as Camera.main.
		shake.tag = "MainCamera";
		shake.AddComponent<Camera>().orthographic = true;
		CameraFocus focus = camera.AddComponent<CameraFocus>();
		focus.m_FocusObj = runner;
		focus.m_ChildObj = shake;
		focus.m_FocusDelta = new Vector3(0, -5, 10);
		new GameObject("UICamera").AddComponent<Camera>().gameObject.AddComponent<CameraUIControl>();

		// The door at z -38, 2 ahead of the runner, starts its DoorBreak clip when the scene
		// loads.
		GameObject door = At(Art("StartDoor", null, "DoorBreak"), 0, 0, -38);
		door.AddComponent<SceneStartObj>();
		door.animation.Play("DoorBreak");

		GameObject road = new GameObject("Road");
		Art("Monster1", road);
		Art("Monster2", road);
		Host.Prefab(road);
		At(new GameObject("SceneBuilder"), 0, 0, -40).AddComponent<SceneBuilder>().m_RoadPrefab = road;
		// FreeCamera starts at z -40 with speed 5; J05 finds it at -39 after 10 frames.
		At(new GameObject("FreeCamera"), 0, 3, -40).AddComponent<CameraMove>().speed = 5;

		GameObject coin = Art("Coin", null);
		Host.Prefab(coin);
		new GameObject("PrefabInterface").AddComponent<PrefabInterface>().m_AnimCoinArray = new GameObject[] { coin };
		new GameObject("Coins").AddComponent<CoinAnim>().m_Dir = new Vector3(0, 0, 1);
		// J11 expects PlayBackAnim to run at this speed of 0.5.
		Art("PlayBack", null, "PlayBackAnim").AddComponent<PlayBackAnimController>().m_PlaySpeed = 0.5f;
		// J17 expects x to reach 10 after 50 frames: 0.5 × 20 a second for one second.
		new GameObject("TestMove").AddComponent<Testmove>().dir = new Vector3(0.5f, 0, 0);

		GameObject sound = new GameObject("Sound");
		sound.AddComponent<AudioSource>();
		// PlaySoundByName matches clips by these names, and J13 looks for both names in the
		// output.
		sound.AddComponent<SoundController>().m_Clips = new AudioClip[] { Clip("TutorialStepFinish"), Clip("AllTutorialFinish") };

		GameObject tutorial = new GameObject("Tutorial");
		TutorialManager manager = tutorial.AddComponent<TutorialManager>();
		manager.m_Enable = true;
		// The mask starts hidden and can't be touched; J13 expects its renderer and collider both
		// on once the tutorial ends.
		manager.m_TutorialMask = Art("TutorialMask", tutorial);
		manager.m_TutorialMask.renderer.enabled = false;
		manager.m_TutorialMask.collider.enabled = false;
		// Five steps in play order, each on its own child of Tutorial, so a message such as "send
		// TutorialTurn EndTutorial" reaches one step only.
		manager.m_Tutorials = new TutorialBase[] { Step<TutorialTurn>(tutorial), Step<TutorialJump>(tutorial),
			Step<TutorialTilt>(tutorial), Step<TutorialAttack>(tutorial), Step<TutorialDeath>(tutorial) };
		((TutorialDeath)manager.m_Tutorials[4]).m_DeathLogic = death.AddComponent<DeathLogic>();
	}

	// A step on its own object, each of its GameObject fields (m_Name) a placeholder named Name.
	static T Step<T>(GameObject tutorial) where T : TutorialBase {
		T step = Child(typeof(T).Name, tutorial).AddComponent<T>();
		// Without flags GetFields lists only public fields, inherited ones included, so private
		// GameObject fields stay null.
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(GameObject)) {
				// Drops the "m_" prefix: m_LeftArrow gives an object LeftArrow with clips
				// LeftArrow, LeftArrowInit and ShowLeftArrow, the names J13 plays and checks.
				string name = f.Name.Substring(2);
				f.SetValue(step, Art(name, step.gameObject, name, name + "Init", "Show" + name));
			}
		}
		return step;
	}

	// A placeholder: a blank picture that can be touched, with the clips named (the first one the default).
	static GameObject Art(string name, GameObject parent, params string[] clips) {
		GameObject go = Child(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<Collider>();
		if (clips.Length > 0) {
			Animation animation = go.AddComponent<Animation>();
			foreach (string clip in clips) {
				AnimationClip c = new AnimationClip();
				c.name = clip;
				animation.AddClip(c, clip);
			}
		}
		return go;
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// Setting parent keeps the world placement, so the local position and rotation are
			// reset after it to sit exactly on the parent, and At can then offset from there.
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		return go;
	}

	// Placed under its parent.
	static GameObject At(GameObject go, float x, float y, float z) {
		// With no parent this is the world position.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static AudioClip Clip(string name) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
