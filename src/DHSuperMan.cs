/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class DHSuperMan : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
       
	}
}
