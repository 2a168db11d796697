/// <summary>
/// Enemy animation component that adds nothing to EnemyAnimationBase.
/// </summary>
public class DHBossAnimation : EnemyAnimationBase
{
}
