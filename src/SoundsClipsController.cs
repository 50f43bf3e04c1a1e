/*
 * Holds the game's sound clips and gives each a play method that forwards to ManagerAudio. Button,
 * equip and purchase clips go to the UI pool and player clips to the general gameplay pool through
 * PlayClip, while zombie and pickup clips play on the AudioSource the caller passes in through
 * PlayOutsideFx. Every request is dropped when effects are disabled or the clip is unassigned.
 */
using UnityEngine;

public class SoundsClipsController :MonoBehaviour {
	#region buttons
	/// <summary>
	/// Clips are assigned in the Inspector; an empty slot makes its play method do nothing.
	/// </summary>
	[Header("UI CLIPS")]
	public AudioClip btnClick;
	public AudioClip btnClickSelect;
	public AudioClip btnClickWrong;
	public AudioClip btnClickSucess;

	[Header("PLAYER CLIPS")]
	public AudioClip playerDamage;
	public AudioClip playerDeath;
	public AudioClip playerWin;

	[Header("ZOMBIE CLIPS")]
	public AudioClip zombieDeathClip;
	public AudioClip zombieDamageClip;
	public AudioClip zombieAttackClip;

	[Header("GOODS CLIPS")]
	public AudioClip healthPicked;
	public AudioClip bulletPcked;
	public AudioClip shieldPicked;
	public AudioClip coinPicked;

	[Header("IAP CLIPS")]
	public AudioClip cashMachine;
	public AudioClip upgradeItem;
	public AudioClip zombieEquip;
	public AudioClip suitEquip;
	public AudioClip gunEquip;
	public AudioClip throwableEquip;


	/// <summary>
	/// UI clips share the UI pool, so when all its sources are busy a new click is not heard.
	/// </summary>
	public void PlayButtonClick(){
		Singleton<ManagerAudio>.instance.PlayClip(btnClick, AudioGroup.UI );
	}
	
	public void PlayButtonClickSelect(){
		Singleton<ManagerAudio>.instance.PlayClip( btnClickSelect, AudioGroup.UI );
	}
	
	public void PlayButtonWrong(){
		Singleton<ManagerAudio>.instance.PlayClip( btnClickWrong, AudioGroup.UI );
	}
	
	public void PlayButtonSucess(){
		Singleton<ManagerAudio>.instance.PlayClip( btnClickSucess, AudioGroup.UI );
	}

	public void PlayZombieEquipClick(){
		Singleton<ManagerAudio>.instance.PlayClip( zombieEquip , AudioGroup.UI);
	}

	public void PlayEquipSuitClick(){
		Singleton<ManagerAudio>.instance.PlayClip( suitEquip , AudioGroup.UI);
	}

	public void PlayEquipGunClick(){
		Singleton<ManagerAudio>.instance.PlayClip( gunEquip , AudioGroup.UI);
	}

	public void PlayEquipThrowableClick(){
		Singleton<ManagerAudio>.instance.PlayClip( throwableEquip , AudioGroup.UI);
	}

	public void PlayCashMachine(){
		Singleton<ManagerAudio>.instance.PlayClip( cashMachine , AudioGroup.UI);
	}

	public void PlayUpgradeItem(){
		Singleton<ManagerAudio>.instance.PlayClip( upgradeItem , AudioGroup.UI);
	}



	#endregion

	#region charatcer
	/// <summary>
	/// No gameplay subgroup is passed, so these use the general gameplay pool rather than the enemy
	/// or picked ones.
	/// </summary>
	public void PlayPlayerDeath(){
		Singleton<ManagerAudio>.instance.PlayClip( playerDeath, AudioGroup.GAMEPLAY_FX );
	}
	
	public void PlayPlayerDamage(){
		Singleton<ManagerAudio>.instance.PlayClip( playerDamage, AudioGroup.GAMEPLAY_FX );
	}
	
	public void PlayPlayerWin(){
		Singleton<ManagerAudio>.instance.PlayClip( playerWin, AudioGroup.GAMEPLAY_FX );
	}
	#endregion

	#region enemy 
	/// <summary>
	/// The zombie's own source plays the clip, replacing whatever that source was playing; a null
	/// source plays nothing.
	/// </summary>
	public void PlayZombieTakeDamage( AudioSource audioSource ){
		Singleton<ManagerAudio>.instance.PlayOutsideFx( zombieDamageClip , audioSource);
	}
	
	public void PlayZombieDeath( AudioSource audioSource ){
		Singleton<ManagerAudio>.instance.PlayOutsideFx( zombieDeathClip, audioSource );
	}
	
	public void PlayZombieAttack( AudioSource audioSource ){
		Singleton<ManagerAudio>.instance.PlayOutsideFx( zombieAttackClip, audioSource );
	}
#endregion 

	#region goods 

	/// <summary>
	/// Pickup sounds also use the caller's source, not the gameplay picked pool.
	/// </summary>
	public void PlayHealthPicked(AudioSource audioSource){
		Singleton<ManagerAudio>.instance.PlayOutsideFx(healthPicked, audioSource);
	}
	
	public void PlayBulletPcked(AudioSource audioSource){
		Singleton<ManagerAudio>.instance.PlayOutsideFx(bulletPcked, audioSource);
	}

	public void PlayCoinPicked(AudioSource audioSource){
		Singleton<ManagerAudio>.instance.PlayOutsideFx(coinPicked, audioSource);
	}
	#endregion 
}
