/*
 * Derives from DHPlayerEquipBase but gives every override and added method an empty body, so calls
 * on this class change nothing here.
 */
using UnityEngine;

public class DHPlayerEquiptmentClone : DHPlayerEquipBase
{
    protected Shader Blinkshader;

    public DHPlayerEquiptmentClone()
        : base()
    {
    }

    public override void Initialize()
    {
    }


    public void SetEquipment()
    {

    }

    /// <summary>
    /// Both arguments are ignored, including the defaults WEAPON and 0.
    /// </summary>
    public override void removeCurrentEqument(eParts IneParts = eParts.WEAPON, int InPlayerType = 0)
    {
    }

    /// <summary>
    /// All seven parameters are ignored.
    /// </summary>
    public override void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone, int player_type)
    {
    }

    public void ChangeColorGhost()
    {
    }

}
