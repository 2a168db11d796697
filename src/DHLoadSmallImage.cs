/*
 * Drives a stage-entry panel. When it is enabled, it shows only the mode toggle that matches the
 * global stage game mode, re-enables the three buff buttons and turns on the wifi-check object.
 * When it is disabled, it turns that object off. Label text comes from a DHworldMapSaraLoadTxt
 * passed to SetAllJoinText, which stores it and fills every label by list index. SetSmallImage
 * stores a chapter string and looks up a saved best score for it, which picks the score sprite and
 * gates the auto-skill button. OnEventLevelChange reruns both steps, so both setters must have run
 * before it is called.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class DHLoadSmallImage : MonoBehaviour 
{
	public GameObject    m_AutoSkillBtn;
    public GameObject    m_ATTACK_10;
    public GameObject    m_DEFENCE_10;
    public GameObject    m_EXP_10;


    public GameObject    m_ToggleNormalMode;
    public GameObject    m_ToggleHARDMode;
    public GameObject    m_ToggleHEORMode;


    public UILabel  m_uiStartStage;
	public UILabel	m_ui_MapLevel;
	public UILabel	m_uiNormal;
	public UILabel	m_uiHard;
	public UILabel	m_uiHero;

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
	public UILabel	m_uiRewardText;

    public UILabel m_uiFreeAttack_10Up;
    public UILabel m_uiFreeDefence10;
    public UILabel m_uiFreeExp_10up;

    /// <summary>
    /// Set only by SetAllJoinText; showText dereferences it, so labels cannot be filled before that
    /// call.
    /// </summary>
    private DHworldMapSaraLoadTxt m_worldMapSaraLoadTxt;
    public UISprite m_SmallViewImage;
    /// <summary>
    /// Stored by SetSmallImage; OnShowClearLevel reads its last three characters, so it must be
    /// non-null and at least three characters long.
    /// </summary>
    private	string			 m_CurrentChpater;

    public GameObject m_WifiCheck;
    
	void OnEnable()
	{   
        // Exactly one of the three toggles is left active; any mode other than HERO or HARD falls
        // through to the normal toggle.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            m_ToggleHEORMode.SetActive(true);
            m_ToggleHARDMode.SetActive(false);
            m_ToggleNormalMode.SetActive(false);
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            m_ToggleHEORMode.SetActive(false);
            m_ToggleHARDMode.SetActive(true);
            m_ToggleNormalMode.SetActive(false);
        }
        else 
        {
            m_ToggleHEORMode.SetActive(false);
            m_ToggleHARDMode.SetActive(false);
            m_ToggleNormalMode.SetActive(true);
        }

        // Each time the panel opens, the buff buttons become clickable and are drawn white again,
        // which undoes any earlier OnAddButtonReset(false).
        OnAddButtonReset(true); 
        m_WifiCheck.SetActive(true);
        
	}

	void OnDisable()
	{
        // Unlike OnEnable, this path checks for null, so disabling does not throw when the
        // wifi-check reference is missing or destroyed.
        if (m_WifiCheck != null)
        {
            m_WifiCheck.SetActive(false);
        }
	}

    /// <summary>
    /// True enables the colliders of the three buff buttons and tints their sprites white; false
    /// disables the colliders so taps no longer register and tints the sprites black. The
    /// three-argument Color used for the attack sprite has alpha 1, so all three buttons end up
    /// identical.
    /// </summary>
    public void OnAddButtonReset(bool isTrue)
    {
        if (isTrue)
        {
            m_EXP_10.GetComponent<Collider>().enabled = true;
            m_DEFENCE_10.GetComponent<Collider>().enabled = true;
            m_ATTACK_10.GetComponent<Collider>().enabled = true;
            m_EXP_10.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            m_DEFENCE_10.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            m_ATTACK_10.GetComponent<UISprite>().color = new Color(1f, 1f, 1);
           
           
        }
        else
        {
            m_EXP_10.GetComponent<Collider>().enabled = false;
            m_DEFENCE_10.GetComponent<Collider>().enabled = false;
            m_ATTACK_10.GetComponent<Collider>().enabled = false;
            m_EXP_10.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 1f);
            m_DEFENCE_10.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 1f);
            m_ATTACK_10.GetComponent<UISprite>().color = new Color(0f,0f,0f,1);
        }
    }

    void Start()
    {
        // Hides the experience buff button when the stored level for the current player index is
        // 40 or more; the key is "p_lv_" followed by the player enum value as an integer.
        if(ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex) >= 40)
        {
            m_EXP_10.SetActive(false);
        }
    }
	
	void Update () 
	{
	
	}

	public void SetAllJoinText(DHworldMapSaraLoadTxt InworldMapSaraLoadTxt)
	{
		m_worldMapSaraLoadTxt = InworldMapSaraLoadTxt;
		showText();
	}


	/// <summary>
	/// Each number passed to GetList is a fixed position in the loaded text list. The attack,
	/// defence and experience entries are each written to two labels, and literal backslash-n
	/// sequences in them are turned into real line breaks.
	/// </summary>
	private void showText()
	{
		m_uiHero.text		= m_worldMapSaraLoadTxt.GetList(74);
		m_uiStartStage.text	= m_worldMapSaraLoadTxt.GetList(54);
		m_ui_MapLevel.text	= m_worldMapSaraLoadTxt.GetList(55);
		
		m_uiNormal.text	= m_worldMapSaraLoadTxt.GetList(56);
		m_uiHard.text	= m_worldMapSaraLoadTxt.GetList(57);
		
	                    
		m_uiItem.text= m_worldMapSaraLoadTxt.GetList(60);
		m_uiSara.text= m_worldMapSaraLoadTxt.GetList(59);
		m_uiStart.text= m_worldMapSaraLoadTxt.GetList(67);
		
		m_AutoSkill.text= m_worldMapSaraLoadTxt.GetList(61);
		m_uiAttack10.text= m_worldMapSaraLoadTxt.GetList(62).Replace("\\n","\n");
		m_uiDefence10.text= m_worldMapSaraLoadTxt.GetList(63).Replace("\\n","\n");
		m_uiExpx2.text= m_worldMapSaraLoadTxt.GetList(64).Replace("\\n","\n");
		m_uiManaPotion.text= m_worldMapSaraLoadTxt.GetList(65);
		m_uiHealPotion.text= m_worldMapSaraLoadTxt.GetList(66);
		m_uiEpisod.text= m_worldMapSaraLoadTxt.GetList(68);
		m_uiRewardText.text = m_worldMapSaraLoadTxt.GetList(71);

        m_uiFreeAttack_10Up.text = m_worldMapSaraLoadTxt.GetList(62).Replace("\\n", "\n");
        m_uiFreeDefence10.text = m_worldMapSaraLoadTxt.GetList(63).Replace("\\n", "\n");
        m_uiFreeExp_10up.text = m_worldMapSaraLoadTxt.GetList(64).Replace("\\n","\n");
	}

    void OnShowClearLevel()
    {
        int iFinishLevel = 0;
        // Takes the last three characters of the chapter. For example, "ch012" gives "012", whose
        // leading "0" adds a "1" prefix to give "1012", while "ch105" stays "105".
        string szChapter = m_CurrentChpater.Substring(m_CurrentChpater.Length - 3, 3);
        if (szChapter.Substring(szChapter.Length - 3, 1) == "0")
        {
            szChapter = "1" + szChapter;
        }
        // The warrior reads the key without a suffix. Any other player class overwrites that
        // result with a key ending in "_" plus its enum value, for example
        // "max_normal_score1012_2". A missing key falls back to the passed 0.
        iFinishLevel = TPlayerPrefs.GetInt("max_normal_score" + szChapter, 0);
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iFinishLevel = TPlayerPrefs.GetInt("max_normal_score" + szChapter + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }
        
        m_SmallViewImage.spriteName = GetFinishLevelSprite(iFinishLevel);
        // A score of zero or below disables and blackens the auto-skill button; a positive score
        // enables it and tints it white.
        if (iFinishLevel <= 0)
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

    /// <summary>
    /// Recomputes the score sprite and the auto-skill gate, then refills the labels; SetSmallImage
    /// and SetAllJoinText must both have run first, or the stored fields are still null.
    /// </summary>
    public void OnEventLevelChange()
    {
        OnShowClearLevel();
        showText();
    }
	public void SetSmallImage(string Chapter) 
	{
		m_CurrentChpater  = Chapter;
		OnShowClearLevel();
	}


    /// <summary>
    /// Maps stored scores 4, 3, 2 and 1 to the S, A, B and C sprites; zero, negatives and anything
    /// above 4 get "score_q".
    /// </summary>
    string GetFinishLevelSprite(int iFinishLevel) 
    {
        string temp = "score_q";
        switch (iFinishLevel)
        {
            case 4: //S
                temp = "score_s";
                break;
            case 3: //A
                temp = "score_a";
                break;
            case 2: //B
                temp = "score_b";
                break;
            case 1: //C
                temp = "score_c";
                break;
            default:
                temp = "score_q";
                break;
        }
        return temp;
    }
}
