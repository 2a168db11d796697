/*
 * Sets up the scene's runtime objects for this stage when ResourceLoad runs. ResourceLoad first
 * calls OnIPlayerSetting, which loads CSV data and instantiates the player prefab picked by
 * DHGlobal.g_CurrentPlayerIndex. It places that player, hands its child object named "Player" to
 * AddObjectList as eID.MAIN_PLAYER, and then calls SetRegisterPet and SetRegisterUI. ResourceLoad
 * then instantiates a shadow, a camera and a long run of effect, item, projectile and skill
 * prefabs at the origin, handing each to AddObjectList with its own eID. The shadow and camera
 * pass null as the third argument, while every later prefab passes this component's gameObject.
 * Four enemy prefabs are added only in the HERO, HARD and HELL_GATE stage modes.
 */
using UnityEngine;

public class CrackOfTimePoolManager : DHPoolBase, IPlayer
{
    void Awake()
    {
    }

    /// <summary>
    /// Adds nothing to DHPoolBase.Start, so any setup this class needs has to come from the base
    /// class or from ResourceLoad.
    /// </summary>
    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Entry point of the IPlayer interface; ResourceLoad calls it before any other prefab is
    /// created, so the player exists when the effects are built. The CSV data is loaded before the
    /// player prefab is instantiated.
    /// </summary>
    public void OnIPlayerSetting()
    {
        SingltonBase<DHGlobal>.Instance.LoadCSVData();
        GameObject go = null;
        // WARRIOR and the default branch load the same "Players/Player" prefab, so every index
        // except FEMALE_ARCHER gives the warrior model. go is therefore never null after the
        // switch unless GetPrefab or Instantiate fails.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.WARRIOR:
                go = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
                break;

            case PLAYER.FEMALE_ARCHER:
                go = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Players/Player_Female_Archer"), Vector3.zero, Quaternion.identity);
                break;

            default:
                go = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);

