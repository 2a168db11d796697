/*
 * Spawns enemies at this object's position, one per wave slot. Awake reads nRepeat from the parent
 * EPFactory and fills m_EnemyType with up to three of the Type_1, Type_2 and Type_3 choices, and
 * Start then makes sure PoolManager is set. OnMakeEnemy(nIndex) clones the pool template for that
 * slot's type and applies a per-type scale. Spider and infernal dog types also get a start height.
 * It then activates the clone and gives it the Atk/Armor/Hp bonus of the same slot. The string
 * overload instead clones a prefab looked up by name and does none of these extra steps.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class EFElementBase : MonoBehaviour
{
	/// <summary>
	/// Source of enemy templates; if it is left empty in the inspector, OnIntialize fills it from
	/// the dungeon manager during Start, so any spawn before Start needs it set by hand.
	/// </summary>
	public DHPoolBase PoolManager;

	/// <summary>
	/// Slot 0 settings: Type_1 picks the enemy, and Atk1, Armor1 and Hp1 go to SetAddAblilty when
	/// index 0 is spawned; slots 1 and 2 follow the same pattern.
	/// </summary>
	public EnemyType Type_1;

	[Range(0f, 1000000f)]
	public float Atk1;

	[Range(0f, 1000000f)]
	public float Armor1;

	[Range(0f, 1000000f)]
	public float Hp1;

	public EnemyType Type_2;

	[Range(0f, 1000000f)]
	public float Atk2;

	[Range(0f, 1000000f)]
	public float Armor2;

	[Range(0f, 1000000f)]
	public float Hp2;

	public EnemyType Type_3;

	[Range(0f, 1000000f)]
	public float Atk3;

	/// <summary>
	/// Armor3's inspector slider stops at 20000, while the other stat sliders reach 1000000.
	/// </summary>
	[Range(0f, 20000f)]
	public float Armor3;

	[Range(0f, 1000000f)]
	public float Hp3;

	/// <summary>
	/// Built in Awake; its length is the parent's nRepeat, or 1 when nRepeat is zero or less, and
	/// it is the array OnMakeEnemy(int) indexes.
	/// </summary>
	public EnemyType[] m_EnemyType;

	/// <summary>
	/// When set, every OnMakeEnemy(int) call raises m_bIamBossPass, and the subclasses colour their
	/// gizmo red.
	/// </summary>
	public bool m_bIamBoss;

	/// <summary>
	/// One-shot flag: the first OnMakeEnemy(int) call while it is set clears it and makes one extra
	/// copy of the spawned enemy for GetCashMemory.
	/// </summary>
	public bool bCashMemory;

	/// <summary>
	/// Cleared in Awake and set by the first index-based spawn from a boss spawner; nothing in this
	/// class clears it again.
	/// </summary>
	public bool m_bIamBossPass;

	public EFElementBase()
	{
	}

	/// <summary>
	/// Runs before Start and needs a parent carrying EPFactory. It maps nRepeat to slots: 0 or less
	/// gives [Type_1], 1 gives [Type_1], 2 gives [Type_1, Type_2], and 3 or more fills indexes 0 to
	/// 2. For nRepeat 5 the array has five entries, and indexes 3 and 4 keep the default EnemyType
	/// value.
	/// </summary>
	private void Awake()
	{
		this.m_bIamBossPass = false;
		int nRepeat = base.transform.parent.GetComponent<EPFactory>().nRepeat;
		if (nRepeat <= 0)
		{
			this.m_EnemyType = new EnemyType[1];
			this.m_EnemyType[0] = this.Type_1;
		}
		else
		{
			this.m_EnemyType = new EnemyType[nRepeat];
			if (nRepeat == 1)
			{
				this.m_EnemyType[0] = this.Type_1;
			}
			else if (nRepeat != 2)
			{
				this.m_EnemyType[0] = this.Type_1;
				this.m_EnemyType[1] = this.Type_2;
				this.m_EnemyType[2] = this.Type_3;
			}
			else
			{
				this.m_EnemyType[0] = this.Type_1;
				this.m_EnemyType[1] = this.Type_2;
			}
		}
	}

	/// <summary>
	/// nIndex must be below m_EnemyType.Length, or the array lookup throws. The result is a new
	/// clone of the pool entry, already activated and given its slot's stat bonus. Example: with
	/// nRepeat 3 and Type_3 set to SPIDER_RED, nIndex 2 clones POOL_SPIDER_RED, scales it to 0.8,
	/// sets its start height to this spawner's y and applies Atk3, Armor3 and Hp3.
	/// </summary>
	public virtual GameObject OnMakeEnemy(int nIndex)
	{
		GameObject m_Enemy = null;
		// The pass flag is raised at the very start of the call, before any enemy is created.
		if (this.m_bIamBoss)
		{
			this.m_bIamBossPass = true;
		}
		// Each case clones the matching pool template at this spawner's position with no rotation.
		// A localScale written in a case replaces the template's scale outright, and cases without
		// one keep the template's own scale.
		switch (this.m_EnemyType[nIndex])
		{
			case EnemyType.GOBLIN_WARRIOR02:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_GOBLIN_WARRIOR02), base.transform.position, Quaternion.identity);
				break;
			}
			case EnemyType.SKELETON_ARCHER:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SKELETON_ARCHER), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
				break;
			}
			case EnemyType.SKELETON_WARRIOR:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SKELETON_WARRIOR), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
				break;
			}
			case EnemyType.UNDEADMAN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_UNDEADMAN), base.transform.position, Quaternion.identity);
				break;
			}
			// Both final champ bosses fall through with no object, so the code after the switch
			// throws on a null m_Enemy.
			case EnemyType.FINAL_CHAMP_BOSS02:
			{
				break;
			}
			case EnemyType.FINALCHAMP_BOSS01:
			{
				break;
			}
			case EnemyType.BAT_BLUE:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_BAT_BLUE), base.transform.position, Quaternion.identity);
				// The four bat types all shrink to 0.75.
				m_Enemy.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
				break;
			}
			case EnemyType.BAT_BROWN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_BAT_BROWN), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
				break;
			}
			case EnemyType.BAT_WHITE:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_BAT_WHITE), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
				break;
			}
			case EnemyType.BAT:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_BAT), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
				break;
			}
			case EnemyType.SPIDER:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SPIDER), base.transform.position, Quaternion.identity);
				// Spider and infernal dog types copy this spawner's height into TargetStgartHeight
				// on their EnemyAIBase, so those templates must carry that component.
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.SPIDER_BLACK:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SPIDER_BLACK), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.SPIDER_PURPLE:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SPIDER_PURPLE), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.SPIDER_RED:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SPIDER_RED), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.SPIDER_WHITE:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SPIDER_WHITE), base.transform.position, Quaternion.identity);
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.INFERNAL_DOG_GRAY:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_INFERNAL_DOG_GRAY), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.INFERNAL_DOG_RED:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_INFERNAL_DOG_RED), base.transform.position, Quaternion.identity);
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.INFERNAL_DOG:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_INFERNAL_DOG), base.transform.position, Quaternion.identity);
				m_Enemy.GetComponent<EnemyAIBase>().TargetStgartHeight = base.transform.position.y;
				break;
			}
			case EnemyType.DEADMAN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_DEADMAN), base.transform.position, Quaternion.identity);
				break;
			}
			case EnemyType.MASKER:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MASKER), base.transform.position, Quaternion.identity);
				break;
			}
			case EnemyType.SMALL_BOMB:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SMALL_BOMB), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2f, 2f, 2f);
				break;
			}
			case EnemyType.GORDO:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_GORDO), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				break;
			}
			case EnemyType.MIDDLE_BOSS_GORDO:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_GORDO), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
				break;
			}
			case EnemyType.MIDDLE_NATURAL:
			{
				// MIDDLE_NATURAL draws from POOL_MIDDLE_BOSS_NATURAL and is shrunk to 0.7, one of
				// the few boss types scaled below 1.
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_NATURAL), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				break;
			}
			// MIDDEL_CYCLOPS maps to POOL_MIDDLE_CYCLOP; the enum and pool names are spelled
			// differently, so search for both when renaming.
			case EnemyType.MIDDEL_CYCLOPS:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_CYCLOP), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = Vector3.one;
				break;
			}
			case EnemyType.CHAMP_BOSS_DEADMAN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_DEADMAN), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.75f, 1.75f, 1.75f);
				break;
			}
			case EnemyType.CHAMP_BOSS_WIRINOM:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_WIRINOM), base.transform.position, Quaternion.identity);
				break;
			}
			case EnemyType.GOAT:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_GOAT), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				break;
			}
			case EnemyType.CHAMP_BOSS_BUTCHER:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_BUTCHER), base.transform.position, Quaternion.identity);
				// At 2.6, CHAMP_BOSS_BUTCHER has the largest scale of the champ bosses here.
				m_Enemy.transform.localScale = new Vector3(2.6f, 2.6f, 2.6f);
				break;
			}
			case EnemyType.CHAMP_BOSS_BIG_BAT:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_BIG_BAT), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1f, 1f, 1f);
				break;
			}
			case EnemyType.MIDDLE_BOSS_GOAT:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_GOAT), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2f, 2f, 2f);
				break;
			}
			case EnemyType.CHAMP_BOSS_ARACHNID:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_ARACHNID), base.transform.position, Quaternion.identity);
				break;
			}
			case EnemyType.MIDDLE_BOSS_DEADMAN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_DEADMAN), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
				break;
			}
			case EnemyType.MIDDLE_BOSS_SKELETON:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_SKELETON), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
				break;
			}
			case EnemyType.MIDDLE_MASKER:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_MASKER), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2f, 2f, 2f);
				break;
			}
			case EnemyType.SKELETON_WARRIOR2:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SKELETON_WARRIOR2), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1f, 1f, 1f);
				break;
			}
			case EnemyType.MIDDLE_REPTIL:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_REPTIL), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				break;
			}
			case EnemyType.MIDDLE_REPTIL2:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_REPTIL2), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				break;
			}
			case EnemyType.MAN_ZI:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MAN_ZI), base.transform.position, Quaternion.identity);
				// Non-uniform scales like this one stretch the model along x, here 2 wide against
				// 1.5 tall and deep.
				m_Enemy.transform.localScale = new Vector3(2f, 1.5f, 1.5f);
				break;
			}
			case EnemyType.SHEREN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SHEREN), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
				break;
			}
			case EnemyType.SPOIL_FAT:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SPOIL_FAT), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(3f, 3f, 3f);
				break;
			}
			case EnemyType.GREEN_ZOMBIE:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_GREEN_ZOMBIE), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2.7f, 2.7f, 2.7f);
				break;
			}
			case EnemyType.XIEZI:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_XIEZI), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2f, 2f, 2f);
				break;
			}
			case EnemyType.ZOMBIE_BLACK:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_ZOMBIE_BLACK), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2.7f, 2.7f, 2.7f);
				
				break;
			}
			case EnemyType.MIDDLE_HELL_DOG:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_HELL_DOG), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
				break;
			}
			case EnemyType.MIDDLE_MAGMA_GREEN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_MAGMA_GREEN), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2f, 2f, 2f);
				break;
			}
			case EnemyType.MIDDLE_MAGMA_BIG_RED:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_MAGMA_BIG_RED), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
				break;
			}
			case EnemyType.MIDDLE_SHEREN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_SHEREN), base.transform.position, Quaternion.identity);
				// MIDDLE_SHEREN's uniform 4 is the largest uniform scale in this switch.
				m_Enemy.transform.localScale = new Vector3(4f, 4f, 4f);
				break;
			}
			case EnemyType.MIDDLE_TWOHEAD_GREEN:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_TWOHEAD_GREEN), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2.5f, 2f, 2f);
				break;
			}
			case EnemyType.MIDDLE_TWOHEAD_RED:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_TWOHEAD_RED), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(3f, 2.3f, 2f);
				break;
			}
			case EnemyType.MIDDLE_SPOIL_FAT:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_SPOIL_FAT), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(3f, 3.3f, 3f);
				break;
			}
			case EnemyType.MIDDLE_XIEZI:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_XIEZI), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(3f, 3f, 3f);
				break;
			}
			case EnemyType.MIDDLE_ABETH:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MIDDLE_ABETH), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(2f, 1.5f, 2f);
				break;
			}
			case EnemyType.SKEL_SOLDER_DF:
			{
				// SKEL_SOLDER_DF draws from POOL_SKELETON_HELL_SOLDIDER, whose name does not
				// follow the enum name.
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SKELETON_HELL_SOLDIDER), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1f, 1f, 1f);
				break;
			}
			case EnemyType.SHEREN_HELL:
			{	
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SHEREN_HELL), base.transform.position, Quaternion.identity);
				// Scaled 4 by 3 by 5, so this enemy ends up deeper than it is wide.
				m_Enemy.transform.localScale = new Vector3(4f,3f, 5f);
				
				break;
			}
			case EnemyType.SPOIL_FAT_HELL:
			{
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_SPOIL_FAT_HELL), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(3f, 3f, 3f);
				break;
			}
			case EnemyType.MAN_ZI_HELL:
			{
				// MAN_ZI_HELL uses a smaller 1.5 scale.
				m_Enemy = (GameObject)UnityEngine.Object.Instantiate(this.PoolManager.GetObjectList(eID.POOL_MAN_ZI_HELL), base.transform.position, Quaternion.identity);
				m_Enemy.transform.localScale = new Vector3(1.5f,1.5f, 1.5f);
				break;
			}
		}
		// Clearing the flag first makes this happen once per spawner. The extra copy is cloned
		// from the new enemy before that enemy is activated. It is reached only through
		// GetCashMemory on its EnemyAIBase, and no reference to it is returned.
		if (this.bCashMemory)
		{
			this.bCashMemory = false;
			GameObject objCache = (GameObject)UnityEngine.Object.Instantiate(m_Enemy, base.transform.position, Quaternion.identity);
			objCache.GetComponent<EnemyAIBase>().GetCashMemory();
		}
		// Activation comes after the optional copy and before the stat bonus.
		m_Enemy.SetActive(true);
		// Stat bonus by slot: index 0 uses the first set, 1 the second, and any other index the
		// third.
		if (nIndex == 0)
		{
			m_Enemy.GetComponent<EnemyAIBase>().SetAddAblilty(this.Atk1, this.Armor1, this.Hp1);
		}
		else if (nIndex != 1)
		{
			m_Enemy.GetComponent<EnemyAIBase>().SetAddAblilty(this.Atk3, this.Armor3, this.Hp3);
		}
		else
		{
			m_Enemy.GetComponent<EnemyAIBase>().SetAddAblilty(this.Atk2, this.Armor2, this.Hp2);
		}
		return m_Enemy;
	}


    /// <summary>
    /// Name-based spawn: clones the prefab that PNGResourceLoader.GetPrefab returns for "Enemy/"
    /// plus the name, at this spawner's position. Unlike the index overload, it does not scale,
    /// activate or add stats, and it neither sets the pass flag nor uses PoolManager. A null result
    /// is logged with the name and still returned, so callers must check for it.
    /// </summary>
    public virtual GameObject OnMakeEnemy(string enemName)
    {
        GameObject m_Enemy = null;
        m_Enemy = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/" + enemName), this.transform.position, Quaternion.identity);
        if (m_Enemy == null) {
            Debug.Log("m_Enemy>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + enemName);
        }
        return m_Enemy;
    }
	/// <summary>
	/// An inspector-set PoolManager is kept; only when it is empty and DHUIScene.DungeonManager
	/// exists is that manager's m_PoolManager taken. If both are missing, PoolManager stays null.
	/// </summary>
	protected virtual void OnIntialize()
	{
		if (this.PoolManager == null && DHUIScene.DungeonManager != null)
		{
			this.PoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
	}

	/// <summary>
	/// Start runs after every Awake, so m_EnemyType is already built by the time the pool reference
	/// is filled in here.
	/// </summary>
	private void Start()
	{
		this.OnIntialize();
	}
}
