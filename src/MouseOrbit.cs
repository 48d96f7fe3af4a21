/*
 * Orbits the camera around target using EasyTouch events and the mouse wheel. The touch handlers
 * only record finger ids, positions and pinch distance; LateUpdate turns these into per-frame
 * speeds and a distance change, then rebuilds the rotation from the x and y angles and places the
 * camera distance units from target. The right half of the screen is the control zone, and drag
 * positions update only while inv.Menu is "Game" in single-player or the NetworkManager menu is
 * "game". Handlers are subscribed in OnEnable and removed in OnDisable and OnDestroy.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbit : MonoBehaviour
{
	public Rect rotate;
	public Inventory inv;
	public Transform target;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	public float distanceMin = .5f;
	public float distanceMax = 15f;

	public float x;
	public float y;
	
	public float xspeed;
	public float yspeed;
	
	/// <summary>
	/// -1 marks that no finger is tracked; LateUpdate resets both ids to -1 whenever no touches
	/// remain.
	/// </summary>
	private int fingerId =-1;
	private int fingerId1 =-1;
	private float fingerdist;
	
	Vector2 pos;
	Vector2 pos2;
	
	
	Vector2 NewPos;
	Vector2 OldPos;
	
	bool In;
	bool down;
	
	float oldDist;
	
	float deltatime;
	Vector2 pos3;

	bool mp;
	NetworkManager MP;
	
	void OnEnable()
	{
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchUp += On_TouchUp;
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
	}
	
	void OnDisable()
	{
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
	}
	
	void OnDestroy()
	{
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
	}
	
	void On_TouchStart2Fingers (Gesture gesture)// с двумя пальцам тапнули
	{
		fingerId1 = gesture.fingerIndex;// получаем индекс
		down = true;
		oldDist = gesture.twoFingerDistance;
	}
	
	void On_TouchDown2Fingers (Gesture gesture)// если с двумя пальцам еще и нажали
	{
		if((inv.Menu == "Game" && !mp) || (MP && MP.menu == "game"))
		{
		
			if(fingerId1 == gesture.fingerIndex)
			{
				pos = gesture.position;
			}
		
			if(fingerId1 == gesture.fingerIndex && In && down)// если в зоне и надо идет увеличени с меньшением кд
			{
				
				fingerdist = gesture.twoFingerDistance;
				pos = gesture.position;
			}	
		}
	}
	void On_TouchUp2Fingers (Gesture gesture)
	{
		fingerId1 -=1;
		down = false;
		fingerdist = 0;
		oldDist = 0;
		pos = new Vector2(0,0);
	}
	
	void On_TouchStart(Gesture gesture)
	{
		down = true;
		// если категори этого объекта камера
	    if(!new Rect(0,0,Screen.width/2,Screen.height).Contains(gesture.position))
		{
			fingerId = gesture.fingerIndex;
		}
		OldPos = gesture.position;
	}
	
	void On_TouchDown(Gesture gesture)
	{
		if((inv.Menu == "Game" && !mp) || (MP && MP.menu == "game"))
		{			
			// если категори этого объекта камера
		    if(gesture.fingerIndex == fingerId)
			{
				pos2 = gesture.position; // получаем позицию
			}
			NewPos = gesture.position; // получаем позицию
		}
	}
	
	void On_TouchUp(Gesture gesture)
	{
		if(gesture.fingerIndex == fingerId)
		{
		    xspeed = 0;//скорость х
		    yspeed = 0;//скорость у
			fingerId = -1;
		}
		down = false;
		pos2 = new Vector2(0,0);
	}
	
	// Use this for initialization
	void Start()
	{
		GetComponent<Camera>().farClipPlane = PlayerPrefs.GetFloat("Far");
		// The right half of the screen is the zone for both orbit dragging and pinch zoom.
		rotate = new Rect(Screen.width/2,0,Screen.width/2,Screen.height);// ля зоны вращения камерой
		
		if(GameObject.FindWithTag("MP") != null)
		{
			mp = true;
			MP = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>();
			// In multiplayer, a camera whose inventory's NetworkView is not owned locally
			// deactivates its own object, so only the local camera orbits.
			if(!inv.GetComponent<NetworkView>().isMine)
				this.gameObject.SetActive(false);
		}
		
		Vector3 angles = transform.eulerAngles;// углы поворота камеры
		x = angles.y;
		y = angles.x;
		
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	
	
	void LateUpdate ()
	{
		
		if(In && down && EasyTouch.GetTouchCount() > 1 && rotate.Contains(pos) && fingerId1 +1 != inv.RC.GoJoystick.joystickIndex)// если в зоне и надо идет увеличени с меньшением
		{
			// Both branches subtract value from distance: fingers spreading from 200 to 250 pixels
			// give value -5, so distance grows by 5 before the clamp to distanceMin–distanceMax.
			float value = (oldDist - fingerdist)/10;
			if(value < 0)
			{
				distance -= value;
			}else if(value > 0)
			{
				distance += value * -1;
			}
			oldDist = fingerdist;
		}
		else if (down && !In && EasyTouch.GetTouchCount() == 1)// если вне зоны и только один
		{
			
			// Speed is the finger's movement since the last frame divided by 25, so a 50-pixel
			// drag to the right gives an xspeed of 2.
			xspeed = (NewPos.x - OldPos.x)/25; // вычисляем скорость
			yspeed = (NewPos.y - OldPos.y)/25;//вычисляем скорость
			OldPos = NewPos;
		}else if (down && !In && EasyTouch.GetTouchCount() > 1)
		{
			xspeed = (NewPos.x - OldPos.x)/25;
			yspeed = (NewPos.y - OldPos.y)/25;
			OldPos = NewPos;
		}
		
		// In is recomputed after the branches above, so the new value takes effect on the next
		// frame.
		if(rotate.Contains(pos) && rotate.Contains(pos2) &&down)// если оба не ползунка и в области кнопок
			In = true;
		else
			In = false;
		
		if(EasyTouch.GetTouchCount() == 0)
		{
			fingerId = -1;
			fingerId1 = -1;
		}
		
		if (x > 360)
			x -= 360;
		else if (x < -360)
			x += 360;
		
		
		if (target) 
		{
			pos3 = new Vector2(Screen.width - pos2.x,pos2.y);
			RaycastHit R;
			//если персонаж заходит за стену то камера тоже например
			if(Physics.Linecast(target.position,transform.position,out R))
			{
				if(R.collider.tag != "Player")
					distance -= Time.deltaTime * 25;
			} 
			
			if((inv.Menu == "Game" && down && rotate.Contains(pos2) || (rotate.Contains(pos3))))// если вместо ползунка и в области кнопок
			{
				// The horizontal turn scales with distance: an xspeed of 2 at distance 5 adds
				// 2*120*5*0.02 = 24 degrees, while the vertical turn does not depend on distance.
				x += xspeed * xSpeed * distance * 0.02f;//если в области то получает значение скорости
			    y -= yspeed * ySpeed * 0.02f;//если в области то получает значение скорости
			}
		
			y = ClampAngle(y, yMinLimit, yMaxLimit);
		
			Quaternion rotation = Quaternion.Euler(y, x, 0);
		
			distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);
		
			// The camera sits distance units from target along the rotated negative z axis, facing
			// it.
			Vector3 position = new Vector3(0.0f, 0.0f, -distance) ;
			Vector3 pos = rotation * position + target.position ;
		
			transform.rotation = rotation;
			transform.position = pos;
		}
	}
	
	/// <summary>
	/// Wraps the angle by 360 at most once, then clamps it: with the defaults -20 and 80, 100
	/// becomes 80 and -370 becomes -10.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}
}
