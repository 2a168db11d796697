/*
 * Item-shop marker that enables its two sprites at Start when any free key, gold or gem delay is
 * zero or below, and keeps itself above the target every frame.
 */
using UnityEngine;

public class DHItemShopIndicate : DHIndicaterBase 
{
	public UISprite m_UIMenuItem;
	public UISprite m_uiItemShopOnPerson;
	
	public float m_fHeight = 0.45f;
	
	protected override void Initialize()
	{
		// A missing pref reads as 0, so a delay that was never saved also shows the marker.
		if( TPlayerPrefs.GetInt( "Free_Key_DelayTime" , 0 ) <= 0 || 
		    TPlayerPrefs.GetInt( "Free_Gold_DelayTime" , 0 ) <= 0 || 
		    TPlayerPrefs.GetInt( "Free_Gem_DelayTime" , 0 ) <= 0 )
		{
			m_uiItemShopOnPerson.enabled = true;
			m_UIMenuItem.enabled = true;
		}
		else
		{
			m_uiItemShopOnPerson.enabled = false;
			m_UIMenuItem.enabled = false;
		}
	}
	
	public override void SetAddPosition( Transform InTarget )
	{
		// Cameras are found by layer: the target's layer gives the world camera and this object's
		// layer gives the NGUI camera.
		worldCam = NGUITools.FindCameraForLayer( InTarget.gameObject.layer );
		guiCam = NGUITools.FindCameraForLayer( gameObject.layer );
		
		m_Transform = transform;
		
		m_Transform.localScale = Vector3.one;
		m_Transform.localPosition = Vector3.zero;
	}	

	protected override void UpdateCame()
	{
		if( m_target == null )
			return;
		
		Vector3 position = guiCam.ViewportToWorldPoint( worldCam.WorldToViewportPoint( m_target.transform.position ) );
		position.z = 0;
		
		m_Transform.position = position + new Vector3( 0.0f, m_fHeight, 0.0f );
	}

	/// <summary>
	/// LateUpdate runs after every Update call, so the marker follows the target's position for the
	/// current frame.
	/// </summary>
	void LateUpdate()
	{
		UpdateCame();
	}
}
