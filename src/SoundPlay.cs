//Воспроизводит определенную музыку
using UnityEngine;

public class SoundPlay : MonoBehaviour {
	
	public GameObject Play;
	public AudioClip ForestMusic;
	

	void Start () {
		Play.GetComponent<AudioSource>().clip=ForestMusic;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The clip assigned in Start plays only while this object is inside a collider tagged Forest,
	/// and stops when it leaves.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.tag=="Forest")
			Play.GetComponent<AudioSource>().Play();
	}
	
	void OnTriggerExit(Collider col) {
		if(col.tag=="Forest")
			Play.GetComponent<AudioSource>().Stop();
	}
	

}
