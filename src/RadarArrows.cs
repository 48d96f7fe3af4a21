using System.Collections.Generic;
using UnityEngine;

public class RadarArrows : MonoBehaviour
{
	public Texture2D arrow;
	public float size = 30f;
	public float DistanceMAX;
	public string tagToFind = "SleepPoint";
	public bool hoverOnScreen = true;
	public float distanceAbove = 20f;
	public float blindSpot = 0.5f;
	public float hoverAngle = 270;

	private List<Vector3> vct = new List<Vector3>(0);
	private float xCenter;
	private float yCenter;
	private float halfSize;
	private float screenSlope;
	private bool errorless;
	private Camera cam;
	private GameObject[] objects;
	private Vector3[] objectsPos;
	private float angle;
	private float rad;
	private Vector3 arrowPos;
	private Vector3 worldPos;
	private Vector3 pos;
	private float nh;
	private float nw;
	private float newX;
	private float newY;

	void Start()
	{
		GetObjects();

		// Destroy takes effect at the end of the frame, so the rest of Start still runs on a
		// remote copy.
		if(GameObject.FindGameObjectWithTag("MP") != null && GetComponentInParent<ToNet>().Player.isMine == false) {
			Destroy(this);
		}
		cam = gameObject.GetComponent<Camera>();
		if (cam)
		{
			if (arrow != null)
			{
				errorless = true;
			}
			else
			{
				Debug.Log("Please attach an arrow texture to the RadarArrow script.");
				errorless = false;
			}
		}
		else
		{
			Debug.Log("RadarArrows must be attach to a camera.");
			errorless = false;
			return;
		}

		// Screen centre and size are cached once, so a later resize is not picked up.
		xCenter = cam.pixelWidth / 2;
		yCenter = cam.pixelHeight / 2;
		screenSlope = cam.pixelHeight / cam.pixelWidth;
		halfSize = size / 2;
	}

	void GetObjects()
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag(tagToFind);
		// The list is reused across refreshes and must be cleared to avoid duplicate positions.
		vct.Clear();
		for(int i = 0;i<gos.Length;i++) {
			vct.Add(gos[i].transform.position);
		}
		objectsPos = vct.ToArray();
		// Reschedules itself, so positions of tagged objects are refreshed every 15 seconds and
		// objects added later appear within that time.
		Invoke("GetObjects", 15f);
	}

	void OnGUI()
	{
		// Drawing only on Repaint keeps each arrow from being drawn once per GUI event, and gating
		// on errorless skips drawing when the texture or camera was missing.
		if (Event.current.type.Equals(EventType.Repaint) && errorless)
		{
			foreach (Vector3 pos1 in objectsPos)
			{
				// With hoverAngle 270 the angle is 90, so the offset is distanceAbove units along
				// the camera's up vector.
				angle = hoverAngle - 180;
				rad = angle * Mathf.Deg2Rad;
				arrowPos = cam.transform.right * Mathf.Cos(rad) + cam.transform.up * Mathf.Sin(rad);
				worldPos = pos1 + (arrowPos * distanceAbove);
				pos = cam.WorldToViewportPoint(worldPos);

				if (pos.z < 0)
				{
					pos.x *= -1;   // Flip the indicator if it is 
					pos.y *= -1;   // behind the camera.
				}

				// Points in front of the camera always draw; points behind it draw only outside
				// the central blindSpot square on both axes, e.g. outside 0.25 to 0.75 for 0.5.
				if (pos.z > 0 || (pos.z < 0 && (pos.x > 0.5 + blindSpot / 2 || pos.x < 0.5 - blindSpot / 2) && (pos.y < 0.5 - blindSpot / 2 || pos.y > 0.5 + blindSpot / 2)))
				{
					newX = pos.x * cam.pixelWidth;
					// Viewport y grows upward but GUI y grows downward.
					newY = cam.pixelHeight - pos.y * cam.pixelHeight;
					nh = Mathf.Sin(rad) * size;  // Height & Width of the arrow texture.
					nw = Mathf.Cos(rad) * size;  // This makes the newX & newY the correct spot so the arrow is center.
					// At angle 90 and size 30, nw is about 0 and nh is 30, so the rect's top sits
					// 45 pixels above the point.
					Graphics.DrawTexture(new Rect(newX + nw, newY - nh - halfSize, size, size), arrow);
				}
			}
		}
	}

	// Finds the angle between two values.
	private float CalculateAngle(float x1, float y1, float x2, float y2)
	{
		float deltaX = x2 - x1;   // Find the change in x and y from the center
		float deltaY = y2 - y1;
		float angRad = Mathf.Atan(deltaY / deltaX);   // Calculates the angle between the points
		float ang = angRad * 180 / Mathf.PI;          // Converts the angle to degrees for us.
		if (deltaX < 0)
		{
			ang += 180;  // Angle with tanx is only from 90 to -90.
		}
		return ang;
	}

	// Finds the placement on the edge of the screen.
	private Vector2 ProjectToEdge(float x2, float y2)
	{
		float deltaX = x2 - cam.pixelWidth / 2;  // Change in x to zero.
		float deltaY = y2 - cam.pixelHeight / 2;  // Change in y to zero.
		float slope = deltaY / deltaX;            // Slope of the line.
		Vector2 edgePos = new Vector2(0, 0);     // Temporary Vector2 for return.
		float multiplyFactor;                     // The factor to set one of the edges to zero.
		// If the slope is negative, the normal slope is less than -ScreenSlope
		// If the slope is positve, the normal slope is greater than ScreenSlope
		// If this is true this means that we are going to hit an edge on the y-axis.
		if (slope > screenSlope || slope < -screenSlope)
		{
			multiplyFactor = (yCenter - halfSize) / deltaY;
			if (deltaY < 0)
			{
				edgePos.y = halfSize;
				multiplyFactor *= -1; // Since deltaY is negative, it must be reset to the top.
			}
			else
			{
				edgePos.y = cam.pixelHeight - halfSize;
			}
			edgePos.x = xCenter + deltaX * multiplyFactor;
		}
		// If all else is true, we must be on the x-axis.
		else
		{
			// On an 800x600 camera with size 30, a point 600 px right and 150 px up scales by
			// 385/600, giving x 785 and y about 396.
			multiplyFactor = (xCenter - halfSize) / deltaX;
			if (deltaX < 0)
			{
				edgePos.x = halfSize;
				multiplyFactor *= -1; // Since deltaX is negative, it must be reset to the left.
			}
			else
			{
				edgePos.x = cam.pixelWidth - halfSize;
			}
			edgePos.y = yCenter + deltaY * multiplyFactor;
		}
		return edgePos;
	}
}
