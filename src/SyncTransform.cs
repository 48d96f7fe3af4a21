/*
 * When the SetUsername RPC arrives, renames the player object, its parent and its floating name
 * label. It then enables the label's NameRot component and records this machine's external IP.
 */
using UnityEngine;

public class SyncTransform : MonoBehaviour {
		public string myIP;
	public float timeNew;
	public float timeOld;
	float timesync;
	float time;
	public TextMesh Name;
	void Awake () {
	}
	
	[RPC]void SetUsername(string name){

		myIP=Network.player.externalIP;
		gameObject.name = name;
		gameObject.transform.parent.name = name;
		Name.text = name;
		Name.gameObject.name=name;
		Name.GetComponent<NameRot>().enabled=true;
	}
	
	void Start () {
		
	}
	void Update () {
		
	}
}
