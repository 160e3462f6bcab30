/*
 * Draws a radar chart into a render texture so UI can show it as an image. RadarChartManager makes
 * three RadarChartCamera instances from a prefab, each placed at its own position and left
 * inactive. A RadarChartTexture picks one by cameraNo and copies its values, colours and line
 * width into that camera's public fields. It then calls UpdateMesh, which rebuilds the filled
 * board mesh and the outline mesh from param and renders once into the camera's 256×256 texture.
 * Two RadarChartTexture components with the same cameraNo therefore show the same texture, holding
 * whichever values were rendered last.
 */
using UnityEngine;
using Torravan;
using FOX3api;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public class RadarChartCamera : MonoBehaviour {

  /// <summary>
  /// Spoke length in mesh units for a value of 1. A full value plus the largest line width of 10
  /// reaches 127, which the anchor scale set in Init keeps inside the camera's half-height of 129
  /// mesh units.
  /// </summary>
  const float boardLength = 117f;

  int cameraNo = 0;

  MeshRenderer lineRenderer;
  MeshRenderer boardRenderer;

  Mesh radarLineMesh;
  Mesh radarBoardMesh;

  /// <summary>
  /// One value per axis, from 0 to 1. The array's length sets the number of spokes, and each value
  /// scales its spoke's vertex distance from the centre.
  /// </summary>
  [Range(0.0f, 1.0f)]
  public float[] param = new float[5];

  [Range(1.0f, 10.0f)]
  public float lineWidth = 10f;
  public Color lineColor = Color.red;
  public Color boardColor = Color.blue;

  /// <summary>
  /// Edge length of the square render texture created in Init.
  /// </summary>
  const float texSize = 256f;
  Camera myCamera;
  /// <summary>
  /// Set at the end of Init so that the call from OnEnable after Awake does not create a second
  /// texture, second materials and second meshes.
  /// </summary>
  bool isInit = false;

  void Awake() {
    Init();
  }

  void OnEnable() {
    Init();
  }

  /// <summary>
  /// Needs a Camera on this object and the children RadarChart, RadarChart/Line and
  /// RadarChart/Board, the last two each with a MeshRenderer and a MeshFilter. If FindChild returns
  /// null, the .gameObject access throws.
  /// </summary>
  void Init() {
    if(isInit) return;

    myCamera = GetComponent<Camera>();

    // RenderTexture生成
    RenderTexture renderTexture = new RenderTexture((int)texSize, (int)texSize, 0);
    // Created with no depth buffer (depth 0); the camera draws into this texture instead of the
    // screen.
    renderTexture.Create();
    renderTexture.name = "RadarChartCameraTexture";
    myCamera.targetTexture = renderTexture;

    // child in RadarChartCamera
    GameObject RadarChartAnchor = this.transform.FindChild("RadarChart").gameObject;
    // カメラに合わせてスケール変更
    {
      // For example, an orthographic size of 64.5 gives a scale of 0.5, so 129 mesh units always
      // equal the camera's half-height.
      var camSize = myCamera.orthographicSize / 129f;

      RadarChartAnchor.transform.localScale = new Vector3(camSize, camSize, camSize);
    }

    // Line
    {
      GameObject lineAnchor = this.transform.FindChild("RadarChart/Line").gameObject;
      var renderer = lineAnchor.GetComponent<MeshRenderer>();
      // Each camera gets its own material instance, so colours set later through ChangeColor
      // affect only this chart.
      var mat = new Material(Shader.Find("Unlit/Color"));
      mat.SetColor("_Color", lineColor);
      renderer.material = mat;
      lineRenderer = renderer;

      var radarLine = lineAnchor.GetComponent<MeshFilter>();
      Mesh meshLine = new Mesh();
      meshLine.name = "RadarLine";
      // Built from whatever param holds at start-up; later values arrive through UpdateMesh.
      UpdateLineMesh(meshLine, boardLength, lineWidth);
      radarLine.mesh = meshLine;
      radarLineMesh = meshLine;
    }

    // Board
    {
      GameObject boardAnchor = this.transform.FindChild("RadarChart/Board").gameObject;
      var renderer = boardAnchor.GetComponent<MeshRenderer>();
      var mat = new Material(Shader.Find("Alpha Color"));
      mat.SetColor("_Color", boardColor);
      renderer.material = mat;
      boardRenderer = renderer;

      var radarBoard = boardAnchor.GetComponent<MeshFilter>();
      Mesh board = new Mesh();
      board.name = "RadarBoard";
      UpdateBoardMesh(board, boardLength);
      radarBoard.mesh = board;
      radarBoardMesh = board;
    }

    // y Offset
    ChangeCameraNo(cameraNo);

    isInit = true;
  }

  /// <summary>
  /// Moves the camera to x = 10·cameraNo at height 1000, so each chart sits at its own place in the
  /// scene; for example, index 2 goes to (20, 1000, 0).
  /// </summary>
  public void ChangeCameraNo(int cameraNo) {
    this.cameraNo = cameraNo;

    var pos = new Vector3(10 * cameraNo, 1000f, 0f);
    this.transform.position = pos;
  }

  public RenderTexture GetRenderTexture() {
    return myCamera.targetTexture;
  }

  void ChangeColor(Material mat, Color color) {
    mat.SetColor("_Color", color);
  }

  /// <summary>
  /// Activates the camera only for one manual render into its texture and restores whichever
  /// RenderTexture was active before. The camera object is left inactive afterwards so it does not
  /// draw every frame.
  /// </summary>
  void Render() {
    myCamera.gameObject.SetActive(true);
    RenderTexture rt = RenderTexture.active;
    RenderTexture.active = myCamera.targetTexture;
    myCamera.Render();
    RenderTexture.active = rt;
    myCamera.gameObject.SetActive(false);
  }

  /// <summary>
  /// Builds the outline as one quad per edge between neighbouring spokes. Vertices 4i and 4i+2 lie
  /// on the inner edge from spoke i to spoke i+1, and 4i+1 and 4i+3 are the same points pushed out
  /// by width along the direction halfway between the two spokes. With 5 values, div is 72°, spoke
  /// i points 72·i degrees from +Y, and edge 0 is pushed out along 36°.
  /// </summary>
  void UpdateLineMesh(Mesh mesh, float length, float width) {
    List<Vector3> vertices = new List<Vector3>();
    List<int> triangles = new List<int>();

    var steps = param.Length;
    var div = 0f;
    // With an empty param, div stays 0 and every loop below runs zero times, giving an empty mesh.
    if (steps > 0) div = (360f / steps);

    // from Origin ... to point
    var toPoints = new Vector3[steps];
    for (int i = 0; i < steps; ++i) {
      var q = Quaternion.AngleAxis(div * i + div * 0.5f, -Vector3.forward);
      var toPoint = q * Vector3.up;
      toPoints[i] = toPoint;
    }

    for (int i = 0; i < steps; ++i) {
      var q = Quaternion.AngleAxis(div * i, -Vector3.forward);
      var v = q * Vector3.up * length * param[i];
      vertices.Add(v);
      var q2 = Quaternion.AngleAxis(div * i, -Vector3.forward);
      var v1 = q2 * Vector3.up * length * param[i] + (width * toPoints[i]);
      vertices.Add(v1);

      // Wraps the last edge back to spoke 0, closing the outline.
      var j = (i + 1) % steps;
      var q3 = Quaternion.AngleAxis(div * j, -Vector3.forward);
      var v2 = q3 * Vector3.up * length * param[j];
      vertices.Add(v2);
      var j2 = (i + 1) % steps;
      var q4 = Quaternion.AngleAxis(div * j2, -Vector3.forward);
      var v3 = q4 * Vector3.up * length * param[j2] + (width * toPoints[i]);
      vertices.Add(v3);
    }

    // Triangles 0-1-2 and 1-3-2 fill the quad. The extra triangle 2-3-5 joins this quad's end to
    // the outer vertex of the next quad (5 = 4(i+1)+1), filling the notch at the corner. The
    // modulo wraps the last quad onto quad 0; with 5 steps, i=4 gives 21 % 20 = 1.
    for (int i = 0; i < steps; i++) {
      // 0 1 2
      var targets = new int[] { 0, 1, 2, 1, 3, 2 };
      for (int j = 0; j < targets.Length; j++) {
        var x = targets[j] + i * 4;
        x %= steps * 4;
        triangles.Add(x);
      }

      // 2 3 5
      var targets2 = new int[] { 2, 3, 5 };
      for (int j = 0; j < targets2.Length; j++) {
        var x = targets2[j] + i * 4;
        x %= steps * 4;//for StepNum=1
        triangles.Add(x);
      }
    }

    mesh.Clear();
    mesh.vertices = vertices.ToArray();
    mesh.triangles = triangles.ToArray();
    mesh.UploadMeshData(false);
  }

  /// <summary>
  /// Builds the filled polygon as a triangle fan: vertex 0 is the centre and vertex i+1 is spoke
  /// i's point. Each triangle pairs the centre with two neighbouring spoke points. With 5 values,
  /// i=0 gives (0,2,3) and i=4 wraps to (0,1,2), so all five edges are covered.
  /// </summary>
  void UpdateBoardMesh(Mesh mesh, float length) {
    List<Vector3> vertices = new List<Vector3>();
    List<int> triangles = new List<int>();

    var steps = param.Length;
    var div = 0f;
    if (steps > 0) div = (360f / steps);

    // Origin
    vertices.Add(Vector3.zero);

    // 5
    for (int i = 0; i < steps; ++i) {
      var q = Quaternion.AngleAxis(div * i, -Vector3.forward);
      var v = q * Vector3.up * length * param[i];
      vertices.Add(v);
    }

    // 123, 134, 145, 156, 167
    for (int i = 0; i < steps; ++i) {
      triangles.Add(0);
      var j = i + 1;
      j = j%steps + 1;
      triangles.Add(j);
      var k = i + 2;
      k = k%steps + 1;
      triangles.Add(k);
    }

    mesh.Clear();
    mesh.vertices = vertices.ToArray();
    mesh.triangles = triangles.ToArray();
    mesh.UploadMeshData(false);
  }

  void Start() {
  }

  /// <summary>
  /// In the editor outside play mode, rebuilds and renders every frame so inspector changes show at
  /// once. In play mode nothing happens here until UpdateMesh is called.
  /// </summary>
  void Update() {
    if (!Application.isPlaying) {
      UpdateMesh();
    }
  }

  /// <summary>
  /// Does nothing until Init has built both meshes. Otherwise applies the current colours, rebuilds
  /// both meshes from param and lineWidth, then renders once.
  /// </summary>
  public void UpdateMesh() {
    if (radarBoardMesh == null || radarLineMesh == null) return;

    ChangeColor(lineRenderer.material, lineColor);
    ChangeColor(boardRenderer.material, boardColor);
    UpdateLineMesh(radarLineMesh, boardLength, lineWidth);
    UpdateBoardMesh(radarBoardMesh, boardLength);

    Render();
  }
}

