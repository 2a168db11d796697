/*
 * Sets the boss-battle banner when enabled. It reads the current normal chapter and stage for the
 * selected character from saved preferences, forces the sprite to "BossBattle" and writes the boss
 * name for that chapter into the title label. Chapters five apart share a pair of names, and stage
 * 9 picks the second name of the pair.
 */
using UnityEngine;

public class DHBossBattleTitle : MonoBehaviour {
    public UILabel m_TitleTxt;
	// Use this for initialization
	void Start () {
        
	}

    // Update is called once per frame
    void Update()
    {

	}

    void OnEnable()
    {
        // These defaults are overwritten by the preference reads below; with no saved value both
        // become 0.
        int stage =1;
        int chapter =1;
        string sPrefImage = "BossBattle01";

        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            // The warrior keeps the key without a suffix; other characters add their enum number,
            // e.g. "cur_chap_normal_2".
            chapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
            stage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
        }
        else
        {
            chapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            stage = TPlayerPrefs.GetInt("cur_stag_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }
        GetComponent<UISprite>().spriteName = "BossBattle";
        

        // Example: chapter 7 with stage 9 gives "Butcher Twins", and chapter 7 with stage 3 gives
        // "Gordo Boss". Chapter 0, as with no saved progress, or any chapter above 10 falls to the
        // default, which matches chapters 1 and 6.
        switch (chapter)
        {
            
            case 1:
            case 6:
                if (stage == 9)
                {
                    sPrefImage = "Deadman King";
                }
                else
                {
                    sPrefImage = "Deadman Boss";
                }
                break;
            case 2:
            case 7:
                if (stage == 9)
                {
                    sPrefImage = "Butcher Twins";
                }
                else
                {
                    sPrefImage = "Gordo Boss";
                }
                break;
            case 3:
            case 8:
                if (stage == 9)
                {
                    sPrefImage = "Black Lilith";
                }
                else
                {
                    sPrefImage = "Skeleton Boss";
                }
                break;
            case 4:
            case 9:
                if (stage == 9)
                {
                    sPrefImage = "Arachnid";
                }
                else
                {
                    sPrefImage = "Goat Boss";
                }
                break;
            case 5:
            case 10:
                if (stage == 9)
                {
                    sPrefImage = "Wirinom";
                }
                else
                {
                    sPrefImage = "Masker Boss";
                }
                break;
            default:
                if (stage == 9)
                {
                    sPrefImage = "Deadman King";
                }
                else
                {

                    sPrefImage = "Deadman Boss";
                }
                break;
        }

        // The chosen name goes to the label only; the sprite keeps "BossBattle".
        m_TitleTxt.text = sPrefImage;
    }

}
