using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// This component has no behaviour; it only exists so the store object carries a script.
/// </summary>
public class DHItemStore : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
