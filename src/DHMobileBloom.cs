/*
 * Screen flash for lightning: each frame it feeds a colour and a brightness value into the bloom
 * material and blits pass 1 of it over the image. OnThunders starts a coroutine that jumps the
 * brightness, eases it over two half-second ramps and resets it. It then disables the component,
 * which stops the effect from rendering.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 파란번개 스킬 번쩍
/// </summary>
public class DHMobileBloom : MonoBehaviour
{
	public float m_Intensity;


	public Color m_ColorMix = Color.white;
	public float m_ColorMixBlend = 0.25f;
	public float m_TintValue = 0.01f;



	private Shader m_BloomShader = null;
	public  Material m_Apply;
	private float LightStrong = 1.5f;

	// -1~(-3) 외곽년개
	// -1 정중앙 번개

	private RenderTexture tempRTLowA;
	private RenderTexture tempRTLowB;
	public RenderTextureFormat m_Render = RenderTextureFormat.Default;

	public float fTempBlur = 1f;

	void Start()
	{ 
		Setup();
	}

	void Thunder()
	{
		Debug.Log("Thunder Working");
		// Sets the tint to 1 without touching the intensity.
		m_TintValue = 1;
	}

	void Setup()
	{
		if (!m_BloomShader) {
			m_BloomShader = Shader.Find("Hidden/MobileBloom");
		}

		if (m_Apply == null) {
			m_Apply = new Material(m_BloomShader);
			m_Apply.hideFlags = HideFlags.DontSave;
		}
		Supported();
	}

	void OnDisable ()
	{
		if(tempRTLowA)
		{
			DestroyImmediate(tempRTLowA);
			tempRTLowA = null;
		}
		
		
		if(tempRTLowA)
		{
			DestroyImmediate(tempRTLowA);
			tempRTLowA = null;
		}
	}

	bool Supported()
	{
		return SystemInfo.supportsImageEffects && SystemInfo.supportsRenderTextures
			&& m_BloomShader.isSupported;
	}

	bool CheckedSupport()
	{
		if (!Supported())
		{
			return false;
		}
		
		// Prefers the 16-bit RGB565 format where the device supports it.
		m_Render = SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565) ? RenderTextureFormat.RGB565 : RenderTextureFormat.Default;
		
		return true;
	}

	void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		m_Apply.SetColor("_ColorMix", m_ColorMix);
		// The w component is LightStrong - (m_Intensity + m_TintValue). At the flash start, with
		// LightStrong 1.5, it is 1.5 - (-1 + 0.7) = 1.8; after the reset it is LightStrong alone.
		m_Apply.SetVector("_Parameter", new Vector4(0.0f, 0.0f, 0.0f, LightStrong - (m_Intensity + m_TintValue)));
		
		m_Apply.SetTexture ("_Bloom", src);
		
		Graphics.Blit(src, dest, m_Apply, 1);

	}


	public void OnThunders()
	{
		StartCoroutine("OnThunder");
	}

	IEnumerator OnThunder()
	{
		LightStrong = Random.Range(1.5f,2.0f);
		m_TintValue = 0.7f;
		m_Intensity = -1f;
		yield return new WaitForSeconds(0.2f);

		float t= 0.0f;
		float fTime = Time.time + 0.5f;
		while(fTime - Time.time > 0.0f)
		{				  
			// t gains twice the frame time, so it reaches 1 after about 0.5 s, in step with the
			// loop's half-second deadline, moving m_Intensity from -2 to -1.
			m_Intensity =  Mathf.Lerp(-2f, -1f, t+=Time.deltaTime*2);
			
			yield return new WaitForEndOfFrame();
		}

		fTime = Time.time + 0.5f;
		t= 0.0f;		
		while(fTime - Time.time > 0.0f)
		{				  
			
			// The second ramp restarts from -2 and ends near -0.6.
			m_Intensity =  Mathf.Lerp(-2f, -0.6f, t+=Time.deltaTime*2);
			
			yield return new WaitForEndOfFrame();
		}
		
		m_Intensity = 0f;		
		m_TintValue = 0f;
		
		yield return new WaitForSeconds(0.1f);
		
		enabled = false;
		
		
	}



}
