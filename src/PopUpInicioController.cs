/*
 * Walks the player through two intro popups: the first call to PopUpSiguiente swaps to the second
 * popup and fires its coin animation trigger, and the next call disables the whole canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpInicioController : MonoBehaviour 
{
    public GameObject popUp1;
    public GameObject popUp2;
    public Image imgCoins;
    public Canvas popUpCanvas;
    private int currentPopUp;

    // Use this for initialization
    void Start () 
    {
        popUp1.SetActive(true);
        popUp2.SetActive(false);
    }

    public void PopUpSiguiente()
    {
        // currentPopUp starts at 0; after case 1 it stays at 1, so further calls just disable the
        // canvas again.
        switch(currentPopUp)
        {
            case 0:
                ShowPopUp2();
                break;
            case 1: 
                FinishPopUp();
                break;
        }
    }
        
    private void ShowPopUp2()
    {
        currentPopUp = 1;
        popUp1.SetActive(false);
        popUp2.SetActive(true);
        imgCoins.GetComponent<Animator>().SetTrigger("animar");
    }

    private void FinishPopUp()
    {
        popUpCanvas.enabled = false;
    }
}
