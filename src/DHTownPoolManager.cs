/*
 * Spawns the town player and fills the object pool when the scene loads. ResourceLoad calls
 * OnIPlayerSetting first, which loads CSV data, creates a light and the character prefab chosen by
 * DHGlobal.g_CurrentPlayerIndex, places the character at a DHTownManager spawn point chosen from
 * the scene the player came from, and registers the child named "Player" as the main player.
 * ResourceLoad then creates the shadow, camera and effect prefabs and hands each to AddObjectList
 * under its eID. Placement needs DHGlobal.m_PrevLoadingSceneName and g_ePrevGameMode to be set
 * beforehand, and an object tagged TownManager in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHTownPoolManager : DHPoolBase, IPlayer {
	/// <summary>
	/// Found by tag in OnIPlayerSetting; its Transform fields give the spawn positions and
	/// rotations.
	/// </summary>
	public DHTownManager m_TownManager;
	public override void Start()
	{
		base.Start();
	}
	
	public void OnIPlayerSetting()
	{
		// CSV data is loaded before any prefab is created, so it is in place when the character
		// and its components come into being.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();

		// A lighting prefab, created at the origin and not registered with the pool.
		GameObject InPlayer = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity);
		InPlayer.transform.position=Vector3.zero;
		GameObject sd = null;		

		// FEMALE_ARCHER and WARRIOR each map to their own prefab path under Players/.
		switch (DHGlobal.g_CurrentPlayerIndex)
		{
		case PLAYER.FEMALE_ARCHER:
			sd=(GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player_Female_Archer"), Vector3.zero, Quaternion.identity);
			break;
		case PLAYER.WARRIOR:
			sd=(GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
			break;
		default:
			break;
		}

	

		// The agent is added only when the prefab has none, and IEGround then switches it off
		// after two seconds; a prefab that already carries an agent keeps it as authored.
		if(sd.GetComponent<NavMeshAgent>()==null){
			sd.AddComponent<NavMeshAgent>();
			StartCoroutine("IEGround",sd);
		}
		sd.tag="Player";

		m_TownManager = GameObject.FindGameObjectWithTag("TownManager").GetComponent<DHTownManager>();

		// Until tutor_town has been saved as true, the previous scene is overwritten with
		// TUTORIAL, which the switch below treats like the lobby and intro, so the character
		// starts at m_StartPoint.
		if (!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DHGlobal.m_PrevLoadingSceneName = "TUTORIAL";
		}

		// Each arrival scene maps to a spawn Transform on the town manager, and both its position
		// and rotation are copied; if that Transform is unassigned, a fixed coordinate is used and
		// rotation stays at identity, e.g. coming back from DHItemShop with no m_ItemShopPoint
		// puts the character at (-13.7, 2.5, 8.75).
		switch (DHGlobal.m_PrevLoadingSceneName)
		{
			case "DHInventoryScene":
				if (m_TownManager.m_InventoryPoint == null) { sd.transform.position = new Vector3(-13.7f, 2.5f, 8.75f); }
				else { sd.transform.position = m_TownManager.m_InventoryPoint.position; sd.transform.rotation = m_TownManager.m_InventoryPoint.rotation; }
				break;
			case "DHItemShop":
				if (m_TownManager.m_ItemShopPoint == null) { sd.transform.position = new Vector3(-13.7f, 2.5f, 8.75f); }
				else { sd.transform.position = m_TownManager.m_ItemShopPoint.position; sd.transform.rotation = m_TownManager.m_ItemShopPoint.rotation; }
				break;
			case "TUTORIAL":
			case "DHLobby": 
			case "DHIntroScene":
				if (m_TownManager.m_StartPoint == null) { sd.transform.position = new Vector3(-11f, 2.5f, 12.75f); }
				else { sd.transform.position = m_TownManager.m_StartPoint.position; sd.transform.rotation = m_TownManager.m_StartPoint.rotation; }
					break;
			case "GacharShop":
				if (m_TownManager.m_GacharShopPoint == null) { sd.transform.position = new Vector3(-13.7f, 2.5f, 8.75f); }
				else { sd.transform.position = m_TownManager.m_GacharShopPoint.position; sd.transform.rotation = m_TownManager.m_GacharShopPoint.rotation; }
				break;
			case "BWPetStoreScene":
				if (m_TownManager.m_PetStorePoint == null) { sd.transform.position = new Vector3(-13.7f, 2.5f, 8.75f); }
				else { sd.transform.position = m_TownManager.m_PetStorePoint.position; sd.transform.rotation = m_TownManager.m_PetStorePoint.rotation; }
				break;
			case "DHWorldMap":
					if (m_TownManager.m_GateToWorld == null) { sd.transform.position = new Vector3(-11f, 2.5f, 12.75f); }
				else { sd.transform.position = m_TownManager.m_GateToWorld.position; sd.transform.rotation = m_TownManager.m_GateToWorld.rotation; }
				break;
			// The dungeon lobbies and CrackOfTime_Scene itself all return the character to the
			// portal.
			case "DHCrackOfTimeLobby":
			case "CrackOfTime_Scene":
			case "DHBossRaidLobby":
			case "ExploreModeLobby":
				if (m_TownManager.m_PortalPoint == null) { sd.transform.position = new Vector3(-13.7f, 2.5f, 11.75f); }
				else { sd.transform.position = m_TownManager.m_PortalPoint.position; sd.transform.rotation = m_TownManager.m_PortalPoint.rotation; }
				break;
			// Any other scene name falls back to the mode last played: the four listed modes use
			// the portal and every other mode uses the world gate, each with the fallback (-13.7,
			// 2.5, 11.75).
			default: 
				switch (SingltonBase<DHGlobal>.Instance.g_ePrevGameMode)
				{
					case eGameMode.CRACK_OF_TIME:
					case eGameMode.EXPLORE_FOR_PET:
					case eGameMode.TIME_ATTACK_LOBBY:
					case eGameMode.SINGLE_BOSS_RAID:
						if (m_TownManager.m_PortalPoint == null) { sd.transform.position = new Vector3(-13.7f, 2.5f, 11.75f); }
						else { sd.transform.position = m_TownManager.m_PortalPoint.position; sd.transform.rotation = m_TownManager.m_PortalPoint.rotation; }
						break;
					default :
						if (m_TownManager.m_GateToWorld == null) { sd.transform.position = new Vector3(-13.7f, 2.5f, 11.75f); }
						else { sd.transform.position = m_TownManager.m_GateToWorld.position; sd.transform.rotation = m_TownManager.m_GateToWorld.rotation; }
						break;
				}
				break;
		}

        // Added only if missing, so a prefab that already has the manager does not get a second
        // one.
        if (sd.GetComponent<DHPlayerManager>() == null)
            sd.AddComponent<DHPlayerManager>();

		// GetComponentsInChildren includes sd itself, but Instantiate adds "(Clone)" to the root's
		// name, so the name check matches descendants named exactly Player.
		Transform[] pGameChildren = sd.GetComponentsInChildren<Transform>();
		
		foreach (Transform child in pGameChildren)
		{
			if (child.name == "Player")
			{ 			
				// The matching child gets the animation component, becomes the dungeon manager's
				// selected player and is registered as MAIN_PLAYER; after it is renamed, a later
				// search for "Player" no longer finds it.
				child.gameObject.AddComponent<DHPlayerAnimation>();
				DHUIScene.DungeonManager.m_SelectedPlayer = child.gameObject;
				AddObjectList(eID.MAIN_PLAYER, child.gameObject, null);

				child.gameObject.name = "PlayerAnimation";
			}
		}

        // The sub-character is placed one unit along +x from the pet store point, and then the
        // registered pet is set up.
        SetSubCharacerPos(m_TownManager.m_PetStorePoint.position + new Vector3(1, 0, 0));
        SetRegisterPet();
	}

	/// <summary>
	/// Waits two seconds of scaled time, so the agent stays active for that span, longer if
	/// timeScale is below 1, and is never switched off while timeScale is 0.
	/// </summary>
	IEnumerator IEGround(GameObject InCharacter){
		yield return new WaitForSeconds(2);
		InCharacter.GetComponent<NavMeshAgent>().enabled=false;
	}


	/// <summary>
	/// Overrides the pool base's load step: the player is set up first, then one instance of each
	/// shared prefab is created at the origin and registered under its eID. The shadow and camera
	/// pass null as the third argument, and every effect passes this pool's GameObject.
	/// </summary>
	public override void ResourceLoad()
	{
		OnIPlayerSetting();

		AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity), null);
		AddObjectList(eID.MAIN_CAMERA, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity), null);

		AddObjectList(eID.FX_STUN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_SD_DASH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), this.gameObject);

		AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), this.gameObject);

		
		AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.EFFECT_LEVELUP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), this.gameObject);

		//Monster
		AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_FIRE_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity), this.gameObject);

		AddObjectList(eID.OBJ_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity), this.gameObject);

		AddObjectList(eID.OBJ_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_ENEMY_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity), this.gameObject);
		
		

		AddObjectList(eID.FX_BLOOD_GROUND_ANIM, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_BONE_01, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_BONE_03, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity), this.gameObject);
		
		AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.SHOUT_WAVE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.GET_ITEM_INGAME, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity), this.gameObject);

		AddObjectList(eID.ARCHER_ARROW_BASE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Player"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_ARCHER_BASE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/bow_base_shotfx"), Vector3.zero, Quaternion.identity), this.gameObject);
	}
}
