/*
 * Plays the town's music and sound effects. Initialize sets the BGM path and the list of effect
 * names. CreateFxSound loads each name from Resources under Sound/FX, gives it its own AudioSource
 * on this object, stores it under that name in m_DicSoundFx, and then applies the saved effect
 * switch. OnEventSound maps event IDs to playback, and the ON_SND_EF and ON_SND_BGM preferences,
 * both treated as off when never saved, decide what resumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHTownSoundManager : DHSoundBase {
	public override void Initialize()
	{
		m_BGMPathStart = "Sound/BGM/douglas";
		// Each name is both a clip file under Resources/Sound/FX and the key that OnEventSound
		// plays by; the blank lines hold no entries.
		SOUND_FX = new string[] {
			"item_put_paper_bag",
			"warrior_run",


			"openbox",
			"LevelUpDone",
			"level up",

			"Velociraptor",
			"Tyrannosaurus_Rex",
			"horse",
			"tiger",
			"buttonSnd"
		};
	}

	

	protected override void CreateFxSound( )
	{		
		m_DicSoundFx = new Dictionary<string,SoundFx>();
		foreach( string _FxType in SOUND_FX )
		{
			// An END entry ends the list early; the names above include none, so all of them are
			// read.
			if (_FxType == "END")
				break;

			SoundFx _Fx = new SoundFx();
			
			_Fx.m_Type = _FxType;
			_Fx.m_Clip = (AudioClip)Resources.Load( "Sound/FX/" + _FxType, typeof(AudioClip) );
			
			if (_Fx.m_Clip == null)
			{
				Debug.LogError(" nothing to soundFX: " + _FxType);
			}
			
			
			
			//객체에 각 변수값 넣기
			if (_Fx.m_Clip == null)
				return;
			
			_Fx.m_Loop = false;
			_Fx.m_PlayOnAwake = false;
			_Fx.m_3DSound = false;
			_Fx.m_Volume = 0.5f;
			_Fx.m_DistanceMax = 500;
			_Fx.m_DistanceMin = 100;
			
			
			_Fx.m_DopperLevel = 0;
			
			// Each effect gets its own AudioSource, so different effects never share a source.
			_Fx.m_Source = this.gameObject.AddComponent<AudioSource>();
			
			_Fx.m_Source.clip = _Fx.m_Clip;
			_Fx.m_Source.loop = _Fx.m_Loop;
			_Fx.m_Source.playOnAwake = _Fx.m_PlayOnAwake;
			_Fx.m_Source.volume = _Fx.m_Volume;
			
			_Fx.m_Source.maxDistance = _Fx.m_DistanceMax;
			_Fx.m_Source.minDistance = _Fx.m_DistanceMin;
			
			_Fx.m_Source.dopplerLevel = _Fx.m_DopperLevel;
			
			m_DicSoundFx.Add(_FxType, _Fx);
		}

		// Applies the stored effect switch as soon as the sources exist; if it was never saved,
		// all effects start stopped.
		if (TPlayerPrefs.GetBool("ON_SND_EF", false) == true)
		{
			ResumeAllSound();
		}else{
			StopAllSound();
		}
	}

	/// <summary>
	/// InObj must be a boxed bool; true starts the BGM and false stops it.
	/// </summary>
	protected override void NortyBGM(object InObj)
	{
        bool bSoundOn = (bool)InObj;
        Debug.Log("SoundOn:" + bSoundOn);
        if (bSoundOn)
            BGMSoundPlay();
        else
            BGMSoundStop();
	}
	
	public override void OnEventSound(GameObject go, eID IneID)
	{
		switch(IneID)
		{
		case eID.BUTTON_PRESS:
			// Effects guarded by isPlayingSound are not restarted while already playing, so
			// repeated presses or animal calls do not cut themselves off.
			if( !isPlayingSound( "buttonSnd" ) )
			{
				PlaySoundFxCheck( "buttonSnd" , 1f);
			}
			break;
		case eID.RAPTOR_SND:
			if( !isPlayingSound( "Velociraptor" ) )
			{
				PlaySoundFxCheck( "Velociraptor" , 1f);
			}
			break;
		case eID.TYRANNOSAURUS:
			if( !isPlayingSound( "Tyrannosaurus_Rex" ) )
			{
				PlaySoundFxCheck( "Tyrannosaurus_Rex" , 1f);
			}
			break;
		case eID.HORSE:
			if( !isPlayingSound( "horse" ) )
			{
				PlaySoundFxCheck( "horse" , 1f);
			}
			break;
		case eID.TIGER:
			if( !isPlayingSound( "tiger" ) )
			{
				PlaySoundFxCheck( "tiger" , 1f);
			}
			break;
		// Pausing and unpausing change the BGM only when the player has music switched on, so
		// muted music stays muted.
		case eID.PAUSE_TO_GAME:
			if(TPlayerPrefs.GetBool("ON_SND_BGM", false) == true)
				OnSoundBGM( true);
			break;
		case eID.GAME_TO_PAUSE:
			if (TPlayerPrefs.GetBool("ON_SND_BGM", false) == true)
				OnSoundBGM( false);
			break;
		case eID.FX_BG_ON_OFF:
				OnSoundBGM( TPlayerPrefs.GetBool("ON_SND_BGM", false));
			break;
		case eID.FX_EF_ON_OFF:
			if (TPlayerPrefs.GetBool("ON_SND_EF", false) == true)
			{
				ResumeAllSound();
			}else{
				StopAllSound();
			}
			break;
		case eID.UPDATEA_MYASSET:
			PlaySoundFxCheck("item_put_paper_bag", 0.5f);
			break;
		case eID.PLAYER_WALK:
			if( !isPlayingSound( "warrior_run" ) )
			{
				PlaySoundFxCheck("warrior_run", 0.65f);
			}
			break;
		case eID.PLAYER_WALK_STOP:
			PlayStopSound("warrior_run");
			break;
		
		case eID.SOUND_STOP:
			StopAllSound();
			BGMSoundStop();
			break;
		// Effects and music resume separately, each only if its own preference is on.
		case eID.SOUND_REUME:
			if (TPlayerPrefs.GetBool("ON_SND_EF", false) == true)
				ResumeAllSound();
			if( TPlayerPrefs.GetBool("ON_SND_BGM", false) == true )
				BGMSoundPlay();
			break;
		
		case eID.SND_OPEN_BOX:
			PlaySoundFxCheck("openbox", 0.65f);
			break;
		case eID.SND_LEVEL_UP :
			PlaySoundFxCheck("LevelUpDone",1f);
			break;
		
		case eID.WORLDMAP_POPUP_OPEN:
			PlaySoundFxCheck("level up", 0.65f);
			break;
		}
	}

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so the result is 0 to 99.
	/// </summary>
	private int GetRnd()
	{
		return UnityEngine.Random.Range(0, 100);
	}

	void OnSwing(){
		int i=GetRnd();

		if(i>=50){
			PlaySoundFxCheck("sword_atk01", 0.5f);
		}
		else if(i>50 && i<80){
			PlaySoundFxCheck("sword_atk02", 0.5f);
		}
		else{
			PlaySoundFxCheck("sword_atk03", 0.5f);	
			
		}
	}

	IEnumerator IESwing(float fdelay){
		yield return new WaitForSeconds(fdelay);
	}

	IEnumerator Shout(float fDelay){
		yield return new WaitForSeconds(fDelay);
		PlaySoundFxCheck("sfx_warrior_die02", 0.5f);
	}
	
	
}
