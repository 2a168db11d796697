/*
 * Shows up to two selected players in a boss-raid slot panel. Start creates the list, draws the
 * panel and subscribes OnUpdateInfo to the "OnUpdateInfo" notification. Each notification adds or
 * removes one PLAYER_LIST, depending on its bSelected flag, and then redraws. UpdateUI blanks both
 * slots, then fills one slot per list entry with a helmet-grade background, a helmet sprite and a
 * level-and-name label. OnDisable clears the list and resets both slots, and OnDestroy
 * unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class DHBossRaidSlot : MonoBehaviour
{
	public UILabel[] uilabelInfo;
	public UISprite[] sprLevelOfBg;
	public UISprite[] sprPhoto;

	/// <summary>
	/// Holds at most two entries in selection order, and on-screen slot i shows entry i.
	/// </summary>
	public List<PLAYER_LIST> Temp_PlayerAI;

	void Start()
	{
		Temp_PlayerAI = new List<PLAYER_LIST>();
		UpdateUI();
		DHNotificationCenter.instance.AddObserver(this, OnUpdateInfo, "OnUpdateInfo");
	}
	void OnDisable()
	{
		Temp_PlayerAI.Clear();
		uilabelInfo[0].text = string.Empty;
		uilabelInfo[1].text = string.Empty;
		sprLevelOfBg[0].spriteName = DHReInforce.GetSprClassName(eItemClass.C, false);
		sprLevelOfBg[1].spriteName = DHReInforce.GetSprClassName(eItemClass.C, false);
		sprPhoto[0].spriteName = string.Empty;
		sprPhoto[1].spriteName = string.Empty;
	}
	void OnDestroy()
	{
		Temp_PlayerAI.Clear();
		Temp_PlayerAI = null;
		DHNotificationCenter.instance.RemoveObserver(this, "OnUpdateInfo");
	}
	private void OnUpdateInfo(object obj)
	{
		PLAYER_LIST pd = (PLAYER_LIST)obj;
		if(pd.bSelected)
		{
			// A third selection, or a repeat of an entry already held, is ignored, so the list
			// never grows past the two UI slots.
			if(Temp_PlayerAI.Count < 2 && !Temp_PlayerAI.Contains(pd))
			{
				Temp_PlayerAI.Add(pd);
			}
		}
		else
		{
			if(Temp_PlayerAI.Contains(pd))
			{
				Temp_PlayerAI.Remove(pd);
			}
		}

		UpdateUI();
	}
	public int GetTemp_PlayerAICount()
	{
		return Temp_PlayerAI.Count;
	}
	void UpdateUI()
	{
		for (int i = 0; i < 2; i++) 
		{
			sprPhoto[i].spriteName = string.Empty;
			uilabelInfo[i].text = string.Empty;
		}
		string helmetName = "NONE";
		int helmetlv = 1;

		for(int i = 0, max = Temp_PlayerAI.Count; i < max; i++)
		{
			if(Temp_PlayerAI[i] != null)
			{
				// A helmet level of zero or below falls back to row 1 of the helmet table for the
				// grade lookup. The sprite name stays "NONE" in that case.
				if((int)Temp_PlayerAI[i].HelmetLV <= 0)
				{
					helmetlv = 1;
					helmetName = "NONE";
				}
				else
				{
					helmetlv = (int)Temp_PlayerAI[i].HelmetLV;
					helmetName = DHGlobal.s_ScriptCSVPool.ItemHelmet[helmetlv].strUIName;
				}
					
				// strGrade must match an eItemClass member name exactly, otherwise Enum.Parse
				// throws.
				int classNum = (int)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemHelmet[helmetlv].strGrade);
				sprLevelOfBg[i].spriteName = DHReInforce.GetSprClassName((eItemClass)classNum, false);
				if((int)Temp_PlayerAI[i].HelmetLV <= 0)
				{
					sprPhoto[i].spriteName = helmetName;
				}
				else
				{
					sprPhoto[i].spriteName = helmetName;
				}
				uilabelInfo[i].text = "LV :" + Temp_PlayerAI[i].PlayerLv + "\n" + DHGlobal.s_ScriptCSVPool.ClientNameTable[Temp_PlayerAI[i].playrname].name;
			}
		}
	}
}
