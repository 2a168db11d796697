using UnityEngine;

public class DHLobby_Lookat : MonoBehaviour
{
	Transform m_Transform;

	Vector3 vPos;
	// Use this for initialization
	void Start ()
	{
		m_Transform = transform;
	}

	// Update is called once per frame
	void Update ()
	{
		// Camera.main needs a camera tagged MainCamera. Using y = 0 turns the object toward the
		// camera's ground point.
		vPos = Camera.main.transform.position;
		m_Transform.LookAt(new Vector3 (vPos.x,0, vPos.z));
	}
}
