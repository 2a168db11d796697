/// <summary>
/// Sound manager of the DHChapter5_N stages (DHUIScene.Build names it after the scene): the
/// chapter sound table and volumes of the crack of time's manager, made for a chapter.
/// </summary>
public class DHChapter5SoundManager : CrackOfTimeSoundManager
{
}