/// <summary>
/// Singleton holding the fixed pool of chart cameras.
/// </summary>
public class RadarChartManager : SingletonMono<RadarChartManager> {

  public const int maxCamera = 3;

  List<RadarChartCamera> radarChartCameraList = new List<RadarChartCamera>();

  static public RadarChartManager Create(GameObject go) {
    RadarChartManager r = go.AddComponent<RadarChartManager>();
    r.Init();
    return r;
  }

  /// <summary>
  /// Loads the camera prefab once per slot, parents each copy under a new RadarChart object, gives
  /// it its index for positioning and deactivates it. The list index equals the camera number.
  /// </summary>
  void Init() {
    GameObject radarChart = new GameObject("RadarChart");
    radarChart.transform.SetParent(this.transform);
    radarChart.transform.position = Vector3.zero;
    radarChart.transform.rotation = Quaternion.identity;

    for (int i = 0; i < maxCamera; ++i) {
      GameObject radarResource = BundleResource.Load<GameObject>("Common/RadarChart/RadarChartCamera.prefab");
      GameObject radarCamera = GameObjectHelper.Instantiate(radarResource);
      radarCamera.transform.SetParent(radarChart.transform);
      var radarChartCamera = radarCamera.GetComponent<RadarChartCamera>();
      radarChartCamera.ChangeCameraNo(i);
      radarChartCameraList.Add(radarChartCamera);
      radarCamera.SetActive(false);
    }
  }

