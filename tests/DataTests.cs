using UnityEngine;
using Xunit;

/// <summary>The design tables and texts load from src/Resources through the game's own readers.</summary>
public class DataTests : GameTest
{
    [Fact]
    public void MonsterTableReadsItsRows()
    {
        CSVMonsterTable table = new CSVMonsterTable();
        Assert.Equal(30, table.Info_Row);
        Assert.Equal("DEADMAN", table[1].monname);
        Assert.Equal(60, table[1].monhp);
    }

    [Fact]
    public void LobbyTextLoadsInTheBootFlow()
    {
        Load("DHLobby");
        Assert.NotNull(DHGlobal.s_ScriptCSVPool.MonsterTable);
        Assert.Equal("OK", Object.FindObjectOfType<DHLobbyLoadText>().GetList(eLobby.OK));
    }
}
