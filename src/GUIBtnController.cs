/*
 * Marks a tab button as selected or not by swapping its background sprite name, as the panel
 * controllers request on each switch.
 */
using UnityEngine;

public class GUIBtnController : MonoBehaviour {

    public UISprite spBackground;

    public void Select(bool select) 
    {
        if (select)
            spBackground.spriteName = "bgButtonSelected";
        else
            spBackground.spriteName = "bgButtonHover";
    }

	
}
