/*
 * Keeps a networked object's transform in step. The owner sends its position and rotation to the
 * other peers every frame. Every other copy takes the rotation immediately and eases its position
 * toward the last received point.
 */
using UnityEngine;

public class SyncPos : MonoBehaviour {
	
	private NetworkView View;
	private bool Mine;
	private Vector3 newPos;
	private float ErrorTime = 0.15f;
	private float SyncTime;
	private Transform tr;
	
	
	void Start () {
		tr = transform;
		// Until the first packet arrives the object eases toward where it already stands.
		newPos = tr.position;
		View = GetComponent<NetworkView>();
		Mine = View.isMine;
	}
	
	void Update() {
		if(Mine == true) {
			View.RPC("SyncPosRot",RPCMode.Others, tr.position, tr.rotation);
		}else {
			// The blend factor starts at 0.15 when a packet arrives and grows with time. For
			// example, half a second later it is 0.65, and from 0.85 seconds on Lerp reaches
			// newPos.
			tr.position = Vector3.Lerp(tr.position, newPos, (Time.time - SyncTime + ErrorTime));
			
		}
	}
	
	[RPC]void SyncPosRot(Vector3 pos, Quaternion rot) {
		SyncTime = Time.time;
		newPos = pos;
		tr.rotation = rot;
	}
}
