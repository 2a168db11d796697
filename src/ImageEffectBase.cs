using UnityEngine;

[AddComponentMenu("")] // Hide in menu
[RequireComponent(typeof(Camera))] 
public class ImageEffectBase : MonoBehaviour {
	/// Provides a shader property that is set in the inspector
	/// and a material instantiated from the shader
	public Shader shader;
	private Material m_Material;

	protected virtual void Start ()
  {
    // Disable if we don't support image effects
    if (!SystemInfo.supportsImageEffects) {
      enabled = false;
      return;
    }

    // Disable the image effect if the shader can't
    // run on the users graphics card
    if (!shader || !shader.isSupported) {
      enabled = false;
    }
	}

  /// <summary>
  /// Built lazily on first access from the inspector-assigned shader. HideAndDontSave keeps it out
  /// of the hierarchy and scene saves, so it has to be destroyed explicitly.
  /// </summary>
  protected Material material
  {
    get {
      if (m_Material == null) {
        m_Material = new Material(shader);
        m_Material.hideFlags = HideFlags.HideAndDontSave;
      }
      return m_Material;
    }
  }
  
  /// <summary>
  /// The next access after re-enabling builds a fresh material.
  /// </summary>
  protected virtual void OnDisable() {
    if( m_Material ) {
      DestroyImmediate( m_Material );
    }
  }
}
