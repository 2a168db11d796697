/*
 * Dresses an AI-controlled character from the equipment levels stored for its AI slot. Initialize
 * reads the slot from the parent's DHPlayerAIManager, runs SetEquipment, then makes sure a weapon
 * trail exists under the right weapon mount and leaves it switched off. SetEquipment turns each of
 * six slot levels into item names through the DHGlobal CSV tables and hands each name to
 * OnChangeParts. OnChangeParts first calls removeCurrentEqument for that slot, then either
 * instantiates a prefab under a mount (helmet, shoulders, weapon, shield) or swaps textures on a
 * material (armor body, foot). The slot field must be set before SetEquipment runs, because it is
 * the list index used there.
 */
using UnityEngine;
using System;
using Xft;


public class DHPlayerAIEquipment : DHPlayerEquipBase
{
	/// <summary>
	/// Cast to int, this is the index into DHGlobal PlayerLists; Initialize assigns it before
	/// SetEquipment reads it.
	/// </summary>
	private ePlayerAI_UNIQUE m_ePlayerAI_Unique;
	
	/// <summary>
	/// Trail effect under the right weapon mount; if left unassigned, Initialize instantiates one
	/// from the FX prefab.
	/// </summary>
	public XWeaponTrail ProTrailShort;
	
	public override void Initialize()
    {
		// The slot is read from the parent transform, so this component sits on a child of the
		// object holding DHPlayerAIManager.
		m_ePlayerAI_Unique = transform.parent.transform.GetComponent<DHPlayerAIManager>().m_ePlayerAI_Unique;
		
		// Equipment is built before the trail is created, so the weapon cleanup in this call,
		// which destroys every child of m_WPGroup_Right, cannot touch a trail made below.
		SetEquipment();
		
		if(ProTrailShort == null)
		{
			GameObject Obj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/X_WeaponTrail"), Vector3.zero, Quaternion.identity);
			
			// Parenting with zeroed local position and rotation and unit scale makes the trail
			// follow the right weapon mount exactly.
			Obj.transform.parent = m_WPGroup_Right;
			Obj.transform.localPosition = Vector3.zero;
			Obj.transform.localRotation = Quaternion.identity;
			Obj.transform.localScale = Vector3.one;
			ProTrailShort = Obj.GetComponent<XWeaponTrail>();						
		}
		
		ProTrailShort.InitTest("DHPlayerAIEquipment/Initialize");
		ProTrailShort.Activate();
		
		// After this sequence the trail is deactivated; later code switches it on through
		// OnProTrailshort(true).
		OnProTrailshort(true);	
		OnProTrailshort(false);	
		ProTrailShort.Deactivate();		
	}
	
	
	/// <summary>
	/// Toggles the trail on or off; it dereferences ProTrailShort, so it needs Initialize to have
	/// run first.
	/// </summary>
	public override void OnProTrailshort(bool bOn)
	{
		if(bOn)
		{				
			ProTrailShort.Activate();	
		}
		else
		{
			ProTrailShort.Deactivate();	
		}		
	}		


