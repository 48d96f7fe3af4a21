// Stand-in for the Easy Touch asset's touch controls: EasyTouch turns the frame's touches (the
// mouse as finger 0 when no finger touches) into its static events, EasyButton and EasyJoystick
// read the touches that fall in their screen rects. Screen rects use GUI coordinates.
using System.Collections.Generic;
using UnityEngine;

public class Gesture
{
	public int fingerIndex;
	public Vector2 position;
	public float twoFingerDistance;
}

public class EasyTouch : MonoBehaviour
{
	public delegate void TouchHandler(Gesture gesture);

	public static event TouchHandler On_TouchStart;
	public static event TouchHandler On_TouchDown;
	public static event TouchHandler On_TouchUp;
	public static event TouchHandler On_TouchStart2Fingers;
	public static event TouchHandler On_TouchDown2Fingers;
	public static event TouchHandler On_TouchUp2Fingers;

	static int count;
	bool mouseDown;

	/// <summary>The frame's touches in screen coordinates (origin bottom left), the mouse as finger 0.</summary>
	internal static List<Touch> Touches()
	{
		List<Touch> touches = new List<Touch>();
		for (int i = 0; i < Input.touchCount; i++)
			touches.Add(Input.GetTouch(i));
		if (touches.Count == 0 && Input.GetMouseButton(0))
			touches.Add(new Touch { fingerId = 0, position = Input.mousePosition, phase = TouchPhase.Began });
		return touches;
	}

	public static int GetTouchCount()
	{
		return count;
	}

	void Update()
	{
		List<Touch> touches = Touches();
		List<Touch> held = touches.FindAll(t => t.phase != TouchPhase.Ended);
		count = held.Count;
		foreach (Touch t in touches)
		{
			Gesture g = new Gesture { fingerIndex = t.fingerId, position = t.position };
			if (t.phase == TouchPhase.Began)
				Raise(On_TouchStart, g);
			if (t.phase == TouchPhase.Ended)
				Raise(On_TouchUp, g);
			else
				Raise(On_TouchDown, g);
		}
		if (mouseDown && touches.Count == 0)
			Raise(On_TouchUp, new Gesture { fingerIndex = 0, position = Input.mousePosition });
		mouseDown = Input.GetMouseButton(0) && Input.touchCount == 0;
		if (touches.Count == 2)
		{
			Gesture g = new Gesture { fingerIndex = touches[0].fingerId, position = (touches[0].position + touches[1].position) / 2f, twoFingerDistance = (touches[0].position - touches[1].position).magnitude };
			if (touches[0].phase == TouchPhase.Began || touches[1].phase == TouchPhase.Began)
				Raise(On_TouchStart2Fingers, g);
			if (touches[0].phase == TouchPhase.Ended || touches[1].phase == TouchPhase.Ended)
				Raise(On_TouchUp2Fingers, g);
			else
				Raise(On_TouchDown2Fingers, g);
		}
	}

	static void Raise(TouchHandler handler, Gesture gesture)
	{
		if (handler != null)
			handler(gesture);
	}
}
