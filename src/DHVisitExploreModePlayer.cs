/*
 * Shows another player's character on a visit. OnShowPlayer sends the visited name, with the
 * stored member id and uuid, to a server URL. The reply is split into the Rank field array, and
 * from it the code builds a 3D character, the equipment slot icons, the stat labels and a pet.
 * Rank's fields are read by fixed position: 0 is the name, 1 to 8 and 16 are equipment table rows,
 * 9 to 11 and 15 are stats, 14 is the pet and 17 is the player type. OnShowEquipment fills Rank,
 * iPlayer_Type and the slot index fields, and the slot handlers registered in Start reread them
 * later to open the item popup through OnShowEquipInfo.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHVisitExploreModePlayer : MonoBehaviour
{
    /// <summary>
    /// Root under which the visited character model is built. OnShowEquipment destroys and rebuilds
    /// its descendants on each load, and OnEnable parks it at y=100 until a load succeeds.
    /// </summary>
    public GameObject m_objPlayer;
    public GameObject m_objUIPlayer;
    /// <summary>
    /// Parent of the pet model. OnCheckPet destroys its children before it adds the next pet.
    /// </summary>
    public Transform m_CurrentPet;
    public GameObject m_objMainManager;

    /// <summary>
    /// Slot icon sprites. LoadAtlas_Sprite sets their atlases and OnShowEquipment sets their sprite
    /// names, using "Exit" for an empty slot.
    /// </summary>
    public UISprite m_sprHelmet;
    public UISprite m_sprShoulder;
    public UISprite m_sprWp;
    public UISprite m_sprShied;
    public UISprite m_sprFoot;
    public UISprite m_sprRing;
    public UISprite m_sprArmor;
    public UISprite m_sprNeck;
    public UISprite m_sprWing;

    /// <summary>
    /// Grade frames drawn with each slot icon, named through DHReInforce.GetSprClassName with true.
    /// Empty slots get the grade C frame.
    /// </summary>
    public UISprite m_sprHelmetOfLevel;
    public UISprite m_sprShoulderOfLevel;
    public UISprite m_sprWpOfLevel;
    public UISprite m_sprShiedOfLevel;
    public UISprite m_sprFootOfLevel;
    public UISprite m_sprRingOfLevel;
    public UISprite m_sprArmorOfLevel;
    public UISprite m_sprNeckOfLevel;
    public UISprite m_sprWingOfLevel;


    /// <summary>
    /// Character instance that OnShowEquipment creates. Each load replaces it rather than reusing
    /// it, and it receives every OnChangeParts and removeCurrentEqument call for that load.
    /// </summary>
    public GameObject m_PlayerWarrior;
    public UILabel m_ShowLevel;
    public UILabel m_uiShowDmg;
    public UILabel m_uiShowArmor;
    public UILabel m_uiShowLife;

    public UILabel m_uiLoading;

    /// <summary>
    /// Atlas table filled by LoadAtlas: 0 weapon, 1 helmet, 2 shoulder, 3 armor, 4 shield, 5 foot,
    /// 6 ring, 7 neck, 8 wing. Indexes 9 to 12 hold the helmet, shoulder, armor and foot atlases
    /// for player type 1.
    /// </summary>
    public UIAtlas[] m_uiAtlas;

    public UILabel m_uiZone;
    public UILabel m_uiTitleName;

    public UILabel m_uiName;
    public UILabel m_uiPopupName;

    public UILabel m_uilevel;
    public UILabel m_uiLevelValue;

    public UILabel m_uiAtk;
    public UILabel m_uiAtkValue;

    public UILabel m_uiDef;
    public UILabel m_uiDefValue;

    public UISprite m_sprGrade;
   
    public UISprite m_sprEquipPhoto;
    public GameObject m_objRankList;
    public GameObject m_objVisitFriend;
    public GameObject m_objUIGridList;
 
    private PLAYER_LIST myplayer_info;
    public GameObject m_objPopUp;
    /// <summary>
    /// Fetched lazily in OnShowEquipment. OnShowEquipInfo uses it without a null check, so the
    /// popup needs an earlier load that got past OnShowEquipment's guards.
    /// </summary>
    private DHRankLoadText m_DHRankLoadText;

    public GameObject m_objRankErrorPopup;

    public UILabel m_uiRankTitle;

    /// <summary>
    /// Fields of the first '$' segment of the server reply, split on ':'. It stays null until a
    /// reply succeeds and is shared by the equipment, pet and slot handler code.
    /// </summary>
    private string[] Rank;
    /// <summary>
    /// Table row indexes per slot, parsed from Rank. A value of 0 or less means the slot is empty;
    /// OnShowEquipment shows an "Exit" icon for it and OnShowEquipInfo closes the popup.
    /// </summary>
    private int iHelmelLv;
    private int iShoulderLV;
    private int iWPLV;
    private int ShieldLV;
    private int FootLV;
    private int iArmorLV;
    private int iRingLV;
    private int iNectLV;
    private int iWingLV;
    /// <summary>
    /// Rank[17] as parsed. The value 1 selects the archer prefab and atlases 9 to 12; any other
    /// value selects the warrior prefab and atlases 1, 2, 3 and 5.
    /// </summary>
    private int iPlayer_Type;
    
    #region ONENABLE_ONDISABLE

    /// <summary>
    /// Removes the same ten listeners that Start adds, so a destroyed instance no longer receives
    /// slot or popup events.
    /// </summary>
    void OnDestroy()
    {
		LVEventListener.RemoveListener("OnSlot_Ring", this);
        LVEventListener.RemoveListener("OnSlot_Shoulder", this);
        LVEventListener.RemoveListener("OnSlot_Pants", this); 
        LVEventListener.RemoveListener("OnSlot_WP", this);
        LVEventListener.RemoveListener("OnSlot_Neck", this);
        LVEventListener.RemoveListener("OnSlot_Helmet", this);
        LVEventListener.RemoveListener("OnSlot_Shield", this);
        LVEventListener.RemoveListener("OnSlot_Foot", this);
        LVEventListener.RemoveListener("OnSlot_Wing", this);

        LVEventListener.RemoveListener("OnExitPopup", this);
        
    }

    #endregion

    #region MONOBEHAVIOUR

    void Start()
    {
        // Each event name matches a private handler method below. A new slot needs a listener here
        // and a matching removal in OnDestroy.
        LVEventListener.AddListener("OnSlot_Ring", this);
        LVEventListener.AddListener("OnSlot_Shoulder", this);
        LVEventListener.AddListener("OnSlot_Pants", this);
        LVEventListener.AddListener("OnSlot_WP", this);
        LVEventListener.AddListener("OnSlot_Neck", this);
        LVEventListener.AddListener("OnSlot_Helmet", this);
        LVEventListener.AddListener("OnSlot_Shield", this);
        LVEventListener.AddListener("OnSlot_Foot", this);
        LVEventListener.AddListener("OnSlot_Wing", this);
        LVEventListener.AddListener("OnExitPopup", this);

        // The atlases must exist before any load, because LoadAtlas_Sprite and OnShowEquipInfo
        // read them through GetAtals.
        LoadAtlas();
    }

    void LoadAtlas()
    {
        // An empty inspector array is replaced with 13 entries. A non-empty array must already
        // hold at least 13 entries, or the writes up to index 12 throw.
        if (m_uiAtlas.Length <= 0)
            m_uiAtlas = new UIAtlas[13];

        // Each atlas prefab is instantiated and its UIAtlas component is stored at the index that
        // GetAtals callers expect. For example, the weapon atlas goes to index 0 and the wing
        // atlas to index 8.
        m_uiAtlas[0] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WPAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[4] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_SHieldAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[6] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_RingAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[7] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_NeckAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[8] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WingAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[9] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas_AW"))).GetComponent<UIAtlas>();
        m_uiAtlas[10] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals_AW"))).GetComponent<UIAtlas>();
        m_uiAtlas[11] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas_AW"))).GetComponent<UIAtlas>();
        m_uiAtlas[12] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas_AW"))).GetComponent<UIAtlas>();


        // Indexes 1, 2, 3 and 5 hold the helmet, shoulder, armor and foot atlases that every
        // player type other than 1 uses.
        m_uiAtlas[1] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[2] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals"))).GetComponent<UIAtlas>();
        m_uiAtlas[3] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas"))).GetComponent<UIAtlas>();
        m_uiAtlas[5] = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas"))).GetComponent<UIAtlas>();


    }

    /// <summary>
    /// Points each slot icon at its atlas before OnShowEquipment assigns sprite names, because a
    /// UISprite looks its name up in the atlas it currently holds.
    /// </summary>
    void LoadAtlas_Sprite(int iPlayerType)
    {
        Debug.Log("========************************===========");
        Debug.Log("HGlobal.Instance.PlayerLists : "  + iPlayerType);
        Debug.Log("========************************===========");

        // Weapon, shield, ring, neck and wing use the same atlas whatever the player type.
        m_sprWp.atlas = GetAtals(0);
        m_sprShied.atlas = GetAtals(4);
        m_sprRing.atlas = GetAtals(6);
        m_sprNeck.atlas = GetAtals(7);
        m_sprWing.atlas = GetAtals(8);
        // Type 1 takes atlases 9 to 12. Any other value, such as 0 or 2, falls to the else branch
        // and gets 1, 2, 3 and 5.
        if (iPlayerType == 1) // 원거리.
        {
            m_sprHelmet.atlas = GetAtals(9);
            m_sprShoulder.atlas = GetAtals(10);
            m_sprArmor.atlas = GetAtals(11);
            m_sprFoot.atlas = GetAtals(12);
        }
         
        else
        {
            m_sprHelmet.atlas = GetAtals(1);
            m_sprShoulder.atlas = GetAtals(2);
            m_sprArmor.atlas = GetAtals(3);
            m_sprFoot.atlas = GetAtals(5);
        }

    }

    /// <summary>
    /// Every enable hides the model, the UI panel and the popup and parks the model at y=100.
    /// Nothing shows again until VIsitToPlayer reaches its success path.
    /// </summary>
    void OnEnable()
    {
        m_objPlayer.SetActive(false);
        m_objUIPlayer.SetActive(false);
        m_objPopUp.SetActive(false);
        m_objPlayer.transform.localPosition = new Vector3(0, 100, 0);

    }
    /// <summary>
    /// //// 비지팅 시에 플레이어 정보를 보여줌
    /// </summary>
    public void OnShowPlayer(string strName)
    {
        // The coroutine is started by name, so each call runs a new one. An earlier run still in
        // flight is not stopped, and both runs write the same fields.
        StartCoroutine("VIsitToPlayer", strName);
    }
    
    IEnumerator VIsitToPlayer(string name)
    {
       
        // The model is active from here on but still sits at y=100, where OnEnable put it, until
        // the success path moves it.
        m_objPlayer.SetActive(true);
        yield return new WaitForEndOfFrame();
      
        string[] strReceveData = null;
        WWWForm form = new WWWForm();
        // Missing preference keys send empty strings for the member id and uuid.
        string mem_id = TPlayerPrefs.GetString("member_id", string.Empty);
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        form.AddField("name", name);
        form.AddField("mem_id", mem_id);
        form.AddField("uuid", uuid);
        WWW receive_data = new WWW(DHGlobal.Instance.GetURL(eURLMode.LOAD_EXPLORE_SELECTED_PLAYER), form);
        m_uiLoading.enabled = true;
      
        // This loop shows the loading text for at most one second. A reply at 0.4 s ends it early.
        // With a reply at 3 s the loop gives up after 1 s, and the yield below waits the remaining
        // 2 s.
        float fTime = Time.time + 1.0f;

        while (receive_data.isDone == false && fTime - Time.time > 0)
        {
            m_uiLoading.text = "LOADING..";
            yield return null;
        }

        // Waits until the request finishes, whatever the loop above did, so the checks below see
        // the final result.
        yield return receive_data;

        bool m_bError = false;

        if (!string.IsNullOrEmpty(receive_data.error))
        {
            Debug.Log("---------------------------break---------err------------------");
            m_bError = true;
        }

        // Any error text or an empty body shows the red retry message. The title is cleared and
        // the model stays at y=100.
        if (m_bError || receive_data.size <= 0)
        {
            m_uiTitleName.text = string.Empty;
            m_uiLoading.color = new Color(1, 0, 0, 1);
            m_uiLoading.enabled = true;
            m_uiLoading.text = "network error try later !";
        }
        else
            if (receive_data.error != null)
            {
                // Shows the same red message as the branch above when error is still non-null
                // here.
                m_uiTitleName.text = string.Empty;
                m_uiLoading.color = new Color(1, 0, 0, 1);
                m_uiLoading.enabled = true;
                m_uiLoading.text = "network error try later !";
            }
            else
            {
                m_uiTitleName.color = new Color(1, 1, 1, 1);
                // Only the first '$' segment is parsed into Rank. For example, "Name:3:0:..."
                // gives Rank[0] = "Name" and Rank[1] = "3", which is helmet row 3.
                strReceveData = receive_data.text.Split('$');
                Rank = strReceveData[0].Split(':');
              

                m_uiLoading.text = "LOADING....";
                m_objPlayer.SetActive(true);
                // Waits 0.1 s and then for the end of the frame, so the second loading text stays
                // visible for at least that long before the build starts.
                yield return new WaitForSeconds(0.1f);
              
                yield return new WaitForEndOfFrame();

                m_uiLoading.enabled = false;

                // OnShowEquipment must run before OnCheckPet and before any slot event. It builds
                // the character and sets iPlayer_Type and m_DHRankLoadText, which the later steps
                // rely on.
                OnShowEquipment();
               

                OnCheckPet();
                yield return new WaitForEndOfFrame();
                m_objUIPlayer.SetActive(true);
                yield return new WaitForEndOfFrame();
               

                // Moves the model from y=100 back to the origin at z=-3, but only after the
                // equipment and pet are in place.
                m_objPlayer.transform.localPosition = new Vector3(0, 0, -3);
            }

        // Runs on both the error and success paths. The UI panel position reset below also runs
        // after an error.
        receive_data.Dispose();
        yield return new WaitForEndOfFrame();
        m_objUIPlayer.transform.localPosition = new Vector3(0, 0, 0);
    }


    /// <summary>
    /// Rebuilds the character and the slot icons from Rank. Each slot follows one pattern: parse
    /// the index, look up its table row, set the icon and grade frame, then change or remove the
    /// model part.
    /// </summary>
    void OnShowEquipment()  
    {
        if (Rank == null || Rank[0] == null)
            return;

        // A null Rank, a null first field or a single field returns with nothing changed. Past
        // this point, indexes up to 17 are read, so the reply needs at least 18 ':' fields. With
        // fewer, or with a non-numeric field, the read throws and ends the coroutine.
        if (Rank.Length <= 1)
            return;
        
        
        if (m_DHRankLoadText == null)
            m_DHRankLoadText = GetComponent<DHRankLoadText>();

        m_uiTitleName.text = Rank[0];
        // Each stat line joins a localized label from DHRankLoadText with its Rank value, and the
        // bracketed hex codes are NGUI color markup. For example, Rank[9] = "25" shows the level
        // label, three spaces, then 25.
        m_ShowLevel.text = "[7e84ff]" + m_DHRankLoadText.GetList(eRankList.LEVEL) + "[ffffff]   " + Rank[9];

        m_uiShowDmg.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.ATK) + "\n [ffffff]" + Rank[10];
        m_uiShowArmor.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.DEF) + "\n [ffffff]" + Rank[11];
        m_uiShowLife.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.HP) + "\n [ffffff]" + Rank[15];
        
        string UIname = null;
        string strPrefabName = null;
        
        // Parsed before the build because it picks the prefab and the atlases, and it is passed to
        // every OnChangeParts call.
        iPlayer_Type = int.Parse(Rank[17]);

        
        // The list includes inactive children, and index 0 is m_objPlayer's own Transform. The
        // loop from 1 therefore clears every descendant, including the previous character, and
        // keeps m_objPlayer itself. Destroy is deferred to frame end, so the array stays valid
        // during the loop.
        Transform[] ts = m_objPlayer.transform.GetComponentsInChildren<Transform>(true);
        
        
        
        if (ts != null)
        {
            for (int i = 1; i < ts.Length; i++)
            {
                // Keeps this component's own object if it sits under m_objPlayer.
                if (ts[i] != this.transform)
                    Destroy(ts[i].gameObject);
            }
        }
        

        // Type 1 builds the female archer display prefab and any other type the warrior one. Both
        // are parented at the local origin and registered as the DHRotationMenu stand object.
        if (iPlayer_Type == 1)/// 원거리
        {
            
            m_PlayerWarrior = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_female_archer"), Vector3.zero, Quaternion.identity));
           
            m_PlayerWarrior.transform.parent = m_objPlayer.transform;
            m_PlayerWarrior.transform.localPosition = new Vector3(0, 0, 0);

            m_objPlayer.GetComponent<DHRotationMenu>().m_oStand = m_PlayerWarrior;
        }
        else
        {
            m_PlayerWarrior = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_warrior"), Vector3.zero, Quaternion.identity));
           
            m_PlayerWarrior.transform.parent = m_objPlayer.transform;
            m_PlayerWarrior.transform.localPosition = new Vector3(0, 0, 0);

            m_objPlayer.GetComponent<DHRotationMenu>().m_oStand = m_PlayerWarrior;

        }
        // Atlases are set only after the type is known and before any slot sprite name is
        // assigned.
        LoadAtlas_Sprite(this.iPlayer_Type);
        // Helmet row from Rank[1]. A positive index reads the ItemHelmet row's UI name, prefab
        // name, grade and iZone. The grade enum cast to int is passed as s_level.
        iHelmelLv = int.Parse(Rank[1]);
        if (iHelmelLv > 0) //// 헬멧착용.
        {
            UIname = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strUIName;
            Debug.Log("UIname>>>>>>>>>>" + UIname);
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strNormalName;
            m_sprHelmet.spriteName = UIname;
            string str_Class = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strGrade;
            eItemClass iItemClass = DHReInforce.GetEnumClass(str_Class);
            m_sprHelmetOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
                       
            int s_level = (int)iItemClass; 
            int item_class = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].iZone;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET, UIname, strPrefabName,true,s_level,item_class,iPlayer_Type);
        }
        else
        {
            // An empty slot shows the "Exit" sprite with the grade C frame and strips any helmet
            // part from the model.
            m_sprHelmet.spriteName = "Exit";
            string str = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_sprHelmetOfLevel.spriteName = str;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET);
        }
        // Shoulder row from Rank[2], handled the same way as the helmet.
        iShoulderLV = int.Parse(Rank[2]);
        if (iShoulderLV > 0)
        {
            UIname = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strUIName;
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strNormalName;
            m_sprShoulder.spriteName = UIname;
            string str_Class = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strGrade;
            eItemClass iItemClass = DHReInforce.GetEnumClass(str_Class);
            int s_level = (int)iItemClass;
            int item_class = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].iZone;

            m_sprShoulderOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, UIname, strPrefabName,true,s_level,item_class,iPlayer_Type);
        }
        else
        {
            m_sprShoulder.spriteName = "Exit";
            string str = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_sprShoulderOfLevel.spriteName = str;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER);
        }

        // Weapon row from Rank[8]. An empty weapon calls OnChangeParts with "0" and zero levels
        // rather than removeCurrentEqument. strPrefabName still holds whatever an earlier slot
        // set, or null.
        iWPLV = int.Parse(Rank[8]);
        if (iWPLV > 0)
        {
            UIname = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strUIName;
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strNormalName;
            m_sprWp.spriteName = UIname;
            string str_Class = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strGrade;
          
            eItemClass iItemClass = DHReInforce.GetEnumClass(str_Class);
            int s_level = (int)iItemClass;
            int item_class = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].iZone;

            m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, UIname, strPrefabName, true, s_level, item_class, iPlayer_Type);
        }
        else
        {
            m_sprWp.spriteName = "Exit";
            m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, "0", strPrefabName, true, 0,0,iPlayer_Type);
        }


        // Shield row from Rank[4]. Type 1 uses the row's strArcher_UIName for the icon, other
        // types use strUIName, and the same name goes on to OnChangeParts.
        ShieldLV = int.Parse(Rank[4]);
        if (ShieldLV > 0)
        {
            if (iPlayer_Type == 1) 
            {
                UIname = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strArcher_UIName;
                m_sprShied.spriteName = UIname;
            }
            else
            {
                UIname = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strUIName;
                m_sprShied.spriteName = UIname;
                
            }
            
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strNormalName;

            string str_Class = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strGrade;
            eItemClass iItemClass = DHReInforce.GetEnumClass(str_Class);
            m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
            int s_level = (int)iItemClass;
            int item_class = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].iZone;
           m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, UIname, strPrefabName, true, s_level, item_class, iPlayer_Type);
        }
        else
        {
            m_sprShied.spriteName = "Exit";
            m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            // An empty shield also calls OnChangeParts with "0" and zero levels, as the weapon
            // does.
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, "0", strPrefabName, true,0,0,iPlayer_Type);
            
        }
        // Foot row from Rank[5]. Unlike the helmet, shoulder, weapon, shield and wing, it passes 0
        // for s_level and item_class.
        FootLV = int.Parse(Rank[5]);
        if (FootLV > 0)
        {

            UIname = DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strUIName;
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strNormalName;
            m_sprFoot.spriteName = UIname;

            eItemClass iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strGrade);
            m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
            
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT, UIname, strPrefabName, true,0,0,iPlayer_Type);
        }
        else
        {
            m_sprFoot.spriteName = "Exit";
            m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT);
        }

        // Armor reads Rank[3] from the ItemPants table and also passes zero levels.
        iArmorLV = int.Parse(Rank[3]);
        if (iArmorLV > 0)
        {
            UIname = DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strUIName;
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strNormalName;
            m_sprArmor.spriteName = UIname;

            eItemClass iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strGrade);
            m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, UIname, strPrefabName, true,0,0,iPlayer_Type);
        }
        else
        {
            m_sprArmor.spriteName = "Exit";
            m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR);
        }

        // Ring (Rank[6]) and neck (Rank[7]) set only the icon and grade frame; the model is not
        // changed for them.
        iRingLV = int.Parse(Rank[6]);
        if (iRingLV > 0)
        {
            UIname = DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strUIName;
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strNormalName;
            m_sprRing.spriteName = UIname;

            eItemClass iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strGrade);
            m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
        
        }
        else
        {
            m_sprRing.spriteName = "Exit";
            m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
        }

        iNectLV = int.Parse(Rank[7]);
        if (iNectLV > 0)
        {
            UIname = DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strUIName;
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strNormalName;
            m_sprNeck.spriteName = UIname;

            eItemClass iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strGrade);
            m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
       
        }
        else
        {
            m_sprNeck.spriteName = "Exit";
            m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
        }

        // Wing row from Rank[16]. It passes the grade and iZone to OnChangeParts, as the helmet
        // does.
        iWingLV = int.Parse(Rank[16]);
        if (iWingLV > 0)
        {
            UIname = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strUIName;
            strPrefabName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strNormalName;

            m_sprWing.spriteName = UIname;

            eItemClass iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strGrade);
            m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(iItemClass, true);
            int s_level = (int)iItemClass;
            int item_class = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].iZone;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, UIname, strPrefabName, true, s_level, item_class,iPlayer_Type);
            
        }
        else
        {
            m_sprWing.spriteName = "Exit";
            m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING);
        }
        
    }

  
    void Update()
    {
    }

    /// <summary>
    /// 팻을 착용하고 있는지 체크.
    /// </summary>
    void OnCheckPet()
    {
        // Clears the current pet before choosing a new one. Destroy is deferred to frame end, so
        // iterating the children while destroying them is allowed.
        foreach (Transform obj in m_CurrentPet)
        {
            if (obj != null)
            {
                Destroy(obj.gameObject);
            }
        }

        string prefabName = null;

        // With fewer than 14 fields, the pet parent is left empty after the clear.
        if (Rank.Length < 14)
            return;
        int iMypetType =  int.Parse(Rank[14]);


        // Ids 1 to 20 map to prefab names under "Pets/". An id of 0 or any other value leaves
        // prefabName null, and no pet is spawned.
        switch (iMypetType)
        {
            case 1: prefabName = "bear_1";
                break;
            case 2: prefabName = "boar_1";
                break;
            case 3: prefabName = "crocodile_1";
                break;
            case 4: prefabName = "crow_1";
                break;
            case 5: prefabName = "eagle_1";
                break;
            case 6: prefabName = "fox_1";
                break;
            case 7: prefabName = "goat_1";
                break;
            case 8: prefabName = "lion_1";
                break;
            case 9: prefabName = "owl_1";
                break;
            case 10: prefabName = "rino_1";
                break;
            case 11: prefabName = "stag_1";
                break;
            case 12: prefabName = "wolf_1";
                break;
            case 13: prefabName = "tyannosaurus_1";
                break;
            case 14: prefabName = "spinosaurus_1";
                break;
            case 15: prefabName = "velociraptor_1";
                break;
            case 16: prefabName = "wolf_saddle";
                break;
            case 17: prefabName = "tiger_saddle";
                break;
            case 18: prefabName = "boar_saddle";
                break;
            case 19: prefabName = "rhino_saddle";
                break; ;
            case 20: prefabName = "horse_saddle";
                break;


        }

        if (prefabName != null)
        {
            // The pet is parented to m_CurrentPet at the local origin, then offset by the name
            // checks below.
            GameObject goPet = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Pets/" + prefabName), Vector3.zero, Quaternion.identity);
            goPet.transform.parent = m_CurrentPet;
            goPet.transform.localPosition = Vector3.zero;


            // Names are matched by substring. Eagle and owl are lowered 0.22 and turned 45
            // degrees, crow is lowered 1.2 and turned 35 degrees, and every other pet sits at the
            // origin with no rotation.
            if (prefabName.Contains("eagle") || prefabName.Contains("owl"))
            {

                goPet.transform.localPosition = Vector3.zero;
                goPet.transform.localPosition = new Vector3(0f, -0.22f, 0f);
                goPet.transform.localRotation = Quaternion.Euler(0f, 45f, 0f);
            }
            else if (prefabName.Contains("crow"))
            {
                goPet.transform.localPosition = Vector3.zero;
                goPet.transform.localPosition = new Vector3(0, -1.2F, 0);
                goPet.transform.localRotation = Quaternion.Euler(0f, 35f, 0f);
            }
            else
            {
                goPet.transform.localPosition = Vector3.zero;
                goPet.transform.localRotation = Quaternion.identity;
            }


        }




    }

    /// <summary>
    /// Wraps this GameObject and a new DHPlayerEvent of the given type in a Noti_Player and posts
    /// it under "PLAYER_NOTIFICATION". Every slot handler and the popup close call it with
    /// BUTTON_PRESS.
    /// </summary>
    public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType )
    {   
        Noti_Player objNoti = new Noti_Player();
        objNoti.player = base.gameObject;
        objNoti.playerEvent = DHPlayerEvent.Create(EventType);
        
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", objNoti);
        
        
    }
    
    #endregion

    #region Equipment Checking

    /// <summary>
    /// Re-reads the nine slot indexes from Rank so a handler uses the values from the last load.
    /// Indexes up to 16 are read, so Rank needs at least 17 fields here.
    /// </summary>
    private void resetEquip()
    {
        if (Rank == null)
            return;

        if (Rank.Length <= 0)
            return;

        iHelmelLv = int.Parse(Rank[1]);
        iShoulderLV = int.Parse(Rank[2]);
        iWPLV = int.Parse(Rank[8]);
        ShieldLV = int.Parse(Rank[4]);
        FootLV = int.Parse(Rank[5]);
        iArmorLV = int.Parse(Rank[3]);
        iRingLV = int.Parse(Rank[6]);
        iNectLV = int.Parse(Rank[7]);
        iWingLV = int.Parse(Rank[16]);

    }
    /// <summary>
    /// Posts the button press and then hides the item popup.
    /// </summary>
    private void OnExitPopup()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objPopUp.SetActive(false);
    }
	
	/// <summary>
	/// 반지를 선택하셨을 경우
	/// </summary>
    private void OnSlot_Ring()
    {
        // Each slot handler refreshes the indexes, posts a button press, then opens the popup for
        // its slot. An index of 0 closes the popup instead.
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(iRingLV, eParts.RING);
        return;
    }
	
	/// <summary>
	/// 어깨를 선택하셨을 경우
	/// </summary>
    private void OnSlot_Shoulder()
    {
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iShoulderLV, eParts.SHOULDER);
    }
	
	/// <summary>
	/// 바지를 선택하셨을 경우
	/// </summary>
    private void OnSlot_Pants()
    {
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iArmorLV, eParts.ARMOR);
    }

	/// <summary>
	/// 무기를 선택하셨을 경우
	/// </summary>
    private void OnSlot_WP()
    {
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iWPLV, eParts.WEAPON);
    }
	
	/// <summary>
	/// 목걸이를 선택하셨을 경우
	/// </summary>
    private void OnSlot_Neck()
    {
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iNectLV, eParts.NECKLARE);
    }
	
	/// <summary>
	/// 헬멧을 선택하셨을 경우
	/// </summary>
    private void OnSlot_Helmet()
    { 
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iHelmelLv, eParts.HELMET);

    }
	
	/// <summary>
	/// 방패를 선택하셨을 경우
	/// </summary>
    private void OnSlot_Shield()
    {
        // Reads ShieldLV as last set by OnShowEquipment or by another handler's resetEquip call,
        // without refreshing it first.
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(ShieldLV, eParts.SHIELD);
    }
	
	/// <summary>
	/// 부츠를 선택하셨을 경우
	/// </summary>
    private void OnSlot_Foot()
    {
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(FootLV, eParts.FOOT);
    }

    private void OnSlot_Wing()
    {
        // Wing uses Rank[16] through resetEquip and the ItemWingInfo table in OnShowEquipInfo.
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iWingLV, eParts.WING);
    }


    /// <summary>
    /// 장착장비 팝업을 보여줌.
    /// </summary>
    void OnShowEquipInfo(int Index, eParts InPart)
    {
        // An empty slot closes any open popup instead of showing blank fields.
        if (Index <= 0)
        {
            m_objPopUp.SetActive(false);
            return;
        }

      
        
        m_objPopUp.SetActive(true);
        // The popup title and the three labels come from DHRankLoadText, with a colon added to
        // each label.
        m_uiPopupName.text = m_DHRankLoadText.GetList(eRankList.MY_EQUIP);
        m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK) + ":";
        m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF) + ":";
        m_uilevel.text = m_DHRankLoadText.GetList(eRankList.LEVEL) + ":";
      
        // Defaults to grade C; each part case below overwrites it from its table row.
        eItemClass iItemClass = eItemClass.C;


        // The first switch picks the photo atlas with the same index map as LoadAtlas_Sprite,
        // using iPlayer_Type from the last load for the helmet, shoulder, armor and foot. A part
        // with no case here keeps the previous atlas.
        switch (InPart)
        {
            case eParts.WEAPON:
                m_sprEquipPhoto.atlas = GetAtals(0);
                break;
            case eParts.SHIELD:
                m_sprEquipPhoto.atlas = GetAtals(4);

                break;
            case eParts.RING:
                m_sprEquipPhoto.atlas = GetAtals(6);
                break;
            case eParts.NECKLARE:
                m_sprEquipPhoto.atlas = GetAtals(7);
                break;

            case eParts.WING:
                m_sprEquipPhoto.atlas = GetAtals(8);
                break;

            case eParts.HELMET:
                if (iPlayer_Type == 1)
                {
                    m_sprEquipPhoto.atlas = GetAtals(9);
                }
                else
                {
                    m_sprEquipPhoto.atlas = GetAtals(1);
                }
                break;

            case eParts.SHOULDER:
                if (iPlayer_Type == 1)
                {
                    m_sprEquipPhoto.atlas = GetAtals(10);

                }
                else
                    m_sprEquipPhoto.atlas = GetAtals(2);
                break;
            
            case eParts.ARMOR:
                
                if (iPlayer_Type == 1)
                {
                    m_sprEquipPhoto.atlas = GetAtals(11);
                }
                else
                    m_sprEquipPhoto.atlas = GetAtals(3);
                break;
            case eParts.FOOT:
                if (iPlayer_Type == 1)
                {
                    m_sprEquipPhoto.atlas = GetAtals(12);
                }
                else
                    m_sprEquipPhoto.atlas = GetAtals(5);
                break;

        }

        // The second switch fills zone, name, attack, defense, grade frame, photo and grade text
        // from the part's table row at Index. The name is ItemNameInfo[Index].strContentName plus
        // that part's suffix from ItemNameEndPoint[1].
        switch (InPart)
        {
            case eParts.HELMET:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                        DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].helmet;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fDef.ToString();

                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass,false);
                
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade;

                break;

            case eParts.SHOULDER:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                        DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shoulder;

                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fDef.ToString();
              
                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass,false);

                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strUIName;
              

                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade;
                break;
            case eParts.ARMOR:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                        DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].armor;

                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fDef.ToString();
               

                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass, false);
                
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strUIName;
               

                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade;
                break;
            case eParts.NECKLARE:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                        DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;

                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fDef.ToString();
               
                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass, false);
                
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strUIName;
                
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade;
                break;

            case eParts.RING:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                        DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring;

                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fDef.ToString();
                
                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade;
                break;
            case eParts.SHIELD:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].iZone.ToString();
                // Type 1 names the shield slot with the bow suffix and shows strArcher_UIName,
                // matching the icon choice in OnShowEquipment.
                if (iPlayer_Type == 1)
                {
                    m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                            DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].bow;
                    m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strArcher_UIName; 
                }
                else
                {
                    m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strUIName;
                    m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                            DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield;
                }
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fDef.ToString();
               

                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade);
                m_sprGrade.spriteName =  DHReInforce.GetSprClassName(iItemClass, false);
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade;
                break;
            case eParts.WEAPON:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                        DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fDef.ToString();

               
                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade;
                break;

            case eParts.FOOT:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName +
                        DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].foot;

                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fDef.ToString();
               
               
                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass, false);
                
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strUIName;
                
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade;

                break;

            case eParts.WING:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].iZone.ToString();
                // The wing takes its full name from ItemWingNameInfo, with no suffix.
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Index].strContentName;

                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fDef.ToString();

                iItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(iItemClass, false);

                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strUIName;

                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade;

                break;

        }
    }
    #endregion

    /// <summary>
    /// Returns the atlas at Order, or null when Order falls outside the table. For example, 13 on a
    /// 13-entry table returns null. An entry LoadAtlas never filled is also null.
    /// </summary>
    public UIAtlas GetAtals(int Order)
    {
        if (Order < 0 || Order >= m_uiAtlas.Length )
            return null;

        return m_uiAtlas[Order];
    }
}
