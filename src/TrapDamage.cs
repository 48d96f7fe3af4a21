/*
 * Damages players and monsters that stand inside the trap's trigger, and plays the trap animation
 * on its parent. Offline, it lowers Heath or mhp directly, scaled by frame time. In multiplayer,
 * only the owning copy runs, and it sends the damage and animation RPCs to all peers.
 */
using UnityEngine;

public class TrapDamage : MonoBehaviour {

	public float dmg=30;
	public string animName="C4D Animation Take";
	
	
	private bool mp;
	
	void Start () {
		if(GameObject.FindGameObjectWithTag("MP")!=null) {
			mp=true;
			if(GetComponent<NetworkView>().isMine==false) {
				this.enabled=false;
			}
		}
	}
	
	void Update () {
	
	}
	
	void OnTriggerStay(Collider collision) {
		if(collision.tag=="Player") {
			if(mp==false) {
			transform.parent.GetComponent<Animation>().CrossFade(animName);
			// dmg acts as a rate per second: with 30 and a 0.02 second step, each call removes 0.6
			// health.
			collision.GetComponent<Inventory>().Heath-=dmg*Time.deltaTime;
		}else if (mp==true) {
			GetComponent<NetworkView>().RPC("AnimP", RPCMode.All);
			// Over the network, the whole dmg value is sent on every stay call with no deltaTime
			// scaling. Players receive it as a float through DamagE, and monsters receive it as an
			// int through Damage.
			collision.GetComponent<NetworkView>().RPC("DamagE",RPCMode.All,dmg);
		}
	}
		else if(collision.tag=="Monster")
		{
			if(mp==false) {
			transform.parent.GetComponent<Animation>().CrossFade(animName);
			collision.GetComponent<AI>().mhp-=dmg*Time.deltaTime;
		}
		else if(mp==true) {
			GetComponent<NetworkView>().RPC("AnimP", RPCMode.All);
			collision.GetComponent<NetworkView>().RPC("Damage",RPCMode.All,(int)dmg);
		}
		}//Monster
	}//OnTriggerStay
	
	void OnTriggerExit(Collider collision) {
		if(mp==false) {
				if(collision.tag=="Player" || collision.tag=="Monster") {
			// Playing and then stopping the clip ends the trap animation when a player or monster
			// leaves.
			transform.parent.GetComponent<Animation>().Play(animName);
			transform.parent.GetComponent<Animation>().Stop();
				}
		}
		else if(mp==true) {
			if(collision.tag=="Player" || collision.tag=="Monster") {
			GetComponent<NetworkView>().RPC("AnimS", RPCMode.All);
		  }
		}
	}//OnTriggerExit
	
	[RPC]void AnimP() {
		transform.parent.GetComponent<Animation>().CrossFade(animName);
			
	}//AnimP
	[RPC]void AnimS() {
		transform.parent.GetComponent<Animation>().Play(animName);
		transform.parent.GetComponent<Animation>().Stop();
	}//AnimS
}
