/*
 * Base for HUD markers that follow a world object: Start runs the Initialize hook, then
 * SetAddPosition with m_target, where subclasses set worldCam, guiCam and m_Transform before
 * UpdateCame projects the target onto the GUI camera.
 */
using UnityEngine;

public class DHIndicaterBase : MonoBehaviour 
{
    public Transform    m_target;

	protected Camera worldCam;
	protected Camera guiCam;
	
	protected Transform m_Transform;

	// Use this for initialization
	void Start () 
    {
        Initialize();
        SetAddPosition( m_target );
	}

    protected virtual void Initialize()
    {

    }
	
	// Update is called once per frame
	void Update () 
	{
	}

	public virtual void SetAddPosition( Transform InTarget )
	{
	} 

	protected virtual void UpdateCame()
	{
		if( m_target == null )
			return;
		
		Vector3 position = guiCam.ViewportToWorldPoint( worldCam.WorldToViewportPoint( m_target.transform.position ) );
		position.z = 0;
		
		m_Transform.position = position + new Vector3( 0.0f, 0.45f, 0.0f );
	}
}
