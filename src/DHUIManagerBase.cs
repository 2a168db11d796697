/*
 * Forwards Unity's Awake, Start and OnDestroy to overridable hooks for UI manager subclasses. The
 * default awake hook creates the UI sound manager only while the global menu-scene flag is unset,
 * then sets single-menu game mode. Pausing or quitting saves all data, and the pause state also
 * goes to the stamina and mission timers.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DHUIManagerBase : MonoBehaviour
{
	protected bool m_bNoTouchScreen;

	private void Awake()
	{
		OnAwake();
	}

	private void Start()
	{
		OnStart();
	}

	private void OnDestroy()
	{
		OnExitGameObject();
	}

	public virtual void OnStageTutotialStart()
	{
	}

	protected void OnCreateSound()
	{
		GameObject obj = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity) as GameObject;
		// Renamed so the object is called UISoundManager rather than carrying Unity's clone
		// suffix.
		obj.name = "UISoundManager";
	}

	public virtual void PushActiveButtuon()
	{
	}

	public virtual void PushPassiveveButtuon()
	{
	}

	private void Update()
	{
	}

	protected virtual void OnAwake()
	{
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			OnCreateSound();
		}
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE_MENU;
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnExitGameObject()
	{
	}

	protected virtual void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			SingltonBase<DHGlobal>.Instance.SaveDataAll();
		}
		else
		{
			Debug.Log("go to Foreground");
		}
		DHStaminaTimer.OnPauseTimer(pauseStatus);
		DHMissionManager.OnMissionPauseTimer(pauseStatus);
	}

	protected virtual void OnApplicationQuit()
	{
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}
}
