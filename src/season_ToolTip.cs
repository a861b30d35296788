/*
 * Places a tooltip at stored local coordinates and sets its text. Posx and PosY must be called
 * before ToolTipVoid, because the position is read only when the tip is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class season_ToolTip : MonoBehaviour 
{
    [Header("Variables")]
    public int posx, posy;

    [Space]
    [Header("Objects")]
    public RectTransform toolTip;
    public Text toolTipText;

    public void Posx(int posX)
    {
        posx = posX;
    }

    public void PosY(int posY)
    {
        posy = posY;
    }

    public void ToolTipVoid(string tip)
    {
        toolTip.localPosition = new Vector2(posx, posy);
        toolTipText.text = tip;
    }
}//end of class
