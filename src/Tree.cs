/*
 * Tracks the logs left in a tree, which the MinusLog RPC lowers, and checks them every one to
 * three seconds. Once Log falls below zero, it spawns TreeSpawn at the tree, hides Disable and
 * switches from col1 to col2. Offline this happens locally. In multiplayer, the switch is a
 * buffered RPC to all peers, and the spawn is always performed by the server.
 */
using UnityEngine;

public class Tree : MonoBehaviour {
	public Collider col1;
	public Collider col2;
	public int Log;
	public GameObject TreeSpawn;
	public GameObject Disable;
	
	public bool death;
	
	private NetworkView View;
	private bool mp;
	
void Start () {
		View=GetComponent<NetworkView>();
		if(GameObject.FindGameObjectWithTag("MP")!=null) {
			mp=true;
			
			if(View.isMine==false) {
				this.enabled=false;
			}
		}
		
		if(mp==false) {
			AutoUpdate();
		}else if(mp==true) {
			AutoUpdateMP();
		}
}
	void AutoUpdate() {
		// The test is strictly below zero, so Log 0 does not fell the tree. With Log 5 and
		// MinusLog(6), Log becomes -1 and the next check fells it.
		if(Log<0) {
			if(death==false) {
				Instantiate(TreeSpawn,transform.position,transform.rotation);
				Disable.SetActive(false);
				col1.enabled=false;
				col2.enabled=true;
				// death keeps the felling to a single time, while the polling carries on.
				death=true;
				}
		
		}
		Invoke("AutoUpdate",Random.Range(1f,3f));
	}//AutoUpdate
	
	void AutoUpdateMP() {
		if(Log<0) {
			if(death==false) {
				View.RPC("collider",RPCMode.AllBuffered);
				if(Network.isServer==false) {
						View.RPC("Spawn",RPCMode.Server);
					}else if(Network.isServer==true) {
						Network.Instantiate(TreeSpawn,transform.position,transform.rotation,0);
					}
				death=true;
			}
		}
		Invoke("AutoUpdateMP",Random.Range(1f,3f));
	}//AutoUpdateMP
	
	[RPC]void collider() {
		col1.enabled=false;
		col2.enabled=true;
		Disable.SetActive(false);
	}
	
	[RPC]void Spawn() {
		Network.Instantiate(TreeSpawn,transform.position,transform.rotation,0);
	}
	
	[RPC]void MinusLog(int howmany) {
		Log-=howmany;
	}
}
