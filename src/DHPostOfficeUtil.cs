using UnityEngine;
using System;

/// <summary>
/// Mailbox helpers. Mission rewards are not paid at once: they are stored as MailBox_Element in
/// DHGlobal.g_MailBoxList (saved by DHGlobal.SaveMailboxList) and claimed in the post office.
/// </summary>
public static class DHPostOfficeUtil
{
    /// <summary>
    /// How long a stored mission reward stays in the mailbox, the same day that server gifts and
    /// coupon rewards get.
    /// </summary>
    public const int MAIL_LIFE_SECOND = 86400;

    /// <summary>
    /// Sprite of the reward icon in mail and mission rows.
    /// </summary>
    public static string GetSprName(ePostRewardType InRewardType)
    {
        switch (InRewardType)
        {
            case ePostRewardType.GOLD:
                return "gold";
            case ePostRewardType.GEM:
                return "zem";
            case ePostRewardType.WP_S:
            case ePostRewardType.WP_A_C:
                return "button_weapon";
            case ePostRewardType.ARMOR_S:
            case ePostRewardType.ARMOR_A_C:
                return "iven";
            case ePostRewardType.JOINGAME_KEY:
                return "key";
        }
        return "NONE";
    }

    /// <summary>
    /// Mails the reward of a completed mission. The reward is the first positive one of its
    /// MissionTables row in the order the mission lists show it: gold, gems, S weapon, S armour,
    /// A-C weapon, A-C armour. A row with none of these stores nothing.
    /// </summary>
    public static void OnStoreRewardMailBox(eMISSION_NAME InMissionName)
    {
        tagMissionInfo info = DHGlobal.s_ScriptCSVPool.MissionTables[(int)InMissionName];

        MailBox_Element PostGift = new MailBox_Element();
        PostGift.MissionName = InMissionName;
        if (info.rd_gold > 0)
        {
            PostGift.RewardType = ePostRewardType.GOLD;
            PostGift.iVlaue = info.rd_gold;
        }
        else if (info.rd_gem > 0)
        {
            PostGift.RewardType = ePostRewardType.GEM;
            PostGift.iVlaue = info.rd_gem;
        }
        else if (info.rd_wp_s > 0)
        {
            PostGift.RewardType = ePostRewardType.WP_S;
            PostGift.iVlaue = info.rd_wp_s;
        }
        else if (info.rd_amror_s > 0)
        {
            PostGift.RewardType = ePostRewardType.ARMOR_S;
            PostGift.iVlaue = info.rd_amror_s;
        }
        else if (info.rd_wp_a_c > 0)
        {
            PostGift.RewardType = ePostRewardType.WP_A_C;
            PostGift.iVlaue = info.rd_wp_a_c;
        }
        else if (info.rd_amror_a_c > 0)
        {
            PostGift.RewardType = ePostRewardType.ARMOR_A_C;
            PostGift.iVlaue = info.rd_amror_a_c;
        }
        else
        {
            return;
        }
        //타임 스탬프 : the mailbox list counts seconds from 2015-01-01 local time
        PostGift.iStartTime = GetTimeStamp() + MAIL_LIFE_SECOND;
        PostGift.Msg = string.Empty;
        SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
    }

    /// <summary>
    /// Removes the first mail of that mission from the mailbox.
    /// </summary>
    public static void RemoveArr(eMISSION_NAME InMissionName)
    {
        MailBox_Element found = SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Find(item => item.MissionName == InMissionName);
        if (found != null)
        {
            SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Remove(found);
        }
    }

    /// <summary>
    /// Chapter 1 cleared again after its mission was already paid: while a title-screen event runs
    /// ("s3_ievent" above 0), the chapter 1 clear reward is mailed once more, once per event number
    /// and hero.
    /// </summary>
    public static void Check_World_Chapt_1_Event()
    {
        int iEvent = TPlayerPrefs.GetInt("s3_ievent", 0);
        if (iEvent <= 0)
            return;
        string strKey = "w_chapt_1_event_" + (int)DHGlobal.g_CurrentPlayerIndex;
        if (TPlayerPrefs.GetInt(strKey, 0) == iEvent)
            return;
        TPlayerPrefs.SetInt(strKey, iEvent);
        OnStoreRewardMailBox(eMISSION_NAME.ClearChapter_1);
    }

    static int GetTimeStamp()
    {
        DateTime now = DateTime.Now.ToLocalTime();
        TimeSpan span = now - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
        return (int)span.TotalSeconds;
    }
}
