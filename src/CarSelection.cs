/*
 * Runs a menu scene as a chain of screens: car choice, game mode, track and level. The flags
 * carSelection, modeSelect, trackSelection and levelselection record the current screen, and
 * Escape walks back through them via back(). Car state lives in carNum and PlayerPrefs: buy()
 * reads a price back from the carPrice label, deducts it from "cashEarned" and records
 * "carNpurchased". Leaving the car screen stores that car's control flag, top speed and
 * acceleration. Mode, chosen level ("Mission") and cleared-level flags also pass through
 * PlayerPrefs. StartGame loads the scene named in levelName asynchronously, and Update shows its
 * progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CarSelection : MonoBehaviour {
	public static CarSelection instance;
	public GameObject redJeep, blueJeep, text_level1, text_level2,text_level3, playLevel2, lockedLevel2, playLevel3, lockedLevel3, greenJeep, greyJeep, nextbtn;
	/// <summary>
	/// back() tests levelselection, then trackSelection, then modeSelect, and treats all three
	/// false as the car screen. loading blocks Escape and further StartGame loads once a scene load
	/// has begun.
	/// </summary>
	private bool modeSelect, carSelection, trackSelection, levelselection, car1, car2, car3, car4, loading;
	/// <summary>
	/// Selected car, 1 to 4, set by the MoveCar methods and read by buy() and gotoTrackSelection to
	/// choose the price key and stats.
	/// </summary>
	public  int carNum;
	/// <summary>
	/// Handle of the running scene load; Update drives the progress bar only while it is non-null.
	/// </summary>
	private AsyncOperation async;
	/// <summary>
	/// Scene name handed to LoadLevelAsync by StartGame; the track methods overwrite it.
	/// </summary>
	private string levelName;
	public GameObject loadingPanel, selectmodePanel,carSelectionPanel, carShop, envPanel, levelPanel,insufficientCashPanel, cashStorePanel;
	public Text maxSpeed, acceleration, carPrice, cash;
	private int max_speed,car_acceleration;
	public GameObject buyBtn, startBtn;
	private string price;
	private int remainingcash;
	public GameObject pricetag, car1specs, car2specs, car3specs, car4specs;
	hoMove homoveScript;
	public GameObject glowindicator;
	public GameObject level2Poitner, level3Poitner;
	public Image progressbar; 
	public GameObject disableStartbtn, progress_bar;
	public Text progress;
	public AudioClip buttonClick;
	public GameObject next_trackbtn, previous_trackbtn;
	public GameObject[] tracks;
	public GameObject track1btn, track2btn, track3btn;
	public Sprite yellowHighlight, white;
	/// <summary>
	/// Overlay flags that back() clears before it changes screens, so Escape closes a popup first.
	/// </summary>
	private bool cashStore, insufficientCash;

	void Awake(){
		// Fills the cash label before the first frame; Update then refreshes it every frame.
		cash.text = "$" +PlayerPrefs.GetInt("cashEarned").ToString();
	}
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		// Any value other than "False", including an unset key, is rewritten as "True", so after
		// this block "MusicOn" holds one of two values.
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		}
		// The main camera's AudioSource carries the music, started or stopped here to match the
		// stored setting.
		if(PlayerPrefs.GetString("MusicOn") == "True"){
			Camera.main.audio.Play();
			AudioListener.volume = 1;
		}
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			Camera.main.audio.Stop();
		}
		// GetInt returns 0 for an unset key, so a fresh install also shows car 1 here.
		if(PlayerPrefs.GetInt("carnum") == 0){
			moveCar1_Default();
			carNum =1;
		}
		levelName = "Track1";
		// The static flag is cleared after use, so the jump to level selection happens only on
		// this one scene start.
		if(SimpleGUI.levelPanel11){//Restart levels from second selection menu
			gotoLevelSelection();
			SimpleGUI.levelPanel11 = false;
		}
		else{
			// Normal entry: car screen, track carousel at position 1, and the chosen mission reset
			// to level 1.
			trackcounter = 1;
			carSelection = true;
			modeSelect = trackSelection = levelselection = false;
			nextbtn.SetActive(true);
			buyBtn.SetActive(false);
			PlayerPrefs.SetInt("Mission", 1);
			PlayerPrefs.Save();
			loading = false;
			glowindicator.SetActive(true);
		}
	}
	/// <summary>
	/// Opening the store replaces the insufficient-cash popup, so back() sees only the store flag
	/// and closes the store.
	/// </summary>
	public void cashStoreFtn(){
		cashStorePanel.SetActive(true);
		insufficientCashPanel.SetActive(false);
		insufficientCash = false;
		cashStore = true;
	}
	public void closeCashStoreFtn(){
		cashStorePanel.SetActive(false);
		cashStore = false;
	}
	// Update is called once per frame
	void Update () {
		// Escape acts as the back button and plays the click, but is ignored while a scene is
		// loading.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(!loading){
				ButtonClickfunx();
				back();
			}
		}
		// Each level pointer stays visible until the previous level's clear key equals "True"; it
		// is checked every frame while the level screen is open.
		if(levelselection){//Glow box
			if(PlayerPrefs.GetString("Level1Clear")=="True"){
				level2Poitner.SetActive(false);
			}
			else{
				level2Poitner.SetActive(true);
			}
			if(PlayerPrefs.GetString("Level2Clear")=="True"){
				level3Poitner.SetActive(false);
			}
			else{
				level3Poitner.SetActive(true);
			}
		}
		// Refreshed every frame so a purchase shows at once.
		cash.text = "$" +PlayerPrefs.GetInt("cashEarned").ToString();
		if(async != null)
		{
			progressbar.fillAmount = async.progress;
			// For example, progress 0.456 gives RoundToInt(45.6) = 46, shown as "46%".
			progress.text = (Mathf.RoundToInt(async.progress * 100) + "%").ToString();
		}

	}

	/// <summary>
	/// The price comes from the label MoveCar2 to MoveCar4 set; the buy button is made active only
	/// there. For example, "$10000" loses "$" and "," to give 10000; with 12000 cash the purchase
	/// passes and 2000 is stored.
	/// </summary>
	public void  buy(){
		price = carPrice.text.ToString();
		price = price.Replace("$",string.Empty);
		price =price.Replace(",",string.Empty);
		price = price.Trim();
		// Cash exactly equal to the price is enough.
		if(int.Parse (price) <= PlayerPrefs.GetInt("cashEarned")){
			remainingcash = PlayerPrefs.GetInt("cashEarned") - int.Parse (price);
			PlayerPrefs.SetInt("cashEarned",remainingcash);
			PlayerPrefs.Save();
			if(carNum == 2){
				PlayerPrefs.SetString("car2purchased","True");
				PlayerPrefs.Save();
				buyBtn.SetActive(false);
				nextbtn.SetActive(true);
			}
			else if(carNum == 3){
				PlayerPrefs.SetString("car3purchased","True");
				PlayerPrefs.Save();
				buyBtn.SetActive(false);
				nextbtn.SetActive(true);
			}
			else if(carNum == 4){
				PlayerPrefs.SetString("car4purchased","True");
				PlayerPrefs.Save();
				buyBtn.SetActive(false);
				nextbtn.SetActive(true);
			}
			print ("cash deducted");
		}
		else{
			// On a shortfall the popup opens and is flagged, so Escape closes it before anything
			// else.
			insufficientCashPanel.SetActive(true);
			insufficientCash = true;
		}
	}
	public void CancelInsufficientPanel(){
		insufficientCashPanel.SetActive(false);
		insufficientCash = false;
	}
	/// <summary>
	/// Leaves the mode screen for the track screen and commits the car. Exactly one jeepNControl
	/// key is set to "True". Stats go to both the labels and PlayerPrefs: 30/8, 40/10, 60/8 and
	/// 50/10 for cars 1 to 4. Cars 2 to 4 commit only when purchased; otherwise the earlier stored
	/// values stay.
	/// </summary>
	public void gotoTrackSelection(){
		closeModePanelftn();
		glowindicator.SetActive(false);
		trackSelection= true;
		carSelection = false;
		carSelectionPanel.SetActive(false);
		envPanel.SetActive(true);
		AdsManager.Instance.ShowBannerAtBottom();
		trackcounter = 1;
		carShop.SetActive(false);//disable car shop panel
		next_trackbtn.SetActive(true);
		previous_trackbtn.SetActive(false);
		if(carNum == 1){
			PlayerPrefs.SetString("jeep1Control","True");
			PlayerPrefs.SetString("jeep2Control","False");
			PlayerPrefs.SetString("jeep3Control","False");
			PlayerPrefs.SetString("jeep4Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "30";
			acceleration.text = "8";
			// Parsed back from the labels just set, so the stored numbers match what is displayed.
			max_speed = int.Parse (maxSpeed.text);
			car_acceleration = int.Parse (acceleration.text);
			PlayerPrefs.SetInt("maxSpeed", max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();
		}
		else if(carNum == 2 && PlayerPrefs.GetString("car2purchased") == "True"){
			PlayerPrefs.SetString("jeep2Control","True");
			PlayerPrefs.SetString("jeep1Control","False");
			PlayerPrefs.SetString("jeep3Control","False");
			PlayerPrefs.SetString("jeep4Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "40";
			acceleration.text = "10";
			max_speed = int.Parse (maxSpeed.text);
			car_acceleration = int.Parse (acceleration.text);
			PlayerPrefs.SetInt("maxSpeed", max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();
		}
		else if(carNum == 3 && PlayerPrefs.GetString("car3purchased") == "True"){
			PlayerPrefs.SetString("jeep3Control","True");
			PlayerPrefs.SetString("jeep1Control","False");
			PlayerPrefs.SetString("jeep2Control","False");
			PlayerPrefs.SetString("jeep4Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "60";
			acceleration.text = "8";
			max_speed = int.Parse (maxSpeed.text);
			car_acceleration = int.Parse (acceleration.text);
			PlayerPrefs.SetInt("maxSpeed", max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();
		}
		else if(carNum == 4 && PlayerPrefs.GetString("car4purchased") == "True"){
			PlayerPrefs.SetString("jeep4Control","True");
			PlayerPrefs.SetString("jeep1Control","False");
			PlayerPrefs.SetString("jeep2Control","False");
			PlayerPrefs.SetString("jeep3Control","False");
			PlayerPrefs.Save();
			maxSpeed.text = "50";
			acceleration.text = "10";
			max_speed = int.Parse (maxSpeed.text);
			car_acceleration = int.Parse (acceleration.text);
			PlayerPrefs.SetInt("maxSpeed", max_speed);
			PlayerPrefs.SetInt("carAcceleration",car_acceleration);
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// If careerMode, knockOuts or championMode is "True", the level panel opens. With no mode set,
	/// the game starts at once with the current levelName.
	/// </summary>
	public void gotoLevelSelection(){
		if(PlayerPrefs.GetString("careerMode") == "True"){
			trackSelection= false;
			carSelection = false;
			levelselection = true;
			levelPanel.SetActive(true);
			AdsManager.Instance.ShowBannerAtBottom();
			envPanel.SetActive(false);
		}
		else if(PlayerPrefs.GetString("knockOuts") == "True"){
			trackSelection= false;
			carSelection = false;
			levelselection = true;
			levelPanel.SetActive(true);
			AdsManager.Instance.ShowBannerAtBottom();
			envPanel.SetActive(false);
		}
		else if(PlayerPrefs.GetString("championMode") == "True"){
			trackSelection= false;
			carSelection = false;
			levelselection = true;
			levelPanel.SetActive(true);
			AdsManager.Instance.ShowBannerAtBottom();
			envPanel.SetActive(false);
		}
		else{
			progress_bar.SetActive(true);
			StartGame();
		}
	}
	/// <summary>
	/// The loading guard allows a single load request; the banner is hidden on every call, even a
	/// repeated one.
	/// </summary>
	public void StartGame(){
		if(!loading){
			progress_bar.SetActive(true);
			// Assigning async here is what lets Update's progress bar follow the load.
			async = Application.LoadLevelAsync(levelName);
			LoadALevel(levelName);
			loading = true;
		}
		AdsManager.Instance.HideBanner();
	}
	private IEnumerator LoadALevel(string levelName)
	{
		async = Application.LoadLevelAsync(levelName);
		yield return async;
	}
	private GameObject currentObj;
	private string currentobjName, currentbtn;
	/// <summary>
	/// Works from the name of the clicked UI object: "track1", "track2" or "track3" picks which
	/// button's first child gets the yellow sprite, and the other two are reset to white. A name
	/// matching none changes nothing.
	/// </summary>
	public void Trackftn(){
		currentObj = EventSystem.current.currentSelectedGameObject;
		currentobjName = currentObj.name;
		if(currentobjName.Contains("track1")){
			levelName = "Track1";
			currentObj.transform.GetChild(0).GetComponent<Image>().sprite = yellowHighlight;
			track2btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
			track3btn.transform.GetChild(0).GetComponent<Image>().sprite= white;
		}
		else if(currentobjName.Contains("track2")){
			levelName = "Track1";
			currentObj.transform.GetChild(0).GetComponent<Image>().sprite = yellowHighlight;
			track1btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
			track3btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
		}
		else if(currentobjName.Contains("track3")){
			levelName = "Track1";
			currentObj.transform.GetChild(0).GetComponent<Image>().sprite = yellowHighlight;
			track1btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
			track2btn.transform.GetChild(0).GetComponent<Image>().sprite = white;
		}
		print(levelName);
	}
	/// <summary>
	/// Carousel position 1 to 3; reset to 1 whenever the track screen is entered or returned to.
	/// </summary>
	int trackcounter =1;
	public void NextTracks(){
		trackcounter ++;
		// Wraps past the end, so 3 goes to 4 and then to 1.
		if(trackcounter> 3){
			trackcounter = 1;
		}
		if(trackcounter == 2){
			levelName = "Track1";
		}
		else if(trackcounter == 3){
			levelName = "Track1";
		}
		print (levelName);
	}
	public void backTracks(){
		// Decrements without wrapping; reaching 1 hides the previous button, and reaching 2 shows
		// next again.
		trackcounter --;
		if(trackcounter == 1){
			previous_trackbtn.SetActive(false);
			levelName = "Track1";
		}
		else if (trackcounter == 2){
			next_trackbtn.SetActive(true);
			levelName = "Track1";
		}
	}
	public void Track1(){
		levelName = "Track1";//track1
	}
	public void Track2(){
		levelName = "Track1";
	}
	public void Track3(){
		levelName = "Track1";
	}
	/// <summary>
	/// Level 1 needs no unlock; it only shows its text and stores Mission 1.
	/// </summary>
	public void Level1(){
		startBtn.SetActive(true);
		disableStartbtn.SetActive(false);
		text_level1.SetActive(true);
		text_level2.SetActive(false);
		text_level3.SetActive(false);
		PlayerPrefs.SetInt("Mission", 1);
		PlayerPrefs.Save();
	}
	public void Level2(){
		// Unlocked only when "Level1Clear" is exactly "True". Otherwise the lock overlay and the
		// disabled start button replace the real one, and Mission is left unchanged.
		if(PlayerPrefs.GetString("Level1Clear") == "True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			lockedLevel2.SetActive(false);
			text_level1.SetActive(false);
			text_level2.SetActive(true);
			text_level3.SetActive(false);
			PlayerPrefs.SetInt("Mission", 2);
			PlayerPrefs.Save();
		}
		else{
			lockedLevel2.SetActive(true);
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	public void Level3(){
		if(PlayerPrefs.GetString("Level2Clear") == "True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			lockedLevel3.SetActive(false);
			text_level1.SetActive(false);
			text_level2.SetActive(false);
			text_level3.SetActive(true);
			PlayerPrefs.SetInt("Mission", 3);
			PlayerPrefs.Save();
		}
		else{
			lockedLevel3.SetActive(true);
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	public void Level4(){
		// Same unlock pattern as Level2 and Level3, keyed on the previous level's clear flag,
		// without lock overlay or level text.
		if(PlayerPrefs.GetString("Level3Clear") == "True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			PlayerPrefs.SetInt("Mission", 4);
			PlayerPrefs.Save();
		}
		else{
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	public void Level5(){
		if(PlayerPrefs.GetString("Level4Clear") == "True"){
			startBtn.SetActive(true);
			disableStartbtn.SetActive(false);
			PlayerPrefs.SetInt("Mission", 5);
			PlayerPrefs.Save();
		}
		else{
			startBtn.SetActive(false);
			disableStartbtn.SetActive(true);
		}
	}
	//CAR 1
	public void MoveCar1(){
		// Car 1 costs nothing: the price tag is hidden, its label emptied and the next button
		// shown directly.
		car1specs.SetActive(true);
		pricetag.SetActive(false);
		carPrice.text = string.Empty;
		car2specs.SetActive(false);
		car3specs.SetActive(false);
		car4specs.SetActive(false);
		blueJeep.SetActive(true);
		redJeep.SetActive(false);
		greenJeep.SetActive(false);
		greyJeep.SetActive(false);
		// GameObject.Find only sees active objects, so once the smoke is hidden later calls find
		// nothing until it is enabled again.
		if(GameObject.Find("SkidSmoke")){
			GameObject.Find("SkidSmoke").SetActive(false);//Disable skid smoke
		}
		buyBtn.SetActive(false);
		nextbtn.SetActive(true);
		carNum = 1;
		print ("moveCar1 " + carNum);
		flares.timer = 10;//Start timer for smoke to appear
		// The engine sound comes from the jeep's parent AudioSource and plays only when "SoundOn"
		// is exactly "True".
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			blueJeep.transform.parent.audio.enabled = true;
			blueJeep.transform.parent.audio.Play() ;
		}
	}
	public void MoveCar2(){
		car2specs.SetActive(true);
		pricetag.SetActive(true);
		// This label is the value buy() parses, so it must stay "$" followed by digits, with
		// optional commas.
		carPrice.text = "$10000";
		car3specs.SetActive(false);
		car4specs.SetActive(false);
		car1specs.SetActive(false);
		redJeep.SetActive(true);
		greenJeep.SetActive(false);
		greyJeep.SetActive(false);
		blueJeep.SetActive(false);
		if(GameObject.Find("SkidSmoke")){
			GameObject.Find("SkidSmoke").SetActive(false);//Disable skid smoke
		}
		carNum = 2;
		print ("moveCar2 " + carNum);
		// An owned car shows next; an unowned one shows buy, so the car screen cannot be left on
		// it through next.
		if(PlayerPrefs.GetString("car2purchased") == "True"){
			buyBtn.SetActive(false);
			nextbtn.SetActive(true);
		}
		else{
			nextbtn.SetActive(false);
			buyBtn.SetActive(true);
		}

		flares.timer = 10;//Start timer for smoke to appear
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			redJeep.transform.parent.audio.enabled = true;
			redJeep.transform.parent.audio.Play() ;
		}
	}
	public void MoveCar3(){
		car3specs.SetActive(true);
		pricetag.SetActive(true);
		carPrice.text = "$50000";
		car1specs.SetActive(false);
		car2specs.SetActive(false);
		car4specs.SetActive(false);
		greenJeep.SetActive(true);
		redJeep.SetActive(false);
		greyJeep.SetActive(false);
		blueJeep.SetActive(false);
		if(GameObject.Find("SkidSmoke")){
			GameObject.Find("SkidSmoke").SetActive(false);//Disable skid smoke
		}
		// Unlike MoveCar1 and MoveCar2, no flares timer is set for this car.
		carNum = 3;
		print ("moveCar3" + carNum);
		if(PlayerPrefs.GetString("car3purchased") == "True"){
			buyBtn.SetActive(false);
			nextbtn.SetActive(true);
		}
		else{
			nextbtn.SetActive(false);
			buyBtn.SetActive(true);
		}
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			greenJeep.transform.parent.audio.enabled = true;
			greenJeep.transform.parent.audio.Play() ;
		}
	}
	public void MoveCar4(){
		car4specs.SetActive(true);
		pricetag.SetActive(true);
		carPrice.text = "$100000";
		car1specs.SetActive(false);
		car2specs.SetActive(false);
		car3specs.SetActive(false);
		greyJeep.SetActive(true);
		redJeep.SetActive(false);
		greenJeep.SetActive(false);
		blueJeep.SetActive(false);
		if(GameObject.Find("SkidSmoke")){
			GameObject.Find("SkidSmoke").SetActive(false);//Disable skid smoke
		}
		carNum = 4;
		print ("moveCar4 : " + carNum);
		if(PlayerPrefs.GetString("car4purchased") == "True"){
			buyBtn.SetActive(false);
			nextbtn.SetActive(true);
		}
		else{
			nextbtn.SetActive(false);
			buyBtn.SetActive(true);
		}
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			greyJeep.transform.parent.audio.enabled = true;
			greyJeep.transform.parent.audio.Play();
		}
	}
	/// <summary>
	/// Priority order: cash store, then insufficient-cash popup, then screens from levels to tracks
	/// to mode to car. From the car screen it loads the scene one build index below the current
	/// one.
	/// </summary>
	public void back(){
		if(!cashStore){
			if(!insufficientCash){
				if(levelselection){
					levelselection = false;
					envPanel.SetActive(true);
					trackSelection = true;
					trackcounter = 1;
					levelPanel.SetActive(false);
					next_trackbtn.SetActive(true);
					previous_trackbtn.SetActive(false);
				}
				else if(trackSelection){
					trackSelection = false;
					envPanel.SetActive(false);
					OpenModeSelectftn();
					// This check compares with lowercase "true", unlike the "True" used by the
					// other keys.
					if(!PlayerPrefs.GetString("bundlePurchased").Equals("true")){
						AdsManager.Instance.ShowBannerAtBottom();
					}
				}
				else if(modeSelect){
					glowindicator.SetActive(true);
					carSelectionPanel.SetActive(true);
					carShop.SetActive(true);
					carSelection = true;
					// Returning to the car screen always resets the display to car 1, whatever was
					// chosen before.
					MoveCar1();
					closeModePanelftn();
				}
				else{
					carSelection = !carSelection;
					Application.LoadLevel(Application.loadedLevel -1);
				}
			}
			else{
				CancelInsufficientPanel();
			}
		}
		else{
			closeCashStoreFtn();
		}
	}
	/// <summary>
	/// Called by name through Invoke in OpenModeSelectftn, so renaming it breaks that string
	/// lookup.
	/// </summary>
	void showBannerBottom1(){
		AdsManager.Instance.ShowBannerAtBottom();
	}
	/// <summary>
	/// Same display setup as MoveCar1 without the log line; Start uses it.
	/// </summary>
	void moveCar1_Default(){
		car1specs.SetActive(true);
		pricetag.SetActive(false);
		carPrice.text = string.Empty;
		car2specs.SetActive(false);
		car3specs.SetActive(false);
		car4specs.SetActive(false);
		blueJeep.SetActive(true);
		redJeep.SetActive(false);
		greenJeep.SetActive(false);
		greyJeep.SetActive(false);
		if(GameObject.Find("SkidSmoke")){
			GameObject.Find("SkidSmoke").SetActive(false);//Disable skid smoke
		}
		buyBtn.SetActive(false);
		nextbtn.SetActive(true);
		carNum = 1;
		flares.timer = 10;//Start timer for smoke to appear
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			blueJeep.transform.parent.audio.enabled = true;
			blueJeep.transform.parent.audio.Play() ;
		}
	}
	public void OpenModeSelectftn(){
		carSelection = false;
		carSelectionPanel.SetActive(false);
		carShop.SetActive(false);
		modeSelect = true;
		selectmodePanel.SetActive(true);
		// The banner is requested 0.2 seconds after the mode panel opens, not immediately.
		Invoke("showBannerBottom1",0.2f);
		glowindicator.SetActive(false);
	}
	public void closeModePanelftn(){
		modeSelect = false;
		selectmodePanel.SetActive(false);
	}
	/// <summary>
	/// The clicked button's name must contain "career", "champion" or "knockouts" (case-sensitive).
	/// Exactly one mode key is then set to "True", which gotoLevelSelection reads.
	/// </summary>
	public void ModeSelectionfunx(){
		currentbtn = EventSystem.current.currentSelectedGameObject.name;
		if(currentbtn.Contains("career")){
			PlayerPrefs.SetString("careerMode", "True");
			PlayerPrefs.SetString("championMode","False");
			PlayerPrefs.SetString("knockOuts", "False");
			PlayerPrefs.Save();
		}
		else if(currentbtn.Contains("champion")){
			PlayerPrefs.SetString("careerMode", "False");
			PlayerPrefs.SetString("knockOuts", "False");
			PlayerPrefs.SetString("championMode","True");
			PlayerPrefs.Save();
		}
		else if(currentbtn.Contains("knockouts")){
			PlayerPrefs.SetString("careerMode", "False");
			PlayerPrefs.SetString("championMode","False");
			PlayerPrefs.SetString("knockOuts", "True");
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// Plays through this object's AudioSource at 0.3 volume, and only when "SoundOn" is "True".
	/// </summary>
	public void ButtonClickfunx(){
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			audio.PlayOneShot(buttonClick, 0.3f);
		}
	}
}
