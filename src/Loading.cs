/*
 * Draws a full-screen loading background with a spinning icon while showAnim is on. The nested
 * load class switches it on and off and gives its textures to other scripts through the static
 * _this set by the constructor. The icon turns 22.5 degrees every 0.05 seconds of scaled time.
 */
using UnityEngine;
using static gui;

public class Loading : MonoBehaviour {
	public class load {
		public bool Status = false;
		public bool StatusFadeOut = false;
		public void GetAnimLoading(bool status){
			Loading._this.rotAngle = 0;
			Loading._this.showAnim = status;
			Status = status;
		}
		public void GetFon(bool status){
			Loading._this.showFon = status;
		}
		public Texture2D GetFonTexture(){
			return Loading._this.LoadingTexture;
		}
		public Texture2D GetAniTexture(){
			return Loading._this.LoadingAnim;
		}
	}

	public static Loading _this;
    public Texture2D LoadingTexture, LoadingAnim;
	public Font font;
	public GUIStyle TextStyle;
	public bool showAnim = false;
	public bool showFon;

    public float rotAngle;
    private Vector2 pivotPoint;
	private MyGUI MGUI = new MyGUI();
	private bool canRotate = true;
	public Loading(){
		_this = this;
	}
	void Start () {
		pivotPoint = new Vector2(64, 64);
	}

	void OnGUI(){
	    //loading
	    if (showAnim){
			//global scale
			Matrix4x4 saveMatrix = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, MGUI.MatrixScale());

			GUI.BeginGroup(new Rect(0, 0, 1024, 600));
			GUI.DrawTexture(new Rect(0, 0, 1024, 600), LoadingTexture, ScaleMode.ScaleToFit, false, 1.0F);
			GUI.EndGroup();

			// The background uses the scaled 1024 by 600 layout, but the label and spinner are
			// placed in real screen pixels.
			GUI.matrix = saveMatrix;
			GUI.Label(new Rect(0, 250, Screen.width, 50), "loading", TextStyle);
			if (canRotate){
				canRotate = false;
				rotAngle += 22.5f;
				Invoke("Next", 0.05f);
			}
			GUI.BeginGroup(new Rect(Screen.width/2 - 64, 100, 128, 128));
			GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);
			GUI.Label(new Rect(0, 0, 128, 128), LoadingAnim, TextStyle);
			GUI.EndGroup();
		}
	}
	private void Next(){
		canRotate = true;
	}
}
