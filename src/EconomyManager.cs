/*
 * Parses the economy JSON held in a serialized field into one EconomyBO at Start and hands that
 * object to each DAO. The rest of the game reads the DAOs through this singleton's public fields.
 * Those fields stay null until Start has run, so ManagerBundle and IAPChronometer, which read them
 * in their own Start, rely on this component starting first.
 */
using UnityEngine;

public class EconomyManager : Singleton<EconomyManager> {
	#region ATTRIBUTES
	[HideInInspector] public BillingDAO 				billingDAO;
	[HideInInspector] public BundleDAO					bundleDAO;
	[HideInInspector] public BundleOfferParamsDAO		bundleOfferParamsDAO;
	[HideInInspector] public AdsDAO						adsDAO;
	[HideInInspector] public AchievementDAO				achievementDAO;
	[HideInInspector] public DailyMissionDAO			dailyMissionDAO;
	[HideInInspector] public DailyGiftDAO				dailyGiftDAO;
	[HideInInspector] public EnemyDAO					enemyDAO;
	[HideInInspector] public SuitDAO					suitDAO;
	[HideInInspector] public WeaponDAO					weaponDAO;
	/// <summary>
	/// Raw JSON text, which DecodeData passes unchanged to JsonUtility.
	/// </summary>
	[SerializeField] private string 					economyJSONString;
	[SerializeField] private string						passPhrase;
	#endregion
	#region PRIVATE ATTRIBUTES
	private string TAG = "EconomyManager";
	#endregion

	#region UNITY METHODS
	void Start () {
		Init ();
	}
	#endregion
	#region MAIN METHODS
	/// <summary>
	/// Init this instance.
	/// </summary>
	private void Init () {
		EconomyBO economyData = new EconomyBO ();
		// FromJsonOverwrite fills the existing object, so fields absent from the JSON keep the
		// values EconomyBO's constructor gave them.
		JsonUtility.FromJsonOverwrite (DecodeData (), economyData);
		// Every DAO receives the same EconomyBO instance and keeps references to its arrays.
		billingDAO = new BillingDAO (economyData);
		bundleDAO = new BundleDAO (economyData);
		bundleOfferParamsDAO = new BundleOfferParamsDAO (economyData);
		adsDAO = new AdsDAO (economyData);
		achievementDAO = new AchievementDAO (economyData);
		dailyMissionDAO = new DailyMissionDAO (economyData);
		dailyGiftDAO = new DailyGiftDAO (economyData);
		enemyDAO = new EnemyDAO (economyData);
		suitDAO = new SuitDAO (economyData);
		weaponDAO = new WeaponDAO (economyData);
	}
	/// <summary>
	/// Decodes the data.
	/// </summary>
	/// <returns>The data.</returns>
	private string DecodeData () {
		return economyJSONString;
	}
	#endregion

} // class
