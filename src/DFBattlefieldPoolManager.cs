/// <summary>
/// Pool of the defence battlefield DFBattlefield_N (DHUIScene.Build names it after the scene): the same hero,
/// camera, in-game UI and pooled effects as the crack of time, as for the story chapters.
/// </summary>
public class DFBattlefieldPoolManager : CrackOfTimePoolManager
{
}
