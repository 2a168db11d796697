using UnityEngine;

/// <summary>
/// Holds inspector references only and has no behaviour of its own.
/// </summary>
public class DHCharactorInfoManager : MonoBehaviour
{
	public GameObject m_objTeamOrderBtn;

	public UISprite m_Label;

	private void OnEnable()
	{
	}

	// Start is called before the first frame update
	private void Start()
	{
	}

	private void Update()
	{
	}
}
