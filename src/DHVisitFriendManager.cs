/*
 * Shows a chosen ranked player's profile whenever this object is enabled: a 3D display model, the
 * icons and grade frames of the equipped items, stat labels and a pet. Each time OnEnable runs, it
 * gets the DHRankmanager from m_objMainManager and reads its SelectedIndex, which is used as the
 * index into SingltonBase<DHGlobal>.Instance.PlayerLists. OnCheckPlayer has to run first because
 * it creates m_PlayerInstance, and OnShowEquipment then dresses that model through its
 * DHPlayerEquiptment component. OnCheckPet then rebuilds the pet under m_CurrentPet, and
 * LoadAtlas_Sprite finally points each slot sprite at an atlas chosen by player type. Item details
 * come from the DHGlobal.s_ScriptCSVPool tables, keyed by each slot's level.
 */
using UnityEngine;
using System;

public class DHVisitFriendManager : MonoBehaviour {

	/// <summary>
	/// Parent transform for the pet model. OnCheckPet destroys all of its children and adds the new
	/// pet under it.
	/// </summary>
	public Transform m_CurrentPet;

	/// <summary>
	/// This object must carry both DHRankmanager and DHRankLoadText, since both are fetched from it
	/// with GetComponent.
	/// </summary>
	public GameObject 		m_objMainManager ;

	/// <summary>
	/// Item icon sprites, one per slot. A slot whose level is 0 shows the sprite named "Exit".
	/// </summary>
	public UISprite			m_sprHelmet;

	public UISprite			m_sprShoulder;	

	public UISprite			m_sprWp;

	public UISprite			m_sprShied;

	public UISprite			m_sprFoot;

	public UISprite			m_sprRing;

	public UISprite			m_sprArmor;

	public UISprite			m_sprNeck;

	public UISprite			m_sprWing;


	/// <summary>
	/// Grade frame sprites that pair with the icons above. They are filled from GetSprClassName,
	/// and an empty slot falls back to class C.
	/// </summary>
	public	UISprite		m_sprHelmetOfLevel;

	public UISprite			m_sprShoulderOfLevel;	
	
	public UISprite			m_sprWpOfLevel;
	
	public UISprite			m_sprShiedOfLevel;
	
	public UISprite			m_sprFootOfLevel;
	
	public UISprite			m_sprRingOfLevel;
	
	public UISprite			m_sprArmorOfLevel;
	
	public UISprite			m_sprNeckOfLevel;
	
	public UISprite			m_sprWingOfLevel;

	/// <summary>
	/// Cached lookup from m_objMainManager. Its SelectedIndex picks the player row that every
	/// method in this class shows.
	/// </summary>
	private DHRankmanager	m_DHRankmanager ;
	/// <summary>
	/// OnCheckPlayer replaces this on each enable with a fresh instance of the display prefab, and
	/// OnShowEquipment calls its DHPlayerEquiptment.
	/// </summary>
	public GameObject 		m_PlayerInstance ;
	/// <summary>
	/// Holds the display model. It must also carry a DHRotationMenu, whose m_oStand is given the
	/// new model.
	/// </summary>
	public Transform		m_PlayerPivot ;
	
	/// <summary>
	/// Supplies the localized stat captions through GetList.
	/// </summary>
	private DHRankLoadText	m_DHRankLoadText;
	public UILabel				m_ShowLevel;
	public UILabel				m_uiShowDmg;
	public UILabel				m_uiShowArmor;
	public UILabel				m_uiShowLife;
	public UILabel				m_uiName;

	/// <summary>
	/// Same lazy lookup as in OnEnable. Unity calls OnEnable before Start on first activation, so
	/// Start usually finds the field already filled.
	/// </summary>
	void Start () {
		if(null == m_DHRankmanager){
		m_DHRankmanager = m_objMainManager.GetComponent<DHRankmanager>();
		}
	}
	
