/*
 * Equipment item slot that, when clicked, posts "OnChangeEquipment" with its own game object, but
 * only while the global bDelayTime flag is false.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHItem : DHItemBase
{

    // Use this for initialization
    public DHItem()
    {

    }
    public override void Initialize()
    {

    }

    public override void OnClick()
    {
        if (!SingltonBase<DHGlobal>.Instance.bDelayTime)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnChangeEquipment", this.gameObject);
        }

    }
}
