using UnityEngine;

/// <summary>
/// Moves the player by its Rigidbody: from the joystick on mobile, else from the Horizontal and
/// Vertical axes, turned by the camera's yaw. AnimState tells PlayerAnimation which clip to play:
/// 0 idle, 1 attack swing, 3 walk, 4 run.
/// </summary>
public class RigidController : MonoBehaviour {

	public Inventory inv;
	public EasyJoystick GoJoystick;
	public bool mobile;
	public float walkSpeed = 5;
	public float runSpeed = 10;
	public int AnimState;
	public float timer;
	
	void Start () {
		if(GameObject.FindGameObjectWithTag("MP") != null) {
			if(!GetComponent<NetworkView>().isMine) {
				enabled = false;
			}
		}
	}
	
	void Update () {
		Vector3 move = Vector3.zero;
		bool run = false;
		if(!inv.death && inv.Menu == "Game") {
			if(mobile) {
				move = new Vector3(GoJoystick.JoystickAxis.x, 0, GoJoystick.JoystickAxis.y);
				run = GoJoystick.JoystickAxis.magnitude >= 1;
			} else {
				move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
				run = Input.GetKey(KeyCode.LeftShift);
			}
		}
		// The swing keeps the player in place until the attack clip ends.
		if(timer > Time.timeSinceLevelLoad) {
			move = Vector3.zero;
		}
		move = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0) * move.normalized;
		float speed = run ? runSpeed : walkSpeed;
		Rigidbody body = GetComponent<Rigidbody>();
		body.velocity = new Vector3(move.x * speed, body.velocity.y, move.z * speed);
		
		if(timer > Time.timeSinceLevelLoad) {
			AnimState = 1;
		} else if(move == Vector3.zero) {
			AnimState = 0;
		} else {
			transform.rotation = Quaternion.LookRotation(move);
			AnimState = run ? 4 : 3;
		}
	}
}
