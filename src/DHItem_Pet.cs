/*
 * Pet item slot that, when clicked, posts "OnChangePetItem" with its own game object; unlike
 * DHItem it does not check the global delay flag first.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHItem_Pet : DHPetItemBase
{
    public PartsItem m_PartsItem = null;

    // Use this for initialization
    public DHItem_Pet()
    {

    }
    public override void Initialize()
    {

    }

    public override void OnClick()
    {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnChangePetItem", this.gameObject);
    }
}
