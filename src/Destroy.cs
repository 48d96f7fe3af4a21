using UnityEngine;

public class Destroy : MonoBehaviour {

	public float timer;
	
	bool mp;
	
	void Start () 
	{
	// This turns the lifetime into an absolute level time: 5 set at 12 s expires after 17 s.
	timer = Time.timeSinceLevelLoad + timer;
	}
	
	// Update is called once per frame
	void Update () 
	{
	if(timer < Time.timeSinceLevelLoad )
		{
		Destroy(gameObject);
		}
	}
}
