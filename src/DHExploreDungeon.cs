/*
 * Builds a random scene name DHChapterX_Y, redrawing once when it equals the name from the
 * previous call, which a static field keeps across calls.
 */
using UnityEngine;

public class DHExploreDungeon {

    public DHExploreDungeon() { }

	private static string prevScene = null;

    public static string GetExplreScene()
    {
		int nStage1 = 1;
		int nStage2 = 1;
		for(int i=0; i<5; i++)
		{
			// Integer Random.Range excludes its maximum, so this gives 1 to 5; only the last draw
			// counts.
			nStage1 = Random.Range(1, 6);
		}
		for(int i=0; i<5; i++)
		{
			nStage2 = Random.Range(1, 10);
		}
		if(nStage1 > 5)
			nStage1 = 5;
		if(nStage2 > 9)
			nStage2 = 9;
        string strChapter = "DHChapter" + nStage1 + "_" + nStage2;
		
		Debug.Log("prevScene:" + prevScene + "nNextCahpter:" + strChapter);
		
		if (prevScene != null && strChapter == prevScene) {
			// There is only one redraw, so the same name as last time can still come back.
			for(int i=0; i<5; i++)
			{
				nStage1 = Random.Range(1, 6);
			}
			for(int i=0; i<5; i++)
			{
				nStage2 = Random.Range(1, 10);
			}
			strChapter = "DHChapter" + nStage1 + "_" + nStage2;
		}
		
		prevScene = strChapter;
		Debug.Log("prevScene:" + prevScene);

        return strChapter;
    }
}
