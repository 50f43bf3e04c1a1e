using UnityEngine;

/// <summary>
/// Popup telling how a real-money purchase ended. BillingNotification keeps one for success and one
/// for failure and calls Init again on each purchase, so Init shows it and Close only hides it.
/// </summary>
public class GUIWdPurchaseFinishController : MonoBehaviour
{
	[Header("UI")]
	public UILabel lbItem;
	public UILabel lbMessage;

	public void Init(VirtualMarket item, bool isFailure)
	{
		this.gameObject.SetActive(true);
		lbItem.text = Singleton<ManagerLanguage>.instance.GetText(item.itemId);
		lbMessage.text = Singleton<ManagerLanguage>.instance.GetText(isFailure ? "purchase_failed" : "purchase_success");
	}

	public void Close()
	{
		this.gameObject.SetActive(false);
	}
}
