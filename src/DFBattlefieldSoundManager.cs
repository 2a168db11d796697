/// <summary>
/// Sound manager of the defence battlefield DFBattlefield_N (DHUIScene.Build names it after the scene): the
/// sound table and volumes of the crack of time's manager, as for the story chapters.
/// </summary>
public class DFBattlefieldSoundManager : CrackOfTimeSoundManager
{
}
