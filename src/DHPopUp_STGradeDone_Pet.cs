/*
 * Shows a pet's level before and after a grade-up and stores the raised level on the matching pet
 * in the global pet store list. It then posts "OnRefreshPetInfo" and asks the parent
 * DHPopUp_PetManager to redraw, so both see the new level.
 */
using UnityEngine;
using System;
using DungeonDLL;

public class DHPopUp_STGradeDone_Pet : DHPopUpBase, ISoundMessage
{
    public UILabel txtAfterLv;
    public UILabel txtAfterAtk;
    public UILabel txtAfterDef;

   
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player o = new Noti_Player();
        o.player = this.gameObject;
        o.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", o);

    }// OnSendMessageToEventProcess()

    public void SetPetInfo(Pet InPet)
    {
        int iLv = InPet.LV;

        int iGold = TPlayerPrefs.GetEncryptGold();
        int iCash = TPlayerPrefs.GetEncryptGem();

        int iSub = 0;
        int iSub1 = 0;

        uilabel_lv.text = InvenText.GetList(eTXT.LV) + iLv.ToString();

        iGold -= iSub;
        iCash -= iSub1;

        TPlayerPrefs.SetEncryptGold(iGold);
        TPlayerPrefs.SetEncryptGem(iCash);

        // Example: a level-5 pet shows LV5 before and LV6 after.
        iLv++;

        if (iLv > SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV)
        {
            iLv = 40;
        }

        txtAfterLv.text = InvenText.GetList(eTXT.LV) + iLv.ToString();

        for (int i = 0; i < SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count; i++)
        {
            // Comparing as object checks references, so only the exact instance passed in is
            // updated.
            if ((object)SingltonBase<DHGlobal>.Instance.PetStoreSlot[i] == (object)InPet)
            {
                SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].LV = iLv;
            }
        }

        DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo", this.gameObject);

        // Throws if the parent has no DHPopUp_PetManager.
        transform.parent.GetComponent<DHPopUp_PetManager>().OnUpdateUIPetInfo();
    }
}
