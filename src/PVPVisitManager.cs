/*
 * Shows another player's PVP profile as a rotatable 3D model on a pivot, with equipment slot
 * icons, stat labels and a detail popup for each slot. OnShowPlayer starts a coroutine that posts
 * the player name, the stored member id and the uuid to the PVP player-detail URL. From the reply
 * it keeps the ':' fields of the first '$' segment in Rank. OnShowEquipment then rebuilds the
 * model from Rank's gender field and fills each slot from the item CSV tables, using the item
 * index that Rank holds for that slot. Start registers the slot and popup events and loads the
 * atlases that GetAtals serves by index; the slot handlers re-read Rank and open the popup through
 * OnShowEquipInfo.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Public fields are scene references set in the Inspector; of these, code only writes m_uiAtlas
/// (in LoadAtlas) and m_PlayerInstance (each time a model is built).
/// </summary>
public class PVPVisitManager : MonoBehaviour
{
	public UILabel m_uiPopupName;

	public UILabel m_uilevel;

	public UILabel m_uiLevelValue;

	public UILabel m_uiAtk;

	public UILabel m_uiAtkValue;

	public UILabel m_uiDef;

	public UILabel m_uiDefValue;

	public GameObject m_PivotCharacter;

	public GameObject m_PlayerInstance;

	public GameObject m_objUIPlayer;

	public GameObject m_objMainManager;

	public UISprite m_sprHelmet;

	public UISprite m_sprShoulder;

	public UISprite m_sprWp;

	public UISprite m_sprShied;

	public UISprite m_sprFoot;

	public UISprite m_sprRing;

	public UISprite m_sprArmor;

	public UISprite m_sprNeck;

	public UISprite m_sprWing;

	public UISprite m_sprHelmetOfLevel;

	public UISprite m_sprShoulderOfLevel;

	public UISprite m_sprWpOfLevel;

	public UISprite m_sprShiedOfLevel;

	public UISprite m_sprFootOfLevel;

	public UISprite m_sprRingOfLevel;

	public UISprite m_sprArmorOfLevel;

	public UISprite m_sprNeckOfLevel;

	public UISprite m_sprWingOfLevel;

	public UILabel m_ShowLevel;

	public UILabel m_uiShowDmg;

	public UILabel m_uiShowArmor;

	public UILabel m_uiShowLife;

	public UILabel m_uiLoading;

	/// <summary>
	/// Atlas table indexed by slot: 0 weapon, 1 helmet, 2 shoulder, 3 armor, 4 shield, 5 foot, 6
	/// ring, 7 neck, 8 wing. Indexes 9 to 12 hold a second helmet, shoulder, armor and foot set,
	/// which is used when the gender field equals 1. LoadAtlas fills it.
	/// </summary>
	public UIAtlas[] m_uiAtlas;

	public UILabel m_uiZone;

	public UILabel m_uiTitleName;

	public UILabel m_uiName;

	public UISprite m_sprGrade;

	public UISprite m_sprEquipPhoto;

	public GameObject m_objRankList;

	public GameObject m_objVisitFriend;

	public GameObject m_objUIGridList;

	private PLAYER_LIST myplayer_info;

	/// <summary>
	/// The ':' fields of the first '$' segment of the last successful reply, or null before any
	/// reply. Positions read: 0 title name; 1 helmet, 2 shoulder, 3 armor, 4 shield, 5 foot, 6
	/// ring, 7 neck, 8 weapon and 9 wing item indexes; 10 defense text, 11 attack text, 14 level
	/// text, 15 HP text; 17 gender.
	/// </summary>
	private string[] Rank;

	public GameObject m_objPopUp;

	public GameObject m_objRankErrorPopup;

	public UILabel m_uiRankTitle;

	/// <summary>
	/// These per-slot item indexes are parsed from Rank and index the matching CSV table directly.
	/// A value of 0 or below means the slot is empty.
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
	/// OnShowEquipment fetches this lazily from this GameObject. OnShowEquipInfo uses it without
	/// that lookup, so it depends on OnShowEquipment having run at least once.
	/// </summary>
	private DHRankLoadText m_DHRankLoadText;

	/// <summary>
	/// Mirrors Start: any event name added there must also be removed here, so the two lists have
	/// to stay in step.
	/// </summary>
	private void OnDestroy()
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

	private void Start()
	{
		// Each event name matches a private handler method on this class. LoadAtlas runs after
		// registration so that GetAtals has entries before any player is shown.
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
		LoadAtlas();
	}

	private void OnEnable()
	{
		// Each enable hides the model pivot, the info panel and the popup. VIsitToPlayer turns the
		// pivot and the panel back on once data arrives. The pivot goes to the same local position
		// that a successful load sets.
		this.m_PivotCharacter.SetActive(false);
		this.m_objUIPlayer.SetActive(false);
		this.m_objPopUp.SetActive(false);
		this.m_PivotCharacter.transform.localPosition = new Vector3(0f, -0.25f, -3f);
	}

	private void LoadDisplayPlayer()
	{
		// Picks the model from the local player's class in DHGlobal, whereas OnShowEquipment picks
		// it from the visited player's gender field. Both branches parent the instance under the
		// pivot at its origin and give it to DHRotationMenu as m_oStand.
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			this.m_PlayerInstance = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Players/display_warrior"), Vector3.zero, Quaternion.identity);
			this.m_PlayerInstance.transform.parent = this.m_PivotCharacter.transform;
			this.m_PlayerInstance.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.m_PivotCharacter.GetComponent<DHRotationMenu>().m_oStand = this.m_PlayerInstance;
		}
		else
		{
			this.m_PlayerInstance = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Players/display_female_archer"), Vector3.zero, Quaternion.identity);
			this.m_PlayerInstance.transform.parent = this.m_PivotCharacter.transform;
			this.m_PlayerInstance.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.m_PivotCharacter.GetComponent<DHRotationMenu>().m_oStand = this.m_PlayerInstance;
		}
	}

	private void LoadAtlas()
	{
		// An empty Inspector array is replaced with 13 slots. The fixed indexes below follow the
		// layout described on m_uiAtlas, and each entry is a new instance of its atlas prefab.
		if (this.m_uiAtlas.Length <= 0)
		{
			this.m_uiAtlas = new UIAtlas[13];
		}
		this.m_uiAtlas[0] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WPAtlas"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[4] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_SHieldAtlas"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[6] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_RingAtlas"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[7] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_NeckAtlas"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[8] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_WingAtlas"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[9] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas_AW"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[10] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals_AW"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[11] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas_AW"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[12] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas_AW"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[1] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_HelmetAtlas"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[2] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ShoulerAtals"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[3] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_ArmorAtlas"))).GetComponent<UIAtlas>();
		this.m_uiAtlas[5] = ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/UI_FootAtlas"))).GetComponent<UIAtlas>();
	}

	private void LoadAtlas_Sprite(int iPlayerType)
	{
		UnityEngine.Debug.Log("========************************===========");
		UnityEngine.Debug.Log("HGlobal.Instance.PlayerLists : " + iPlayerType);
		UnityEngine.Debug.Log("========************************===========");
		// Weapon, shield, ring, neck and wing use one atlas whatever the type.
		this.m_sprWp.atlas = this.GetAtals(0);
		this.m_sprShied.atlas = this.GetAtals(4);
		this.m_sprRing.atlas = this.GetAtals(6);
		this.m_sprNeck.atlas = this.GetAtals(7);
		this.m_sprWing.atlas = this.GetAtals(8);
		// Type 1 takes helmet, shoulder, armor and foot atlases from 9 to 12; any other value
		// takes 1, 2, 3 and 5. For example, iPlayerType 0 gives the helmet atlas 1 and the foot
		// atlas 5.
		if (iPlayerType == 1)
		{
			this.m_sprHelmet.atlas = this.GetAtals(9);
			this.m_sprShoulder.atlas = this.GetAtals(10);
			this.m_sprArmor.atlas = this.GetAtals(11);
			this.m_sprFoot.atlas = this.GetAtals(12);
		}
		else
		{
			this.m_sprHelmet.atlas = this.GetAtals(1);
			this.m_sprShoulder.atlas = this.GetAtals(2);
			this.m_sprArmor.atlas = this.GetAtals(3);
			this.m_sprFoot.atlas = this.GetAtals(5);
		}
	}

	public void OnShowPlayer(string strName)
	{
		// Started by name so that StopCoroutine("VIsitToPlayer") can stop it. This string must
		// match the coroutine method's name exactly.
		base.StartCoroutine("VIsitToPlayer", strName);
	}

	private IEnumerator VIsitToPlayer(string name)
	{
		// The pivot is shown before the request is sent, then one frame end is awaited.
		m_PivotCharacter.SetActive(true);
		yield return new WaitForEndOfFrame();
		string[] strReceveData = null;
		WWWForm form = new WWWForm();
		// If either stored key is missing, an empty string is sent in its place.
		string mem_id = TPlayerPrefs.GetString("member_id", string.Empty);
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		form.AddField("name", name);
		form.AddField("mem_id", mem_id);
		form.AddField("uuid", uuid);
		WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_PVP_PLAYER_DETAIL), form);
		m_uiLoading.enabled = true;
		// The label loop runs for up to about one second of Time.time. The yield on receive_data
		// after it then waits for however long the request takes, so the one-second limit only
		// bounds the "LOADING.." updates.
		float fTime = Time.time + 1f;
		while (!receive_data.isDone && fTime - Time.time > 0f)
		{
			m_uiLoading.text = "LOADING..";
			yield return null;
		}
		yield return receive_data;
		bool m_bError = false;
		// Only a non-empty error string sets the flag; a null error leaves it false.
		if (!string.IsNullOrEmpty(receive_data.error))
		{
			Debug.Log("---------------------------break---------err------------------");
			m_bError = true;
		}
		// A flagged error or an empty body clears the title, turns the label red and shows the
		// retry message. Rank keeps its previous contents in this case.
		if (m_bError || receive_data.size <= 0)
		{
			m_uiTitleName.text = string.Empty;
			m_uiLoading.color = new Color(1f, 0f, 0f, 1f);
			m_uiLoading.enabled = true;
			m_uiLoading.text = "network error try later !";
		}
		else if (receive_data.error != null)
		{
			m_uiTitleName.text = string.Empty;
			m_uiLoading.color = new Color(1f, 0f, 0f, 1f);
			m_uiLoading.enabled = true;
			m_uiLoading.text = "network error try later !";
		}
		else
		{
			m_uiTitleName.color = new Color(1f, 1f, 1f, 1f);
			// Only the first '$' segment is used. For example, a first segment "A:3:0" gives
			// Rank[0] = "A", Rank[1] = "3" and Rank[2] = "0".
			strReceveData = receive_data.text.Split(new char[1]
			{
				'$'
			});
			Rank = strReceveData[0].Split(new char[1]
			{
				':'
			});
			m_uiLoading.text = "LOADING....";
			m_PivotCharacter.SetActive(true);
			// After a 0.1 s wait and a frame end, the loading label is hidden and the model and
			// icons are rebuilt.
			yield return new WaitForSeconds(0.1f);
			yield return new WaitForEndOfFrame();
			m_uiLoading.enabled = false;
			OnShowEquipment();
			yield return new WaitForEndOfFrame();
			// The info panel turns on one frame after the equipment is filled. The pivot is then
			// put back at its default local position.
			m_objUIPlayer.SetActive(true);
			yield return new WaitForEndOfFrame();
			m_PivotCharacter.transform.localPosition = new Vector3(0f, -0.25f, -3f);
		}
		// The request is disposed and the panel position is reset on every path, error or not.
		receive_data.Dispose();
		yield return new WaitForEndOfFrame();
		m_objUIPlayer.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	private void OnShowEquipment()
	{
		// Returns with nothing changed if no reply has been parsed or the reply has one field at
		// most. Otherwise fields up to index 17 are read, so the reply must have at least 18 ':'
		// fields for the parses below to succeed.
		if (Rank == null || Rank[0] == null)
		{
			return;
		}
		if (Rank.Length <= 1)
		{
			return;
		}
		if (m_DHRankLoadText == null)
		{
			m_DHRankLoadText = base.GetComponent<DHRankLoadText>();
		}
		m_uiTitleName.text = Rank[0];
		// Label text uses NGUI [rrggbb] color tags: a localized caption in color, followed by the
		// Rank value in white.
		m_ShowLevel.text = "[7e84ff]" + m_DHRankLoadText.GetList(eRankList.LEVEL) + "[ffffff]   " + Rank[14];
		m_uiShowDmg.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.ATK) + "\n [ffffff]" + Rank[11];
		m_uiShowArmor.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.DEF) + "\n [ffffff]" + Rank[10];
		m_uiShowLife.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.HP) + "\n [ffffff]" + Rank[15];
		string strUIName = null;
		string strName = null;
		int iGender = int.Parse(Rank[17]);
		// GetComponentsInChildren includes the pivot's own transform first, so starting at 1 keeps
		// the pivot. The loop destroys every descendant except this component's own transform.
		// Destroy is deferred to frame end, so the old model still exists while the new one is
		// created below.
		Transform[] ts = this.m_PivotCharacter.transform.GetComponentsInChildren<Transform>(true);
		if (ts != null)
		{
			for (int i = 1; i < ts.Length; i++)
			{
				if (ts[i] != base.transform)
				{
					UnityEngine.Object.Destroy(ts[i].gameObject);
				}
			}
		}
		// A gender value of 1 builds the archer prefab; any other value, including 0, builds the
		// warrior. The same value chooses the atlases in LoadAtlas_Sprite, so the model and the
		// slot icons agree.
		if (iGender == 1)
		{
			this.m_PlayerInstance = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Players/display_female_archer"), Vector3.zero, Quaternion.identity);
			this.m_PlayerInstance.transform.parent = this.m_PivotCharacter.transform;
			this.m_PlayerInstance.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.m_PivotCharacter.GetComponent<DHRotationMenu>().m_oStand = this.m_PlayerInstance;
		}
		else
		{
			this.m_PlayerInstance = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Players/display_warrior"), Vector3.zero, Quaternion.identity);
			this.m_PlayerInstance.transform.parent = this.m_PivotCharacter.transform;
			this.m_PlayerInstance.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.m_PivotCharacter.GetComponent<DHRotationMenu>().m_oStand = this.m_PlayerInstance;
		}
		this.LoadAtlas_Sprite(iGender);
		// Each slot repeats one pattern. A positive index reads the part's CSV row for the icon
		// name, item name and grade. The grade string becomes a class enum, which picks the frame
		// sprite, and the model receives the part with that class number and the row's zone. An
		// index of 0 or below shows the "Exit" icon with a class-C frame and removes the part from
		// the model.
		this.iHelmelLv = int.Parse(Rank[1]);
		if (this.iHelmelLv > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemHelmet[this.iHelmelLv].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemHelmet[this.iHelmelLv].strNormalName;
			this.m_sprHelmet.spriteName = strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemHelmet[this.iHelmelLv].strGrade;
			eItemClass enumClass = DHReInforce.GetEnumClass(strGrade);
			this.m_sprHelmetOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
			int eParTypeNum = (int)enumClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemHelmet[this.iHelmelLv].iZone;
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET, strUIName, strName, true, eParTypeNum, iZone, iGender);
		}
		else
		{
			this.m_sprHelmet.spriteName = "Exit";
			string spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
			this.m_sprHelmetOfLevel.spriteName = spriteName;
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET, 0);
		}
		this.iShoulderLV = int.Parse(Rank[2]);
		if (this.iShoulderLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemShoulder[this.iShoulderLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemShoulder[this.iShoulderLV].strNormalName;
			this.m_sprShoulder.spriteName = strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemShoulder[this.iShoulderLV].strGrade;
			eItemClass enumClass = DHReInforce.GetEnumClass(strGrade);
			int eParTypeNum = (int)enumClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemShoulder[this.iShoulderLV].iZone;
			this.m_sprShoulderOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, strUIName, strName, true, eParTypeNum, iZone, iGender);
		}
		else
		{
			this.m_sprShoulder.spriteName = "Exit";
			string spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
			this.m_sprShoulderOfLevel.spriteName = spriteName;
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER, 0);
		}
		// Weapon and shield handle an empty slot differently from the other slots: instead of
		// removing the part, they call OnChangeParts with "0" and pass 0 for class and zone.
		this.iWPLV = int.Parse(Rank[8]);
		if (this.iWPLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemWP[this.iWPLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemWP[this.iWPLV].strNormalName;
			this.m_sprWp.spriteName = strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemWP[this.iWPLV].strGrade;
			eItemClass enumClass = DHReInforce.GetEnumClass(strGrade);
			int eParTypeNum = (int)enumClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemWP[this.iWPLV].iZone;
			this.m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, strUIName, strName, true, eParTypeNum, iZone, iGender);
		}
		else
		{
			this.m_sprWp.spriteName = "Exit";
			this.m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, "0", strName, true, 0, 0, iGender);
		}
		this.ShieldLV = int.Parse(Rank[4]);
		if (this.ShieldLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemShield[this.ShieldLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemShield[this.ShieldLV].strNormalName;
			this.m_sprShied.spriteName = strUIName;
			string strGrade = DHGlobal.s_ScriptCSVPool.ItemShield[this.ShieldLV].strGrade;
			eItemClass enumClass = DHReInforce.GetEnumClass(strGrade);
			this.m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
			int eParTypeNum = (int)enumClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemShield[this.ShieldLV].iZone;
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, strUIName, strName, true, eParTypeNum, iZone, iGender);
		}
		else
		{
			this.m_sprShied.spriteName = "Exit";
			this.m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, "0", strName, true, 0, 0, iGender);
		}
		// Foot, armor and wing pass 0 for class and zone to OnChangeParts instead of the table's
		// grade and zone; only the icon frame uses the grade.
		this.FootLV = int.Parse(Rank[5]);
		if (this.FootLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[this.FootLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[this.FootLV].strNormalName;
			this.m_sprFoot.spriteName = strUIName;
			eItemClass enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[this.FootLV].strGrade);
			this.m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT, strUIName, strName, true, 0, 0, iGender);
		}
		else
		{
			this.m_sprFoot.spriteName = "Exit";
			this.m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT, 0);
		}
		this.iArmorLV = int.Parse(Rank[3]);
		if (this.iArmorLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemPants[this.iArmorLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemPants[this.iArmorLV].strNormalName;
			this.m_sprArmor.spriteName = strUIName;
			eItemClass enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[this.iArmorLV].strGrade);
			this.m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, strUIName, strName, true, 0, 0, iGender);
		}
		else
		{
			this.m_sprArmor.spriteName = "Exit";
			this.m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR, 0);
		}
		// Ring and neck only update their icons; the 3D model is not touched for these slots.
		this.iRingLV = int.Parse(Rank[6]);
		if (this.iRingLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemRing[this.iRingLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemRing[this.iRingLV].strNormalName;
			this.m_sprRing.spriteName = strUIName;
			eItemClass enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[this.iRingLV].strGrade);
			this.m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
		}
		else
		{
			this.m_sprRing.spriteName = "Exit";
			this.m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
		}
		this.iNectLV = int.Parse(Rank[7]);
		if (this.iNectLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemNecklare[this.iNectLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemNecklare[this.iNectLV].strNormalName;
			this.m_sprNeck.spriteName = strUIName;
			eItemClass enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[this.iNectLV].strGrade);
			this.m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
		}
		else
		{
			this.m_sprNeck.spriteName = "Exit";
			this.m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
		}
		this.iWingLV = int.Parse(Rank[9]);
		if (this.iWingLV > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[this.iWingLV].strUIName;
			strName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[this.iWingLV].strNormalName;
			this.m_sprWing.spriteName = strUIName;
			eItemClass enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[this.iWingLV].strGrade);
			this.m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(enumClass, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, strUIName, strName, true, 0, 0, iGender);
		}
		else
		{
			this.m_sprWing.spriteName = "Exit";
			this.m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
			this.m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING, 0);
		}
	}

	private void Update()
	{
	}

	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		// Wraps this GameObject and a newly created event of the given type into a Noti_Player. It
		// is posted under "PLAYER_NOTIFICATION"; every slot handler and the popup close send
		// BUTTON_PRESS this way.
		Noti_Player value = new Noti_Player();
		value.player = base.gameObject;
		value.playerEvent = DHPlayerEvent.Create(EventType);
		DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", value);
	}

	private void resetEquip()
	{
		// Only non-null and non-empty is checked, yet indexes up to 9 are parsed, so Rank needs at
		// least ten fields. The levels are re-read from the last reply so that each popup matches
		// it.
		if (Rank != null && Rank.Length > 0)
		{
			this.iHelmelLv = int.Parse(Rank[1]);
			this.iShoulderLV = int.Parse(Rank[2]);
			this.iWPLV = int.Parse(Rank[8]);
			this.ShieldLV = int.Parse(Rank[4]);
			this.FootLV = int.Parse(Rank[5]);
			this.iArmorLV = int.Parse(Rank[3]);
			this.iRingLV = int.Parse(Rank[6]);
			this.iNectLV = int.Parse(Rank[7]);
			this.iWingLV = int.Parse(Rank[9]);
		}
	}

	/// <summary>
	/// Sends the button-press notification and hides the detail popup; nothing else is reset.
	/// </summary>
	private void OnExitPopup()
	{
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.m_objPopUp.SetActive(false);
	}

	private void OnSlot_Ring()
	{
		// Every slot handler except the shield one follows this order: re-read levels from Rank,
		// notify the button press, then show the popup for that slot's level.
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.iRingLV, eParts.RING);
	}

	private void OnSlot_Shoulder()
	{
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.iShoulderLV, eParts.SHOULDER);
	}

	/// <summary>
	/// The "OnSlot_Pants" event maps to the ARMOR slot. Its level comes from Rank[3], and the popup
	/// reads it from the ItemPants table.
	/// </summary>
	private void OnSlot_Pants()
	{
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.iArmorLV, eParts.ARMOR);
	}

	private void OnSlot_WP()
	{
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.iWPLV, eParts.WEAPON);
	}

	private void OnSlot_Neck()
	{
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.iNectLV, eParts.NECKLARE);
	}

	private void OnSlot_Helmet()
	{
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.iHelmelLv, eParts.HELMET);
	}

	/// <summary>
	/// Unlike the other slots, this one does not call resetEquip, so ShieldLV is whatever
	/// OnShowEquipment last stored.
	/// </summary>
	private void OnSlot_Shield()
	{
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.ShieldLV, eParts.SHIELD);
	}

	private void OnSlot_Foot()
	{
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.FootLV, eParts.FOOT);
	}

	private void OnSlot_Wing()
	{
		this.resetEquip();
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		this.OnShowEquipInfo(this.iWingLV, eParts.WING);
	}

	private void OnShowEquipInfo(int Index, eParts InPart)
	{
		// An index of 0 or below hides any popup left open from an earlier slot and returns, so an
		// empty slot never reads the tables.
		if (Index <= 0)
		{
			this.m_objPopUp.SetActive(false);
			return;
		}
		this.m_objPopUp.SetActive(true);
		// Captions come from the localized rank text and are filled before the switch. The atlas
		// is set before the switch and may be overridden in a case.
		this.m_uiPopupName.text = m_DHRankLoadText.GetList(eRankList.MY_EQUIP);
		this.m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK) + ":";
		this.m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF) + ":";
		this.m_uilevel.text = m_DHRankLoadText.GetList(eRankList.LEVEL) + ":";
		eItemClass enumClass = eItemClass.C;
		// The part enum value doubles as the atlas slot number, as laid out in LoadAtlas.
		// Helmet, shoulder, armor and foot then take the gender-specific atlas of their slot sprite.
		this.m_sprEquipPhoto.atlas = this.GetAtals((int)InPart);
		switch (InPart)
		{
		case eParts.NECKLARE:
			// Each case reads the part's CSV row at Index for the zone, attack, defense, grade and
			// icon name. The item name joins ItemNameInfo[Index] with the part's suffix from
			// ItemNameEndPoint[1], so both name tables are read at the same index. The level label
			// shows the raw grade string, and the grade sprite comes from the class that string
			// maps to.
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].necklare;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade;
			break;
		case eParts.FOOT:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].foot;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.atlas = m_sprFoot.atlas;
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade;
			break;
		case eParts.ARMOR:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].armor;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.atlas = m_sprArmor.atlas;
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade;
			break;
		case eParts.HELMET:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].helmet;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.atlas = m_sprHelmet.atlas;
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade;
			break;
		case eParts.SHOULDER:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shoulder;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.atlas = m_sprShoulder.atlas;
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade;
			break;
		case eParts.RING:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].ring;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade;
			break;
		case eParts.SHIELD:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].iZone.ToString();
			// The shield's name suffix depends on the local player's class in DHGlobal, not on the
			// visited player's gender field in Rank[17].
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].bow;
			}
			else
			{
				m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].shield;
			}
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade;
			break;
		case eParts.WEAPON:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].iZone.ToString();
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNameInfo[Index].strContentName + DHGlobal.s_ScriptCSVPool.ItemNameEndPoint[1].weapon;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade;
			break;
		case eParts.WING:
			m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].iZone.ToString();
			// The wing name comes from its own table, with no suffix added.
			m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Index].strContentName;
			m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fAtk.ToString();
			m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fDef.ToString();
			enumClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade);
			m_sprGrade.spriteName = DHReInforce.GetSprClassName(enumClass);
			m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strUIName;
			m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade;
			break;
		}
	}

	public UIAtlas GetAtals(int Order)
	{
		// Returns null for a negative Order or one greater than the array length. An index in
		// range returns the stored entry, which is null if LoadAtlas never filled it.
		if (Order < 0 || Order > this.m_uiAtlas.Length)
		{
			return null;
		}
		return this.m_uiAtlas[Order];
	}
}
