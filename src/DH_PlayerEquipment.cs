/*
 * Dresses a player model in its equipment and adds weapon-trail and grade effects. SetEquipment
 * reads each slot's saved item name, grade and zone from TPlayerPrefs and passes them to
 * OnChangeParts, which sends female-archer players to OnChange_OtherPlayers_Parts and all others
 * to OnChange_Warrior_Parts. Each handler first calls removeCurrentEqument to clear the slot, then
 * either instantiates a prefab under the slot's transform or swaps the textures on the body or
 * foot targets; weapon and shield changes also call SetEquipmentFx. Initialize runs this load,
 * except in the lobby, inventory and rank-view modes, and outside the menu scene starts the
 * OnProTrailPool coroutine that builds the weapon trail. The m_Current* fields hold the part now
 * shown in each slot, and the next removal for that slot destroys it.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

using System.Collections.Generic;

/// <summary>
/// Equipment slot identifiers. Only HELMET, SHOULDER, ARMOR, FOOT, WEAPON, SHIELD and WING have
/// cases in this class's switches, so NECKLARE, RING and the other values fall through with no
/// effect here.
/// </summary>
public enum eParts
{
	HELMET,
	SHOULDER,
	ARMOR,
	FOOT,
	WPGROUP,
	NECKLARE,
	RING,
	SHIELD,
	WING,
	WEAPON,
	POTION,
	STONE,
	MANA,
	TOTAL,
	NONE
}

/// <summary>
/// The slot transforms (m_Helmet, m_WPGroup_Right, m_Wing_Center and so on), the m_Current* part
/// instances, the m_Body, m_BodyPants and m_Foot texture targets and m_WingWorking are inherited
/// from DHPlayerEquipBase; the methods below read and replace them.
/// </summary>
public class DHPlayerEquiptment : DHPlayerEquipBase {
	/// <summary>
	/// Trail component on the right weapon group. OnProTrailPool creates it only while it is null,
	/// and OnProTrailshort does nothing while it is null.
	/// </summary>
	public Xft.XWeaponTrail ProTrailShort;	
	/// <summary>
	/// Grade effect instances. SetEquipmentFx destroys all three before it spawns new ones, so
	/// weapon and shield share one set: a grade-4 shield applied after a grade-4 weapon removes the
	/// weapon's effects.
	/// </summary>
	private GameObject m_FX1;
	private GameObject m_FX2;
	private GameObject m_FX3;
	
	/// <summary>
	/// Returns true in the inventory, rank-view and lobby modes. True means "do not load saved
	/// equipment", because Initialize calls SetEquipment only when this returns false.
	/// </summary>
	bool bSetEquipment()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
			return true;
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK)
			return true;
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY)
			return true;
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY)
			return true;
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_LOBBY)
			return true;;
		return false;
	}
	
	// Use this for initialization
	public override void Initialize ()
	{
		// Clear the wing flag before any loading; OnChange_*_Parts sets it again only when a wing
		// prefab is actually spawned.
		m_WingWorking = false;
		if(!bSetEquipment())
		{
			SetEquipment();
		}
		// Clones get their equipment but skip the collider notifications and the trail setup
		// below.
		if (thisIsClone == true)
			return;
		
		// In the menu scene both hand colliders are switched off by notification, and no trail is
		// built.
		if(SingltonBase<DHGlobal>.Instance.g_bMenuScene){
			DHNotificationCenter.instance.PostNotification("OnRightHandCollider",false);
			DHNotificationCenter.instance.PostNotification("OnLeftHandCollider",false);
		}
		else
		{
			// Started by name, so the coroutine is found through its method name OnProTrailPool; a
			// rename must also change this string.
			StartCoroutine("OnProTrailPool");
		}
	}
	
	/// <summary>
	/// Builds the weapon trail once. It spawns the trail fully transparent with rendering off, runs
	/// it for about one second while spinning it under the right weapon group, then resets its
	/// transform, gives it 0.85 alpha, deactivates it and turns rendering back on. The component is
	/// then ready for OnProTrailshort.
	/// </summary>
	IEnumerator OnProTrailPool()
	{
		// Waits until the end of the current frame before building, so the work starts after the
		// frame that called Initialize.
		yield return new WaitForEndOfFrame();
		
		if(ProTrailShort == null)
		{
			// The new trail is spawned at the origin and parented to m_WPGroup_Right further down;
			// if that group is null it stays in the scene root.
			GameObject objProTrailShort = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/X_WeaponTrail"),Vector3.zero, Quaternion.identity) as GameObject;
			ProTrailShort = (Xft.XWeaponTrail)objProTrailShort.GetComponent<Xft.XWeaponTrail>();				
			((Xft.XWeaponTrail)ProTrailShort.GetComponent<Xft.XWeaponTrail>()).MyColor = new Color(1,1,1,0);
			// Each end-of-frame wait spreads the setup across frames: colour first, then hiding,
			// then attaching.
			yield return new WaitForEndOfFrame();
			
			// Rendering stays off for the whole spin, so the activation below happens while
			// nothing is drawn.
			ProTrailShort.OnRenderOnOff(false);
			
			yield return new WaitForEndOfFrame();
			
			// Deadline one second from now. The loop runs once per frame, so the number of spins
			// depends on frame rate: about 60 at 60 fps, about 30 at 30 fps.
			float ftime = Time.time + 1.0f;
			float fRot = 0.0f;
			// Attached at the local origin of the right weapon group, so the trail follows that
			// bone.
			objProTrailShort.transform.parent = m_WPGroup_Right;
			objProTrailShort.transform.localPosition = new Vector3(0,0,0);
			// Activated and hidden again at once; the loop keeps calling Activate every frame.
			OnProTrailshort(true);
			ProTrailShort.OnRenderOnOff(false);
			
			// Loops while time remains before ftime; Time.time moves forward between the
			// end-of-frame yields.
			while((ftime - Time.time) > 0.0f)
			{
				OnProTrailshort(true);
				
				objProTrailShort.transform.localRotation = Quaternion.Euler(0,0,fRot);
				// Adds 65 degrees about Z per frame: 0, 65, 130, 195, 260, 325, and then 390,
				// which is over 360, so it wraps to 0.
				fRot += 65.0f;
				if(fRot > 360.0f)
				{
					fRot = 0.0f;
				}
				yield return new WaitForEndOfFrame();
			}
			
			
			// Puts the trail back to an identity local transform under the weapon group after the
			// spin.
			objProTrailShort.transform.parent = m_WPGroup_Right;
			objProTrailShort.transform.localPosition = Vector3.zero;
			objProTrailShort.transform.localRotation = Quaternion.identity;
			objProTrailShort.transform.localScale = Vector3.one;
			((Xft.XWeaponTrail)ProTrailShort.GetComponent<Xft.XWeaponTrail>()).MyColor = new Color(1,1,1,0.85f);
			// Left deactivated but rendering, so the trail only draws once OnProTrailshort(true)
			// is called.
			OnProTrailshort(false);
			ProTrailShort.OnRenderOnOff(true);
		}		
	}
	
    /// <summary>
    /// Switches the trail on or off; a call made before OnProTrailPool has created the trail is
    /// ignored.
    /// </summary>
    public override void OnProTrailshort(bool bOn)
	{
		if(ProTrailShort == null)
			return;;
		if(bOn == true)
			ProTrailShort.Activate();
		else
			ProTrailShort.Deactivate();
	}
	
	public void SetEquipment()
	{
		// Female archers read keys of the form "<prefix>_<field>_<index>", using the player's enum
		// value as an int; all other players read fixed "W_<slot>_<field>" keys. Missing names
		// default to string.Empty, which the handlers treat as "no item", and missing grades and
		// zones default to 0.
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			
			// The normal-map argument is "NONE" for every slot except ARMOR and FOOT, which are
			// the only handlers that use it to load a bump texture.
			OnChangeParts(eParts.HELMET,TPlayerPrefs.GetString("hm_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("hm_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("hm_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);
			
			OnChangeParts(eParts.SHOULDER,TPlayerPrefs.GetString("sh_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("sh_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("sh_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);		
			
			// Armor and foot also read a separate saved normal-map texture name.
			OnChangeParts(eParts.ARMOR,TPlayerPrefs.GetString("pt_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),TPlayerPrefs.GetString("pt_itemnormalname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),true,
			TPlayerPrefs.GetInt("pt_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("pt_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);		
			
			OnChangeParts(eParts.WEAPON,TPlayerPrefs.GetString("wp_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("wp_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("wp_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);	
			
			OnChangeParts(eParts.NECKLARE,TPlayerPrefs.GetString("nk_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("nk_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("nk_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);	
			
			OnChangeParts(eParts.RING,TPlayerPrefs.GetString("rg_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("rg_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("rg_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);	
			
			// For the archer the SHIELD slot reads the "bow_" keys, and
			// OnChange_OtherPlayers_Parts loads the result from Parts/Shield.
			OnChangeParts(eParts.SHIELD,TPlayerPrefs.GetString("bow_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("bow_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("bow_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);
			
			OnChangeParts(eParts.WING,TPlayerPrefs.GetString("wg_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("wg_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("wg_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);
			
			// Slots load in a fixed order, and each call clears its own slot before refilling it,
			// so the order does not change the end result except for the shared grade effects of
			// WEAPON and SHIELD.
			OnChangeParts(eParts.FOOT,TPlayerPrefs.GetString("ft_itemname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),
			TPlayerPrefs.GetString("ft_itemnormalname_"+(int)DHGlobal.g_CurrentPlayerIndex,string.Empty),true,
			TPlayerPrefs.GetInt("ft_grade_"+(int)DHGlobal.g_CurrentPlayerIndex,0),TPlayerPrefs.GetInt("ft_zone_"+(int)DHGlobal.g_CurrentPlayerIndex,0),
			(int)DHGlobal.g_CurrentPlayerIndex);
		}
		else
		{
			// The last argument, the player index, is what OnChangeParts uses to choose the
			// warrior or archer handler.
			OnChangeParts(eParts.HELMET,TPlayerPrefs.GetString("W_HM_ItemName",string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("W_HM_Grade",0),TPlayerPrefs.GetInt("W_HM_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);
			
			OnChangeParts(eParts.SHOULDER,TPlayerPrefs.GetString("W_SH_ItemName",string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("W_SH_Grade",0),TPlayerPrefs.GetInt("W_SH_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);		
			
			OnChangeParts(eParts.ARMOR,TPlayerPrefs.GetString("W_PT_ItemName",string.Empty),TPlayerPrefs.GetString("W_PT_ItemNormalName",string.Empty),true,
			TPlayerPrefs.GetInt("W_PT_Grade",0),TPlayerPrefs.GetInt("W_PT_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);		
			
			OnChangeParts(eParts.WEAPON,TPlayerPrefs.GetString("W_WP_ItemName",string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("W_WP_Grade",0),TPlayerPrefs.GetInt("W_WP_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);	
			
			OnChangeParts(eParts.NECKLARE,TPlayerPrefs.GetString("W_NK_ItemName",string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("W_NK_Grade",0),TPlayerPrefs.GetInt("W_NK_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);	
			
			OnChangeParts(eParts.RING,TPlayerPrefs.GetString("W_RG_ItemName",string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("W_RG_Grade",0),TPlayerPrefs.GetInt("W_RG_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);	
			
			OnChangeParts(eParts.SHIELD,TPlayerPrefs.GetString("W_SD_ItemName",string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("W_SD_Grade",0),TPlayerPrefs.GetInt("W_SD_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);
			
			OnChangeParts(eParts.WING,TPlayerPrefs.GetString("W_WG_ItemName",string.Empty),"NONE",true,
			TPlayerPrefs.GetInt("W_WG_Grade",0),TPlayerPrefs.GetInt("W_WG_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);
			
			OnChangeParts(eParts.FOOT,TPlayerPrefs.GetString("W_FT_ItemName",string.Empty),
			TPlayerPrefs.GetString("W_FT_ItemNormalName",string.Empty),true,
			TPlayerPrefs.GetInt("W_FT_Grade",0),TPlayerPrefs.GetInt("W_FT_ZONE",0),
			(int)DHGlobal.g_CurrentPlayerIndex);	
		}
	}
	

	/// <summary>
	/// Clears one slot so that a new part can be applied. Slots with bones destroy every child of
	/// the slot transform plus the tracked m_Current* instance. ARMOR and FOOT instead put back the
	/// base textures for InPlayerType: 0 uses Parts/Body and Parts/Foot, and any other value n uses
	/// Parts/Body_n and Parts/Foot_n.
	/// </summary>
	public override void removeCurrentEqument(eParts IneParts = eParts.WEAPON, int InPlayerType = 0)
    {  
        switch (IneParts)
        {
            case eParts.HELMET:
                // A null slot transform returns from the whole method, which also skips the
                // tracked-instance cleanup below.
                if(m_Helmet == null)
                    return;
                // Every child of the slot is destroyed, not only the tracked part.
                foreach(Transform child in m_Helmet)
                if( child != null ) Destroy( child.gameObject );
				// Unity's Destroy takes effect later in the frame, so the instance is first
				// unparented to leave the slot hierarchy at once, before a new part is attached
				// there.
				if(m_CurrentHelmet != null)
				{
					m_CurrentHelmet.transform.parent = null;
					Destroy(m_CurrentHelmet.transform.gameObject);
				}                break;
				
            // If the right shoulder bone is missing nothing is cleared. If only the left one is
            // missing, the right children are destroyed but the tracked shoulder instances are
            // kept.
            case eParts.SHOULDER:
                if(m_Shoulder_Right == null)
                    return;
                foreach(Transform child in m_Shoulder_Right)
                if( child != null ) Destroy( child.gameObject );
                if(m_Shoulder_Left == null)
                    return;
                foreach(Transform child in m_Shoulder_Left)
                if( child != null ) Destroy( child.gameObject );
				if(m_CurrentShoulder_Right != null)
				{
					m_CurrentShoulder_Right.transform.parent = null;
					Destroy(m_CurrentShoulder_Right.transform.gameObject);
				}
				if(m_CurrentShoulder_Left != null)
				{
					m_CurrentShoulder_Left.transform.parent = null;
					Destroy(m_CurrentShoulder_Left.transform.gameObject);
				}
                break;
				
            // Puts back the base body textures. Example: InPlayerType 2 loads
            // "Parts/Body_2/body_0" and "Parts/Body_2/body_0_normal".
            case eParts.ARMOR:
				
				#region detail:"Warrior texure"
				Texture2D BodyTexture = null;
				Texture2D BodyNormalTexture = null;
				// Type 0 textures both the body and the pants; other types texture only m_Body.
				if(InPlayerType == 0)
				{
					BodyTexture = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
            		BodyNormalTexture = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;
					m_Body.SetTexture("_MainTex", BodyTexture);
	            	m_Body.SetTexture("_BumpMap", BodyNormalTexture);
					m_BodyPants.SetTexture("_MainTex", BodyTexture);
	            	m_BodyPants.SetTexture("_BumpMap", BodyNormalTexture);
				}
				else
				{
					BodyTexture = PNGResourceLoader.GetLoadTexture("Parts/Body_"+(int)InPlayerType+"/body_0") as Texture2D;
            		BodyNormalTexture = PNGResourceLoader.GetLoadTexture("Parts/Body_"+(int)InPlayerType+"/body_0_normal") as Texture2D;
					m_Body.SetTexture("_MainTex", BodyTexture);
	            	m_Body.SetTexture("_BumpMap", BodyNormalTexture);
				}
				#endregion
            break;
                
            // The branch depends on the global current player, not on InPlayerType.
            case eParts.WEAPON:
                // The archer's weapon is parented under the left weapon group, so that group's
                // children are cleared, but the tracked instance is still held in
                // m_CurrentWPGroup_Right.
                if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
                {
                    if(m_WPGroup_Left != null)
                    {
                        foreach(Transform child in m_WPGroup_Left)
                        if( child != null ) Destroy( child.gameObject );
						if(m_CurrentWPGroup_Right != null)
						{
							m_CurrentWPGroup_Right.transform.parent = null;
							Destroy(m_CurrentWPGroup_Right.transform.gameObject);
						}
                    }
                }
                else
                {
                    // Clearing the right group also destroys any effect objects SetEquipmentFx
                    // parented there.
                    if(m_WPGroup_Right != null)
                    {
                        foreach(Transform child in m_WPGroup_Right)
                        if( child != null ) Destroy( child.gameObject );
						if(m_CurrentWPGroup_Right != null)
						{
							m_CurrentWPGroup_Right.transform.parent = null;
							Destroy(m_CurrentWPGroup_Right.transform.gameObject);
						}
                    }                    
                }
                break;
                
            // There is no null check here, so a missing m_Shield transform makes the foreach
            // throw.
            case eParts.SHIELD:
                foreach(Transform child in m_Shield)
                if( child != null ) Destroy( child.gameObject );
				if(m_CurrentShield != null)
				{
					m_CurrentShield.transform.parent = null;
					Destroy(m_CurrentShield.transform.gameObject);
				}
            break;
            
            // Puts back the base foot textures: main ft_0 with the ft_1_normal bump map.
            case eParts.FOOT:
				#region detail:"Warrior texure"
				Texture2D FootTexture = null;
				Texture2D FootNormalTexture = null;
				if(InPlayerType == 0)
				{
				    FootTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
            		FootNormalTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;
				}
				else
				{
					FootTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot_"+(int)InPlayerType+"/ft_0") as Texture2D;
            		FootNormalTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot_"+(int)InPlayerType+"/ft_1_normal") as Texture2D;
				}
				#endregion
				
            	m_Foot.SetTexture("_MainTex", FootTexture);
            	m_Foot.SetTexture("_BumpMap", FootNormalTexture);
            break;
			
			// The wing flag is cleared even when the wing bone is missing and the method returns.
			case eParts.WING:
				m_WingWorking = false;
                if(m_Wing_Center == null)
                    return;
                foreach(Transform child in m_Wing_Center)
                if( child != null ) Destroy( child.gameObject );
				if(m_CurrentWing_Center != null)
				{
					m_CurrentWing_Center.transform.parent = null;
					Destroy(m_CurrentWing_Center.transform.gameObject);
				}
            break;
        }
	}
	
	/// <summary>
	/// Applies one part for non-archer players. Helmet, shoulder and wing are left empty for a
	/// missing name, and also when their saved W_*_Index is 0 or less, unless GetCheckState allows
	/// the current game mode. Weapon, shield, armor and foot fall back to a default item instead.
	/// </summary>
	public override void OnChange_Warrior_Parts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade,int IniZone, int player_type)
	{
		bool bworkingBase = false;
		// The slot is emptied first, so every early return below leaves the slot empty rather than
		// keeping the old part.
		removeCurrentEqument(InPart,player_type);
		
        switch(InPart)
        {
			case eParts.HELMET:
            {
                // A name counts as empty when it contains "NONE" (case-sensitive substring),
                // equals "0", or is empty. A null name throws at Contains, because the null test
                // comes last.
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
                    return;
						
				// Example: a saved W_HM_Index of 0 in a mode where GetCheckState returns false
				// leaves the helmet off even when a name is given.
				if(TPlayerPrefs.GetInt("W_HM_Index",0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode))
                    return;
                #region detail:"Change_New_helmet_equipment"
				// Prefab path is "Parts/Helmet/" plus the name, placed with an identity local
				// transform on the helmet bone.
				m_CurrentHelmet = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentHelmet.transform.parent = m_Helmet;
				m_CurrentHelmet.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentHelmet.transform.localRotation = Quaternion.identity;
            	m_CurrentHelmet.transform.localScale = Vector3.one;
            	#endregion
            }
            break;
	            
            case eParts.SHOULDER:
            {
                if(m_Shoulder_Right == null)
                    return;
                
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
                    return;
						
				if(TPlayerPrefs.GetInt("W_SH_Index",0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode))
                    return;
					
                #region detail:"Change_New_Shoulder_equipment"
				// One item name gives two prefabs: "Parts/Shoulder/<name>_R" for the right bone
				// and "<name>_L" for the left.
				m_CurrentShoulder_Right = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/"+strPartsName+"_R"),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentShoulder_Right.transform.parent = m_Shoulder_Right;
				m_CurrentShoulder_Right.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentShoulder_Right.transform.localRotation = Quaternion.identity;
            	m_CurrentShoulder_Right.transform.localScale = Vector3.one;
					
				m_CurrentShoulder_Left = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/"+strPartsName+"_L"),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentShoulder_Left.transform.parent = m_Shoulder_Left;
				m_CurrentShoulder_Left.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentShoulder_Left.transform.localRotation = Quaternion.identity;
            	m_CurrentShoulder_Left.transform.localScale = Vector3.one;
            	#endregion
            }
            break;
           	// The weapon is never left empty here. An empty name selects Parts/Weapon/wp_0, and a
           	// null instance also falls back to wp_0.
           	case eParts.WEAPON:
            {
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
                }
				
				if(bworkingBase)
				{
					m_CurrentWPGroup_Right = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/wp_0"),Vector3.zero, Quaternion.identity) as GameObject;
				}
				else
				{
					m_CurrentWPGroup_Right = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
				}
				if(m_CurrentWPGroup_Right == null)
				{
					m_CurrentWPGroup_Right = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/wp_0"),Vector3.zero, Quaternion.identity) as GameObject;
				}
                m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Right;
				m_CurrentWPGroup_Right.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
            	m_CurrentWPGroup_Right.transform.localScale = Vector3.one;		
				
				// Grade effects go on the right weapon group; only grade 4 changes anything.
				SetEquipmentFx(eParts.WEAPON, m_WPGroup_Right, IniGrade,IniZone);
            break;
			}
			
			// An empty name selects the default: Shield_0 for player_type 0, and otherwise bow_0
			// from the Weapon folder.
			case eParts.SHIELD:
            {
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
                }
				// player_type 0 loads shields from Parts/Shield; any other type loads the item
				// from Parts/Weapon.
				if(player_type == 0)
                {
					if(bworkingBase)
						m_CurrentShield = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/Shield_0"),Vector3.zero, Quaternion.identity) as GameObject;
					else
						m_CurrentShield = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
				}
				else
				{
					Debug.Log("strPartsName>>>" + strPartsName);
					if(bworkingBase)
						m_CurrentShield = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/bow_0"),Vector3.zero, Quaternion.identity) as GameObject;
					else
						m_CurrentShield = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
				}
				
                m_CurrentShield.transform.parent = m_Shield;
				m_CurrentShield.transform.localPosition = new Vector3(0,0,0);
				
				// Names shield_90 to shield_97 get a 30 degree turn about Y; every other shield
				// keeps the identity local rotation.
				if(strPartsName == "shield_90" || strPartsName == "shield_90" || strPartsName == "shield_91" ||
				strPartsName == "shield_92" || strPartsName == "shield_93" || strPartsName == "shield_94" ||
				strPartsName == "shield_95" || strPartsName == "shield_96" || strPartsName == "shield_97")
				{
					m_CurrentShield.transform.localRotation = Quaternion.Euler(0.0f,30.0f,0.0f);
				}
				else
				{
					m_CurrentShield.transform.localRotation = Quaternion.identity;
				}
            	m_CurrentShield.transform.localScale = Vector3.one;		
				
				SetEquipmentFx(eParts.SHIELD, m_Shield, IniGrade,IniZone);
            }
            break;
	        
		    // Armor is textures only: the name and the normal name are texture paths under
		    // Parts/Body, set on both the body and the pants.
		    case eParts.ARMOR:
            {
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
                }
				Texture2D texMainTex = null;
				Texture2D texNormal = null;
				if(bworkingBase)
				{
					texMainTex = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D; 
                    texNormal = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D; 
				}
				else
				{
					// The main and bump textures come from two separate saved names; the "NONE"
					// default for the normal name would resolve to Parts/Body/NONE.
					texMainTex = PNGResourceLoader.GetLoadTexture("Parts/Body/"+strPartsName) as Texture2D;
                    texNormal = PNGResourceLoader.GetLoadTexture("Parts/Body/"+strNormalName) as Texture2D;
				}
                m_Body.SetTexture("_MainTex", texMainTex);
                m_Body.SetTexture("_BumpMap", texNormal);
				m_BodyPants.SetTexture("_MainTex", texMainTex);
               	m_BodyPants.SetTexture("_BumpMap", texNormal);
		    }
		    break;
	        
		    // Foot works like armor but on m_Foot only, with ft_0 and ft_1_normal as the defaults.
		    case eParts.FOOT:
            {
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
                }
                Texture2D tex = null;
                Texture2D texNormal = null;
                if(bworkingBase)
                {
                    tex = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
                    texNormal = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;
                }
                else
                {
                    tex = PNGResourceLoader.GetLoadTexture("Parts/Foot/"+strPartsName) as Texture2D;
                    texNormal = PNGResourceLoader.GetLoadTexture("Parts/Foot/"+strNormalName) as Texture2D;
                }
                m_Foot.SetTexture("_MainTex", tex);
                m_Foot.SetTexture("_BumpMap", texNormal);
		    }
		    break;
		    // Wing is skipped for empty names and for any name containing "ft_0", as well as by
		    // the index and mode test below.
		    case eParts.WING:
            {
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
                    return;
					
				if(strPartsName.Contains("ft_0")) return;
						
				if(TPlayerPrefs.GetInt("W_WG_Index",0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode))
                    return;
                #region detail:"Change_New_Wing_equipment"
				m_CurrentWing_Center = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Wing/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentWing_Center.transform.parent = m_Wing_Center;
				m_CurrentWing_Center.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentWing_Center.transform.localRotation = Quaternion.identity;
            	m_CurrentWing_Center.transform.localScale = Vector3.one;
				// m_WingWorking becomes true only once a wing has actually been spawned.
				m_WingWorking = true;
            	#endregion
            }
            break;
        }
		
	}
	
	/// <summary>
	/// Applies one part for female archers. Folders get the current player index as a suffix, such
	/// as "Parts/Helmet_n/&lt;name&gt;" for index n, and saved index keys follow the pattern
	/// "hm_index_&lt;n&gt;". The wing and the weapon and shield prefabs use unsuffixed folders.
	/// </summary>
	public override void OnChange_OtherPlayers_Parts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade,int IniZone, int player_type)
	{
		// The folder suffix and key index come from the global current player, not from
		// player_type.
		int iCurrentIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		bool bworkingBase = false;
		// Removal runs with type 0, so ARMOR and FOOT are first reset to Parts/Body and Parts/Foot
		// (body and pants) before the suffixed textures below replace m_Body and m_Foot.
		removeCurrentEqument(InPart,0);
		
		Debug.Log("InPart>>>>>>>>>>>>>>>>>>>>>>>>>" + InPart + "strPartsName:" + strPartsName + ":player_type:" + player_type);
		
        switch(InPart)
        {
            case eParts.HELMET:
            {
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
                    return;
				// Same empty-name rule and index-or-mode test as the warrior helmet, but it reads
				// hm_index_<n>.
				if(TPlayerPrefs.GetInt("hm_index_"+iCurrentIndex,0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode))
                    return;
                #region detail:"Change_New_helmet_equipment"
				// Example: index 1 with name "hm_5" loads "Parts/Helmet_1/hm_5".
				m_CurrentHelmet = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet_"+iCurrentIndex+"/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentHelmet.transform.parent = m_Helmet;
				m_CurrentHelmet.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentHelmet.transform.localRotation = Quaternion.identity;
            	m_CurrentHelmet.transform.localScale = Vector3.one;
            	#endregion
            }
            break;
	            
            case eParts.SHOULDER:
            {
                if(m_Shoulder_Right == null)
                    return;
				
				
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
                    return;
				if(TPlayerPrefs.GetInt("sh_index_"+iCurrentIndex,0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode))
                    return;
					
                #region detail:"Change_New_Shoulder_equipment"
				Debug.Log("iCurrentIndex:" + iCurrentIndex + "strPartsName:" + strPartsName);
				m_CurrentShoulder_Right = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder_"+iCurrentIndex+"/"+strPartsName+"_R"),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentShoulder_Right.transform.parent = m_Shoulder_Right;
				m_CurrentShoulder_Right.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentShoulder_Right.transform.localRotation = Quaternion.identity;
            	m_CurrentShoulder_Right.transform.localScale = Vector3.one;
					
				m_CurrentShoulder_Left = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder_"+iCurrentIndex+"/"+strPartsName+"_L"),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentShoulder_Left.transform.parent = m_Shoulder_Left;
				m_CurrentShoulder_Left.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentShoulder_Left.transform.localRotation = Quaternion.identity;
            	m_CurrentShoulder_Left.transform.localScale = Vector3.one;
            	#endregion
            }
            break;
           	// Unlike the warrior version, a default weapon is never spawned here: an empty name,
           	// or a saved wp_index_<n> of 0 or less (with no game-mode exception), leaves the slot
           	// empty after removal.
           	case eParts.WEAPON:
            {
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
                }
				
				if(TPlayerPrefs.GetInt("wp_index_"+iCurrentIndex,0) <= 0)
				{
					bworkingBase = true;
				}
                
                // player_type 1 attaches the weapon under the left weapon group; every other type
                // uses the right group.
                if(player_type == 1)
                {
					if(!bworkingBase)
					{
						m_CurrentWPGroup_Right = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
	                	m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Left;
						m_CurrentWPGroup_Right.transform.localPosition = new Vector3(0,0,0);
		            	m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
		            	m_CurrentWPGroup_Right.transform.localScale = Vector3.one;		
						
						// The effects are still rooted on the right weapon group even though this
						// weapon sits under the left one.
						SetEquipmentFx(eParts.WEAPON, m_WPGroup_Right, IniGrade,IniZone);
					}
                }
                else
                {
					if(!bworkingBase)
					{
						m_CurrentWPGroup_Right = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
		                m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Right;
						m_CurrentWPGroup_Right.transform.localPosition = new Vector3(0,0,0);
		            	m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
		            	m_CurrentWPGroup_Right.transform.localScale = Vector3.one;		
						
						SetEquipmentFx(eParts.WEAPON, m_WPGroup_Right, IniGrade,IniZone);
					}
                }
            break;
			}
			
			// An empty name loads Parts/Shield/bow_0, and a real name loads from Parts/Shield; no
			// rotation is applied for any name here.
			case eParts.SHIELD:
            {
				if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
                }
				
				if(bworkingBase)
					m_CurrentShield = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/bow_0"),Vector3.zero, Quaternion.identity) as GameObject;
				else
					m_CurrentShield = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
				
				
                m_CurrentShield.transform.parent = m_Shield;
				m_CurrentShield.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentShield.transform.localRotation = Quaternion.identity;
            	m_CurrentShield.transform.localScale = Vector3.one;		
				
				SetEquipmentFx(eParts.SHIELD, m_Shield, IniGrade,IniZone);
            }
            break;
	        
		    // Only m_Body gets the archer armor textures; the pants keep the type-0 textures put
		    // on by the removal above.
		    case eParts.ARMOR:
            {
				Debug.Log("strPartsName>>>>>>>>>" + strPartsName);
				
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
				}
				
				Texture2D texMainTex = null;
				Texture2D texNormal = null;
				Debug.Log("bworkingBase>>>>>>>>XXXXX>>>>>>>>>>" + bworkingBase + "iCurrentIndex:" + iCurrentIndex + "strPartsName:" + strPartsName);
				if(bworkingBase)
				{
					texMainTex = PNGResourceLoader.GetLoadTexture("Parts/Body_"+iCurrentIndex+"/body_0") as Texture2D; 
                    texNormal = PNGResourceLoader.GetLoadTexture("Parts/Body_"+iCurrentIndex+"/body_0_normal") as Texture2D; 
				}
				else
				{
					texMainTex = PNGResourceLoader.GetLoadTexture("Parts/Body_"+iCurrentIndex+"/"+strPartsName) as Texture2D;
                    texNormal =PNGResourceLoader.GetLoadTexture("Parts/Body_"+iCurrentIndex+"/"+strNormalName) as Texture2D;
				}
                // Example: index 1 with names "pt_3" and "pt_3_n" sets "Parts/Body_1/pt_3" as the
                // main texture and "Parts/Body_1/pt_3_n" as the bump map.
                m_Body.SetTexture("_MainTex", texMainTex);
                m_Body.SetTexture("_BumpMap", texNormal);
		    }
		    break;
	        
		    case eParts.FOOT:
            {
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
				{
					bworkingBase = true;
				}
                else
                {
					bworkingBase = false;
                }
                Texture2D tex = null;
                Texture2D texNormal = null;
                if(bworkingBase)
				{
                    tex = PNGResourceLoader.GetLoadTexture("Parts/Foot_" + iCurrentIndex + "/ft_0") as Texture2D;
                    texNormal = PNGResourceLoader.GetLoadTexture("Parts/Foot_"+iCurrentIndex+"/ft_1_normal") as Texture2D;
				}
				else
				{
                    tex =PNGResourceLoader.GetLoadTexture("Parts/Foot_"+iCurrentIndex+"/"+strPartsName) as Texture2D;
                    texNormal =PNGResourceLoader.GetLoadTexture("Parts/Foot_"+iCurrentIndex+"/"+strNormalName) as Texture2D;
				}
                m_Foot.SetTexture("_MainTex", tex);
                m_Foot.SetTexture("_BumpMap", texNormal);
		    }
		    break;
		    
			// Wing loads from the shared Parts/Wing folder. Unlike the warrior path, names
			// containing "ft_0" are not filtered out.
			case eParts.WING:
            {
                if(strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName) == true)
                    return;
						
				if(TPlayerPrefs.GetInt("wg_index_"+iCurrentIndex,0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode))
                    return;
                #region detail:"Change_New_Wing_equipment"
				m_CurrentWing_Center = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Parts/Wing/"+strPartsName),Vector3.zero, Quaternion.identity) as GameObject;
                m_CurrentWing_Center.transform.parent = m_Wing_Center;
				m_CurrentWing_Center.transform.localPosition = new Vector3(0,0,0);
            	m_CurrentWing_Center.transform.localRotation = Quaternion.identity;
            	m_CurrentWing_Center.transform.localScale = Vector3.one;
				m_WingWorking = true;
            	#endregion
            }
            break;
        }
		
	}
	
	/// <summary>
	/// Routes by player type: FEMALE_ARCHER goes to the archer handler, and WARRIOR and any other
	/// value go to the warrior handler.
	/// </summary>
	public override void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade,int IniZone, int player_type)
	{
		switch((PLAYER)player_type)
		{
			case PLAYER.FEMALE_ARCHER:			OnChange_OtherPlayers_Parts(InPart, strPartsName, strNormalName, bInventory, IniGrade, IniZone, player_type); break;
			case PLAYER.WARRIOR:				OnChange_Warrior_Parts(InPart, strPartsName, strNormalName, bInventory, IniGrade, IniZone, player_type); break;
			default:				OnChange_Warrior_Parts(InPart, strPartsName, strNormalName, bInventory, IniGrade, IniZone, player_type); break;
		}
	}
	
	/// <summary>
	/// Adds grade effects to a weapon or shield root. Grades other than 4 return without touching
	/// the existing effects. Grade 4 destroys the current three effects, then picks prefabs by
	/// zone: 0–1 cloud; 2 blood; 3 electric; 4 cloud and blood; 5–8 cloud and electric; 9, 10 and
	/// any other value, including negatives, all three.
	/// </summary>
	void SetEquipmentFx(eParts InPart, Transform Root, int IniGrade,int IniZone)
	{
		// The early destroy only happens on grade 4, so a lower-grade item leaves effects from an
		// earlier grade-4 item in place.
		if(IniGrade == 4)
		{
			if(m_FX1 != null)
			{
				Destroy(m_FX1);m_FX1 = null;
			}
			if(m_FX2 != null)
			{
				Destroy(m_FX2);m_FX2 = null;
			}
			if(m_FX3 != null)
			{
				Destroy(m_FX3);m_FX3 = null;
			}
			
			bool bBlood = false;
			// bBlood records that a BloodFlow effect was spawned; it shifts only m_FX1 on weapons.
			switch(IniZone)
			{
				case 0:
				case 1:
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                break;
					
				case 2:
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity) as GameObject;
					bBlood = true;
                break;
					
				case 3:
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                break;
					
				// In zone 4 the blood effect is m_FX1 and the cloud is m_FX2, the reverse of the
				// slots used in zone 2.
				case 4:
                    m_FX2 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity) as GameObject;
					bBlood = true;
                break;
					
				case 5:
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                    m_FX2 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                break;
					
				case 6:
				case 7:
				case 8:
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                    m_FX2 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                break;
					
				// Here the blood effect is m_FX3, but bBlood is still true, so the cloud in m_FX1
				// gets the -1.0 weapon offset.
				case 9:
				case 10:
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                    m_FX2 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                    m_FX3 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity) as GameObject;
					bBlood = true;
                break;
					
				default:
                    m_FX1 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                    m_FX2 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity) as GameObject;
                    m_FX3 = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity) as GameObject;
					bBlood = true;
				break;
			}
			
			// Effects are parented to Root, so they move with that slot and are destroyed when
			// removeCurrentEqument clears its children.
			if(m_FX1 != null)
			{
                m_FX1.transform.parent = Root;
                if(InPart == eParts.WEAPON)
                {
					// Weapon offset along local Y: -1.0 when any blood effect exists, otherwise
					// -0.55. Shields keep the origin.
					if(bBlood)
						m_FX1.transform.localPosition = new Vector3(0,-1.0f,0);
					else
						m_FX1.transform.localPosition = new Vector3(0,-0.55f,0);
                    m_FX1.transform.localRotation = Quaternion.Euler(90.0f,0,0);
                }
                else
                {
                    m_FX1.transform.localPosition = Vector3.zero;
                }
				// This rotation applies to every part, so both the weapon and the shield end up
				// with 90 degrees about X.
				m_FX1.transform.localRotation = Quaternion.Euler(90.0f,0,0);
            	m_FX1.transform.localScale = Vector3.one;		
			}
			
			
			// The second and third effects sit at -0.45 on weapons and at the origin on shields.
			if(m_FX2 != null)
			{
                m_FX2.transform.parent = Root;
                if(InPart == eParts.WEAPON)
                {
                    m_FX2.transform.localPosition = new Vector3(0,-0.45f,0);
                    m_FX2.transform.localRotation = Quaternion.Euler(90.0f,0,0);
                }
                else
                {
                    m_FX2.transform.localPosition = Vector3.zero;
                }
				m_FX2.transform.localRotation = Quaternion.Euler(90.0f,0,0);
            	m_FX2.transform.localScale = Vector3.one;		
			}
			
			// m_FX3 exists only in zones 9, 10 and the default case, always as the blood effect.
			if(m_FX3 != null)
			{
                m_FX3.transform.parent = Root;
                if(InPart == eParts.WEAPON)
                {
                    m_FX3.transform.localPosition = new Vector3(0,-0.45f,0);
                    m_FX3.transform.localRotation = Quaternion.Euler(90.0f,0,0);
                }
                else
                {
                    m_FX3.transform.localPosition = Vector3.zero;
                }
				m_FX3.transform.localRotation = Quaternion.Euler(90.0f,0,0);
            	m_FX3.transform.localScale = Vector3.one;		
			}
		}
	}
}
