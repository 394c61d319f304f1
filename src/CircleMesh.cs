/*
 * Builds a flat ring arc, with inner radius 5 and outer radius 6, and rebuilds it every frame; the
 * arc grows by 90 degrees per second and starts again after a full turn. Start adds a MeshFilter
 * and a MeshRenderer, assigns the material and creates the single Mesh that Update reuses. Update
 * turns the current angle into a count of edges spaced 5 degrees apart. It places an outer and an
 * inner vertex on each edge and joins each pair of neighbouring edges with two triangles. OnGUI
 * offers a button that switches Time.timeScale between 1 and 0.
 */
using UnityEngine;

public class CircleMesh : MonoBehaviour {
    static int SLICE_ANGLE = 5;
    public Material mat;

    MeshFilter _circleMeshFilter;
    MeshRenderer _circleMeshRenderer;
    Mesh _circleMesh;
    Vector3[] _circleVertices;
    Vector2[] _circleUV;
    Color[] _circleColor;
    
    int[] _circleIndex;

    float _angle;

    // Use this for initialization
    void Start()
    {
        _circleMeshFilter = (MeshFilter)gameObject.AddComponent(typeof(MeshFilter));
        _circleMeshRenderer = (MeshRenderer)gameObject.AddComponent(typeof(MeshRenderer));
        gameObject.renderer.material = mat;

        _circleMesh = new Mesh();
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is scaled by timeScale, so the arc stops growing while pauseTime holds
        // timeScale at 0.
        _angle += Time.deltaTime * 90;
        _angle = _angle % 360;

        // Edge count is floor(angle / 5) + 1. For example, 47.3 degrees gives 47 / 5 = 9, plus 1
        // makes 10 edges, which means 20 vertices and 9 quads.
        int SLICE = (int)_angle;
        SLICE /= SLICE_ANGLE;
        SLICE++;
        _circleVertices = new Vector3[SLICE * 2];
        _circleUV = new Vector2[SLICE * 2];
        _circleColor = new Color[SLICE * 2];


        // Each gap between edge i and edge i+1 is a quad of two triangles, which takes 6 indices,
        // and there are SLICE - 1 gaps.
        _circleIndex = new int[(SLICE - 1) * 2 * 3];

        for (int i = 0; i < SLICE; i++)
        {
            float _edgeAngle = i * SLICE_ANGLE * Mathf.Deg2Rad;
            float _insideX = 5 * Mathf.Cos(_edgeAngle);
            float _outsideX = 6 * Mathf.Cos(_edgeAngle);
            float _insideY = 5 * Mathf.Sin(_edgeAngle);
            float _outsideY = 6 * Mathf.Sin(_edgeAngle);
            // Even indices hold outer vertices and odd indices hold inner ones; the triangle loop
            // below relies on this pairing.
            _circleVertices[i * 2] = new Vector3(_outsideX, _outsideY, 0);
            _circleVertices[i * 2 + 1] = new Vector3(_insideX, _insideY, 0);
            _circleColor[i * 2] = Color.white;
            _circleColor[i * 2 + 1] = Color.white;

            float _uvStep = 1.0f / (SLICE - 1);
            // U falls from 1 at the first edge to 0 at the last (i * step reaches 1 when i = SLICE
            // - 1). V is 1 on the outer edge and 0 on the inner edge, so the texture stretches
            // over the current arc.
            _circleUV[i * 2] = new Vector2(1 - i * _uvStep, 1);
            _circleUV[i * 2 + 1] = new Vector2(1 - i * _uvStep, 0);
        }

        for (int i = 0; i < SLICE - 1; i++)
        {
            // The triangles (outer i, inner i, outer i+1) and (outer i+1, inner i, inner i+1)
            // cover the quad with the same winding.
            _circleIndex[6 * i] = i * 2;
            _circleIndex[6 * i + 1] = i * 2 + 1;
            _circleIndex[6 * i + 2] = i * 2 + 2;
            _circleIndex[6 * i + 3] = i * 2 + 2;
            _circleIndex[6 * i + 4] = i * 2 + 1;
            _circleIndex[6 * i + 5] = i * 2 + 3;
        }
        // Clear runs before the new arrays are assigned because the vertex count changes each
        // frame, and the old triangle list could point past a shorter vertex array.
        _circleMesh.Clear();
        _circleMesh.vertices = _circleVertices;
        _circleMesh.colors = _circleColor;
        _circleMesh.uv = _circleUV;
        _circleMesh.triangles = _circleIndex;
        _circleMeshFilter.mesh = _circleMesh;
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 100), "Test"))
        {
            pauseTime();
        }
    }

    void pauseTime()
    {
        // Uses tolerances instead of exact comparison; a timeScale outside both bands, such as
        // 0.5, is left unchanged.
        if (Time.timeScale <= 1.001f && Time.timeScale > 0.999f)
        {
            Time.timeScale = 0f;
        }
        else if (Time.timeScale < 0.001f && Time.timeScale > -0.001f)
        {
            Time.timeScale = 1f;
        }
    }

    void OnApplicationFocus(bool focus)
    {
        Debug.LogWarning("&YYYYYY   " + focus);
    }
}
