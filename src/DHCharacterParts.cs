/*
 * Exposes a static array of five uppercase part names, usable without an instance.
 */
using UnityEngine;


public class DHCharacterParts : MonoBehaviour
{
	public static string[] m_strChractorPartName = 
	{
		"HELMET", "SOULDER", "ARMOR", "WEAPON", "SHIELD"
	};

}
