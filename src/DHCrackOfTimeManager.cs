using UnityEngine;

public class DHCrackOfTimeManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other components see CRACK_OF_TIME from their Start.
	/// </summary>
	private void Awake()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.CRACK_OF_TIME;
	}

	// Start is called before the first frame update
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
