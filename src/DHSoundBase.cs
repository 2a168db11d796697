/*
 * Owns the scene's audio on one GameObject: a looping background track and a set of short effects,
 * each with its own AudioSource and looked up by name. Awake removes any object named
 * UISoundManager, loads the CSV data and subscribes to the NortyBGM notification. Start then runs
 * Initialize, builds the effect sources from SOUND_FX, sets the volume, loads the background clip
 * and prepares its source. A pause flag, chosen from the ON_SND_EF preference, blocks effect
 * playback and stopping but not the background track.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHSoundBase : MonoBehaviour
{
	protected string PreInTYpe;
	protected bool isWorkingWhirlWind;
	public float Volum = 1f;
	protected AudioSource m_BGM;
	public string m_BGMPathStart = "Sound/BGM/Dungeon";
	protected AudioClip m_BGM_Clip;
	/// <summary>
	/// Created in CreateFxSound during Start; null before then, so GetSoundFx must not be called
	/// earlier.
	/// </summary>
	protected Dictionary<string, SoundFx> m_DicSoundFx;
	protected bool m_pauseAllSoune;
	/// <summary>
	/// Effect names, each loaded from Sound/FX/ plus the name; an entry END ends the list. Must be
	/// non-null by the time CreateFxSound reads it in Start.
	/// </summary>
	protected string[] SOUND_FX;

	[Serializable]
	public class SoundFx
	{
		public string m_Type;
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
	public virtual void OnEventSound(GameObject go,eID IneID){}

	private void Destroy()
	{
		this.OnExit();
		Debug.LogWarning("Destory");
		if (this.m_DicSoundFx.Count > 0) {
			this.m_DicSoundFx.Clear();
		}
	}

	private void OnDestroy()
	{
		if (m_DicSoundFx != null) {
			this.m_DicSoundFx.Clear ();
		}
		this.SOUND_FX = null;
		GC.Collect ();
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "NortyBGM");
	}

	private void Awake()
	{
		this.OnDestroyUISound();
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.NortyBGM), "NortyBGM");
	}

	protected virtual void NortyBGM(object InObj)
	{
		bool bSoundOn = (bool)InObj;
	}

	private void Start()
	{
		this.Initialize();
		this.CreateFxSound();
		// Volume is set before CreateBGMSound and PlayerBgmSound so the new background source
		// takes Volum.
		this.OnSetVolum();
		this.CreateBGMSound();
		if (this.m_BGM_Clip != null)
		{
			this.PlayerBgmSound(this.m_BGM_Clip);
		}
		this.InitializeEnd();
	}

	protected virtual void OnSetVolum()
	{
		Volum = 0.55f;
	}

	protected virtual void InitializeEnd()
	{
	}

	protected virtual void OnExit()
	{
	}

	public virtual void Initialize()
	{
	}

	public virtual void CreateBGMSound()
	{
		if (this.m_BGMPathStart != null)
		{
			this.m_BGM_Clip = (Resources.Load(this.m_BGMPathStart, typeof(AudioClip)) as AudioClip);
		}
	}

	public void OnDestroyUISound()
	{
		GameObject obj = GameObject.Find("UISoundManager");
		if (obj != null)
		{
			UnityEngine.Object.Destroy(obj);
		}
		SingltonBase<DHGlobal>.Instance.g_bMenuScene = false;
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
	}

	protected void PlayerBgmSound(AudioClip bgmSound)
	{
		this.BGMSound(bgmSound);
	}

	private void BGMSound(AudioClip bgmSound)
	{
		if (this.m_BGM != null)
		{
			this.m_BGM.Stop();
			this.m_BGM = null;
		}
		// The new source is left stopped, so after Start the track is silent until BGMSoundPlay or
		// OnSoundBGM(true) is called.
		this.m_BGM = base.gameObject.AddComponent<AudioSource>();
		this.m_BGM.loop = true;
		this.m_BGM.playOnAwake = false;
		this.m_BGM.clip = bgmSound;
		this.m_BGM.volume = this.Volum;
		this.m_BGM.spatialBlend = 0.8f;
		this.BGMSoundStop();
	}

	protected void OnBGMVolumn(float inVol = 0.75f)
	{
		if (this.m_BGM != null)
		{
			this.m_BGM.volume = SingltonBase<DHGlobal>.Instance.m_SoundVolmn_BGM;
		}
	}
	
	protected void OnSoundBGM(bool InbOn)
	{
		if (InbOn)
		{
			this.BGMSoundPlay();
		}
		else
		{
			this.BGMSoundStop();
		}
	}

	public void SetBGMVol(float nVolmn, string frome)
	{
		this.m_BGM.volume = nVolmn;
	}

	public void BGMSoundPlay()
	{
		if (this.m_BGM != null)
		{
			this.m_BGM.Play();
		}
	}


	public void BGMSoundStop()
	{
		if (this.m_BGM != null)
		{
			this.m_BGM.Stop();
		}
	}


	public virtual void AllEffectStop()
	{
		for (int i = 0; i < this.SOUND_FX.Length; i++)
		{
			// GetSoundFx returns null for names that were never loaded, such as END, so those
			// entries are skipped.
			DHSoundBase.SoundFx soundFx = this.GetSoundFx(this.SOUND_FX[i]);
			if (soundFx != null && soundFx.m_Source.isPlaying)
			{
				soundFx.m_Source.Stop();
			}
		}
	}

	public void StopAllSound()
	{
		// Only effects are affected: PlaySoundFxCheck and PlayStopSound return early while the
		// flag is set; the background track and already playing effects continue.
		this.m_pauseAllSoune = true;
		TPlayerPrefs.Save();
	}

	public void ResumeAllSound()
	{
		this.m_pauseAllSoune = false;
		TPlayerPrefs.Save();
	}

	public void PlaySoundFxCheck(string InType = "NONE", float vol = 0.5f)
	{
		if (this.m_pauseAllSoune)
		{
			return;
		}
		DHSoundBase.SoundFx soundFx = null;
		soundFx = this.GetSoundFx(InType);
		if (soundFx == null)
		{
			return;
		}
		// PreInTYpe keeps the last effect actually started, not ones rejected while paused or
		// unknown.
		this.PreInTYpe = InType;
		soundFx.m_Source.volume = vol;
		soundFx.m_Source.Play();
	}
	public void PlayStopSound(string InType)
	{
		if (this.m_pauseAllSoune)
		{
			return;
		}
		DHSoundBase.SoundFx soundFx = null;
		soundFx = this.GetSoundFx(InType);
		if (soundFx == null)
		{
			return;
		}
		if (soundFx.m_Source.isPlaying)
		{
			soundFx.m_Source.Stop();
		}
	}

	protected virtual IEnumerator IEWhilwind()
	{
		DHSoundBase.SoundFx ASoundFx = null;
		ASoundFx = this.GetSoundFx("sword_atk01");
		this.isWorkingWhirlWind = true;
		// The effect is replayed only when the previous play has finished and more than 0.4 s have
		// passed since the last start; with a start at t = 10.0 and a 0.3 s clip, the next play
		// happens at the first end-of-frame after 10.4.
		float fshotTime = Time.time + 0.4f;
		this.PlaySoundFxCheck("sword_atk01", 0.5f);
		// Checks once per frame until isWorkingWhirlWind becomes false.
		while (this.isWorkingWhirlWind)
		{
			if (!ASoundFx.m_Source.isPlaying && Time.time - fshotTime > 0f)
			{
				this.PlaySoundFxCheck("sword_atk01", 0.5f);
				fshotTime = Time.time + 0.4f;
			}
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	public bool isPlayingSound(string strSnd)
	{
		DHSoundBase.SoundFx soundFx = this.GetSoundFx(strSnd);
		return soundFx != null && soundFx.m_Source.isPlaying;
	}

	public DHSoundBase.SoundFx GetSoundFx(string InType)
	{
		DHSoundBase.SoundFx result;
		return this.m_DicSoundFx.TryGetValue(InType, out result) ? result : null;
	}

	protected virtual void CreateFxSound()
	{
		this.m_DicSoundFx = new Dictionary<string, DHSoundBase.SoundFx>();
		for (int i = 0; i < this.SOUND_FX.Length; i++)
		{
			string strFx = this.SOUND_FX[i];
			// Names after END are not loaded.
			if (strFx == "END")
			{
				break;
			}
			DHSoundBase.SoundFx soundFx = new DHSoundBase.SoundFx();
			soundFx.m_Type = strFx;
			soundFx.m_Clip = (Resources.Load("Sound/FX/" + strFx, typeof(AudioClip)) as AudioClip);
			if (soundFx.m_Clip == null)
			{
				Debug.LogError(" nothing to soundFX: " + strFx);
			}
			if (soundFx.m_Clip == null)
			{
				return;
			}
			soundFx.m_Loop = false;
			soundFx.m_PlayOnAwake = false;
			soundFx.m_3DSound = false;
			soundFx.m_Volume = 0.5f;
			soundFx.m_DistanceMax = 500f;
			soundFx.m_DistanceMin = 100f;
			soundFx.m_DopperLevel = 0f;
			// Every effect gets its own AudioSource on this GameObject, so different effects can
			// sound at once while replaying one name restarts its source.
			soundFx.m_Source = base.gameObject.AddComponent<AudioSource>();
			
			soundFx.m_Source.clip = soundFx.m_Clip;
			soundFx.m_Source.loop = soundFx.m_Loop;
			soundFx.m_Source.playOnAwake = soundFx.m_PlayOnAwake;
			soundFx.m_Source.volume = soundFx.m_Volume;
			soundFx.m_Source.maxDistance = soundFx.m_DistanceMax;
			soundFx.m_Source.minDistance = soundFx.m_DistanceMin;
			soundFx.m_Source.dopplerLevel = soundFx.m_DopperLevel;
			this.m_DicSoundFx.Add(strFx, soundFx);
		}
		// The ON_SND_EF preference, false when absent, decides whether effects start paused.
		if (TPlayerPrefs.GetBool("ON_SND_EF", false))
		{
			this.ResumeAllSound();
		}
		else
		{
			this.StopAllSound();
		}
		
	}
}
