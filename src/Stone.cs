/*
 * Holds ore counts for a mineable rock that the MinusOre RPC lowers. A check that reschedules
 * itself every five seconds destroys the rock once StoneHave reaches zero, using a local Destroy
 * offline and Network.Destroy in multiplayer.
 */
using UnityEngine;

public class Stone : MonoBehaviour {
	public int StoneHave;
	public int CoalHave;
	public int IronHave;
	private bool death;
	private float timer;
	
	private bool mp;
	void Start () {
		
		if(GameObject.FindGameObjectWithTag("MP")!=null) {
			mp=true;
			if(GetComponent<NetworkView>().isMine==false) {
				this.enabled=false;
			}
		}
		AutoUpdate();
	}
	void AutoUpdate() {
		if(StoneHave<0) {
			StoneHave=0;
		}
		if(mp==false) {
			if(StoneHave==0 ) {
				Destroy(gameObject);	
			}
		}
		else if(StoneHave==0) {
			Network.Destroy(gameObject);	
		}
		Invoke("AutoUpdate",5.0f);
	}
	
	[RPC]
	void MinusOre(int stone, int coal, int iron) {
		StoneHave-=stone;
		CoalHave-=coal;
		IronHave-=iron;
	}
}
