/// <summary>
/// Pool of the boss raid maps DHSingleBossBattle_N (DHUIScene.Build names it after the scene): the same hero,
/// camera, in-game UI and pooled effects as the crack of time, as for the story chapters.
/// </summary>
public class DHSingleBossBattlePoolManager : CrackOfTimePoolManager
{
}
