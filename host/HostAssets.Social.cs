// The host's asset table for this part of the game (see HostAssets.cs).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterSocial()
    {
        // The world ranking: the manager with its texts; the list's grid sits in a scroll view (the manager's
        // object); the visit view and the player's own card point back at the manager.
        Scene("DHRankScene", "DHRankmanager", "DHMyWorld");
        Companion("DHRankmanager", "DHRankLoadText", "UIScrollView");
        PlaceholderComponent("DHRankmanager.m_objUIGridList", "UIGrid", "DHRankUIGrid_World");
        PlaceholderComponent("DHRankmanager.m_objVisitFriend", "DHVisitFriendManager");
        PlaceholderComponent("DHRankmanager.m_objRankErrorPopup", "DHPausePopUp");
        PlaceholderComponent("DHVisitFriendManager.m_PlayerPivot", "DHRotationMenu");
        SceneLink("DHRankUIGrid_World.m_objMainManager", "DHRankmanager");
        SceneLink("DHVisitFriendManager.m_objMainManager", "DHRankmanager");
        SceneLink("DHMyWorld.m_objManager", "DHRankmanager");
        Prefab("Prefab/UIGrid/RankElement", "DHWorldRankElement");
        PlaceholderComponent("DHWorldRankElement.m_objVisit", "LVUIEventListener");

        // The lobby's share button takes its picture through the Share on the lobby manager's object, and the
        // name entry is an input with its label.
        AddTo(AssetTable.Companions, Types(new[] { "BWLobbyManager" }), "Share");
        AddTo(AssetTable.PlaceholderComponents, new[] { "BWLobbyManager.m_objlLoginName" }, "UIInput", "UILabel");

        // The connection notice (its texts and popup) sits where the PvP lobby and the town's stage entry panel
        // hold it.
        Companion("DHWifiManager", "DHWifiZoneLoadText");
        PlaceholderComponent("DHWifiManager.m_objPopUpWifi", "DHPausePopUp");
        PlaceholderComponent("PvpLobbyManager.m_objWifiZone_LoadText", "DHWifiZoneLoadText", "DHWifiManager");
        PlaceholderComponent("DHTownJoinGame.m_objWifiZone", "DHWifiZoneLoadText", "DHWifiManager");

        // Panels that no scene of this source names: the option panel (its toggles) and the Google Play rank view
        // (its panel, the player's own row, the rows).
        PlaceholderComponent("DHLobbyMenuOption.m_BGSound", "UIToggle");
        PlaceholderComponent("DHLobbyMenuOption.m_FXSound", "UIToggle");
        PlaceholderComponent("DHLobbyMenuOption.m_Vibration", "UIToggle");
        Companion("DHGPGUIGrid", "UIPanel");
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
