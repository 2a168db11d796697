/*
 * Image effect that draws each camera frame through one shader pass with a tunable _Strength. The
 * material is built lazily from the shader on first use. Start turns the component off when image
 * effects or the shader are unsupported. OnRenderImage pushes the current strength every frame, so
 * changes made by other scripts show on the next render.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/PnG/BloomSimple")]
[ExecuteInEditMode]
public class DHBloomSimple : MonoBehaviour
{

	public Shader shader;
	private Material m_Material;

	public float r;
	public float g;
	public float b;

	public float strength = 0.5f;

	protected Material material {
		get {
			if (m_Material == null) {
				if(shader == null)
				{
					shader = Shader.Find("Hidden/PnG/BloomSimple");
				}
				
				m_Material = new Material (shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	
	protected void Start ()
	{
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}

		if (!shader || !shader.isSupported) {
			enabled = false;
		}
	}
	
	protected void OnDisable ()
	{
	}
	
	void Update ()
	{

	}

	void Awake ()
	{
		material.SetFloat("_Strength", strength);
	}

	void OnEnable()
	{
		// Replaces any assigned shader with the one found by name on every enable.
		shader = Shader.Find("Hidden/PnG/BloomSimple");
	}


	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		material.SetFloat("_Strength", strength);
		Graphics.Blit(source, destination, material);
	}
}
