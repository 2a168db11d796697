/// <summary>
/// Pool of the DHChapter3_N stages (DHUIScene.Build names it after the scene): the same hero,
/// camera, in-game UI and pooled effects as the crack of time, whose pool is made for a chapter.
/// </summary>
public class DHChapter3PoolManager : CrackOfTimePoolManager
{
}
