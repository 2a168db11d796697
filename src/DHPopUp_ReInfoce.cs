/*
 * Drives the equipment reinforcement popup: it shows one item's reinforce level (0 to 4), its
 * experience toward the next level, the resulting stat, and the gold and stone costs, and it
 * animates the experience bar as material items are added to or removed from the shared DHGlobal
 * fMountOfExpArr list. OnSHowInfomation records the part and slot, then loads grade, level,
 * experience and stats for the warrior or the female archer, writes them into the DHGlobal
 * singleton and draws them; UpdateSliderInfomation then copies level and experience into local
 * preview fields. OnReinForce_PopUpInfo_Update runs a coroutine that moves this preview across
 * level boundaries. The preview goes back into DHGlobal only when one of the two confirm handlers
 * passes its checks and hands the work to the DHInventoryPopup_Manager on the parent transform.
 * Three handlers are registered by event name on entrance and removed on exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DungeonDLL;
using System;

/// <summary>
/// Every action handler and the grid refresh call GetComponent&lt;DHInventoryPopup_Manager&gt;() on
/// transform.parent, so this popup must sit directly under the object that carries that manager.
/// </summary>
public class DHPopUp_ReInfoce : DHPopUpBase, ISoundMessage
{
	/// <summary>
	/// Base attack of the shown item, set by OnDrawInfo when the item is drawn as an attack item;
	/// OnShowAsLevelUpDown adds the summed per-level strong values to it for the preview stat.
	/// </summary>
	public float m_fCurrentAtk;
	/// <summary>
	/// Base defence of the shown item, set by OnDrawInfo only on the defence branch;
	/// OnShowAsLevelUpDown uses it for non-weapon parts whose ItemType label reads as the DEF text.
	/// </summary>
	public float m_fCurrentDef;
	/// <summary>
	/// Bar filled with the fraction of the current level's required experience;
	/// OnShowSlideGaugeInfo is the only writer, with values such as 0.456 or the forced 1.0 at the
	/// cap.
	/// </summary>
	public UISlider m_slider_CurrentStrong;
	/// <summary>
	/// Shows the preview level as the level text followed by "+n"; OnChangeSlidebarColor tints it
	/// with DHUtilityItem.GetLvColor for that level.
	/// </summary>
	public UILabel txtCurrentlevelLD;
	/// <summary>
	/// Tinted grey (0.35, 0.35, 0.35) while the material list is empty and white once it holds at
	/// least one item, both in UpdateSliderInfomation and in the coroutine.
	/// </summary>
	public UISprite m_sprSpecialPowerUp;
	public UISprite m_sprPowerUp;

	/// <summary>
	/// Its sprite name is swapped by OnChangeSlidebarColor to one of five bar colours, one per
	/// reinforce level 0 to 4.
	/// </summary>
	public UISprite m_ProgressbarForeground;

	public UISprite sprClassName;
	public UISprite sprArrow;
	/// <summary>
	/// Displays the stone cost; the value that stays after UpdateSliderInfomation and after each
	/// animation comes from the parameterless DHReInforce.GetReInForceNeedGreenStone.
	/// </summary>
	public UILabel txtNeedGems;
	/// <summary>
	/// Holds either the ATK or the DEF text chosen by OnDrawInfo; OnShowAsLevelUpDown compares this
	/// text to decide which base stat a non-weapon item previews.
	/// </summary>
	public UILabel ItemType;

	/// <summary>
	/// Item class of the equipment at eCurrentParts / iCurrentSlot_Index, refreshed from
	/// DHReInforce.GetEquipmentClass before cost and stone checks.
	/// </summary>
	eItemClass currentClass;
	/// <summary>
	/// Preview reinforce level, kept between 0 and 4 by the coroutine; it starts from
	/// DHGlobal.CurrentSelectedLv and is written back there only by the two confirm handlers.
	/// </summary>
	int CurrentSelectedLv;
	/// <summary>
	/// Material count seen by the previous animation run; a larger stored value than the current
	/// count marks a removal in OnUpdatePrecessing. Reset to 0 whenever the view is rebuilt.
	/// </summary>
	int PrveCount;
	/// <summary>
	/// Preview experience inside the current level, animated by the coroutine; it resets to 0 on a
	/// level-up and jumps to the lower level's full requirement on a level-down.
	/// </summary>
	float fCurrentTempExp;
	
	/// <summary>
	/// Removes exactly the three event names added in OnEnterance; a name added there without a
	/// matching removal here would stay registered after the popup goes away.
	/// </summary>
	protected override void OnExitDestory()
	{
		LVEventListener.RemoveListener("OnSP_PowerUpPopUp", this);
		LVEventListener.RemoveListener("OnMakeReInfoceItem", this);
		LVEventListener.RemoveListener("OnExit_StrongPopUp", this);
	}
	
	/// <summary>
	/// Each registered event name is the name of a handler method in this class (OnSP_PowerUpPopUp,
	/// OnMakeReInfoceItem, OnExit_StrongPopUp).
	/// </summary>
	protected override void OnEnterance()
	{
		LVEventListener.AddListener("OnSP_PowerUpPopUp", this);
		LVEventListener.AddListener("OnMakeReInfoceItem", this);
		LVEventListener.AddListener("OnExit_StrongPopUp", this);
		
	}
	
	void OnDisable()
	{
		
	}
	
	/// <summary>
	/// Wraps this popup's game object and a freshly created DHPlayerEvent of the given type in a
	/// Noti_Player and posts it under "PLAYER_NOTIFICATION"; the handlers use it for button-press
	/// and reinforce-press events.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player _noti = new Noti_Player();
		_noti.player = gameObject;
		_noti.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", _noti);
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Confirms a stone-based power-up. With no materials selected it returns before any sound or
	/// check; with too few stones it opens the gem shop and leaves the popup open; otherwise it
	/// hands off to the manager's warning, stores the preview level and experience in DHGlobal and
	/// hides the popup.
	/// </summary>
	void OnSP_PowerUpPopUp()
	{
		// An empty material list makes the button do nothing at all, not even the press event
		// below.
		if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count <= 0)
			return;
		objStrongUp.SetActive(false);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		// Level and class are read fresh from DHReInforce for the selected part and slot, so the
		// stone check uses the item's stored level rather than the animated preview level.
		int currentLevel = DHReInforce.GetEquipmentLevel (eCurrentParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
		currentClass = DHReInforce.GetEquipmentClass (eCurrentParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
		
		// When DHUtility.OnStoneIsEnough reports false, control goes to the gem shop and the
		// preview state is not copied into DHGlobal.
		if (DHUtility.OnStoneIsEnough (currentLevel, currentClass) == false) {
			transform.parent.GetComponent<DHInventoryPopup_Manager> ().OnGotoShopPopUpForGem ();
		
			return;
		}
		
		// The manager receives the part, slot index and the sprite name set during loading; this
		// call comes before DHGlobal receives the preview level and experience.
		transform.parent.GetComponent<DHInventoryPopup_Manager> ().OnSpeciaPowerUpWarn (eCurrentParts, iCurrentSlot_Index, sprNameBase);
		
		// Copies the animated preview (level and in-level experience) into DHGlobal so the shared
		// state holds what the bar showed when the button was pressed.
		SingltonBase<DHGlobal>.Instance.CurrentSelectedLv= CurrentSelectedLv;
		SingltonBase<DHGlobal>.Instance.nCurrentExp = fCurrentTempExp;
		Debug.Log (" DHGlobal.Instance.nCurrentExp:" + SingltonBase<DHGlobal>.Instance.nCurrentExp + "DHGlobal.Instance.CurrentSelectedLv:" + SingltonBase<DHGlobal>.Instance.CurrentSelectedLv);
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Confirms a gold-based reinforce. The tutorial talk and the mission check run before the
	/// material check, so they fire even when no materials are selected; the rest follows the same
	/// pattern as the stone path but checks gold instead.
	/// </summary>
	void OnMakeReInfoceItem()
	{
		// While the "Inventory_tutor" flag is still false (its default when unset), the in-game
		// talk for the end of the reinforce-button tutorial step is posted.
		if ( TPlayerPrefs.GetBool("Inventory_tutor", false) == false )
		{
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVENT_TOUCH_STRONG_BUTTON_END);
		}
		DHMissionManager.OnCheckEquipStrong();
				
		// Past this point nothing happens with an empty material list: no press events, no gold
		// check, no hand-off.
		if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count <= 0)
			return;
		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
		
		int currentLevel = DHReInforce.GetEquipmentLevel(eCurrentParts,iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
		currentClass = DHReInforce.GetEquipmentClass(eCurrentParts,iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
		Debug.Log ("currentLevel:" + currentLevel);
		Debug.Log ("currentClass:" + currentClass);
		int currentUserGold = TPlayerPrefs.GetEncryptGold ();
		int currentItemNeedGold = DHReInforce.GetReinForceNeedGold ();
		// The player needs strictly more gold than the cost: with 500 gold and a cost of 500 the
		// difference is 0, so the gold shop opens instead of reinforcing.
		if (currentUserGold - currentItemNeedGold <= 0)
		{
			transform.parent.GetComponent<DHInventoryPopup_Manager>().OnGotoShopPopUp_GoldMoney();
			
			return;
		}
		
		// The manager starts the reinforce effect with part, slot and sprite name; DHGlobal is
		// then updated with the preview level and experience before the popup hides itself.
		transform.parent.GetComponent<DHInventoryPopup_Manager>().ReInforceStartFX(eCurrentParts,iCurrentSlot_Index,sprNameBase);
		SingltonBase<DHGlobal>.Instance.CurrentSelectedLv=CurrentSelectedLv;
		SingltonBase<DHGlobal>.Instance.nCurrentExp = fCurrentTempExp;
		gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Closes the popup without confirming: keys are unlocked, the inventory state returns to NONE,
	/// checked items are reset and the grid is redrawn before the material list is emptied.
	/// </summary>
	void OnExit_StrongPopUp()
	{
		SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
		SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
		transform.parent.GetComponent<DHInventoryPopup_Manager>().ResetCheckedIn();
		ReFreshSelectedUIGrid ();
		
		// Clearing the list here means the next opening starts with no materials, so the confirm
		// handlers return early until new items are chosen.
		if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
			SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Redrawing delegates entirely to the parent manager, which refreshes all of the player's
	/// gear.
	/// </summary>
	protected override void ReFreshSelectedUIGrid ()
	{
		transform.parent.GetComponent<DHInventoryPopup_Manager> ().OnRefress_All_PlayerGrear ();
	}

	/// <summary>
	/// The second argument is stored as iCurrentSlot_Index and passed on as the slot index. Only
	/// the warrior and the female archer are handled; for any other player the part and slot are
	/// stored and nothing is drawn.
	/// </summary>
	public override void OnSHowInfomation (eParts InParts, int ilv)
	{
		eCurrentParts =InParts;
		iCurrentSlot_Index = ilv;
		
		switch (DHGlobal.g_CurrentPlayerIndex) {
		case PLAYER.WARRIOR:
			OnWarriorInfo (InParts, ilv);
			break;
		case PLAYER.FEMALE_ARCHER:
			OnFemaleArcherInfo (InParts, ilv);
			break;
		}
	}

	/// <summary>
	/// InPartsItem and num are passed on but the coroutine only logs them; the animation itself
	/// works from the shared material list and the preview fields.
	/// </summary>
	public void OnReinForce_PopUpInfo_Update (PartsItem InPartsItem, int num)
	{
		StartCoroutine(OnUpdatePrecessing (InPartsItem, num));
	}

	/// <summary>
	/// Rebuilds the whole view from DHGlobal and must run after the loaders have written class,
	/// level and experience there. It sets the stat-comparison baseline, draws bar colour, level
	/// stats, percent and costs, and handles the capped case by locking keys and returning early.
	/// </summary>
	public void UpdateSliderInfomation ()
	{
		uilabel_criti_dmg.text =  InvenText.GetList(eTXT.SPECIAL_POWERUP);
		uilabel_criti_ratio.text=  InvenText.GetList(eTXT.REINFORCE);
		
		// PreviousSelectedLv becomes the baseline for OnShowAsLevelUpDown: the stat bonus shown is
		// the sum over levels from this value up to the preview level, so right after this line it
		// is zero.
		SingltonBase<DHGlobal>.Instance.PreviousSelectedLv = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv;
		CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv;
		fCurrentTempExp=SingltonBase<DHGlobal>.Instance.nCurrentExp;
		Debug.Log ("fCurrentTempExp:" + fCurrentTempExp);
		// Both calls run after the preview fields are copied, so the EXP label and the stat line
		// reflect the loaded item rather than the previous one.
		OnChangeSlidebarColor (CurrentSelectedLv);
		OnShowAsLevelUpDown (CurrentSelectedLv);
		
		// Uses the class already written into DHGlobal by the loader; currentClass is only
		// refreshed further down, after this requirement has been read.
		float Max = DHStrongExp.GetStringNeedExp (SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
		
		// Fraction of the level's requirement already filled, for example 45.6 experience out of
		// 100 gives 0.456.
		float result = SingltonBase<DHGlobal>.Instance.nCurrentExp / Max;
		// At level 4 with the bar full the item is capped: keys are locked, the label shows the
		// done text and the method returns before the grey tint, class refresh and cost labels
		// below.
		if (SingltonBase<DHGlobal>.Instance.CurrentSelectedLv >= 4 && result >= 1.0f) {
			txtCurrentlevelLD.text = "LV+" + SingltonBase<DHGlobal>.Instance.CurrentSelectedLv.ToString ();
			SingltonBase<DHGlobal>.Instance.g_bKeyLock = true;
			uilabel_def.text = "100% Done ! No More LevelUp !";
			OnShowSlideGaugeInfo (1.0f);
			return;
		} else {
			txtCurrentlevelLD.text = InvenText.GetList(eTXT.LV)+"+" + SingltonBase<DHGlobal>.Instance.CurrentSelectedLv.ToString ();
			// The "#0.0" format keeps one decimal and at least one integer digit, so 0.456 becomes
			// "45.6%" and 0.0 becomes "0.0%".
			uilabel_def.text = string.Format ("{0:#0.0}", result * 100f) + "%";
			OnShowSlideGaugeInfo (result);
		}
		
		// The white tint is not restored here; it is set only by the coroutine once materials are
		// present.
		if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count <= 0) {
			m_sprSpecialPowerUp.color = new Color (0.35f, 0.35f, 0.35f);
			m_sprPowerUp.color = new Color (0.35f, 0.35f, 0.35f);
		}

		// The class looked up for the selected part and slot overwrites DHGlobal's reinforce
		// class, which later DHStrongExp and DHReInforce lookups read.
		currentClass = DHReInforce.GetEquipmentClass (eCurrentParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
		SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = currentClass;

		txtNeedGems.text = DHReInforce.GetReInforceNeedGreenStone (currentClass, CurrentSelectedLv).ToString ();

		Debug.Log ("  DHGlobal.Instance.fMountOfExpArr. xxxx:" + SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count);
		

		// Both cost labels are filled from DHReInforce's parameterless overloads, which take no
		// class or level from this popup.
		uilabel_atk.text = DHReInforce.GetReinForceNeedGold ().ToString ();
		txtNeedGems.text = DHReInforce.GetReInForceNeedGreenStone().ToString ();
		// With PrveCount at 0, the first animation after a rebuild can never see a removal and
		// treats the current list as an addition.
		PrveCount = 0;

		// Keys are unlocked on every non-capped path; the capped path returned earlier with keys
		// still locked.
		SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
	}

	/// <summary>
	/// Animates the preview after the material list changes. It picks a target experience (current
	/// plus the newest item's iNeedExp, or current minus RemovePartItemMount on a removal or empty
	/// list), then lerps toward it for 0.3 seconds, restarting the timer each time the bar crosses
	/// a level boundary so the leftover amount carries into the next or previous level.
	/// </summary>
	IEnumerator OnUpdatePrecessing (PartsItem InPartsItem, int num)
	{

		Debug.Log ("InPartsItem>>>" + InPartsItem + "num:" + num);
		// Redraws the label and bar colour for the starting level before any frame of animation.
		txtCurrentlevelLD.text =InvenText.GetList(eTXT.LV)+"+" + CurrentSelectedLv.ToString ();
		OnChangeSlidebarColor (CurrentSelectedLv);
		int nCount = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;
		float Mount = 0;
		// With no materials the target is either 0 (item still at level 0 with no experience) or
		// the current experience minus RemovePartItemMount, which can go below 0 and so trigger
		// the level-down branch.
		if (nCount <= 0) {
			Mount = 0;

			PrveCount = 0;
			m_sprSpecialPowerUp.color = new Color (0.35f, 0.35f, 0.35f);
			m_sprPowerUp.color = new Color (0.35f, 0.35f, 0.35f);


			if (CurrentSelectedLv == 0 && fCurrentTempExp <= 0) {
				Mount = 0;
			} else {
				// RemovePartItemMount comes from DHGlobal as set elsewhere; this popup only reads
				// it.
				Mount = fCurrentTempExp - SingltonBase<DHGlobal>.Instance.RemovePartItemMount;
			}

		} else {
			
			
			m_sprSpecialPowerUp.color = new Color (1f, 1f, 1f);
			m_sprPowerUp.color = new Color (1f, 1f, 1f);

			// Only the last list entry is looked at, since the list is expected to have grown by
			// one when an item was added.
			PartsItem partItem = SingltonBase<DHGlobal>.Instance.fMountOfExpArr [nCount - 1];
			// A count below the stored one means an item was removed, so its amount is subtracted;
			// an equal or larger count adds the newest item's iNeedExp. Example: 80 experience
			// plus an item of 50 gives a target of 130.
			if (PrveCount > nCount) {
				Mount = fCurrentTempExp - SingltonBase<DHGlobal>.Instance.RemovePartItemMount;
				SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
			} else {
				// The target may exceed the level's requirement; the loop below carries the excess
				// into the next level.
				Mount = fCurrentTempExp + partItem.iNeedExp;
			}
		}
		
		float fMax = 0;
		float fStart = 0;
		
		// The animation starts from the current preview experience and heads for the target chosen
		// above.
		fStart = fCurrentTempExp;	
		fMax = Mount;
		
		
		// Each run lasts 0.3 seconds from now, and each level change restarts that window.
		float fTime = Time.time + 0.3f;
		float t = 0.0f;
		// Requirement of the starting level, used to turn experience into the bar fraction.
		float MaxTableMount = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
		float fTotalMountPercent = 0;
		// The count is recorded before the loop so the next run can tell whether the list grew or
		// shrank.
		PrveCount  = nCount;
		// The loop runs once per frame until the 0.3-second window ends; bDelayTime stays true
		// throughout and is cleared after the loop.
		while (fTime - Time.time > 0.0f)	
		{	
						
			SingltonBase<DHGlobal>.Instance.bDelayTime = true;
			// t grows by five times the frame time before use, so the lerp reaches its target
			// after about 0.2 seconds (roughly 12 frames at 60 fps) and then holds there for the
			// rest of the window.
			fCurrentTempExp = Mathf.Lerp (fStart, fMax, t += Time.deltaTime * 5);
			
			// Bar fraction for this frame; a value of 1.0 or more means a level was completed and
			// a negative one means experience fell below this level's start.
			fTotalMountPercent = fCurrentTempExp /MaxTableMount;
			
			uilabel_def.text = string.Format ("{0:#0.0}", fTotalMountPercent * 100f) + "%";
			
			OnShowSlideGaugeInfo (fTotalMountPercent);
			
			// Crossing upward raises the level by one; a level reaching 5 is clamped back to 4 and
			// the bar is shown as done.
			if(fTotalMountPercent >= 1.0f)
			{
				CurrentSelectedLv++;
				
				// In the capped case t and the timer are not reset, so this branch repeats on each
				// remaining frame, each time raising and clamping the level again and locking
				// keys.
				if (CurrentSelectedLv >= 5)
				{
					CurrentSelectedLv = 4;
					txtCurrentlevelLD.text =InvenText.GetList(eTXT.LV)+"+" +CurrentSelectedLv.ToString ();
					SingltonBase<DHGlobal>.Instance.g_bKeyLock = true;
					uilabel_def.text = "100% Done ! No More LevelUp !";
					OnShowSlideGaugeInfo (1.0f);
					
				}
				else
				{
					txtCurrentlevelLD.text =InvenText.GetList(eTXT.LV)+"+" +CurrentSelectedLv.ToString ();
					
					// The new level starts empty: both the lerp start and the preview experience
					// become 0.
					fStart = fCurrentTempExp = 0;
					
					// The requirement of the level just finished is taken off the target. Example:
					// requirement 100, target 130, so the new level animates from 0 to 30.
					fMax -= DHStrongExp.GetStringNeedExp(CurrentSelectedLv-1,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
					
					// The bar fraction now uses the new level's requirement.
					MaxTableMount = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
					
					// Restarting t and the timer gives the carried-over amount its own 0.3-second
					// animation.
					t = 0;
					fTime = Time.time + 0.3f;
				}
				
				OnChangeSlidebarColor (CurrentSelectedLv);
				OnShowAsLevelUpDown (CurrentSelectedLv);
			}
			else if(fTotalMountPercent < 0f)
			{
				// Crossing downward lowers the level by one; below 0 everything is clamped to an
				// empty bar at level 0.
				CurrentSelectedLv--;
				if (CurrentSelectedLv < 0)
				{
					CurrentSelectedLv = 0;
					fTotalMountPercent = 0;
					
					fStart = fCurrentTempExp = 0;
					uilabel_def.text = "0%";
					OnShowSlideGaugeInfo (0);
				}
				else
				{
					txtCurrentlevelLD.text =InvenText.GetList(eTXT.LV)+"+" + CurrentSelectedLv.ToString ();					
					fTime = Time.time + 0.3f;
					t = 0;
					// The lower level is shown as full: start and preview experience equal its
					// requirement, which also becomes the bar's denominator.
					fStart = fCurrentTempExp = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
					MaxTableMount = fCurrentTempExp;
					
					Debug.Log ("fCurrentTempExp:" + fCurrentTempExp);
					// The target was negative, meaning the shortfall below the old level's start,
					// so adding the lower level's requirement puts it inside that level. Example:
					// target -30 with a requirement of 100 gives 70, so the bar runs from 100%
					// down to 70%.
					fMax = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) + fMax;
					
					fTotalMountPercent = (fCurrentTempExp) / MaxTableMount;
					SingltonBase<DHGlobal>.Instance.fTempMouunPercent = fTotalMountPercent;
					
				}
				// Any level-down unlocks keys; bar colour and the stat preview are then redrawn
				// for the new level.
				SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
				OnChangeSlidebarColor (CurrentSelectedLv);
				OnShowAsLevelUpDown (CurrentSelectedLv);
				
			}
			
			
			// The fraction shown this frame is published to DHGlobal fTempMouunPercent on every
			// frame, including frames with no level change.
			SingltonBase<DHGlobal>.Instance.fTempMouunPercent = fTotalMountPercent;
			// Waiting for end of frame hands control back to Unity once per frame, so Time.time
			// advances and the loop can end.
			yield return new WaitForEndOfFrame();
		}
		// After the animation the cost labels and bar colour are refreshed for the final level and
		// bDelayTime is cleared.
		uilabel_atk.text = DHReInforce.GetReinForceNeedGold ().ToString ();
		txtNeedGems.text = DHReInforce.GetReInForceNeedGreenStone().ToString ();
		SingltonBase<DHGlobal>.Instance.bDelayTime = false;
		OnChangeSlidebarColor (CurrentSelectedLv);
		
		// Keys remain locked only if they were locked and the final fraction is at least 1.0;
		// otherwise they end unlocked.
		if (SingltonBase<DHGlobal>.Instance.g_bKeyLock) {
			if (fTotalMountPercent >= 1.0f)
				SingltonBase<DHGlobal>.Instance.g_bKeyLock = true;
			else
				SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
		}
	}

	/// <summary>
	/// The value is passed straight to the slider without clamping; callers pass fractions of a
	/// level, or 0 and 1 at the limits.
	/// </summary>
	public void OnShowSlideGaugeInfo (float InfMount)
	{
		m_slider_CurrentStrong.value = InfMount;
	}

	/// <summary>
	/// Previews the stat after reinforcement: it adds DHReInforce.GetStrongValue for every level
	/// from PreviousSelectedLv up to but not including the given level, shows the given level's own
	/// value in the difference label, and shows base plus sum. Weapons pass true and always use
	/// attack; other parts pass false and pick attack or defence by the ItemType text.
	/// </summary>
	void OnShowAsLevelUpDown (int InCurrentSelectedLv)
	{
		if (eSelected_eParts == eParts.WEAPON) {
			float result = 0;
			
			// Example: baseline 1 and preview 3 sum the values for levels 1 and 2; when the
			// preview is at or below the baseline the loop does not run and the sum is 0.
			for (int ii = SingltonBase<DHGlobal>.Instance.PreviousSelectedLv; ii < InCurrentSelectedLv; ii++) {
				result += DHReInforce.GetStrongValue (eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce, ii, true);
			}
			float SlectedStrongCompire = DHReInforce.GetStrongValue (eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce, InCurrentSelectedLv, true);
			uilbel_LvDifference.text = SlectedStrongCompire.ToString ();
			uilabel_StateVale.text = string.Format ("{0:#0.0}",m_fCurrentAtk + result);
			
			// The strong-up marker is visible only when the summed bonus is positive, that is when
			// the preview is above the baseline level.
			if (result > 0)
				objStrongUp.gameObject.SetActive (true);
			else
				objStrongUp.gameObject.SetActive (false);
		} else {
			float result = 0;
			
			for (int ii = SingltonBase<DHGlobal>.Instance.PreviousSelectedLv; ii < InCurrentSelectedLv; ii++) {
				result += DHReInforce.GetStrongValue (eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce, ii, false);
			}
			float SlectedStrongCompire = DHReInforce.GetStrongValue (eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce, InCurrentSelectedLv, false);

			if (result > 0)
				objStrongUp.gameObject.SetActive (true);
			else
				objStrongUp.gameObject.SetActive (false);
			
			uilbel_LvDifference.text = SlectedStrongCompire.ToString ();
			// The base stat follows whichever label OnDrawInfo chose: the ATK text selects
			// m_fCurrentAtk, anything else m_fCurrentDef.
			uilabel_StateVale.text = string.Format ("{0:#0.0}",(ItemType.text == InvenText.GetList(eTXT.ATK) ? m_fCurrentAtk : m_fCurrentDef) + (result));
		}
	}
	
	/// <summary>
	/// Draws the EXP label, the level colour and the bar sprite for a level. The shown experience
	/// is capped at that level's requirement, so 130 against a requirement of 100 reads as 100/100;
	/// a level outside 0 to 4 leaves the bar sprite unchanged.
	/// </summary>
	void OnChangeSlidebarColor (int InLv)
	{
		
		// Reads the preview experience field, so during animation the label follows the lerped
		// value frame by frame.
		float tempXx = fCurrentTempExp;
		
		if(tempXx > DHStrongExp.GetStringNeedExp (InLv,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) )
			tempXx = DHStrongExp.GetStringNeedExp (InLv,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
		
		uilabel_lv.text =  InvenText.GetList(eTXT.EXP) + tempXx + "/" + DHStrongExp.GetStringNeedExp (InLv,eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce).ToString ();
		txtCurrentlevelLD.color = DHUtilityItem.GetLvColor(InLv);
		switch (InLv) {
		case 0:		
			m_ProgressbarForeground.spriteName = "powerup_bar_blue";
			break;
			
		case 1:
			m_ProgressbarForeground.spriteName = "powerup_bar_green";
			break;
			
		case 2:
			m_ProgressbarForeground.spriteName = "powerup_bar_yellow";
			break;
			
		case 3:
			m_ProgressbarForeground.spriteName = "powerup_bar_orange";
			break;
			
		case 4:
			m_ProgressbarForeground.spriteName = "powerup_bar_purple";
			break;
		}
	}
	
	


	/// <summary>
	/// Fills the item header from the loaded values: class sprite and level background from the
	/// class string, the icon from the atlas for the part's index, and the name tinted by class. It
	/// also decides whether the item is shown as an attack or a defence item and stores the
	/// matching base stat.
	/// </summary>
	void OnDrawInfo (int currentPlayerOrder, string ItemName, float InAtk, float InDef, 
	                 int InCurrentSlotNum, int IncurrentLv, string InsprIconName, string strItemCalss, int InNeedGold, eParts IneParts)
	{
		// The class enum is derived back from its string form, which the callers produced with
		// DHReInforce.GetStrClass.
		eItemClass eClass = DHReInforce.GetEnumClass (strItemCalss);
		
		sprClassName.spriteName = strItemCalss;
		m_ColorOfLevelBG.spriteName = strNameOfColorLevelBG(eClass);
		// The atlas is picked by the part's enum value cast to int, so the icon name must exist in
		// that part's atlas.
		m_MainSprite.atlas = m_InventoryMananer.GetAtals((int)IneParts);
		m_MainSprite.spriteName = InsprIconName;
		
		uilabel_EquipName.text = ItemName;
		
		uilabel_EquipName.color = DHReInforce.GetLevelColor (eClass);
		
		// Weapons are always shown with attack, whatever their defence value.
		if (IneParts == eParts.WEAPON) {
			m_fCurrentAtk = InAtk;
			ItemType.text = InvenText.GetList(eTXT.ATK);
			uilabel_StateVale.text = InAtk.ToString ();
		} else {
		Debug.Log ("InAtk>>>>>>>>>>>" + InAtk + ">>>>>>>.InDef:" + InDef);
			// Other parts show attack only when it is strictly greater than defence; a tie such as
			// 10 and 10 shows defence.
			if (InAtk > InDef) {
				m_fCurrentAtk = InAtk;
				ItemType.text = InvenText.GetList(eTXT.ATK);
				uilabel_StateVale.text = InAtk.ToString ();
				
			} else {
				ItemType.text = InvenText.GetList(eTXT.DEF);
				m_fCurrentDef = InDef;
				uilabel_StateVale.text = InDef.ToString ();
			}
		}
	}


	/// <summary>
	/// Loads an equipped item for the current player from TPlayerPrefs keys built as a part prefix
	/// plus "_" plus the player index, for example "hm_index_1" for the helmet of player 1. A
	/// missing item (index 0 or below) returns before DHGlobal or the header are touched, so
	/// UpdateSliderInfomation then works from whatever DHGlobal already held.
	/// </summary>
	protected override void OnSlotInfo_Players (eParts InParts, int iLv, int currentPlayerOrder)
	{
		float TotalAtk = 0;
		float TotalDef = 0;

		
		
		// The gauge setup from the base class runs first, even when the part turns out to be empty
		// and the method returns.
		OnSliderGaugeInfo (eUpgradeFrom.SLOT, InParts, iCurrentSlot_Index);
		switch (InParts) {
		case eParts.HELMET:
			if ( TPlayerPrefs.GetInt( "hm_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			// Grade, stored experience and reinforce level go into DHGlobal first, because the
			// class string and gold-cost arguments below read them back.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("hm_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("hm_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("hm_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			// Displayed attack and defence are the sums of the base keys and their "_gy_"
			// counterparts.
			TotalAtk = TPlayerPrefs.GetFloat ("hm_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("hm_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("hm_def_"  + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("hm_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			// sprNameBase is assigned inside the argument list, so it holds the item's sprite name
			// before OnDrawInfo runs and stays set for the confirm handlers.
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("hm_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("hm_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.SHIELD:
			// This part uses the "bow_" key prefix for all its values.
			if ( TPlayerPrefs.GetInt( "bow_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("bow_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("bow_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("bow_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("bow_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("bow_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("bow_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("bow_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("bow_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("bow_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.SHOULDER:
			if ( TPlayerPrefs.GetInt( "sh_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("sh_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("sh_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("sh_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("sh_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("sh_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("sh_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("sh_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("sh_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("sh_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.ARMOR:
			if ( TPlayerPrefs.GetInt( "pt_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("pt_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("pt_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("pt_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("pt_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("pt_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("pt_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("pt_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("pt_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("pt_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.WEAPON:
			if ( TPlayerPrefs.GetInt( "wp_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("wp_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("wp_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("wp_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("wp_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("wp_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("wp_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("wp_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("wp_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("wp_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.NECKLARE:
			if ( TPlayerPrefs.GetInt( "nk_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("nk_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("nk_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("nk_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("nk_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("nk_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("nk_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("nk_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("nk_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("nk_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.RING:
			if ( TPlayerPrefs.GetInt( "rg_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("rg_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("rg_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("rg_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("rg_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("rg_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("rg_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("rg_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("rg_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("rg_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.FOOT:
			if ( TPlayerPrefs.GetInt( "ft_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("ft_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("ft_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("ft_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("ft_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("ft_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("ft_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("ft_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("ft_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("ft_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;

		case eParts.WING:
			if ( TPlayerPrefs.GetInt( "wg_index_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) <= 0)
				return;
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("wg_grade_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("wg_p_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("wg_stronglv_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalAtk = TPlayerPrefs.GetFloat ("wg_atk_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("wg_atk_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			TotalDef = TPlayerPrefs.GetFloat ("wg_def_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0) + TPlayerPrefs.GetFloat ("wg_def_gy_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), 0);
			
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("wg_ctname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("wg_itemname_" + ( (int)DHGlobal.g_CurrentPlayerIndex ), string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
		}
	}

	/// <summary>
	/// Loads an equipped item from fixed "W_" keys that do not include a player index, mirroring
	/// OnSlotInfo_Players key for key; it is reached for the warrior. As there, an index of 0 or
	/// below returns early without updating DHGlobal.
	/// </summary>
	protected override void OnSlotInfo (eParts InParts, int iLv, int currentPlayerOrder)
	{
		float TotalAtk = 0;
		float TotalDef = 0;
		
		
		OnSliderGaugeInfo (eUpgradeFrom.SLOT, InParts, iCurrentSlot_Index);
		switch (InParts) {
		case eParts.HELMET:
			// The index key's default of 0 counts as no item equipped in this part.
			if (TPlayerPrefs.GetInt ("W_HM_Index", 0) <= 0)
				return;

			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_HM_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_HM_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_HM_StrongLV", 0);
			// Displayed stats again combine each base key with its "_GY" key.
			TotalAtk = TPlayerPrefs.GetFloat ("W_HM_Atk", 0) + TPlayerPrefs.GetFloat ("W_HM_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_HM_Def", 0) + TPlayerPrefs.GetFloat ("W_HM_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_HM_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_HM_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.SHIELD:
			if (TPlayerPrefs.GetInt ("W_SD_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_SD_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_SD_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_SD_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_SD_Atk", 0) + TPlayerPrefs.GetFloat ("W_SD_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_SD_Def", 0) + TPlayerPrefs.GetFloat ("W_SD_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_SD_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_SD_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.SHOULDER:
			if (TPlayerPrefs.GetInt ("W_SH_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_SH_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_SH_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_SH_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_SH_Atk", 0) + TPlayerPrefs.GetFloat ("W_SH_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_SH_Def", 0) + TPlayerPrefs.GetFloat ("W_SH_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_SH_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_SH_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.ARMOR:
			if (TPlayerPrefs.GetInt ("W_PT_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_PT_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_PT_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_PT_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_PT_Atk", 0) + TPlayerPrefs.GetFloat ("W_PT_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_PT_Def", 0) + TPlayerPrefs.GetFloat ("W_PT_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_PT_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_PT_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.WEAPON:
			if (TPlayerPrefs.GetInt ("W_WP_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_WP_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_WP_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_WP_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_WP_Atk", 0) + TPlayerPrefs.GetFloat ("W_WP_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_WP_Def", 0) + TPlayerPrefs.GetFloat ("W_WP_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_WP_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_WP_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.NECKLARE:
			if (TPlayerPrefs.GetInt ("W_NK_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_NK_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_NK_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_NK_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_NK_Atk", 0) + TPlayerPrefs.GetFloat ("W_NK_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_NK_Def", 0) + TPlayerPrefs.GetFloat ("W_NK_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_NK_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_NK_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.RING:
			if (TPlayerPrefs.GetInt ("W_RG_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_RG_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_RG_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_RG_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_RG_Atk", 0) + TPlayerPrefs.GetFloat ("W_RG_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_RG_Def", 0) + TPlayerPrefs.GetFloat ("W_RG_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_RG_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_RG_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.FOOT:
			if (TPlayerPrefs.GetInt ("W_FT_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_FT_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_FT_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_FT_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_FT_Atk", 0) + TPlayerPrefs.GetFloat ("W_FT_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_FT_Def", 0) + TPlayerPrefs.GetFloat ("W_FT_Def_GY", 0);

			// Logs the class just loaded; the other parts of this method log nothing here.
			Debug.Log ("DHGlobal.Instance.g_eItemClassAsReinforce:" + SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_FT_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_FT_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.WING:
			if (TPlayerPrefs.GetInt ("W_WG_Index", 0) <= 0)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)TPlayerPrefs.GetInt ("W_WG_Grade", 0);
			SingltonBase<DHGlobal>.Instance.nCurrentExp = TPlayerPrefs.GetFloat ("W_WG_P", 0);
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_WG_StrongLV", 0);
			TotalAtk = TPlayerPrefs.GetFloat ("W_WG_Atk", 0) + TPlayerPrefs.GetFloat ("W_WG_Atk_GY", 0);
			TotalDef = TPlayerPrefs.GetFloat ("W_WG_Def", 0) + TPlayerPrefs.GetFloat ("W_WG_Def_GY", 0);
			OnDrawInfo (currentPlayerOrder, TPlayerPrefs.GetString ("W_WG_CTName", string.Empty), TotalAtk, TotalDef, -1,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase = TPlayerPrefs.GetString ("W_WG_ItemName", string.Empty), 
			            DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (
				SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
		}
	}
	
	/// <summary>
	/// Loads an item from the acquired-slot arrays in DHGlobal at iCurrentSlot_Index, rather than
	/// from saved keys, for the part chosen. Each case writes grade and reinforce level to
	/// DHGlobal, sets sprNameBase, draws the header and stores the item's PowerUp as experience;
	/// fNeedExp is read only by the debug logs.
	/// </summary>
	protected override void OnUIGridInfo (eParts InParts, int iLv, int currentPlayerOrder)
	{
		string tStr = string.Empty;
		float fNeedExp = 0;
		// The base-class gauge setup is told the data comes from the grid rather than the slot
		// list.
		OnSliderGaugeInfo (eUpgradeFrom.UIGRID, InParts, iCurrentSlot_Index);
		switch (InParts) {
		case eParts.HELMET:
			// The grade and level must be in DHGlobal before OnDrawInfo, whose class string and
			// gold-cost arguments read them.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [iCurrentSlot_Index].Item_StrongLv;
			float Item_Helmet_Def = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [iCurrentSlot_Index].Item_Def;
			float Item_Helmet_Atk = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [iCurrentSlot_Index].Item_Atk;
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [iCurrentSlot_Index].Item_Name;
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [iCurrentSlot_Index].PowerUp;
			fNeedExp = DHStrongExp.GetStringNeedExp (SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.HELMET, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);	
			// tStr carries the item's name content, which OnDrawInfo shows as the item name;
			// sprNameBase carries the icon sprite name.
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Helmet_Atk, Item_Helmet_Def, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
			
		case eParts.SHOULDER:
			// The shoulder case reads the SlotPartItem_Soulder array and the armor case reads
			// SlotPartItem_Pants.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [iCurrentSlot_Index].Item_StrongLv;
			float Item_Helmet_Def2 = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [iCurrentSlot_Index].Item_Def;
			float Item_Helmet_Atk2 = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [iCurrentSlot_Index].Item_Name;
			
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [iCurrentSlot_Index].PowerUp;
			
			
			
			fNeedExp =DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.SHOULDER, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Helmet_Atk2, Item_Helmet_Def2, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			
			break;
		case eParts.ARMOR:
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [iCurrentSlot_Index].Item_StrongLv;
			float Item_Helmet_Def3 = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [iCurrentSlot_Index].Item_Def;
			float Item_Helmet_Atk3 = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [iCurrentSlot_Index].Item_Name;
			
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [iCurrentSlot_Index].PowerUp;
			
			fNeedExp = DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.ARMOR, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Helmet_Atk3, Item_Helmet_Def3, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			
			break;
		case eParts.WEAPON:
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [iCurrentSlot_Index].Item_StrongLv;
			float Item_Weapon_Def = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [iCurrentSlot_Index].Item_Def;
			float Item_Weapon_Atk = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [iCurrentSlot_Index].Item_Name;
			
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [iCurrentSlot_Index].PowerUp;
		
			
			fNeedExp =DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.WEAPON, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Weapon_Atk, Item_Weapon_Def, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			
			break;
		case eParts.NECKLARE:
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [iCurrentSlot_Index].Item_StrongLv;
			float Item_Necklare_Def = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [iCurrentSlot_Index].Item_Def;
			float Item_Necklare_Atk = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [iCurrentSlot_Index].Item_Name;
			
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [iCurrentSlot_Index].PowerUp;
			
			fNeedExp =DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.NECKLARE, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Necklare_Atk, Item_Necklare_Def, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			break;
		case eParts.RING:
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [iCurrentSlot_Index].Item_StrongLv;
			float Item_Ring_Def = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [iCurrentSlot_Index].Item_Def;
			float Item_Ring_Atk = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [iCurrentSlot_Index].Item_Name;
			// For ring, shield, foot and wing the stored experience is written after OnDrawInfo;
			// UpdateSliderInfomation, which reads it, still runs after this method returns.
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Ring_Atk, Item_Ring_Def, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			
			// PowerUp is the item's saved experience inside its current reinforce level, and
			// becomes the starting point of the bar.
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring [iCurrentSlot_Index].PowerUp;
			
			fNeedExp = DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.RING, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			
			break;
		case eParts.SHIELD:
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [iCurrentSlot_Index].Item_StrongLv;
			float Item_Shield_Def = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [iCurrentSlot_Index].Item_Def;
			float Item_Shield_Atk = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [iCurrentSlot_Index].Item_Name;
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Shield_Atk, Item_Shield_Def, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield [iCurrentSlot_Index].PowerUp;
			
			fNeedExp = DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.SHIELD, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			
			break;
		case eParts.FOOT:
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [iCurrentSlot_Index].Item_StrongLv;
			float Item_Foot_Def = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [iCurrentSlot_Index].Item_Def;
			float Item_Foot_Atk = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [iCurrentSlot_Index].Item_Name;
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Foot_Atk, Item_Foot_Def, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot [iCurrentSlot_Index].PowerUp;
			
			fNeedExp = DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.FOOT, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			Debug.Log ("DHGlobal.Instance.nCurrentExp :" + SingltonBase<DHGlobal>.Instance.nCurrentExp);
			Debug.Log ("TotalLaMount :" + fNeedExp);
			break;
		case eParts.WING:
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = (eItemClass)SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [iCurrentSlot_Index].item_Grade;
			SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [iCurrentSlot_Index].Item_StrongLv;
			float Item_Wing_Def = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [iCurrentSlot_Index].Item_Def;
			float Item_Wing_Atk = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [iCurrentSlot_Index].Item_Atk;
			
			sprNameBase = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [iCurrentSlot_Index].Item_Name;
			tStr = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [iCurrentSlot_Index].Item_Name_Content;
			
			OnDrawInfo (currentPlayerOrder, tStr, Item_Wing_Atk, Item_Wing_Def, iCurrentSlot_Index,
			            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), 
			            DHReInforce.GetReInforceNeedGold (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,
			                                                  SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
			
			SingltonBase<DHGlobal>.Instance.nCurrentExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing [iCurrentSlot_Index].PowerUp;
			
			fNeedExp = DHStrongExp.GetStringNeedExp (
				SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.WING, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
			Debug.Log ("DHGlobal.Instance.nCurrentExp :" + SingltonBase<DHGlobal>.Instance.nCurrentExp);
			Debug.Log ("TotalLaMount :" + fNeedExp);
			
			break;
		}
	}
	/// <summary>
	/// The inventory state decides the data source: opened from the slot list it reads the
	/// player-keyed prefs, otherwise the grid arrays at the given slot. UpdateSliderInfomation
	/// follows in both cases because it reads the DHGlobal values the loader has just written.
	/// </summary>
	protected override void OnFemaleArcherInfo (eParts InParts, int iInSlot_Index)
	{
		int currentPlayerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
		if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST) {
			OnSlotInfo_Players (InParts, iInSlot_Index, currentPlayerOrder);
		} else {
			OnUIGridInfo (InParts, iInSlot_Index, currentPlayerOrder);
		}
		
		UpdateSliderInfomation ();
	}

	/// <summary>
	/// Same flow as the female archer, but the slot-list source is the fixed "W_" keys of
	/// OnSlotInfo.
	/// </summary>
	protected override void OnWarriorInfo (eParts InParts, int iInSlot_Index)
	{
		int currentPlayerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
		if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST) {
			OnSlotInfo (InParts, iInSlot_Index, currentPlayerOrder);
		} else {
			OnUIGridInfo (InParts, iInSlot_Index, currentPlayerOrder);
		}
		
		UpdateSliderInfomation ();
	}

	/// <summary>
	/// Has an empty body; OnSHowInfomation has no case for this player, so nothing reaches it from
	/// this class.
	/// </summary>
	protected override void OnWarlockInfo (eParts InParts, int iLv)
	{
		
	}

}
