using UnityEngine;

/// <summary>
/// Base of the language text components (*LoadText*). A subclass's OnLoad picks the file under
/// Resources/Language for the current language, keeps its text in fileFullPath and splits it
/// into stringList, one entry per line; an enum value (or a plain int) is the index of its line.
/// stringList starts empty, so the first GetList or GetLength loads the file.
/// </summary>
public class DHLoadTextBase : MonoBehaviour
{
	protected TextAsset		_txtFile;
	protected string[]		stringList = new string[0];
	protected string		fileFullPath;
	protected int			nCount;

	protected virtual void OnLoad()
	{
	}

	/// <summary>
	/// Reloads the file for the language now set (the subclasses that support a language change
	/// override it).
	/// </summary>
	public virtual void OnUpdateLoad()
	{
	}

	/// <summary>
	/// Number of lines of the loaded file.
	/// </summary>
	public int GetLength()
	{
		if (stringList.Length <= 0)
			OnLoad();

		return stringList.Length;
	}

	// 인벤토리 텍스트 (DHLoadInventroyText)
	public string GetList(eTXT InTex)
	{
		if (stringList.Length <= 0)
			OnLoad();

		return stringList[(int)InTex];
	}

	// 스킬 텍스트 (DHSkillLoadText)
	public string GetList(eSkillTxt InTex)
	{
		if (stringList.Length <= 0)
			OnLoad();

		return stringList[(int)InTex];
	}

	// 마을 텍스트 (DHTownLoadText)
	public virtual string GetList(eTownTxt InTex)
	{
		if (stringList.Length <= 0)
			OnLoad();

		return stringList[(int)InTex];
	}
}
