/*
 * Shows the result of an equipment random box in three display slots, each made of a class badge
 * sprite, an item icon sprite and a highlight effect object. The public result methods fill in the
 * title, message and confirm labels and load one atlas per slot. They then decide a grade for each
 * slot and pass it to one of two helpers. AddPremiumEquipMent builds a PartsItem and appends it to
 * the matching list in the DHGlobal acquired slot list, while ShowOnlyImage just picks a random
 * item's UI name from the CSV pool. Both helpers use the same chapter-based index bands, and the
 * one-pick methods award at most the chosen slot while the three-item methods award every slot.
 */
using UnityEngine;

/// <summary>
/// Slot N (1 to 3) pairs m_sprColorOfLevelN, m_sprSelected_EqupItemN and FXSelctedN, and the
/// helpers' InCount argument 0, 1, 2 addresses slots 1, 2, 3.
/// </summary>
public class DHEquipRndBoxResult : MonoBehaviour {

	
	/// <summary>
	/// Grade tags passed to the helpers. Non-wing parts branch on S, A and B, and only the wing
	/// branch of AddPremiumEquipMent also tests SS. ShowOnlyImage ignores the grade for wings.
	/// </summary>
	enum cCLASSEQ {		
		B,
		A,
		S,
		SS,
		
		MAX
	};

	cCLASSEQ 	m_cCLASSEQ;

	/// <summary>
	/// Header sprite, whose sprite name each result method assigns for itself.
	/// </summary>
	public UISprite m_sprTitle;
	public UILabel	m_uiTitle;
	public UILabel	m_uiCelebrateMsg;		
	public UILabel	m_uisure;
	
	/// <summary>
	/// Class badges per slot. The one-pick and three-item methods set them to "ClassA", "ClassB" or
	/// "ClassS", and ShowPreminumFor3EAWeponResult sets them from each item's grade.
	/// </summary>
	public UISprite m_sprColorOfLevel1;
	public UISprite	m_sprColorOfLevel2;
	public UISprite m_sprColorOfLevel3;
	
	/// <summary>
	/// Item icons. Their atlas is replaced on every call and their sprite name is then set to an
	/// item's UI name, so the atlas passed for a slot has to contain every name that slot can
	/// receive. The chosen slot is scaled to 1.5 and the others are reset to 1.
	/// </summary>
	public UISprite m_sprSelected_EqupItem1;
	public UISprite m_sprSelected_EqupItem2;
	public UISprite m_sprSelected_EqupItem3;
	
	/// <summary>
	/// Highlight effects. At most one is switched on, for the slot the player picked in a one-pick
	/// result.
	/// </summary>
	public GameObject FXSelcted1;
	public GameObject FXSelcted2;
	public GameObject FXSelcted3;

	UIAtlas 	m_uiatlas;

	/// <summary>
	/// Starts with every highlight hidden, and the result methods hide them again before they
	/// choose one.
	/// </summary>
	void Start(){
	
		FXSelcted1.SetActive		(false);
		FXSelcted2.SetActive		(false);
		FXSelcted3.SetActive		(false);
	}

	void OnEnable() {

	}

	void Update() {
	
	}
	
