/*
 * Plays looping background music with volume fades, plus short sound effects. Play starts a track
 * at zero volume, and Update, called once per frame, steps the volume by CREMENT_VALUE. Depending
 * on the flags it fades a track in, fades it out and switches to nextSong, or fades it to silence.
 * Each sound effect is loaded once per path into soundDict and played on a new player held in
 * soundPlayerList, which Update trims.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using System.Collections.Generic;


namespace test{
	public class AudioManager{

		private const float CREMENT_VALUE = 0.025f;
		private const int MAXCONCURRENTSOUNDS = 10;
		private const string NAVIGATION = "Application/Content/Sounds/sf3_sfx_menu_select.wav";
		private const string SELECT = "Application/Content/Sounds/29929__DJ_Chronos__Menu_Nav_3-2.wav";
		private const string BACK = "Application/Content/Sounds/sf3_sfx_menu_back.wav";
		private const string BUZZ = "Application/Content/Sounds/107871__awfulTHEsample__noizz7.wav";
		private const string POSITIVE = "Application/Content/Sounds/sf3_sfx_menu_validate.wav";

		Sce.PlayStation.Core.Audio.BgmPlayer bgmPlayer;
		Bgm bgmRef;
		Dictionary<String, Sound> soundDict;
		List<SoundPlayer> soundPlayerList;

		/// <summary>
		/// An empty string means no track is loaded. Play and PlayMapSwitch both compare against
		/// it.
		/// </summary>
		string currentSong = "";
		string nextSong = "";
		bool isFadeOut;
		bool isTransitioning;
		SoundPlayer soundPlayerPointer;
		public AudioManager ()
		{
			soundDict = new Dictionary<string, Sound> ();
			soundPlayerList = new List<SoundPlayer> ();
		}

		/// <summary>
		/// Stop, Pause and Resume need a player created by Play. Cleanup sets that player to null
		/// again.
		/// </summary>
		public void Stop ()
		{
			bgmPlayer.Stop ();
		}

		public void Pause ()
		{
			bgmPlayer.Pause ();
		}

		public void Resume ()
		{
			bgmPlayer.Resume ();
		}

		public void Play (string songToPlay)
		{
			// Asking for the track already playing does nothing, and it keeps playing.
			if (!currentSong.Equals (songToPlay)) {
				currentSong = songToPlay;		
				bgmRef = new Bgm ("/Application/Content/Music/" + songToPlay + ".mp3");
				bgmPlayer = bgmRef.CreatePlayer ();
				bgmPlayer.Loop = true;	
				// Starting at 0 with isTransitioning set makes Update fade the track in. At 0.025
				// per frame, the volume reaches 1 in about 40 frames.
				bgmPlayer.Volume = 0f;	
				bgmPlayer.Play ();	
				isTransitioning = true;
			}
		}

		public void PlayMapSwitch (string songToPlay)
		{
			// With no track loaded the song starts at once. Otherwise the current track fades out
			// first, and Update starts nextSong afterwards.
			if (currentSong.Equals ("")) {
				Play (songToPlay);
			} else {
				if (!currentSong.Equals (songToPlay)) {
					nextSong = songToPlay;	
					isFadeOut = true;
					isTransitioning = true;
				}
			}
		}

		public bool IsPlaying {
			get {
				return (bgmPlayer.Status == BgmStatus.Playing);	
			}
		}

		public bool IsFadeOut {
			get {
				return isFadeOut;
			}
			set {
				// A fade asked for from outside ends in silence, also during a fade-in, which
				// Update would otherwise take for a track switch and leave no track to play.
				isFadeOut = value;	
				isTransitioning = false;
			}
		}

		public void Cleanup ()
		{
			bgmPlayer.Volume = 0;
			bgmPlayer.Stop ();	
			bgmPlayer.Dispose ();		
			bgmPlayer = null;
			bgmRef.Dispose ();
			bgmRef = null;
		}

		public void Update ()
		{
			DisposeFinishedSounds ();

			if (isFadeOut && isTransitioning && bgmPlayer != null) {
				if (bgmPlayer.Volume - CREMENT_VALUE > 0) {
					bgmPlayer.Volume -= CREMENT_VALUE;	
				} else {
					// Cleanup leaves currentSong unchanged, so Play sees nextSong as different and
					// starts it. isTransitioning is still true, so the new track then fades in.
					Cleanup ();
					Play (nextSong);	
					isFadeOut = false;
				}	
			} else if (!isFadeOut && isTransitioning && bgmPlayer != null) {
				if (bgmPlayer.Volume + CREMENT_VALUE < 1) {
					bgmPlayer.Volume += CREMENT_VALUE;	
				} else {
					bgmPlayer.Volume = 1;
					isTransitioning = false;
				}
			} else if (isFadeOut && !isTransitioning && bgmPlayer != null) {
				if (bgmPlayer.Volume - CREMENT_VALUE > 0) {
					bgmPlayer.Volume -= CREMENT_VALUE;	
				} else {
					Cleanup ();	
					isFadeOut = false;
					// Cleared so the next Play or PlayMapSwitch starts a track, even the same one.
					currentSong = "";
				}	
			}	
		}

		/*
		 * This one is required since there is a
		 * limitation on how many sound players are allowed 
		 * at any time so once the sound players finish
		 * we must discard them
		 * 
		 */

		private void DisposeFinishedSounds ()
		{
			// Only the head of the list is checked, and at most one player is removed per Update.
			// A stopped player behind one still playing waits until the players ahead of it stop.
			if (soundPlayerList.Count > 0 && soundPlayerList [0].Status == SoundStatus.Stopped) {
				soundPlayerList [0].Dispose ();
				soundPlayerList.RemoveAt (0);
			}
		}

		private void PlayStaticSound (string sound)
		{
			// With 10 live players the request is dropped without playing anything.
			if (soundPlayerList.Count < MAXCONCURRENTSOUNDS) {
				if (!soundDict.ContainsKey (sound)) {
					soundDict.Add (sound, new Sound (sound));
				}					
				soundPlayerPointer = soundDict [sound].CreatePlayer ();
				soundPlayerPointer.Play ();
				soundPlayerList.Add (soundPlayerPointer);	
			}
		}


		public void PlayNavSound ()
		{
			PlayStaticSound (NAVIGATION);
		}

		public void PlaySelectSound ()
		{
			PlayStaticSound (SELECT);
		}

		public void PlayBackSound ()
		{
			PlayStaticSound (BACK);
		}
		public void PlayPositiveSound(){
			PlayStaticSound (POSITIVE);
		}
		public void PlayBuzzSound(){
			PlayStaticSound (BUZZ);
		}
	}
}
