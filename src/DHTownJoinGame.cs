/*
 * Prepares the town's stage-join panel. Labels are filled from a DHTownLoadText component on
 * m_objUITownManager, the buff buttons are reset and the auto-skill button is gated on the game
 * mode. On every enable it turns on the wifi zone object, posts ADS_TOWN_COUNT_END to the UI
 * manager, re-enables the buff buttons and refreshes the text; on disable it turns the wifi zone
 * off. Start also hides the experience button at level 40 or above and applies the auto-skill
 * gate.
 */
using UnityEngine;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHTownJoinGame : MonoBehaviour 
{	
	public GameObject m_AutoSkillBtn;
    public GameObject m_Attack_10;
    public GameObject m_Defence_10;
    public GameObject m_Exp2;

	public UILabel	 m_uiStartStage;
	public UILabel	m_uiNormal;
	public UILabel	m_uiHard;
	       
	public UILabel	m_uiItem;
	public UILabel	m_uiSara;
	public UILabel	m_uiStart;
	
	public UILabel	m_AutoSkill;
	public UILabel	m_uiAttack10;
	public UILabel	m_uiDefence10;
	public UILabel	m_uiExpx2;
	public UILabel	m_uiManaPotion;
	public UILabel	m_uiHealPotion;
	public UILabel	m_uiEpisod;

    public UILabel  m_uiAttack10_reward;
    public UILabel  m_uiDefence10_reward;

    public GameObject m_objUITownManager;
    private DHTownLoadText  m_dhTownLoadText;

    public GameObject m_objWifiZone;
    
	/// <summary>
	/// Unity runs OnEnable before Start, so on the first activation the labels are filled twice.
	/// </summary>
	void Start () 
	{
	    UpdateLanguage();	
        if (ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex) >= 40)
        {
            m_Exp2.SetActive(false);
        }

        OnShowClearLevel();
    }

    public void UpdateLanguage()
	{
		// The component is looked up again on every call, so m_objUITownManager must be assigned
		// and must carry a DHTownLoadText.
		m_dhTownLoadText = m_objUITownManager.GetComponent<DHTownLoadText>();

		m_uiStartStage.text = m_dhTownLoadText.GetList(eTownTxt.TRY_MODE);
    
        m_uiItem.text = m_dhTownLoadText.GetList(eTownTxt.ITEM_LIST);
        m_uiSara.text = m_dhTownLoadText.GetList(eTownTxt.SARA);
        m_uiStart.text = m_dhTownLoadText.GetList(eTownTxt.START);

        m_AutoSkill.text = m_dhTownLoadText.GetList(eTownTxt.AUTO_SKIL);
        m_uiAttack10.text = m_dhTownLoadText.GetList(eTownTxt.ATTACK_10UP);
        m_uiDefence10.text = m_dhTownLoadText.GetList(eTownTxt.DEFENCE_10UP);
        m_uiExpx2.text = m_dhTownLoadText.GetList(eTownTxt.EXP_20UP);
        m_uiManaPotion.text = m_dhTownLoadText.GetList(eTownTxt.MANA_POSTION);
        m_uiHealPotion.text = m_dhTownLoadText.GetList(eTownTxt.HEAL_POSION);
        // Only the mode labels are checked for null; both must be present together, because only
        // m_uiNormal is tested.
        if (m_uiNormal != null)
        {
            m_uiNormal.text = m_dhTownLoadText.GetList(eTownTxt.HARD);
            m_uiHard.text = m_dhTownLoadText.GetList(eTownTxt.NORMAL);
        }

        // The reward labels reuse the same attack and defence entries as the button labels.
        m_uiAttack10_reward.text = m_dhTownLoadText.GetList(eTownTxt.ATTACK_10UP);
        m_uiDefence10_reward.text = m_dhTownLoadText.GetList(eTownTxt.DEFENCE_10UP);

	}

	void OnEnable()
	{
        if (m_objWifiZone != null)
        {
            m_objWifiZone.SetActive(true);
        }
        DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ADS_TOWN_COUNT_END);
        AdsResetBuff(true);
        UpdateLanguage();
	}

	void OnDisable()
	{
        if (m_objWifiZone != null)
        {
            if (m_objWifiZone.activeSelf)
            {
                m_objWifiZone.SetActive(false);
            }
        }
        
	}

	/// <summary>
	/// True makes the attack and defence buttons clickable and white; false disables their
	/// colliders and tints them red. The experience button is not touched here.
	/// </summary>
	public void AdsResetBuff(bool Inbool)
	{
        if (Inbool)
        {
            m_Attack_10.GetComponent<Collider>().enabled = true;
            m_Defence_10.GetComponent<Collider>().enabled = true;
            m_Attack_10.GetComponent<UISprite>().color = new Color(1f, 1f, 1, 1);
            m_Defence_10.GetComponent<UISprite>().color = new Color(1f, 1f, 1, 1);
           
           
        }
        else
        {
            m_Attack_10.GetComponent<Collider>().enabled = false;
            m_Defence_10.GetComponent<Collider>().enabled = false;
            m_Attack_10.GetComponent<UISprite>().color = new Color(1f, 0f,0,1);
            m_Defence_10.GetComponent<UISprite>().color = new Color(1f, 0f,0,1);
        }
	}


    void OnShowClearLevel()
    {
        // Auto skill is available only in the EXPLORE_FOR_PET game mode. This check runs only from
        // Start, so a later mode change leaves the button as it was.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.EXPLORE_FOR_PET)
        {
            m_AutoSkillBtn.GetComponent<Collider>().enabled = false;
            m_AutoSkillBtn.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 1f);
        }
        else
        {
            m_AutoSkillBtn.GetComponent<Collider>().enabled = true;
            m_AutoSkillBtn.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    void OnDestroy()
    {

    }
	void Update () 
	{

    }

}
