/*
 * Toggles a boss camera-animation object, hidden at Start, and reports whether it is active in the
 * hierarchy.
 */
using UnityEngine;

public class DHBossCameraSetup : MonoBehaviour
{
    public GameObject m_CameAnim;

    void Start()
    {
        m_CameAnim.SetActive(false);
    }

    public void SetOnOff(bool Inbloon)
    {

        m_CameAnim.SetActive(Inbloon);
    }

    public bool GetMonsterCam()
    {
        return m_CameAnim.activeInHierarchy;
    }
}
