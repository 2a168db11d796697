/*
 * Fills a notice popup's title, message and OK labels when the popup starts, reading each string
 * from the pet store text list found on the manager object.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHLessCrackOfDiamond : MonoBehaviour
{
    public GameObject m_objManager;
    public UILabel m_Title;
    public UILabel m_Message;
    public UILabel m_OK;

    protected DHPetStoreLoadText InvenText;

    void Start()
    {
        if (InvenText == null)
        {
            InvenText = m_objManager.GetComponent<DHPetStoreLoadText>();
        }

        m_Title.text = InvenText.GetList(ePetStore.NEED_MORE_CRACK_TITLE);
        // Literal backslash-n pairs in the loaded text become real line breaks in the label.
        m_Message.text = InvenText.GetList(ePetStore.NEED_MORE_CRACK_MSG).Replace("\\n", "\n");
        m_OK.text = InvenText.GetList(ePetStore.OK);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
