/*
 * Runs the garage and menu scene of a driving game, with every setting, purchase and unlock stored
 * in PlayerPrefs. Awake spawns the saved car; Start then seeds starter ownership and restores the
 * panel state, and UI button handlers drive everything after that. Next and Prev change the shown
 * car, and CarExitTime swaps the car model and the Lock and Buy overlay. Cars, tyres and paints
 * share one ownership rule: a stored value of 3 means owned, and buying subtracts the price from
 * the "TotalCoins" key. Tyre and paint prices and textures are read from
 * VehicleController2017.instance, and ads go through GoogleMobileAdsDemoScript.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using LitJson;
using System;

/// <summary>
/// Unity MonoBehaviour that owns the garage UI state; much of its state lives in PlayerPrefs keys,
/// so handlers re-read keys instead of caching them.
/// </summary>
public class Homemanager : MonoBehaviour
{
    /// <summary>
    /// Index of the car on show; it indexes car, Values, speed_value and handling_value, and forms
    /// the "Car"+ID ownership key.
    /// </summary>
    public int ID;

    #region off_line_ads_vars

    public GameObject logo;
    /// <summary>
    /// Panel for the offline ad; while it is active, Escape does not open the exit panel.
    /// </summary>
    public GameObject off_line_add;
    public Image adimage_app_icon;
    public Image adImage_select_level;
    public AudioSource fast_move_panel_sound;
    /// <summary>
    /// Car prefabs spawned at car_position; NextCar and PrevCar only step through indexes 0 to 3.
    /// </summary>
    public GameObject[] car = new GameObject[5];

    /// <summary>
    /// Coin price per car, indexed by ID and shown on the Buy button.
    /// </summary>
    public int[] Values = new int[5];
    public GameObject speed_yellow;
    public GameObject speed_red;
    public GameObject handling_yellow;
    public GameObject handling_red;
    /// <summary>
    /// Width of the speed bar per car; it also sets the x position of the red end marker.
    /// </summary>
    public int[] speed_value = new int[5];
    /// <summary>
    /// Width of the handling bar per car, used the same way as speed_value.
    /// </summary>
    public int[] handling_value = new int[5];

    public Transform car_position;
    public GameObject UIObject_arrow;
    public GameObject nextBtn;
    public GameObject prevBtn;
    /// <summary>
    /// Buy button; it is shown together with Lock whenever the car's ownership key is not 3.
    /// </summary>
    public GameObject Buy;
    public GameObject Lock;

    public GameObject paint_panel;
    public GameObject tyre_panel;
    public GameObject customise_panel;
    public GameObject Paint_btn;
    public GameObject tyre_btn;
    public GameObject MainCanvas, LevelCanvas;
    public Text totalCoin;
    GameObject car1 = null;

    public Image music_btn, sound_btn;
    public Sprite[] sound_on_off_sprite;
    public GameObject Select_control;
    public GameObject shopWindow;
    public AudioSource bg_sound, purchase_sound, btn_clk_cound;
    public Text Shop_window_text;

    /// <summary>
    /// Text of the rewarded video panel; its first child holds the animated "please wait" line.
    /// </summary>
    public Text RewardeVideoAvailableText;
    public GameObject RewardedVideoAdsPanel;
    public GameObject RewardedVideoAdsPanel_close;
    public Button WatchRewardedAdsBtn;
    public Text RewardedVideoAdsPanel_TOP_text;

    public GameObject Levels;
    public GameObject Exit_Panel;
    /// <summary>
    /// Thank-you object, re-enabled for exit ratings 2, 3 and 4.
    /// </summary>
    public GameObject Thnku;
    /// <summary>
    /// Emoji moved onto the chosen face in the exit panel; its sprite is emoji_list[index - 2].
    /// </summary>
    public GameObject Main_emoji;
    /// <summary>
    /// Five sprites for exit panel faces 2 to 6.
    /// </summary>
    public List<Sprite> emoji_list = new List<Sprite>();


    public GameObject setting_panel;
    public GameObject coin_window_panel;
    public GameObject level_panel;
    public GameObject iap_panel;
    /// <summary>
    /// Toast popup; while it shows, Escape does not close the level panel.
    /// </summary>
    public GameObject toast_msg;

    /// <summary>
    /// Gift icon that appears once an interstitial has loaded; clicking it shows the interstitial.
    /// </summary>
    public GameObject Gift;
    Animator gift_anim;

    public GameObject star_Description_panel;
    public Text total_coin_star_dis;
    /// <summary>
    /// Target finish time in seconds for each level, indexed by LevelID, so LevelID must be below
    /// 15; target + 30 is the next threshold.
    /// </summary>
    public int[] timerList = new int[] { 50, 60, 80, 60, 70, 60, 80, 60, 70, 80, 60, 70, 90, 65, 75 };

    /// <summary>
    /// Set in Start, not Awake, so it is null for anything that reads it before this Start runs.
    /// </summary>
    public static Homemanager instance { get; set; }

    /// <summary>
    /// Loading screen shown while a level scene loads; Escape is ignored while it is active.
    /// </summary>
    public GameObject loader_level_scn;

    #endregion

    float deltaTime;

    // Use this for initialization
    void Awake ()
	{
        // CarID holds the last owned car picked; on a first run the default is 0.
        ID = PlayerPrefs.GetInt ("CarID", 0);
        // MYCarID tracks the car on show, owned or not, while CarID changes only for owned cars.
        PlayerPrefs.SetInt ("MYCarID", ID);

        // Awake runs before Start, so the saved car is in the scene before the stat bars and the
        // lock overlay are set for it.
        Instantiate (car [ID], car_position.position, car_position.rotation);
    }

    void Start ()
	{
        
        // Resets the time scale, which may have been left at another value by a paused level.
        Time.timeScale = 1;
        instance=this;
        // Shows an interstitial only on the first arrival from the splash; writing "Garage" stops
        // later arrivals from showing it until another scene writes "Splash" again.
        if (PlayerPrefs.GetString("scene_name","Splash")=="Splash")
        {
            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
            PlayerPrefs.SetString("scene_name", "Garage");
        }
        // All of the setup below, including starter ownership and music, runs only if MainCanvas
        // is active when the scene starts.
        if (MainCanvas.activeSelf)
        {

            // Clears the gift flag so Update can show the gift icon again once an interstitial
            // loads.
            PlayerPrefs.SetInt("Gift", 0);


            // Registers HandleNotificationOpened with OneSignal to handle notification taps.
            OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
                  .HandleNotificationOpened(HandleNotificationOpened)
                  .EndInit();


        gift_anim = Gift.GetComponent<Animator>();


        // Marks car 0 as owned (3) on every start, so one car is always usable.
        PlayerPrefs.SetInt("Car0", 3);

        // Marks tyre 0 as owned for cars 0 to 4; keys are car index + "Tyre" + tyre index, for
        // example "2Tyre0" for car 2.
        PlayerPrefs.SetInt(0 + "Tyre" + 0, 3);
        PlayerPrefs.SetInt(1 + "Tyre" + 0, 3);
        PlayerPrefs.SetInt(2 + "Tyre" + 0, 3);
        PlayerPrefs.SetInt(3 + "Tyre" + 0, 3);
        PlayerPrefs.SetInt(4 + "Tyre" + 0, 3);

        // Marks paint 0 as owned for each of the five cars, with keys like "2ColorPaint0".
        PlayerPrefs.SetInt(0 + "ColorPaint" + 0, 3);
        PlayerPrefs.SetInt(1 + "ColorPaint" + 0, 3);
        PlayerPrefs.SetInt(2 + "ColorPaint" + 0, 3);
        PlayerPrefs.SetInt(3 + "ColorPaint" + 0, 3);
        PlayerPrefs.SetInt(4 + "ColorPaint" + 0, 3);

        UIObject_arrow.GetComponent<Animator>().Play("CarSelectArrowAnim", -1, 0);
        totalCoin.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        // Fill amounts must be zeroed first, because the Show coroutines only fill while the value
        // is below 1.
        reset_Speed_handling();
        StartCoroutine(Show_Speed(ID));   
        StartCoroutine(Show_handling(ID));

        // Ownership value 3 hides the lock and the buy button; any other value shows both.
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
        {
            Lock.SetActive(false);
            Buy.SetActive(false);
        }
        else
        {
            Lock.SetActive(true);
            Buy.SetActive(true);
        }

        // Turns the customise Animator off so the panel state set below is not replaced by a clip
        // at start.
        customise_panel.transform.GetComponent<Animator>().enabled=false;
        
        print("open_which panel---0 ------ > " + PlayerPrefs.GetString("Custom_panel"));
        // Restores the last customise tab; with no saved value the paint tab opens, and child 1 of
        // each tab button marks the selected tab.
        if (PlayerPrefs.GetString("Custom_panel", "Paint") == "Paint")
        {
            print("paint panel_open------- ");
            Paint_btn.transform.GetChild(1).gameObject.SetActive(true);
            tyre_btn.transform.GetChild(1).gameObject.SetActive(false);   
            paint_panel.SetActive(true);
            tyre_panel.SetActive(false);
        }
        else
        {
            print("type panel_open------- ");
            Paint_btn.transform.GetChild(1).gameObject.SetActive(false);
            tyre_btn.transform.GetChild(1).gameObject.SetActive(true);
            paint_panel.SetActive(false);
            tyre_panel.SetActive(true);

        }

            // Music value 0 means on, and the default on a first run is 0.
            if (PlayerPrefs.GetInt("Music", 0) == 0)
            {
                bg_sound.Play();
            }
        }
    }
    /// <summary>
    /// Starts the background music from the logo's play button if music is on.
    /// </summary>
    public void click_on_play_in_logo()
    {
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            bg_sound.Play();
        }
    }
    /// <summary>
    /// Fills the two ad images through Show_ofline_ads_landscap before showing the ad panel, and
    /// stops the customise Animator.
    /// </summary>
    public void clickOnPlay()
    {
        Show_ofline_ads_landscap.instance.ShowOfflineAds1(adimage_app_icon, adImage_select_level);
        off_line_add.SetActive(true);
        customise_panel.transform.GetComponent<Animator>().enabled = false;

    }
    /// <summary>
    /// Passes the download click to Show_ofline_ads_landscap.
    /// </summary>
    public void Click_on_play_now()
    {
        print("play now");
        Show_ofline_ads_landscap.instance.ClickonDownloadButton();
    }

    void Update()
    {
        // Escape closes the first open panel in this order: settings, levels, store, coins,
        // rewarded video. With none of those open, it opens the exit panel on the main canvas, or
        // closes the exit panel if it is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && !loader_level_scn.activeSelf)
        {
            if (setting_panel.activeSelf)
            {
                setting_panel.SetActive(false);
            }
            else
            if (level_panel.activeSelf)
            {
                if (!toast_msg.activeSelf)
                {
                    // Returns to the main menu by showing the first child of MainCanvas and hiding
                    // the level canvas.
                    MainCanvas.transform.GetChild(0).gameObject.SetActive(true); LevelCanvas.SetActive(false);
                    level_panel.SetActive(false);
                }
            }
            else
            if (iap_panel.activeSelf)
            {
                LevelCanvas.SetActive(false);
                MainCanvas.transform.GetChild(0).gameObject.SetActive(true);
                iap_panel.SetActive(false );
            }
            else
            if (coin_window_panel.activeSelf)
            {
                coin_window_panel.SetActive(false);
            }
            else
            if (RewardedVideoAdsPanel.activeSelf)
            {
                RewardedVideoAdsPanel.SetActive(false);
            }
            else
            if (MainCanvas.activeSelf && (!setting_panel.activeSelf)&&(!Exit_Panel.activeSelf))
            {
                if (!off_line_add.activeSelf)
                { Exit_Panel.SetActive(true); }
            }
            else if (Exit_Panel.activeSelf)
            { Exit_Panel.SetActive(false); }

        }
        // Shows the gift icon once per gift cycle: an interstitial must be loaded, Gift must be 0
        // and Ads must be 0. Setting Gift to 1 stops Update from re-triggering each frame.
        if (GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded() && (PlayerPrefs.GetInt("Gift", 0) == 0)&&(PlayerPrefs.GetInt("Ads", 0)==0))
        {
            Gift.SetActive(true);
            PlayerPrefs.SetInt("Gift", 1);
        }


    }

    /// <summary>
    /// Plays the icon's destroy clip, hides the icon after 0.5 s and resets Gift so a later loaded
    /// interstitial can bring it back.
    /// </summary>
    public void clickonGift()
    {
        gift_anim.Play("GiftIconDestroyAnim");
        StartCoroutine(wait_disable_gift());
        PlayerPrefs.SetInt("Gift", 0);
        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
    }

    /// <summary>
    /// Waits 0.5 s so the destroy clip can play before the icon is disabled.
    /// </summary>
    IEnumerator wait_disable_gift()
    {
        yield return new WaitForSeconds(0.5f);
        Gift.SetActive(false);
    }

    /// <summary>
    /// Starts a level if its lock key is 0; a missing key reads as 1 and counts as locked.
    /// </summary>
    public void SelectLevel(int level_id)
    {
        if (PlayerPrefs.GetInt("LockLevelID" + level_id, 1) == 0)
        {
            print("total star --- > "+PlayerPrefs.GetInt("Total_Star"));
            print("LockLevelID --- > " + PlayerPrefs.GetInt("LockLevelID" + level_id));
            loader_level_scn.SetActive(true);
            PlayerPrefs.SetInt("LevelID", level_id);
            // Spawn point 0 is stored for the level scene to read.
            PlayerPrefs.SetInt("SpawnPointNo", 0);


            // Levels 0 to 4 load "tarrein" and level 5 and above load "tarrein 1"; for example
            // level 7 loads "tarrein 1".
            if (level_id < 5)
            {
                SceneManager.LoadSceneAsync("tarrein");
            }
            else
            {
                if (level_id >= 5)
                {
                    SceneManager.LoadSceneAsync("tarrein 1");
                }
            }
        }
        else
        {
            // For a locked level, shows the toast for 2.5 s with the message set below.
            toast_msg.SetActive(true);
            StartCoroutine(Display());
            toast_msg.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Please, Complete Previous Level First.";
            print("please complete previous levels.");
        }
    }

    /// <summary>
    /// Hides the toast after 2.5 s.
    /// </summary>
    IEnumerator Display()
    {
        yield return new WaitForSeconds(2.5f);
        toast_msg.SetActive(false);
    }

    /// <summary>
    /// Loads the scene for the stored LevelID, using the same split at 5 as SelectLevel, without
    /// checking the lock key again.
    /// </summary>
    public void clickOnContinus()
    {
        int LevelID = PlayerPrefs.GetInt("LevelID");
        loader_level_scn.SetActive(true);

        if (LevelID < 5)
        {
            SceneManager.LoadSceneAsync("tarrein");
        }
        else
        {
            if (LevelID >= 5)
            {
                SceneManager.LoadSceneAsync("tarrein 1");
            }
        }
    }

    /// <summary>
    /// Generic handlers that UI events can call to show or hide any object.
    /// </summary>
    public void SetTrue(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void SetFalse(GameObject obj)
    {
        obj.SetActive(false);
    }

    #region MethodsForCarChange

    /// <summary>
    /// The nav buttons stay disabled until CarExitTime has swapped the model. ID 3 becomes -1 and
    /// then 0, so Next goes 0, 1, 2, 3, 0.
    /// </summary>
    public void NextCar()
    {
        nextBtn.SetActive(false);
        prevBtn.SetActive(false);

        if (ID == 3)
        {
            ID = -1;
        }
        if (ID < car.Length - 1)
        {
            ID++;
        }
        // Records the car on show, owned or not; CarID changes only in CarExitTime, and only for
        // an owned car.
        PlayerPrefs.SetInt("MYCarID", ID);
        print("n_ID --> " + PlayerPrefs.GetInt("MYCarID"));
        StartCoroutine(CarExitTime());

        reset_Speed_handling(); 
        StartCoroutine(Show_Speed(ID));
        StartCoroutine(Show_handling(ID));
    }

    /// <summary>
    /// ID 0 becomes 4 and then 3, so Prev goes 3, 2, 1, 0, 3, the same four cars as NextCar.
    /// </summary>
    public void PrevCar()
    {
        nextBtn.SetActive(false);
        prevBtn.SetActive(false);

        if (ID == 0)
        {
            ID = 4;
        }
        if (ID > 0)
        {
            ID--;
        }
        PlayerPrefs.SetInt("MYCarID", ID);
        print("p_ID --> " + PlayerPrefs.GetInt("MYCarID"));
        StartCoroutine(CarExitTime());

        reset_Speed_handling(); 
        StartCoroutine(Show_Speed(ID));
        StartCoroutine(Show_handling(ID));
    }

    /// <summary>
    /// Zeroes all four stat bars so the Show coroutines animate again from empty.
    /// </summary>
    void reset_Speed_handling()
    {
        speed_yellow.GetComponent<Image>().fillAmount = 0;
        speed_red.GetComponent<Image>().fillAmount = 0;

        handling_yellow.GetComponent<Image>().fillAmount = 0;
        handling_red.GetComponent<Image>().fillAmount = 0;
    }

    /// <summary>
    /// Sets the yellow bar width to the car's speed value, with the red marker at its end. The
    /// yellow bar then fills by 0.05 per tick, about 20 ticks, and after that the red marker fills
    /// by 0.2, 5 ticks.
    /// </summary>
    IEnumerator Show_Speed(int ID)
    {
        speed_yellow.GetComponent<RectTransform>().sizeDelta = new Vector2(speed_value[ID], 13);
        speed_red.GetComponent<RectTransform>().anchoredPosition = new Vector3(speed_value[ID], 0, 0);
        speed_red.GetComponent<RectTransform>().sizeDelta = new Vector2(12, 12);

        while (speed_yellow.GetComponent<Image>().fillAmount < 1)
        {
            yield return new WaitForSeconds(0.01f);
            speed_yellow.GetComponent<Image>().fillAmount += 0.05f;
        }
        while (speed_red.GetComponent<Image>().fillAmount < 1)
        {
            yield return new WaitForSeconds(0.01f);
            speed_red.GetComponent<Image>().fillAmount += 0.2f;
        }
    }

    /// <summary>
    /// Same animation as Show_Speed, driven by handling_value.
    /// </summary>
    IEnumerator Show_handling(int ID)
    {
        handling_yellow.GetComponent<RectTransform>().sizeDelta = new Vector2(handling_value[ID], 13);
        handling_red.GetComponent<RectTransform>().anchoredPosition = new Vector3(handling_value[ID], 0, 0);
        handling_red.GetComponent<RectTransform>().sizeDelta = new Vector2(12, 12);

        while (handling_yellow.GetComponent<Image>().fillAmount < 1)
        {
            yield return new WaitForSeconds(0.01f);
            handling_yellow.GetComponent<Image>().fillAmount += 0.05f;
        }
        while (handling_red.GetComponent<Image>().fillAmount < 1)
        {
            yield return new WaitForSeconds(0.01f);
            handling_red.GetComponent<Image>().fillAmount += 0.2f;
        }
    }

    /// <summary>
    /// Puts the buy button back to its price state for an unowned car when leaving the store, and
    /// re-marks the saved customise tab with its Animator off.
    /// </summary>
    public void back_from_shop()
    {
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) != 3)
        {
            Lock.SetActive(true);
            Buy.SetActive(true);
            // Child 0 is the label and child 1 the coin icon; the label goes back to the price
            // from the "Buy Now" text set by BuyCar.
            Buy.transform.GetChild(0).GetComponent<Text>().text = "" + Values[ID];
            Buy.transform.GetChild(1).GetComponent<Image>().enabled = true;
            Buy.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            Buy.GetComponent<Animator>().enabled = false;
        }

        if (PlayerPrefs.GetString("Custom_panel","Paint")== "Paint")
        {
            customise_panel.transform.GetComponent<Animator>().enabled=false;
            Paint_btn.transform.GetChild(1).gameObject.SetActive(true);
            tyre_btn.transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Custom_panel", "Paint") == "Tyre")
        {
            customise_panel.transform.GetComponent<Animator>().enabled=false;
            Paint_btn.transform.GetChild(1).gameObject.SetActive(false);
            tyre_btn.transform.GetChild(1).gameObject.SetActive(true);
        }
    }
        /// <summary>
        /// Removes the object tagged "Player" and waits 0.5 s. It then sets the overlay for the new
        /// ID, stores CarID only if the car is owned, spawns the new model and re-enables the nav
        /// buttons.
        /// </summary>
        IEnumerator CarExitTime()
    {

        Destroy(GameObject.FindGameObjectWithTag("Player"));
        yield return new WaitForSeconds(0.5f);
        print("purchase Car----->" + PlayerPrefs.GetInt("Car" + ID.ToString()) + "  id----------- > " + ID);
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
        {
            Lock.SetActive(false);
            Buy.SetActive(false);
            PlayerPrefs.SetInt("CarID", ID);
        }
        else
        {
            Lock.SetActive(true);
            Buy.SetActive(true);
            Buy.transform.GetChild(1).GetComponent<Image>().enabled = true;
            Buy.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            Buy.GetComponent<Animator>().enabled = false;
        }
        // The price text is written whether or not the car is owned; the whole button is hidden
        // when it is owned.
        Buy.transform.GetChild(0).GetComponent<Text>().text = "" + Values[ID];

        Instantiate(car[ID], car_position.position, car_position.rotation);
        nextBtn.SetActive(true);
        prevBtn.SetActive(true);
        UIObject_arrow.GetComponent<Animator>().Play("CarSelectArrowAnim", -1, 0);
    }

    /// <summary>
    /// Buying takes two clicks: the first, with the price on the label, plays BuyCar, which changes
    /// the label to "Buy Now"; the second spends the coins.
    /// </summary>
    public void purchaseCar(Button btnBuy)
    {
        if (btnBuy.transform.GetChild(0).GetComponent<Text>().text == "Buy Now")
        {
            // A price equal to the balance is allowed; for example price 500 with 500 coins leaves
            // 0.
            if (Values[ID] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                btnBuy.transform.GetChild(0).GetComponent<Animator>().enabled = false;

                // Marks the car owned, takes the price and makes it the saved CarID, so Awake
                // spawns it next time.
                PlayerPrefs.SetInt("Car" + ID.ToString(), 3);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Values[ID]);
                Lock.SetActive(false);
                PlayerPrefs.SetInt("CarID", ID);
                print("car id000--------> " + PlayerPrefs.GetInt("CarID"));
                Buy.SetActive(false);
                totalCoin.text = PlayerPrefs.GetInt("TotalCoins").ToString();

                if (PlayerPrefs.GetInt("Sound", 0) == 0)
                {
                    purchase_sound.Play();
                }
            }

            else
            {
                // Shows how many coins are missing; for example price 5000 with 3200 coins shows
                // "1800 .".
                shopWindow.SetActive(true);
                Shop_window_text.text = (Values[ID] - PlayerPrefs.GetInt("TotalCoins")) + " .";
            }


        }
        else
        {
            btnBuy.GetComponent<Animator>().enabled = true;
            StartCoroutine(BuyCar(btnBuy));
        }
    }

    /// <summary>
    /// Plays the first button clip and waits 0.6 s. It then hides the coin icon, sets the label to
    /// "Buy Now", turns on the label's Animator and plays the second clip.
    /// </summary>
    IEnumerator BuyCar(Button btnBuy)
    {
        btnBuy.GetComponent<Animator>().Play("Buy_Button", -1, 0);

        yield return new WaitForSeconds(0.6f);


        btnBuy.transform.GetChild(1).GetComponent<Image>().enabled = false;
        btnBuy.transform.GetChild(0).GetComponent<Text>().text = "Buy Now";

        btnBuy.transform.GetChild(0).GetComponent<Animator>().enabled = true;

        btnBuy.GetComponent<Animator>().Play("Buy_Button1", -1, 0);
    }
    #endregion

    #region color and tyre


    /// <summary>
    /// Shows the confirm popup (child 0) of tyre slot C_ID and hides it on the other four slots.
    /// </summary>
    public void popup_bye_btn_intirePanel(int C_ID) {

        for (int i = 0; i < 5; i++) {

            if (i == C_ID)
            {
                tyre_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
            else {

                tyre_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// All tyre keys use the saved CarID. An unowned tyre the player can afford opens its confirm
    /// popup; an unowned tyre they cannot afford shows the shortfall; an owned tyre closes all
    /// popups and is applied.
    /// </summary>
    public void Buy_Tyre(int T_ID) {
        print("TAG--->" + PlayerPrefs.GetInt("CarID")+"Tyre"+T_ID);

        if (PlayerPrefs.GetInt( PlayerPrefs.GetInt("CarID") + "Tyre" + T_ID) != 3)
        {
            if (PlayerPrefs.GetInt("TotalCoins") >= VehicleController2017.instance.Tyre_Price[T_ID])
            {


                popup_bye_btn_intirePanel(T_ID);

               

            }

            else {
                    shopWindow.SetActive(true);
                    Shop_window_text.text = (VehicleController2017.instance.Tyre_Price[T_ID] - PlayerPrefs.GetInt("TotalCoins")) + " .";
                }
           }
        else
        {
           
            for (int i = 0; i < 5; i++)
              {
                 tyre_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
              }

              Select_Tyre(T_ID);
            
        }
    }

    /// <summary>
    /// Called from the confirm popup, which stays open, so ownership and the coin balance are
    /// checked again here. Children 2 to 4 of the slot are the lock, price and coin marks, and they
    /// are hidden once the tyre is owned.
    /// </summary>
    public void buy_car_tire(int T_ID) {

        // Returns without changes if the tyre is already owned or the balance is below the price.
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("CarID") + "Tyre" + T_ID) == 3 || PlayerPrefs.GetInt("TotalCoins") < VehicleController2017.instance.Tyre_Price[T_ID])
        {
            return;
        }

        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - VehicleController2017.instance.Tyre_Price[T_ID]);
        totalCoin.text = PlayerPrefs.GetInt("TotalCoins").ToString();
            PlayerPrefs.SetInt(PlayerPrefs.GetInt("CarID") + "Tyre" + T_ID, 3);
            // Stores the tyre as the car's selected tyre under CarID + "TyreID".
            PlayerPrefs.SetInt(PlayerPrefs.GetInt("CarID") + "TyreID", T_ID);

        // Sets the car's first_tyre_set flag to 0 after any tyre purchase.
        PlayerPrefs.SetInt("first_tyre_set" + PlayerPrefs.GetInt("CarID"), 0);

        tyre_panel.transform.GetChild(T_ID).GetChild(2).gameObject.SetActive(false);
        tyre_panel.transform.GetChild(T_ID).GetChild(3).gameObject.SetActive(false);
        tyre_panel.transform.GetChild(T_ID).GetChild(4).gameObject.SetActive(false);

    
           
                if (PlayerPrefs.GetInt("Sound", 0) == 0)
                {
                    purchase_sound.Play();
                }
            

       
        Select_Tyre(T_ID);
    }

    /// <summary>
    /// Applies the tyre texture only if the tyre is owned and saves it as the car's choice; the
    /// texture goes onto the shared tyre material, not onto one car object.
    /// </summary>
    public void Select_Tyre(int id)
    {
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("CarID") + "Tyre" + id) == 3)
        {
            VehicleController2017.instance.tyre_maretial.mainTexture = VehicleController2017.instance.Tyre_texture[id];
            PlayerPrefs.SetInt(PlayerPrefs.GetInt("CarID") + "TyreID",id);
        }
    }

    /// <summary>
    /// ID is a car index. Refreshes all five tyre slots for that car: owned slots hide the lock and
    /// price marks (children 2 to 4), and every slot's price label gets Tyre_Price[i].
    /// </summary>
    public void Set_tyre_texture(int ID)
    {
        for (int i = 0; i < 5; i++)
        {

            print("Set_tyre_texture------------ >   " + ID +"     --------- > "+PlayerPrefs.GetInt(ID + "Tyre" + i) +"   ------ i ---- >"+i);
            if (PlayerPrefs.GetInt(ID +"Tyre"+i) == 3)
            {
                tyre_panel.transform.GetChild(i).GetChild(2).gameObject.SetActive(false);
                tyre_panel.transform.GetChild(i).GetChild(3).gameObject.SetActive(false);
                tyre_panel.transform.GetChild(i).GetChild(4).gameObject.SetActive(false);
            }
            else
            {
                tyre_panel.transform.GetChild(i).GetChild(2).gameObject.SetActive(true);
                tyre_panel.transform.GetChild(i).GetChild(3).gameObject.SetActive(true);
                tyre_panel.transform.GetChild(i).GetChild(4).gameObject.SetActive(true);
            }
            tyre_panel.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().text = VehicleController2017.instance.Tyre_Price[i].ToString();
           
        }

        // Removes the tyre material's normal texture and leaves the _NORMALMAP keyword enabled on
        // it.
        VehicleController2017.instance.tyre_maretial.SetTexture("_BumpMap", null);
        VehicleController2017.instance.tyre_maretial.EnableKeyword("_NORMALMAP");

    }


    /// <summary>
    /// Shows the confirm popup of paint slot C_ID and hides it on the other four slots, like
    /// popup_bye_btn_intirePanel.
    /// </summary>
    public void popup_bye_btn(int C_ID)
    {
        for (int i = 0; i < 5; i++)
        {
            if (i == C_ID)
            {
                paint_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
            else {
                paint_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same flow as Buy_Tyre, for paint keys CarID + "ColorPaint" + C_ID and ColorPaint_Price.
    /// </summary>
    public void Buy_ColorPaint(int C_ID)
    {
        print("TAG--->" + PlayerPrefs.GetInt("CarID") + "ColorPaint" + C_ID);
    
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("CarID") + "ColorPaint" + C_ID) != 3)
        {

            if (PlayerPrefs.GetInt("TotalCoins") >= VehicleController2017.instance.ColorPaint_Price[C_ID])
            {

                popup_bye_btn(C_ID);
                  
            }

            else {
                    shopWindow.SetActive(true);
                    Shop_window_text.text = (VehicleController2017.instance.ColorPaint_Price[C_ID] - PlayerPrefs.GetInt("TotalCoins")) + " .";
                }
            }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                paint_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
            Select_ColorPaint(C_ID);
        }
    }


    /// <summary>
    /// Mirrors buy_car_tire, checking ownership and the coin balance again.
    /// </summary>
    public void buy_car_paint_color(int C_ID) {

        // Returns without changes if the paint is already owned or the balance is below the price.
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("CarID") + "ColorPaint" + C_ID) == 3 || PlayerPrefs.GetInt("TotalCoins") < VehicleController2017.instance.ColorPaint_Price[C_ID])
        {
            return;
        }

        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - VehicleController2017.instance.ColorPaint_Price[C_ID]);
        totalCoin.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        PlayerPrefs.SetInt(PlayerPrefs.GetInt("CarID") + "ColorPaint" + C_ID, 3);
        PlayerPrefs.SetInt(PlayerPrefs.GetInt("CarID") + "ColorPaintID", C_ID);

        // Sets the car's first_paint_set flag to 0 after any paint purchase.
        PlayerPrefs.SetInt("first_paint_set" + PlayerPrefs.GetInt("CarID"), 0);

        paint_panel.transform.GetChild(C_ID).GetChild(2).gameObject.SetActive(false);
        paint_panel.transform.GetChild(C_ID).GetChild(3).gameObject.SetActive(false);
        paint_panel.transform.GetChild(C_ID).GetChild(4).gameObject.SetActive(false);

         
                if (PlayerPrefs.GetInt("Sound", 0) == 0)
                {
                    purchase_sound.Play();
                }
          
        Select_ColorPaint(C_ID);
    }

    /// <summary>
    /// For an owned paint, puts the texture on both the paint material and car_material[0] and
    /// saves it as the car's paint.
    /// </summary>
    public void Select_ColorPaint(int id)
    {
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("CarID") + "ColorPaint" + id) == 3)
        {
            VehicleController2017.instance.ColorPaint_maretial.mainTexture = VehicleController2017.instance.ColorPaint_texture[id];
            VehicleController2017.instance.car_material[0].mainTexture= VehicleController2017.instance.ColorPaint_texture[id];
            PlayerPrefs.SetInt(PlayerPrefs.GetInt("CarID") + "ColorPaintID", id);
        }
    }


    /// <summary>
    /// Refreshes the five paint slots for car ID the same way Set_tyre_texture does for tyres,
    /// without touching any material.
    /// </summary>
    public void Set_ColorPaint_texture(int ID)
    {

        for (int i = 0; i < 5; i++)
        {
            if (PlayerPrefs.GetInt(ID+"ColorPaint" + i) == 3)
            {
                paint_panel.transform.GetChild(i).GetChild(2).gameObject.SetActive(false);
                paint_panel.transform.GetChild(i).GetChild(3).gameObject.SetActive(false);
                paint_panel.transform.GetChild(i).GetChild(4).gameObject.SetActive(false);
            }
            else
            {
                paint_panel.transform.GetChild(i).GetChild(2).gameObject.SetActive(true);
                paint_panel.transform.GetChild(i).GetChild(3).gameObject.SetActive(true);
                paint_panel.transform.GetChild(i).GetChild(4).gameObject.SetActive(true);
            }
            paint_panel.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().text = VehicleController2017.instance.ColorPaint_Price[i].ToString();
        }
    }

    /// <summary>
    /// Closes every confirm popup first, then plays the open clip for the chosen tab only if that
    /// panel is not already active. The tab is saved for Start and back_from_shop; panels are not
    /// activated here, only the Animator clip is played.
    /// </summary>
    public void Select_customise_menu(string option)
    {
       
        for (int i = 0; i < 5; i++)
        {
            paint_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            tyre_panel.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
        if (option == "Paint")
        {
            if (!paint_panel.activeSelf)
            {
             
                 // The Animator is turned on just before Play, since Start and other handlers
                 // leave it off.
                 customise_panel.transform.GetComponent<Animator>().enabled = true;
                print("open panel--------- > paint_panel");
                Paint_btn.transform.GetChild(1).gameObject.SetActive(true);
                tyre_btn.transform.GetChild(1).gameObject.SetActive(false);
                PlayerPrefs.SetString("Custom_panel", option);
                customise_panel.GetComponent<Animator>().Play("Paint_panel_open_Anim", -1, 0);
            }
        }
        else if (option == "Tyre")
        {
            if (!tyre_panel.activeSelf)
            {
               
                 customise_panel.transform.GetComponent<Animator>().enabled = true;
                print("open panel--------- > tyre_panel");
                Paint_btn.transform.GetChild(1).gameObject.SetActive(false);
                tyre_btn.transform.GetChild(1).gameObject.SetActive(true);
                PlayerPrefs.SetString("Custom_panel", option);
                customise_panel.GetComponent<Animator>().Play("Tyre_panel_open_Anim", -1, 0);
            }
        }

        print("open_which panel--------- > " + PlayerPrefs.GetString("Custom_panel"));
    }
    #endregion


    /// <summary>
    /// Fills the star panel for the stored LevelID: coin total, best time, 1-based level title, and
    /// finish-time thresholds built from timerList.
    /// </summary>
    public void Open_StarDiscription_panel()
    {
        total_coin_star_dis.text = PlayerPrefs.GetInt("TotalCoins",0).ToString();
        print("your_best_time" + PlayerPrefs.GetInt("LevelID")+" -------------------------------------------------- " + PlayerPrefs.GetString("Yore_Best_Time_" + PlayerPrefs.GetInt("LevelID")));
        // The best time is stored as an int; a missing key reads as 0 and is shown as 0 seconds.
        if (PlayerPrefs.GetInt("Yore_Best_Time_" + PlayerPrefs.GetInt("LevelID")) == 0)
        {
            star_Description_panel.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "Best Time : 0 Seconds";
            // LevelID counts from 0, so stored level 0 is titled "LEVEL 1".
            star_Description_panel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "LEVEL "+(PlayerPrefs.GetInt("LevelID")+1);
        }
        else
        {
            star_Description_panel.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "Best Time : " + PlayerPrefs.GetInt("Yore_Best_Time_" + PlayerPrefs.GetInt("LevelID")) + " Seconds";
            star_Description_panel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "LEVEL " + (PlayerPrefs.GetInt("LevelID") + 1);
        }

        // For level 0 the target is 50: child 2 reads "less 50", child 1 reads "between 50 to 80"
        // and child 0 reads "more 80".
        int two_star_time = timerList[PlayerPrefs.GetInt("LevelID")] + 30;
        star_Description_panel.transform.GetChild(1).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "Finish time less "+ timerList[PlayerPrefs.GetInt("LevelID")]+ " Seconds";
        star_Description_panel.transform.GetChild(1).GetChild(0).GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text = "Finish time between " + timerList[PlayerPrefs.GetInt("LevelID")] + " to " + two_star_time + " Seconds";
        star_Description_panel.transform.GetChild(1).GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = "Finish time more " + two_star_time + " Seconds";
        star_Description_panel.SetActive(true);

        print("stare of level"+PlayerPrefs.GetInt("LevelStr"+ PlayerPrefs.GetInt("LevelID"))+"-----"+ PlayerPrefs.GetInt("LevelID"));
        // LevelStr holds the earned stars, 0 to 3. Value n marks only row n-1, so 2 marks child 1;
        // 0 or a missing key clears all three marks.
        if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                if ((PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"))-1) == i)
                {
                    star_Description_panel.transform.GetChild(1).GetChild(0).GetChild(1).GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    star_Description_panel.transform.GetChild(1).GetChild(0).GetChild(1).GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                star_Description_panel.transform.GetChild(1).GetChild(0).GetChild(1).GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Syncs the settings panel with saved values: the chosen control scheme (default 1) among five
    /// is tinted cyan and scaled to 1.2, the rest white at 0.9. Sprite 0 means on and sprite 1
    /// means off.
    /// </summary>
    public void Set_Setting()
    {
        for (int i = 0; i < 5; i++)
        {
            if (PlayerPrefs.GetInt("ControlType", 1) == i)
            {
                Select_control.transform.GetChild(i).GetComponent<Image>().color = new Color32(0, 246, 255, 255);
                Select_control.transform.GetChild(i).localScale = new Vector3(1.2f, 1.2f, 1);
            }
            else
            {
                Select_control.transform.GetChild(i).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                Select_control.transform.GetChild(i).localScale = new Vector3(0.9f, 0.9f, 1);
            }
        }

        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            music_btn.sprite = sound_on_off_sprite[0];
        }
        else
        {
            music_btn.sprite = sound_on_off_sprite[1];
        }

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            sound_btn.sprite = sound_on_off_sprite[0];
        }
        else
        {
            sound_btn.sprite = sound_on_off_sprite[1];
        }
    }
    /// <summary>
    /// Resets all five control buttons, highlights button i and saves it as ControlType; i must be
    /// 0 to 4.
    /// </summary>
    public void Set_control(int i)
    {
        for (int j = 0; j < 5; j++)
        {
            Select_control.transform.GetChild(j).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Select_control.transform.GetChild(j).localScale = new Vector3(0.9f, 0.9f, 1);
        }
        Select_control.transform.GetChild(i).GetComponent<Image>().color = new Color32(0, 246, 255, 255);
        Select_control.transform.GetChild(i).localScale = new Vector3(1.2f, 1.2f, 1);
        PlayerPrefs.SetInt("ControlType", i);
    }

    /// <summary>
    /// Toggles Music between 0 (on) and 1 (off), starting or stopping the background track.
    /// </summary>
    public void music_on_off_btn_click()
    {
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            music_btn.sprite = sound_on_off_sprite[1];
            PlayerPrefs.SetInt("Music", 1);
            bg_sound.Stop();
        }
        else
        {
            music_btn.sprite = sound_on_off_sprite[0];
            PlayerPrefs.SetInt("Music", 0);
            bg_sound.Play();
        }
    }

    /// <summary>
    /// Toggles Sound between 0 (on) and 1 (off); other handlers read this key before playing
    /// effects.
    /// </summary>
    public void sound_on_off_btn_click()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            sound_btn.sprite = sound_on_off_sprite[1];
            PlayerPrefs.SetInt("Sound", 1);

        }
        else
        {
            sound_btn.sprite = sound_on_off_sprite[0];
            PlayerPrefs.SetInt("Sound", 0);
        }
    }



    /// <summary>
    /// Shows a loaded rewarded video at once after hiding the level canvas; otherwise opens the
    /// rewarded panel through the connection check.
    /// </summary>
    public void ClickOnGetCoin()
    {
        print("ClickOnGetCoin============>");
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            LevelCanvas.SetActive(false);
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
        else
        {
            StartCoroutine(checkInternetConnection());
        }
    }

    /// <summary>
    /// Opens the panel with the watch button scaled to zero, then requests a web page to check
    /// connectivity.
    /// </summary>
    IEnumerator checkInternetConnection()
    {
        print("checkInternetConnection============>");
        RewardedVideoAdsPanel.SetActive(true);
        RewardeVideoAvailableText.text = "No video ads available right now!\n";
        RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait.";
        WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

        WWW www = new WWW("https://www.google.com");
        yield return www;
        // A request error counts as offline: the panel shows a connection message and the close
        // button.
        if (www.error != null)
        {

            RewardedVideoAdsPanel_TOP_text.text = "FREE COIN";
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
            RewardeVideoAvailableText.text = "Check your internet connection and try again.\n";
            WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            RewardedVideoAdsPanel_close.SetActive(true);
        }
        else
        {
            RewardedVideoAdsPanel_close.SetActive(false);
            RewardedVideoAdsPanel_TOP_text.text = "FREE COIN";
            // Online with a rewarded ad ready, the watch button is restored to scale 1; with none
            // ready, WaitForVideo keeps polling.
            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag)
            {
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
                RewardeVideoAvailableText.text = "Watch full video to get 500 coin.\n";
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            }
            else
            {
                RewardeVideoAvailableText.text = "No video ads available right now!\n";
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                StartCoroutine(WaitForVideo());
            }
        }
    }

    /// <summary>
    /// Polls about every 1.5 s, asks for a new rewarded video on each pass and cycles one to three
    /// dots, stopping only when RewardedAds_flag turns true.
    /// </summary>
    IEnumerator WaitForVideo()
    {
        print("WaitForVideo============>");
        while (true)
        {
            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag)
            {
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
                RewardeVideoAvailableText.text = "Watch full video to get 500 coin.\n";
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                break;
            }
            if (!GoogleMobileAdsDemoScript.instance.RewardedAds_flag)
            {
                GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
            }

            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait.";
            yield return new WaitForSeconds(0.5f);
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait..";
            yield return new WaitForSeconds(0.5f);
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "please wait...";
            yield return new WaitForSeconds(0.5f);

        }
    }

    /// <summary>
    /// Hides the panel and shows the video after 0.3 s.
    /// </summary>
    public void WatchRewardedAds()
    {
        print("WatchRewardedAds============>");
        RewardedVideoAdsPanel.SetActive(false);
        StartCoroutine(waitforLoadVideo());
    }

    IEnumerator waitforLoadVideo()
    {
        print("waitforLoadVideo============>");
        yield return new WaitForSeconds(0.3f);
        GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
    }
    /*----------------------exit game----------------*/
    public void Rate_emoj(int index)
    {
        // The string forms of StopCoroutine stop only runs started by name, which is how both
        // coroutines are started below.
        StopCoroutine("Rate_emoj_1");
        StopCoroutine("emoji_text_anim");
        emoj_index = index;
        emoj = Exit_Panel.transform.GetChild(0).GetChild(emoj_index).gameObject;
        emoj_po = emoj.GetComponent<RectTransform>().anchoredPosition;

        // Faces 2 to 4 switch the thank-you object off and on, so it is enabled again from
        // inactive.
        if(index == 2 || index == 3 || index == 4)
        {
            Thnku.SetActive(false);
            Thnku.SetActive(true);
        }

        // On the first pick the emoji appears straight on the face; later picks slide it there
        // with Rate_emoj_1. Faces 5 and 6 open the store page.
        if (!Main_emoji.activeSelf)
        {
            Main_emoji.SetActive(true);
            Main_emoji.GetComponent<Image>().sprite = emoji_list[emoj_index- 2];
            Main_emoji.GetComponent<RectTransform>().anchoredPosition = emoj_po;
            if (emoj_index == 5 || emoj_index == 6)
            {
                Rate_App_1();
            }
        }
        else
        {
            Main_emoji.GetComponent<Image>().sprite = emoji_list[emoj_index - 2];
            StartCoroutine("Rate_emoj_1");
        }


        // Resets all five face labels to y = -32, grey, size 13, then styles the picked label
        // white at size 14 and slides it down.
        for (int i = 2; i < 7; i++)
        {
            Exit_Panel.transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -32);
            Exit_Panel.transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color = new Color32(178, 178, 178, 255);
            Exit_Panel.transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().fontSize = 13;
        }
        StartCoroutine("emoji_text_anim");
        emoj.transform.GetChild(0).GetComponent<Text>().fontSize = 14;
        emoj.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);

    }
    /// <summary>
    /// Moves the emoji up to 30 units per 0.01 s tick toward the face, then snaps it there; for
    /// example from x = -100 to 50 takes 5 ticks. Faces 5 and 6 then open the store page.
    /// </summary>
    IEnumerator Rate_emoj_1()
    {
        while (Main_emoji.GetComponent<RectTransform>().anchoredPosition.x != emoj_po.x)
        {
            yield return new WaitForSeconds(0.01f);
            Main_emoji.GetComponent<RectTransform>().anchoredPosition= Vector2.MoveTowards(Main_emoji.GetComponent<RectTransform>().anchoredPosition, emoj_po,30);
        }
        Main_emoji.GetComponent<RectTransform>().anchoredPosition = emoj_po;
        if (emoj_index == 5 || emoj_index == 6)
        { Rate_App_1(); }

    }

    /// <summary>
    /// Opens the store listing for this app's identifier.
    /// </summary>
    void Rate_App_1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    /// <summary>
    /// Moves the picked label down 2 units per tick until y is -40 or below; from the reset y of
    /// -32 that is 4 ticks.
    /// </summary>
    IEnumerator emoji_text_anim()
    {
        while(emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y> -40f)
        {
            yield return new WaitForSeconds(0.01f);
            emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition =new Vector2(0, emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y-2);
        }
    }
    public void exitGame() {

        Application.Quit();
    }

    /// <summary>
    /// Opens the publisher's store page.
    /// </summary>
    public void more_games()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Brisavio+Game+Studios");
    }

    /// <summary>
    /// Plays the click sound only while Sound is 0.
    /// </summary>
    public void btn_click_sound()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            btn_clk_cound.Play();
        }
    }

    /// <summary>
    /// Set by Rate_emoj and read by its two coroutines: face index, face position, and face object.
    /// </summary>
    int emoj_index;
    Vector2 emoj_po;
    GameObject emoj;
    /// <summary>
    /// Registered with OneSignal in Start; it does nothing when a notification is opened.
    /// </summary>
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

}
