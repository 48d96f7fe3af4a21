/*
 * Holds inspector references for network play; its Start and Update do nothing.
 */
using UnityEngine;

public class ToNet : MonoBehaviour {
	public NetworkView Player;
	public GameObject Sound;
	public EasyButton Use;
	
	public Camera cam;
	public Camera SkyCam;
	

	void Start () {
		
	}
	
	void Update () {
		
	}
}
