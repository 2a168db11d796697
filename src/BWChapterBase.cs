/*
 * Picks which set of stage name strings and open/locked sizes a chapter list uses, from the
 * current hero's saved difficulty mode, and then hands off to subclass hooks. On enable it reads
 * the hero index and saved mode flags. At runtime an "OnUpdateChapterList" notification carries an
 * eMode and reselects the names from that value instead. Both paths finish by calling
 * OnEnableActive, so an override always sees the fields already updated. Start runs the OnStart
 * hook before registering the observer, and OnDestroy unregisters it.
 */
using UnityEngine;
using DungeonDLL;

public class BWChapterBase : MonoBehaviour 
{
	public	GameObject[] m_Chapter;
	public  int m_iCurrentIndex;


	public	int			m_iCurrentChpater = 1;
	public	Transform	m_SelectedSpark;
	
	/// <summary>
	/// Name strings for open and locked normal and boss stages. The defaults match the normal-mode
	/// branch, and they are overwritten on every OnEnable and every chapter-list notification.
	/// </summary>
	protected	string		m_OpenStageName					= "STATGE_OPEN";
	protected	string		m_CloseStageName				= "STAGE_LOCK";
	protected	string		m_OpenBossStageName				= "BOSS_STAGE_OPEN";
	protected	string		m_CpenBossStageName				= "BOSS_STAGE_LOCK";

	/// <summary>
	/// Refreshed from DHGlobal.g_CurrentPlayerIndex on each enable and used to build the suffixed
	/// mode keys.
	/// </summary>
	protected	int			iCurrentPlayer					= 1;

	/// <summary>
	/// These initial sizes last only until the first OnEnable, which sets both to 110x112 in every
	/// branch. The notification path sets 100x102 for open and 90x90 for closed.
	/// </summary>
	protected   Vector2 	m_OpenSize  					= new Vector2( 140, 111 );
	protected   Vector2 	m_CloseSize 					= new Vector2( 140, 108 );


