/// <summary>
/// Sound manager of the DHChapter1_N stages (DHUIScene.Build names it after the scene): the
/// chapter sound table and volumes of the crack of time's manager, made for a chapter.
/// </summary>
public class DHChapter1SoundManager : CrackOfTimeSoundManager
{
}
