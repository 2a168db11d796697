/*
 * Sets device state held in statics (network reachability, the Play Games account), runs the lobby
 * under it and restores it in finally. While offline, WWW fails requests to the game server at
 * once and sends nothing, so the name check ends on the guest-mode notice.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The device's network state and its Play Games account.</summary>
public class DeviceTests : GameTest
{
    static BWLobbyManager Lobby => Object.FindObjectOfType<BWLobbyManager>();

    [Fact]
    public void OfflineTheNameCheckFailsToGuestModeAndThePvpLobbyShowsItsNotice()
    {
        Application.InternetReachabilitySetting = NetworkReachability.NotReachable;
        try
        {
            Load("DHLobby");
            HostInput.Type("Hero7");
            HostInput.Click("GetLogInNameOK");
            Assert.True(RunUntil(() => Lobby.m_objLoginCheckPopup.activeSelf, 300));
            // The text list stores line breaks as a backslash followed by n, and the popup shows
            // them as real newlines.
            string guest = Lobby.GetComponent<DHLobbyLoadText>().GetList(eLobby.JOIN_TO_GEUST_MODE).Replace("\\n", "\n");
            Assert.Equal(guest, Lobby.m_objLoginCheckPopup.GetComponent<DHLoginCheckPopup>().m_uiContents.text);
            Load("PVP_LobbyScene");
            Assert.True(Object.FindObjectOfType<DHWifiManager>().m_objPopUpWifi.activeSelf);
        }
        finally { Application.InternetReachabilitySetting = NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    [Fact]
    public void SignedInTheLobbyListsTheReportedScoreAndLoadDataRestoresTheCloudSave()
    {
        PlayGamesPlatform.AccountSetting = "alice";
        // Console output is captured only around the leaderboard click, so the score line can be
        // found in it.
        TextWriter console = Console.Out;
        StringWriter shown = new StringWriter();
        try
        {
            TPlayerPrefs.SetString("PlayerName", "Hero7");
            TPlayerPrefs.SetInt("UseLogin", 1);
            TPlayerPrefs.SetEncryptGem(50);
            Load("DHLobby");
            Assert.True(DHGlobal.Instance.Authenticated);
            HostInput.Click("select_warrior");          // saves, to the cloud as well
            // Gems drop from 50 to 5 after the cloud save, so reading 50 back shows that LoadData
            // restored it.
            TPlayerPrefs.SetEncryptGem(5);
            Assert.True(HostInput.Click("GoogleShowList"));
            Engine.RunFrames(1);
            Console.SetOut(shown);
            Assert.True(HostInput.Click("OpenGooglLeaderBoard"));
            Assert.Contains("LEADERBOARD_ID_1 " + (long)DHCharacterInfo.fAtk, shown.ToString());
            Assert.True(HostInput.Click("LoadData"));
            Engine.RunFrames(2);
            Assert.Equal(50, TPlayerPrefs.GetEncryptGem());
        }
        finally
        {
            Console.SetOut(console);
            PlayGamesPlatform.AccountSetting = null;
        }
    }
}
