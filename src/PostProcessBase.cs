using UnityEngine;

[AddComponentMenu("")] // Hide in menu
public class PostProcessBase : MonoBehaviour {
	/// <summary>
	/// Being protected and unserialized, this cannot be set in the inspector. A subclass must
	/// assign it before OnEnable, or the component disables itself.
	/// </summary>
	protected Shader shader;
	private Material m_Material;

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
  /// These checks run on every enable, not only once at start.
  /// </summary>
  protected void OnEnable() {

    // Disable if we don't support image effects
    if (!SystemInfo.supportsImageEffects) {
      enabled = false;
      return;
    }

    // Disable the image effect if the shader can't
    // run on the users graphics card
    if (!shader || !shader.isSupported) {
      enabled = false;
      return;
    }
  }

  protected void OnDisable() {
    if( m_Material ) {
      DestroyImmediate( m_Material );
    }
  }
}
