using UnityEngine;

/// <summary>
/// The boss raid lobby's companion list (its select-companions window): the volunteers, local AI players named
/// from ClientNameTable at about the player's level, fill DHGlobal.PlayerLists, whose count the lobby pages by
/// three, one DHBossRaidFriend row each. A tapped row joins or leaves the party on the slot panel DHBossRaidSlot.
/// </summary>
public class DHUIGridBossRaidFriends : MonoBehaviour
{
	public UIGrid m_grid;

	void OnEnable()
	{
		foreach (Transform child in m_grid.transform)
			Destroy(child.gameObject);
		SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();
		int iLevel = Mathf.Max(1, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex));
		for (int i = 1; i < DHGlobal.s_ScriptCSVPool.ClientNameTable.Info_Row; i++)
		{
			PLAYER_LIST player = new PLAYER_LIST();
			player.index = i;
			player.playrname = DHGlobal.s_ScriptCSVPool.ClientNameTable[i].no;
			player.PlayerLv = Mathf.Max(1, iLevel + i % 3 - 1);
			player.atk_score = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[player.PlayerLv].fAtk;
			player.def_score = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[player.PlayerLv].fDef;
			SingltonBase<DHGlobal>.Instance.PlayerLists.Add(player);

			GameObject row = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/BossRaid_Friend"), Vector3.zero, Quaternion.identity);
			row.name = DHGlobal.s_ScriptCSVPool.ClientNameTable[i].name;
			DHBossRaidFriend friend = row.GetComponent<DHBossRaidFriend>();
			friend.m_Player = player;
			friend.m_uiLevel.text = "Lv." + player.PlayerLv;
			friend.m_uiName.text = row.name;
			friend.m_sprCheck.enabled = false;
			row.transform.parent = m_grid.transform;
			row.transform.localScale = Vector3.one;
		}
		m_grid.repositionNow = true;
	}
}
