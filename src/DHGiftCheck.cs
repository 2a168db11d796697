/*
 * Redeems a gift code. When the gift button event fires, the typed code is posted to a server
 * along with the stored member id, uuid and current character name. The reply is read as a flat
 * list of key/value tokens at fixed positions. Each recognised pair grants something locally:
 * level, gems, gold, stage unlock flags, equipment, pets, wings, skill levels, stones or the ad
 * flag. These are written through TPlayerPrefs, ObscuredPrefs or the shared slot lists on
 * DHGlobal.Instance, with AddEquipMentToShop and AddPet building the items. Afterwards
 * notifications ask other components to refresh, and UpdateResetCharacter sends a follow-up
 * request.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;


/// <summary>
/// Expects m_uiStateMsg and uiobjIInput to be assigned in the scene. OnEnable dereferences both
/// before any button press can reach OnGiftBtn.
/// </summary>
public class DHGiftCheck : MonoBehaviour {	


    public GameObject m_objManager;	
    /// <summary>
    /// Status line for the check. OnEnable hides it, IEGiftCheck shows it, and each stage of the
    /// request overwrites its text.
    /// </summary>
    public UILabel m_uiStateMsg = null;	


    /// <summary>
    /// Filled lazily from uiobjIInput the first time OnEnable runs, then reused on every later
    /// enable.
    /// </summary>
    private UIInput uiInput;
    /// <summary>
    /// Must carry a UIInput component. If GetComponent finds none, uiInput stays null and OnEnable
    /// throws when clearing its value.
    /// </summary>
    public GameObject uiobjIInput;

    void OnDestroy()
    {         
        // Uses the same event name and instance as the AddListener call in Start, so the
        // registration made there is the one removed.
        LVEventListener.RemoveListener("OnGiftBtn", this);
    }

    void Start()
    {        
        // The event name here has to match the string passed to RemoveListener in OnDestroy.
        LVEventListener.AddListener("OnGiftBtn", this);
    }	

	void Update () 
	{
	
	}

    void OnEnable()
    {
        // Each time the panel is shown, the previous status is hidden and the input emptied, so an
        // old code is not displayed or resubmitted.
        m_uiStateMsg.enabled = false;       
        // Only looks up the component once, because after the first enable the field is already
        // set.
        if (uiInput == null)
        {
            uiInput = uiobjIInput.GetComponent<UIInput>();
        }
        // Clears the input so the next press starts from an empty field.
        uiInput.value = string.Empty;
    }


    void OnGiftBtn()
    {
        // Sends the text shown on the input's label rather than uiInput.value. Each press starts a
        // separate coroutine, and nothing here stops a second press from starting another check
        // while one is still running.
        StartCoroutine(IEGiftCheck(uiInput.label.text));
    }

    /// <summary>
    /// Builds the request, waits for the reply, then walks the reply's tokens in a fixed order,
    /// applying each grant as it goes. Parsing runs inside the coroutine, so grants already applied
    /// stay applied if a later step throws. On success it posts refresh notifications and chains
    /// UpdateResetCharacter.
    /// </summary>
    IEnumerator IEGiftCheck(string strPassWord)
	{
		// The form is created before the frame wait. Its fields are only added once the code has
		// been checked as non-empty.
		WWWForm form = new WWWForm();
		// Lets the current frame finish before the status label is touched.
		yield return new WaitForEndOfFrame();

        // The label is shown even for an empty code. In that case nothing else runs, so it keeps
        // whatever text it last had.
        m_uiStateMsg.enabled = true;

        // A null or empty code skips the whole request. No form is sent and no web request is
        // created.
        if (!string.IsNullOrEmpty(strPassWord)) 
		{
			// Identity comes from stored prefs. If nothing was saved, the empty uuid and a member
			// id of 0 are sent as they are.
			string uuid = TPlayerPrefs.GetString("uuid", string.Empty);

			int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

			string name = null;

			// The warrior's name is stored under PlayerName; other characters are stored under
			// curPlayername_ plus their numeric index, e.g. an index of 2 reads curPlayername_2.
			if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )			
				name = TPlayerPrefs.GetString("PlayerName",string.Empty);				
			else
                name = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			
			// These four field names are what the server receives. The code travels under
			// pass_word.
			form.AddField("member_id", imem_id);
			form.AddField("uuid", uuid);
			form.AddField("name", name);            
			form.AddField("pass_word", strPassWord);
			
			// Passing a WWWForm makes this a POST to the CHECK_RESET URL.
			WWW webRequest = new WWW(DHGlobal.Instance.GetURL(eURLMode.CHECK_RESET), form);
			// Sets a deadline three seconds from now for the polling loop below.
			float fTime = Time.time + 3.0f;
			// Refreshes the "Connect Server..." text once per frame until the request finishes or
			// the three seconds pass, whichever comes first.
			while (!webRequest.isDone && ((fTime - Time.time) > 0.0f))
			{
				m_uiStateMsg.text = "Connect Server...";				
				yield return null;
			}
			
			// Waits for the request to finish even after the deadline has passed. The three
			// seconds only bound how long the loop above runs, not the request itself.
			yield return webRequest;
			
			m_uiStateMsg.text = "Check Data...";
			// Both a null error and a non-empty body are required. Either failure falls through to
			// the "Invalid input" branch further down.
			if (webRequest.error == null && string.IsNullOrEmpty(webRequest.text) == false)
			{
				char[] delimiterChars = { '&','=' };
				// Splitting on both & and = flattens the reply into alternating keys and values,
				// e.g. "lv=3&gem=10" becomes ["lv","3","gem","10"]. A key sits at index 2k and its
				// value at 2k+1. Every read below uses these fixed positions rather than looking
				// keys up by name.
				string[] keyAndValue = webRequest.text.Split(delimiterChars);
				
				//key value -> value			
				m_uiStateMsg.text = "Check Data.........";

                // Stays 0 unless the player_type pair is present at its expected position.
                int iPlayer_Type = 0;
                
                // A reply whose first token is empty, such as one starting with & or =, goes to
                // the "Connect Error" branch at the end.
                if (keyAndValue[0] != null && keyAndValue[0] != string.Empty)
				{
					// Rejects an explicit error key or any reply with fewer than 68 tokens (34
					// pairs, indices 0–67). Because of this, every fixed index read below is in
					// range once this check passes.
					if( keyAndValue[0] == "error" || keyAndValue.Length < 68 )
                        m_uiStateMsg.text = "Connect Error";
                    else
                    {
                        // Player type sits at pair 29 but is read before everything else. The
                        // level, stage and skill writes below all branch on it.
                        if( keyAndValue[58] == "player_type" )
                        {                            
                            // This and every int.Parse below throws on a non-numeric value. That
                            // ends the coroutine, keeping any grants already written and leaving
                            // the label at "Check Data.........".
                            iPlayer_Type = int.Parse(keyAndValue[59]);

                            Debug.Log("iPlayer_Type>>>>>>>>>>>" + iPlayer_Type);
                        }
                        

						// Pair 0 is the level. It is saved only when positive, under a key
						// suffixed with the server-sent player type, e.g. p_lv_0 for type 0.
						if( keyAndValue[0] == "lv" )
						{						
							int ilv = int.Parse( keyAndValue[1] );                            
							if( ilv > 0 )
							{                                
                                ObscuredPrefs.SetInt("p_lv_" + iPlayer_Type, ilv);								
							}
						}
						// Pair 1 adds gems to the current encrypted total instead of replacing it.
						if( keyAndValue[2] == "gem" )
						{
							int igem = int.Parse(keyAndValue[3]);
							if ( igem > 0 )
							{                                
                                // Read, add and write back: a stored 100 plus a gift of 50 saves
                                // 150.
                                int idurrentGem = TPlayerPrefs.GetEncryptGem();								                                
                                idurrentGem += igem;								
                                TPlayerPrefs.SetEncryptGem(idurrentGem);

                                // checkgem is a separate running total that grows by the same gift
                                // amount. For example, 20 plus 50 saves 70.
                                int m_checkgem = TPlayerPrefs.GetInt("checkgem", 0);

                                int check_AddTotal = m_checkgem + igem;

                                TPlayerPrefs.SetInt("checkgem", check_AddTotal);
                            }							
						}
						
						// Pair 2 adds gold to the encrypted gold total. Zero or negative amounts
						// are ignored.
						if( keyAndValue[4] == "gold" )
						{					
							int igold = int.Parse(keyAndValue[5]);							
							if ( igold > 0 ) //if i have added mail gold..
							{                                
                                int iCurrentGold = TPlayerPrefs.GetEncryptGold();								
                                iCurrentGold += igold;								
                                TPlayerPrefs.SetEncryptGold(iCurrentGold);
                            }		
						}
						
						// Pair 3 is a flat stage count. It is turned into chapter and stage and
						// then expanded into per-stage unlock flags across the normal, hard, hero
						// and hell tiers.
						if( keyAndValue[6] == "max_stage" )
						{
							int iMaxStage = int.Parse(keyAndValue[7]);
                            
                            // Picks the key scheme from the server-sent type. The warrior branch
                            // writes keys without a player suffix.
                            if (iPlayer_Type == (int)PLAYER.WARRIOR)
                            {
                                if (iMaxStage > 0)
                                {
                                    // Integer division and remainder split the count. With a stage
                                    // count of 10, iMaxStage 73 gives chapter 7 and stage 3.
                                    int chapter = iMaxStage / (int)gOne.Chapter.STAGE_COUNT;
                                    int stage = iMaxStage % (int)gOne.Chapter.STAGE_COUNT;
                                    
                                    int normalChpater = chapter;
                                    // Normal chapters are capped at the lock chapter. With a lock
                                    // of 5, chapter 7 becomes 5 here.
                                    if (normalChpater > DHGlobal.g_ChapterLockCh)
                                        normalChpater = DHGlobal.g_ChapterLockCh;

                                    // Marks every stage of normal chapters 1 to normalChpater−1.
                                    // With normalChpater 5, that is chapters 1–4.
                                    for (int i = 1; i < normalChpater; i++)
                                    {
                                        for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                        {
                                            TPlayerPrefs.SetBool("chap_normal_" + i + "_" + j, true);
                                        }
                                    }

                                    // Marks the first stage stages of the uncapped chapter index.
                                    // In the 73 example that is stages 0–2 of chapter_normal 7.
                                    // When the count divides evenly, stage is 0 and this loop
                                    // writes nothing.
                                    for (int j = 0; j < stage; j++)
                                    {
                                        TPlayerPrefs.SetBool("chap_normal_" + chapter + "_" + j, true);
                                    }

                                    // hard 
                                    if(chapter >= DHGlobal.g_ChapterLockCh)
                                    {
                                        int hardChpater = chapter;
                                        // Hard is capped at twice the lock, so with lock 5 any
                                        // chapter above 10 counts as 10.
                                        if (hardChpater > DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh )
                                            hardChpater = DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh;                                        

                                        // Walks hard chapters 1 through hardChpater−lock. With
                                        // chapter 7 and lock 5, i is 1 and 2: chapter 1 is filled
                                        // completely, and only stages 0–2 of chapter 2 are set.
                                        for (int i = 1; i < (hardChpater - DHGlobal.g_ChapterLockCh) + 1; i++)
                                        {
                                            // The last index is the one that gets the partial
                                            // stage count. Every index before it is filled
                                            // completely.
                                            int max_length = (hardChpater - DHGlobal.g_ChapterLockCh);
                                            if (i < max_length)
                                            {
                                                for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                                {
                                                    TPlayerPrefs.SetBool("chap_hard_" + i + "_" + j, true);
                                                }
                                            }
                                            else
                                            {
                                                // Partial fill for the final hard chapter, using the
                                                // same stage remainder as the normal tier.
                                                for (int j = 0; j < stage; j++)
                                                {
                                                    TPlayerPrefs.SetBool("chap_hard_" + i + "_" + j, true);
                                                }
                                            }
                                        }
                                    }

                                    // hero
                                    if (chapter >= DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh )
                                    {
                                        int hardChpater = chapter;
                                        if (hardChpater > DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)
                                            hardChpater = DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh;                                        

                                        // Loop bound and max_length are both hardChpater minus two
                                        // locks, so the last index gets the partial fill.
                                        for (int i = 1; i < (hardChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh) + 1); i++)
                                        {
                                            int max_length = (hardChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh));
                                            if (i < max_length)
                                            {
                                                for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                                {
                                                    TPlayerPrefs.SetBool("chap_hero_" + i + "_" + j, true);
                                                }
                                            }
                                            else
                                            {
                                                for (int j = 0; j < stage; j++)
                                                {
                                                    TPlayerPrefs.SetBool("chap_hero_" + i + "_" + j, true);
                                                }
                                            }
                                        }
                                    }

                                    // hell

                                    Debug.Log("chapter:" + chapter);

                                    // The hell tier is offset by three locks and capped at four.
                                    // With lock 5, chapter 17 yields hell chapters 1–2, the second
                                    // one partial.
                                    if (chapter >= (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh))
                                    {
                                        int hellChpater = chapter;
                                        if (hellChpater > DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)
                                            hellChpater = DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh;

                                        Debug.Log("hellChpater:" + hellChpater);

                                        // Same full-then-partial split as the hard and hero loops
                                        // above, measured from three locks.
                                        for (int i = 1; i < (hellChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh) + 1); i++)
                                        {
                                            int max_length = (hellChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh));
                                            
                                            if (i < max_length)
                                            {
                                                for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                                {
                                                    TPlayerPrefs.SetBool("chap_hell_" + i + "_" + j, true);
                                                }
                                            }
                                            else
                                            {
                                                for (int j = 0; j < stage; j++)
                                                {
                                                    TPlayerPrefs.SetBool("chap_hell_" + i + "_" + j, true);
                                                }
                                            }
                                        }
                                    }


                                }
                            }
                            else
                            {
                                // Non-warrior types suffix every key with the local
                                // g_CurrentPlayerIndex, not the server-sent type. An example key
                                // is chap_normal_1_0_2.
                                if (iMaxStage > 0)
                                {
                                    int chapter = iMaxStage / (int)gOne.Chapter.STAGE_COUNT;
                                    int stage = iMaxStage % (int)gOne.Chapter.STAGE_COUNT;
                                    int iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
                                        
                                    Debug.Log("chapter:" + chapter + " stage:" + stage);

                                    int normalChpater = chapter;
                                    // The same cap at the lock chapter as in the warrior branch.
                                    if (normalChpater > DHGlobal.g_ChapterLockCh)
                                        normalChpater = DHGlobal.g_ChapterLockCh;

                                    for (int i = 1; i < normalChpater; i++)
                                    {
                                        for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                        {
                                            TPlayerPrefs.SetBool("chap_normal_" + i + "_" + j + "_" + iCurrentPlayer, true);
                                        }
                                    }
                                    // Partial stages of the uncapped chapter for this player. A
                                    // remainder of 0 writes nothing.
                                    for (int j = 0; j < stage; j++)
                                    {
                                        TPlayerPrefs.SetBool("chap_normal_" + chapter + "_" + j + "_" + iCurrentPlayer, true);
                                    }
                                    // hard 
                                    if (chapter > DHGlobal.g_ChapterLockCh)
                                    {
                                        int hardChpater = chapter;
                                        if (hardChpater > DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh )
                                            hardChpater = DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh;

                                        // Unlike the warrior branch, every hard chapter up to and
                                        // including the last one is filled completely. The loop
                                        // after it then writes stages 0..stage−1 of that same last
                                        // chapter.
                                        for (int i = 1; i < (hardChpater - DHGlobal.g_ChapterLockCh) + 1 ; i++)
                                        {
                                            for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                            {
                                                TPlayerPrefs.SetBool("chap_hard_" + i + "_" + j + "_" + iCurrentPlayer, true);
                                            }
                                        }
                                        for (int j = 0; j < stage; j++)
                                        {
                                            // The chapter index is hardChpater minus the lock,
                                            // i.e. the last chapter filled by the loop above.
                                            TPlayerPrefs.SetBool("chap_hard_" + (hardChpater - DHGlobal.g_ChapterLockCh) + "_" + j + "_" + iCurrentPlayer, true);
                                        }
                                    }
                                    // hero
                                    if (chapter >= DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh )
                                    {
                                        int hardChpater = chapter;
                                        if (hardChpater > DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)
                                            hardChpater = DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh;

                                        for (int i = 1; i < (hardChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)) + 1; i++)
                                        {
                                            for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                            {
                                                TPlayerPrefs.SetBool("chap_hero_" + i + "_" + j + "_" + iCurrentPlayer, true);
                                            }
                                        }
                                        for (int j = 0; j < stage; j++)
                                        {
                                            // Targets the final hero chapter, hardChpater minus
                                            // two locks.
                                            TPlayerPrefs.SetBool("chap_hero_" + (hardChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)) + "_" + j + "_" + iCurrentPlayer, true);
                                        }
                                    }
                                        // hell
                                    if (chapter >= (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh))
                                    {
                                        int hellChpater = chapter;
                                        if (hellChpater > DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)
                                            hellChpater = DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh;

                                        for (int i = 1; i < (hellChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)) + 1; i++)
                                        {
                                            for (int j = 0; j < (int)gOne.Chapter.STAGE_COUNT; j++)
                                            {
                                                TPlayerPrefs.SetBool("chap_hell_" + i + "_" + j + "_" + iCurrentPlayer, true);
                                            }
                                        }
                                        for (int j = 0; j < stage; j++)
                                        {
                                            // Targets the final hell chapter, hellChpater minus
                                            // three locks.
                                            TPlayerPrefs.SetBool("chap_hell_" + (hellChpater - (DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh + DHGlobal.g_ChapterLockCh)) + "_" + j + "_" + iCurrentPlayer, true);
                                        }
                                    }
                                }
                            }
						}
						
						// Pairs 4–11 each carry one equipment level. A positive level creates one
						// item for the named slot through AddEquipMentToShop; zero skips it.
						if( keyAndValue[8] == "hm_lv" )
						{
							int LV = int.Parse(keyAndValue[9]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.HELMET);	
							}
						}
						
						if( keyAndValue[10] == "sh_lv" )
						{
							int LV = int.Parse(keyAndValue[11]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.SHOULDER );	
							}
						}
						
						if( keyAndValue[12] == "pt_lv" )
						{
							int LV = int.Parse(keyAndValue[13]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.ARMOR);	
							}
						}
						
						if( keyAndValue[14] == "sd_lv" )
						{
							int LV = int.Parse(keyAndValue[15]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.SHIELD );	
							}
						}
						
						if( keyAndValue[16] == "ft_lv" )
						{
							int LV = int.Parse(keyAndValue[17]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.FOOT );	
							}
						}												
						
						if( keyAndValue[18] == "rg_lv" )
						{
							int LV = int.Parse(keyAndValue[19]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.RING );	
							}
						}
						
						if( keyAndValue[20] == "nk_lv" )
						{
							int LV = int.Parse(keyAndValue[21]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.NECKLARE );	
							}
						}
						
						if( keyAndValue[22] == "wp_lv" )
						{
							int LV = int.Parse(keyAndValue[23]);
							
							if( LV > 0 )
							{
								AddEquipMentToShop( LV , eParts.WEAPON );	
							}
						}
						
						// The pet fields default to 0. Type and rand stay 0 whenever their keys
						// are missing from the expected positions.
						int petLv = 0;
						int pet_tpye = 0;
						int pet_rand = 0;
						if( keyAndValue[24] == "pet_lv" )
						{
							petLv = int.Parse(keyAndValue[25]);
							if( petLv > 0 )
							{
								// Type and rand are only read when the pet level is positive.
								// Otherwise pairs 13 and 14 are not examined at all.
								if( keyAndValue[26] == "pet" )
									pet_tpye = int.Parse(keyAndValue[27]);
								
								if( keyAndValue[28] == "pet_rnd" )
									pet_rand = int.Parse(keyAndValue[29]);							
								
								// Order matters for AddPet: pet type chooses the tables, level
								// indexes the level table, and rand indexes the name and prefab
								// tables.
								AddPet( pet_tpye , petLv , pet_rand );
							}
						}				

						// Unlike the other fields, this one also writes on zero or negative
						// values. A non-positive value turns the stored flag off rather than being
						// skipped.
						if( keyAndValue[30] == "noadsok" )
						{
							int noads = int.Parse(keyAndValue[31]);
							
							if( noads > 0 )
							{
								TPlayerPrefs.SetBool("noadsok", true);
							}
							else
								TPlayerPrefs.SetBool("noadsok", false);
						}
							
						
						// Pair 16 selects a fixed bundle of parts. Any number outside 1–15 grants
						// nothing.
						if( keyAndValue[32] == "event_num" )
						{
							int eventnum = int.Parse(keyAndValue[33]);
							
							Debug.Log("eventnum>>>"+eventnum);
							if( eventnum == 1 ) // rear wing
							{
								PartsItem parts = null;
								// Unlike the other bundles, this call passes false as the last
								// flag.
								parts = DHUtility.OnCreateBasicPartsItem(24, eParts.WING, true, false); // natural wing
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
							}
							else if( eventnum == 2 ) // ultra natural wing
							{
								PartsItem parts = null;
								parts = DHUtility.OnCreateBasicPartsItem(21, eParts.WING, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
							}
                            else if (eventnum == 3) // cadet weapon 
							{								
								PartsItem parts = null;								
								
								// Each bundle part is created separately and added to its own slot
								// list. The same base number is reused across weapon and shield.
								parts = DHUtility.OnCreateBasicPartsItem(296, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(296, eParts.SHIELD, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);								
							}
							else if( eventnum == 4 ) // soldier weapon											
							{								
								PartsItem parts = null;								
								
								parts = DHUtility.OnCreateBasicPartsItem(579, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(579, eParts.SHIELD, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);								
							}						
							else if( eventnum == 5 )
							{
								PartsItem parts = null;								

								parts = DHUtility.OnCreateBasicPartsItem(887, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
							}
							else if( eventnum == 6 )
							{
								PartsItem parts = null;								
								
								parts = DHUtility.OnCreateBasicPartsItem(887, eParts.SHIELD, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
							}
							else if( eventnum == 7 )
							{
								PartsItem parts = null;								

								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
							}
							else if( eventnum == 8 )
							{
								PartsItem parts = null;								
								
								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.SHIELD, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
							}
							else if( eventnum == 9 )
							{
								PartsItem parts = null;
								
								// Grants six pieces: weapon, shield, foot, shoulder, helmet and
								// armor. Armor goes into the Pants list.
								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.SHIELD, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.FOOT, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);								
								
								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.SHOULDER, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);

								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.HELMET, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(899, eParts.ARMOR, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);
							}
							else if( eventnum == 10 )
							{
								PartsItem parts = null;
								
								parts = DHUtility.OnCreateBasicPartsItem(1080, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
							}
							else if( eventnum == 11 )
							{
								PartsItem parts = null;
								
								parts = DHUtility.OnCreateBasicPartsItem(1090, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
							}
							else if( eventnum == 12 )
							{
								PartsItem parts = null;
								
								parts = DHUtility.OnCreateBasicPartsItem(1080, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1080, eParts.SHIELD, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1080, eParts.FOOT, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);								
								
								parts = DHUtility.OnCreateBasicPartsItem(1080, eParts.SHOULDER, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1080, eParts.HELMET, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1080, eParts.ARMOR, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);																
							}						
							else if( eventnum == 13 )
							{
								PartsItem parts = null;
								
								parts = DHUtility.OnCreateBasicPartsItem(1090, eParts.WEAPON, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1090, eParts.SHIELD, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1090, eParts.FOOT, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);								
								
								parts = DHUtility.OnCreateBasicPartsItem(1090, eParts.SHOULDER, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1090, eParts.HELMET, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
								
								parts = DHUtility.OnCreateBasicPartsItem(1090, eParts.ARMOR, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);																
							}
							else if( eventnum == 14 )
							{
								PartsItem parts = null;								
								
								// Integer Random.Range excludes its upper bound, so the wing
								// number is 60–64.
								parts = DHUtility.OnCreateBasicPartsItem(UnityEngine.Random.Range(60, 65), eParts.WING, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
							}
							else if( eventnum == 15 )
							{
								PartsItem parts = null;								
								
								// The upper bound is exclusive, giving 65–70.
								parts = DHUtility.OnCreateBasicPartsItem(UnityEngine.Random.Range(65, 71), eParts.WING, true, true);
								parts.bNewOne = true;
								DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
							}						
							
						}
					
						// Pairs 17–21 are active skill levels 1–5. For the warrior they go to
						// unsuffixed act_skill_N keys; other types get act_skillN_ plus the type
						// number, in both stores.
						if( keyAndValue[34] == "as_1" )
						{
							int skiil_lv = int.Parse(keyAndValue[35]);							
							
							if( skiil_lv > 0 )
							{
                                // for active skill first main player
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{                                    
                                    // The same value is written to both TPlayerPrefs and
                                    // ObscuredPrefs under the same key.
                                    TPlayerPrefs.SetInt("act_skill_1", skiil_lv);
                                    ObscuredPrefs.SetInt("act_skill_1", skiil_lv);									
								}
								else{									
                                    ObscuredPrefs.SetInt("act_skill1_" + iPlayer_Type, skiil_lv);
                                    TPlayerPrefs.SetInt("act_skill1_" + iPlayer_Type, skiil_lv);									
								}
							}
                        }
                        if (keyAndValue[36] == "as_2")
                        {
                            int skiil_lv = int.Parse(keyAndValue[37]);
                            if (skiil_lv > 0)
                            {
                                if (iPlayer_Type == (int)PLAYER.WARRIOR)
                                {
                                    TPlayerPrefs.SetInt("act_skill_2", skiil_lv);
                                    ObscuredPrefs.SetInt("act_skill_2", skiil_lv);
                                }
                                else
                                {
                                    ObscuredPrefs.SetInt("act_skill2_" + iPlayer_Type, skiil_lv);
                                    TPlayerPrefs.SetInt("act_skill2_" + iPlayer_Type, skiil_lv);
                                }
                            }
                        }
                        if (keyAndValue[38] == "as_3")
                        {
                            int skiil_lv = int.Parse(keyAndValue[39]);
                            if (skiil_lv > 0)
                            {
                                if (iPlayer_Type == (int)PLAYER.WARRIOR)
                                {
                                    TPlayerPrefs.SetInt("act_skill_3", skiil_lv);
                                    ObscuredPrefs.SetInt("act_skill_3", skiil_lv);
                                }
                                else
                                {
                                    ObscuredPrefs.SetInt("act_skill3_" + iPlayer_Type, skiil_lv);
                                    TPlayerPrefs.SetInt("act_skill3_" + iPlayer_Type, skiil_lv);
                                }
                            }
                        }
                        if (keyAndValue[40] == "as_4")
                        {
                            int skiil_lv = int.Parse(keyAndValue[41]);
                            if (skiil_lv > 0)
                            {
                                if (iPlayer_Type == (int)PLAYER.WARRIOR)
                                {
                                    TPlayerPrefs.SetInt("act_skill_4", skiil_lv);
                                    ObscuredPrefs.SetInt("act_skill_4", skiil_lv);
                                }
                                else
                                {
                                    ObscuredPrefs.SetInt("act_skill4_" + iPlayer_Type, skiil_lv);
                                    TPlayerPrefs.SetInt("act_skill4_" + iPlayer_Type, skiil_lv);
                                }
                            }
                        }
                        if (keyAndValue[42] == "as_5")
                        {
                            int skiil_lv = int.Parse(keyAndValue[43]);
                            if (skiil_lv > 0)
                            {
                                if (iPlayer_Type == (int)PLAYER.WARRIOR)
                                {
                                    TPlayerPrefs.SetInt("act_skill_5", skiil_lv);
                                    ObscuredPrefs.SetInt("act_skill_5", skiil_lv);
                                }
                                else
                                {
                                    ObscuredPrefs.SetInt("act_skill5_" + iPlayer_Type, skiil_lv);
                                    TPlayerPrefs.SetInt("act_skill5_" + iPlayer_Type, skiil_lv);
                                }
                            }
                        }
                        // Pairs 22–28 are passive levels, using the same warrior / suffixed split
                        // as the active skills and written to both stores.
                        if (keyAndValue[44] == "p_atk")
						{
							int skiil_lv = int.Parse(keyAndValue[45]);							
							if( skiil_lv > 0 )
							{
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{
									TPlayerPrefs.SetInt("psv_atklv", skiil_lv);
									ObscuredPrefs.SetInt("psv_atklv", skiil_lv);
								}
								else{									
									ObscuredPrefs.SetInt("psv_atklv_" + iPlayer_Type, skiil_lv);
									TPlayerPrefs.SetInt("psv_atklv_" + iPlayer_Type, skiil_lv);
								}								
							}
						}
						// For this passive the suffixed keys use the shorter psv_cri_ratio_lv_
						// prefix. The warrior key is psv_criti_ratio_lv.
						if( keyAndValue[46] == "p_critic_ratio" )
						{
							int skiil_lv = int.Parse(keyAndValue[47]);							
							if( skiil_lv > 0 )
							{
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{
									TPlayerPrefs.SetInt("psv_criti_ratio_lv", skiil_lv);
									ObscuredPrefs.SetInt("psv_criti_ratio_lv", skiil_lv);
								}
								else{
									ObscuredPrefs.SetInt("psv_cri_ratio_lv_" + iPlayer_Type , skiil_lv);
									TPlayerPrefs.SetInt("psv_cri_ratio_lv_" + iPlayer_Type , skiil_lv);
								}
							}
						}
						// Same pattern as above: suffixed keys use psv_cri_dmg_lv_, while the
						// warrior key is psv_criti_dmg_lv.
						if( keyAndValue[48] == "p_criti_dmg" )
						{
							int skiil_lv = int.Parse(keyAndValue[49]);							
							if( skiil_lv > 0 )
							{
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{
									TPlayerPrefs.SetInt("psv_criti_dmg_lv", skiil_lv);
									ObscuredPrefs.SetInt("psv_criti_dmg_lv", skiil_lv);
								}
								else{
									ObscuredPrefs.SetInt("psv_cri_dmg_lv_" + iPlayer_Type, skiil_lv);
									TPlayerPrefs.SetInt("psv_cri_dmg_lv_" + iPlayer_Type, skiil_lv);
								}
							}
						}
						// The warrior key is psv_speed_lv, while suffixed keys use psv_spd_lv_.
						if( keyAndValue[50] == "p_spd" )
						{
							int skiil_lv = int.Parse(keyAndValue[51]);							
							if( skiil_lv > 0 )
							{
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{
									TPlayerPrefs.SetInt("psv_speed_lv", skiil_lv);
									ObscuredPrefs.SetInt("psv_speed_lv", skiil_lv);
								}
								else{
									ObscuredPrefs.SetInt("psv_spd_lv_" + iPlayer_Type, skiil_lv);
									TPlayerPrefs.SetInt("psv_spd_lv_" + iPlayer_Type, skiil_lv);
								}
							}
						}
						if( keyAndValue[52] == "p_hpup" )
						{
							int skiil_lv = int.Parse(keyAndValue[53]);							
							if( skiil_lv > 0 )
							{
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{
									TPlayerPrefs.SetInt("psv_hpup_lv", skiil_lv);
									ObscuredPrefs.SetInt("psv_hpup_lv", skiil_lv);
								}
								else{
									ObscuredPrefs.SetInt("psv_hpup_lv_" + iPlayer_Type, skiil_lv);
									TPlayerPrefs.SetInt("psv_hpup_lv_" + iPlayer_Type, skiil_lv);
								}
							}
						}
						if( keyAndValue[54] == "p_armor" )
						{
							int skiil_lv = int.Parse(keyAndValue[55]);							
							if( skiil_lv > 0 )
							{
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{
									TPlayerPrefs.SetInt("psv_armor_lv", skiil_lv);
									ObscuredPrefs.SetInt("psv_armor_lv", skiil_lv);
								}
								else{
									TPlayerPrefs.SetInt("psv_armor_lv_" + iPlayer_Type, skiil_lv);
									ObscuredPrefs.SetInt("psv_armor_lv_" + iPlayer_Type, skiil_lv);
								}
							}
						}
						if( keyAndValue[56] == "p_mp_lv" )
						{
							int skiil_lv = int.Parse(keyAndValue[57]);							
							if( skiil_lv > 0 )
							{	
								if( iPlayer_Type == (int)PLAYER.WARRIOR )
								{
									TPlayerPrefs.SetInt("psv_mp_lv", skiil_lv);
									ObscuredPrefs.SetInt("psv_mp_lv", skiil_lv);
								}
								else
								{
									TPlayerPrefs.SetInt("psv_mp_lv_" + iPlayer_Type, skiil_lv);
									ObscuredPrefs.SetInt("psv_mp_lv_" + iPlayer_Type, skiil_lv);
								}
							}
						}						
						
						
						// Pair 30 adds to the count stored under mystone. A stored 12 plus a gift
						// of 3 saves 15.
						if( keyAndValue[60] == "green_stone" )
						{
							int greenStoneMout = int.Parse(keyAndValue[61]);
							
							if( greenStoneMout > 0 )
							{
								int m_CurrentGreenStone = TPlayerPrefs.GetInt("mystone",0);
								
								m_CurrentGreenStone += greenStoneMout;
								
								TPlayerPrefs.SetInt("mystone",m_CurrentGreenStone);
							}
						}
						
						// Pair 31 adds to the count stored under crackdiamond, in the same
						// read-add-write way.
						if( keyAndValue[62] == "soulstone" )
						{
							int soulstone = int.Parse(keyAndValue[63]);
							
							if( soulstone > 0 )
							{
								int m_CurrentSoulStone = TPlayerPrefs.GetInt("crackdiamond",0);
								
								m_CurrentSoulStone += soulstone;
								
								TPlayerPrefs.SetInt("crackdiamond",m_CurrentSoulStone);
							}
						}
						
						// The wing gift is pair 33 but is applied before the pet gift in pair 32.
						// The two are independent, so either can be present alone.
						if(  keyAndValue[66] == "wing_gift" )
						{
							int iWings_number = int.Parse(keyAndValue[67]);
							
							if( iWings_number > 0 )
							{								
								// The same wing numbers 24 and 21 and the same flags are used as
								// event numbers 1 and 2 above.
								if( iWings_number == 1 ) // natural
								{
									PartsItem parts = null;
									parts = DHUtility.OnCreateBasicPartsItem(24, eParts.WING, true, false); // natural wing
									parts.bNewOne = true;
									DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
								}
								else if( iWings_number == 2 ) // ultra natural wing
								{
									PartsItem parts = null;
									parts = DHUtility.OnCreateBasicPartsItem(21, eParts.WING, true, true);
									parts.bNewOne = true;
									DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
								}
								else if( iWings_number == 3 )
								{
									PartsItem parts = null;									
									// Upper bound exclusive: one wing from 60–64.
									parts = DHUtility.OnCreateBasicPartsItem(UnityEngine.Random.Range(60,65), eParts.WING, true, true);
									parts.bNewOne = true;
									DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
								}
								else if( iWings_number == 4 )
								{
									PartsItem parts = null;									
									// Upper bound exclusive: one wing from 65–70.
									parts = DHUtility.OnCreateBasicPartsItem(UnityEngine.Random.Range(65,71), eParts.WING, true, true);
									parts.bNewOne = true;
									DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
								}
							}
						}
						
						// Pair 32 maps one number to a level-1 pet of a fixed type and order.
						// Numbers outside 1–20 grant nothing.
						if(  keyAndValue[64] == "pet_gift" )
						{
							int iPetNumber = int.Parse(keyAndValue[65]);
							
							if( iPetNumber > 0 )
							{								
								// 1–8 give ATK pets with orders 1–8, 9–15 give HP pets with orders
								// 1–7, and 16–20 give DEF pets with orders 1–5.
								switch( iPetNumber )
								{
								case 1: // 1    
									AddPet( (int)ePetProperty.ATK , 1 , 1);
									break;
								case 2: // 2
									AddPet( (int)ePetProperty.ATK , 1 , 2);
									break;
								case 3: // 3
									AddPet( (int)ePetProperty.ATK , 1 , 3);
									break;
								case 4: // 4
									AddPet( (int)ePetProperty.ATK , 1 , 4);
									break;
								case 5: // 5
									AddPet( (int)ePetProperty.ATK , 1 , 5);
									break;
								case 6: // 6
									AddPet( (int)ePetProperty.ATK , 1 , 6);
									break;
								case 7: // 7
									AddPet( (int)ePetProperty.ATK , 1 , 7);
									break;
								case 8: // 8
									AddPet( (int)ePetProperty.ATK , 1 , 8);
									break;
								case 9: // 9
									AddPet( (int)ePetProperty.HP , 1 , 1);
									break;
								case 10: // 10
									AddPet( (int)ePetProperty.HP , 1 , 2);
									break;
								case 11: // 11
									AddPet( (int)ePetProperty.HP , 1 , 3);
									break;
								case 12: // 12
									AddPet( (int)ePetProperty.HP , 1 , 4);
									break;
								case 13: // 13
									AddPet( (int)ePetProperty.HP , 1 , 5);
									break;
								case 14: // 14
									AddPet( (int)ePetProperty.HP , 1 , 6);
									break;
								case 15: // 15
									AddPet( (int)ePetProperty.HP , 1 , 7);
									break;
								case 16: // 16
									AddPet( (int)ePetProperty.DEF , 1 , 1);
									break;
								case 17: // 17
									AddPet( (int)ePetProperty.DEF , 1 , 2);
									break;
								case 18: // 18
									AddPet( (int)ePetProperty.DEF , 1 , 3);
									break;
								case 19: // 19
									AddPet( (int)ePetProperty.DEF , 1 , 4);
									break;
								case 20: // 20
									AddPet( (int)ePetProperty.DEF , 1 , 5);
									break;							
								default:
									break;
								}
							}
						}
						
						// Reached whenever every parse above succeeded, even if no field actually
						// granted anything.
						m_uiStateMsg.text = "SUCCESS ,Goto Inventory and check it !";
						
						// Notifies the UI manager first. The short wait below separates this from
						// the asset refresh sent to the player.
						DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);				
						
						yield return new WaitForSeconds(0.25f);
						
						// Asks the player side to refresh its displayed assets after the prefs and
						// slot lists above have changed.
						DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UPDATEA_MYASSET); 
						
						// These reads only feed the log line below and do not change state.
						int m_CurrentSoulStone_ = TPlayerPrefs.GetInt("crackdiamond", 0);
						int m_CurrentGreenStone_ = TPlayerPrefs.GetInt("mystone", 0);
						Debug.Log("m_CurrentSoulStone>>>" + m_CurrentSoulStone_ + "m_CurrentGreenStone_:" + m_CurrentGreenStone_);

						// Started by name, so it only resolves to a coroutine method on this
						// MonoBehaviour. It runs on its own and is not awaited here.
						StartCoroutine("UpdateResetCharacter");
						
					}
				}
				else
				{
					// Reached when the first token is empty; a reply that starts with a delimiter
					// ends up here.
					m_uiStateMsg.text = "Connect Error";	
				}	
			}		
			else
			{
				// Shown when the request reported an error or returned an empty body, including
				// after the three-second polling ended.
				m_uiStateMsg.text = "Invalid input";	
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
			}
			// Disposes the request on every path that created one, once its text has been read.
			webRequest.Dispose();		
		}		
	}

    /// <summary>
    /// Posts the current character name, uuid and member id to the UPDATE_RESET_CHARACTER URL and
    /// logs any reply. It changes no local state.
    /// </summary>
    IEnumerator UpdateResetCharacter()
    {
        WWWForm form = new WWWForm();

        string name = null;
        // Uses the same name lookup as IEGiftCheck, so both requests identify the same character.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        else
            name = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);

        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        int member_id = TPlayerPrefs.GetInt("mem_id", 0);


        // Field order does not match the first request. Fields are sent by name, so order does not
        // matter.
        form.AddField("name", name);
        form.AddField("member_id", member_id);
        form.AddField("uuid", uuid);

        WWW webRequest = new WWW(
         DHGlobal.Instance.GetURL(eURLMode.UPDATE_RESET_CHARACTER), form);      
     
        // There is no deadline here; the coroutine waits for as long as the request takes.
        yield return webRequest;

        // Only a non-empty reply is logged. Errors are not checked before disposing.
        if (string.IsNullOrEmpty(webRequest.text) == false)
        {
            Debug.Log("webRequest:" + webRequest.text);
        }
        webRequest.Dispose();
    }

    /// <summary>
    /// Builds one Pet, appends it to DHGlobal.Instance.PetStoreSlot and raises the GotoPetshop
    /// flag. pet_type picks which level and name tables are used, pet_order indexes the prefab and
    /// name rows, and pet_lv indexes the level row.
    /// </summary>
    void AddPet( int pet_type , int pet_lv , int pet_order)
    {        
        Pet m_Pet = new Pet();

        // Accumulates the per-level bonus across all levels below pet_lv. It is reset in each case
        // before summing.
        float fBuf = 0f;
        switch( pet_type )
        { 
        case (int)ePetProperty.ATK: // atk pet                    
            m_Pet.m_ePetProperty = ePetProperty.ATK;
            // Prefab name and pet name both come from the row at pet_order, so that index must
            // exist in both ATK tables.
            m_Pet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[pet_order].Ui_Prefabe_Name;
            m_Pet.PetName = DHGlobal.s_ScriptCSVPool.PetNamAtkTable[pet_order].strPetName;            
            // ATK orders 5–8 roll a bonus from the higher range, 20–59 (integer Random.Range
            // excludes the max). All other orders roll 5–29.
            if (pet_order == 5 || pet_order == 6 || pet_order == 7 || pet_order == 8)
                m_Pet.AtkUpToPlayer = UnityEngine.Random.Range(20, 60);
            else
                m_Pet.AtkUpToPlayer = UnityEngine.Random.Range(5, 30);

            fBuf = 0f;
            // Sums fAddBuf for levels 1 to pet_lv−1. A level-3 pet adds rows 1 and 2; a level-1
            // pet adds nothing.
            for (int i = 1; i < pet_lv; ++i)
                fBuf += DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[i].fAddBuf;

            m_Pet.AtkUpToPlayer += fBuf;
            m_Pet.DefUpToPlayer = 0;
            m_Pet.HPUpToPlayer = 0;
            m_Pet.bnew = true;

            // Base stats come from the single row at pet_lv, unlike the bonus, which sums the rows
            // below it.
            m_Pet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].Hp;
            m_Pet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].m_AddCriti;
            m_Pet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].Atk;
            m_Pet.BasicDef = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].Def;
            m_Pet.LV = pet_lv;            
            break;
        case (int)ePetProperty.DEF:
            m_Pet.m_ePetProperty = ePetProperty.DEF;
            m_Pet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[pet_order].Ui_Prefabe_Name;
            m_Pet.PetName = DHGlobal.s_ScriptCSVPool.PetNameDefTable[pet_order].strPetName;
            m_Pet.AtkUpToPlayer = 0;

            // For DEF only orders 5–7 get the 20–59 range. Order 8 falls back to 5–29.
            if (pet_order == 5 || pet_order == 6 || pet_order == 7 )
                m_Pet.DefUpToPlayer = UnityEngine.Random.Range(20, 60);
            else
                m_Pet.DefUpToPlayer = UnityEngine.Random.Range(5, 30);

            fBuf = 0f;
            for (int i = 1; i < pet_lv; ++i)
                fBuf += DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[i].fAddBuf;

            m_Pet.DefUpToPlayer += fBuf;
            m_Pet.HPUpToPlayer = 0;
            m_Pet.bnew = true;

            m_Pet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Hp;
            m_Pet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].m_AddCriti;
            m_Pet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Atk;
            m_Pet.BasicDef = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Def;
            m_Pet.LV = pet_lv;
            break;
        case (int)ePetProperty.HP:
            m_Pet.m_ePetProperty = ePetProperty.HP;
            m_Pet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[pet_order].Ui_Prefabe_Name;
            m_Pet.PetName = DHGlobal.s_ScriptCSVPool.PetNameHpTable[pet_order].strPetName;
            m_Pet.AtkUpToPlayer = 0;
            m_Pet.DefUpToPlayer = 0;
            // The HP bonus always rolls 5–54, whatever the order.
            m_Pet.HPUpToPlayer = UnityEngine.Random.Range(5, 55);
            fBuf = 0f;
            for (int i = 1; i < pet_lv; ++i)
                fBuf += DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[i].fAddBuf;

            m_Pet.HPUpToPlayer += fBuf;
            m_Pet.bnew = true;

            m_Pet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].Hp;
            m_Pet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].m_AddCriti;
            m_Pet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].Atk;
            m_Pet.BasicDef = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].Def;
            m_Pet.LV = pet_lv;
            break;
        default:
            // Unmatched types are built from the DEF tables. m_ePetProperty is not set here, so it
            // keeps the Pet default.
            m_Pet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[pet_order].Ui_Prefabe_Name;
            m_Pet.PetName = DHGlobal.s_ScriptCSVPool.PetNameDefTable[pet_order].strPetName;
            m_Pet.AtkUpToPlayer = 0;

            if (pet_order == 5 || pet_order == 6 || pet_order == 7)
                m_Pet.DefUpToPlayer = UnityEngine.Random.Range(20, 60);
            else
                m_Pet.DefUpToPlayer = UnityEngine.Random.Range(5, 30);

            fBuf = 0f;
            for (int i = 1; i < pet_lv; ++i)
                fBuf += DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[i].fAddBuf;

            m_Pet.DefUpToPlayer += fBuf;
            m_Pet.HPUpToPlayer = 0;
            m_Pet.bnew = true;

            m_Pet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Hp;
            m_Pet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].m_AddCriti;
            m_Pet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Atk;
            m_Pet.BasicDef = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Def;
            m_Pet.LV = pet_lv;
            break;
        }

        // This provisional id is overwritten by the renumbering loop below.
        m_Pet.order_Id = DHGlobal.Instance.PetStoreSlot.Count + 1;
        
		DHGlobal.Instance.PetStoreSlot.Add(m_Pet);                
        
        int iTotal = DHGlobal.Instance.PetStoreSlot.Count;
        // Renumbers every stored pet by position, 0 to count−1. With three existing pets, the new
        // one ends up with id 3.
        for (int i = 0; i < iTotal; ++i)
        {
            DHGlobal.Instance.PetStoreSlot[i].order_Id = i;
        }
        
        // Flag read elsewhere. It is set after every pet added, even for pets from the gift paths.
        TPlayerPrefs.SetBool("GotoPetshop" , true);                             
    }
	
	/// <summary>
	/// Creates one item of the given level for one equipment slot, appends it to the matching
	/// acquired slot list and marks it new. The two false flags differ from the true flags used for
	/// event items.
	/// </summary>
	void AddEquipMentToShop ( int insertLv , eParts InPart )
	{
		PartsItem parts = null;
		
		int currentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
		
		switch( InPart )
		{			
		case eParts.WEAPON:
						
			// The item is added first and flagged afterwards; both steps act on the same object.
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.WEAPON, false, false);			
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			parts.bNewOne = true;
			
			break;
			
		case eParts.HELMET:
						
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.HELMET, false, false);
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
			parts.bNewOne = true;
			
			break;
			
		case eParts.SHOULDER:
			
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.SHOULDER, false, false);
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);
			parts.bNewOne = true;
			
			break;
			
		case eParts.ARMOR:
			
			// Armor items are stored in the Pants list, matching where the event bundles put
			// armor.
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.ARMOR, false, false);
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);
			parts.bNewOne = true;
			
			break;
			
		case eParts.SHIELD:
						
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.SHIELD, false, false);
			parts.bNewOne = true;
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			
			break;
			
		case eParts.FOOT:
			
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.FOOT, false, false);
			parts.bNewOne = true;
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);
			
			break;
			
		case eParts.WING:
			
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.WING, false, false);
			parts.bNewOne = true;
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
			
			break;
			
		case eParts.NECKLARE:
			
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.NECKLARE, false, false);
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Add(parts);
			parts.bNewOne = true;
			
			break;
			
		case eParts.RING:
			
			parts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.RING, false, false);
			DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Add(parts);
			parts.bNewOne = true;
			
			break;
			
		default:
			
			// Any part without a case is logged, and nothing is created or added.
			Debug.LogError("=====================Critical error ===:" + InPart);
			break;
		}        
	}

}
