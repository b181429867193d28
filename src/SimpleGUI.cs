/*
 * Runs the race scene's HUD, start countdown, place tracking and end-of-race results. Awake
 * recolors the player's car body from saved preferences, and Start resets the shared static flags,
 * caches components and starts a chain of Invoke calls that lights the signal and ends in
 * StartRace, which releases the player and the AI cars. Each frame, Update works out the player's
 * place against the first car of each of three AI arrays, handles nitro input and refreshes the
 * distance, place and speedometer. levelDialogue turns the final place, the stored mode and the
 * mission into a win or a loss through CashEffect or LevelFail, which pay cash, save it and show
 * the result panels. Static fields such as gamestart, levelCleared, levelFailed and playerPosition
 * are shared with other scripts.
 */
using UnityEngine;
using UnityEngine.UI;


public class SimpleGUI : MonoBehaviour
{
    public GameObject knockedOutText;

    /// <summary>
    /// Assigned in Start, not Awake, so a script reading it during its own Awake can still see the
    /// value left from an earlier scene, because statics outlive scene loads.
    /// </summary>
    public static SimpleGUI instance;
    public Transform bgMusic;
    /// <summary>
    /// Update reads only element 0 of each of these three arrays and pairs it with carObjects[0],
    /// [1] and [2] in that order, so carObjects needs at least three entries.
    /// </summary>
    public AI_Script1[] allCars;
    public AI_Script[] allCars2;
    public AI_Script2[] allCars3;
    public GameObject[] carObjects;
    GameObject player;
    public GameObject control1;
    public GameObject MapCamera;
    frictionEffect playerScript;
    /// <summary>
    /// Player's place, rebuilt every frame in Update: it starts at 1 and goes up by one for each
    /// rival found ahead, so with three rivals it runs from 1 to 4.
    /// </summary>
    int position = 0;
    /// <summary>
    /// Built in Start from the screen size and tested against Touch.position, whose y runs up from
    /// the bottom edge, so this area sits near the bottom right.
    /// </summary>
    Rect boostRect;
    public GUIStyle m_Style = new GUIStyle();
    public GUIStyle boost_Style = new GUIStyle();
    public GUIStyle wrongway_Style = new GUIStyle();
    public static int waypointtrig;
    public Material blueColor;
    public Material redColor;
    public Material greenColor;
    public Material greyColor;
    /// <summary>
    /// Copied from position when the lap finishes or in levelDialogue, and read by CashEffect and
    /// LevelFail to choose the cash award.
    /// </summary>
    public static int playerPosition;
    public GameObject carBody;
    Color currentBlendColor;
    Color orangeColor;
    Color blue_Color;
    Color grey_Color;
    /// <summary>
    /// A 1x1 texture stretched over the whole screen and tinted by GUI.color to draw the wreck
    /// overlay.
    /// </summary>
    Texture2D t;
    public Transform[] waypoints;
    string playerdirection = string.Empty;
    public GameObject gamePlayPanel, pausePanel, levelClearPanel, levelFailPanel, lapComplete, gamestats;
    /// <summary>
    /// These static flags survive scene reloads, which is why Start sets them back to false.
    /// </summary>
    public static bool gamestart;
    public static bool levelCleared;
    public static bool levelFailed;
    int levelno;

    /// <summary>
    /// Static, so the true value set by LoadNextLevel is still visible after the CarSelection scene
    /// loads; Start clears it again.
    /// </summary>
    public static bool levelPanel11 = false;

    int totalnum = 6;

    /// <summary>
    /// Makes levelDialogue act only once per scene, so cash is paid and the mission advanced a
    /// single time.
    /// </summary>
    bool once;

    CarControl carcontrol_Script;
    /// <summary>
    /// Loaded from the "cashEarned" key in Start and saved back after each award.
    /// </summary>
    public static int cash;

    public GameObject trafficLights, healthBarfg, healthBarbg, cashEffect, needleSprite;
    public GameObject[] redLights;
    public GameObject[] OpponentCars;
    public GameObject[] OpponentCars2;
    public GameObject[] OpponentCars3;

    public Sprite greenLight;

    public AI_Script[] AIScript;
    public AI_Script1[] AIScript1;
    public AI_Script2[] AIScript2;

