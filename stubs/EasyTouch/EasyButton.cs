// Stand-in for the Easy Touch asset's on-screen button: Down on the first frame of a touch that
// starts inside its rect, Press while that touch is held, Up when it lifts, None otherwise; only
// while enabled. Drawn in OnGUI with its normal or active texture.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public enum ButtonState
	{
		Down,
		Press,
		Up,
		None
	}

	public ButtonState buttonState = ButtonState.None;
	public Texture2D NormalTexture;
	public Texture2D ActiveTexture;
	/// <summary>Where the button sits on the screen, in GUI coordinates.</summary>
	public Rect rect;
	int finger = -1;

	void Update()
	{
		buttonState = ButtonState.None;
		foreach (Touch t in EasyTouch.Touches())
		{
			Vector2 gui = new Vector2(t.position.x, Screen.height - t.position.y);
			if (finger < 0 && t.phase == TouchPhase.Began && rect.Contains(gui))
			{
				finger = t.fingerId;
				buttonState = ButtonState.Down;
			}
			else if (t.fingerId == finger)
				buttonState = t.phase == TouchPhase.Ended ? ButtonState.Up : ButtonState.Press;
		}
		if (finger >= 0 && buttonState == ButtonState.None)
			buttonState = ButtonState.Up;
		if (buttonState == ButtonState.Up)
			finger = -1;
	}

	void OnDisable()
	{
		buttonState = ButtonState.None;
		finger = -1;
	}

	void OnGUI()
	{
		GUI.DrawTexture(rect, buttonState == ButtonState.None ? NormalTexture : ActiveTexture);
	}
}
