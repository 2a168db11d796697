/*
 * Fills the equipment detail popup of DHPopUp_Slot for one worn slot of the current hero, reading
 * every value from TPlayerPrefs keys rather than from the inventory lists. Control enters
 * OnFemaleArcherInfo, which resets the upgrade button, slider and sell text, then runs one switch
 * case per part. Each case first checks that the slot holds an item, then writes the stat labels
 * and their colours, the item name, icon, grade sprites and zone. Every case that passes its check
 * also writes the grade into the shared DHGlobal instance as g_eItemClassAsSelectedOne, which the
 * class-up check in seven of the nine cases reads back. Cases differ mainly in which stat fills
 * the main label uilabel_StateVale and in how the attack and defence labels are filled around it.
 */
using UnityEngine;

public partial class DHPopUp_Slot : DHPopUpBase, ISoundMessage
{
	/// <summary>
	/// Fills the popup for the item in slot InParts of the current hero. Every value comes from
	/// TPlayerPrefs keys built as slot prefix + field + "_" + (int)DHGlobal.g_CurrentPlayerIndex,
	/// for example "hm_atk_" + 2 gives "hm_atk_2". iLv is not read here. A slot not handled by the
	/// switch changes nothing past the first few lines.
	/// </summary>
	protected override void OnFemaleArcherInfo(eParts InParts, int iLv)
	{
		// Upgrade level shown in the level label. Only the cases that read a "_stronglv_" key
		// overwrite it, so necklace and ring always show "+0".
		int iStrongLv = 0;
		// Defaults to C until a case reads the slot's grade. The name label is coloured from this
		// value.
		eItemClass eGrade = eItemClass.C;
		// Shows the upgrade button before the switch because the popup is reused between slots.
		// Some cases hide it again further down. Without this line, a button hidden for one slot
		// would stay hidden for the next.
		this.objStrongUp.SetActive(true);
		// Runs before the empty-slot check, so the slider gauge is refreshed even when the case
		// returns early.
		base.OnSliderGaugeInfo(eUpgradeFrom.SLOT, InParts, -1);
		// No case below touches uilabel_Selltxt, so every slot shows the remove text on that
		// button, including a slot whose case returns early because nothing is equipped.
		this.uilabel_Selltxt.text = InvenText.GetList(eTXT.REMOVE);
		// These two locals only feed label text and colour tests within this call and are never
		// stored. Both start at 0, so a case that reads only one of them leaves the other at 0.
		float fAtk = 0f;
		// fDef is filled by the helmet, shoulder, armour, necklace, ring, foot and wing cases. The
		// ring and wing also compare it with fAtk to pick the main stat. The shield keeps its
		// defence in its own local fShieldDef.
		float fDef = 0f;
		// Nine parts have a case and there is no default branch. Any other eParts value leaves
		// every label, sprite and the shared grade as the previous call left them, and only the
		// button, slider and sell text above change.
		switch (InParts)
		{
		// Helmet keys start with "hm_" and end with the hero number. The index key serves as the
		// equipped check and is also the row passed to PrintItemName for the name.
		case eParts.HELMET:
			// An index of 0 or below means nothing is equipped in this slot. The return leaves
			// every label as the previous call set it, while the button and slider changes above
			// still apply.
			if (TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				// On this early return, g_eItemClassAsSelectedOne also keeps the grade of the last
				// item shown, because it is only written further down in the case.
				return;
			}
			// Attack shown is the base value plus the "_gy_" bonus. For example, 12.5 + 3 = 15.5,
			// which the (int) cast on the next line shows as "+15" because it truncates toward
			// zero.
			fAtk = TPlayerPrefs.GetFloat("hm_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The colour branch below tests this same untruncated total. A total of 0.5 therefore
			// prints "+0" but is still coloured SKY_BLUE.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + (int)fAtk;
			// The defence label is always coloured C for this slot because its text is fixed to
			// "+0" below. Defence is shown as the main stat in uilabel_StateVale instead.
			if (fAtk <= 0f)
			{
				// A total of exactly 0, which is what the two zero defaults give when neither key
				// is stored, lands in this branch.
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				// Only the attack colour depends on the branch. The defence colour is C on both
				// sides, so the two branches differ in a single line.
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			// Colour rule for each stat from here on: a value of 0 or less, including a negative
			// one, is coloured with grade C, and any positive value with SKY_BLUE.
			if (TPlayerPrefs.GetFloat("hm_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				// The life colour tests the raw "hm_hpadd_" value, the same one printed further
				// down, with no "_gy_" bonus added to it.
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Critical damage follows the same zero-or-less test on its own key, and no "_gy_" key
			// is read for it.
			if (TPlayerPrefs.GetFloat("hm_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Critical ratio uses the same C or SKY_BLUE rule on "hm_cri_ratio_", the value that
			// is printed later in its label.
			if (TPlayerPrefs.GetFloat("hm_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The recovery colour depends on HP recovery only. An item with only MP recovery still
			// gets colour C.
			if (TPlayerPrefs.GetFloat("hm_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				// C here means the stored HP recovery is 0 or below, whatever MP recovery the item
				// has.
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The attack speed colour is decided on the float before the text truncates it. A
			// stored 0.5 shows SKY_BLUE while the text reads "+0".
			if (TPlayerPrefs.GetFloat("hm_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Move speed works the same way: the colour comes from the float and the text from the
			// truncated int.
			if (TPlayerPrefs.GetFloat("hm_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Helmet speeds are cast to int (2.9 shows as "+2"). The other slots print the float
			// unchanged.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + (int)TPlayerPrefs.GetFloat("hm_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + (int)TPlayerPrefs.GetFloat("hm_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// Grade read here is used for the name colour. The same key is read again for the
			// global selected grade below.
			eGrade = (eItemClass)TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Defence is the helmet's main stat, so this label gets a fixed "+0" and the real
			// total goes to uilabel_StateVale two lines down. This keeps the value from being
			// shown twice.
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			// Main stat for armour-type slots: base defence plus the "_gy_" bonus, formatted by
			// DHReInforce.GetLimitDot.
			fDef = TPlayerPrefs.GetFloat("hm_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("hm_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// For example, a stored defence of 20 and a "_gy_" bonus of 4 give fDef 24, which
			// appears after the DEF text in the format GetLimitDot returns.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);
			// Life and the two critical values are printed with the float's default ToString. A
			// missing key therefore reads "+0", and a fractional value keeps its decimals.
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("hm_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("hm_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("hm_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The NGUI colour tags [11ffff] and [ff11ff] tint the text that follows them, so the
			// HP and MP parts show in different colours inside one label.
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("hm_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("hm_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// PrintItemName gets the slot's stored index, which the check above guarantees is
			// above 0.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.HELMET, TPlayerPrefs.GetInt("hm_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			// The name colour uses eGrade, read from the same "hm_grade_" key that is stored as
			// the shared grade below, so the name and the background sprite show the same grade.
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			// The atlas is chosen by the slot number and must be set before spriteName, so the
			// name is looked up in the right atlas.
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			// When no sprite name is stored, the empty default becomes the sprite name on the
			// atlas chosen just above.
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("hm_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			// Stores the grade in the shared DHGlobal instance. The next two lines read it back,
			// and other code may read it after the popup is shown, so it must be set before the
			// background and arrow sprites.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("hm_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Every case passes false as the second argument here. The background and arrow sprite
			// names both come from the shared grade, not from the local eGrade.
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			// The zone number is shown in white, followed by the localised zone word in gold.
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("W_HM_ZONE", 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// A value above iMAX counts as fully reinforced. For example, if iMAX is 10, a level
			// of 11 or more switches the button to class-up.
			iStrongLv = TPlayerPrefs.GetInt("hm_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// With integers, >= iMAX + 1 is the same test as iStrongLv > iMAX. A level exactly
			// equal to iMAX still gives the reinforce branch.
			if (iStrongLv >= this.iMAX + 1)
			{
				// The button text switches to class-up even in the sub-branch that hides the
				// button next.
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				// A grade index of 4 or more has no class-up, so the button is hidden. Below 4,
				// the button gets the active sprite.
				if (SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne >= eItemClass.SS)
				{
					// Hiding the button leaves m_StrongBG with whatever sprite it had before,
					// because only the visible branch assigns it.
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "BTN_BOX";
				}
			}
			else
			{
				// While still under the cap, the button reads "reinforce" and uses the gray
				// sprite.
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				// Under the cap the button stays visible from the reset at the top of the method,
				// with the reinforce text and the gray sprite.
				this.m_StrongBG.spriteName = "BTN_BOX_gRAY";
			}
			// Level text and colour both come from iStrongLv, which the branch above does not change.
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			// The level colour comes from DHUtilityItem.GetLvColor for the same stored level that
			// the text shows.
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			// Nothing runs after the switch, so this break ends the method for the helmet.
			break;
		// The shoulder reads the same fields as the helmet under the "sh_" prefix, with the hero
		// number appended to each key.
		case eParts.SHOULDER:
			if (TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				// An empty shoulder slot leaves the labels, sprites and shared grade from the
				// previously shown item.
				return;
			}
			// Shoulder follows the helmet layout: attack in the attack label, defence as the main
			// stat.
			fAtk = TPlayerPrefs.GetFloat("sh_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("sh_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The attack total is truncated for this label, so 7.9 shows "+7", while the colour
			// test below uses the untruncated 7.9.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + (int)fAtk;
			if (fAtk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			// Each remaining stat gets C when its stored value is 0 or less and SKY_BLUE
			// otherwise. The test reads the same raw key that is printed further down.
			if (TPlayerPrefs.GetFloat("sh_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("sh_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("sh_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The shoulder recovery colour, like the helmet's, depends on HP recovery alone.
			if (TPlayerPrefs.GetFloat("sh_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("sh_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("sh_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Unlike the helmet case, speeds here are printed as floats, so 2.5 shows as "+2.5".
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("sh_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("sh_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The shoulder name colour comes from "sh_grade_", the key that is also stored as the
			// shared grade further down.
			eGrade = (eItemClass)TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Fixed "+0" because the shoulder's defence total goes to the main stat label on the
			// next lines.
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			fDef = TPlayerPrefs.GetFloat("sh_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("sh_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// Main stat text: the DEF word followed by the shoulder defence total, base plus
			// "_gy_", as formatted by GetLimitDot.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("sh_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("sh_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("sh_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("sh_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("sh_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// The early return guarantees that the shoulder index passed here is above 0.
			// PrintItemName appends the shoulder suffix to the content name.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.SHOULDER, TPlayerPrefs.GetInt("sh_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			// The atlas depends only on the part number. Each part draws from the atlas GetAtals
			// returns for its eParts value, and it must be set before the sprite name that
			// follows.
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("sh_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			// The shared grade for the shoulder is written before the background and arrow sprites
			// that read it on the next two lines.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("sh_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			// The zone number comes from "sh_zone_" plus the hero number, and a missing key shows
			// zone 0.
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("sh_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// Same reinforce and class-up rule as the helmet, using the shoulder keys.
			iStrongLv = TPlayerPrefs.GetInt("sh_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Same cap test as the helmet: a shoulder level of iMAX + 1 or more switches the
			// button to class-up.
			if (iStrongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne >= eItemClass.SS)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "BTN_BOX";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "BTN_BOX_gRAY";
			}
			// The level label prints the stored level even above iMAX. A level of iMAX + 3 shows
			// that full number after the "+".
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			break;
		// Armour keys use the "pt_" prefix. The layout is the helmet's, with defence as the main
		// stat.
		case eParts.ARMOR:
			if (TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				// An empty armour slot returns here and leaves the popup showing the previous
				// item's values.
				return;
			}
			// Armour follows the helmet layout: attack in the attack label, defence as the main
			// stat.
			fAtk = TPlayerPrefs.GetFloat("pt_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("pt_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// Armour attack text shows the truncated total. The colour below tests the same total
			// before truncation.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + (int)fAtk;
			if (fAtk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			if (TPlayerPrefs.GetFloat("pt_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("pt_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("pt_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("pt_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("pt_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("pt_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Armour speeds are printed as floats without truncation, so a stored 1.5 shows
			// "+1.5".
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("pt_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("pt_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			eGrade = (eItemClass)TPlayerPrefs.GetInt("w_pt_grade", 0);
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			// The armour main stat sums "pt_def_" and its "_gy_" bonus. For example, 15 and 3 give
			// 18 after the DEF text.
			fDef = TPlayerPrefs.GetFloat("pt_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("pt_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("pt_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("pt_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("pt_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("pt_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("pt_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// The armour index is above 0 here. PrintItemName adds the armour suffix from
			// ItemNameEndPoint.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.ARMOR, TPlayerPrefs.GetInt("pt_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("pt_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			// The shared grade comes from "pt_grade_" plus the hero number and drives the
			// background, the arrow and the class-up check below.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("pt_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("pt_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// Same reinforce and class-up rule as the helmet, using the armour keys.
			iStrongLv = TPlayerPrefs.GetInt("pt_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Same cap test: above iMAX the button offers class-up unless the shared grade is SS
			// or higher.
			if (iStrongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne >= eItemClass.SS)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "BTN_BOX";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "BTN_BOX_gRAY";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			// The level colour follows the stored armour level through GetLvColor.
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			break;
		// Weapon keys use "wp_". The weapon is the case where attack is the main stat and defence
		// gets its own truncated label.
		case eParts.WEAPON:
			if (TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				// An empty weapon slot returns before any weapon label is written.
				return;
			}
			// For the weapon, attack is the main stat, so the attack label is fixed to "+0" and
			// always coloured C.
			this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			// The defence colour looks at base defence only, matching the defence text below,
			// which leaves out the "_gy_" bonus.
			if (TPlayerPrefs.GetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				// A weapon whose base defence is 0 or below colours the defence label C even if a
				// "_gy_" defence value is stored, because neither the colour nor the text reads
				// that key.
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Life, critical, recovery and speed colours follow the same C or SKY_BLUE rule on the
			// "wp_" keys.
			if (TPlayerPrefs.GetFloat("wp_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wp_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wp_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wp_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wp_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wp_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Weapon speeds are printed as floats, so they are not truncated as the helmet's are.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("wp_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("wp_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			eGrade = (eItemClass)TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Attack gets a fixed "+0" here because the weapon's attack total is shown as the main
			// stat a few lines down.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+0";
			// Weapon defence is truncated to int, so 4.7 shows as "+4".
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + (int)TPlayerPrefs.GetFloat("wp_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// Main stat for the weapon: base attack plus the "_gy_" bonus.
			fAtk = TPlayerPrefs.GetFloat("wp_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("wp_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// For example, a base attack of 30 and a "_gy_" bonus of 6 give fAtk 36, and this main
			// label is the only place it appears.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(fAtk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("wp_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("wp_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("wp_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("wp_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("wp_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// PrintItemName appends the weapon suffix to the content name for this index.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.WEAPON, TPlayerPrefs.GetInt("wp_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("wp_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			// The shared grade for the weapon is read from "wp_grade_", the same key as eGrade
			// above.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("wp_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("wp_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// Same reinforce and class-up rule as the helmet, using the weapon keys.
			iStrongLv = TPlayerPrefs.GetInt("wp_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// The weapon can reach class-up like the helmet once its level exceeds iMAX.
			if (iStrongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne >= eItemClass.SS)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "BTN_BOX";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "BTN_BOX_gRAY";
			}
			// The weapon level text shows the stored "wp_stronglv_" value.
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			break;
		// Necklace keys use "nk_". Its layout matches the helmet's except for the recovery values
		// and the upgrade button.
		case eParts.NECKLARE:
			if (TPlayerPrefs.GetInt("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				return;
			}
			// Necklace follows the helmet layout: attack in the attack label, defence as the main
			// stat.
			fAtk = TPlayerPrefs.GetFloat("nk_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("nk_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The necklace attack label shows the truncated total. The colour test below uses the
			// full total.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + (int)fAtk;
			if (fAtk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			if (TPlayerPrefs.GetFloat("nk_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("nk_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("nk_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// For the necklace, the recovery colour is based on the "_getbackmp_" value.
			if (TPlayerPrefs.GetFloat("nk_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("nk_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("nk_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Necklace speeds are printed as floats.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("nk_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("nk_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			eGrade = (eItemClass)TPlayerPrefs.GetInt("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Fixed "+0" because the necklace defence total becomes the main stat.
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			fDef = TPlayerPrefs.GetFloat("nk_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("nk_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The necklace main stat is "nk_def_" plus "nk_def_gy_", formatted by GetLimitDot.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("nk_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("nk_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("nk_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("nk_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("nk_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// PrintItemName appends the necklace suffix to the content name for this index.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.NECKLARE, TPlayerPrefs.GetInt("nk_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("nk_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			// The shared grade is still written for the necklace, although no class-up check
			// follows in this case, so other readers see this item's grade.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("nk_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("nk_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The necklace never offers reinforce or class-up, so the button is always hidden. iStrongLv
			// is still 0 here, so the level reads "+0".
			this.objStrongUp.SetActive(false);
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			// The necklace case ends with the button hidden and the level fixed at "+0".
			break;
		// Ring keys use "rg_". Like the wing, the ring chooses its main stat by comparing the
		// attack and defence totals.
		case eParts.RING:
			if (TPlayerPrefs.GetInt("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				return;
			}
			// Ring colours compare base values only. The text below uses base plus "_gy_".
			if (TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				// The attack colour here tests only the base "rg_atk_" value.
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The defence colour likewise tests only the base "rg_def_" value.
			if (TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Life, critical, recovery and speed colours use the usual zero-or-less rule on their
			// "rg_" keys.
			if (TPlayerPrefs.GetFloat("rg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("rg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("rg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("rg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("rg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("rg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Ring speeds are printed as floats.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("rg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("rg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The ring name colour comes from "rg_grade_", the key also stored as the shared grade
			// below.
			eGrade = (eItemClass)TPlayerPrefs.GetInt("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Both totals are needed before the comparison, because the ring shows whichever is
			// larger as the main stat.
			fAtk = TPlayerPrefs.GetFloat("rg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("rg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// The defence total is read here, after the attack total, so the two can be compared
			// on the next line.
			fDef = TPlayerPrefs.GetFloat("rg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("rg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// On a tie, defence wins. For example, atk 5 and def 5 shows DEF as the main stat,
			// with the attack label carrying the 5.
			if (fAtk > fDef)
			{
				// Attack wins: for example, atk 8 and def 3 put ATK with the formatted 8 in the
				// main label.
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(fAtk);
				// The stat promoted to main is shown as "+0" in its own label, so it is not
				// counted twice.
				this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+0";
				// In this branch the defence label carries the defence total as a plain float
				// written right after the DEF text.
				this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + fDef;
			}
			else
			{
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);
				// When defence wins or ties, the attack label carries the attack total as a plain
				// float after the ATK text.
				this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + fAtk;
				this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			}
			// Life and the critical values are printed as raw floats from their "rg_" keys.
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("rg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("rg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("rg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("rg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("rg_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// The ring index is above 0 here, and PrintItemName appends the ring suffix.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.RING, TPlayerPrefs.GetInt("rg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("rg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("rg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("rg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The ring never offers reinforce or class-up. iStrongLv stays 0, so the level reads "+0".
			this.objStrongUp.SetActive(false);
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			// The ring case ends with the button hidden and the level at "+0".
			break;
		// The shield shows attack as its main stat and puts its defence total in the defence
		// label.
		case eParts.SHIELD:
			// The shield reads its data from keys with the "bow_" prefix.
			if (TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				// An empty shield slot returns and keeps whatever the popup showed before.
				return;
			}
			// Shield defence total (base plus "_gy_") goes in the defence label, truncated to int.
			// Attack becomes the main stat below.
			float fShieldDef = TPlayerPrefs.GetFloat("bow_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("bow_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// For example, 9.6 + 2 = 11.6 shows "+11". The colour test on the next line uses the
			// untruncated 11.6.
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + (int)fShieldDef;
			if (fShieldDef <= 0f)
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The attack label is fixed to "+0" for the shield, so it is always coloured C.
			this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (TPlayerPrefs.GetFloat("bow_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("bow_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("bow_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("bow_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("bow_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("bow_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Shield speeds are printed as floats.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("bow_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("bow_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			eGrade = (eItemClass)TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Attack gets a fixed "+0" because the shield's attack total fills the main stat
			// label.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+0";
			// Main stat for the shield: base attack plus the "_gy_" bonus.
			fAtk = TPlayerPrefs.GetFloat("bow_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("bow_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// For example, a base of 20 and a "_gy_" bonus of 5 give fAtk 25 after the ATK text.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(fAtk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("bow_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("bow_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("bow_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("bow_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("bow_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// PrintItemName uses the bow suffix when the current hero is the female archer and the
			// shield suffix for other heroes.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.SHIELD, TPlayerPrefs.GetInt("bow_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("bow_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			// The zone is set before the global grade here. Neither depends on the other, so the
			// order differs from other cases without effect.
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("bow_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The shared grade for the shield comes from "bow_grade_" and feeds the background,
			// the arrow and the class-up check.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("bow_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			// Same reinforce and class-up rule as the helmet, using the "bow_" keys.
			iStrongLv = TPlayerPrefs.GetInt("bow_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Same cap test: a shield level of iMAX + 1 or more switches the button to class-up.
			if (iStrongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne >= eItemClass.SS)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "BTN_BOX";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "BTN_BOX_gRAY";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			break;
		// Foot keys use "ft_", and the foot's main stat is always its defence total.
		case eParts.FOOT:
			if (TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				// An empty foot slot returns here, before any foot label is written.
				return;
			}
			// Foot attack text shows the base value only, truncated to int. The colour on the next
			// lines uses base plus "_gy_", so a foot with base 0 and a positive bonus shows "+0"
			// in SKY_BLUE.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + (int)TPlayerPrefs.GetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			fAtk = TPlayerPrefs.GetFloat("ft_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("ft_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			if (fAtk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The defence label reads a fixed "+0" for the foot, so its colour is set to C without
			// a test.
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (TPlayerPrefs.GetFloat("ft_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("ft_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("ft_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("ft_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("ft_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("ft_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Foot speeds are printed as floats.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("ft_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("ft_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			eGrade = (eItemClass)TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Fixed "+0" because the foot defence total goes to the main stat label.
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			// Main stat for the foot: defence total.
			fDef = TPlayerPrefs.GetFloat("ft_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("ft_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("ft_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("ft_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("ft_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("ft_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("ft_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// PrintItemName appends the foot suffix to the content name for this index.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.FOOT, TPlayerPrefs.GetInt("ft_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("ft_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			// As in the shield case, the zone is written before the shared grade, and the two do
			// not depend on each other.
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("ft_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The shared grade for the foot comes from "ft_grade_" plus the hero number.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("ft_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			// Same reinforce and class-up rule as the helmet, using the foot keys.
			iStrongLv = TPlayerPrefs.GetInt("ft_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Same reinforce and class-up rule, driven by "ft_stronglv_".
			if (iStrongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne >= eItemClass.SS)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "BTN_BOX";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "BTN_BOX_gRAY";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			break;
		// Wing keys use "wg_". PrintItemName looks its name up in the wing table with no suffix,
		// sharing entry 50 for any index above 50.
		case eParts.WING:
			if (TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0) <= 0)
			{
				// An empty wing slot returns and leaves the previous item's labels.
				return;
			}
			// Wing attack text shows the base value only. The colour uses the total, as in the
			// foot case.
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + (int)TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			fAtk = TPlayerPrefs.GetFloat("wg_atk_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("wg_atk_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			if (fAtk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The defence colour is fixed to C, matching the fixed "+0" defence text set further
			// down.
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (TPlayerPrefs.GetFloat("wg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (TPlayerPrefs.GetFloat("wg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Wing speeds are printed as floats.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + TPlayerPrefs.GetFloat("wg_atk_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + TPlayerPrefs.GetFloat("wg_mv_spd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			eGrade = (eItemClass)TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// The defence label is fixed to "+0" no matter which stat becomes the main stat below.
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			// fAtk already holds the wing's attack total from above, so only the defence total
			// still has to be read before the comparison.
			fDef = TPlayerPrefs.GetFloat("wg_def_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f) + TPlayerPrefs.GetFloat("wg_def_gy_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			// Larger total becomes the main stat, and a tie goes to defence. Unlike the ring case,
			// the attack and defence labels are not swapped.
			if (fAtk > fDef)
			{
				// Example: an attack total of 12 against a defence of 9 shows ATK with 12 in the
				// main label.
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(fAtk);
			}
			else
			{
				// A tie such as 6 and 6, or a larger defence, shows DEF with the defence total
				// here.
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);
			}
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + TPlayerPrefs.GetFloat("wg_hpadd_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + TPlayerPrefs.GetFloat("wg_cri_dmg_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + TPlayerPrefs.GetFloat("wg_cri_ratio_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f);
			this.uilabel_Recovery.text = string.Concat(new object[]
			{
				InvenText.GetList(eTXT.RECOVERY_HP),
				" [11ffff]Hp+",
				TPlayerPrefs.GetFloat("wg_getbackhp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f),
				"/[ff11ff]Mp+",
				TPlayerPrefs.GetFloat("wg_getbackmp_" + (int)DHGlobal.g_CurrentPlayerIndex, 0f)
			});
			// The wing index is above 0 here, and PrintItemName takes the wing table branch for
			// it.
			this.uilabel_EquipName.text = this.PrintItemName(eParts.WING, TPlayerPrefs.GetInt("wg_index_" + (int)DHGlobal.g_CurrentPlayerIndex, 0));
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = TPlayerPrefs.GetString("wg_itemname_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			this.m_uiZone.text = string.Concat(new object[]
			{
				"[FFFFFF]",
				TPlayerPrefs.GetInt("wg_zone_" + (int)DHGlobal.g_CurrentPlayerIndex, 0),
				"[FFCC00]   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The shared grade for the wing comes from "wg_grade_" and drives the sprites and the
			// class-up check below.
			SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne = (eItemClass)TPlayerPrefs.GetInt("wg_grade_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne, false);
			this.m_ArrowUp_Down.spriteName = DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne);
			// Same reinforce and class-up rule as the helmet, using the wing keys.
			iStrongLv = TPlayerPrefs.GetInt("wg_stronglv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			// Same cap test: a wing level above iMAX offers class-up unless the grade is SS or
			// higher.
			if (iStrongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (SingltonBase<DHGlobal>.Instance.g_eItemClassAsSelectedOne >= eItemClass.SS)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "BTN_BOX";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "BTN_BOX_gRAY";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);
			// The wing is the last case. After this break the method returns, since nothing
			// follows the switch.
			break;
		}
	}
}
