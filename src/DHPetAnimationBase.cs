/*
 * Plays a pet's legacy Animation clips by PetAnimatoin ID, using clip names read from a CSV string
 * table when the component starts. PetAnimation cross-fades only when the clip is not already
 * playing, so callers can request the same animation every frame. The getters, stop, speed and
 * weight helpers act on the clip of the latest requested ID. The name table holds six entries, so
 * valid IDs index 0 to 5.
 */
using UnityEngine;

using System;


public class DHPetAnimationBase : MonoBehaviour {

    // from enum
    protected PetAnimatoin      m_PetAnimationID;

    /// <summary>
    /// Set to the same value as m_PetAnimationID on each request, so it holds the latest ID. It
    /// drives the death lock in PetAnimation.
    /// </summary>
    protected PetAnimatoin		m_PrevPetAnimationID;

  protected GameObject        m_objAnimatonClip;

  public String[] m_strPetAnimName;

  void Start()
  {
      Initilize();
  }


  /// <summary>
  /// Table row i+1 fills name slot i, so row 1 supplies the name for enum value 0.
  /// </summary>
  protected virtual void Initilize()
  {
      m_objAnimatonClip        = gameObject;
	  
	  // string table save it
      m_strPetAnimName = null;
      m_strPetAnimName = new String[6];
      for (int i = 0; i < m_strPetAnimName.Length; i++)
      {
          m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].Fox;
      }
  }
	
	public PetAnimatoin GetPrevAnimation()
	{
		return m_PrevPetAnimationID;	
	}
	

	public bool isPetAnimPlaying(PetAnimatoin InAnimID)
	{
		String strAnimName = m_strPetAnimName[(int)InAnimID];	
		return m_objAnimatonClip.GetComponent<Animation>().IsPlaying( strAnimName );
	}

	public void PetAnimation( PetAnimatoin InAnimID = PetAnimatoin.IDLE, int debug_num = 0)
	{
		// Once the global pet-die flag is set and the last request was DIE01, later requests are
		// ignored, so the death animation keeps playing.
		if(SingltonBase<DHGlobal>.Instance.m_bpetDie == true && 
			m_PrevPetAnimationID == PetAnimatoin.DIE01) return;
		
		m_PetAnimationID = InAnimID;
		m_PrevPetAnimationID = m_PetAnimationID;
		
		String strAnimName = null;
		
		strAnimName = m_strPetAnimName[(int)m_PetAnimationID];
		
		if(m_objAnimatonClip == null) m_objAnimatonClip = this.gameObject;
		
		// The IsPlaying check keeps repeated calls from restarting the 0.2 s cross-fade.
		if( m_objAnimatonClip.GetComponent<Animation>().IsPlaying( strAnimName ) == false)
		{
			m_objAnimatonClip.GetComponent<Animation>().CrossFade( strAnimName, 0.2f );
		}
		
	}

	public void SetSpeedAnimation(PetAnimatoin InAnimCurrentID,float Inspeed)
	{
		String strAnimName = m_strPetAnimName[(int)InAnimCurrentID];
		// Entries equal to "n" are logged and skipped instead of being used as a clip name.
		if( strAnimName == "n" ){
			Debug.LogError( "n 들어 왔다 버그 :" +InAnimCurrentID+"name:"+gameObject.name );
			return ;	
		}
		
		if( m_objAnimatonClip != null )
		{
			m_objAnimatonClip.GetComponent<Animation>()[strAnimName].speed = Inspeed;
		}
	}
	
	/// <summary>
	/// Returns the length of the clip for the current m_PetAnimationID.
	/// </summary>
	public float GetAnimTime(PetAnimatoin InAnimationCurrent)
	{
		return m_objAnimatonClip.GetComponent<Animation>()[m_strPetAnimName[(int)m_PetAnimationID]].length;
	}
	
	/*! \brief using the direct animation */
	public void DIrectPlayAnimation(string InAnimName )
	{
		m_objAnimatonClip.GetComponent<Animation>().CrossFade(InAnimName,0.2f);
	}
	/*! \return the play information */
	public bool isPlay()
	{
		String strAnimName = m_strPetAnimName[(int)m_PetAnimationID];
	
		return ( m_objAnimatonClip.GetComponent<Animation>().IsPlaying( strAnimName ) ) ? true : false;
	}
	
	public string GetPlayAnimName()
	{
		String strAnimName = m_strPetAnimName[(int)m_PetAnimationID];
		return strAnimName;
	}
	
	public PetAnimatoin GetPlayAnimNameID()
	{
		return m_PetAnimationID;
	}
	
	public void AnimationStop(int from)
	{
		m_objAnimatonClip.GetComponent<Animation>().Stop(m_strPetAnimName[(int)m_PetAnimationID]);	
	}
	
	public void SetFullCurrentAnimatoin(float fRatio)
	{
		String strAnimName = m_strPetAnimName[(int)m_PetAnimationID];
		m_objAnimatonClip.GetComponent<Animation>()[strAnimName].weight = fRatio;
	}
	
	public float GetnormalizedTime()
	{
		String strAnimName = m_strPetAnimName[(int)m_PetAnimationID];
        return m_objAnimatonClip.GetComponent<Animation>()[strAnimName].normalizedTime;
	}
}
