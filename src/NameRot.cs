/*
 * Turns a name label toward the local player's camera each frame and shows its mesh only within 30
 * units of the local player, finding both through the NetworkManager on the "MP"-tagged object.
 */
using UnityEngine;

public class NameRot : MonoBehaviour {

	float distance;
	GameObject player;
	MeshRenderer mesh;
	
	void Awake()
	{
		transform.localScale = new Vector3(-0.01f,0.01f,0.01f);	
		mesh = GetComponent<MeshRenderer>();
	}
	
	void LateUpdate()
	{
		if(player == null)
			player = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>().MyPlayer.GetComponent<ToNet>().Player.gameObject;
		
		if(player != null)
		{
			
			distance = Vector3.Distance(player.transform.position,transform.position);
			Camera cam;
			cam = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>().MyPlayer.GetComponent<ToNet>().cam;
			if(cam == null)
				return;
			
			transform.LookAt(cam.transform);
			
			// At exactly 30 units neither branch runs, so the mesh keeps its previous visibility.
			if(distance > 30)
			{
				mesh.enabled = false;	
			}
			else if (distance < 30)
			{
				mesh.enabled = true;	
			}
		}
	}
}
