/*
 * Empty receiver, so clips firing OnTrailOnOff find a handler.
 */
using UnityEngine;

public class Temp_AnimEvent : MonoBehaviour
{
	void OnTrailOnOff(int iOn)
	{
		
	}
}
