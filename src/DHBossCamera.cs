using UnityEngine;

/// <summary>
/// Has no state or behaviour of its own.
/// </summary>
public class DHBossCamera : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