    public static bool raceFinished;
    public Text playerpos, distance, playerposStat, distanceStat, NitroStat, CashStat;
    GameObject carAudio;

    CameraControl camcontrol;
    public bool isPause;

    float carSpeed;
    /// <summary>
    /// Needle angle at zero speed; Update subtracts the scaled speed from it.
    /// </summary>
    int InitialAngle;

    SmoothFollowCSharp camfollow, maincamfollow;
    CarMain carmain_Script;
    public GameObject playerposText;
    shakerJS shakeCam;
    public GameObject boostImage;

    bool bundlePurchased;

    public Material[] mats;
    /// <summary>
    /// Only its length is used, to size intMaterials to the body's slot count.
    /// </summary>
    Material[] cachedMaterial = null;
    Material[] intMaterials = null;

    MotionBlur motionBlurScript;
    Animation boostAnim;

    public int counter;

    void Awake()
    {
        // Only the exact string "true" counts as purchased; any other stored value leaves the ads
        // in pause() turned on.
        if(PlayerPrefs.GetString("bundlePurchased").Equals("true")){

			bundlePurchased = true;
		}else{

			bundlePurchased = false;
		}

        // Time.timeScale is global and survives LoadLevel, so it is reset here after pause
        // (0.0001) or GameOver (0) left it low before a reload.
        Time.timeScale = 1;
        once = false;

        cachedMaterial = carBody.GetComponent<MeshRenderer>().materials;

        // levelno stays 0 outside career mode; Restart writes it back only in career mode, so that
        // default is never saved.
        if (PlayerPrefs.GetString("careerMode") == "True")
        {

            levelno = PlayerPrefs.GetInt("Mission");

        }

        print("Level" + levelno);

        control1.SetActive(true);

        ////Jeep1
        if (PlayerPrefs.GetString("jeep1Control") == "True")
        {

            // Builds a fresh slot array the size of the body's material slots. Slot 3 takes the
            // color, and slots 0-2, 4 and 5 come from mats at the same index, so mats needs at
            // least six entries. For a six-slot body the result is [mats0, mats1, mats2, color,
            // mats4, mats5], and any slot past 5 stays null.
            intMaterials = new Material[cachedMaterial.Length];

            for (int i = 0; i < intMaterials.Length; i++)
            {

                if (i == 3)
                {
                    intMaterials[i] = blueColor;
                }

                if (i == 0)
                {
                    intMaterials[i] = mats[0];
                }

                if (i==1)
                {
                    intMaterials[i] = mats[1];
                  
                }

                if (i == 2)
                {
                    intMaterials[i] = mats[2];

                }

                if (i == 4)
                {
                    intMaterials[i] = mats[4];
                  
                }

                if (i == 5)
                {
                    intMaterials[i] = mats[5];

                }
            }

            // The whole array is assigned back because the renderer.materials getter returns a
            // copy, so filling that copy alone would not change the car.
            carBody.renderer.materials = intMaterials;

        }
        else if (PlayerPrefs.GetString("jeep2Control") == "True")
        {

            intMaterials = new Material[cachedMaterial.Length];

            for (int i = 0; i < intMaterials.Length; i++)
            {

                if (i == 3)
                {
                    intMaterials[i] = redColor;
                }

                if (i == 0)
                {
                    intMaterials[i] = mats[0];
                }

                if (i == 1)
                {
                    intMaterials[i] = mats[1];

                }

                if (i == 2)
                {
                    intMaterials[i] = mats[2];

                }

                if (i == 4)
                {
                    intMaterials[i] = mats[4];

                }

                if (i == 5)
                {
                    intMaterials[i] = mats[5];

                }
            }

            carBody.renderer.materials = intMaterials;


        }
        else if (PlayerPrefs.GetString("jeep3Control") == "True")
        {

            intMaterials = new Material[cachedMaterial.Length];

            for (int i = 0; i < intMaterials.Length; i++)
            {

                if (i == 3)
                {
                    intMaterials[i] = greenColor;
                }

                if (i == 0)
                {
                    intMaterials[i] = mats[0];
                }

                if (i == 1)
                {
                    intMaterials[i] = mats[1];

                }

                if (i == 2)
                {
                    intMaterials[i] = mats[2];

                }

                if (i == 4)
                {
                    intMaterials[i] = mats[4];

                }

                if (i == 5)
                {
                    intMaterials[i] = mats[5];

                }
            }

            carBody.renderer.materials = intMaterials;


        }

        // This is a separate if, not part of the else-if chain above, so if its key and an earlier
        // key are both "True", grey is applied last and wins.
        if (PlayerPrefs.GetString("jeep4Control") == "True")
        {

            intMaterials = new Material[cachedMaterial.Length];

            for (int i = 0; i < intMaterials.Length; i++)
            {

                if (i == 3)
                {
                    intMaterials[i] = greyColor;
                }

                if (i == 0)
                {
                    intMaterials[i] = mats[0];
                }

                if (i == 1)
                {
                    intMaterials[i] = mats[1];

                }

                if (i == 2)
                {
                    intMaterials[i] = mats[2];

                }

                if (i == 4)
                {
                    intMaterials[i] = mats[4];

                }

                if (i == 5)
                {
                    intMaterials[i] = mats[5];

                }
            }

            carBody.renderer.materials = intMaterials;

        }

        // Re-arms the one-shot game-over check in OnGUI for this scene.
        showOnce = true;

    }


