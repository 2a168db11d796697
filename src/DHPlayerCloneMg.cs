using UnityEngine;
using DungeonDLL;


/// <summary>
/// Holds an Animation reference assigned in the Inspector; it has no behaviour of its own.
/// </summary>
public class DHPlayerCloneMg : MonoBehaviour {

    public Animation m_animation;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
