/*
 * Shows a notice popup saying a pet can be created: each time it starts or is enabled it resets
 * its own rotation and the animation's rotation, then fills the title, message and OK labels from
 * the pet store text list.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHMakePetReady : MonoBehaviour {

    public GameObject m_objManager;

    protected DHPetStoreLoadText InvenText;

    public Animation m_animation;
    public UILabel m_uiTitle;
    public UILabel m_uiMessage;
    public UILabel m_uiOk;

    // Use this for initialization
    void Start()
    {
        this.transform.rotation = Quaternion.identity;
        m_animation.transform.rotation = Quaternion.identity;
        OnDrawInfo();
    }

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so the reset and label fill run twice
    /// then, and once on each later enable.
    /// </summary>
    void OnEnable()
    {
        this.transform.rotation = Quaternion.identity;
        m_animation.transform.rotation = Quaternion.identity;
        OnDrawInfo();
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    private void OnDrawInfo()
    {
        if (InvenText == null)
        {
            InvenText = m_objManager.GetComponent<DHPetStoreLoadText>();
        }

        m_uiTitle.text = InvenText.GetList(ePetStore.NOTICE);
        m_uiMessage.text = InvenText.GetList(ePetStore.YOU_CAN_CREATE_PET).Replace("\\n", "\n");
        m_uiOk.text = InvenText.GetList(ePetStore.OK);
    }

}
