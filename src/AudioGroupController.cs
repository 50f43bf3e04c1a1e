using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Drives one exposed volume parameter on the master mixer. Init must run before SetVol, or the
/// mixer name is null and SetFloat has no target.
/// </summary>
public class AudioGroupController :MonoBehaviour {

	/// <summary>
	/// The CONST  exposed value name. 
	/// This should be setup and expose on the proper audio mixer
	/// </summary>
	#region CONST  exposedaValueName
		const string MASTER_VOLUME 	  = "MasterVol";
		const string MUSIC_VOLUME 	  = "MusicVol";
		const string FX_VOLUME 		  = "FxVol";	
		const string GAMEPLAY_FX_VOLUME = "GameplayFxVol";
		const string GUI_VOLUME 		  = "UiVol";
	#endregion 

	/// <summary>
	/// The minimun_VOL. unity  uses decibels -80 mutes the channel
	/// </summary>
	#region minimun_VOL
		public const float MINIMUN_VOL = -80f;
		/// <summary>
		/// Slider 0..1 maps linearly between these, so 0 gives -80 dB (silent) and 1 gives 0 dB
		/// (unity gain); 0.5 gives -40 dB.
		/// </summary>
		public const float MAX_VOL = 0f;
	#endregion 

	public AudioGroup audioGroup;

	[Range(0f,1f)]
	public float initialVol = 1f;
	
	
	public bool muted { get; set;}
	/// <summary>
	/// The name of the exposed value . This should be setup and expose on the proper audio mixer
	/// </summary>
	#region exposedValueName
		private string exposedValueName;
		/// <summary>
		/// Picks the mixer parameter for this group and loads the saved level. An unlisted group
		/// leaves the name unset.
		/// </summary>
		public void Init(){
			switch(audioGroup){
				case AudioGroup.MASTER:
					exposedValueName = MASTER_VOLUME;
					break;
				case AudioGroup.MUSIC:
					exposedValueName = MUSIC_VOLUME;
					break;
				case AudioGroup.FX:
					exposedValueName = FX_VOLUME;
					break;
				case AudioGroup.GAMEPLAY_FX:
					exposedValueName = GAMEPLAY_FX_VOLUME;
					break;
				case AudioGroup.UI:
					exposedValueName = GUI_VOLUME;
					break;
			}
			lastVol = Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(this);
		}
	#endregion

	/// <summary>
	/// sets the volvol.
	/// </summary>
	/// <param name="vol">Vol.</param>
	#region setVolVal
		private float lastVol;
		/// <summary>
		/// sliderValue is shaped by volCurve first, then lerped to decibels. While muted, the mixer
		/// is left alone but the value can still be saved.
		/// </summary>
		public void SetVol ( float sliderValue, bool saveInPlayerPrefs = true){
			float value = EvaluateCurve(sliderValue);
			float volumeToSet = GetVolumeFromSlider(value);
			if(!muted){
				Singleton<ManagerAudio>.instance.masterMixer.SetFloat (exposedValueName, volumeToSet ); 
			}

			// lastVol is re-read from the settings, not taken from sliderValue, so it always
			// matches what was stored.
			if(saveInPlayerPrefs){
				Singleton<ManagerPlayerSettings>.instance.SetAudioGroupVol(audioGroup,sliderValue);
				lastVol = Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(this);
			}
		
		}
	#endregion

	/// <summary>
	/// MuteUnmutes this instance. changes the value of the exposed value of the group to -80f or last
	/// remebered if UNmuted
	/// </summary>
	#region muteUnmute
		public void MuteUnmute(){
			// Muting here saves 0 as the stored level, so a restart comes back silent; lastVol
			// keeps the level for unmuting.
			if(!muted){
				float vol = Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(this);
				SetVol( 0f );
				lastVol = vol;
				muted = true;
			}
			else{
				// muted must be cleared before SetVol, or SetVol would skip the mixer write.
				muted = false;
				SetVol(lastVol);
			}
		}
	#endregion

		/// <summary>
		/// Unlike MuteUnmute, this does not save the 0 level, so the stored setting survives a
		/// temporary mute.
		/// </summary>
		public void Mute(){
			if(!muted){
				lastVol = Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(this);
				SetVol( 0f , false);
				muted = true;
			}

		}

		public void UnMute(){
			if(muted){
				muted = false;
				SetVol(lastVol);
			}			
			
			
		}

	/// <summary>
	/// Evaluates the curve.
	/// </summary>
	/// <returns>The curve.</returns>
	/// <param name="value">Value.</param>
	#region evaluateCurve
		public AnimationCurve volCurve;
		/// <summary>
		/// volCurve must be assigned in the inspector; its output is used as a 0..1 slider
		/// position.
		/// </summary>
		private float EvaluateCurve(float value){
			//lets evaluate the curve to se what volume the value represents
			return volCurve.Evaluate(value);
		}
	#endregion
	/// <summary>
	/// Linear lerp, not logarithmic: e.g. 0.25 gives -60 dB.
	/// </summary>
	public static float GetVolumeFromSlider(float vol){
		float decibels = Mathf.Lerp(MINIMUN_VOL, MAX_VOL, vol);
		return decibels;
	}
}
