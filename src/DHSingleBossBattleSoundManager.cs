/// <summary>
/// Sound manager of the boss raid maps DHSingleBossBattle_N (DHUIScene.Build names it after the scene): the
/// sound table and volumes of the crack of time's manager, as for the story chapters.
/// </summary>
public class DHSingleBossBattleSoundManager : CrackOfTimeSoundManager
{
}
