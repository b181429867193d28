/*
 * Runs the main menu screen. On start it reads saved preferences to decide whether to show a
 * banner ad, fills the cash label, sets default controls, and starts or stops the music and the
 * engine sounds of eight jeeps. Button handlers switch panels and write "True"/"False" strings to
 * PlayerPrefs. Update re-reads those strings every frame to redraw the control buttons, the cash
 * label, and whether the quit or menu panel is shown. Starting car selection sets a loading flag,
 * and a coroutine then waits, may show an ad, and begins an asynchronous scene load whose progress
 * Update copies into the progress bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Each of the eight jeeps is expected to carry an AudioSource, and the sound settings start or
	/// stop all of them together.
	/// </summary>
	public Transform jeep1;
	public Transform jeep2;
	public Transform jeep3;
	public Transform jeep4;
	public Transform jeep5;
	public Transform jeep6;
	public Transform jeep7;
	public Transform jeep8;

	public GameObject menuPanel;
	public GameObject quitPanel;
	public GameObject progress_bar;
	public GameObject musicOffbtn;
	public GameObject musicOnbtn;
	public GameObject soundOffbtn;
	public GameObject soundOnbtn;
	public GameObject cashStorePanel;
	public GameObject settingPanel;
	/// <summary>
	/// isQuit decides whether Update shows the quit panel; while isSetting is true, Update leaves
	/// both the menu and the quit panels alone.
	/// </summary>
	private bool isQuit;
	private bool isSetting;
	private bool showad;
	public Image progressbar ;
	/// <summary>
	/// Null until a scene load starts; after that, Update mirrors its progress (0 to 1) into the
	/// progress bar fill.
	/// </summary>
	AsyncOperation async;
	private string levelName;
	private bool cashStore;
	public AudioClip buttonClick;
	/// <summary>
	/// Set by carSelection and not cleared in this class, so after the first tap both a second tap
	/// and the Escape key are ignored.
	/// </summary>
	private bool loading;
	public Text scoreText;
	public Image tapbtn ;
	public Image tiltbtn ;
	public Sprite tap_pressed ;
	public Sprite tap_unpressed ;
	public Sprite tilt_pressed ;
	public Sprite tilt_unpressed ;
	// shows a banner ad when player comes to main menu
	// and restores the sound, music and control settings.
	void Start () {
		// Ads are skipped only when the saved string is exactly "true"; a missing key reads as
		// empty, so the banner is shown.
		if (PlayerPrefs.GetString ("bundlePurchased") != "true") {
			AdsManager.Instance.ShowBannerAtTop ();
		}

		scoreText.text = "$" + PlayerPrefs.GetInt("cashEarned");
		// Restores normal time scale, because the WaitForSeconds in showAdCoroutine follows scaled
		// time and would never end at 0.
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		isQuit = false;
		loading = false;
		isSetting =	false;
		showad = false;
		levelName = "CarSelection";

		// Defaults are written only when both control keys are missing (GetString returns empty):
		// tilt on, tap off.
		if(PlayerPrefs.GetString("tiltControl") == string.Empty && PlayerPrefs.GetString("tapControl") == string.Empty){
			PlayerPrefs.SetString("tiltControl","True");
			PlayerPrefs.SetString("tapControl","False");
			PlayerPrefs.Save();
		}
		// sound ON OFF
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
			soundOffbtn.SetActive (true);
			soundOnbtn.SetActive (false);
			jeep1.audio.Stop (); // assigning audio source for all jeeps to destinguish from other source
			jeep2.audio.Stop ();
			jeep3.audio.Stop ();
			jeep4.audio.Stop ();
			jeep5.audio.Stop ();
			jeep6.audio.Stop ();
			jeep7.audio.Stop ();
			jeep8.audio.Stop ();
		} else {
			// Any value other than "False", including a missing key, counts as on and is saved as
			// "True", so later checks only ever see those two strings.
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
			soundOnbtn.SetActive (true);
			soundOffbtn.SetActive (false);
			AudioListener.volume = 1;
			jeep1.audio.Play ();
			jeep2.audio.Play ();
			jeep3.audio.Play ();
			jeep4.audio.Play ();
			jeep5.audio.Play ();
			jeep6.audio.Play ();
			jeep7.audio.Play ();
			jeep8.audio.Play ();
		}
		// Music ON OFF
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		} else {
			// Music follows the same rule, so a missing key is normalised to "True" before the
			// button check below.
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
			AudioListener.volume = 1;
		}
		// Music start
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			musicOnbtn.SetActive (true);
			musicOffbtn.SetActive (false);
			this.audio.Play ();
		}		
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			musicOffbtn.SetActive (true);
			musicOnbtn.SetActive (false);
			this.audio.Stop ();
		}

	}

	/// <summary>
	/// Setting cashStore makes the Escape handler in Update close this panel instead of toggling
	/// the quit panel.
	/// </summary>
	public void cashStoreFtn(){
		cashStorePanel.SetActive (true);
	
		cashStore = true;
		
	}
	public void closeCashStoreFtn(){

		cashStorePanel.SetActive (false);
		cashStore = false;
	
		
	}
	void Update(){ // changing tap image
		if (async != null) {
			progressbar.fillAmount = async.progress;
		}	
		// Refreshed every frame, so any change to the saved cashEarned shows without reopening the
		// menu.
		scoreText.text = "$" + PlayerPrefs.GetInt("cashEarned");

		// Every Escape press that gets through plays the click sound before checking settings,
		// then the cash store, then the quit toggle.
		if (Input.GetKeyDown (KeyCode.Escape) && loading==false) {
			ButtonClickfunx();
			if(isSetting ==true){
				Closesettings();
			}else if(cashStore == true){
				closeCashStoreFtn();
			}
			else{
				// Each press that reaches here flips isQuit, and the ad is requested only on the
				// press that opens the quit panel, not on the one that closes it.
				isQuit = (isQuit == false ? true : false);
			
				if(isQuit==true){
					showad = true;
					if(PlayerPrefs.GetString("bundlePurchased") != "true" && showad == true){
						print("quit ad");
						AdsManager.Instance.ShowUnityAddAndHeyzapp();
						showad = false;
					}
				}
			}
		}
		// While settings are open, neither branch runs, so the panels stay as setting() left them.
		if (isQuit == true && isSetting == false) {
			quitPanel.SetActive (true);
		
			menuPanel.SetActive (false);
		} else if (isSetting == false) {
			quitPanel.SetActive (false);
			menuPanel.SetActive (true);
		}


		// The buttons are redrawn from PlayerPrefs each frame, so tapControl and tiltControl only
		// need to save the strings.
		if (PlayerPrefs.GetString ("tapControl") == "True") {
			tapbtn.sprite = tap_pressed;		
		} else {
			tapbtn.sprite = tap_unpressed;		
		}
		if (PlayerPrefs.GetString ("tiltControl") == "True") {
			tiltbtn.sprite = tilt_pressed;		
		} else {
			tiltbtn.sprite = tilt_unpressed;		
		}


	}

	public void setting(){ // opens setting panel
	
		isSetting = true;
		settingPanel.SetActive (true);
		menuPanel.SetActive (false);
	}
	public void Closesettings(){ // closes setting panel
		
		isSetting = false;
		settingPanel.SetActive (false);
		menuPanel.SetActive (true);
	}
	// more games button
	public void moreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	
	}

	// share button
	public void Share(){
		SocialNetworks.ShareURL("Snow Jeep Drifting Rally", 
		                                "https://play.google.com/store/apps/details?id=com.snow.jeep.drift.rally");
	
	}
	// music on button
	public void musicOn(){ // music on off
	
		// The guard makes repeated presses do nothing: music restarts only when the saved state
		// was off, and the sound buttons below work the same way.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			musicOnbtn.SetActive (true);
			musicOffbtn.SetActive (false);
			this.audio.Play ();
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
	}
	// music off button
	public void musicOff(){ // music on off
		
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			musicOffbtn.SetActive (true);
			musicOnbtn.SetActive (false);
			this.audio.Stop ();
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		}
	}
	// sound on button
	public void soundOn(){ // Sound On off
		
		if ( PlayerPrefs.GetString ("SoundOn") == "False"  ) {			
			soundOnbtn.SetActive(true);
			soundOffbtn.SetActive(false);
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();			
			jeep1.audio.Play();
			jeep2.audio.Play();
			jeep3.audio.Play();
			jeep4.audio.Play();
			jeep5.audio.Play();
			jeep6.audio.Play();
			jeep7.audio.Play();
			jeep8.audio.Play();
			
		}
	}
	// sound of button
	public void soundOff(){ // Sound On off
	
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			soundOffbtn.SetActive (true);
			soundOnbtn.SetActive (false);
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
			jeep1.audio.Stop ();
			jeep2.audio.Stop ();
			jeep3.audio.Stop ();
			jeep4.audio.Stop ();
			jeep5.audio.Stop ();
			jeep6.audio.Stop ();
			jeep7.audio.Stop ();
			jeep8.audio.Stop ();
		}
	}
	//  tap button
	public void tapControl(){
		// Writes both keys so that exactly one control mode reads "True", which Update shows
		// through the button sprites.
		PlayerPrefs.SetString("tapControl","True");
		PlayerPrefs.SetString("tiltControl","False");
		PlayerPrefs.Save();
		
	}
	// tilt button
	public void tiltControl(){
		PlayerPrefs.SetString("tiltControl","True");
		PlayerPrefs.SetString("tapControl","False");
		PlayerPrefs.Save();
		
	}
	// car selection
	public void carSelection(){
		// The guard stops a second tap from starting another coroutine and another ad.
		if(loading) return;
		loading = true;
		progress_bar.SetActive(true);
		StartCoroutine ("showAdCoroutine");
		

	}
	/// <summary>
	/// Waits 3 seconds of scaled time, shows an interstitial unless the bundle was bought, then
	/// schedules startScene 0.5 seconds later; the final 10-second wait has nothing after it.
	/// </summary>
	IEnumerator showAdCoroutine(){
		Time.timeScale = 1;
		yield return new WaitForSeconds(3f);
		print("inside 1");
		if (PlayerPrefs.GetString("bundlePurchased") != "true") {
			AdsManager.Instance.ShowInterstitial ();
		}
		print("inside 2");
		Invoke ("startScene", .5f);
		yield return new WaitForSeconds(10);
		
	}
	void startScene(){
		// Storing the operation in async lets Update track its progress on the bar.
		async = Application.LoadLevelAsync (levelName);
		LoadALevel (levelName);
	}
	IEnumerator LoadALevel(string levelName){
		async = Application.LoadLevelAsync (levelName);
		
		yield return async;
	}


	//yes quit button
	public void yesquit(){
		Application.Quit();
	}

	// no quit button
	public void noquit(){
		
		// Clearing isQuit makes Update swap the quit panel back to the menu on the next frame.
		isQuit = false;
	}
	// button click

	public void ButtonClickfunx()
	{
		// The click uses the same SoundOn string as the engine sounds and plays at 0.3 of the
		// clip's volume.
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			audio.PlayOneShot(buttonClick, 0.3f);
		}
	}


}
