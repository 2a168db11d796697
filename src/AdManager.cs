/*
 * Shows a Unity ad and, when it plays to the end, grants one of four item shop rewards.
 * OnUnityAdStart stores the requested reward ID in m_eID and starts the ad. AdCallbackhandler
 * later receives the ShowResult and sets Msg; only for Finished does it pick the reward from
 * m_eID.
 */
using UnityEngine;

using UnityEngine.Advertisements;
using System;

public class AdManager : AdManagerBase
{
    public eUnityAdsReward m_eUnityAdsReward;	// 보상의 종류를 정합니다.
    public GameObject m_ItemShopManager;

    eID m_eID;

    protected override void OnUnityAdStart(System.Object obj)
    {
        // The argument is unboxed as int before the enum cast, so it must hold a boxed int value.
        // The ID is kept for the callback that arrives after the ad ends.
        m_eID = (eID)(int)obj;

        ShowAd(string.Empty);
    }
    protected override void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                // Reward the user for watching the ad to completion.
                Msg = "Ad Finished. Rewarding player...ShowResult.Finished";
                // Any ID outside these four cases finishes the ad without a reward.
                switch (m_eID)
                {
                    case eID.ADS_ITEMSHOP_KEY_REWARD:
                        m_ItemShopManager.GetComponent<DHItemShopManager>().GiveReward_key();
                        break;
                    case eID.ADS_ITEMSHOP_GEM_REWARD:
                        m_ItemShopManager.GetComponent<DHItemShopManager>().GiveReward_Gem();
                        break;
                    case eID.ADS_ITEMSHOP_GOLD_REWARD:
                        m_ItemShopManager.GetComponent<DHItemShopManager>().GiveReward_Gold();
                        break;
                    case eID.ADS_ITEMSHOP_GREEN_STON_REWARD:
                        m_ItemShopManager.GetComponent<DHItemShopManager>().GiveReward_GreenSton();
                        break;
                }
                break;
            // Skipped and failed ads only log and set Msg, and no reward is given.
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                Msg = "Ad skipped. Son, I am dissapointed in you.Finished";
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                Msg = "I swear this has never happened to me before.Finished";
                break;
        }
    }
}
