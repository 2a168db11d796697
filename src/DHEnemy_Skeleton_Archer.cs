using UnityEngine;

/// <summary>
/// Skeleton archer: the skeleton warrior's setup and states, shooting arrows
/// (DHEnemySkeletonArcherFunction) instead of striking. The arrow's damage is the attack the
/// level tables give the skeleton.
/// </summary>
public class DHEnemy_Skeleton_Archer : DHEnemy_SkeletonWarroir2
{
	public float m_DistanceDemage;

	protected override void SetCSV()
	{
		base.SetCSV();
		m_DistanceDemage = fAttackDemageByEnemy;
	}
}
