/*
 * Checks three of the game's message paths. A lobby boot plays the button-press sound on a click,
 * then picks a country from a grid and stores its code and name in prefs. A notification post
 * skips an observer that an earlier observer removed during the same post. A click on an object
 * named after a method reaches that method on a registered listener, even when the method is
 * private, and passes the object's click parameter.
 */
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine;
using Xunit;

/// <summary>The game's message plumbing: notifications, click relays and the CSV tables they lead to.</summary>
public class PlumbingTests : GameTest
{
    [Fact]
    public void BootFlowCarriesANotificationAClickParameterAndACsvTable()
    {
        // Effect sounds are switched on before the lobby loads, because the click below is
        // expected to start the press sound.
        TPlayerPrefs.SetBool("ON_SND_EF", true);
        Load("DHLobby");
        Engine.RunFrames(40);
        AudioSource button = Object.FindObjectOfType<DHUISoundManager>().GetSoundFx(UI_SOUND_FX.UI_BUTTON_PRESS).m_Source;
        Assert.False(button.isPlaying);

        HostInput.Click("SelectCountryBtn");
        Assert.True(button.isPlaying);
        Engine.RunFrames(120);
        // The 120 frames let the country grid fill. The grid cell carrying parameter "1" is
        // expected to be the Bahrain row that the exit then saves.
        Assert.True(HostInput.Click("DHUIGrid_CountryCode", "1"));
        HostInput.Click("OnExit_NationPP");
        Assert.Equal("BHR", TPlayerPrefs.GetString("countrycode"));
        Assert.Equal("Bahrain", TPlayerPrefs.GetString("countryName"));
    }

    [Fact]
    public void AnObserverRemovedDuringAPostIsNotCalled()
    {
        List<string> called = new List<string>();
        object first = new object(), second = new object();
        // The first observer removes the second while the post is still running. The expected call
        // list proves the removal takes effect within that same post.
        DHNotificationCenter.instance.AddObserver(first, v => { called.Add("first"); DHNotificationCenter.instance.RemoveObserver(second, "Topic"); }, "Topic");
        DHNotificationCenter.instance.AddObserver(second, v => called.Add("second"), "Topic");
        DHNotificationCenter.instance.PostNotification("Topic", null);
        // The remaining observer is removed so that the singleton centre holds nothing from this
        // test.
        DHNotificationCenter.instance.RemoveObserver(first, "Topic");
        Assert.Equal(new[] { "first" }, called.ToArray());
    }

    [Fact]
    public void AClickReachesAPrivateHandlerWithItsParameter()
    {
        Picker picker = new Picker();
        // The listener key, the button's object name and the handler's name are all "OnPick". The
        // relay matches on these names.
        LVEventListener.AddListener("OnPick", picker);
        GameObject button = new GameObject("OnPick");
        button.AddComponent<LVUIEventListener>().m_OnClickParam = "2_5";
        UICamera.Click(button);
        // The listener is removed before the assert, so a failing assert cannot leave it
        // registered.
        LVEventListener.RemoveListener("OnPick", picker);
        Assert.Equal("2_5", picker.Picked);
    }

    /// <summary>
    /// A plain class, not a component. It only records the parameter its private handler receives.
    /// </summary>
    class Picker
    {
        public string Picked;
        void OnPick(string param) { Picked = param; }
    }
}