	/// <summary>
	/// Result for a general one-pick box: InSelected (0 to 2) is the slot the player chose, and
	/// Inpart1..3 is the part shown in each slot. In about one call in seven, an A grade is placed
	/// on a random slot, and the pick receives A only if that slot is the chosen one. Otherwise the
	/// pick receives B and an A image is shown on another slot. The header is always the weapon
	/// button.
	/// </summary>
	public void OnGeneralEquipOneResult(int InSelected,
										eParts Inpart1,
										eParts Inpart2,
										eParts Inpart3,
										
										UIAtlas	m_uiatlas1,
		                                UIAtlas	m_uiatlas2,
		                                UIAtlas	m_uiatlas3,
		                                
		                                string 	strTitle,
										string	strCelebrate,
										string	strOk){
		
		// Clears the previous call's highlight and enlargement, since the same component can show
		// several results in a row.
		FXSelcted1.SetActive		(false);
		FXSelcted2.SetActive		(false);
		FXSelcted3.SetActive		(false);		
		
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		
		// The atlases are set before any spriteName is assigned further down, so the names resolve
		// against the new atlases.
		m_sprSelected_EqupItem1	.atlas = m_uiatlas1;
		m_sprSelected_EqupItem2	.atlas = m_uiatlas2;
		m_sprSelected_EqupItem3	.atlas = m_uiatlas3;
		
		Debug.Log("InSelected>>>>>>>>>>>>>>>>" + InSelected);
		
		// Enlarges and highlights the chosen slot. A value outside 0 to 2 leaves every slot plain.
		switch (InSelected){
		case 0:			
			FXSelcted1.SetActive(true);			
			m_sprSelected_EqupItem1.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

			break;
		case 1:			
			FXSelcted2.SetActive(true);			
			m_sprSelected_EqupItem2.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

			break;
		case 2:			
			FXSelcted3.SetActive(true);
			m_sprSelected_EqupItem3.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

			break;
		}		
		
		// rndRatio is 0 to 999, and the test below passes for 501 to 649. That is 149 values,
		// about 14.9 percent of calls.
		int rndRatio = Random.Range(0, 1000);
			
		//---GENERAL----
		m_sprTitle.spriteName 				= "button_weapon";
		m_uiTitle.text						= strTitle;
		// The verbatim @"\n" is a backslash followed by n, so a message stored with escaped line
		// breaks is shown with real line breaks.
		m_uiCelebrateMsg.text				= strCelebrate.Replace(@"\n", "\n");
		m_uisure.text 						= strOk;		
		//---GENERAL----
		
		
		int rndPosition = 0;		
		// Rare branch: the A grade goes to a random slot, whatever slot the player picked.
		if (rndRatio > 500 && rndRatio < 650){
			
			Debug.Log("=========A=============");
			
			// The integer Random.Range excludes the upper bound, so this returns 0, 1 or 2.
			rndPosition = Random.Range(0, 3);
			

			Debug.LogError("rndRatio>>>>>>>>>>>>>>" + rndRatio + "rndPosition:" + rndPosition);




			// Case k puts the ClassA badge and an A item on slot k+1 and B on the other two.
			// Example: with InSelected 1 and rndPosition 1, Inpart2 is awarded as A. With
			// rndPosition 0, Inpart2 is awarded as B and slot 1 shows an A image.
			switch (rndPosition){
			case 0:
				//-------1-------
				{
					m_sprColorOfLevel1		.spriteName = "ClassA"	;
					m_sprColorOfLevel2		.spriteName = "ClassB"	;
					m_sprColorOfLevel3		.spriteName = "ClassB"	;
					
					// In each case only the chosen index goes through AddPremiumEquipMent and the
					// others are images only, so at most one item is added per call.
					if (InSelected == 0){
						AddPremiumEquipMent(	Inpart1, cCLASSEQ.A, 0);
					}
					else {
						ShowOnlyImage(			Inpart1, cCLASSEQ.A, 0);
					}
					
					if (InSelected == 1){
						AddPremiumEquipMent(	Inpart2, cCLASSEQ.B, 1);
					}
					else {
						ShowOnlyImage(			Inpart2, cCLASSEQ.B, 1);
					}
					
					if (InSelected == 2){
						AddPremiumEquipMent(	Inpart3, cCLASSEQ.B, 2);
					}
					else {
						ShowOnlyImage(			Inpart3, cCLASSEQ.B, 2);
					}
				}
				
				break;
			case 1:
				//-------2-------
				{
					m_sprColorOfLevel1		.spriteName = "ClassB"	;
					m_sprColorOfLevel2		.spriteName = "ClassA"	;
					m_sprColorOfLevel3		.spriteName = "ClassB"	;
					
					if (InSelected == 0){
						AddPremiumEquipMent(	Inpart1, cCLASSEQ.B, 0);
					}
					else {
						ShowOnlyImage(			Inpart1, cCLASSEQ.B, 0);
					}
					
					if (InSelected == 1){
						AddPremiumEquipMent(	Inpart2, cCLASSEQ.A, 1);
					}
					else {
						ShowOnlyImage(			Inpart2, cCLASSEQ.A, 1);
					}
					
					if (InSelected == 2){
						AddPremiumEquipMent(	Inpart3, cCLASSEQ.B, 2);
					}
					else {
						ShowOnlyImage(			Inpart3, cCLASSEQ.B, 2);
					}
				}
				
				break;				
			case 2:				
				//-------3-------
				{
					m_sprColorOfLevel1		.spriteName = "ClassB"	;
					m_sprColorOfLevel2		.spriteName = "ClassB"	;
					m_sprColorOfLevel3		.spriteName = "ClassA"	;
					
					if (InSelected == 0){
						AddPremiumEquipMent(	Inpart1, cCLASSEQ.B, 0);
					}
					else {
						ShowOnlyImage(			Inpart1, cCLASSEQ.B, 0);
					}
					
					if (InSelected == 1){
						AddPremiumEquipMent(	Inpart2, cCLASSEQ.B, 1);
					}
					else {
						ShowOnlyImage(			Inpart2, cCLASSEQ.B, 1);
					}
					
					if (InSelected == 2){
						AddPremiumEquipMent(	Inpart3, cCLASSEQ.A, 2);
					}
					else {
						ShowOnlyImage(			Inpart3, cCLASSEQ.A, 2);
					}
				}
				
				break;
			}
			
		}
		else {
						
			Debug.Log("=========B=============" + "InSelected:" + InSelected);

			// Common branch: the pick receives B, and the A badge and image move to the next slot,
			// wrapping from slot 3 to slot 1 (0 shows A on slot 2, 1 on slot 3, 2 on slot 1). An
			// InSelected outside 0 to 2 updates no badge or icon here.
			if (InSelected == 0){
				//-------1-------
				{
					
					m_sprColorOfLevel1		.spriteName = "ClassB"	;
					m_sprColorOfLevel2		.spriteName = "ClassA"	;
					m_sprColorOfLevel3		.spriteName = "ClassB"	;
					
					AddPremiumEquipMent(	Inpart1, cCLASSEQ.B, 0);

					ShowOnlyImage(			Inpart2, cCLASSEQ.A, 1);

					ShowOnlyImage(			Inpart3, cCLASSEQ.B, 2);
				}
				
			}
			else if(InSelected == 1){
				//-------2-------
				{
					m_sprColorOfLevel1		.spriteName = "ClassB"	;
					m_sprColorOfLevel2		.spriteName = "ClassB"	;
					m_sprColorOfLevel3		.spriteName = "ClassA"	;
					
					ShowOnlyImage(		Inpart1, cCLASSEQ.B, 0);
					AddPremiumEquipMent(Inpart2, cCLASSEQ.B, 1);
					ShowOnlyImage(		Inpart3, cCLASSEQ.A, 2);

				}				
			}
			else if(InSelected == 2){
				//-------3-------
				{
					m_sprColorOfLevel1		.spriteName = "ClassA"	;
					m_sprColorOfLevel2		.spriteName = "ClassB"	;
					m_sprColorOfLevel3		.spriteName = "ClassB"	;
					
					ShowOnlyImage(		Inpart1, cCLASSEQ.A, 0);
					ShowOnlyImage(		Inpart2, cCLASSEQ.B, 1);
					AddPremiumEquipMent(Inpart3, cCLASSEQ.B, 2);
				}
				

			}
			
		}
	}

