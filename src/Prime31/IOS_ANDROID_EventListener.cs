using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;

namespace Prime31
{
	public class IOS_ANDROID_EventListener : MonoBehaviour
	{
		public GameObject m_objItemShop;
		private bool m_bSuccess;
		
#if UNITY_ANDROID
		void OnEnable()
		{
			// Listen to all events
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		}
		
		
		void OnDisable()
		{
			// Remove all event handlers
			GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		}
		
	
		
		void billingSupportedEvent()
		{
			Debug.Log( "billingSupportedEvent" );
		}
		
		
		void billingNotSupportedEvent( string error )
		{
			Debug.Log( "billingNotSupportedEvent: " + error );
		}
		
		
		void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
		{
			Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
			Prime31.Utils.logObject( purchases );
			Prime31.Utils.logObject( skus );
		}
		
		
		void queryInventoryFailedEvent( string error )
		{
			Debug.Log( "queryInventoryFailedEvent: " + error );
		}


		void purchaseCompleteAwaitingVerificationEvent (string purchaseData, string signature)
		{
			m_bSuccess = true;
			StartCoroutine( verify_market_in_app ( purchaseData ,  signature, SingltonBase<DHGlobal>.Instance.strProductId ) );
		}

		public void purchaseSucceededEvent( GooglePurchase purchase )
		{
			Debug.Log( "purchaseSucceededEvent: " + purchase );
			if( purchase == null )
				return;
			switch (purchase.productId)
			{
			case "gem_30_sell":
				GoogleIAB.consumeProduct( "gem_30_sell" );
				break;
			case "gem_60_sell":
				GoogleIAB.consumeProduct( "gem_60_sell" );
				break;
			case "gem_110_sell":
				GoogleIAB.consumeProduct( "gem_110_sell" );
				break;
			case "gem_240_sell":
				GoogleIAB.consumeProduct( "gem_240_sell" );
				break;
			case "gem_720_sell":
				GoogleIAB.consumeProduct( "gem_720_sell" );
				break;
			case "gem_1300_sell":
				GoogleIAB.consumeProduct( "gem_1300_sell" );
				break;
			case "gem_2600_sell":
				GoogleIAB.consumeProduct( "gem_2600_sell" );
				break;
			case "gem_2000_sale":
				GoogleIAB.consumeProduct( "gem_2000_sale" );
				break;
			case "gem_1000_sale":
				GoogleIAB.consumeProduct( "gem_1000_sale" );
				break;
			case "gem_200_sale":
				GoogleIAB.consumeProduct( "gem_200_sale" );
				break;
			case "equip_s_55000":
				GoogleIAB.consumeProduct("equip_s_55000");
				break;
			case "equip_s_5500":
				GoogleIAB.consumeProduct("equip_s_5500");
				break;
			case "equip_s_2900":
				GoogleIAB.consumeProduct("equip_s_2900");
				break;
			case "wing_101":
				GoogleIAB.consumeProduct("wing_101");
				break;
			case "wing_102":
				GoogleIAB.consumeProduct("wing_102");
				break;
			case "wing_103":
				GoogleIAB.consumeProduct("wing_103");
				break;
			case "wing_104":
				GoogleIAB.consumeProduct("wing_104");
				break;
			case "one_plus_one_60":
				GoogleIAB.consumeProduct("one_plus_one_60");
				break;
			case "one_plus_one_220":
				GoogleIAB.consumeProduct("one_plus_one_220");
				break;
			case "one_plus_one_1440":
				GoogleIAB.consumeProduct("one_plus_one_1440");
				break;
			case "no_ads_99":
				GoogleIAB.consumeProduct("no_ads_99");
				break;
			case "pvp_only_wp1":
				GoogleIAB.consumeProduct("pvp_only_wp1");
				break;
			case "pvp_only_wp2":
				GoogleIAB.consumeProduct("pvp_only_wp2");
				break;
			case "pvp_equipset_1":
				GoogleIAB.consumeProduct("pvp_equipset_1");
				break;
			case "pvp_equipset_2":
				GoogleIAB.consumeProduct("pvp_equipset_2");
				break;
			case "pvp_tyano":
				GoogleIAB.consumeProduct("pvp_tyano");
				break;
			case "ride_raptor":
				GoogleIAB.consumeProduct("ride_raptor");
				break;
			case "ride_boar":
				GoogleIAB.consumeProduct("ride_boar");
				break;
			case "ride_rhino":
				GoogleIAB.consumeProduct("ride_rhino");
				break;
			case "ride_horse":
				GoogleIAB.consumeProduct("ride_horse");
				break;
			case "ride_wolf":
				GoogleIAB.consumeProduct("ride_wolf");
				break;
			case "ride_tiger":
				GoogleIAB.consumeProduct("ride_tiger");
				break;
			case "ride_boar_50":
				GoogleIAB.consumeProduct("ride_boar");
				break;
			case "ride_rhino_50":
				GoogleIAB.consumeProduct("ride_rhino");
				break;
			case "ride_horse_50":
				GoogleIAB.consumeProduct("ride_horse");
				break;
			case "ride_wolf_50":
				GoogleIAB.consumeProduct("ride_wolf");
				break;
			case "ride_tiger_50":
				GoogleIAB.consumeProduct("ride_tiger");
				break;
			}
		}
		
		
		void purchaseFailedEvent( string error, int response )
		{
			Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", false);
			if( response == 7 )
			{
				GoogleIAB.consumeProduct (SingltonBase<DHGlobal>.Instance.strProductId);
			}

			m_bSuccess = false;
		}
		
		
		void consumePurchaseSucceededEvent( GooglePurchase purchase )
		{
			Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		}
		
		
		void consumePurchaseFailedEvent( string error )
		{
			Debug.Log( "consumePurchaseFailedEvent: " + error );
		}
		
		private System.Collections.IEnumerator verify_market_in_app( string strPurchaseData, string strSignature ,string productId)
		{
			WWWForm form = new WWWForm();
			int imem_id = TPlayerPrefs.GetInt("mem_id",0);
			
			string name = null;
			if(DHGlobal.g_CurrentPlayerIndex == 0)
			{
				name = TPlayerPrefs.GetString("PlayerName",string.Empty);
			}
			else
			{
				name = TPlayerPrefs.GetString("curPlayername_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty);
			}
			int m_CurrentGem = TPlayerPrefs.GetEncryptGem();
			
			form.AddField("name",name);
			form.AddField("member_id",imem_id);
			form.AddField("uuid",TPlayerPrefs.GetString("uuid", string.Empty));
			form.AddField("mygem",m_CurrentGem);
			form.AddField("strPurchaseData",strPurchaseData.Replace("\\", string.Empty));
			form.AddField("strSignature",strSignature.Replace("\\", string.Empty));
			WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ITEM_SHOP_VERIFY), form);
			
			yield return webRequest;
			
			if (webRequest.error != null)
			{
				print("There was an error getting the high score: " + webRequest.error);

				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", false);
			}
			else
			{
				print("Data Result:" + webRequest.text);
				
				int iNum = int.Parse(webRequest.text);
				Debug.Log ("iNum========================" + iNum );
				
				if(iNum == 1)
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", true);
					GoogleIAB.consumeProduct(productId);
				}
				else
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", false);
				}
			} 
			webRequest.Dispose();
		}

		void OnWaitResult()
		{
			if (m_bSuccess)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", true);
			}
		}

#endif
	}
}
