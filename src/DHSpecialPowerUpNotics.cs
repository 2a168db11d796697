using UnityEngine;

public class DHSpecialPowerUpNotics : MonoBehaviour {
    /// <summary>
    /// GreenStone PRICE
    /// </summary>
    public UILabel m_GemPrice;
    /// <summary>
    /// UITitle
    /// </summary>
    public UILabel m_uiTitle;
    /// <summary>
    /// ContentName
    /// </summary>
    public UILabel m_uiContent;
    /// <summary>
    /// UIOk Btn
    /// </summary>
    public UILabel m_uiOK;


    void Start()
    {

    }
    void Update()
    {
    }


    /// <summary>
    /// InPart and InSlot_Index are not read; the price always comes from
    /// DHReInforce.GetReInForceNeedGreenStone.
    /// </summary>
    public void OnShowGemPrice(eParts InPart, int InSlot_Index, string InTitle, string InContent, string InOK)
    {
        m_uiTitle.text = InTitle;
        m_uiContent.text = InContent;
        m_uiOK.text = InOK;
        m_GemPrice.text = DHReInforce.GetReInForceNeedGreenStone().ToString();

    }
}
