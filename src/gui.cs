using UnityEngine;

public class gui : MonoBehaviour {
	public static gui _this;

	public gui()
	{
		_this = this;
	}
	
	public class MyGUI
	{
		float Scale;
		float ScreenW;
		float ScreenH;
		
		public MyGUI()
		{
			ScreenW = Screen.width;
			ScreenH = Screen.height;
			Scale = ScreenW/1024.0f;
		}
		
		public Rect GetPixelInset(Rect rect)
		{
			ScreenW = Screen.width;
			ScreenH = Screen.height;
			Scale = ScreenW/1024.0f;
			// Layout is designed for 1024 wide. Example: on a 2048x768 screen Scale is 2, so a
			// 512x400 rect becomes 1024x800 with y = -(800-768)/2 = -16.
			Rect newRect = new Rect(0,-(rect.height*Scale-ScreenH)/2,rect.width*Scale,rect.height*Scale);
			return newRect;
		}
		
		public Vector3 MatrixScale()
		{
			// Scale factors against a 1024x600 design size.
			return new Vector3((float)Screen.width/1024,(float) Screen.height/600,1);
		}
	
	}


	
}
