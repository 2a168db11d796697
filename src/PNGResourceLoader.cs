using UnityEngine;

/// <summary>
/// Loads the game's assets through Resources: prefabs under Resources/Prefab/, textures under
/// Resources/Texture/ and loading-screen backgrounds under Resources/Texture/LoadingBG/. The
/// argument is the path below that folder, e.g. GetPrefab("Enemy/E_Bat") loads
/// "Prefab/Enemy/E_Bat". A missing asset gives null, as Resources.Load does.
/// </summary>
public static class PNGResourceLoader
{
	private const string PREFAB_PATH		= "Prefab/";
	private const string TEXTURE_PATH		= "Texture/";
	private const string LOADING_BG_PATH	= "Texture/LoadingBG/";

	public static GameObject GetPrefab(string path)
	{
		return Resources.Load(PREFAB_PATH + path, typeof(GameObject)) as GameObject;
	}

	public static GameObject GetPrefabAsset(string path)
	{
		return Resources.Load(PREFAB_PATH + path, typeof(GameObject)) as GameObject;
	}

	public static Texture GetLoadTexture(string path)
	{
		return Resources.Load(TEXTURE_PATH + path, typeof(Texture)) as Texture;
	}

	public static Texture GetLoadingBGTexture(string name)
	{
		return Resources.Load(LOADING_BG_PATH + name, typeof(Texture)) as Texture;
	}
}
