using UnityEngine;

/// <summary>
/// A MonoBehaviour with empty Start and Update callbacks.
/// </summary>
public class DHTutorialAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
