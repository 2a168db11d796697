/*
 * Sets lock icons and stage number labels for 30 stage slots from stored OpenDfStage_ flags, then
 * hides the skeleton sprites whose multiple-of-ten flag is set; slot 0 is always unlocked.
 */
using UnityEngine;

public class GDShowGUIStageList : MonoBehaviour {
	
	private int		MAX_STAGE = 30;	
	public  UISprite[] 	m_sprLockCheck;
	public 	UILabel[]	m_uiLevel;
	public  UISprite[]	Skeleton;
	
	// Use this for initialization
	void Start () {
	
		m_sprLockCheck[0].enabled = false;
		m_uiLevel[0].text = "1";

		for( int i = 1; i < MAX_STAGE; i++ )
		{
			if( TPlayerPrefs.GetBool("OpenDfStage_"+i,false) == true )
			{
				m_sprLockCheck[i].enabled = false;
				int iStage = i+1;
				m_uiLevel[i].text = iStage.ToString();
			}
			else 
			{
				m_sprLockCheck[i].enabled = true;
				m_uiLevel[i].enabled = false;
			}
		}


		if( TPlayerPrefs.GetBool("OpenDfStage_"+10,false) == true )
		{
			Skeleton[0].enabled = false;
		}

		for( int i = 1; i < MAX_STAGE; i++ )
		{
			// Multiplication binds before concatenation, so i = 2 checks the key OpenDfStage_20.
			if( TPlayerPrefs.GetBool("OpenDfStage_"+i * 10,false) == true )
			{
				Skeleton[i].enabled = false;
			}
		}
		

	}
}
