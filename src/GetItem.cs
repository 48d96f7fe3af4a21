/*
 * Holds a pickup's remaining count, which MinusMany lowers, and removes the object once the count
 * is zero.
 */
using UnityEngine;

public class GetItem : MonoBehaviour {

	
	public string ItemName;
	public int howmanyhave;
	
	bool death;
	
	private float timer;
	
	bool mp;
	
	void Start () 
	{
	if(GameObject.FindGameObjectWithTag ("MP") != null)
		{
			mp = true;
		if(!GetComponent<NetworkView>().isMine)
		{
			enabled = false;
		}
		}
	AutoUpdate();
	}
	
	void AutoUpdate () 
	{
		if(!mp)
		{
			if(howmanyhave == 0 && death == false)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			if(howmanyhave == 0)
			{
				Network.Destroy (gameObject);
			}
		}
		// A negative count is set to zero and removed on the next check.
		if(howmanyhave < 0)
		{
			howmanyhave = 0;
		}
	// Repeats this check every 2 seconds.
	Invoke ("AutoUpdate", 2);
	}
	
	[RPC]
	void MinusMany(int minus)
	{
		howmanyhave -= minus;
	}
}