    /// <summary>
    /// First link of the countdown chain. Start invokes it at 0.99 s, the lights come on at 0.99,
    /// 1.49 and 1.99 s, they turn green at 2.14 s and StartRace runs at 2.64 s. Invoke runs on
    /// scaled time, so a pause stretches these delays. redLights needs at least three entries.
    /// </summary>
    void onLights1()
    {
        redLights[0].SetActive(true);

        Invoke("onLights2", 0.5f);

    }

    void onLights2()
    {
        redLights[1].SetActive(true);
        Invoke("onLights3", 0.5f);

    }

    void onLights3()
    {
        redLights[2].SetActive(true);
        Invoke("onLights4", 0.15f);

    }

    void onLights4()
    {
        for (int i = 0; i < redLights.Length; i++)
        {
            // Every light gets the green sprite, not only the three that were turned on.
            redLights[i].GetComponent<Image>().sprite = greenLight;
        }

        Invoke("StartRace", 0.5f);

    }

    void StartRace()
    {

            // Static flag that other scripts can read to learn the race has begun.
            gamestart = true;
        
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            carAudio.SetActive(true);
        }
        else
        {
            carAudio.SetActive(false);
        }

        gamePlayPanel.SetActive(true);
        // Player input stays off until the lights turn green.
        player.GetComponent<CarControl>().enabled = true;
        

        // Each AI array is indexed by its opponent array's index, with the pairs
        // OpponentCars/AIScript, OpponentCars2/AIScript1 and OpponentCars3/AIScript2, so each
        // script array must be at least as long as its partner. Clearing the rigidbody constraints
        // lets the cars move once their AI is on.
        for (int i = 0; i < OpponentCars.Length; i++)
        {
            AIScript[i].enabled = true;
            OpponentCars[i].rigidbody.constraints = RigidbodyConstraints.None;
        
        }

        for (int i = 0; i < OpponentCars2.Length; i++)
        {
            AIScript1[i].enabled = true;
            OpponentCars2[i].rigidbody.constraints = RigidbodyConstraints.None;
        
        }

        for (int i = 0; i < OpponentCars3.Length; i++)
        {
            AIScript2[i].enabled = true;
            OpponentCars3[i].rigidbody.constraints = RigidbodyConstraints.None;
        
        }

