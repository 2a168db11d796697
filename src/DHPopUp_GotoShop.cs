/*
 * Fills a notice popup with a title, an OK label, and a coloured message whose literal backslash-n
 * sequences become line breaks.
 */
using UnityEngine;



public class DHPopUp_GotoShop : DHPopUpBase 
{
    public void SetContentTxt(eTXT InTxt, Color InColor)
    {
        uilabel_AtkSpeed.text = InvenText.GetList(eTXT.NOTICS);
        uilabel_MoveSpeed.text = InvenText.GetList(eTXT.OK);
        uilabel_lv.color = InColor;
        uilabel_lv.text = InvenText.GetList(InTxt).Replace("\\n", "\n");
    }
}
