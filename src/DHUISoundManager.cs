/*
 * Plays the menu's background music and short UI sound effects, and stays alive across scene
 * loads. On its first enable, while the global menu-scene flag is unset, it picks a music clip by
 * active scene name and builds one AudioSource per effect type. It then sets the flag so no later
 * instance repeats this setup. Player events arriving through the base event class become effects
 * with fixed volumes, or toggles read from saved preferences under ON_SND_BGM and ON_SND_EF.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DHUISoundManager : DHEvent
{
	/// <summary>
	/// Per-effect settings copied onto the AudioSource that CreateFxSound adds for it;
	/// CreateFxSound overwrites every field default shown here.
	/// </summary>
	[Serializable]
	public class SoundFx
	{
		public UI_SOUND_FX m_Type;

		public AudioClip m_Clip;

		public bool m_Loop;

		public bool m_PlayOnAwake;

		public bool m_3DSound;

		public float m_Volume = 0.75f;

		public float m_DistanceMax = 500f;

		public float m_DistanceMin = 100f;

		public float m_DopperLevel;

		public AudioSource m_Source;
	}

	private DHIntroLoadText m_DHIntroLoadText;

	/// <summary>
	/// When true, PlaySoundFxCheck starts no new effect, but effects already playing are not
	/// stopped.
	/// </summary>
	private bool m_pauseAllSound;

	private Dictionary<UI_SOUND_FX, SoundFx> m_DicSoundFx;

	protected AudioSource m_BGM;

	protected AudioClip m_BGM_Clip;

	public string m_BGMPathStart = "Sound/BGM/epic-explorers";

	private string m_BGMtitle = "Sound/BGM/heaven-on-earth";

	/// <summary>
	/// Indexed by the UI_SOUND_FX value cast to int, so entry n is the clip for enum value n.
	/// </summary>
	public readonly string[] m_AssetPath = new string[10] { "Sound/FX/buttonSnd.mp3", "Sound/Menu/FX/CashRegister.mp3", "Sound/Menu/FX/Reinforce_equip.mp3", "Sound/Menu/FX/Reinforce_subchr.mp3", "Sound/FX/LevelUpDone.mp3", "Sound/FX/ShoutAttack.mp3", "Sound/Menu/FX/DOOR_Sci-Fi_MetalSlam_Lock_Reverb.mp3", "Sound/Menu/FX/BLASTER.mp3", "Sound/FX/level up.mp3", "Sound/FX/distant_thunder_rumble_effect.mp3" };

	private void OnEnable()
	{
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			// Kept across scene loads. The global flag set below stops later enables from
			// repeating this setup, and DHUIManagerBase checks the same flag before spawning
			// another sound manager.
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "DHTitleScene")
			{
				m_BGM_Clip = Resources.Load(m_BGMtitle, typeof(AudioClip)) as AudioClip;
			}
			else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "DHWorldMap" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "DefStageListScene")
			{
				m_BGM_Clip = (Resources.Load("Sound/BGM/epic-explorers", typeof(AudioClip)) as AudioClip);
			}
			else
			{
				m_BGM_Clip = (Resources.Load(m_BGMPathStart, typeof(AudioClip)) as AudioClip);
			}
			BGMSound(m_BGM_Clip);
			CreateFxSound();
			SingltonBase<DHGlobal>.Instance.g_bMenuScene = true;
		}
	}

	public void CreateEF()
	{
		CreateFxSound();
	}

	public override void OnDestroyExit()
	{
		m_DicSoundFx.Clear();
	}

	private void Update()
	{
	}

	private void CreateFxSound()
	{
		m_DicSoundFx = new Dictionary<UI_SOUND_FX, SoundFx>();
		// Enum values come back in ascending value order, and the loop stops at END, so values
		// after END get no source.
		Array values = Enum.GetValues(typeof(UI_SOUND_FX));
		foreach (UI_SOUND_FX item in values)
		{
			if (item == UI_SOUND_FX.END)
			{
				break;
			}
			SoundFx soundFx = new SoundFx();
			soundFx.m_Type = item;
			// Resources.Load takes paths without an extension, so everything from the last dot on
			// is cut: Sound/FX/buttonSnd.mp3 becomes Sound/FX/buttonSnd.
			soundFx.m_Clip = (AudioClip)Resources.Load(m_AssetPath[(int)item].Substring(0, m_AssetPath[(int)item].LastIndexOf('.')), typeof(AudioClip));
			if (soundFx.m_Clip == null)
			{
				// A missing clip ends the whole setup here, so later effects are not created and
				// the saved on/off preference below is not applied.
				return;
			}
			soundFx.m_Loop = false;
			soundFx.m_PlayOnAwake = false;
			soundFx.m_3DSound = false;
			soundFx.m_Volume = 0.95f;
			soundFx.m_DistanceMax = 500f;
			soundFx.m_DistanceMin = 100f;
			soundFx.m_DopperLevel = 0f;
			soundFx.m_Source = base.gameObject.AddComponent<AudioSource>();
			soundFx.m_Source.clip = soundFx.m_Clip;
			soundFx.m_Source.loop = soundFx.m_Loop;
			soundFx.m_Source.playOnAwake = soundFx.m_PlayOnAwake;
			soundFx.m_Source.volume = soundFx.m_Volume;
			soundFx.m_Source.maxDistance = soundFx.m_DistanceMax;
			soundFx.m_Source.minDistance = soundFx.m_DistanceMin;
			soundFx.m_Source.dopplerLevel = soundFx.m_DopperLevel;
			m_DicSoundFx.Add(item, soundFx);
		}
		// Effects stay muted unless ON_SND_EF is saved as true; a missing key counts as off.
		if (TPlayerPrefs.GetBool("ON_SND_EF", false))
		{
			ResumeAllSound();
		}
		else
		{
			StopAllSound();
		}
	}

	private void BGMSound(AudioClip bgmSound)
	{
		// The previous music source is stopped before a new AudioSource is added, so two tracks do
		// not play at once.
		if (m_BGM != null)
		{
			m_BGM.Stop();
			m_BGM = null;
		}
		m_BGM = base.gameObject.AddComponent<AudioSource>();
		m_BGM.loop = true;
		m_BGM.playOnAwake = false;
		m_BGM.clip = bgmSound;
		m_BGM.volume = SingltonBase<DHGlobal>.Instance.m_SoundVolmn_BGM;
		// Half-way between 2D and 3D spatial mixing.
		m_BGM.spatialBlend = 0.5f;
		if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
		{
			BGMSoundPlay();
		}
		else
		{
			BGMSoundStop();
		}
	}

	public void BGMSoundPlay()
	{
		m_BGM.Play();
	}

	public void BGMSoundStop()
	{
		m_BGM.Stop();
	}

	protected override void NortyBGM(object InObj)
	{
		// Unboxes the notification payload; anything other than a boxed bool throws
		// InvalidCastException.
		bool bSoundOn = (bool)InObj;
		if (bSoundOn)
		{
			BGMSoundPlay();
		}
		else
		{
			m_BGM.Stop();
		}
	}

	public void ChangeBGM(string strBGM)
	{
		m_BGM_Clip = (Resources.Load(strBGM, typeof(AudioClip)) as AudioClip);
		BGMSound(m_BGM_Clip);
	}

	public SoundFx GetSoundFx(UI_SOUND_FX InType)
	{
		SoundFx value = null;
		// Returns null for types that CreateFxSound did not register.
		return (!m_DicSoundFx.TryGetValue(InType, out value)) ? null : value;
	}

	public void StopAllSound()
	{
		m_pauseAllSound = true;
	}

	public void ResumeAllSound()
	{
		m_pauseAllSound = false;
	}

	public void PlaySoundFxCheck(UI_SOUND_FX InType = UI_SOUND_FX.UI_BUTTON_PRESS, float fVol = 0.5f)
	{
		if (!m_pauseAllSound)
		{
			SoundFx soundFx = null;
			soundFx = GetSoundFx(InType);
			if (soundFx != null)
			{
				// The caller's volume replaces the source volume on every play, so the 0.95 set at
				// creation only holds until the first play.
				soundFx.m_Source.volume = fVol;
				soundFx.m_Source.Play();
			}
		}
	}

	public override void ProcessPlayerEvent(DHPlayerEvent InEvent)
	{
		if (!base.enabled)
		{
			return;
		}
		switch (InEvent.m_Type)
		{
		case DHPlayerEvent.Type.THUNDER:
			PlaySoundFxCheck(UI_SOUND_FX.THUNDER, 0.5f);
			break;
		case DHPlayerEvent.Type.BUTTON_PRESS:
			PlaySoundFxCheck(UI_SOUND_FX.UI_BUTTON_PRESS, 0.5f);
			break;
		case DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS:
			PlaySoundFxCheck(UI_SOUND_FX.UI_EQUIPMENT_PRESS, 0.5f);
			break;
		case DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS:
			PlaySoundFxCheck(UI_SOUND_FX.UI_REINFORCE_PRESS, 0.5f);
			break;
		case DHPlayerEvent.Type.LEVELUP_Pet:
			PlaySoundFxCheck(UI_SOUND_FX.LEVELUP_Pet, 0.65f);
			break;
		case DHPlayerEvent.Type.LEVELUP_PET_DONE:
			PlaySoundFxCheck(UI_SOUND_FX.LEVELUP_PET_DONE, 0.75f);
			break;
		case DHPlayerEvent.Type.BG_SOUND_ON_OFF:
			// Toggle events carry no value of their own; the currently saved preference decides,
			// and a missing key is treated as off.
			if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
			{
				BGMSoundPlay();
			}
			else
			{
				BGMSoundStop();
			}
			break;
		case DHPlayerEvent.Type.FX_SOUND_ON_OFF:
			if (TPlayerPrefs.GetBool("ON_SND_EF", false))
			{
				ResumeAllSound();
			}
			else
			{
				StopAllSound();
			}
			break;
		case DHPlayerEvent.Type.FX_SHOUT_ATTACK:
			PlaySoundFxCheck(UI_SOUND_FX.UI_SHOUT_ATTACK, 0.5f);
			break;
		case DHPlayerEvent.Type.WORLDMAP_ARROW:
			PlaySoundFxCheck(UI_SOUND_FX.WORLDMAP_ARROW, 1f);
			break;
		case DHPlayerEvent.Type.DRAG_GRIRD:
			PlaySoundFxCheck(UI_SOUND_FX.DRAG_UIGRID, 1f);
			break;
		case DHPlayerEvent.Type.LEVEL_UP:
			PlaySoundFxCheck(UI_SOUND_FX.LEVEL_UP, 1f);
			break;
		}
	}
}
