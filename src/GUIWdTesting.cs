/*
 * Debug-build testing panel that grants hard currency in fixed amounts and re-enables the daily
 * gift. Outside debug builds it deactivates its own GameObject on enable, so it never stays
 * visible there.
 */
using UnityEngine;

public class GUIWdTesting : MonoBehaviour {

    bool isOpen = false;

    public GameObject pnTesting;


	void OnEnable() 
    {
        // The panel is forced hidden here, so isOpen is reset to match before any toggle.
        isOpen = false;
        pnTesting.SetActive(false);
        if(!Debug.isDebugBuild)
          this.gameObject.SetActive(false); 
	}
	
    public void OpenPanelTesting() 
    {
        if (isOpen)
        {
            pnTesting.SetActive(false);
        }
        else
        {
            pnTesting.SetActive(true);
        }
        isOpen = !isOpen;

    }

    public void GiveCoin() 
    {
        Singleton<ManagerBilling>.instance.Give(CurrencyType.HARD, 100);
    }

    public void GiveCoin500()
    {
        Singleton<ManagerBilling>.instance.Give(CurrencyType.HARD, 500);
    }

    public void GiveCoin1000()
    {
        Singleton<ManagerBilling>.instance.Give(CurrencyType.HARD, 1000);
    }

    /// <summary>
    /// Both this method and EnableNextGift just call EnableGift.
    /// </summary>
    public void SimulateNewDay()
    {
        Singleton<ManagerDailyGift>.instance.EnableGift();
    }

    public void EnableNextGift() 
    {
        Singleton<ManagerDailyGift>.instance.EnableGift();
    }

}
