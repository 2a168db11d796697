/*
 * Sets up a scene on Awake by building its pool, controller and sound manager from class names
 * derived from the scene name, then routes UI events and per-frame processing to overridable
 * hooks. Awake registers the event handler, then runs Build, then Initialize, so subclasses see
 * the created managers in Initialize.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DungeonDLL;

public class DHUIScene : MonoBehaviour
{

    public bool m_bUseSeneName;
    public bool m_bThisisBeforeBossStage;
    public DHControlBase m_PlayerController;
    public PNGUIEventManager m_uiEventManager;
    public DHPoolBase m_PoolManager;
    public DHSoundBase m_SoundManager;
    protected int m_messageIndex;
    public static DHDungueonManager DungeonManager;
    public bool bMenuScene;
    public GameObject m_SelectedPlayer;

    public DHUIScene()
    {
    }

    public virtual void OnEventHandler(DHControl e)
    {
    }

    public virtual void Awake()
    {
        SingltonBase<DHGlobal>.Instance.g_bMenuScene = this.bMenuScene;
        this.m_SelectedPlayer = new GameObject();
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene && DungeonManager == null)
        {
            // The static reference is set only while it is null, and this component must actually
            // be a DHDungueonManager or the cast throws.
            DungeonManager = (DHDungueonManager)this.gameObject.GetComponent<DHUIScene>();
        }
        this.Register();
        this.Build();
        this.Initialize();
    }

    private void OnDestroy()
    {
        SingltonBase<PNGUIEventManager>.Instance.EventHander -= new PNGUIEventManager.EventHanderdelegate(this.OnEventHandler);
        // Clears every listener on the shared event manager, not only this scene's.
        SingltonBase<PNGUIEventManager>.Instance.RemoveAll();
    }

    protected virtual void Register()
    {
        SingltonBase<PNGUIEventManager>.Instance.EventHander += new PNGUIEventManager.EventHanderdelegate(this.OnEventHandler);
    }

    protected virtual void Initialize()
	{
	}

	protected void Build()
	{
		string name = SceneManager.GetActiveScene().name;
		// The prefix before the first underscore names the managers: scene Forest_01 gives
		// ForestPoolManager and ForestSoundManager. A scene name without an underscore makes
		// IndexOf return -1 and Substring throw.
		name = name.Substring(0, name.IndexOf('_'));
		string strPool = name + "PoolManager";
		GameObject objPool = new GameObject(strPool);
		if (objPool.GetComponent(strPool) == null)
		{
			// Type.GetType needs a class with exactly this name, or the component cannot be added.
			objPool.AddComponent(Type.GetType(strPool));
			this.m_PoolManager = objPool.GetComponent<DHPoolBase>();
			this.m_PoolManager.transform.parent = base.transform;
		}
		this.m_PoolManager.ResourceLoad();
		string strController = "DHDungeonController";
		// With m_bUseSeneName the controller becomes, for scene Forest_01, ForestController;
		// otherwise DHDungeonController is used.
		if (this.m_bUseSeneName)
		{
			SingltonBase<DHGlobal>.Instance.g_bUseDisplay = true;
			strController = name + "Controller";
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bUseDisplay = false;
		}
		GameObject objController = new GameObject(strController);
		if (objController.GetComponent(strController) == null)
		{
			objController.AddComponent(Type.GetType(strController));
			this.m_PlayerController = objController.GetComponent<DHControlBase>();
			this.m_PlayerController.transform.parent = base.transform;
		}
		string strSound = name + "SoundManager";
		GameObject objSound = new GameObject(strSound);
		if (objSound.GetComponent(strSound) == null)
		{
			objSound.AddComponent(Type.GetType(strSound));
			this.m_SoundManager = objSound.GetComponent<DHSoundBase>();
			if (this.m_SoundManager != null)
			{
				this.m_SoundManager.transform.parent = base.transform;
			}
		}
	}

	protected void OnPushButton(eID IneID)
	{
		GameObject eventObject = SingltonBase<PNGUIEventManager>.Instance.GetEventObject(IneID);
		UIEventListener listener = UIEventListener.Get(eventObject);
		// Simulates a click by calling the listener's onClick for the object registered under
		// IneID.
		listener.onClick(eventObject);
	}

	protected virtual void Processing()
	{
	}

	private void Update()
	{
		this.Processing();
	}

	public virtual void SetBakedLightMap()
	{
	}
}