	public void Start()
	{
		// The subclass setup in OnStart runs before the observer is added, so it completes before
		// any chapter-list notification can arrive.
		OnStart();
		DHNotificationCenter.instance.AddObserver( this, OnUpdateChapterList, "OnUpdateChapterList" );
	}
	
		
	void OnEnable() 
	{
		// Read once per enable, so a hero change takes effect the next time this object is
		// enabled.
		iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
		
		// The warrior reads unsuffixed keys such as "hellmode". Other heroes read keys suffixed
		// with their index, e.g. index 2 reads "hellmode_2".
		if( (int)DHGlobal.g_CurrentPlayerIndex == (int)PLAYER.WARRIOR )
		{
			// The first true flag wins, checked in the order hell, hero, hard. If both "hellmode"
			// and "hardmode" are set, the hell names are used. Missing keys read as false, which
			// falls through to the normal names.
			if( TPlayerPrefs.GetBool( "hellmode", false ) )
			{
				m_OpenStageName 	= "HELL_STAGE_OPEN";
				m_CloseStageName 	= "HELL_STAGE_LOCK";
				m_OpenBossStageName = "HELL_BOSS_STAGE_OPEN";
				m_CpenBossStageName = "HELL_BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
			else if( TPlayerPrefs.GetBool( "heromode", false ) )
			{
				m_OpenStageName 	= "HERO_STAGE_OPEN";
				m_CloseStageName 	= "HERO_STAGE_LOCK";
				m_OpenBossStageName = "HERO_BOSS_STAGE_OPEN";
				m_CpenBossStageName = "HERO_BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
			else if( TPlayerPrefs.GetBool( "hardmode", false ) )
			{
				m_OpenStageName 	= "HARD_STAGE_OPEN";
				m_CloseStageName 	= "HARD_STAGE_LOCK";
				m_OpenBossStageName = "HARD_BOSS_STAGE_OPEN";
				m_CpenBossStageName = "HARD_BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
			else
			{
				// The normal names must be reassigned here because the fields keep whatever a
				// previous enable or notification set.
				m_OpenStageName 	= "STATGE_OPEN";
				m_CloseStageName 	= "STAGE_LOCK";
				m_OpenBossStageName = "BOSS_STAGE_OPEN";
				m_CpenBossStageName = "BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
		}
		else
		{
			if( TPlayerPrefs.GetBool( "hellmode_" + iCurrentPlayer, false ) )
			{
				m_OpenStageName 	= "HELL_STAGE_OPEN";
				m_CloseStageName 	= "HELL_STAGE_LOCK";
				m_OpenBossStageName = "HELL_BOSS_STAGE_OPEN";
				m_CpenBossStageName = "HELL_BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
			else if( TPlayerPrefs.GetBool( "heromode_" + iCurrentPlayer, false ) )
			{
				m_OpenStageName 	= "HERO_STAGE_OPEN";
				m_CloseStageName 	= "HERO_STAGE_LOCK";
				m_OpenBossStageName = "HERO_BOSS_STAGE_OPEN";
				m_CpenBossStageName = "HERO_BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
			else if( TPlayerPrefs.GetBool( "hardmode_" + iCurrentPlayer, false ) )
			{
				m_OpenStageName 	= "HARD_STAGE_OPEN";
				m_CloseStageName 	= "HARD_STAGE_LOCK";
				m_OpenBossStageName = "HARD_BOSS_STAGE_OPEN";
				m_CpenBossStageName = "HARD_BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
			else
			{
				m_OpenStageName 	= "STATGE_OPEN";
				m_CloseStageName 	= "STAGE_LOCK";
				m_OpenBossStageName = "BOSS_STAGE_OPEN";
				m_CpenBossStageName = "BOSS_STAGE_LOCK";
				
				m_OpenSize  		= new Vector2( 110, 112 );
				m_CloseSize 		= new Vector2( 110, 112 );
			}
		}
		// Called last so the subclass applies the names and sizes chosen above.
		OnEnableActive();
	}

	void OnDestroy() 
	{
		// Matches the AddObserver in Start, so the notification center stops calling this
		// component after it is destroyed.
		DHNotificationCenter.instance.RemoveObserver( this, "OnUpdateChapterList" );
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	protected virtual void OnStart()
	{
		
	}
	
	void OnUpdateChapterList( object obj )
	{
		// The payload is unboxed to int and then converted to eMode. Any value other than
		// HELL_GATE, HERO or HARD gets the normal names. This path ignores the saved flags and the
		// hero index.
		eMode value = (eMode)(int)obj;
		
		if( value == eMode.HELL_GATE )
		{
			m_OpenStageName 	= "HELL_STAGE_OPEN";
			m_CloseStageName 	= "HELL_STAGE_LOCK";
			m_OpenBossStageName = "HELL_BOSS_STAGE_OPEN";
			m_CpenBossStageName = "HELL_BOSS_STAGE_LOCK";
			
			m_OpenSize  		= new Vector2( 100, 102 );
			m_CloseSize 		= new Vector2( 90, 90 );
		}
		else if( value == eMode.HERO )
		{
			m_OpenStageName 	= "HERO_STAGE_OPEN";
			m_CloseStageName 	= "HERO_STAGE_LOCK";
			m_OpenBossStageName = "HERO_BOSS_STAGE_OPEN";
			m_CpenBossStageName = "HERO_BOSS_STAGE_LOCK";
			
			m_OpenSize  		= new Vector2( 100, 102 );
			m_CloseSize 		= new Vector2( 90, 90 );
		}
		else if( value == eMode.HARD )
		{
			m_OpenStageName 	= "HARD_STAGE_OPEN";
			m_CloseStageName 	= "HARD_STAGE_LOCK";
			m_OpenBossStageName = "HARD_BOSS_STAGE_OPEN";
			m_CpenBossStageName = "HARD_BOSS_STAGE_LOCK";
			
			m_OpenSize  		= new Vector2( 100, 102 );
			m_CloseSize 		= new Vector2( 90, 90 );
		}
		else
		{
			m_OpenStageName 	= "STATGE_OPEN";
			m_CloseStageName 	= "STAGE_LOCK";
			m_OpenBossStageName = "BOSS_STAGE_OPEN";
			m_CpenBossStageName = "BOSS_STAGE_LOCK";
			
			m_OpenSize  		= new Vector2( 100, 102 );
			m_CloseSize 		= new Vector2( 90, 90 );
		}

		OnEnableActive();
	}

	/// <summary>
	/// The base version reports every index as not open; subclasses override it.
	/// </summary>
	protected virtual bool OnChapterOpenCheck( int Index )
	{
		return false;
	}

	/// <summary>
	/// Hook invoked at the end of OnEnable and after every chapter-list notification.
	/// </summary>
	protected virtual void OnEnableActive()
	{

	}
}
