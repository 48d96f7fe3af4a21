/*
 * A component holding one public string field, whose Start and Update do nothing.
 */
using UnityEngine;

public class Tag : MonoBehaviour {
    public string tag;

    void Start () {
		
	}
	
	void Update () {
		
	}
}
