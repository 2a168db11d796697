/*
 * Moves the hand rig to the given position and passes the enemy and position to the DHDeadManHand
 * on m_transform, which runs the strike.
 */
using UnityEngine;

public class DHDeadMan_HandParent : MonoBehaviour
{
    public Transform m_transform;
    
    void Start()
    {      
    }


    public void OnSendMessageByUndead(Transform InEnemy, Vector3 InVec)
    {
        transform.position = InVec;
        DHDeadManHand DeadHand = (DHDeadManHand)m_transform.GetComponent<DHDeadManHand>();
        DeadHand.OnStartPosition(InEnemy, InVec);
    }

}
