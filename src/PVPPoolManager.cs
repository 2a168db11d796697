/*
 * Sets up the PVP arena: Awake spawns a scene light and the PvP in-game UI root, and ResourceLoad
 * builds everything else. ResourceLoad first calls OnIPlayerSetting, which loads the CSV tables,
 * spawns the local character for DHGlobal.g_CurrentPlayerIndex, and then calls OnSetPVPEqupment to
 * spawn the opponent and dress it from TPlayerPrefs. After that, ResourceLoad instantiates a long
 * run of shadow, camera, effect and item prefabs, each registered once under its eID through
 * AddObjectList. The CSV load has to come before the opponent is equipped, because the equipment
 * code indexes the item tables in DHGlobal.s_ScriptCSVPool.
 */
using UnityEngine;

public class PVPPoolManager : DHPoolBase, IPlayer
{

	void Awake()
	{
		// Neither the light nor the UI root is kept in a field, so nothing in this class can reach
		// or destroy them later.
		GameObject lightEffect = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity);
		lightEffect.transform.position = Vector3.zero;

		GameObject attackButton = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_PvpInGame"), Vector3.zero, Quaternion.identity);
		// The UI root is pushed to x = 350 so it sits away from the 3D scene built around the
		// origin.
		attackButton.transform.position = new Vector3(350, 0, 0);
	}

	public override void Start()
	{
		base.Start();
	}
	/// <summary>
	/// Spawns the local character, places and turns it, spawns the equipped opponent, and registers
	/// the child named "Player" as MAIN_PLAYER.
	/// </summary>
	public void OnIPlayerSetting()
	{
		// This must run first, since OnSetPVPEqupment below reads the item tables in
		// DHGlobal.s_ScriptCSVPool.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		GameObject clone = null;
		// Any class other than FEMALE_ARCHER gets the warrior prefab, so the default case and
		// WARRIOR build the same character.
		switch( DHGlobal.g_CurrentPlayerIndex)
		{
			case PLAYER.WARRIOR: clone = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);break;
			case PLAYER.FEMALE_ARCHER: clone = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player_Female_Archer"), Vector3.zero, Quaternion.identity);break;
			default: clone = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);break;
		}

		// The local side is tagged "Player", while OnSetPVPEqupment tags the opponent "enemy".
		clone.tag = "Player";

		clone.transform.position = new Vector3(0,1,0);
		// A yaw of 176.84° turns the character to look roughly along -Z, the side where the
		// opponent is placed at z = -4.99.
		clone.transform.localRotation = Quaternion.Euler(0,176.84f,0);
		
		OnSetPVPEqupment();
		
		// The component is added only when the prefab lacks it, so a DHPlayerManager that comes
		// with the prefab keeps its own settings.
		if( clone.GetComponent<DHPlayerManager>() == null)
		{
			clone.AddComponent<DHPlayerManager>();
		}
		
		// The offset (0, 2.5, -1.35) is handed to SetSubCharacerPos, a member not defined in this
		// class.
		SetSubCharacerPos( new Vector3(0f, 2.5f, -1.35f));
		
		if( clone.GetComponent<DHPlayerManager>() == null)
		{
			clone.AddComponent<DHPlayerManager>();
		}
		
		// GetComponentsInChildren includes the root, but Unity names an instantiated root
		// "...(Clone)", so only a child named exactly "Player" matches. If several match, each
		// gets an animation component, and the last one stays in m_SelectedPlayer.
		Transform[] thisObj = clone.GetComponentsInChildren<Transform>();
		foreach( Transform child in thisObj)
		{
			if( child.name == "Player")
			{
				child.gameObject.AddComponent<DHPlayerAnimation>();
				DHUIScene.DungeonManager.m_SelectedPlayer = child.gameObject;
				AddObjectList(eID.MAIN_PLAYER, child.gameObject, null);
				// Renaming after the match means a later search for "Player" will not hit this
				// object again.
				child.name = "PlayerAnimation";
			}
		}
	}

	/// <summary>
	/// The player and opponent are built first; then each prefab is instantiated once at the origin
	/// and stored under its eID. The shadow and camera pass null as the third argument, and every
	/// effect passes this pool's gameObject. What that argument does is decided inside
	/// AddObjectList.
	/// </summary>
	public override void ResourceLoad()
	{
		OnIPlayerSetting();
		
		AddObjectList(eID.SHADOW_PROJECTOR , (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), 
				Vector3.zero , Quaternion.identity), null);

		AddObjectList(eID.MAIN_CAMERA , (GameObject)Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), 
				Vector3.zero , Quaternion.identity) , null);

		AddObjectList(eID.FX_STUN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"),
				Vector3.zero, Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_SD_DASH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.EFFECT_GROUND_BOUNCE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), 
				Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList( eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), 
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.FX_BLOOD_GROUND_PLAYER_SPLATE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), 
				Vector3.zero, Quaternion.identity), gameObject); 
		
		AddObjectList( eID.FX_PLAYER_SWING_DUST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), 
				Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList( eID.EFFECT_LEVELUP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_ATK_ACID, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_READY_ACID_EXPLODE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_GROUND_SHOCK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_GROUND_JUMP_SHOCK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/GroundJump"), 
				Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList( eID.FX_FIRE_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		
		AddObjectList( eID.SKELETON_DESTROY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.OBJ_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), 
				Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList( eID.FX_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), 
				Vector3.zero, Quaternion.identity), gameObject);
		
		
		AddObjectList( eID.OBJ_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), 
				Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList( eID.OBJ_PURSE_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), 
				Vector3.zero, Quaternion.identity), gameObject);	
		
		AddObjectList( eID.FX_ROLL_ATTACK_SKILL, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/RollAttack"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_FOLLOW_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_ENEMY_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"),
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.FX_PLAYER_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"),
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.FX_BLOOD_GROUND_ANIM, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"),
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.FX_BONE_01, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"),
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.FX_BONE_03, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"),
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.FX_TOUCH_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"),
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.SHOUT_WAVE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_ROTATE_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"),
				Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList( eID.GET_ITEM_INGAME, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.GET_CRACK_OF_DIAMOND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"),
				Vector3.zero, Quaternion.identity), gameObject);
	
		AddObjectList(eID.DEADMAN_HAND_ATK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"),
				Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList(eID.FX_EXPLORE_SHOT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_BOSS_SMESH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.SKILL_4_COUNT_ATTACK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/DefenceSuccess"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		// The archer arrow and skill objects are loaded whichever class either side is playing.
		AddObjectList( eID.ARCHER_ARROW_BASE , (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Player"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.FX_ARCHER_BASE , (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/bow_base_shotfx"),
				Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList( eID.ARCHER_SKILL_1 , (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ArrowDownSkill"),
				Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList( eID.FEMALE_ARCHER_SKILL_WRILWIND , (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX2/ArrowCircleSkill"),
				Vector3.zero, Quaternion.identity), gameObject);
	}
	
	/// <summary>
	/// Builds the opponent from saved settings: "pvplayer_type" 0 picks the warrior prefab, and any
	/// other value picks the female archer. Each slot key holds a row index into its item table,
	/// and 0 means the slot is empty.
	/// </summary>
	void OnSetPVPEqupment()
	{
		int iChoicePlayer = TPlayerPrefs.GetInt("pvplayer_type", 0);
		GameObject go = null;
		if( iChoicePlayer == 0)
		{
			go = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PVPPlayer"), 
	                               	Vector3.zero, Quaternion.identity);
		}
		else
		{
			go = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PVPPlayer_Female_Archer"), 
	                               	Vector3.zero, Quaternion.identity);			
		}
		 
		go.tag = "enemy";
		
		// The opponent stands at (4.78, 1, -4.99), turned -39.6° about Y, across from the local
		// player near the origin.
		go.transform.position = new Vector3(4.78f, 1, -4.99f);
		go.transform.localRotation = Quaternion.Euler(0,-39.6f,0);
		
		string strUIName = null;
		string strNormalName = null;
	
		int iSelectIndex = 0;
	// Top	
		iSelectIndex = TPlayerPrefs.GetInt("pvp_hm_lv", 0);
		if( iSelectIndex > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemHelmet[ iSelectIndex].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemHelmet[ iSelectIndex].strNormalName;
			string strItemClass = DHGlobal.s_ScriptCSVPool.ItemHelmet[ iSelectIndex].strGrade;
			// The grade string is mapped to an eItemClass, and the enum's integer value is passed
			// as the level limit together with the row's reinforce zone.
			eItemClass enumItemClass  = DHReInforce.GetEnumClass( strItemClass);
			int iLvLimit = (int)enumItemClass;
			int iReInforceZone = DHGlobal.s_ScriptCSVPool.ItemHelmet[ iSelectIndex].iZone;
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.HELMET , strUIName ,strNormalName,true, iLvLimit, iReInforceZone, iChoicePlayer);
		}
		else
		{
			// Empty helmet, shoulder, foot and pants slots call removeCurrentEqument. Empty weapon
			// and shield slots are instead set to "NONE" through OnChangeParts.
			go.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.HELMET);
		}

	// Shoulder
		iSelectIndex = TPlayerPrefs.GetInt("pvp_sh_lv", 0);
		if( iSelectIndex > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemShoulder[ iSelectIndex].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemShoulder[ iSelectIndex].strNormalName;
			string strItemClass = DHGlobal.s_ScriptCSVPool.ItemShoulder[ iSelectIndex].strGrade;
			eItemClass enumItemClass  = DHReInforce.GetEnumClass( strItemClass);
			int iLvLimit = (int)enumItemClass;
			int iReInforceZone = DHGlobal.s_ScriptCSVPool.ItemShoulder[ iSelectIndex].iZone;
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.SHOULDER, strUIName,strNormalName, true, iLvLimit, iReInforceZone, iChoicePlayer);
		}
		else
		{
			go.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.SHOULDER);
		}
	// Weapon
		iSelectIndex = TPlayerPrefs.GetInt("pvp_wp_lv", 0);
		if( iSelectIndex > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemWP[ iSelectIndex].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemWP[ iSelectIndex].strNormalName;
			string strItemClass = DHGlobal.s_ScriptCSVPool.ItemWP[ iSelectIndex].strGrade;
			eItemClass enumItemClass  = DHReInforce.GetEnumClass( strItemClass);
			int iLvLimit = (int)enumItemClass;
			int iReInforceZone = DHGlobal.s_ScriptCSVPool.ItemWP[ iSelectIndex].iZone;
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.WEAPON, strUIName,strNormalName, true, iLvLimit , iReInforceZone, iChoicePlayer);
		}
		else
		{
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.WEAPON, "NONE","NONE", false, 0, 0 , iChoicePlayer);
		}
	// Shield
		iSelectIndex = TPlayerPrefs.GetInt("pvp_sd_lv", 0);
		if( iSelectIndex > 0)
		{
			// Only the shield's display name depends on the class: the warrior uses strUIName, the
			// archer uses strArcher_UIName, and the normal name is shared.
			if( iChoicePlayer == 0)
			{	
				strUIName = DHGlobal.s_ScriptCSVPool.ItemShield[ iSelectIndex].strUIName;
			}
			else
			{
				strUIName = DHGlobal.s_ScriptCSVPool.ItemShield[ iSelectIndex].strArcher_UIName;				
			}
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemShield[ iSelectIndex].strNormalName;
			string strItemClass = DHGlobal.s_ScriptCSVPool.ItemShield[ iSelectIndex].strGrade;
			eItemClass enumItemClass  = DHReInforce.GetEnumClass( strItemClass);
			int iLvLimit = (int)enumItemClass;
			
			int iReInforceZone = DHGlobal.s_ScriptCSVPool.ItemShield[ iSelectIndex].iZone;
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.SHIELD , strUIName,strNormalName, false, iLvLimit, iReInforceZone, iChoicePlayer);
		}
		else
		{
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.SHIELD , "NONE","NONE", false, 0, 0, iChoicePlayer);
		}
	// Foot
		iSelectIndex = TPlayerPrefs.GetInt("pvp_ft_lv", 0);
		if( iSelectIndex > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[ iSelectIndex].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[ iSelectIndex].strNormalName;
			// Foot, pants and wing skip the grade lookup and pass 0 for both the level limit and
			// the zone.
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.FOOT, strUIName, strNormalName , true, 0, 0, iChoicePlayer);
		}
		else
		{
			go.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.FOOT);
		}
	// Pants	
		iSelectIndex = TPlayerPrefs.GetInt("pvp_pt_lv", 0);
		if( iSelectIndex > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemPants[ iSelectIndex].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemPants[ iSelectIndex].strNormalName;
			// The pants table is applied to the eParts.ARMOR slot.
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.ARMOR, strUIName, strNormalName, true, 0, 0, iChoicePlayer);
		}
		else
		{
			go.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.ARMOR);
		}
	// Wing
		iSelectIndex = TPlayerPrefs.GetInt("pvp_wg_lv", 0);
		if( iSelectIndex > 0)
		{
			strUIName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[ iSelectIndex].strUIName;
			strNormalName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[ iSelectIndex].strNormalName;
			go.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.WING, strUIName, strNormalName, true, 0, 0, iChoicePlayer);
		}
		else
		{
			go.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.WING);
		}
		// The opponent is registered as PVP_PLAYER with this pool's gameObject, then fetched back
		// by that eID and set active.
		AddObjectList(eID.PVP_PLAYER,go, gameObject);
		GetObjectList(eID.PVP_PLAYER).SetActive(true);
	}
}
