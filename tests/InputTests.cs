/*
 * Checks the game's two touch sources: MyInput, which passes on the device's touches, and
 * MouseInput, which turns the mouse into a single touch. Each test starts a fresh run and then
 * drives presses through Input.Down, Move and Up, stepping one frame at a time with Engine.Frame
 * and checking the phase after each step.
 */
using UnityEngine;
using Xunit;

public class InputTests
{
	[Fact]
	public void MyInputGivesTheDevicesTouchesWithPhasePositionAndDelta()
	{
		Game.New();
		Game.Play("wait 0.1");
		Assert.Equal(0, MyInput.Input.touchCount);
		Input.Down(100, 200);
		MyInput.Touch touch = MyInput.Input.touches[0];
		Assert.Equal(TouchPhase.Began, touch.phase);
		Assert.Equal(new Vector2(100, 200), touch.position);
		Engine.Frame();
		Input.Move(130, 180);
		touch = MyInput.Input.GetTouch(0);
		Assert.Equal(TouchPhase.Moved, touch.phase);
		// The delta is the new point minus the old one: (130, 180) - (100, 200) = (30, -20).
		Assert.Equal(new Vector2(30, -20), touch.deltaPosition);
		Engine.Frame();
		Assert.Equal(TouchPhase.Stationary, MyInput.Input.touches[0].phase);
		Input.Up();
		Assert.Equal(TouchPhase.Ended, MyInput.Input.touches[0].phase);
		Engine.Frame();
		Assert.Equal(0, MyInput.Input.touchCount);
	}

	[Fact]
	public void MouseInputIsOneFingerThatCountsQuickTapsAndResetsOnALongPress()
	{
		Game.New();
		MouseInput mouse = MouseInput.Get;
		Game.Play("wait 0.1");
		Assert.Equal(0, mouse.touchCount);
		Input.Down(50, 50);
		Assert.Equal(TouchPhase.Began, mouse.GetTouch(0).phase);
		Engine.Frame();
		Assert.Equal(TouchPhase.Stationary, mouse.touches[0].phase);
		Assert.Equal(1, mouse.touches[0].tapCount);
		Input.Move(60, 50);
		Engine.Frame();
		Assert.Equal(TouchPhase.Moved, mouse.touches[0].phase);
		Engine.Frame();
		Assert.Equal(TouchPhase.Stationary, mouse.touches[0].phase);
		Input.Up();
		Assert.Equal(TouchPhase.Ended, mouse.touches[0].phase);
		Engine.Frame();
		// A second press soon after the first counts as tap 2.
		Input.Down(60, 50);
		Engine.Frame();
		Assert.Equal(2, mouse.touches[0].tapCount);
		// Holding for 0.6 s makes a long press, so the next press counts from 1 again.
		Game.Play("wait 0.6");
		Input.Up();
		Engine.Frame();
		Input.Down(60, 50);
		Engine.Frame();
		Assert.Equal(1, mouse.touches[0].tapCount);
		// After the menu scene is loaded again, the MouseInput taken earlier must still be the
		// object found as TouchSimulator.
		Engine.LoadScene(0);
		Assert.True(mouse.gameObject == GameObject.Find("TouchSimulator"));
	}
}