	/// <summary>
	/// Result for a premium one-pick box. It has the same flow as OnGeneralEquipOneResult one grade
	/// higher: the baseline is A and the rare grade is S. With bClassA true, each S badge and item
	/// becomes A, so all three slots show A and the pick receives A.
	/// </summary>
	public void OnShowPreminumOneResult(int InSelected,
										eParts Inpart1,
										eParts Inpart2,
										eParts Inpart3,
										
										UIAtlas	m_uiatlas1,
		                                UIAtlas	m_uiatlas2,
		                                UIAtlas	m_uiatlas3,
		                                
		                                string 	strTitle,
										string	strCelebrate,
		                                string 	strOk,
		                                bool	bClassA=false){
		
		FXSelcted1.SetActive		(false);
		FXSelcted2.SetActive		(false);
		FXSelcted3.SetActive		(false);		
		
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		
		m_sprSelected_EqupItem1	.atlas = m_uiatlas1;
		m_sprSelected_EqupItem2	.atlas = m_uiatlas2;
		m_sprSelected_EqupItem3	.atlas = m_uiatlas3;
		
		Debug.Log("InSelected:" + InSelected);

		switch (InSelected){
		case 0:			
			FXSelcted1.SetActive(true);			
			m_sprSelected_EqupItem1.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			break;
		case 1:			
			FXSelcted2.SetActive(true);			
			m_sprSelected_EqupItem2.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			break;
		case 2:			
			FXSelcted3.SetActive(true);
			m_sprSelected_EqupItem3.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			break;
		}
		
						
	
		m_uiTitle			.text 			= strTitle;
		// Unlike the general result, the message is used as given, without converting backslash-n
		// sequences into line breaks.
		m_uiCelebrateMsg	.text			= strCelebrate;
		m_uisure			.text			= strOk;

		
				
		int rndRatio 		= Random.Range(0, 1000);


		// Only Inpart1 decides the header: a weapon gives the weapon button, and any other part
		// gives the helmet button.
		if (Inpart1 == eParts.WEAPON)
		{
			m_sprTitle			.spriteName 	= "button_weapon"		;
		}
		else { // armor
			m_sprTitle			.spriteName 	= "button_helmet"		;
		}
		
		int rndPosition = 0;		
		// Same 501 to 649 window as the general result. Inside it, the S goes to slot
		// rndPosition+1, and the pick receives S only when the two match.
		if (rndRatio > 500 && rndRatio < 650){

			rndPosition = Random.Range(0, 3);

			Debug.LogError("rndRatio>>>>>>>>>>>>>>" + rndRatio + "rndPosition:" + rndPosition);




			switch (rndPosition){
			case 0:
				//-------1-------
				{
					// The badge and the item grade for this slot are both keyed on bClassA, so the
					// shown badge matches the grade handed to the helpers.
					if (bClassA == true){
						m_sprColorOfLevel1.spriteName = "ClassA"	;
					}
					else {
						m_sprColorOfLevel1.spriteName = "ClassS"	;
					}
					
					m_sprColorOfLevel2	.spriteName = "ClassA"	;
					m_sprColorOfLevel3	.spriteName = "ClassA"	;
					
					if (bClassA == true){
						if (InSelected == 0){
							AddPremiumEquipMent(	Inpart1, cCLASSEQ.A, 0);
						}
						else {
							ShowOnlyImage(			Inpart1, cCLASSEQ.A, 0);
						}
					}
					else {

						if (InSelected == 0){
							AddPremiumEquipMent(	Inpart1, cCLASSEQ.S, 0);
						}
						else {
							ShowOnlyImage(			Inpart1, cCLASSEQ.S, 0);
						}
					}
							
					if (InSelected == 1){
						AddPremiumEquipMent(	Inpart2, cCLASSEQ.A, 1);
					}
					else {
						ShowOnlyImage(			Inpart2, cCLASSEQ.A, 1);
					}
					
					if (InSelected == 2){
						AddPremiumEquipMent(	Inpart3, cCLASSEQ.A, 2);
					}
					else {
						ShowOnlyImage(			Inpart3, cCLASSEQ.A, 2);
					}
				}
				
				break;
			case 1:
				//-------2-------
				{
					m_sprColorOfLevel1	.spriteName = "ClassA"	;


					if (bClassA == true){
						m_sprColorOfLevel2.spriteName = "ClassA"	;
					}
					else {
						m_sprColorOfLevel2.spriteName = "ClassS"	;
					}
					
					m_sprColorOfLevel3	.spriteName = "ClassA"	;
					
					if (InSelected == 0){
						AddPremiumEquipMent(	Inpart1, cCLASSEQ.A, 0);
					}
					else {
						ShowOnlyImage(			Inpart1, cCLASSEQ.A, 0);
					}


					if (bClassA == true){
						if (InSelected == 1){
							AddPremiumEquipMent(	Inpart2, cCLASSEQ.A, 1);
						}
						else {
							ShowOnlyImage(			Inpart2, cCLASSEQ.A, 1);
						}
					}
					else {
						if (InSelected == 1){
							AddPremiumEquipMent(	Inpart2, cCLASSEQ.S, 1);
						}
						else {
							ShowOnlyImage(			Inpart2, cCLASSEQ.S, 1);
						}
					}
					
					if (InSelected == 2){
						AddPremiumEquipMent(	Inpart3, cCLASSEQ.A, 2);
					}
					else {
						ShowOnlyImage(			Inpart3, cCLASSEQ.A, 2);
					}
				}
				
				break;				
			case 2:				
				//-------3-------
				{
					m_sprColorOfLevel1	.spriteName = "ClassA"	;
					m_sprColorOfLevel2	.spriteName = "ClassA"	;
					if (bClassA == true){
						m_sprColorOfLevel3.spriteName = "ClassA"	;
					}
					else {
						m_sprColorOfLevel3.spriteName = "ClassS"	;
					}

					if (InSelected == 0){
						AddPremiumEquipMent(	Inpart1, cCLASSEQ.A, 0);
					}
					else {
						ShowOnlyImage(			Inpart1, cCLASSEQ.A, 0);
					}
					
					if (InSelected == 1){
						AddPremiumEquipMent(	Inpart2, cCLASSEQ.A, 1);
					}
					else {
						ShowOnlyImage(			Inpart2, cCLASSEQ.A, 1);
					}
					

					if (bClassA == true){
						if (InSelected == 2){
							AddPremiumEquipMent(	Inpart3, cCLASSEQ.A, 2);
						}
						else {
							ShowOnlyImage(			Inpart3, cCLASSEQ.A, 2);
						}
					}
					else {
						if (InSelected == 2){
							AddPremiumEquipMent(	Inpart3, cCLASSEQ.S, 2);
						}
						else {
							ShowOnlyImage(			Inpart3, cCLASSEQ.S, 2);
						}
					}

				}
				
				break;
			}
			
		}
		else {
			
			// Common branch: the pick receives A, and the S badge and image (A with bClassA) sit
			// on the next slot, wrapping from 3 to 1. Example: InSelected 2 with bClassA false
			// shows ClassS and an S image on slot 1 and awards an A item for Inpart3.
			if (InSelected == 0){
				//-------1-------
				{
					m_sprColorOfLevel1	.spriteName = "ClassA"	;

					if (bClassA == true){
						m_sprColorOfLevel2.spriteName = "ClassA"	;
					}
					else{
						m_sprColorOfLevel2	.spriteName = "ClassS"	;
					}
					m_sprColorOfLevel3	.spriteName = "ClassA"	;
					
					AddPremiumEquipMent(Inpart1, cCLASSEQ.A, 0);

					if (bClassA == true){
						ShowOnlyImage(		Inpart2, cCLASSEQ.A, 1);
					}
					else {
						ShowOnlyImage(		Inpart2, cCLASSEQ.S, 1);
					}

					ShowOnlyImage(			Inpart3, cCLASSEQ.A, 2);
				}
				
			}
			else if(InSelected == 1){
				//-------2-------
				{
					m_sprColorOfLevel1	.spriteName = "ClassA"	;
					m_sprColorOfLevel2	.spriteName = "ClassA"	;

					if (bClassA == true){
						m_sprColorOfLevel3.spriteName = "ClassA"	;
					}
					else {
						m_sprColorOfLevel3.spriteName = "ClassS"	;
					}


					ShowOnlyImage(		Inpart1, cCLASSEQ.A, 0);
					AddPremiumEquipMent(Inpart2, cCLASSEQ.A, 1);

					if (bClassA == true){
						ShowOnlyImage(		Inpart3, cCLASSEQ.A, 2);
					}
					else {
						ShowOnlyImage(		Inpart3, cCLASSEQ.S, 2);
					}					

				}
				
			}
			else if(InSelected == 2){
				//-------3-------
				{
					if (bClassA == true){
						m_sprColorOfLevel1	.spriteName = "ClassA"	;
					}
					else {
						m_sprColorOfLevel1	.spriteName = "ClassS"	;
					}

					m_sprColorOfLevel2	.spriteName = "ClassA"	;
					m_sprColorOfLevel3	.spriteName = "ClassA"	;

					if (bClassA == true){
						ShowOnlyImage(		Inpart1, cCLASSEQ.A, 0);
					}
					else {
						ShowOnlyImage(		Inpart1, cCLASSEQ.S, 0);
					}
					
					ShowOnlyImage(		Inpart2, cCLASSEQ.A, 1);
					AddPremiumEquipMent(Inpart3, cCLASSEQ.A, 2);
				}
				

			}
			
		}
	}
	

		
		
