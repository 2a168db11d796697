/*
 * Post-processes the camera image through a material loaded from Resources, tinting it with a
 * colour that OnThunder steps through a short flash sequence. Each frame, OnRenderImage blits the
 * source through the material into a temporary render texture and then copies that to the
 * destination. OnThunders and the on-screen button both start the sequence, which ends by
 * disabling the component.
 */
using UnityEngine;
using System.Collections;
public class DHThunderEffect : MonoBehaviour 
{

    private RenderTexture tempRTLowB;
    public Material m_LightMaterial;
    private Color  m_TintColor;
    /// <summary>
    /// Setup replaces these eighth-screen sizes with the full screen size at Start.
    /// </summary>
    private int Width = Screen.width / 8;
    private int Height = Screen.height / 8;
    private RenderTextureFormat m_Render = RenderTextureFormat.Default;
    
    void Start()
    {
        Setup();
    }

    private void Setup() 
    {
        m_TintColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        Width = Screen.width;
        Height = Screen.height;
        // Replaces any material assigned in the Inspector with the one loaded here.
        m_LightMaterial = (Material)Resources.Load("plane-lambert2", typeof(Material));

        if (Supported()) 
        {
            tempRTLowB = RenderTexture.GetTemporary(Width, Height, 0, m_Render);
            // Nothing keeps this texture; OnRenderImage gets and releases its own texture every
            // frame.
            RenderTexture.ReleaseTemporary(tempRTLowB);
        }
    }

    private bool Supported() 
    {
        // Relies on Material's implicit bool conversion, so a failed Resources.Load makes this
        // false.
        return SystemInfo.supportsImageEffects &&
                SystemInfo.supportsRenderTextures &&
                m_LightMaterial;
    }

    private bool CheckedSupport()
    {
        if (!Supported())
        {
            enabled = false;
            return false;
        }
        m_Render = SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565) ?
            RenderTextureFormat.RGB565 : RenderTextureFormat.Default;
        return true;
    }
        
    void OnRenderImage(RenderTexture src,RenderTexture dest) 
    {
        // The temporary texture is obtained and released in the same call, so no render texture
        // lasts beyond one frame.
        tempRTLowB = RenderTexture.GetTemporary(Width, Height, 0, m_Render);
        m_LightMaterial.SetColor("_TintColor", m_TintColor);
        Graphics.Blit(src, tempRTLowB, m_LightMaterial);
        Graphics.Blit(tempRTLowB, dest);
        RenderTexture.ReleaseTemporary(tempRTLowB);
    }

    void OnGUI() 
    {
        if (GUI.Button(new Rect(10, 10, 150, 100),"I am a button")) 
        {
            StartCoroutine("OnThunder");
        }
    }

    public void OnThunders() 
    {
        StartCoroutine("OnThunder");
        
    }

     IEnumerator OnThunder() 
     {
     
        // The sequence takes 0.7 s in total: full white, 0.8 alpha, a dark dip for 0.05 s, a
        // bright flash, then mid grey. Disabling the component at the end stops OnRenderImage, so
        // the tint no longer applies; the last colour stays set for the next enable.
        Color tempcolor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_TintColor = tempcolor;
        yield return new WaitForSeconds(0.1f);
        m_TintColor = new Color(1.0f, 1.0f, 1.0f, 0.8f);
        yield return new WaitForSeconds(0.2f);
        m_TintColor = new Color(0.15f, 0.15f, 0.15f, 0.5f);
        yield return new WaitForSeconds(0.05f);
        m_TintColor = new Color(0.8f, 0.8f, 0.8f, 1.0f);
        yield return new WaitForSeconds(0.25f);
        m_TintColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
        yield return new WaitForSeconds(0.1f);
        enabled = false;
     }
}
