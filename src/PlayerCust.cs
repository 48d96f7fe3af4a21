/*
 * Shows one of two hair objects and one of two head objects, chosen by the Hair and Head values in
 * PlayerPrefs. Offline it re-reads the prefs and applies them every frame. In multiplayer outside
 * the Menu level, only the NetworkView owner stays enabled and sends its values through the
 * buffered Sync RPC, which each peer applies to its copy.
 */
using UnityEngine;

public class PlayerCust : MonoBehaviour {
	private bool mp;
	private int hair;
	private int cloth;
	private int head;
	
	public GameObject Hair1;
	public GameObject Hair2;
	public GameObject Head1;
	public GameObject Head2;
	public Texture Cloth1;
	public Texture Cloth2;
	public Texture Cloth3;
	public GameObject Body1;
	public GameObject Body2;
	public GameObject Body3;
	
	void Start () {
		hair = PlayerPrefs.GetInt("Hair");
		cloth = PlayerPrefs.GetInt("Cloth");
		head = PlayerPrefs.GetInt("Head");
		if(GameObject.FindGameObjectWithTag("MP") != null && Application.loadedLevelName != "Menu") {
			mp = true;
			if(!GetComponent<NetworkView>().isMine) {
				enabled = false;
			} else {
				// AllBuffered keeps the call so that peers joining later also receive this look.
				GetComponent<NetworkView>().RPC("Sync", RPCMode.AllBuffered, hair, cloth, head);
			}
		}
	}
	
	void Update () {
		if(mp == false) {
			hair = PlayerPrefs.GetInt("Hair");
			cloth = PlayerPrefs.GetInt("Cloth");
			head = PlayerPrefs.GetInt("Head");
			// Values other than 1 or 2, such as the 0 that GetInt returns for a missing key, leave
			// both objects as they are.
			if(hair == 1) {
				Hair1.SetActive(true);
				Hair2.SetActive(false);
			} else if(hair == 2) {
				Hair1.SetActive(false);
				Hair2.SetActive(true);
			}
			if(head == 1) {
				Head1.SetActive(true);
				Head2.SetActive(false);
			} else if(head == 2) {
				Head1.SetActive(false);
				Head2.SetActive(true);
			}
		} else {
			GetComponent<NetworkView>().RPC("Sync", RPCMode.AllBuffered, hair, cloth, head);
		}
	}
	
	[RPC] void Sync(int hair1, int cloth1, int head1) {
		if(hair1 == 1) {
			Hair1.SetActive(true);
			Hair2.SetActive(false);
		} else if(hair1 == 2) {
			Hair1.SetActive(false);
			Hair2.SetActive(true);
		}
		if(head1 == 1) {
			Head1.SetActive(true);
			Head2.SetActive(false);
		} else if(head1 == 2) {
			Head1.SetActive(false);
			Head2.SetActive(true);
		}
	}
}
