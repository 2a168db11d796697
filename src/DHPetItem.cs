/*
 * Shows one selectable pet in a list. Clicking it replaces the 3D preview under the parent list's
 * PetPosition with this pet's model, stores the pet's GUIID as the current selection in DHGlobal
 * and posts three notifications. OnShowInfoCharacterPushBTN gives outside callers the same path.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPetItem : MonoBehaviour
{

    public UISprite m_sprNew;
    public UILabel m_uiLv;
    public UILabel m_uiAtk;
    public UILabel m_uiDef;
    public UILabel m_uiHp;
    public UISprite m_PartyOn;
    public Pet m_Pet;
    public UILabel m_uiContent;
    public UISprite m_Img;
    public int GUIID = -1;
    public string m_modelPath = null;
    public int Index = -1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Every existing preview child is destroyed first so only the new model stays under
        // PetPosition; Unity removes the destroyed objects at the end of the frame.
        foreach (Transform child in ((DHUIGrid_PetList)transform.parent.GetComponent<DHUIGrid_PetList>()).PetPosition)
        {
            if (child != null)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        // The plain "bear" path is swapped for "bear_1" before the prefab is loaded from "Pets/".
        if (m_modelPath == "bear") m_modelPath = "bear_1";
        GameObject Pet = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Pets/" + m_modelPath), Vector3.zero, Quaternion.identity);
        Pet.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;

        Pet.transform.parent = transform.parent.GetComponent<DHUIGrid_PetList>().PetPosition;
        // Paths containing "eagle" or "owl" sit 0.8 lower and turned 45 degrees, paths with "crow"
        // sit 1.8 lower with the same turn, and any other model sits at the anchor with no
        // rotation.
        if (m_modelPath.Contains("eagle") || m_modelPath.Contains("owl"))
        {
            Pet.transform.localPosition = new Vector3(0, -0.8f, 0);
            Pet.transform.localRotation = Quaternion.Euler(0, 45, 0);
        }
        else if (m_modelPath.Contains("crow"))
        {
            Pet.transform.localPosition = new Vector3(0, -1.8f, 0);
            Pet.transform.localRotation = Quaternion.Euler(0, 45, 0);
        }
        else
        {
            Pet.transform.localPosition = Vector3.zero;
            Pet.transform.localRotation = Quaternion.identity;
        }

        // Set before the notifications are posted, so the global selection already holds this
        // pet's GUIID when they go out.
        SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = GUIID;

        foreach (var data in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            if (data.order_Id == SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID)
            {
             
            }
        }

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo", this.gameObject);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnChangePet", this.gameObject);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUpdatePetAB", this.gameObject);
    }

    public void OnShowInfoCharacterPushBTN()
    {
        this.OnClick();
    }
}