                break;
        }


        // The root is tagged "Player" and raised 2.5 units above the origin. SetSubCharacerPos is
        // called with a fixed offset of (0, 1, -1.35), whatever the chosen character.
        go.tag = "Player";
        go.transform.position = new Vector3(0, 2.5f, 0);
        SetSubCharacerPos(new Vector3(0, 1f, -1.35f));


        // The component is added only when the prefab does not already carry one, so a prefab that
        // ships with DHPlayerManager never gets a second copy.
        if (go.GetComponent<DHPlayerManager>() == null)
            go.AddComponent<DHPlayerManager>();

        // Unity names the instantiated root "Player(Clone)", so the check below cannot match the
        // root itself, only a descendant named exactly "Player". GetComponentsInChildren without
        // arguments skips inactive children, so an inactive "Player" child is not found.
        Transform[] traArray = go.GetComponentsInChildren<Transform>();
        foreach (Transform tra in traArray)
        {
            // Every match gets DHPlayerAnimation and is registered as MAIN_PLAYER, and the last
            // match ends up in m_SelectedPlayer. If no child matches, none of these steps run.
            if (tra.name == "Player")
            {
                tra.gameObject.AddComponent<DHPlayerAnimation>();
                DHUIScene.DungeonManager.m_SelectedPlayer = tra.gameObject;
                AddObjectList(eID.MAIN_PLAYER, tra.gameObject, null);
                // The object is renamed only after it has been registered and stored. Once
                // renamed, a later search for "Player" no longer finds it.
                tra.gameObject.name = "PlayerAnimation";
            }
        }
        // Pet and UI setup run only after the player object has been created and registered.
        SetRegisterPet();
        SetRegisterUI();
    }

    /// <summary>
    /// Instantiates the in-game UI root and moves it to x = 350. The instance is not passed to
    /// AddObjectList, unlike the objects built in ResourceLoad.
    /// </summary>
    void SetRegisterUI()
    {
        GameObject go = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity);
        go.transform.position = new Vector3(350, 0, 0);
    }

    /// <summary>
    /// Each prefab below is instantiated exactly once, at Vector3.zero with identity rotation. Each
    /// instance is then handed to AddObjectList under the eID written beside it.
    /// </summary>
    public override void ResourceLoad()
    {
        // This must stay first, because the player, pet and UI are created here before any shadow,
        // camera or effect.
        OnIPlayerSetting();


        // The shadow and camera pass null as the third argument. All effect and item prefabs after
        // them pass this component's gameObject instead.
        AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity), null);
        AddObjectList(eID.MAIN_CAMERA, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity), null);


        // M_EFFECT
        AddObjectList(eID.FX_STUN, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), gameObject);
        // Prefab paths come from several folders ("FX/", "Effect/", "FX2/", "Item/", "Enemy/").
        // Each path string has to match the name GetPrefab resolves, character for character.
        AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_SD_DASH, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_LEVELUP, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_ATK_ACID, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_READY_ACID_EXPLODE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_GROUND_SHOCK, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_GROUND_JUMP_SHOCK, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/GroundJump"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_SOUTING, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/ShoutFx"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.DEADMAN_HAND_ATK, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"), Vector3.zero, Quaternion.identity), gameObject);

        AddObjectList(eID.FX_FIRE_HIT,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.SKELETON_DESTROY,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_MISSILE,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/SnackFire_shot"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.OBJ_PURSE_GHOST,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_Purse"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.OBJ_COIN,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/Obj_Coin"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_COIN,			(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_Coin"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.OBJ_GHOST,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_FOLLOW_BLOOD,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/BloodSprite"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_ENEMY_HIT_LIGHT,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_holyRing"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_PLAYER_HIT_LIGHT,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_BLOOD_GROUND_ANIM,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_Blood01"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_BONE_01,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_Bones01"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_BONE_03,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_Bones03"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_TOUCH_GROUND,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.SHOUT_WAVE,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("FX/FX_Shouting"),			Vector3.zero,	Quaternion.identity),	gameObject );
        // Pickup items go through the same call as the effects, taking their prefabs from the
        // "Item/" folder.
        AddObjectList(eID.GET_ITEM_INGAME,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("Item/Purse"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.GET_CRACK_OF_DIAMOND,		(GameObject)GameObject.Instantiate			(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"),			Vector3.zero,	Quaternion.identity),	gameObject );
        AddObjectList(eID.FX_ARROW_ENEMY,(GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity), gameObject);


        AddObjectList(eID.FX_ROTATE_GROUND,(GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BAT_SHOT,(GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/LongShot"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_SHOUT_SPIDER_WP, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Spider_Shout"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_EXPLORE_SHOT, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"), Vector3.zero, Quaternion.identity), gameObject);

        AddObjectList(eID.SKILL_4_COUNT_ATTACK, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/DefenceSuccess"), Vector3.zero, Quaternion.identity), gameObject);


        AddObjectList(eID.FX_BOSS_SMESH, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"), Vector3.zero, Quaternion.identity), gameObject);

        // The archer arrow and skill prefabs are created whichever character was chosen in
        // OnIPlayerSetting.
        AddObjectList(eID.ARCHER_ARROW_BASE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Player"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_ARCHER_BASE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/bow_base_shotfx"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.ARCHER_SKILL_1, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/ArrowDownSkill"), Vector3.zero, Quaternion.identity), gameObject);

        //ADVENTURE_ARCHER
        AddObjectList(eID.FEMALE_ARCHER_SKILL_WRILWIND, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX2/ArrowCircleSkill"), Vector3.zero, Quaternion.identity), gameObject);
        // In any other stage mode these four eIDs get no object from this method.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO
            || SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD
            || SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
        {
            AddObjectList(eID.HARD_EQUIP_THORN, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/Thorn"), Vector3.zero, Quaternion.identity), gameObject);
            AddObjectList(eID.HARD_EQUIP_MOVE_FIRE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"), Vector3.zero, Quaternion.identity), gameObject);
            AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"), Vector3.zero, Quaternion.identity), gameObject);
            AddObjectList(eID.HARD_EQUIP_ARROW_BOW, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"), Vector3.zero, Quaternion.identity), gameObject);
        }
    }
}