        trafficLights.animation.Play("signallightsUp", PlayMode.StopAll);
        CancelInvoke("StartRace");
    }

    // Use this for initialization
    void Start()
    {
        // Resets every static left over from an earlier run of the scene before the countdown
        // starts.
        levelPanel11 = false;
        instance = this;
        waypointtrig = 0;
        InitialAngle = 150;
        // The player is found by the "playerControl" tag, the same tag SmoothFollowCSharp follows;
        // the component lookups below all depend on it.
        player = GameObject.FindGameObjectWithTag("playerControl");

        orangeColor = new Color(225 / 255f, 131 / 255f, 12 / 255f, 0.3f);
        // The alpha of 0.5 makes the wreck overlay a half-transparent grey.
        grey_Color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        blue_Color = new Color(0f, 0f, 0.25f, 0.25f);

        t = new Texture2D(1, 1);



        playerScript = player.GetComponent<frictionEffect>();

        // Font sizes scale with screen width and are truncated by the int cast: a width of 1920
        // gives 38 (from 38.4) and 76 (from 76.8).
        m_Style.fontSize = (int)(Screen.width * 0.02f);
        wrongway_Style.fontSize = (int)(Screen.width * 0.04f);

        // Its height is also taken from the width, so the area is close to square. On 1920x1080 it
        // gives x 1536, y 10.8, width 192 and height 172.8.
        boostRect = new Rect(Screen.width * 0.8f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.09f);

        levelFailed = false;
        levelCleared = false;
        gamestart = false;
        raceFinished = false;
        isPause = false;

        trafficLights.SetActive(true);

        Invoke("onLights1", 0.99f);


        carAudio = player.transform.FindChild("Audio").gameObject;

        carcontrol_Script = player.GetComponent<CarControl>();

        camcontrol = Camera.main.GetComponent<CameraControl>();

        camfollow = MapCamera.GetComponent<SmoothFollowCSharp>();
        maincamfollow = Camera.main.GetComponent<SmoothFollowCSharp>();
        carmain_Script = GameObject.Find("Main").GetComponent<CarMain>();
        shakeCam = Camera.main.GetComponent<shakerJS>();


        cash = PlayerPrefs.GetInt("cashEarned");

        motionBlurScript = Camera.main.GetComponent<MotionBlur>();

        boostAnim = Camera.main.GetComponent<Animation>();

        // Any value other than "False", including an unset key, is stored as "True" and restores
        // full volume; "False" leaves the volume as it is.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {

            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
            AudioListener.volume = 1;
        }

        // Parenting to the main camera makes this object move with that camera.
        this.gameObject.transform.parent = Camera.main.transform;
    }

    /// <summary>
    /// OnGUI can run more than once per frame, once per GUI event, so these state checks and the
    /// overlay repeat each time.
    /// </summary>
    void OnGUI()
    {

        // While boosting, the follow camera moves back to distance 8 and height 3.5; the normal
        // settings are 5 and 1.7.
        if (CarControl.carBoost)
        {
            boostImage.SetActive(true);
            motionBlurScript.enabled=true;
            maincamfollow.distance = 8f;
            maincamfollow.height =3.5f;
        }

        // When the car is wrecked and not boosting, neither branch runs, so the camera keeps
        // whatever settings it had last.
        if (!CarControl.carBoost && !playerScript.wreck)
        {
            boostImage.SetActive(false);
            motionBlurScript.enabled=false;
            maincamfollow.distance = 5;
            maincamfollow.height = 1.7f;
        }
        if (playerScript.wreck)
        {
            currentBlendColor = grey_Color;

            GUI.color = currentBlendColor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), t);

        }

        // Reads the stored Mission on each event, so a value that levelDialogue has already
        // written takes effect here at once; showOnce limits GameOver to a single call.
        if (carcontrol_Script.currentHealth <= 99 && PlayerPrefs.GetInt("Mission") == 3)
        {

            if(playerScript.lapFinished && showOnce)
            {
                showOnce = false;
                print("Game Over");
                GameOver();
            }

        }

    }

    void Update()
    {

        // Escape flips isPause even after the race ends, but the panels only change while no lap
        // is finished and the level is neither cleared nor failed.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            isPause = !isPause;


            if (isPause && !levelCleared && !levelFailed && !playerScript.lapFinished)
            {
                pause();

            }
            else if (!levelCleared && !levelFailed && !playerScript.lapFinished)
            {

                resume();
            }
        }

        // Once the lap is finished, returning early freezes the place and also stops nitro input
        // and HUD updates.
        if (playerScript.lapFinished)
        {

            playerPosition = position;
            return;

        }

        // If any AI script's static triggercrossed is set, the whole rest of Update is skipped,
        // HUD included.
        if (AI_Script.triggercrossed || AI_Script1.triggercrossed || AI_Script2.triggercrossed)
        {
            return;
        }

        // A rival counts as ahead if it has a higher checkpoint, or the same checkpoint with the
        // player behind it in that rival's local space (negative z). For example, with the player
        // on checkpoint 5 and rivals on 6, 5 (player at z -2) and 4, the place is 1+1+1 = 3.
        position = 1;


        if (playerScript.checkPoint != allCars[0].checkPoint)
        {

            if (playerScript.checkPoint < allCars[0].checkPoint)
            {
                position++;

            }


        }


        else if (playerScript.checkPoint == allCars[0].checkPoint)
        {
            Vector3 relativepoint = carObjects[0].transform.InverseTransformPoint(player.transform.position);

            if (relativepoint.z < 0)
            {
              
                position++;

            }

        }

        if (playerScript.checkPoint != allCars2[0].checkPoint)
        {

            if (playerScript.checkPoint < allCars2[0].checkPoint)
            {
                position++;

            }


        }


        else if (playerScript.checkPoint == allCars2[0].checkPoint)
        {
            Vector3 relativepoint = carObjects[1].transform.InverseTransformPoint(player.transform.position);

            if (relativepoint.z < 0)
            {

                position++;

            }

        }


        if (playerScript.checkPoint != allCars3[0].checkPoint)
        {

            if (playerScript.checkPoint < allCars3[0].checkPoint)
            {
                position++;

            }


        }


        else if (playerScript.checkPoint == allCars3[0].checkPoint)
        {
            Vector3 relativepoint = carObjects[2].transform.InverseTransformPoint(player.transform.position);

            if (relativepoint.z < 0)
            {

                position++;

            }

        }

        // The Windows editor uses the right mouse button, and every other platform uses touches
        // inside boostRect, which only count while the race is live.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {


            if (Input.GetMouseButtonDown(1) && frictionEffect.nitroCount > 0 && CarControl.groundhit == false)
            {
                // switchCounter cycles 1, 2, 3, 0: going from 3 to 4 it wraps to 0. A boost needs
                // nitro left and groundhit false.
                CarControl.switchCounter ++;
                if (CarControl.switchCounter > 3)
                {
                    CarControl.switchCounter = 0;
                }

                CarControl.carBoost = true;
                frictionEffect.nitroCount--;

            }


        }
        else
        {

            if (!isPause && !levelFailed && !levelCleared && !playerScript.lapFinished)
            {

                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch myTouch = Input.GetTouch(i);

                    if (boostRect.Contains(myTouch.position))
                    {
                        if (Input.GetTouch(i).phase == TouchPhase.Began && frictionEffect.nitroCount > 0 && CarControl.groundhit == false)
                        {
                            CarControl.switchCounter ++;
                            if (CarControl.switchCounter > 3)
                            {
                                CarControl.switchCounter = 0;
                            }

                            CarControl.carBoost = true;
                            frictionEffect.nitroCount--;
                        }
                    }

                }

            }
        }

        // Rounded to whole meters with a unit suffix, so 152.6 is shown as "153m".
        distance.text = Mathf.Round(carcontrol_Script.distanceTravelled).ToString();
        distance.text = distance.text + "m";
        playerpos.text = position.ToString();


        // Speed is the length of the velocity projected onto the car's forward and right axes,
        // which drops the vertical part, times 5.75. At a flat speed of 10 that is 57.5, and the
        // needle rotates to 150 - 57.5 = 92.5 degrees; there is no limit on the angle.
        carSpeed = (new Vector2(Vector3.Dot(player.rigidbody.velocity, player.transform.forward), Vector3.Dot(player.rigidbody.velocity, player.transform.right))).magnitude * 5.75f;
        needleSprite.transform.localRotation = Quaternion.Euler(0, 0, (InitialAngle - carSpeed));






    }





    public void switchCameras()
    {

        // Sets the static shake pause flag before cycling to the next camera.
        shakerJS.ispause = true;
        camcontrol.Next();

    }

    public void ResetButton()
    {

        carmain_Script.Reset();

    }

    public void pause()
    {
        
        // A tiny non-zero scale keeps Time.timeScale above 0, so ShowGameStats's 1/timeScale gives
        // a finite speed of 10000, and SmoothMouseLook's timeScale > 0 check still passes.
        Time.timeScale = 0.0001f;
        isPause = true;
        camfollow.ispause = true;
        shakerJS.ispause = true;
        gamePlayPanel.SetActive(false);
        pausePanel.SetActive(true);
        ShowGameStats();

        AudioListener.volume = 0;
        CarMain.stopContols = true;
        // The ads are shown only when the stored purchase flag was not "true".
        if(!bundlePurchased){
			AdsManager.Instance.ShowBannerAtBottom();
			AdsManager.Instance.ShowUnityHeyzappApplovin();
		}


    }

    public void resume()
    {
        Time.timeScale = 1;
        isPause = false;
        camfollow.ispause = false;
        CarMain.stopContols = false;
        gamePlayPanel.SetActive(true);
        pausePanel.SetActive(false);
        shakerJS.ispause = false;
        gamestats.SetActive(false);


        // Only the exact values "True" and "False" change the music; any other value leaves it as
        // it was.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {

            bgMusic.audio.Play();
            AudioListener.volume = 1;

        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {

            bgMusic.audio.Stop();

        }

        // If MusicOn is "False" and SoundOn is "False", nothing here raises the volume, so it
        // stays at the 0 that pause() set.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {

            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
            AudioListener.volume = 1;
        }

        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            carAudio.SetActive(true);
        }
        else
        {
            carAudio.SetActive(false);
        }
        AdsManager.Instance.HideBanner();


    }

    public void Restart()
    {
        if (PlayerPrefs.GetString("careerMode") == "True")
        {

            // Writes back the mission the scene started with, undoing the advance levelDialogue
            // makes on a win, so the same mission is replayed.
            PlayerPrefs.SetInt("Mission", levelno);
            PlayerPrefs.Save();

        }

        // LoadLevel takes effect at the end of the frame, so the banner call on the next line
        // still runs.
        Application.LoadLevel(Application.loadedLevelName);
        AdsManager.Instance.HideBanner();
    }

    public void MainMenu()
    {
        Application.LoadLevel("CarSelection");
        AdsManager.Instance.HideBanner();
    }

    public void LoadNextLevel()
    {
        levelPanel11 = true;
        Application.LoadLevel("CarSelection");


    }

    //	Show leveldone, win/loss  ads	  
    public void showUnityAdmobApplovin1()
    {

        AdsManager.Instance.ShowUnityAndAppLovin();
    }

    /// <summary>
    /// Win path. 1st place pays 10000, 2nd 8000 and 3rd 6000, and other places pay nothing; for
    /// example 20000 cash at 2nd becomes 28000 and is saved. ShowGameStats runs after the award, so
    /// the panel shows the new total.
    /// </summary>
    public void CashEffect()
    {
        print(playerPosition);
        gamePlayPanel.SetActive(false);
        levelClearPanel.SetActive(true);

        Invoke("showUnityAdmobApplovin1", 0.2f);

        if (playerPosition == 3)
        {
            cash = cash + 6000;
        }
        else if (playerPosition == 2)
        {
            cash = cash + 8000;
        }
        else if (playerPosition == 1)
        {
            cash = cash + 10000;
        }

        PlayerPrefs.SetInt("cashEarned", cash);
        PlayerPrefs.Save();

        print(cash);

        ShowGameStats();

        levelCleared = true;
        CarMain.stopContols = true;

    }

    /// <summary>
    /// Loss path. It uses the same pay table and adds 4000 for 4th, so a lost race still pays: 2nd
    /// place in career mission 2 fails but adds 8000.
    /// </summary>
    public void LevelFail()
    {

        if (playerPosition == 3)
        {
            cash = cash + 6000;

        }
        else if (playerPosition == 2)
        {
            cash = cash + 8000;

        }
        else if (playerPosition == 1)
        {
            cash = cash + 10000;

        }
        else if (playerPosition == 4)
        {
            cash = cash + 4000;
        }


        PlayerPrefs.SetInt("cashEarned", cash);
        PlayerPrefs.Save();


        levelFailPanel.SetActive(true);
        Invoke("showHezapAdmob1", 0.2f);
        gamePlayPanel.SetActive(false);
        ShowGameStats();

        levelFailed = true;
        CarMain.stopContols = true;
    }

    public void showHezapAdmob1()
    {

        AdsManager.Instance.ShowHezappOrUnity();
    }

    /// <summary>
    /// Unlike LevelFail, this stops time and all sound and pays no cash.
    /// </summary>
    void GameOver()
    {

        Time.timeScale = 0;
        AudioListener.volume = 0;
        levelFailPanel.SetActive(true);
        Invoke("showHezapAdmob1", 0.2f);
        gamePlayPanel.SetActive(false);
        ShowGameStats();

        levelFailed = true;
        CarMain.stopContols = true;

    }

    /// <summary>
    /// Copies the texts last written by Update into the stats panel. Setting the animation speed to
    /// 1/timeScale makes it play at normal visible speed when paused: 10000 at a scale of 0.0001
    /// and 1 during play.
    /// </summary>
    void ShowGameStats()
    {
        gamestats.SetActive(true);
        gamestats.animation["appearAnim"].speed = (1.0f / Time.timeScale) * 1f;
        gamestats.animation.Play("appearAnim", PlayMode.StopAll);
        playerposStat.text = playerpos.text;
        CashStat.text = "$" + cash.ToString();
        distanceStat.text = distance.text;
    }

    /// <summary>
    /// Modes are checked in order career, champion, knockouts, and the first one set to "True"
    /// decides. Career mission 1 needs the top two, and missions 2 and 3 need first place; a win
    /// advances Mission and sets LevelNClear. Champion mode needs first place and changes no
    /// mission. Knockouts missions 1 and 2 need first place. Any other mission or mode only mutes
    /// the car and sets once.
    /// </summary>
    public void levelDialogue()
    {

        if (!once)
        {
            playerPosition = position;
            carAudio.SetActive(false);
            print(playerPosition);
            if (PlayerPrefs.GetString("careerMode") == "True")
            {
                if (PlayerPrefs.GetInt("Mission") == 1)
                {
                    if (playerPosition <= 2)
                    {
                        CashEffect();

                        PlayerPrefs.SetInt("Mission", 2);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetString("Level1Clear", "True");
                        PlayerPrefs.Save();


                    }
                    else if (playerPosition > 2)
                    {
                        LevelFail();
                    }
                }
                else if (PlayerPrefs.GetInt("Mission") == 2)
                {
                    if (playerPosition <= 1)
                    {
                        CashEffect();

                        PlayerPrefs.SetInt("Mission", 3);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetString("Level2Clear", "True");
                        PlayerPrefs.Save();

                    }
                    else if (playerPosition > 1)
                    {
                        LevelFail();
                    }
                }
                else if (PlayerPrefs.GetInt("Mission") == 3)
                {
                    if (playerPosition <= 1)
                    {
                        CashEffect();

                        PlayerPrefs.SetInt("Mission", 4);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetString("Level3Clear", "True");
                        PlayerPrefs.Save();

                    }
                    else if (playerPosition > 1)
                    {
                        LevelFail();
                    }
                }


            }
            else if (PlayerPrefs.GetString("championMode") == "True")
            {

                if (playerPosition == 1)
                {
                    CashEffect();

                }
                else if (playerPosition > 1)
                {
                    LevelFail();
                }
            }
            else if (PlayerPrefs.GetString("knockOuts") == "True")
            {
                if (PlayerPrefs.GetInt("Mission") == 1)
                {
                    if (playerPosition < 2)
                    {
                        CashEffect();

                        PlayerPrefs.SetInt("Mission", 2);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetString("Level1Clear", "True");
                        PlayerPrefs.Save();

                    }
                    else if (playerPosition >= 2)
                    {
                        LevelFail();
                    }
                }
                else if (PlayerPrefs.GetInt("Mission") == 2)
                {
                    if (playerPosition < 2)
                    {
                        CashEffect();

                        PlayerPrefs.SetInt("Mission", 3);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetString("Level2Clear", "True");
                        PlayerPrefs.Save();

                    }
                    else if (playerPosition > 1)
                    {
                        LevelFail();
                    }
                }
            }

            once = true;
        }

    }
    /// <summary>
    /// Starts true, is re-armed in Awake, and is cleared by OnGUI when it calls GameOver.
    /// </summary>
    bool showOnce = true;
}
