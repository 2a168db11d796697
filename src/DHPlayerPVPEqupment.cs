/*
 * Changes the visible equipment on a player model for PVP: it mounts part prefabs under fixed
 * mount transforms, swaps body and foot textures, and adds glow effects for high-grade weapons and
 * shields. OnChangeParts sends each request to one of two paths by player type. Each path first
 * calls removeCurrentEqument for that part and then loads the new part by building a resource path
 * from its name. SetEquipmentFx keeps its effect objects in three fields shared by the weapon and
 * shield slots, so a grade 4 call for either slot destroys whatever the previous call made.
 * Initialize starts OnProTrailPool, which creates the weapon trail and runs it for about a second
 * before the trail is used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

/// <summary>
/// Equipment handler used for PVP characters; the mount transforms, materials and current-part
/// fields it writes come from DHPlayerEquipBase.
/// </summary>
public class DHPlayerPVPEqupment : DHPlayerEquipBase 
{
    /// <summary>
    /// Weapon trail under the right weapon mount; when it is still null at warm-up time,
    /// OnProTrailPool creates it from a prefab, and when it is already set the warm-up is skipped.
    /// </summary>
    public Xft.XWeaponTrail ProTrailShort;
    /// <summary>
    /// Effect instances made by SetEquipmentFx; each is destroyed and cleared at the start of the
    /// next grade 4 call for either the weapon or the shield.
    /// </summary>
    private GameObject m_FX1;
    private GameObject m_FX2;
    private GameObject m_FX3;
    //--------------------------------------------------------------------
    // 설명: 생성함수
    //--------------------------------------------------------------------
    public DHPlayerPVPEqupment()
    {
    }

    //--------------------------------------------------------------------
    // 설명: 초기화
    //--------------------------------------------------------------------
    public override void Initialize()
    {
        // The wing flag is cleared before the clone check, so clones reset it too.
        m_WingWorking = false;
        // Clones stop here and get neither collider notifications nor a trail.
        if (thisIsClone)
            return;
        // In the menu scene the character only needs to be shown, so both hand colliders are
        // switched off and no trail is made.
        if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == true)
        {
            DHNotificationCenter.instance.PostNotification("OnRightHandCollider", false);
            DHNotificationCenter.instance.PostNotification("OnLeftHandCollider", false);

        }else{
            // Started by name, so StopCoroutine("OnProTrailPool") can cancel the warm-up.
            StartCoroutine("OnProTrailPool");
        }
    }

    //--------------------------------------------------------------------
    // 설명: 주무기 미리 생성 
    //--------------------------------------------------------------------
    IEnumerator OnProTrailPool() 
    {
        // Waits until the end of the frame, so the trail is created after Initialize has returned.
        yield return new WaitForEndOfFrame();
        if (ProTrailShort == null)
        {
            // The loaded prefab is cast straight to GameObject, so a missing prefab fails here.
            GameObject objProTrailShort = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/X_WeaponTrail"), Vector3.zero, Quaternion.identity);
            ProTrailShort = objProTrailShort.GetComponent<Xft.XWeaponTrail>();
            // Alpha 0 keeps the trail invisible during the warm-up.
            ProTrailShort.GetComponent<Xft.XWeaponTrail>().MyColor = new Color(1, 1, 1, 0.0f);
            yield return new WaitForEndOfFrame();
            // Rendering is also switched off, and each wait lets one frame run in that state.
            ProTrailShort.OnRenderOnOff(false);
            yield return new WaitForEndOfFrame();

            // The warm-up runs for one second of game time from this point.
            float ftime = Time.time + 1.0f;
            float fRot = 0.0f;
            // The trail is put under the right weapon mount at its origin so the warm-up runs in
            // its final place.
            objProTrailShort.transform.parent = m_WPGroup_Right;
            objProTrailShort.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            OnProTrailshort(true);
            ProTrailShort.OnRenderOnOff(false);
            // Each frame keeps the trail active and turns it a further 65 degrees about Z; fRot
            // goes 0, 65, 130, 195, 260, 325, then 390 is over 360 and resets to 0, so exactly 360
            // never occurs.
            while ((ftime - Time.time) > 0.0f)
            {
                OnProTrailshort(true);
                objProTrailShort.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, fRot);
                fRot = fRot + 65.0f;
                if (fRot > 360.0f)
                {
                    fRot = 0.0f;
                }
                yield return new WaitForEndOfFrame();

            }


            // After the warm-up the transform is reset to the mount's origin, the colour gets
            // alpha 0.85, the trail is deactivated until a swing turns it on, and rendering is
            // turned back on.
            objProTrailShort.transform.parent = m_WPGroup_Right;
            objProTrailShort.transform.localPosition = Vector3.zero;
            objProTrailShort.transform.localRotation = Quaternion.identity;
            objProTrailShort.transform.localScale = Vector3.one;
            ProTrailShort.GetComponent<Xft.XWeaponTrail>().MyColor = new Color(1, 1, 1, 0.85f);
            OnProTrailshort(false);
            ProTrailShort.OnRenderOnOff(true);
        }
    }

    //--------------------------------------------------------------------
    // 설명: 주무기 잔상 
    //--------------------------------------------------------------------
    public override void OnProTrailshort(bool bOn) 
    {
        // Before OnProTrailPool has made the trail, calls here do nothing.
        if (ProTrailShort == null)
            return;

        if (bOn) {
            ProTrailShort.Activate();
        } else {
            ProTrailShort.Deactivate();
        }
    }

    //--------------------------------------------------------------------
    // 설명: 아이템 장착
    //--------------------------------------------------------------------
    public override void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone, int player_type) 
    {
        // FEMALE_ARCHER uses the other-players path; WARRIOR and every other value, including
        // unknown integers, use the warrior path.
        switch ((PLAYER)player_type)
        {
            case PLAYER.FEMALE_ARCHER:
                OnChange_OtherPlayers_Parts(InPart, strPartsName, strNormalName, bInventory, IniGrade, IniZone, player_type);
                break;
            case PLAYER.WARRIOR:
                OnChange_Warrior_Parts(InPart, strPartsName, strNormalName, bInventory, IniGrade, IniZone, player_type);
                break;
            default:
                OnChange_Warrior_Parts(InPart, strPartsName, strNormalName, bInventory, IniGrade, IniZone, player_type);
                break;
        }
    }
	
	//--------------------------------------------------------------------
	// 설명: 아이템 장착
	//--------------------------------------------------------------------
	public override void OnChange_Warrior_Parts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone, int player_type) {
		bool bIsNone = false;

		// The old part is removed first, with player_type passed on; for ARMOR and FOOT this first
		// loads the default textures, which the switch below then replaces.
		removeCurrentEqument(InPart, player_type);
		switch (InPart) {
		case eParts.HELMET: {
				// The name is "none" when it contains NONE, equals "0" or is empty; because
				// Contains runs first, a null name throws before IsNullOrEmpty is reached.
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					// No default helmet exists, so a "none" name leaves the slot empty after the
					// removal above.
					return;
				}
				m_CurrentHelmet = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet/" + strPartsName), Vector3.zero, Quaternion.identity);
				m_CurrentHelmet.transform.parent = m_Helmet;
				m_CurrentHelmet.transform.localPosition = Vector3.zero;
				m_CurrentHelmet.transform.localRotation = Quaternion.identity;
				m_CurrentHelmet.transform.localScale = Vector3.one;
				if (bInventory) 
				{
				}
				}
			break;
		case eParts.SHOULDER: {
				// Only the right mount is checked here; the left instance is parented to
				// m_Shoulder_Left without a check.
				if (m_Shoulder_Right == null) {
					return;
				}
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					return;
				}
				// One name loads two prefabs with side suffixes, for example "abc" loads
				// Parts/Shoulder/abc_R and Parts/Shoulder/abc_L.
				m_CurrentShoulder_Right = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_R"), Vector3.zero, Quaternion.identity);
				m_CurrentShoulder_Right.transform.parent = m_Shoulder_Right;
				m_CurrentShoulder_Right.transform.localPosition = Vector3.zero;
				m_CurrentShoulder_Right.transform.localRotation = Quaternion.identity;
				m_CurrentShoulder_Right.transform.localScale = Vector3.one;
				m_CurrentShoulder_Left = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_L"), Vector3.zero, Quaternion.identity);
				m_CurrentShoulder_Left.transform.parent = m_Shoulder_Left;
				m_CurrentShoulder_Left.transform.localPosition = Vector3.zero;
				m_CurrentShoulder_Left.transform.localRotation = Quaternion.identity;
				m_CurrentShoulder_Left.transform.localScale = Vector3.one;
				if (bInventory) 
				{
				}
				}
			break;
		
		case eParts.WEAPON: {	
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				} 
				else 
				{
					bIsNone = false;
				}
				
				if (bIsNone) 
				{
					// A "none" weapon still mounts the WP_0 prefab, so this path always leaves a
					// weapon object in the slot.
					m_CurrentWPGroup_Right = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/WP_0"), Vector3.zero, Quaternion.identity);
				}
				else
				{
					m_CurrentWPGroup_Right = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/" + strPartsName), Vector3.zero, Quaternion.identity);
				}
				m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Right;
                m_CurrentWPGroup_Right.transform.localPosition = Vector3.zero;
				m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
				m_CurrentWPGroup_Right.transform.localScale = Vector3.one;

                    // Effects are parented to the mount rather than the weapon instance, so the
                    // next weapon removal destroys them along with every other child of
                    // m_WPGroup_Right.
                    SetEquipmentFx(eParts.WEAPON, m_WPGroup_Right, IniGrade, IniZone);


				if (bInventory) 
				{
				}

				}
			break;
		case eParts.SHIELD: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				} else {
					bIsNone = false;
				}
				
				if (bIsNone) 
				{
					// A "none" shield mounts the Shield_0 prefab, so the slot is never left empty
					// here.
					m_CurrentShield = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/Shield_0"), Vector3.zero, Quaternion.identity);
				} 
				else 
				{
					m_CurrentShield = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/" + strPartsName), Vector3.zero, Quaternion.identity);
				}
				m_CurrentShield.transform.parent = m_Shield;
                m_CurrentShield.transform.localPosition = Vector3.zero;


				// Names shield_90 through shield_97 are turned 30 degrees about local Y; every
				// other name, including the default, keeps the identity rotation.
				if (strPartsName == "shield_90" || strPartsName == "shield_90" ||
					strPartsName == "shield_91" || strPartsName == "shield_92" ||
					strPartsName == "shield_93" || strPartsName == "shield_94" ||
					strPartsName == "shield_95" || strPartsName == "shield_96" || 
					strPartsName == "shield_97"
					) 
				{
					m_CurrentShield.transform.localRotation = Quaternion.Euler(0.0f, 30.0f, 0.0f);
				} 
				else 
				{
					m_CurrentShield.transform.localRotation = Quaternion.identity;	
				}

				m_CurrentShield.transform.localScale = Vector3.one;
                SetEquipmentFx(eParts.SHIELD, m_Shield, IniGrade, IniZone);
				}
			break;
		case eParts.ARMOR: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				} else {
					bIsNone = false;
				}
				
				// Armor is a texture swap on existing materials, not a mounted prefab.
				Texture2D InTexture = null;
				Texture2D InTexture_normal = null;
				if (bIsNone) 
				{
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;	
				} 
				else 
				{
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strPartsName) as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strNormalName) as Texture2D;	
				}
				
				// The same main and normal textures go on both the body and the pants materials.
				m_Body.SetTexture("_MainTex", InTexture);
				m_Body.SetTexture("_BumpMap", InTexture_normal);
				
				m_BodyPants.SetTexture("_MainTex", InTexture);
				m_BodyPants.SetTexture("_BumpMap", InTexture_normal);
				}
			break;
		case eParts.FOOT: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				} else {
					bIsNone = false;
				}
				
				
				Texture2D InTexture = null;
				Texture2D InTexture_normal = null;
			
				// OnChangeParts never sends FEMALE_ARCHER here, so this branch only applies to
				// direct callers.
				if (player_type == (int)PLAYER.FEMALE_ARCHER) 
				{
					if (bIsNone) 
					{
						InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + "hunter_boots_1") as Texture2D;
						InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + "hunter_boots_1_normal") as Texture2D;				
					} 
					else 
					{
						InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strPartsName) as Texture2D;
						InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strNormalName) as Texture2D;	
					}
				}
				else 
				{
					if (bIsNone) 
					{
						// The default foot uses ft_0 for the main texture and ft_1_normal for the
						// normal map.
						InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
						InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + "ft_1_normal") as Texture2D;	
					} 
					else 
					{
						InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strPartsName) as Texture2D;
						InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strNormalName) as Texture2D;	
					}
				}


				// Unlike the other-players path, m_Foot is used without a null check.
				m_Foot.SetTexture("_MainTex", InTexture);
				m_Foot.SetTexture("_BumpMap", InTexture_normal);
				
				}
			break;

		case eParts.WING: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					return;
				}
				m_CurrentWing_Center = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Wing/" + strPartsName), Vector3.zero, Quaternion.identity);
				m_CurrentWing_Center.transform.parent = m_Wing_Center;
				m_CurrentWing_Center.transform.localPosition = Vector3.zero;
				m_CurrentWing_Center.transform.localRotation = Quaternion.identity;
				m_CurrentWing_Center.transform.localScale = Vector3.one;
				// The flag is set only after the wing has been mounted; removal clears it again.
				m_WingWorking = true;
				}
			break;
		}


	}
	
	//--------------------------------------------------------------------
	// 설명: 아이템 장착
	//--------------------------------------------------------------------
	public override void OnChange_OtherPlayers_Parts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone, int player_type) 
	{
                

		// The skin index is the integer value of the global current player, used in folder names:
		// with index 1, helmet X loads from Parts/Helmet_1/X.
		int changeskinIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		bool bIsNone = false;

		// Removal always uses type 0 here, so ARMOR and FOOT first get the base-folder defaults
		// before the skin-folder textures replace them.
		removeCurrentEqument(InPart, 0);
        Debug.Log("InPart>>>>>>>>>>>>>>>>>>>>>>>>>"+InPart+"strPartsName:"+strPartsName+":player_type:"+player_type);
		switch (InPart) {
		case eParts.HELMET: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					return;
				}
				// The helmet is shown only when the stored hm_index for this skin is positive (a
				// missing key reads as 0) or GetCheckState accepts the current game mode;
				// otherwise the slot stays empty.
				if (TPlayerPrefs.GetInt("hm_index_" + changeskinIndex, 0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode)) 
				{
					return;
				}
				m_CurrentHelmet = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet_" + changeskinIndex + "/" + strPartsName), Vector3.zero, Quaternion.identity);
				m_CurrentHelmet.transform.parent = m_Helmet;
				m_CurrentHelmet.transform.localPosition = Vector3.zero;
				m_CurrentHelmet.transform.localRotation = Quaternion.identity;
				m_CurrentHelmet.transform.localScale = Vector3.one;
				if (bInventory) 
				{
				}
				}
			break;
		case eParts.SHOULDER: {
				if (m_Shoulder_Right == null) {
					return;
				}
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					return;
				}
				// Same rule as the helmet, using the sh_index key for this skin.
				if (TPlayerPrefs.GetInt("sh_index_" + changeskinIndex, 0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode)) {
					return;
				}
				m_CurrentShoulder_Right = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder_" + changeskinIndex + "/" + strPartsName + "_R"), Vector3.zero, Quaternion.identity);
				m_CurrentShoulder_Right.transform.parent = m_Shoulder_Right;
				m_CurrentShoulder_Right.transform.localPosition = Vector3.zero;
				m_CurrentShoulder_Right.transform.localRotation = Quaternion.identity;
				m_CurrentShoulder_Right.transform.localScale = Vector3.one;
				m_CurrentShoulder_Left = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder_" + changeskinIndex + "/" + strPartsName + "_L"), Vector3.zero, Quaternion.identity);
				m_CurrentShoulder_Left.transform.parent = m_Shoulder_Left;
				m_CurrentShoulder_Left.transform.localPosition = Vector3.zero;
				m_CurrentShoulder_Left.transform.localRotation = Quaternion.identity;
				m_CurrentShoulder_Left.transform.localScale = Vector3.one;
				if (bInventory) 
				{
				}
				}
			break;
		case eParts.WEAPON: {	
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				}
				else
				{
					bIsNone = false;
				}
				// A weapon pref of 0 or less forces "none" whatever the game mode, since
				// GetCheckState is not consulted for weapons.
				if (TPlayerPrefs.GetInt("wp_index_" + changeskinIndex, 0) <= 0) {
					bIsNone = true;
				}
				
				// On this path "none" mounts nothing, unlike the WP_0 default on the warrior path.
				if (player_type == (int)PLAYER.FEMALE_ARCHER) 
				{
					if (bIsNone == false) 
					{
						m_CurrentWPGroup_Right = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/" + strPartsName), Vector3.zero, Quaternion.identity);
						// The archer's weapon goes on the left mount but is still tracked in
						// m_CurrentWPGroup_Right, while its effects are placed on the right mount.
						m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Left;
						m_CurrentWPGroup_Right.transform.localPosition = Vector3.zero;
						m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
						m_CurrentWPGroup_Right.transform.localScale = Vector3.one;
                        SetEquipmentFx(eParts.WEAPON, m_WPGroup_Right, IniGrade, IniZone);
					}
				}
				else 
				{
					if (bIsNone == false) 
					{
						m_CurrentWPGroup_Right = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/" + strPartsName), Vector3.zero, Quaternion.identity);
						m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Right;
						m_CurrentWPGroup_Right.transform.localPosition = Vector3.zero;
						m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
						m_CurrentWPGroup_Right.transform.localScale = Vector3.one;
						SetEquipmentFx(eParts.WEAPON, m_WPGroup_Right, IniGrade, IniZone);
					}
				}
				if (bInventory) 
				{
				}
				}
			break;
		case eParts.SHIELD: {
                Debug.Log("strPartsName>>>>>>>>>>>>>>>>>>" + strPartsName);
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				} else {
					bIsNone = false;
				}
				if(bIsNone) 
				{
					// A "none" shield mounts bow_0, and no pref or game-mode check applies to this
					// slot.
					m_CurrentShield = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/bow_0"), Vector3.zero, Quaternion.identity);
				} 
				else 
				{
					m_CurrentShield = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/" + strPartsName), Vector3.zero, Quaternion.identity);
				}
				m_CurrentShield.transform.parent = m_Shield;
				m_CurrentShield.transform.localPosition = Vector3.zero;
				m_CurrentShield.transform.localRotation = Quaternion.identity;
				m_CurrentShield.transform.localScale = Vector3.one;
                SetEquipmentFx(eParts.SHIELD, m_Shield, IniGrade, IniZone);
				}
			break;
		

		
		case eParts.ARMOR: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				} else {
					bIsNone = false;
				}
				
				Texture2D InTexture = null;
				Texture2D InTexture_normal = null;
				if (bIsNone) 
				{
					// Body textures come from the skin folder, for example Parts/Body_1/body_0 for
					// skin 1; only the body material changes, not the pants.
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Body_" + changeskinIndex + "/" + "body_0") as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Body_" + changeskinIndex + "/" + "body_0_normal") as Texture2D;	
				} 
				else 
				{
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Body_" + changeskinIndex + "/" + strPartsName) as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Body_" + changeskinIndex + "/" + strNormalName) as Texture2D;
				}
				m_Body.SetTexture("_MainTex", InTexture);
				m_Body.SetTexture("_BumpMap", InTexture_normal);
				}
			break;
		case eParts.FOOT: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					bIsNone = true;
				} else {
					bIsNone = false;
				}
				
				
				Texture2D InTexture = null;
				Texture2D InTexture_normal = null;
				if (bIsNone) {
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot_" + changeskinIndex + "/" + "ft_0") as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot_" + changeskinIndex + "/" + "ft_1_normal") as Texture2D;	
				} else {
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot_" + changeskinIndex + "/" + strPartsName) as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot_" + changeskinIndex + "/" + strNormalName) as Texture2D;
				}
				// Textures are loaded even when m_Foot is null but are only applied when it
				// exists.
				if(m_Foot != null)
				{
					m_Foot.SetTexture("_MainTex", InTexture);
					m_Foot.SetTexture("_BumpMap", InTexture_normal);
				}
			}
			break;
		case eParts.WING: {
				if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName)) {
					return;
				}
				// Wings use the wg_index pref and the same pref-or-mode rule as the helmet.
				if (TPlayerPrefs.GetInt("wg_index_" + changeskinIndex, 0) <= 0 && !GetCheckState(SingltonBase<DHGlobal>.Instance.g_eGameMode)) {
					return;
				}
				m_CurrentWing_Center = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Parts/Wing/" + strPartsName), Vector3.zero, Quaternion.identity);
				m_CurrentWing_Center.transform.parent = m_Wing_Center;
				m_CurrentWing_Center.transform.localPosition = Vector3.zero;
				m_CurrentWing_Center.transform.localRotation = Quaternion.identity;
				m_CurrentWing_Center.transform.localScale = Vector3.one;
				m_WingWorking = true;
				}
			break;
		}

	}

    /// <summary>
    /// Only grade 4 does anything; for any other grade, effects from an earlier call stay in place.
    /// </summary>
    private void SetEquipmentFx(eParts InPart, Transform Root, int IniGrade, int IniZone) {
        if(IniGrade == 4) {
            // All three slots are cleared first so a new zone never leaves extra effects from an
            // earlier one.
            if(m_FX1 != null) {
                Destroy(m_FX1);
                m_FX1 = null;
            }
            if(m_FX2 != null) {
                Destroy(m_FX2);
                m_FX2 = null;
            }
            if(m_FX3 != null) {
                Destroy(m_FX3);
                m_FX3 = null;
            }

            // Set when BloodFlow is among the effects; m_FX1 then sits lower on a weapon.
            bool bIsFxset = false;
            // Zone picks the effects: 0 and 1 give cloud; 2 gives blood; 3 gives electric; 4 gives
            // blood in FX1 and cloud in FX2; 5 to 8 give cloud and electric; 9, 10 and any other
            // value give all three.
            switch(IniZone) {
                case 0:
                case 1:
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
                    break;
                case 2:
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);
                    bIsFxset = true;
                    break;
                case 3:
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
                    break;
                case 4:
                    // In zone 4 the cloud goes into m_FX2 and blood into m_FX1, so blood gets the
                    // FX1 position.
                    m_FX2 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);
                    bIsFxset = true;
                    break;
                case 5:
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
                    m_FX2 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
                    break;
                case 6:
                case 7:
                case 8:
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
                    m_FX2 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
                    break;
                case 9:
                case 10:
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
                    m_FX2 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
                    m_FX3 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);	
                    bIsFxset = true;
                    break;
                default:
                    m_FX1 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
                    m_FX2 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
                    m_FX3 = (GameObject)(UnityEngine.Object)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);	
                    bIsFxset = true;
                    break;
            }
            // On a weapon, m_FX1 sits at y -1.0 when the flag is set and at -0.55 otherwise; for
            // example zone 2 puts BloodFlow at -1.0 and zone 3 puts the electric effect at -0.55.
            if(m_FX1 != null) {
                m_FX1.transform.parent = Root;
				if (InPart == eParts.WEAPON)
				{
					if (bIsFxset)
					{
						m_FX1.transform.localPosition = new Vector3(0.0f, -1.0f, 0.0f);
					}
					else
					{
						m_FX1.transform.localPosition = new Vector3(0.0f, -0.55f , 0.0f);
					}
                    m_FX1.transform.localRotation = Quaternion.Euler(90.0f, 00.0f, 0.0f);
				}
				else 
				{
					m_FX1.transform.localPosition = Vector3.zero;
				}
				// This runs after the branch, so each effect ends up rotated 90 degrees about X
				// whatever the part, and on a shield it sits at the mount's origin.
				m_FX1.transform.localRotation = Quaternion.Euler(90.0f, 00.0f, 0.0f);
                m_FX1.transform.localScale = Vector3.one;
            }
            if(m_FX2 != null) {
                m_FX2.transform.parent = Root;
				if (InPart == eParts.WEAPON)
				{
					// m_FX2 and m_FX3 share the weapon offset of -0.45, so in zones 9 and up,
					// electric and blood overlap at that height.
					m_FX2.transform.localPosition = new Vector3(0.0f, -0.45f , 0.0f);
                    m_FX2.transform.localRotation = Quaternion.Euler(90.0f, 00.0f, 0.0f);
				}
				else 
				{
					m_FX2.transform.localPosition = Vector3.zero;
				}
				m_FX2.transform.localRotation = Quaternion.Euler(90.0f, 00.0f, 0.0f);
                m_FX2.transform.localScale = Vector3.one;
            }
            if(m_FX3 != null) {
                m_FX3.transform.parent = Root;
				if (InPart == eParts.WEAPON)
				{
					m_FX3.transform.localPosition = new Vector3(0.0f, -0.45f , 0.0f);
                    m_FX3.transform.localRotation = Quaternion.Euler(90.0f, 00.0f, 0.0f);
				}
				else 
				{
					m_FX3.transform.localPosition = Vector3.zero;
				}
				m_FX3.transform.localRotation = Quaternion.Euler(90.0f, 00.0f, 0.0f);
                m_FX3.transform.localScale = Vector3.one;
            }
        }
    }
	
	//--------------------------------------------------------------------
	// 설명: 지우기
	//--------------------------------------------------------------------
	public override void removeCurrentEqument(eParts IneParts = eParts.WEAPON, int InPlayerType = 0) 
	{
		// Each case clears one slot; the defaults (WEAPON, type 0) apply when callers give no
		// arguments.
		switch (IneParts) {
			
		case eParts.HELMET: {
				if (m_Helmet == null) {
					return;
				}
				// Destroy only takes effect at the end of the frame, so the old children stay
				// under the mount for the rest of this frame.
				foreach (Transform child in m_Helmet) {
					if (child != null) {
						GameObject.Destroy(child.gameObject);
					}
				}
				if (m_CurrentHelmet != null) {
					// Detaching the tracked helmet takes it out of the mount's hierarchy at once,
					// even though Destroy is deferred.
					m_CurrentHelmet.transform.parent = null;
					GameObject.Destroy(m_CurrentHelmet.transform.gameObject);
				}
				}
			break;
		case eParts.SHOULDER: {
				if (m_Shoulder_Right == null) {
					return;
				}
				foreach (Transform child in m_Shoulder_Right) {
					if (child != null) {
						GameObject.Destroy(child.gameObject);
					}
				}
				
				// When the left mount is null the method returns before the tracked shoulder
				// instances are destroyed.
				if (m_Shoulder_Left == null) {
					return;
				}
				foreach (Transform child in m_Shoulder_Left) {
					if (child != null) {
						GameObject.Destroy(child.gameObject);
					}
				}
				
				if (m_CurrentShoulder_Right != null) {
					m_CurrentShoulder_Right.transform.parent = null;
					GameObject.Destroy(m_CurrentShoulder_Right.transform.gameObject);
				}
				if (m_CurrentShoulder_Left != null) {
					m_CurrentShoulder_Left.transform.parent = null;
					GameObject.Destroy(m_CurrentShoulder_Left.transform.gameObject);
				}
				}
			break;
		
		
		case eParts.ARMOR: {
				Texture2D InTexture = null;
				Texture2D InTexture_normal = null;
				// Type 0 uses the base folder; any other value uses Parts/Body_N, for example
				// Body_2/body_0 for 2. Only m_Body is reset, not the pants material.
				if (InPlayerType == 0) 
				{
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;	
				} 
				else 
				{
					InTexture = PNGResourceLoader.GetLoadTexture("Parts/Body_" + InPlayerType + "/body_0") as Texture2D;
					InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Body_" + InPlayerType + "/body_0_normal") as Texture2D;	
				}
				
				
				m_Body.SetTexture("_MainTex", InTexture);
				m_Body.SetTexture("_BumpMap", InTexture_normal);
				}
			break;
		case eParts.WEAPON: {
			
				// The mount is chosen from the global current player, not from InPlayerType, to
				// match where the archer path parents its weapon.
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER) 
				{
					if (m_WPGroup_Left != null) 
					{
						// Every child of the mount is destroyed, including effect objects from
						// SetEquipmentFx.
						foreach (Transform child in m_WPGroup_Left) 
						{
							if (child != null) 
							{
								GameObject.Destroy(child.gameObject);
							}
						}
						
						if (m_CurrentWPGroup_Right != null) 
						{
							m_CurrentWPGroup_Right.transform.parent = null;
							GameObject.Destroy(m_CurrentWPGroup_Right.transform.gameObject);
						}
					}
				}
				else 
				{
					if (m_WPGroup_Right != null) 
					{
						foreach (Transform child in m_WPGroup_Right) 
						{
							if (child != null) 
							{
								GameObject.Destroy(child.gameObject);
							}
						}
						
						if (m_CurrentWPGroup_Right != null) {
							m_CurrentWPGroup_Right.transform.parent = null;
							GameObject.Destroy(m_CurrentWPGroup_Right.transform.gameObject);
						}
					}
				}
				}
			break;
		case eParts.SHIELD: {
				// m_Shield is iterated without a null check, so it must be assigned before a
				// shield is changed.
				foreach (Transform child in m_Shield) {
					if (child != null) {
						GameObject.Destroy(child.gameObject);
					}
				}
				
				if (m_CurrentShield != null) {
					m_CurrentShield.transform.parent = null;
					GameObject.Destroy(m_CurrentShield.transform.gameObject);
				}
				}
			break;
		
		
		

		

		
		case eParts.FOOT: {
				Texture2D InTexture = null;
				Texture2D InTexture_normal = null;
                Debug.Log("InPlayerType :" + InPlayerType);

                // The foot folder follows the same rule as armor: base folder for type 0, Foot_N
                // otherwise.
                if (InPlayerType == 0) {
                    InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
                    InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;
                } else {
                    InTexture = PNGResourceLoader.GetLoadTexture("Parts/Foot_" + InPlayerType + "/ft_0") as Texture2D;
                    InTexture_normal = PNGResourceLoader.GetLoadTexture("Parts/Foot_" + InPlayerType + "/ft_1_normal") as Texture2D;
                }
				if(m_Foot != null)
				{
					m_Foot.SetTexture("_MainTex", InTexture);
					m_Foot.SetTexture("_BumpMap", InTexture_normal);
				}
			}
			break;
		case eParts.WING: {
				// The flag is cleared before the null check, so it reads false even when no wing
				// mount exists.
				m_WingWorking = false;
				if (m_Wing_Center == null) {
					return;
				}
				foreach (Transform child in m_Wing_Center) {
					if (child != null) {
						GameObject.Destroy(child.gameObject);
					}
				}
				
				if (m_CurrentWing_Center != null) {
					m_CurrentWing_Center.transform.parent = null;
					GameObject.Destroy(m_CurrentWing_Center.transform.gameObject);
				}
				}
			break;
		}
	}
	
    
}
