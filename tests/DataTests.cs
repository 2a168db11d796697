/*
 * Loads design tables and lobby texts through the game's own readers and checks known values from
 * them.
 */
using System.Globalization;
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
    public void TablesReadTheirDecimalPointsOnADeviceWithACommaDecimalSeparator()
    {
        CultureInfo device = CultureInfo.CurrentCulture;
        // ru-RU writes decimals with a comma, so a read that used the current culture would not
        // yield 0.5 or 1.5. The thread's culture is restored in finally.
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        try
        {
            Assert.Equal(0.5f, new CSVPet_BearInfo()[1].fAddBuf);
            Assert.Equal(1.5f, new CSVStrongLevelUpTable()[1].W_ATK);
        }
        finally { CultureInfo.CurrentCulture = device; }
    }

    [Fact]
    public void LobbyTextLoadsInTheBootFlow()
    {
        // Loading the lobby scene fills the static CSV pool and the lobby's text list.
        Load("DHLobby");
        Assert.NotNull(DHGlobal.s_ScriptCSVPool.MonsterTable);
        Assert.Equal("OK", Object.FindObjectOfType<DHLobbyLoadText>().GetList(eLobby.OK));
    }
}
