/// <summary>
/// Game-wide constants.
/// </summary>
public class gOne
{
	public enum Chapter
	{
		/// <summary>
		/// Base of the packed "chapter and stage" numbers (reached chapter, server max_stage):
		/// 23 is chapter 2 stage 3.
		/// </summary>
		STAGE_COUNT = 10,
	}
}