  public RadarChartCamera GetRadarChartCamera(int cameraNo) {
    // Only indices 0 to maxCamera−1 are valid.
    DebugUtils.Assert(cameraNo >= 0 && cameraNo < maxCamera);
    return radarChartCameraList[cameraNo];
  }

  // Cameraを有効化、無効化
  public void SetEnable(bool flag) {
    for (int i = 0; i < radarChartCameraList.Count; ++i) {
      radarChartCameraList[i].gameObject.SetActive(flag);
    }
  }

  void Update() {
    // 何もしなくていいやつ
  }
}

/// <summary>
/// UI side of a chart: holds the values to show, pushes them to the pooled camera with the same
/// cameraNo, and shows that camera's texture on this object's UITexture.
/// </summary>
[ExecuteInEditMode]
public class RadarChartTexture : MonoBehaviour {
  public int cameraNo = 0;
  RadarChartCamera rcc;

  [Range(0.0f, 1.0f)]
  public float[] param = new float[5];

  [Range(1.0f, 10.0f)]
  public float lineWidth = 10f;
  public Color lineColor = Color.red;
  public Color boardColor = Color.blue;

  void Awake() {
    Init();
  }

  void OnEnable() {
    Init();
  }

  void Init() {
    // If the manager does not exist yet, rcc stays unset; UpdateMesh fetches the camera again on
    // each call.
    if(RadarChartManager.instance == null) return;

    rcc = RadarChartManager.instance.GetRadarChartCamera(cameraNo);
    var uiTex = GetComponent<UITexture>();
    uiTex.mainTexture = rcc.GetRenderTexture();
    CopySettingToRadarChartCamera();
  }

