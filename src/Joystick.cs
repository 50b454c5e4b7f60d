using UnityEngine;

/// <summary>
/// On-screen stick drawn by this object's GUITexture. A finger that begins on the texture drags it
/// within guiBoundary, half its size around the rest centre; position is the offset from rest, each
/// axis -1..1, and returns to zero when the finger lifts.
/// </summary>
public class Joystick : MonoBehaviour
{
	public Vector2 position;
	private GUITexture gui;
	private Rect defaultRect;
	private Vector2 guiCenter;
	private Vector2 halfSize;
	private Boundary guiBoundary = new Boundary();
	private int lastFingerId = -1;

	void Start()
	{
		// The inset is already scaled by Control.Awake.
		gui = guiTexture;
		defaultRect = gui.pixelInset;
		halfSize = new Vector2(defaultRect.width / 2, defaultRect.height / 2);
		guiCenter = new Vector2(defaultRect.x + halfSize.x, defaultRect.y + halfSize.y);
		guiBoundary.min = guiCenter - halfSize;
		guiBoundary.max = guiCenter + halfSize;
	}

	void Update()
	{
		foreach (MyInput.Touch touch in MyInput.Input.touches)
		{
			if (lastFingerId == -1 && touch.phase == TouchPhase.Began && gui.HitTest(touch.position))
				lastFingerId = touch.fingerId;
			if (touch.fingerId != lastFingerId)
				continue;
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				lastFingerId = -1;
				gui.pixelInset = defaultRect;
				position = Vector2.zero;
				continue;
			}
			float x = Mathf.Clamp(touch.position.x, guiBoundary.min.x, guiBoundary.max.x);
			float y = Mathf.Clamp(touch.position.y, guiBoundary.min.y, guiBoundary.max.y);
			gui.pixelInset = new Rect(x - halfSize.x, y - halfSize.y, defaultRect.width, defaultRect.height);
			position = new Vector2((x - guiCenter.x) / halfSize.x, (y - guiCenter.y) / halfSize.y);
		}
	}
}
