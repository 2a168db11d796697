/*
 * Slot-opening popup with title, content, OK and price labels; OnShowUI is the only code here that
 * writes them, with strings the caller supplies.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHOpenSlot : MonoBehaviour {
    public UILabel m_uiContent;
    public UILabel m_uiTitle;
    public UILabel m_uiOK;
    public UILabel m_uiPrice;

    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    public void OnShowUI(string InTitle, string InContent, string InOk, string strPrice)
    {
        m_uiContent.text = InContent;
        m_uiTitle.text = InTitle;
        m_uiPrice.text = strPrice;
        m_uiOK.text = InOk;
    }
}
