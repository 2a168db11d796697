/*
 * Sets the global game mode to DF_BATTLE_FIELD as soon as it awakes.
 */
using UnityEngine;

public class DFBattlefieldManger : MonoBehaviour
{
    void Awake()
    {
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.DF_BATTLE_FIELD;
    }

	void Start () 
    {
        
	}
	
	void Update () 
    {
	
	}
}
