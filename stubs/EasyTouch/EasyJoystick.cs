// Stand-in for the Easy Touch asset's virtual joystick: a touch that starts inside its zone
// drives JoystickAxis, each axis from -1 to 1 by the touch's offset from the zone's centre;
// joystickIndex is that finger's index plus one, 0 while no finger holds it.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public int joystickIndex;
	public Vector2 JoystickAxis;
	/// <summary>The joystick's zone on the screen, in GUI coordinates.</summary>
	public Rect zone;

	void Update()
	{
		bool held = false;
		foreach (Touch t in EasyTouch.Touches())
		{
			Vector2 gui = new Vector2(t.position.x, Screen.height - t.position.y);
			if (joystickIndex == 0 && t.phase == TouchPhase.Began && zone.Contains(gui))
				joystickIndex = t.fingerId + 1;
			if (t.fingerId + 1 == joystickIndex && t.phase != TouchPhase.Ended)
			{
				held = true;
				JoystickAxis = new Vector2(
					Mathf.Clamp((gui.x - zone.x - zone.width / 2f) / (zone.width / 2f), -1f, 1f),
					Mathf.Clamp((zone.y + zone.height / 2f - gui.y) / (zone.height / 2f), -1f, 1f));
			}
		}
		if (!held)
		{
			joystickIndex = 0;
			JoystickAxis = new Vector2(0f, 0f);
		}
	}
}
