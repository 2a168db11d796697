/*
 * Holds the stamp sprite and the mission, reward and reward-value UI elements of one mission row.
 */
using UnityEngine;

public class BWMissionItem : MonoBehaviour
{
	public UISprite m_sprStamp;
	public UILabel m_uilabelMission;
	public UILabel m_uilabelReward;	
	public UISprite m_sprRewardType;
	public UILabel m_uilabelRewardValue;
	
    void Start()
    {
    }
	
    void Update()
    {
    }
}
