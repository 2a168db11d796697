// The host's asset table: which start classes each scene holds (the scenes themselves are not written), which
// components a prefab or a scene object has where the game reaches for one, and the lengths and values a scene
// gives the fields the code indexes. Class names are looked up in the game's assembly (and NGUI's), so a class
// left out of the build only leaves its object out of the scene. Each part of the game has its own file.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class HostAssets
{
    public const string FirstScene = "DHLogo";

    public static void Register()
    {
        RegisterBoot();
        RegisterTown();
        RegisterStage();
        RegisterInventory();
        RegisterShop();
        RegisterPetsAndMail();
        RegisterModes();
        RegisterSocial();
    }

    static partial void RegisterTown();
    static partial void RegisterStage();
    static partial void RegisterInventory();
    static partial void RegisterShop();
    static partial void RegisterPetsAndMail();
    static partial void RegisterModes();
    static partial void RegisterSocial();

    static void RegisterBoot()
    {
        Scene("DHLogo", "SingltonObject", "DHLogo", "PermissionTest");
        Scene("WarnningScene", "DHWarning");
        Scene("DHTitleScene", "DHTitleManager");
        Scene("DHAdsLoaderScene", "DHAdsLoaderscene");
        Scene("DHLoaderScene", "DHLoaderScene");
        Scene("DHShortLoaderScene", "DHLoaderScene");
        Scene("FraudScene", "DHFraudPage");
        Scene("DHLobby", "BWLobbyManager", "Prime31.IOS_ANDROID_EventListener");
        // the prefabs whose instances SingltonObject keeps across scenes; the cheat manager carries DHCheckHackingApp
        foreach (string prefab in new[] { "PEF", "CameraEffect", "CheatManager", "DHHUD", "NetWorkReview", "GameConfig", "QualityCheck" })
            AssetTable.PrefabFields.Add("SingltonObject." + prefab);
        PlaceholderComponent("SingltonObject.CheatManager", "DHCheckHackingApp");
        Companion("DHLoaderScene", "DHLoagingTipLoadText");
        PlaceholderComponent("DHLoaderScene.m_LoaderBg", "UITexture");
        ArrayLength("DHWarning.strWarnMessage", 4);
        ArrayLength("DHWarning.strPressMessage", 4);

        // The fraud page: the title's texts and its notice popup.
        Companion("DHFraudPage", "DHTitleLoadText");
        PlaceholderComponent("DHFraudPage.m_objFraudManager", "DHworldMap_NotiPopUp");
        PopupButtons("DHFraudPage.m_objFraudManager", "OnExitGame");
        // The runtime permission the boot scene asks for (from SDK 23 on): storage, where the share picture goes.
        Value("PermissionTest.permissions", new[] { "android.permission.WRITE_EXTERNAL_STORAGE" });
        Value("PermissionTest.needPermissions", new[] { "android.permission.WRITE_EXTERNAL_STORAGE" });
        // Its screen (the explanation and its OK, which asks the device) and the popup shown when a needed one is denied
        // (its OK asks again); the explanation's texts are the scene's, left blank.
        ArrayLength("PermissionTest.m_uiEnglish", 1);
        ArrayLength("PermissionTest.m_uiHangle", 1);
        ArrayLength("PermissionTest.m_uiExplain", 1);
        PopupButtons("PermissionTest.m_objCanvas", "Ok_Button");
        Inactive("PermissionTest.popup");
        PopupButtons("PermissionTest.popup", "Ok_PopUpButton");

        // The title: its texts, the update notice and the quit popup, each with its OK (the game quits); the quit
        // popup's cancel.
        Companion("DHTitleManager", "DHTitleLoadText");
        PlaceholderComponent("DHTitleManager.m_ObjTestPopUp", "DHworldMap_NotiPopUp");
        PlaceholderComponent("DHTitleManager.m_QuitPopup", "DHworldMap_NotiPopUp");
        PopupButtons("DHTitleManager.m_ObjTestPopUp", "OnExitGame");
        PopupButtons("DHTitleManager.m_QuitPopup", "OnExitGame", "OnCancelExit");

        // The lobby: its texts, the share picture, the shown hero on its turntable (the display prefabs carry the
        // gear with the body's materials), the name entry on its popup, the popups and their buttons, and the
        // buttons they lock.
        Companion("BWLobbyManager", "DHLobbyLoadText", "Share");
        ArrayLength("BWLobbyManager.m_UIPrice", 6);
        PlaceholderComponent("BWLobbyManager.m_PivotCharacter", "DHRotationMenu");
        Prefab("Prefab/Players/display_warrior", "DHPlayerEquiptment");
        Prefab("Prefab/Players/display_female_archer", "DHPlayerEquiptment");
        Value("DHPlayerEquiptment.m_Body", new Material((Shader)null));
        Value("DHPlayerEquiptment.m_BodyPants", new Material((Shader)null));
        Value("DHPlayerEquiptment.m_Foot", new Material((Shader)null));
        PlaceholderComponent("BWLobbyManager.m_objlLoginName", "UIInput", "UILabel");
        AssetTable.PlaceholderParents["BWLobbyManager.m_objlLoginName"] = "m_objLogInPopuP";
        PopupButtons("BWLobbyManager.m_objLogInPopuP", "GetLogInNameOK", "OnExitInputLogIn");
        PlaceholderComponent("BWLobbyManager.m_objLoginCheckPopup", "DHLoginCheckPopup");
        PopupButtons("BWLobbyManager.m_objLoginCheckPopup", "SuccessLogin");
        PopupButtons("BWLobbyManager.m_objWrongCharacterPopup", "WrongCharecterOK");
        PopupButtons("BWLobbyManager.m_objDeleteSlotPopup", "DeleteCheckedSlot", "NoDelete_Cancel");
        PlaceholderComponent("BWLobbyManager.m_objLoadingFailPopup", "DHExitgamePopUp");
        PopupButtons("BWLobbyManager.m_objLoadingFailPopup", "OnExitPopUp");
        // the quit popup (the main screen's quit and its settings open it), its OK and its cancel
        PlaceholderComponent("BWLobbyManager.m_NotReadyPopUp", "DHExitgamePopUp");
        PopupButtons("BWLobbyManager.m_NotReadyPopUp", "OnExitLogIn", "OnExitPopUp");
        PlaceholderComponent("BWLobbyManager.m_objConnect", "UILabel");
        Button("BWLobbyManager.m_objDeleteButton", "BTN_DeleteSlot");
        Button("BWLobbyManager.m_objPlayButton", "GotoVilleage");
        Button("BWLobbyManager.m_objEmptyButton", "OnTouchSlot1");
        Buttons("DHLobby", "select_warrior", "select_archer", "OnExitGame", "SelectCountryBtn", "BTN_GameOption");
        // the event's sale popup (shown when the server's event is on) and the Facebook notice, each with its exit
        PopupButtons("BWLobbyManager.m_objSellGemEventPopup", "OnBuyItem_Ads1", "OnBuyItem_Ads2", "OnBuyItem_Ads3", "OnExitGame_ads");
        PopupButtons("BWLobbyManager.m_objGotoFaceBook", "Onmove_facebook", "OnExitGame_path");
        // Google Play: the sign-in button (shown while not signed in), the cloud save's slot, the list's button and the
        // list of achievements and leaderboard (shown when signed in), and the guest/Google choice (which no code opens).
        Button("BWLobbyManager.m_objGoogleNOTLogin", "OnGoogleLogin");
        Button("BWLobbyManager.m_objloadSlot", "LoadData");
        Button("BWLobbyManager.m_objGoogCloseLogIn", "GoogleShowList");
        PopupButtons("BWLobbyManager.m_objShowGoogleList", "OpenGooglLeaderBoard", "OpenGoogleAchieve", "GoogleCloseList");
        PopupButtons("BWLobbyManager.m_objLogInPopUp", "OnGuestLogin");
        // The country list: its popup holds the scroll panel, its page arrows and its exit; the panel holds a grid of rows made from
        // the NTCodeElement prefab, each check box a button (SelectCountry, the country's code as the click parameter).
        PopupButtons("BWLobbyManager.m_objNationCodeList", "OnExit_NationPP", "OnNation_Left", "OnNation_Right");
        AssetTable.PlaceholderParents["BWLobbyManager.m_UIGridPannel"] = "m_objNationCodeList";
        PlaceholderComponent("BWLobbyManager.m_UIGridPannel", "UIScrollView");
        AssetTable.PlaceholderParents["BWLobbyManager.m_objUICountry"] = "m_UIGridPannel";
        PlaceholderComponent("BWLobbyManager.m_objUICountry", "DHUIGrid_CountryCode", "UIGrid");
        Value("DHUIGrid_CountryCode.m_grid", null);
        Prefab("Prefab/UIGrid/NTCodeElement", "DHNTCodeElement");
        PlaceholderComponent("DHNTCodeElement.m_sprCheckBox", "LVUIEventListener", "UnityEngine.BoxCollider");
        AssetTable.PlaceholderNames["DHNTCodeElement.m_sprCheckBox"] = "SelectCountry";
    }

    /// <summary>A scene and its start classes: one object for each.</summary>
    static void Scene(string name, params string[] startClasses) { AssetTable.Scenes[name] = Types(startClasses); }

    /// <summary>Components that an object of the given class carries beside it.</summary>
    static void Companion(string owner, params string[] components)
    {
        Type[] type = Types(new[] { owner });
        if (type.Length == 1) AssetTable.Companions[type[0]] = Types(components);
    }

    /// <summary>Components that a scene's placeholder object carries ("Type.field").</summary>
    static void PlaceholderComponent(string field, params string[] components) { AssetTable.PlaceholderComponents[field] = Types(components); }

    /// <summary>The length a scene gives an array field ("Type.field").</summary>
    static void ArrayLength(string field, int length) { AssetTable.ArrayLengths[field] = length; }

    /// <summary>An array field of that many buttons, each sending the click with its place from 1 as its parameter.</summary>
    static void NumberedButtons(string field, string click, int count)
    {
        ArrayLength(field, count);
        Button(field, click);
        for (int i = 0; i < count; i++)
            Value(field + "[" + i + "]/LVUIEventListener.m_OnClickParam", (i + 1).ToString());
    }

    /// <summary>The value a scene gives a field ("Type.field").</summary>
    static void Value(string field, object value) { AssetTable.Values[field] = value; }

    /// <summary>The components of a prefab that the game loads by path.</summary>
    static void Prefab(string path, params string[] components) { AssetTable.Prefabs[path] = Types(components); }

    /// <summary>A HUD button on a scene's placeholder object ("Type.field"): a DHUIButtonMessage with its id.</summary>
    static void HudButton(string field, eID id)
    {
        PlaceholderComponent(field, "DHUIButtonMessage", "UnityEngine.BoxCollider");
        Value(field + "/DHButtoneBase.m_eID", id);
        Value(field + "/DHButtoneBase.m_EVentType", eEventType.BUTTON);
    }

    /// <summary>HUD buttons that a scene holds: each a DHUIButtonMessage with its id, pressed by a touch.</summary>
    static void HudButtons(string scene, params eID[] ids)
    {
        foreach (eID id in ids)
            AddSceneObject(scene, new SceneObject { Name = id.ToString(), Components = new[] { typeof(DHUIButtonMessage), typeof(BoxCollider) },
                Values = { { "m_eID", id }, { "m_EVentType", eEventType.BUTTON } } });
    }

    /// <summary>Buttons of that click name that a popup or panel holds where the code names no field for them: on the
    /// placeholder of a field ("Type.field"), or on the object of a class that a scene or prefab makes; "click param"
    /// gives the button its click parameter.</summary>
    static void PopupButtons(string holder, params string[] clicks)
    {
        List<SceneObject> buttons = new List<SceneObject>();
        foreach (string click in clicks)
        {
            string[] part = click.Split(' ');
            SceneObject button = new SceneObject { Name = part[0], Components = Types(new[] { "LVUIEventListener", "UnityEngine.BoxCollider" }) };
            if (part.Length > 1) button.Values["m_OnClickParam"] = part[1];
            buttons.Add(button);
        }
        AssetTable.Children[holder] = buttons;
    }

    /// <summary>The ground a battle scene's hero lands on, its top at y = 0 where the enemies rise to (as on the story stages).</summary>
    static void Ground(string scene)
    {
        AddSceneObject(scene, new SceneObject { Name = "Ground", Components = new[] { typeof(BoxCollider) },
            Values = { { "center", new Vector3(0f, -0.5f, 0f) }, { "size", new Vector3(400f, 1f, 400f) }, { "tag", "ground" } } });
    }

    /// <summary>An object of a scene, in place of one of the same name that the table gave it before.</summary>
    static void AddSceneObject(string scene, SceneObject added)
    {
        List<SceneObject> objects;
        if (!AssetTable.SceneObjects.TryGetValue(scene, out objects))
            AssetTable.SceneObjects[scene] = objects = new List<SceneObject>();
        objects.RemoveAll(o => o.Name == added.Name);
        objects.Add(added);
    }

    /// <summary>A placeholder object of a scene that starts inactive ("Type.field").</summary>
    static void Inactive(string field) { AssetTable.Inactive.Add(field); }

    static Type[] Types(string[] names)
    {
        List<Type> types = new List<Type>();
        foreach (string name in names)
        {
            Type type = typeof(DHGlobal).Assembly.GetType(name) ?? typeof(UIWidget).Assembly.GetType(name)
                ?? typeof(UIWidget).Assembly.GetType("UnityEngine." + name);
            if (type != null) types.Add(type);
        }
        return types.ToArray();
    }
}
