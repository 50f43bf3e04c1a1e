/*
 * Plays music and sound effects through pools of AudioSources and drives the mixer group
 * controllers. Music and fx sequences run as coroutines that take a free source from a pool, fade
 * it in, and start fading it when 2.5 seconds of the clip remain, while one-shot clips go to the
 * pool chosen by their audio group. The music and effect toggles in player settings are read on
 * each call and gate the play requests. Scene loads switch the playlist, and Start applies saved
 * group volumes once each controller is initialized.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections;
using System.Collections.Generic;


public class ManagerAudio : Singleton<ManagerAudio> {

	//MIXER
	[Header("MIXER")]
	public AudioMixer masterMixer;

	//AUDIO GROUPS
	[Header("AUDIO GROUPS")]
	public AudioGroupController masterGroup;
	public AudioGroupController musicGroup;
	public AudioGroupController fxGroup;
	public AudioGroupController gameplayFxGroup;
	public AudioGroupController uiGroup;
	
    //AUDIO SOURCES
	[Header("AUDIO SOURCES")]
	public AudioSource[] masterAudioSource;

	public AudioSource[] musicAudioSource;

	public AudioSource[] fxAudioSource;

	public AudioSource[] gameplayAudioSource;
	public AudioSource[] gameplayEnemyAudioSource;
	public AudioSource[] gameplayPickedAudioSource;
	public AudioSource[] uiAudioSource;

	//CLIPS

	[Header("MUSIC CLIPS")]
	public AudioClip[] musicMain;
	public AudioClip[] musicGame;
	public SoundsClipsController clipsController;

	/// <summary>
	/// Read from player settings on every access, so a changed toggle applies to the next request
	/// without a cached copy here.
	/// </summary>
	private bool isMusicEnable{
		get{
			return Singleton<ManagerPlayerSettings>.instance.MusicEnable;
		}
	}

	private bool isEffectEnable{
		get{
			return Singleton<ManagerPlayerSettings>.instance.EffectEnable;
		}
	}


//------------------------------------------------------------------------------MONO BEHA-


	private void OnEnable(){
		SceneLoader.OnMainSceneLoaded += OnMainSceneLoaded;
	}

	private void OnDisable(){
		SceneLoader.OnMainSceneLoaded -= OnMainSceneLoaded;
	}

	/// <summary>
	/// Init must run before SetVol, since Init picks the mixer parameter name that SetVol writes
	/// to. SetVol runs with its default save flag, so each saved volume is also written back to
	/// settings.
	/// </summary>
	void Start(){
		masterGroup.Init();
		musicGroup.Init();
		fxGroup.Init();
		gameplayFxGroup.Init();
		uiGroup.Init();


		masterGroup.SetVol(Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(masterGroup));
		musicGroup.SetVol(Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(musicGroup));
		fxGroup.SetVol(Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(fxGroup));
		gameplayFxGroup.SetVol( Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol( gameplayFxGroup ) );
		uiGroup.SetVol  (Singleton<ManagerPlayerSettings>.instance.GetAudioGroupVol(uiGroup));
	
	}

	/// <summary>
	/// Pausing keeps the source's clip and time, and a paused source's time stops advancing, so the
	/// StartMusic coroutine keeps waiting on that track instead of moving on.
	/// </summary>
	public void UpdateAudio(){
		if(!isMusicEnable){
			AudioSource playingAudioSource = GetPlayingAudioSource(musicAudioSource);
			if(playingAudioSource != null && playingAudioSource.isPlaying)
				playingAudioSource.Pause();
		}else{
			// The paused track is not playing, so it is found by the clip it keeps.
			AudioSource pausedAudioSource = System.Array.Find(musicAudioSource, s => s.clip != null && !s.isPlaying);
			if(pausedAudioSource != null)
				pausedAudioSource.Play();
			else
				PlayMusic(musicMain,true);
		}
	}

//------------------------------------------------------------------------------CALLBACKS-
	#region callbacks

	private void OnMainSceneLoaded(MainScene mainScene){
		switch(mainScene){
			case MainScene.GAME:
				PlayMusic(musicGame,true);
				break;
			case MainScene.MAIN_MENU:
				PlayMusic(musicMain,true);
				break;
		}
	}

	/// <summary>
	/// Plays on a source the caller owns instead of a pooled one; a null clip or source does
	/// nothing, and whatever that source was playing is replaced.
	/// </summary>
	public void PlayOutsideFx(AudioClip selectedAudioClip, AudioSource freeAudioSource){
		if(!isEffectEnable)
			return;
		
		if(selectedAudioClip == null)
			return;

		if(freeAudioSource != null){
			freeAudioSource.clip = selectedAudioClip;
			freeAudioSource.Play();
		}
	}
	public void PlayClip(AudioClip selectedAudioClip, AudioGroup audioGroup, AudioGroup_Gameplay groupGameplay = AudioGroup_Gameplay.NONE ){
		//fisrt of all check if audio is enable
		if(!isEffectEnable)
			return;
		
		if(selectedAudioClip == null)
			return;

		AudioSource freeAudioSource ;

		// The MUSIC case is also gated by the effects toggle checked above, not the music toggle.
		// MASTER and any other group fall to the master pool.
		switch (audioGroup) {
		case AudioGroup.MUSIC:
			freeAudioSource = GetFreeAudioSource(musicAudioSource);
			break;
		case AudioGroup.UI:
			freeAudioSource = GetFreeAudioSource(uiAudioSource);
			break;
		case AudioGroup.FX:
			freeAudioSource = GetFreeAudioSource(fxAudioSource);
			break;
		case AudioGroup.GAMEPLAY_FX:
			// Gameplay clips use the enemy or picked pools when asked; NONE and any other value
			// use the general gameplay pool.
			switch(groupGameplay){
				case AudioGroup_Gameplay.GAMEPLAY_ENEMY_FX:
				freeAudioSource = GetFreeAudioSource(gameplayEnemyAudioSource);
				break;
				case AudioGroup_Gameplay.GAMEPLAY_PICKED_FX:
				freeAudioSource = GetFreeAudioSource(gameplayPickedAudioSource);
				break;
				default:
				freeAudioSource = GetFreeAudioSource(gameplayAudioSource);
				break;
			}			
			break;
		default:
			freeAudioSource = GetFreeAudioSource (masterAudioSource);
			break;
		}

		// When every source in the pool is busy, the clip is dropped rather than queued.
		if(freeAudioSource != null){
			freeAudioSource.clip = selectedAudioClip;
			freeAudioSource.Play();
		}
	}
	#endregion

//------------------------------------------------------------------------------MUSIC-
	#region Music

	private Coroutine musicCoroutine;

	/// <summary>
	/// Plays a background music
	/// </summary>
	/// <param name="FadeOutEnd">use it if you dont want to fade out the music</param>
	private void PlayMusic(AudioClip[] music, bool FadeOutEnd){

		//first of all check if audio is enable
		if(!isMusicEnable)
			return;

		// Stopping the old playlist first keeps two coroutines from driving music at once; its
		// current track is then faded out rather than cut.
		if(musicCoroutine != null)
			StopCoroutine(musicCoroutine);
			
		if(IsPlaying(musicAudioSource)){
			FadeOut(GetPlayingAudioSource(musicAudioSource));
		}

		//star the music
		musicCoroutine = StartCoroutine( StartMusic(music,FadeOutEnd,musicAudioSource));
	}

	//current clip
	private int audioClipIndex;
	/// <summary>
	/// Loops forever over a non-empty playlist because the index wraps to 0; an empty array ends at
	/// once. The index is a field, so each new playlist resets it. Each track needs a free music
	/// source while the previous one fades, so the pool needs at least two; with none free,
	/// GetFreeAudioSource returns null and setting its clip throws.
	/// </summary>
	private IEnumerator StartMusic(AudioClip[] audioClips, bool FadeOutEnd, AudioSource[] audioSource){
		
		AudioSource freeAudioSource = GetFreeAudioSource(audioSource);
		audioClipIndex = 0;

		while(audioClipIndex < audioClips.Length)
		{
			AudioClip selectedAudioClip = audioClips[audioClipIndex];
			freeAudioSource = GetFreeAudioSource(audioSource);
			freeAudioSource.clip = selectedAudioClip;
			freeAudioSource.Play();
			FadeIn(freeAudioSource);

			// Example: a 60-second clip is left once its time passes 57.5 seconds; the next track
			// then starts on another source while this one fades over 0.9 seconds, so the two
			// overlap.
			while((freeAudioSource.time <= (selectedAudioClip.length - 2.5f)))
			{
				yield return null;
			}

			// Every track but the last is faded out; the last is faded only when FadeOutEnd is
			// true, otherwise it plays on while the playlist wraps.
			if( (audioClipIndex < (audioClips.Length-1) ) || FadeOutEnd)
				FadeOut(freeAudioSource);

			audioClipIndex ++;
			if(audioClipIndex >= audioClips.Length){
				audioClipIndex = 0;
			}
		}
	}
#endregion

	#region FX Fx 
	
	private Coroutine fxCoroutine;
	
	/// <summary>
	/// Plays a sequence of fx clips
	/// </summary>
	/// <param name="FadeOutEnd">use it if you dont want to fade out the music</param>
	public void PlayFX(AudioClip[] audioClips, bool FadeOutEnd){
		
		//first of all check if audio is enable
		if(!isEffectEnable)
			return;
		
		if(fxCoroutine != null)
			StopCoroutine(fxCoroutine);
		
		if(IsPlaying(fxAudioSource)){
			FadeOut(GetPlayingAudioSource(fxAudioSource));
		}
		
		fxCoroutine = StartCoroutine( StartFX(audioClips,FadeOutEnd,fxAudioSource));
	}
	
	/// <summary>
	/// Same as StartMusic but with no wrap, so the sequence plays once; its own index leaves the
	/// music playlist's alone. It ends when every fx source is busy.
	/// </summary>
	private IEnumerator StartFX(AudioClip[] audioClips, bool FadeOutEnd, AudioSource[] audioSource){
		
		AudioSource freeAudioSource = GetFreeAudioSource(audioSource);
		int audioClipIndex = 0;
		
		while(audioClipIndex < audioClips.Length)
		{
			AudioClip selectedAudioClip = audioClips[audioClipIndex];
			freeAudioSource = GetFreeAudioSource(audioSource);
			if(freeAudioSource == null)
				yield break;
			freeAudioSource.clip = selectedAudioClip;
			freeAudioSource.Play();
			FadeIn(freeAudioSource);
			
			while((freeAudioSource.time <= (selectedAudioClip.length - 2.5f)))
			{
				yield return null;
			}
			
			if( (audioClipIndex < (audioClips.Length-1) ) || FadeOutEnd)
				FadeOut(freeAudioSource);
			
			audioClipIndex ++;
		
		}
	}
	#endregion
//------------------------------------------------------------------------------CLIP UTILS-
	#region utils
	private AudioSource GetFreeAudioSource(AudioSource[] audioSources){

		// Returns the first source that is stopped or has no clip, or null when all are busy. A
		// paused source counts as free too, so a new clip can replace a paused track.
		AudioSource freeAudioSource = null;
		
		foreach(AudioSource source in audioSources){
			if(!source.isPlaying || source.clip == null){
				freeAudioSource = source;
				break;
			}
		}
		
		return freeAudioSource;

	}

	private bool IsPlaying(AudioSource[] audioSources){
		bool Playing = false;

		foreach(AudioSource source in audioSources){
			Playing |= source.isPlaying;
		}

		return Playing;
	}

	private AudioSource GetPlayingAudioSource(AudioSource[] audioSources){
		AudioSource playingAudioSource = null;
		foreach(AudioSource source in audioSources){
			if(source.isPlaying){
				playingAudioSource = source;
			}
		}

		return playingAudioSource;
	}

#endregion
	//------------------------------------------------------------------------------FADE IN/OUT-

	#region Fade
	private float fadeTime = 0.9f;
	
	private bool fade;

	private void FadeIn(AudioSource audioSource){
		if(audioSource)
			StartCoroutine(Fade(true,audioSource));
	}
	
	private void FadeOut(AudioSource audioSource){

		if(audioSource)
			StartCoroutine(Fade(false,audioSource));
	}
	
	/// <summary>
	/// Drives the source's own volume between 0 and 1 over fadeTime, separate from the mixer group
	/// volume. Mathf.Lerp clamps t, so the last frame lands on the target; at 60 frames per second
	/// a 0.9-second fade takes about 55 frames.
	/// </summary>
	IEnumerator Fade(bool fadeIn, AudioSource audioSource) {
		
		float time = 0f;
		float t = 0F;

		float volFrom = (fadeIn ? 0 : 1);
		float volTo = (fadeIn ? 1 : 0);
		
		while (t <= 1F) {
			time += Time.deltaTime;
			t = time / fadeTime;
			audioSource.volume = Mathf.Lerp(volFrom, volTo, t);
			yield return null;
		}
	
		// Stopping and clearing the clip frees the source for GetFreeAudioSource and lets
		// UpdateAudio tell a faded track from a paused one.
		if(!fadeIn){
			audioSource.Stop();
			audioSource.clip = null;
		}
		
	}
	#endregion

	/// <summary>
	/// Each group controller remembers its saved volume and sets its mixer value from a slider
	/// value of 0 without saving; groups already muted are skipped.
	/// </summary>
	public void Mute(){
		masterGroup.Mute();
		musicGroup.Mute();
		fxGroup.Mute();
		gameplayFxGroup.Mute();
		uiGroup.Mute();
	}

	/// <summary>
	/// Restores each muted group's remembered volume and saves it back to settings; unmuted groups
	/// are left as they are.
	/// </summary>
	public void Unmute(){
		masterGroup.UnMute();
		musicGroup.UnMute();
		fxGroup.UnMute();
		gameplayFxGroup.UnMute();
		uiGroup.UnMute();
	}

}
