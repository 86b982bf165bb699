using UnityEngine;

/// <summary>
/// Holds a single inspector value, valu1. Start and Update do nothing.
/// </summary>
public class MultiEditor : MonoBehaviour {

    public float valu1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
