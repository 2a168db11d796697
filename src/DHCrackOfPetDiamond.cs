using UnityEngine;

public class DHCrackOfPetDiamond 
{
	#region 소단위 함수.
	// 다이아몬드 우왕.
	public static bool GetPercentCrackOfDiamond()
	{
		//랜덤 0~99;
		// 50% = 50 이다. 정수형.	
		// 40% = 40

		int percent = 0;
		// Stages 0 and 1 and any unlisted stage give 50%; the chance dips to 20% at stage 4, then
		// rises again.
		switch (SingltonBase<DHGlobal>.Instance.g_Explore_PetClearStage)
		{
		case 0:
		case 1:
			percent = 50; // 50%
			break;
		case 2:
			percent = 40; // 40%
			break;
		case 3:
			percent = 30; // 30% 
			break;
		case 4:
			percent = 20; // 20%
			break;
		case 5:
			percent = 25; // 25%
			break;
		case 6:
			percent = 30; // 30%
			break;
		default:
			percent = 50; // 50%
			break;
		}
		// 상위 티어에 따라 해금 확률. 위에 코드 참조

		int rand = Random.Range(0, 100);
		// Any snatch already counted blocks further ones, whatever the roll.
		if (SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond > 0) // 다이아몬드 강탈 버프최대횟수 제한.
			return false;
		// rand is in 0–99, so percent 50 succeeds for rolls 0–49, exactly 50%.
		if (percent > rand)
			return true; // 해당 퍼센티지로 다이아몬드 강탈 가능.
		else return false;
	}
	#endregion
}
