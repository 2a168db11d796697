/*
 * Holds a phone number and a UUID that arrive as strings. CheckPhoneNumber and GetUUID only store
 * their argument through the two properties, which read and write the private fields.
 */
using UnityEngine;

public class DataFromNative : MonoBehaviour {

    private string _PhoneNumber;
    private string _UUID;

    void Awake()
    {
        
    }

	public void onRequstData()
    {
    }

    public void CheckPhoneNumber(string arg)
    {
        OnSend_Phonnumber_DataToLobby = arg;
    }

    public void GetUUID(string arg)
    {
        OnSend_GetUUID_DataToLobby = arg;
    }

    #region ACCESSORS

    public string OnSend_Phonnumber_DataToLobby
    {
        get { return _PhoneNumber; }
        set { _PhoneNumber = value; }
    }
    
    public string OnSend_GetUUID_DataToLobby
    {
        get { return _UUID; }
        set { _UUID = value; }
    }

    #endregion
}