  /// <summary>
  /// Copies param element by element, so the camera's array must be at least as long as this one.
  /// </summary>
  void CopySettingToRadarChartCamera() {
    rcc.lineColor = lineColor;
    rcc.boardColor = boardColor;
    rcc.lineWidth = lineWidth;
    for (int i = 0; i < param.Length; i++ ) {
      rcc.param[i] = param[i];
    }
  }

  void Start() {
  }

  void Update() {
  }

  public void UpdateMesh() {
    if(RadarChartManager.instance == null) return;

    // Fetched again so that a changed cameraNo takes effect.
    rcc = RadarChartManager.instance.GetRadarChartCamera(cameraNo);
    var uiTex = GetComponent<UITexture>();
    CopySettingToRadarChartCamera();
    rcc.UpdateMesh();
    uiTex.mainTexture = rcc.GetRenderTexture();
  }

  /// <summary>
  /// Maps five stats onto fixed axes and scales each with log10(40·v/max + 1) / log10(40), which
  /// lifts low values. For example, v = 0 gives 0, v = max/2 gives about 0.83, and v = max gives
  /// about 1.007. A key missing from the map throws KeyNotFoundException, and axes absent from dict
  /// keep their previous values.
  /// </summary>
  public void SetParam(Dictionary<ConfigPlayerPrimaryParameter, float> dict, float maxValue) {
    if(RadarChartManager.instance == null) return;

    var paramMap = new Dictionary<ConfigPlayerPrimaryParameter, int> {
      { ConfigPlayerPrimaryParameter.OFFENCE, 0 },
      { ConfigPlayerPrimaryParameter.DEFENCE, 1 },
      { ConfigPlayerPrimaryParameter.PASS, 2 },
      { ConfigPlayerPrimaryParameter.SHOOT, 3 },
      { ConfigPlayerPrimaryParameter.DRIBBLE, 4 },
    };

    // バランスの良いグラフになるよう調整
    float powK = 40f;
    float logSlope = Mathf.Log10(powK);
    foreach (ConfigPlayerPrimaryParameter key in dict.Keys) {
      int paramIndex = paramMap[key];
      float value = (dict[key] / maxValue) * powK + 1;
      float taper = Mathf.Log10(value);
      param[paramIndex] = taper / logSlope; ;
    }

    UpdateMesh();
  }
}
