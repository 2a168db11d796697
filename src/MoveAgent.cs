/// <summary>
/// 네비게이션 메쉬 에이전트를 이용해 오브젝트를 움직이게 합니다.
/// </summary>

using UnityEngine;

public class MoveAgent : MonoBehaviour
{

	Transform TargetPlayer;
	NavMeshAgent agent;

	void Start ()
	{

		//agent가 될 식별자가 필요합니다.
		agent = GetComponent<NavMeshAgent>();
	}
		
	void Update ()
	{
// Looked up once by tag and then cached; if no object is tagged Player, the lookup throws before
// the cache is set.
if(TargetPlayer == null){
TargetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
		}
Vector3 target = transform.position - TargetPlayer.position;
		// The += moves the transform itself 1% of the offset away from the player every frame, and
		// that new position becomes the agent destination.
		agent.SetDestination(transform.position += target*0.01f);
	} 
}
