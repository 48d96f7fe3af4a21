/*
 * Picks a clip on the Animation object from the state code in RC and the death flags in RC.inv. In
 * single player it crossfades the clip directly. When an object tagged MP exists, it sends the
 * clip name by RPC to every peer, and each peer crossfades it in anim. In multiplayer only the
 * NetworkView owner keeps this script enabled, so one instance drives each player's clip.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {

	public RigidController RC;
	
	public int State;

	public GameObject Animation;
	
	public float timer;

	private bool mp;
	
	void Start () {
		// Putting death on layer 1 lets it override the base-layer clips once it is crossfaded.
		Animation.GetComponent<Animation>()["death"].layer = 1;
		Animation.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		if(GameObject.FindGameObjectWithTag("MP") != null) {
			mp = true;
			if(!GetComponent<NetworkView>().isMine) {
				enabled = false;
			}
		}
	}
	
	void Update () {
		State = RC.AnimState;
		
		if(mp == false) {
			// Nothing is crossfaded while timer or inv.deatht is still ahead of the level clock,
			// and states 1 and 5 leave the current clip playing.
			if(timer<Time.timeSinceLevelLoad && RC.inv.death == false && RC.inv.deatht<Time.timeSinceLevelLoad) {
				switch(State) {
					case 0:
						Animation.GetComponent<Animation>().CrossFade("idle");
					break;
					case 1:
					break;
					case 2:
						Animation.GetComponent<Animation>().CrossFade("Jump");
					break;
					case 3:
						Animation.GetComponent<Animation>().CrossFade("walk");
					break;
					case 4:
						Animation.GetComponent<Animation>().CrossFade("run");
					break;
					case 5:
					break;
				}
			} else if(timer<Time.timeSinceLevelLoad && RC.inv.death == true) {
				Animation.GetComponent<Animation>().CrossFade("death");
			}
		} else {
			if(mp == true && timer<Time.timeSinceLevelLoad && RC.inv.death == false && RC.inv.deatht<Time.timeSinceLevelLoad) {
				switch(State) {
					case 0:
						GetComponent<NetworkView>().RPC("anim", RPCMode.All, "idle");
					break;
					case 1:
					break;
					case 2:
						GetComponent<NetworkView>().RPC("anim", RPCMode.All, "Jump");
					break;
					case 3:
						GetComponent<NetworkView>().RPC("anim", RPCMode.All, "walk");
					break;
					case 4:
						GetComponent<NetworkView>().RPC("anim", RPCMode.All, "run");
					break;
					case 5:
					break;
				}
			} else if(timer<Time.timeSinceLevelLoad && RC.inv.death == true) {
				GetComponent<NetworkView>().RPC("anim", RPCMode.All, "death");
			}
		}
	}
	
	[RPC] void anim(string animname) {
		Animation.GetComponent<Animation>().CrossFade(animname);
	}
}
