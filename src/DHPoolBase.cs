/*
 * Keeps one GameObject per eID so scene code can register, fetch, show, hide and place objects by
 * ID. AddObjectList can reparent and hide an object, and SetObjectList and SetPosition then toggle
 * and move it. SetRegisterPet reads the party slots in the DHGlobal singleton and spawns the first
 * selected pet. It then sets the global rider flag from the pet tables and registers the pet under
 * eID.PET at PetPos, so SetSubCharacerPos must run before it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;

public class DHPoolBase : MonoBehaviour
{
    /// <summary>
    /// Maps each ID to exactly one object; registering an ID again replaces the stored object
    /// rather than adding a second one.
    /// </summary>
    private readonly Dictionary<eID, GameObject> PoolList = new Dictionary<eID, GameObject>();
    protected GameObject ContainerObject;
    protected GameObject m_SoundManager;
    protected GameObject InParent;
    protected Vector3 PetPos;
    protected int MAX = 1;
    public DHPoolBase()
    {
    }
	private void Destroy()
	{
		this.DestroyedAll();
	}
	public virtual void Start()
	{
	}
	public virtual void ResourceLoad()
	{
	}
	/// <summary>
	/// Returns false for eID.NONE, a null object, or an object already stored under an existing
	/// key. Reusing a key with a different object replaces the object stored under that key.
	/// </summary>
	public bool AddObjectList(eID IneID, GameObject obj, GameObject parent)
	{
		bool result;
		if (IneID == eID.NONE || obj == null)
		{
			UnityEngine.Debug.Log("Pool Manager Register : 실패");
			result = false;
		}
		else if (!this.PoolList.ContainsKey(IneID))
		{
			// With a parent, a newly pooled object is moved under it, its local scale is reset to
			// one and it starts hidden; without a parent it keeps its current parent, scale and
			// active state.
			if (parent != null)
			{
				obj.transform.parent = parent.transform;
				obj.transform.localScale = Vector3.one;
				obj.SetActive(false);
			}
			this.PoolList.Add(IneID, obj);
			result = true;
		}
		else if (this.PoolList.ContainsValue(obj))
		{
			UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"Pool Manager: : ",
				obj.GetType(),
				" is already in list for IneID: ",
				IneID
			}));
			result = false;
		}
		else
		{
			UnityEngine.Debug.LogWarning("IneID:" + IneID);
			// Replacing an entry reparents and hides the new object but leaves its local scale
			// unchanged; the old object is not destroyed, only dropped from the pool.
			if (parent != null)
			{
				obj.transform.parent = parent.transform;
				obj.SetActive(false);
			}
			this.PoolList[IneID] = obj;
			result = true;
		}
		return result;
	}
	public void SetObjectList(eID IneID, bool ispoolsWork)
	{
		if (!this.PoolList.ContainsKey(IneID))
		{
			UnityEngine.Debug.LogWarning("리스트에 없음 FZEventManager/GetObjectList  KEY  에서 발생" + this.PoolList.Count);
		}
		else
		{
			// Scale is forced back to one on every show or hide, undoing any scaling applied since
			// registration.
			this.PoolList[IneID].transform.localScale = new Vector3(1f, 1f, 1f);
			this.PoolList[IneID].SetActive(ispoolsWork);
		}
	}
	public GameObject GetObjectList(eID IneID)
	{
		GameObject result;
		if (!this.PoolList.ContainsKey(IneID))
		{
			result = null;
		}
		else
		{
			result = this.PoolList[IneID];
		}
		return result;
	}
	public bool GetObjectExist(eID IneID)
	{
		bool result;
		if (!this.PoolList.ContainsKey(IneID))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}
	public void SetPosition(eID IneID, Vector3 InPos, Vector3 Rot, bool InbActive)
	{
		// Unknown IDs are ignored. Values are local to the object's parent; Rot (0, 90, 0) turns
		// it a quarter turn about the parent's Y axis.
		if (this.PoolList.ContainsKey(IneID))
		{
			this.PoolList[IneID].transform.localPosition = InPos;
			this.PoolList[IneID].transform.localRotation = Quaternion.Euler(Rot.x, Rot.y, Rot.z);
			this.PoolList[IneID].SetActive(InbActive);
		}
	}
	public void AddParent(GameObject Child, GameObject InParent)
	{
		Child.transform.parent = InParent.transform;
	}
	protected void DestroyedAll()
	{
		// Only drops the references; the pooled GameObjects are not destroyed and stay in the
		// scene.
		this.PoolList.Clear();
	}
	private void Update()
	{
	}
	protected virtual void SetSubCharacerPos(Vector3 InVec)
	{
		this.PetPos = InVec;
	}
	protected virtual void SetRegisterPet()
	{
		// The join flag starts false and only becomes true when a selected slot is found, so with
		// no selected slot no pet is spawned and the flag stays false.
		SingltonBase<DHGlobal>.Instance.g_bPetJoin = false;
		if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
		{
			// Only the first slot with bSelectedParty is used; for slots [unselected, selected,
			// selected] the pet comes from slot 1 and g_PetCurentIndex becomes 1.
			for (int i = 0; i < SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count; i++)
			{
				if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].bSelectedParty)
				{
					SingltonBase<DHGlobal>.Instance.g_bPetJoin = true;
					SingltonBase<DHGlobal>.Instance.g_PetCurentIndex = i;
					// Spawned at the world origin from the Pets folder; SetPosition moves it
					// afterwards.
					GameObject obj = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Pets/" + SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].Ui_Prefabe_Name), Vector3.zero, Quaternion.identity) as GameObject;
					this.SetPetCondition(SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].Ui_Prefabe_Name);
					// A parent of null leaves the pet active and unparented. If PET is already
					// registered, AddObjectList replaces the old pet entry with the new one.
					this.AddObjectList(eID.PET, obj, null);
					this.GetObjectList(eID.PET).name = string.Empty + SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].Ui_Prefabe_Name;
					this.SetPosition(eID.PET, this.PetPos, new Vector3(0f, 0f, 0f), true);
					DHPetInfo.PetUpDateInfomation();
					break;
				}
			}
		}
	}
	protected void SetPetCondition(string In_Prefabe_Name)
	{
		// Both flags are reset first: attack-by-warrior is always true after this call, and a
		// prefab name missing from the switch leaves the rider flag false.
		SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = false;
		SingltonBase<DHGlobal>.Instance.g_bAttackByWarriorOrNot = true;
		// Each name selects a row of the Atk, Def or Hp pet table, and the pet counts as a rider
		// when that row's rider value is above zero; for example lion_1 reads
		// PetTypeTB_Atk_Info[2].
		switch (In_Prefabe_Name)
		{
			case "wolf_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[1].rider > 0;
				break;
			case "lion_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[2].rider > 0;
				break;
			case "eagle_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[3].rider > 0;
				break;
			case "boar_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[4].rider > 0;
				break;
			case "tyannosaurus_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[5].rider > 0;
				break;
			case "wolf_saddle":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[6].rider > 0;
				break;
			case "tiger_saddle":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[7].rider > 0;
				break;
			case "boar_saddle":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[8].rider > 0;
				break;
			case "fox_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[1].rider > 0;
				break;
			case "goat_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[2].rider > 0;
				break;
			case "crow_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[3].rider > 0;
				break;
			case "owl_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[4].rider > 0;
				break;
			case "spinosaurus_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[5].rider > 0;
				break;
			case "bear_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[1].rider > 0;
				break;
			case "rino_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[2].rider > 0;
				break;
			case "crocodile_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[3].rider > 0;
				break;
			case "stag_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[4].rider > 0;
				break;
			case "velociraptor_1":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[5].rider > 0;
				break;
			case "rhino_saddle":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[6].rider > 0;
				break;
			case "horse_saddle":
				SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[7].rider > 0;
				break;
		}
	}
}
