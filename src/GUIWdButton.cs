using UnityEngine;

public class GUIWdButton : MonoBehaviour {



	// Use this for initialization
	void OnEnable () 
    {
        // Colour is set only on enable and is not tracked afterwards.
        GetComponent<UISprite>().color = Singleton<GUIUtilsManager>.instance.buttons;
	}

}