	public void SetEquipment()
	{
		// Only Count > 0 is checked below, so PlayerLists needs more entries than this index for
		// the lookups to work.
		int n_po_info_array_index = (int)m_ePlayerAI_Unique ;		
		// "NONE" is the marker OnChangeParts reads as an empty slot, so any slot not filled below
		// gets its empty or default handling.
		string strHelmetName = "NONE";
		string strShoulderName = "NONE";
		string strArmorName = "NONE";
		string strWPName = "NONE";
		string strShieldName = "NONE";
		string strFootName = "NONE";   
		
		string strArmorNormalName = "NONE";
		string strFootNormalName = "NONE";
		
		
		// With an empty list every name stays "NONE": no helmet and no shoulders, the default WP_0
		// weapon and Shield_0 shield, and body_0 and ft_0 textures.
		if(SingltonBase<DHGlobal>.Instance.PlayerLists.Count > 0)
		{
			// A level of 0 means nothing equipped; a positive level is used directly as the table
			// index, e.g. HelmetLV 3 reads ItemHelmet[3].strUIName.
			if(SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].HelmetLV > 0)
			{
				
				strHelmetName = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].HelmetLV].strUIName;
			}
			
			if(SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].ShoulderLV > 0)
			{
				
				strShoulderName = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].ShoulderLV].strUIName;
			}
			
			if(SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].ArmorLV > 0)
			{
				
				// The armor level indexes the ItemPants table; its strNormalName becomes the
				// body's normal-map texture name.
				strArmorName = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].ArmorLV].strUIName;
				strArmorNormalName = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].ArmorLV].strNormalName;
				
			}
			
			if(SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].WPLV > 0)
			{
				
				strWPName = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].WPLV].strUIName;
			}
			
			if(SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].ShieldLV > 0)
			{
				
				strShieldName = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].ShieldLV].strUIName;
			}
			
			if(SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].FootLV > 0)
			{
				
				// Foot, like armor, yields both a main texture name and a normal-map name.
				strFootName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].FootLV].strUIName;
				strFootNormalName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[n_po_info_array_index].FootLV].strNormalName;
			}
			
			
		}

		// Helmet, shoulder, weapon and shield pass "NONE" as the normal name, because only the
		// armor and foot cases of OnChangeParts load a normal map.
		OnChangeParts(				
						eParts.HELMET,
						strHelmetName,
						"NONE",
						true,
						0,
						0,
						(int)DHGlobal.g_CurrentPlayerIndex
		    	      );
				
				
		OnChangeParts(				
						eParts.SHOULDER,
						strShoulderName,
						"NONE",
						true,
						0,
						0,
						(int)DHGlobal.g_CurrentPlayerIndex
		    	      );	
				      
		OnChangeParts(				
						eParts.ARMOR,
						strArmorName,
						strArmorNormalName,
						true,
						0,
						0,
						(int)DHGlobal.g_CurrentPlayerIndex
		    	      );	
				      
		OnChangeParts(				
						eParts.WEAPON,
						strWPName,
						"NONE",
						true,
						0,
						0,
						(int)DHGlobal.g_CurrentPlayerIndex
		    	      );	
				
		OnChangeParts(				
						eParts.SHIELD,
						strShieldName,
						"NONE",
						true,
						0,
						0,
						(int)DHGlobal.g_CurrentPlayerIndex
		    	      );	
				      
		OnChangeParts(				
						eParts.FOOT,
						strFootName,
						strFootNormalName,
						true,
						0,
						0,
						(int)DHGlobal.g_CurrentPlayerIndex
		    	      );					      	      	      	      	      	      	      	      		    
	}
	
	
	/// <summary>
	/// Clears one slot before a new part goes on. For prefab slots it destroys every child of the
	/// mount plus the tracked current instance; for the texture slots it restores default textures.
	/// </summary>
	public override void removeCurrentEqument(eParts IneParts = eParts.WEAPON ,int InPlayerType = 0)
	{
		switch(IneParts)
		{						
		    case eParts.HELMET:
				// Destroy is deferred to the end of the frame, so enumerating the mount's children
				// while destroying them does not skip any child.
				foreach (Transform child in m_Helmet) 
				{
					if( child != null ) 
					{           
						Destroy(child.gameObject); 
					}           
				}                  

                if (m_CurrentHelmet != null)
				{ 
				     // The instance is unparented before Destroy so it leaves the mount at once,
				     // not only when the deferred destruction runs.
				     m_CurrentHelmet.transform.parent = null; 
				     Destroy(m_CurrentHelmet.transform.gameObject);	            	           
				}
				
				break;		
				
		    case eParts.SHOULDER:
				
				// A missing right mount returns early and skips the left mount and both tracked
				// shoulder instances too.
				if(m_Shoulder_Right == null)                          
				    return;

				foreach (Transform child in m_Shoulder_Right) 
				{
					if( child != null ) 
					{           
						Destroy(child.gameObject); 
					}           
				}                
				
				if(m_Shoulder_Left == null)                          
				    return;
				     
		        foreach (Transform child in m_Shoulder_Left) 
				{
					if( child != null ) 
					{           
						Destroy(child.gameObject); 
					}           
				}                  

                if (m_CurrentShoulder_Right != null)
				{ 
				     m_CurrentShoulder_Right.transform.parent = null; 
				     Destroy(m_CurrentShoulder_Right.transform.gameObject);	            	           
				}
				
				if (m_CurrentShoulder_Left != null)
				{ 
				     m_CurrentShoulder_Left.transform.parent = null; 
				     Destroy(m_CurrentShoulder_Left.transform.gameObject);	            	           
				}
				
				break;						

		    case eParts.ARMOR:
		        // The body is reset to body_0 only when the stored "W_PT_Index" is 0 or below,
		        // which includes the key being absent and the default 0 being returned; otherwise
		        // the current body textures are kept here.
		        if(TPlayerPrefs.GetInt("W_PT_Index",0) <= 0)
				{ 
					Texture2D pTexture = null;									   
					Texture2D pTextureNormal = null;								
					
					pTexture = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;									   
					pTextureNormal = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;							                 												   
					
					m_Body.SetTexture("_MainTex", pTexture);	
					m_Body.SetTexture("_BumpMap", pTextureNormal);	
				}   
				break;				
				
		    case eParts.WEAPON:				
				foreach (Transform child in m_WPGroup_Right) 
				{
					if( child != null ) 
					{           
						Destroy(child.gameObject); 
					}           
				}                  

                if (m_CurrentWPGroup_Right != null)
				{ 
				     m_CurrentWPGroup_Right.transform.parent = null; 
				     Destroy(m_CurrentWPGroup_Right.transform.gameObject);	            	           
				}
				
				break;						
				
		    case eParts.SHIELD:				
		        foreach (Transform child in m_Shield) 
				{
					if( child != null ) 
					{           
						Destroy(child.gameObject); 
					}           
				}                  

                if (m_CurrentShield != null)
				{ 
				     m_CurrentShield.transform.parent = null; 
				     Destroy(m_CurrentShield.transform.gameObject);	            	           
				}

                break;						
				
		    // Foot removal always restores the default ft_0 texture and the ft_1_normal normal
		    // map.
		    case eParts.FOOT:
				Texture2D pTexture02 = null;									   
				Texture2D pTextureNormal02 = null;																
				
				pTexture02 = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;									   
				pTextureNormal02 = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;							                 												   
				
				m_Foot.SetTexture("_MainTex", pTexture02);	
				m_Foot.SetTexture("_BumpMap", pTextureNormal02);				
			    break;
		}
	}

	/// <summary>
	/// Removal always runs first, so the slot's old part is gone before the new one is applied. A
	/// name counts as empty when it contains "NONE", equals "0" or is empty; helmet and shoulders
	/// are then left bare, while the other slots fall back to defaults.
	/// </summary>
	public override void OnChangeParts(
										eParts InPart, 
										string strPartsName,
										string strNormalName,																
										bool bInventory, 
										int IniGrade, 
										int IniZone,
										int player_type
									  )									  
    {
		bool bDefaultEquipment = false;
								
		removeCurrentEqument(InPart);
		
		switch(InPart)
		{
		    case eParts.HELMET:                								
				// Contains matches anywhere in the string, so any name holding "NONE" also counts
				// as empty.
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
				{ 
					return;									   
				}     
				
		        m_CurrentHelmet = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet/" + strPartsName), Vector3.zero, Quaternion.identity);
					
				m_CurrentHelmet.transform.parent = m_Helmet;
				m_CurrentHelmet.transform.localPosition = Vector3.zero;
				m_CurrentHelmet.transform.localRotation =  Quaternion.identity;    
				m_CurrentHelmet.transform.localScale = Vector3.one;
					
				break;
				
		    case eParts.SHOULDER:                												
				if(m_Shoulder_Right == null)                          
				    return;
				
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
				{ 
					return;					
				}       								
				
				// Shoulders load a prefab pair from one name, e.g. "S1" gives
				// "Parts/Shoulder/S1_R" for the right mount and "Parts/Shoulder/S1_L" for the
				// left.
				m_CurrentShoulder_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_R"), Vector3.zero, Quaternion.identity);
					
				m_CurrentShoulder_Right.transform.parent = m_Shoulder_Right;
				m_CurrentShoulder_Right.transform.localPosition = Vector3.zero;
				m_CurrentShoulder_Right.transform.localRotation =  Quaternion.identity;    				
				m_CurrentShoulder_Right.transform.localScale = Vector3.one;
				
				m_CurrentShoulder_Left = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_L"), Vector3.zero, Quaternion.identity);

				m_CurrentShoulder_Left.transform.parent = m_Shoulder_Left;
				m_CurrentShoulder_Left.transform.localPosition = Vector3.zero;
				m_CurrentShoulder_Left.transform.localRotation =  Quaternion.identity;    				
				m_CurrentShoulder_Left.transform.localScale = Vector3.one;
				
				break;				

		    case eParts.WEAPON:            																		
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))	
				{ 
					bDefaultEquipment = true;									   					  
				}
				else
				{
				    bDefaultEquipment = false;	
				}
				
				if(bDefaultEquipment)					
				{
					// An empty weapon name still equips WP_0, so the weapon mount is never left
					// bare after this call.
					m_CurrentWPGroup_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/WP_0"), Vector3.zero, Quaternion.identity);
				}
				else
				{
					m_CurrentWPGroup_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/" + strPartsName), Vector3.zero, Quaternion.identity);
				}
				
				m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Right;
				m_CurrentWPGroup_Right.transform.localPosition = Vector3.zero;
				m_CurrentWPGroup_Right.transform.localRotation =  Quaternion.identity;    				
				m_CurrentWPGroup_Right.transform.localScale = Vector3.one;															
				
				break;
				
		    case eParts.SHIELD:            								
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
			    {
					bDefaultEquipment = true;															
				}
				
				if(bDefaultEquipment)
				{
					// An empty shield name equips Shield_0.
					m_CurrentShield = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/" + "Shield_0"), Vector3.zero, Quaternion.identity);
				}
				else
				{
					m_CurrentShield = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/" + strPartsName), Vector3.zero, Quaternion.identity);
				}
																
				m_CurrentShield.transform.parent = m_Shield;
				m_CurrentShield.transform.localPosition = Vector3.zero;
				m_CurrentShield.transform.localRotation =  Quaternion.identity;    				
				m_CurrentShield.transform.localScale = Vector3.one;								
				
				break;				

		    case eParts.ARMOR:                										
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
				{ 
					bDefaultEquipment = true;									   					
				}		        
				
				Texture2D pTexture03 = null;									   
				Texture2D pTexture04 = null;								   
				
				// Non-empty armor loads both textures from "Parts/Body/" using the table names;
				// empty armor uses body_0 and body_0_normal.
				if(!bDefaultEquipment)
				{
					pTexture03 = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Body/" + strPartsName) as Texture2D;							                 												   
					pTexture04 = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Body/" + strNormalName) as Texture2D;							   				
				}
				else
				{
					pTexture03 = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;							                 												   
					pTexture04 = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;		
				}

				// "_MainTex" and "_BumpMap" are the shader properties for the base colour texture
				// and the normal map.
				m_Body.SetTexture("_MainTex", pTexture03);	
				m_Body.SetTexture("_BumpMap", pTexture04);	
				
				break;				
				
		    case eParts.FOOT:   
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
				{ 
					bDefaultEquipment = true;														
				}
				
				Texture2D pTextureRight = null;								   
				Texture2D pTextureRightNormal = null;																			
				
				// Non-empty foot names load from "Parts/Foot/"; empty ones use the same ft_0 and
				// ft_1_normal defaults as removeCurrentEqument.
				if(!bDefaultEquipment)
				{
					pTextureRight = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strPartsName) as Texture2D;							                 												   
					pTextureRightNormal = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strNormalName) as Texture2D;												
				}
				else
				{
					pTextureRight = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;							                 												   
					pTextureRightNormal = (Texture2D)PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;												                    
				}

				m_Foot.SetTexture("_MainTex", pTextureRight);	
				m_Foot.SetTexture("_BumpMap", pTextureRightNormal);	
				
				break;				
		}
		
    }	

}
