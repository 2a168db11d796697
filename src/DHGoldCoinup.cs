/*
 * A floating "+Gold" label. SetAddPosition projects the coin's world position through the world
 * camera's viewport into the GUI camera's space and parents the label to the GUI camera.
 * LateUpdate then lifts it a little each frame.
 */
using UnityEngine;
//DHGoldCoinup
public class DHGoldCoinup : MonoBehaviour {
	public Transform target;
	public Vector3 m_targetPosition = Vector3.zero;
	private Vector3 mPos;
	public UILabel m_GoldPoint;
	
	private Transform mTrans;
	private Camera worldCam;
	private Camera guiCam;
	private Vector3 pos;
	private float fHight = 0.5f;
	
	// Use this for initialization
	void Start () {
		m_targetPosition = Vector3.zero;
		// target.gameObject is dereferenced here, so SetAddPosition must run before Start.
		// DHGoldCoin calls it right after Instantiate.
		worldCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
		guiCam = NGUITools.FindCameraForLayer(gameObject.layer);
		mTrans = transform;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SetAddPosition(Transform InGoldCoinPosition,int InPoint)
	{
		target = InGoldCoinPosition;
		m_targetPosition = InGoldCoinPosition.position;
		worldCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
		guiCam = NGUITools.FindCameraForLayer(gameObject.layer);
		mTrans = transform;
		mTrans.parent = guiCam.transform;
		mTrans.localScale = Vector3.one;
		mTrans.localPosition = Vector3.zero;

		// Example: InPoint 57 shows "+Gold57".
		m_GoldPoint.text = "+Gold"+InPoint.ToString();

		
		// Screen placement is computed once, so the label does not follow the coin afterwards.
		pos = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(target.position));
	}
	void LateUpdate () {
		if (mTrans == null)
			return;
		pos.z = 0;
		// The lift is per frame, not per second. Starting at 0.5, it reaches 2.0 after 100 frames.
		fHight += 0.015f;
		mTrans.position = pos+new Vector3(0,fHight,0);
	}
}