	/// <summary>
	/// Sets a slot's icon to a random item's UI name for the given part and grade, without creating
	/// an item or changing the inventory.
	/// </summary>
	void ShowOnlyImage(eParts InPart, cCLASSEQ InClass, int InCount){
		
		string		strName = null;

		int 		nLevel 	= 1;

		
		// The warrior reads the unsuffixed key, and other classes read the key suffixed with their
		// PLAYER value. Each defaults to chapter 0, and GetChapterLevel turns the chapter into
		// nLevel, which shifts every grade band upward.
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			nLevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal", 0));		
		}
		else {
			nLevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal_" + (int) DHGlobal.g_CurrentPlayerIndex,0));		
		}



		switch (InPart){
			
		case eParts.WING:
			
			// Wings ignore the grade: slots 1 and 2 draw an index from 1 to 19, and slot 3 draws
			// from 1 to 20.
			if (InCount < 2)
				strName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Random.Range (1, 20)].strUIName;
			else
				strName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Random.Range (1, 21)].strUIName;
		
			Debug.Log("strName :" + strName);
			break;
			
		case eParts.WEAPON:

			// Grade bands over the item table, upper bound excluded: S is 76+nLevel to 99+nLevel,
			// A is 51+nLevel to 75+nLevel, and B is 26+nLevel to 50+nLevel. With nLevel 3, an A
			// draws from 54 to 78. AddPremiumEquipMent uses the same bands for each non-wing part.
			if (InClass == cCLASSEQ.S){
				strName = DHGlobal.s_ScriptCSVPool.ItemWP[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.A){
				strName = DHGlobal.s_ScriptCSVPool.ItemWP[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.B){
				strName = DHGlobal.s_ScriptCSVPool.ItemWP[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
			}
			break;	
		case eParts.HELMET:
			
			if (InClass == cCLASSEQ.S){
				strName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.A){
				strName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.B){
				strName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
			}
			break;
			
		case eParts.SHOULDER:
			
			if (InClass == cCLASSEQ.S){
				strName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.A){
				strName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.B){
				strName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
			}				
			break;	
		case eParts.ARMOR:
							
			if (InClass == cCLASSEQ.S){
				strName = DHGlobal.s_ScriptCSVPool.ItemPants[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.A){
				strName = DHGlobal.s_ScriptCSVPool.ItemPants[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.B){
				strName = DHGlobal.s_ScriptCSVPool.ItemPants[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
			}	
			break;
			
		case eParts.SHIELD:

			// A female archer's SHIELD slot draws from the bow table instead of the shield table,
			// with the same bands.
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER){

				if (InClass == cCLASSEQ.S){
					strName = DHGlobal.s_ScriptCSVPool.ItemBowInfo[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
				}
				else if (InClass == cCLASSEQ.A){
					strName = DHGlobal.s_ScriptCSVPool.ItemBowInfo[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
				}
				else if (InClass == cCLASSEQ.B){
					strName = DHGlobal.s_ScriptCSVPool.ItemBowInfo[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
				}

			}
			else {
				
				if (InClass == cCLASSEQ.S){
					strName = DHGlobal.s_ScriptCSVPool.ItemShield[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
				}
				else if (InClass == cCLASSEQ.A){
					strName = DHGlobal.s_ScriptCSVPool.ItemShield[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
				}
				else if (InClass == cCLASSEQ.B){
					strName = DHGlobal.s_ScriptCSVPool.ItemShield[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
				} 
			}

			break;
			
		case eParts.FOOT:
			
			if (InClass == cCLASSEQ.S){
				strName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.A){
				strName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.B){
				strName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
			}
			break;
			
		case eParts.NECKLARE:
			
			if (InClass == cCLASSEQ.S){
				strName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.A){
				strName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.B){
				strName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
			}
			break;
			
		case eParts.RING:

			if (InClass == cCLASSEQ.S){
				strName = DHGlobal.s_ScriptCSVPool.ItemRing[Random.Range (76+nLevel, 100+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.A){
				strName = DHGlobal.s_ScriptCSVPool.ItemRing[Random.Range (51+nLevel, 76+nLevel)].strUIName;					
			}
			else if (InClass == cCLASSEQ.B){
				strName = DHGlobal.s_ScriptCSVPool.ItemRing[Random.Range (26+nLevel, 51+nLevel)].strUIName;					
			}

			break;
			

		// Parts without a case here only log, and strName stays null.
		default: //utility
			Debug.LogError("=====================Critical error ===:" + InPart);
			break;
		}
		
		
		Debug.Log("InCount:" + InCount + "parts.Item_Name:" + strName );
		// InCount 0, 1, 2 writes to slot 1, 2, 3, and other values only log.
		switch (InCount){
		case 0:
			m_sprSelected_EqupItem1.spriteName =  strName;

			break;
		case 1:
			m_sprSelected_EqupItem2.spriteName =  strName;

			break;
		case 2:	
			m_sprSelected_EqupItem3.spriteName =  strName;

			break;
		default :
			Debug.LogError("=======CRITICAL IMG ERRRO==============");			
			break;
		}	
	}


	/// <summary>
	/// Creates a PartsItem for the part and grade, flags it as new, and appends it to that part's
	/// list in the global acquired slot list. It then shows the item's name on the slot icon. Each
	/// call adds one item, so calling it for a slot is what grants that slot's reward.
	/// </summary>
	void AddPremiumEquipMent(eParts InPart, cCLASSEQ InClass, int InCount){
		
		PartsItem parts = null;
		
		int 		nLevel 	= 1;

		
		// Same chapter-based offset as ShowOnlyImage, so an awarded item falls in the band its
		// image would be drawn from.
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			nLevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal", 0));		
		}
		else {
			nLevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal_" + (int) DHGlobal.g_CurrentPlayerIndex,0));		
		}
		
		switch (InPart){
			
		// Wing indices: SS is 60 to 64, S is fixed at 20, A is 6 to 19, and B is 1 to 19. SS and S
		// pass an extra true argument to the factory.
		case eParts.WING:
			
			if (InClass == cCLASSEQ.SS){
				parts = DHUtility.OnCreateBasicPartsItem(Random.Range(60, 65), eParts.WING, true);
			}
			else if (InClass == cCLASSEQ.S) {
				parts = DHUtility.OnCreateBasicPartsItem(20, eParts.WING, true);
			}
			else if (InClass == cCLASSEQ.A) {
				parts = DHUtility.OnCreateBasicPartsItem(Random.Range(6, 20), eParts.WING);
			}
			else if (InClass == cCLASSEQ.B) {
				parts = DHUtility.OnCreateBasicPartsItem(Random.Range(1, 20), eParts.WING);
			}

			// Marks the item as newly acquired before it joins the list.
			parts.bNewOne = true;
			
			//User Item Settings
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Wing.Add(parts);
			
			break;
		case eParts.WEAPON:

			// S items are built with two extra true arguments, and A and B omit them. The index
			// ranges match ShowOnlyImage.
			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.WEAPON, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.WEAPON);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.WEAPON);
			}



			parts.bNewOne = true;
			
			//User Item Settings
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(parts);
			
			break;	
		case eParts.HELMET:
			
			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.HELMET, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.HELMET);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.HELMET);
			}


			parts.bNewOne = true;
			
			//User Item Settings
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Helmet.Add(parts);
			
			break;
			
		case eParts.SHOULDER:
			
			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.SHOULDER, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.SHOULDER);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.SHOULDER);
			}				
			
						
			
			parts.bNewOne = true;
			//User Item Settings


			Debug.Log("parts>>>>" + parts);

			// Shoulder items go into the list named SlotPartItem_Soulder.
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Soulder.Add(parts);


			break;	
		// ARMOR items are stored in the Pants list, the same family whose table ShowOnlyImage uses
		// for ARMOR.
		case eParts.ARMOR:
			
			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.ARMOR, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.ARMOR);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.ARMOR);
			}
			
			parts.bNewOne = true;
			
			//User Item Settings
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Pants.Add(parts);
			
			break;
			
		// Shields are created as eParts.SHIELD and stored in the shield list for every player
		// class.
		case eParts.SHIELD:

			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.SHIELD, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.SHIELD);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.SHIELD);
			}

			parts.bNewOne = true;
			//User Item Settings

			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Shield.Add(parts);
			break;
			
		case eParts.FOOT:
			
			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.FOOT, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.FOOT);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.FOOT);
			}

			parts.bNewOne = true;
			
			
			//User Item Settings
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Foot.Add(parts);

			break;
			
		case eParts.NECKLARE:
			

			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.NECKLARE, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.NECKLARE);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.NECKLARE);
			}

			parts.bNewOne = true;
			
			
			//User Item Settings
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Necklare.Add(parts);

			break;
			
		case eParts.RING:
			

			if (InClass == cCLASSEQ.S){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (76+nLevel, 100+nLevel), eParts.RING, true, true);
			}
			else if (InClass == cCLASSEQ.A){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (51+nLevel, 76+nLevel), eParts.RING);
			}
			else if (InClass == cCLASSEQ.B){
				parts = DHUtility.OnCreateBasicPartsItem(					Random.Range (26+nLevel, 51+nLevel), eParts.RING);
			}


			parts.bNewOne = true;
			
			//User Item Settings
			SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_Ring.Add(parts);

			break;
			
		// Parts without a case here only log, and parts stays null.
		default: //utility
			Debug.LogError("=====================Critical error ===:" + InPart);
			break;
		}
		
		
		// The slot icon takes the created item's Item_Name, so the player sees the item that was
		// actually added.
		switch (InCount){
		case 0:
			m_sprSelected_EqupItem1.spriteName =  parts.Item_Name;
			break;
		case 1:
			m_sprSelected_EqupItem2.spriteName =  parts.Item_Name;
			break;
		case 2:	
			m_sprSelected_EqupItem3.spriteName =  parts.Item_Name;
			break;
		default :
			Debug.LogError("=======CRITICAL IMG ERRRO==============");			
			break;
		}	
	}

	/// <summary>
	/// Three-item premium result in which every slot is awarded. The header is the weapon button
	/// and no highlight is shown. select picks which slot gets the S grade (A when bClassA is
	/// true), while the other two slots receive A.
	/// </summary>
	public void ShowPreminumWP_BowFor3EAResult(	eParts Inpart1,
		                                           eParts Inpart2,
		                                           eParts Inpart3,
		                                           
		                                           UIAtlas	m_uiatlas1,
		                                           UIAtlas	m_uiatlas2,
		                                           UIAtlas	m_uiatlas3,
		                                           
		                                           string 	strTitle,
	                                           	string	strCelebrate,
		                                           string 	strOk,
		                                           bool	bClassA=false){
		

		m_sprSelected_EqupItem1.atlas = m_uiatlas1;
		m_sprSelected_EqupItem2.atlas = m_uiatlas2;
		m_sprSelected_EqupItem3.atlas = m_uiatlas3;
		
		
		int select 	= UnityEngine.Random.Range (0, 2);
				
		
		m_uiTitle			.text 			= strTitle;
		m_uiCelebrateMsg	.text			= strCelebrate;
		m_uisure			.text			= strOk;


		m_sprTitle			.spriteName 	= "button_weapon"; //common

		
		
		// Resets scale and hides every highlight, since all three items are kept and no slot is
		// singled out.
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		
		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
		
		// Case k gives slot k+1 the S badge and S item, and the other slots get A. That slot's
		// badge and grade are both keyed on bClassA, so they agree.
		switch (select){
			
		case 0:
			
			//-------1-------

			if (bClassA == true){
				m_sprColorOfLevel1.spriteName = "ClassA"	;
			}
			else {
				m_sprColorOfLevel1.spriteName = "ClassS"	;
			}

			m_sprColorOfLevel2		.spriteName = "ClassA"	;
			m_sprColorOfLevel3		.spriteName = "ClassA"	;



			if (bClassA == true){
				AddPremiumEquipMent(Inpart1, cCLASSEQ.A, 0);

			}
			else {
				AddPremiumEquipMent(Inpart1, cCLASSEQ.S, 0);
				
			}

			// Items are appended in slot order, 1 to 3, each to the list for its own part.
			AddPremiumEquipMent(Inpart2, cCLASSEQ.A, 1);
			AddPremiumEquipMent(Inpart3, cCLASSEQ.A, 2);


			break;
		case 1:
			
			//-------2-------
			m_sprColorOfLevel1	.spriteName = "ClassA"	;

			if (bClassA == true){
				m_sprColorOfLevel2.spriteName = "ClassA"	;
			}
			else {
				m_sprColorOfLevel2.spriteName = "ClassS"	;
			}



			m_sprColorOfLevel3		.spriteName = "ClassA"	;

			
			AddPremiumEquipMent(Inpart1, cCLASSEQ.A, 0);

			if (bClassA == true){
				AddPremiumEquipMent(Inpart2, cCLASSEQ.A, 1);
				
			}
			else {
				AddPremiumEquipMent(Inpart2, cCLASSEQ.S, 1);
				
			}			
			AddPremiumEquipMent(Inpart3, cCLASSEQ.A, 2);


			break;			
		case 2:	
			
			//-------3-------
			m_sprColorOfLevel1	.spriteName = "ClassA"	;
			m_sprColorOfLevel2		.spriteName = "ClassA"	;

			if (bClassA == true){
				m_sprColorOfLevel3.spriteName = "ClassA"	;
			}
			else {
				m_sprColorOfLevel3.spriteName = "ClassS"	;
			}


			AddPremiumEquipMent(Inpart1, cCLASSEQ.A, 0);
			AddPremiumEquipMent(Inpart2, cCLASSEQ.A, 1);


			if (bClassA == true){
				AddPremiumEquipMent(Inpart3, cCLASSEQ.A, 2);
			}
			else {
				AddPremiumEquipMent(Inpart3, cCLASSEQ.S, 2);
			}



			break;
		}
		
		
	}

	/// <summary>
	/// Same as ShowPreminumWP_BowFor3EAResult apart from the header sprite name: the bands, slot
	/// arrangement and awarding of every slot are identical.
	/// </summary>
	public void ShowPreminumArmorFor3EAResult(	eParts Inpart1,
	                                           eParts Inpart2,
	                                           eParts Inpart3,
	                                           
	                                           UIAtlas	m_uiatlas1,
	                                           UIAtlas	m_uiatlas2,
	                                           UIAtlas	m_uiatlas3,
	                                           
	                                           string 	strTitle,
	                                           string	strCelebrate,
	                                           string 	strOk,
	                                           bool	bClassA=false){
		
		
		m_sprSelected_EqupItem1.atlas = m_uiatlas1;
		m_sprSelected_EqupItem2.atlas = m_uiatlas2;
		m_sprSelected_EqupItem3.atlas = m_uiatlas3;
		
		
		int select 	= UnityEngine.Random.Range (0, 2);
		
		
		m_uiTitle			.text 			= strTitle;
		m_uiCelebrateMsg	.text			= strCelebrate;
		m_uisure			.text			= strOk;
		
		
		// The header sprite name is used as it stands and has to exist in m_sprTitle's atlas.
		m_sprTitle			.spriteName 	= "Aromr"; //common
		
		
		
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		
		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
		
		switch (select){
			
		case 0:
			
			//-------1-------
			if (bClassA == true){
				m_sprColorOfLevel1.spriteName = "ClassA"	;
			}
			else {
				m_sprColorOfLevel1.spriteName = "ClassS"	;
			}
			
			m_sprColorOfLevel2		.spriteName = "ClassA"	;
			m_sprColorOfLevel3		.spriteName = "ClassA"	;
			
			
			
			if (bClassA == true){
				AddPremiumEquipMent(Inpart1, cCLASSEQ.A, 0);
				
			}
			else {
				AddPremiumEquipMent(Inpart1, cCLASSEQ.S, 0);
				
			}
			
			AddPremiumEquipMent(Inpart2, cCLASSEQ.A, 1);
			AddPremiumEquipMent(Inpart3, cCLASSEQ.A, 2);
			
			
			break;
		case 1:
			
			//-------2-------
			m_sprColorOfLevel1	.spriteName = "ClassA"	;
			
			if (bClassA == true){
				m_sprColorOfLevel2.spriteName = "ClassA"	;
			}
			else {
				m_sprColorOfLevel2.spriteName = "ClassS"	;
			}
			
			
			
			m_sprColorOfLevel3		.spriteName = "ClassA"	;
			
			
			AddPremiumEquipMent(Inpart1, cCLASSEQ.A, 0);
			
			if (bClassA == true){
				AddPremiumEquipMent(Inpart2, cCLASSEQ.A, 1);
				
			}
			else {
				AddPremiumEquipMent(Inpart2, cCLASSEQ.S, 1);
				
			}			
			AddPremiumEquipMent(Inpart3, cCLASSEQ.A, 2);
			
			
			break;			
		case 2:	
			
			//-------3-------
			m_sprColorOfLevel1	.spriteName = "ClassA"	;
			m_sprColorOfLevel2		.spriteName = "ClassA"	;
			
			if (bClassA == true){
				m_sprColorOfLevel3.spriteName = "ClassA"	;
			}
			else {
				m_sprColorOfLevel3.spriteName = "ClassS"	;
			}
			
			
			AddPremiumEquipMent(Inpart1, cCLASSEQ.A, 0);
			AddPremiumEquipMent(Inpart2, cCLASSEQ.A, 1);
			
			
			if (bClassA == true){
				AddPremiumEquipMent(Inpart3, cCLASSEQ.A, 2);
			}
			else {
				AddPremiumEquipMent(Inpart3, cCLASSEQ.S, 2);
			}
			
			
			
			break;
		}
		
		
	}





	/// <summary>
	/// Three weapons in one result. equip1 is S (A when bClassA is true), and equip2 and equip3 are
	/// A; all are built as eParts.WEAPON and appended to the weapon list. A random arrangement then
	/// decides where equip1 is shown, and each badge comes from the item's own grade rather than a
	/// fixed name.
	/// </summary>
	public void ShowPreminumFor3EAWeponResult(eParts		Inpart,
		                                          
		                                          UIAtlas	m_uiatlas,
		                                          
		                                          string 	strTitle,
		                                          string	strCelebrate,
		                                          string 	strOk,
		                                          bool	bClassA=false){
		

		
		// One atlas serves all three icons, since every item here is a weapon.
		m_sprSelected_EqupItem1.atlas = m_uiatlas;
		m_sprSelected_EqupItem2.atlas = m_uiatlas;
		m_sprSelected_EqupItem3.atlas = m_uiatlas;
		
		
		int select 	= UnityEngine.Random.Range (0, 3);

		// Draws three more times, and only the last value, 0 to 2, reaches the switch below.
		for (int i = 0; i < 3; i++) {
			select 	= UnityEngine.Random.Range (0, 3);
		}


		
		m_uiTitle			.text 			= strTitle;
		m_uiCelebrateMsg	.text			= strCelebrate;
		m_uisure			.text			= strOk;
		

		m_sprTitle			.spriteName 	= "button_weapon"; //common

		
		PartsItem equip1, equip2, equip3;
		int 		nLevel 	= 1;
		
		// Same chapter offset as the helpers, so the bands match theirs. With nLevel 3, the S draw
		// for equip1 runs from 79 to 102.
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			nLevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal", 0));		
		}
		else {
			nLevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal_" + (int) DHGlobal.g_CurrentPlayerIndex,0));		
		}
		
		if (bClassA == true){
		
			equip1 = DHUtility.OnCreateBasicPartsItem(Random.Range (51+nLevel, 76+nLevel), eParts.WEAPON);
		}
		else {
			
			equip1 = DHUtility.OnCreateBasicPartsItem(Random.Range (76+nLevel, 100+nLevel), eParts.WEAPON, true, true);
		}		
	
		equip1.bNewOne = true;
		
		// Items join the weapon list in creation order, equip1 first, whatever the display order
		// below.
		SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(equip1);

		// The two companion weapons are A-band whatever bClassA is.
		equip2 = DHUtility.OnCreateBasicPartsItem(Random.Range (51+nLevel, 76+nLevel), eParts.WEAPON);
		equip2.bNewOne = true;		
		SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(equip2);

		equip3 = DHUtility.OnCreateBasicPartsItem(Random.Range (51+nLevel, 76+nLevel), eParts.WEAPON);

		equip3.bNewOne = true;		
		SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList.SlotPartItem_WP.Add(equip3);

				
		
		// The scale and highlight reset happens after the items are created, and no slot is
		// highlighted.
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		
		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
		
		// select 0 shows equip1, equip2, equip3 in slots 1 to 3. select 1 shows equip2, equip1,
		// equip3, and select 2 shows equip2, equip3, equip1. So equip1 lands on slot select+1, and
		// the other two keep their relative order.
		switch (select){
			
		case 0:
			
			//-------1-------
			m_sprSelected_EqupItem1	.spriteName = equip1.Item_Name;
			// GetSprClassName maps item_Grade to a badge sprite, so the badge follows whatever
			// grade the factory gave the item.
			m_sprColorOfLevel1	.spriteName = DHReInforce.GetSprClassName(equip1.item_Grade);

			m_sprSelected_EqupItem2	.spriteName = equip2.Item_Name;
			m_sprColorOfLevel2	.spriteName = DHReInforce.GetSprClassName(equip2.item_Grade);

			m_sprSelected_EqupItem3	.spriteName = equip3.Item_Name;
			m_sprColorOfLevel3	.spriteName = DHReInforce.GetSprClassName(equip3.item_Grade);


			break;
		case 1:
			
			//-------2-------

			m_sprSelected_EqupItem1	.spriteName = equip2.Item_Name;
			m_sprColorOfLevel1	.spriteName = DHReInforce.GetSprClassName(equip2.item_Grade);


			m_sprSelected_EqupItem2	.spriteName = equip1.Item_Name;
			m_sprColorOfLevel2	.spriteName = DHReInforce.GetSprClassName(equip1.item_Grade);

			m_sprSelected_EqupItem3	.spriteName = equip3.Item_Name;
			m_sprColorOfLevel3	.spriteName = DHReInforce.GetSprClassName(equip3.item_Grade);


			
			break;			
		case 2:	
			
			//-------3-------

			m_sprSelected_EqupItem1	.spriteName = equip2.Item_Name;
			m_sprColorOfLevel1	.spriteName = DHReInforce.GetSprClassName(equip2.item_Grade);


			m_sprSelected_EqupItem2	.spriteName = equip3.Item_Name;
			m_sprColorOfLevel2	.spriteName = DHReInforce.GetSprClassName(equip3.item_Grade);


			m_sprSelected_EqupItem3	.spriteName = equip1.Item_Name;
			m_sprColorOfLevel3	.spriteName = DHReInforce.GetSprClassName(equip1.item_Grade);

			break;
		}
		
		
	}
}
