// The host's asset table for this part of the game (see HostAssets.cs).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterSocial()
    {
        // The world ranking: the manager with its texts; the list's grid sits in a scroll panel on the list's screen,
        // beside its exit and its page arrows, each row with its visit button; the visit view (with its exit and a
        // button on each gear slot, which opens the gear popup, closed until then) and the player's own card point
        // back at the manager.
        Scene("DHRankScene", "DHRankmanager", "DHMyWorld");
        Companion("DHRankmanager", "DHRankLoadText");
        PopupButtons("DHRankmanager.m_objRankList", "onExitRankView", "OnRightArrow", "OnLeftArrow", "OnChatting");
        AssetTable.PlaceholderParents["DHRankmanager.m_UIGridPannel"] = "m_objRankList";
        PlaceholderComponent("DHRankmanager.m_UIGridPannel", "UIScrollView");
        AssetTable.PlaceholderParents["DHRankmanager.m_objUIGridList"] = "m_UIGridPannel";
        PlaceholderComponent("DHRankmanager.m_objUIGridList", "UIGrid", "DHRankUIGrid_World");
        PlaceholderComponent("DHRankmanager.m_objVisitFriend", "DHVisitFriendManager");
        PopupButtons("DHRankmanager.m_objVisitFriend", "OnExitFriendView", "OnSlot_Ring", "OnSlot_Shoulder", "OnSlot_Pants", "OnSlot_WP",
            "OnSlot_Neck", "OnSlot_Helmet", "OnSlot_Shield", "OnSlot_Foot", "OnSlot_Wing");
        AssetTable.PlaceholderParents["DHRankmanager.m_objPopUp"] = "m_objVisitFriend";
        Inactive("DHRankmanager.m_objPopUp");
        PopupButtons("DHRankmanager.m_objPopUp", "OnExitPopup");
        PlaceholderComponent("DHRankmanager.m_objRankErrorPopup", "DHPausePopUp");
        PlaceholderComponent("DHVisitFriendManager.m_PlayerPivot", "DHRotationMenu");
        SceneLink("DHRankUIGrid_World.m_objMainManager", "DHRankmanager");
        SceneLink("DHVisitFriendManager.m_objMainManager", "DHRankmanager");
        SceneLink("DHMyWorld.m_objManager", "DHRankmanager");
        Prefab("Prefab/UIGrid/RankElement", "DHWorldRankElement");
        Button("DHWorldRankElement.m_objVisit", "OnVisit");

        // The lobby's share button (and the stage HUD's camera button) takes its picture through the Share on the
        // manager's object; the picture's popup, closed until then, holds the share and its exit. The name entry is
        // an input with its label.
        AddTo(AssetTable.Companions, Types(new[] { "BWLobbyManager" }), "Share");
        Buttons("DHLobby", "OnShareEvent");
        Button("DHUIManager.m_objCameraShare", "OnShareEvent");
        Inactive("Share.m_ShowSharePhoto");
        PopupButtons("Share.m_ShowSharePhoto", "OnShare", "OnShareExit");
        AddTo(AssetTable.PlaceholderComponents, new[] { "BWLobbyManager.m_objlLoginName" }, "UIInput", "UILabel");

        // The connection notice (its texts and popup) sits where the PvP lobby and the town's stage entry panel
        // hold it.
        Companion("DHWifiManager", "DHWifiZoneLoadText");
        PlaceholderComponent("DHWifiManager.m_objPopUpWifi", "DHPausePopUp");
        PopupButtons("DHWifiManager.m_objPopUpWifi", "OnCheckInternet");
        PlaceholderComponent("PvpLobbyManager.m_objWifiZone_LoadText", "DHWifiZoneLoadText", "DHWifiManager");
        PlaceholderComponent("DHTownJoinGame.m_objWifiZone", "DHWifiZoneLoadText", "DHWifiManager");

        // Panels that no scene of this source names: the option panel (its toggles, each a button, and its exit), the
        // Google Play rank view (its panel with its tabs, the player's own row, the rows).
        string[,] toggles = { { "m_BGSound", "OnSettinfBGSnd" }, { "m_FXSound", "OnSettinfFXSnd" }, { "m_Vibration", "ON_VIB_ON" } };
        for (int i = 0; i < toggles.GetLength(0); i++)
        {
            Button("DHLobbyMenuOption." + toggles[i, 0], toggles[i, 1], "m_OptionMenu");
            AddTo(AssetTable.PlaceholderComponents, new[] { "DHLobbyMenuOption." + toggles[i, 0] }, "UIToggle");
        }
        PopupButtons("DHLobbyMenuOption.m_OptionMenu", "BTN_ExitOption");
        Companion("DHGPGUIGrid", "UIPanel");
        PopupButtons("DHGPGUIGrid", "OnToday", "OnWeekend", "OnAllTime", "onExitRankView");
        PlaceholderComponent("DHGPGUIGrid.m_objMyRank", "GMyRank");
        Prefab("Prefab/UIGrid/WorldRankElement", "DHElelementGPG");
    }

    /// <summary>A field that the scene points at the object of one of its start classes ("Type.field").</summary>
    static void SceneLink(string field, string startClass)
    {
        Type[] type = Types(new[] { startClass });
        if (type.Length == 1) AssetTable.SceneLinks[field] = type[0];
    }

    /// <summary>Adds components to an entry another part of the table may have made already.</summary>
    static void AddTo<TKey>(Dictionary<TKey, Type[]> table, TKey[] key, params string[] components)
    {
        if (key.Length != 1) return;
        List<Type> types = new List<Type>();
        Type[] had;
        if (table.TryGetValue(key[0], out had)) types.AddRange(had);
        foreach (Type t in Types(components))
            if (!types.Contains(t)) types.Add(t);
        table[key[0]] = types.ToArray();
    }
}
