/*
 * When an object tagged Player touches this trigger, every object in m_objHideTown is deactivated
 * and every object in m_objSHowTown is activated. m_bEnterAlleady stops OnTriggerStay from
 * repeating this every physics step. OnTriggerExit clears the flag, but leaving does not undo the
 * swap.
 */
using UnityEngine;

public class DHCheckZone : MonoBehaviour
{
    public GameObject[] m_objHideTown = null;
    public GameObject[] m_objSHowTown = null;
    bool m_bEnterAlleady = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stay fires on every physics step of overlap, so the flag allows at most one swap here until
    /// the player exits.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (m_bEnterAlleady == false)
        {
            if (other.tag == "Player")
            {
                m_bEnterAlleady = true;
                HideShowObject();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            //평원마을존  
            m_bEnterAlleady = true;
            HideShowObject();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            m_bEnterAlleady = false;
        }
    }

    /// <summary>
    /// Both arrays must be assigned; an empty array just skips its loop.
    /// </summary>
    void HideShowObject()
    {
        for (int i = 0; i < m_objHideTown.Length; ++i)
        {
            m_objHideTown[i].SetActive(false);
        }

        for (int i = 0; i < m_objSHowTown.Length; ++i)
        {
            m_objSHowTown[i].SetActive(true);
        }
    }
}