	/// <summary>
	/// Runs each time the panel is shown, so the view is rebuilt from whatever SelectedIndex holds
	/// at that moment. The call order matters because OnShowEquipment needs the m_PlayerInstance
	/// that OnCheckPlayer creates.
	/// </summary>
	void OnEnable () {

		if(null == m_DHRankmanager){
		m_DHRankmanager = m_objMainManager.GetComponent<DHRankmanager>();
		}

		OnCheckPlayer();
		OnShowEquipment();
		OnCheckPet();
		LoadAtlas_Sprite();
		}

	/// <summary>
	/// Assigns an atlas to every slot sprite from DHRankmanager.GetAtals. Weapon, shield, ring,
	/// neck and wing use indexes 0, 4, 6, 7 and 8 for any player. Helmet, shoulder, armor and foot
	/// use 9 to 12 for player type 1, and 1, 2, 3 and 5 for any other type. Nothing changes when
	/// PlayerLists is null or empty.
	/// </summary>
	private void LoadAtlas_Sprite(){
				
		if(SingltonBase<DHGlobal>.Instance.PlayerLists != null && SingltonBase<DHGlobal>.Instance.PlayerLists.Count >0)
		{

		int i= m_DHRankmanager.SelectedIndex;
			
		int iPlayerType = SingltonBase<DHGlobal>.Instance.PlayerLists[i].iPlayer_type;

		// m_DHRankmanager is already a DHRankmanager, so calling GetComponent on it looks up
		// DHRankmanager on the same GameObject.
		m_sprWp.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(0);

			m_sprShied.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(4);
			
			m_sprRing.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(6);
			
			m_sprNeck.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(7);

			m_sprWing.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(8);
			if(iPlayerType == 1){

				m_sprHelmet.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(9);

				m_sprShoulder.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(10);
				
				m_sprArmor.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(11);
				
				m_sprFoot.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(12);
			
			}else{

			m_sprHelmet.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(1);
			
			m_sprShoulder.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(2);
			
			m_sprArmor.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(3);
			
			m_sprFoot.atlas = m_DHRankmanager.GetComponent<DHRankmanager>().GetAtals(5);
				
			}
		}
	}

	
	/// <summary>
	/// Fills the name and stat labels, then walks nine slots. For each slot with a level above
	/// zero, it reads that level's row from the slot's CSV table, shows the row's UI sprite, and
	/// maps strGrade through DHReInforce.GetEnumClass to a frame sprite. For helmet, shoulder,
	/// weapon, shield, foot, wing and armor, it also tells the display model to wear the part. Ring
	/// and neck only change the UI.
	/// </summary>
	private void OnShowEquipment(){
		
		if(null == m_DHRankmanager)
		{
			m_DHRankmanager = m_objMainManager.GetComponent<DHRankmanager>();
		}
		if(null == m_DHRankLoadText )
		{
			m_DHRankLoadText = m_objMainManager.GetComponent<DHRankLoadText>();
		}
		
		// Read before the count check, but the index is used only after the list is known to be
		// non-empty.
		int Index = m_DHRankmanager.SelectedIndex;

		if(SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0){
			return;
		}

		m_uiName.text =   SingltonBase<DHGlobal>.Instance.PlayerLists[Index].strPlayerName;
		// Each label joins a coloured NGUI caption from DHRankLoadText with the player's value.
		// The level label keeps both on one line, while the other three put the value on a new
		// line.
		m_ShowLevel.text = "[7e84ff]"+m_DHRankLoadText.GetList(eRankList.LEVEL)+ "[ffffff]   "+SingltonBase<DHGlobal>.Instance.PlayerLists[Index].PlayerLv;
		m_uiShowDmg.text = "[9fd9ff]"+m_DHRankLoadText.GetList(eRankList.ATK)+"\n [ffffff]"+SingltonBase<DHGlobal>.Instance.PlayerLists[Index].atk_score;
		m_uiShowArmor.text ="[9fd9ff]"+ m_DHRankLoadText.GetList(eRankList.DEF)+"\n [ffffff]"+SingltonBase<DHGlobal>.Instance.PlayerLists[Index].def_score;
		m_uiShowLife.text = "[9fd9ff]"+m_DHRankLoadText.GetList(eRankList.HP)+"\n [ffffff]"+SingltonBase<DHGlobal>.Instance.PlayerLists[Index].fHP;
		
		
		// Shared by all slots, so each slot's branch overwrites them. A branch that doesn't assign
		// them sees the values left by the previous slot.
		string strUseItemName = null;
		string	strNormalName = null;
		
		
		// The level is the key into ItemHelmet. For example, HelmetLV 3 reads ItemHelmet[3] for
		// the UI name, model name, grade and zone.
		if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].HelmetLV > 0)
		{
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].HelmetLV].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].HelmetLV].strNormalName;
			
			m_sprHelmet.spriteName = strUseItemName;
			
			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].HelmetLV].strGrade;
			
			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);
			
			m_sprHelmetOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);

			// The enum's numeric value is passed to the model as the grade, together with the
			// row's iZone.
			int itemGrade = (int)itemClass;
			
			int zoneGrade = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].HelmetLV].iZone;
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET, strUseItemName, strNormalName,true,itemGrade,zoneGrade,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}
		else
		{

			// Empty slot: the icon becomes "Exit", the frame becomes class C, and the helmet is
			// removed from the display model.
			m_sprHelmet.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprHelmetOfLevel.spriteName = tmpGrade;
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET, 0);
		}

		if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShoulderLV > 0)
		{
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShoulderLV].strUIName;
			strNormalName =  DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShoulderLV].strNormalName;
			
			m_sprShoulder.spriteName = strUseItemName;
			
			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShoulderLV].strGrade;
			
			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);
			
			int itemGrade = (int)itemClass;
			
			int zoneGrade = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShoulderLV].iZone;
			
			m_sprShoulderOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, strUseItemName, strNormalName,true,itemGrade,zoneGrade,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}
		else
		{
			m_sprShoulder.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprShoulderOfLevel.spriteName = tmpGrade;
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER, 0);
		}

		if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WPLV > 0)
		{
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WPLV].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WPLV].strNormalName;
			
			m_sprWp.spriteName = strUseItemName;
			
			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WPLV].strGrade;
			
			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);
			
			int itemGrade = (int)itemClass;
			int zoneGrade = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WPLV].iZone;	
			
			m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);	
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, strUseItemName, strNormalName,true,itemGrade,zoneGrade,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}
		else
		{
			m_sprWp.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprWpOfLevel.spriteName = tmpGrade;
			
			// Unlike helmet and shoulder, an empty weapon slot goes through OnChangeParts with
			// item name "0" and grade and zone 0, not through removeCurrentEqument. At this point
			// strNormalName still holds what the shoulder branch left, or null.
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON,"0", strNormalName,true,0,0, SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}


			if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV  > 0)
		{
			// Player type 1 takes the shield row's strArcher_UIName instead of strUIName, and that
			// same name goes to both the icon and the model.
			if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type == 1){
				strUseItemName = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV].strArcher_UIName;
			}else{
				strUseItemName = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV].strUIName;
			}
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV].strNormalName;
			m_sprShied.spriteName = strUseItemName;	


			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV].strGrade;

			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);
			
			m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);	

			int itemGrade = (int)itemClass;
			
			int zoneGrade = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV].iZone;
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, strUseItemName, strNormalName,true,itemGrade,zoneGrade,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}
		else
		{
			m_sprShied.spriteName = "Exit";	
				
				string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
				
				m_sprShiedOfLevel.spriteName = tmpGrade ;
				
				// Same "0" item path as an empty weapon slot.
				m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, "0", strNormalName,true,0,0,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);	
		}


			if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].FootLV > 0)
		{
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].FootLV].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].FootLV].strNormalName;

			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].FootLV].strGrade;

			m_sprFoot.spriteName = strUseItemName;	

			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);

			m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);	
			
			// Foot, wing and armor pass 0 for grade and zone. So only helmet, shoulder, weapon and
			// shield send the table's grade and zone to the model.
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT, strUseItemName, strNormalName,true,0,0,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}
		else
		{
			
			m_sprFoot.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprFootOfLevel.spriteName = tmpGrade;
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT, 0);
		}

		if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WingLV > 0)
		{
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WingLV].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WingLV].strNormalName;
			
			m_sprWing.spriteName = strUseItemName;	
			
			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemWingInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WingLV].strGrade;
			
			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);

			m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);
			
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, strUseItemName, strNormalName,true,0,0,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}
		else
		{
			m_sprWing.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprWingOfLevel.spriteName = tmpGrade ;
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING, 0);
		}


		if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ArmorLV > 0)
		{
			// Armor rows come from the ItemPants table.
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ArmorLV].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ArmorLV].strNormalName;
			
			m_sprArmor.spriteName = strUseItemName;	
			
			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ArmorLV].strGrade;
			
			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);

			m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);
			
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, strUseItemName, strNormalName,true,0,0,SingltonBase<DHGlobal>.Instance.PlayerLists[Index].iPlayer_type);
		}
		else
		{
			m_sprArmor.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprArmorOfLevel.spriteName = tmpGrade ;
			
			m_PlayerInstance.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR, 0);
		}
		

		// Ring and neck update only their icons and frames; the display model is not told about
		// them.
		if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].RingLV > 0)
		{
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemRing[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].RingLV].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemRing[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].RingLV].strNormalName;
			
			m_sprRing.spriteName = strUseItemName;	
			
			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemRing[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].RingLV].strGrade;
			
			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);

			m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);
		}
		else
		{
			m_sprRing.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprRingOfLevel.spriteName =tmpGrade ;
		}
		
		if(SingltonBase<DHGlobal>.Instance.PlayerLists[Index].NectLV > 0)
		{
			strUseItemName = DHGlobal.s_ScriptCSVPool.ItemNecklare[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].NectLV].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemNecklare[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].NectLV].strNormalName;
			
			m_sprNeck.spriteName = strUseItemName;	
			
			string tmpGrade = DHGlobal.s_ScriptCSVPool.ItemNecklare[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].NectLV].strGrade;
			
			eItemClass itemClass =DHReInforce.GetEnumClass(tmpGrade);
			
			m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(itemClass, true);	
		}
		else{
			m_sprNeck.spriteName = "Exit";
			
			string tmpGrade = DHReInforce.GetSprClassName(eItemClass.C, true);
			
			m_sprNeckOfLevel.spriteName = tmpGrade;
		}

		
	}
	void Update () {
	
	}

	/// <summary>
	/// Clears the pivot and spawns the display model for the selected player's type. Type 1 loads
	/// "Players/display_female_archer" and any other type loads "Players/display_warrior". With a
	/// null or empty list nothing is spawned, and m_PlayerInstance keeps its previous reference.
	/// </summary>
	private void OnCheckPlayer()
	{
		foreach(Transform child in m_PlayerPivot)
		{
			if(child != null)
			{
				 // Destroy is deferred to the end of the frame, so the old model is still under
				 // the pivot while the new one is added.
				 Destroy(child.gameObject);
			}
		}

		int index = m_DHRankmanager.SelectedIndex;
		if(SingltonBase<DHGlobal>.Instance.PlayerLists != null && SingltonBase<DHGlobal>.Instance.PlayerLists.Count > 0)
		{
			int iType = SingltonBase<DHGlobal>.Instance.PlayerLists[index].iPlayer_type;
			if(iType == 1)
			{
				m_PlayerInstance = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_female_archer"), Vector3.zero, Quaternion.identity);
				// The model is parented after instantiation and then moved to the local origin, so
				// it sits exactly on the pivot wherever the pivot is in the world.
				m_PlayerInstance.transform.parent = m_PlayerPivot;
				m_PlayerInstance.transform.localPosition = new Vector3(0,0,0);
				m_PlayerPivot.GetComponent<DHRotationMenu>().m_oStand = m_PlayerInstance;	
				
			}else{
				m_PlayerInstance = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_warrior"), Vector3.zero, Quaternion.identity);
				m_PlayerInstance.transform.parent = m_PlayerPivot;
				m_PlayerInstance.transform.localPosition = new Vector3(0,0,0);
				m_PlayerPivot.GetComponent<DHRotationMenu>().m_oStand = m_PlayerInstance;
				             
			}
		}
	}

	/// <summary>
	/// Rebuilds the pet shown under m_CurrentPet from the player's pet_Index. Indexes 1 to 20 map
	/// to a prefab name under "Pets/". Any other value, including 0, leaves unitFilePath null, so
	/// no pet is shown once the old one is destroyed.
	/// </summary>
	private void OnCheckPet(){
		foreach(Transform child in m_CurrentPet)
		{
			if(child != null)
			{
				Destroy(child.gameObject);
			}
		}

		// The old pet is cleared before this check, so an empty list leaves no pet at all.
		if(SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0){
			return;
		}

		string unitFilePath = null;
		
		int index = m_DHRankmanager.SelectedIndex;
		int intSelectIndex = SingltonBase<DHGlobal>.Instance.PlayerLists[index].pet_Index;
		
		// For example, pet_Index 5 gives "eagle_1", which is loaded as "Pets/eagle_1".
		switch(intSelectIndex){
		case 1:
			unitFilePath = "bear_1";
			break;
		case 2:
			unitFilePath = "boar_1";
			break;
		case 3:
			unitFilePath = "crocodile_1";
			break;
		case 4:
			unitFilePath = "crow_1";
			break;
		case 5:
			unitFilePath = "eagle_1";
			break;
		case 6:
			unitFilePath = "fox_1";
			break;
		case 7:
			unitFilePath = "goat_1";
			break;
		case 8:
			unitFilePath = "lion_1";
			break;
		case 9:
			unitFilePath = "owl_1";
			break;
		case 10:
			unitFilePath = "rino_1";
			break;
		case 11:
			unitFilePath = "stag_1";
			break;
		case 12:
			unitFilePath = "wolf_1";
			break;
		case 13:
			unitFilePath = "tyannosaurus_1";
			break;
		case 14:
			unitFilePath = "spinosaurus_1";
			break;
		case 15:
			unitFilePath = "velociraptor_1";
			break;
		case 16:
			unitFilePath = "wolf_saddle";
			break;
		case 17:
			unitFilePath = "tiger_saddle";
			break;
		case 18:
			unitFilePath = "boar_saddle";
			break;
		case 19:
			unitFilePath = "rhino_saddle";
			break;
		case 20:
			unitFilePath = "horse_saddle";
			break;
		}
		
		if(unitFilePath != null ){
			GameObject tmpPet = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Pets/"+unitFilePath),Vector3.zero, Quaternion.identity);
			tmpPet.transform.parent = m_CurrentPet;
			tmpPet.transform.localPosition = Vector3.zero;
			// Flying pets get their own placement. Eagle or owl sits 0.22 down and is turned 45
			// degrees about Y, and the crow sits 1.2 down and is turned 35 degrees. "crocodile_1"
			// does not contain "crow", so it takes the default branch.
			if(unitFilePath.Contains("eagle") || unitFilePath.Contains("owl")){
				tmpPet.transform.localPosition = Vector3.zero;
				tmpPet.transform.localPosition = new Vector3(0f,-0.22f,0f);
				tmpPet.transform.localRotation = Quaternion.Euler (0,45f,0);
			}else if(unitFilePath.Contains("crow")){
				tmpPet.transform.localPosition = Vector3.zero;
				tmpPet.transform.localPosition = new Vector3(0f,-1.2f,0f);
				tmpPet.transform.localRotation = Quaternion.Euler (0,35f,0);
			}else{
				tmpPet.transform.localPosition = Vector3.zero;
				tmpPet.transform.localRotation = Quaternion.identity;
			}
		}
		
	}
}
