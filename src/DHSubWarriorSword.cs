/// <summary>
/// Adds nothing to DHSwordBase; it only gives the sub warrior's sword its own type.
/// </summary>
public class DHSubWarriorSword : DHSwordBase
{
}
