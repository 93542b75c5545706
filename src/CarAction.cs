/*
 * Handles what happens when the car touches tagged trigger zones: a start zone sets a game-start
 * flag, a log zone starts a timed chain that drops three wooden logs, and the finish zone marks
 * the level complete and starts the scoring coroutine. Scoring waits two seconds, freezes the
 * player, turns driving time into one to three stars and a coin reward, adds a bonus from the
 * share of coins collected, sends per-level analytics and fills either the level or the game
 * completion panel with animated stars and counters. Most state lives in PlayerPrefs keys. One of
 * them is levelcomplete, which Update reads every frame to hold the wheel brakes. Another is
 * LevelID, which for levels before the last is advanced only after every read of the finished
 * level. The field i is shared by the log chain and the bonus counter, so each resets it before
 * use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

/// <summary>
/// Unity calls Start, Update and the trigger handler on this component; between calls it keeps its
/// state in the fields below and in PlayerPrefs.
/// </summary>
public class CarAction : MonoBehaviour
{
    /// <summary>
    /// Shared counter: log drop index in lakdaPdvaniMethod and bonus display value in count, reset
    /// to 0 by the start and log triggers and before the bonus count.
    /// </summary>
    int i;
    /// <summary>
    /// Whole-number percentage of the level's coins that were collected; integer division
    /// truncates, so 17 collected out of a par of 20 gives 1700 / 20 = 85, which falls in the 80 to
    /// 89 bonus band.
    /// </summary>
    int coin_percent;
    /// <summary>
    /// Seconds driven, built from whole minutes plus floored seconds: 2 minutes and 5.7 seconds
    /// gives 120 + 5 = 125.
    /// </summary>
    float total_Driving_time;
    // Int of score that will be added amount
    int get_coin;
    /// <summary>
    /// Bonus coins chosen from the coin percentage and the star count; when the percentage is under
    /// 50 no branch assigns it, so it keeps its earlier value, which is 0 on a fresh component.
    /// </summary>
    int bonus;
    /// <summary>
    /// Running value of the coin counter animation; it starts at 0 and is only ever increased here,
    /// so it carries over between completions on the same component.
    /// </summary>
    int j;
    // Int Array of coin score
    int[] LevelScores3 = { 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000 };
    /// <summary>
    /// Coins for a two-star result, indexed by LevelID; like the other two tables it has ten
    /// entries, so LevelID must be 0 to 9 for the lookups in levelComplete.
    /// </summary>
    int[] LevelScores2 = { 700, 700, 700, 700, 700, 700, 700, 700, 700, 700 };
    /// <summary>
    /// Coins for a one-star result, the fallback tier.
    /// </summary>
    int[] LevelScores1 = { 400, 400, 400, 400, 400, 400, 400, 400, 400, 400 };
    // Start is called before the first frame update
    void Start()
    {
        i = 0;
    }
    // Update is called once per frame
    void Update()
    {
        // While the finish flag is 1, the wheel brakes are reapplied every frame, which slows the
        // car during the two-second wait before levelComplete freezes its body; the key is read
        // with default 0, so a missing key leaves the wheels free.
        if (PlayerPrefs.GetInt("levelcomplete", 0) == 1)
        {
            // Indices 0 to 3 expect Wheel_Colliders to hold at least four wheels.
            VehicleController2017.instance.Wheel_Colliders[0].brakeTorque = 2000;
            VehicleController2017.instance.Wheel_Colliders[1].brakeTorque = 2000;
            VehicleController2017.instance.Wheel_Colliders[2].brakeTorque = 2000;
            VehicleController2017.instance.Wheel_Colliders[3].brakeTorque = 2000;
        }
    }

    // Checking collision from other gameobject
    void OnTriggerEnter(Collider other)
    {
        // levelcomplete is cleared when a level starts, so only the first touch of the finish counts.
        if (other.tag == "finish" && PlayerPrefs.GetInt("levelcomplete", 0) == 0)
        {
            // Setting the flag first makes the guard above false for any later contact, so the
            // scoring coroutine starts once per level.
            PlayerPrefs.SetInt("levelcomplete", 1);
            PlayerPrefs.SetInt("time_stop", 1);
            // Clears the lock of the next level: with LevelID 3 this writes 0 to the key
            // LockLevelID4.
            PlayerPrefs.SetInt("LockLevelID" + (PlayerPrefs.GetInt("LevelID", 0) + 1), 0);
            PlayerPrefs.SetInt("SpawnPointNo", 0);
            // Sound 0, which is also the default when the key is unset, means sound is on, so the
            // car sound plays.
            if (PlayerPrefs.GetInt("Sound", 0) == 0)
            {
                VehicleController2017.instance.car_sound.Play();
            }
            StartCoroutine(levelComplete());
        }

        // Resetting i here makes the log sequence start from the first drop point each time this
        // trigger is entered; a chain still waiting is stopped, so only the new one drops logs.
        if (other.tag == "LakdaPdvanoTag")
        {
            i = 0;
            // A name-based stop only finds coroutines started by name, which is why both this
            // handler and lakdaPdvaniMethod start the chain with the string form.
            StopCoroutine("lakdaPdvaniMethod");
            print("LakdaPdvanoTag ===================== ");
            StartCoroutine("lakdaPdvaniMethod");
        }

        // The start zone clears the shared counter and raises the gameStart flag in PlayerPrefs.
        if (other.tag == "Start")
        {
            i = 0;
            print("start time ===================== ");
            PlayerPrefs.SetInt("gameStart", 1);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
    }

    /// <summary>
    /// Scores the finished level. Its star and coin tiers, the bonus, the analytics and the panel
    /// labels all key off the still-current LevelID, so every one of those reads has to come before
    /// LevelID is advanced near the end.
    /// </summary>
    IEnumerator levelComplete()
    {
        // During this wait Update keeps the brakes on; after it, the player body is frozen in
        // place.
        yield return new WaitForSeconds(2);

        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        // Stars stored from an earlier run of this level, or 0 if none. They are read before the
        // new count overwrites them, so Total_Star can swap the old result for the new one. For
        // example, 2 old stars and a new 3 give Total_Star minus 2 plus 3, a net gain of 1.
        int allready_available_star = PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"));

        float lmt_time = TimerDown.Instance.limit_seconds;
        total_Driving_time = TimerDown.Instance.minutes * 60f + Mathf.FloorToInt(TimerDown.Instance.seconds);
        // Best time per level uses 999 as the default, so the first finish under 999 seconds is
        // stored; the value is truncated to whole seconds.
        if (PlayerPrefs.GetInt("Yore_Best_Time_" + PlayerPrefs.GetInt("LevelID"), 999) > total_Driving_time)
        {
            PlayerPrefs.SetInt("Yore_Best_Time_" + PlayerPrefs.GetInt("LevelID"), (int)total_Driving_time);
        }
        print("total_Driving_time================================== > " + PlayerPrefs.GetInt("Yore_Best_Time_" + PlayerPrefs.GetInt("LevelID")));
        print("total_Driving_time===================== > " + total_Driving_time);
        print("lmt_time================================== > " + lmt_time);
        // Star tiers: at or under the limit gives 3, less than 30 seconds over gives 2, anything
        // else gives 1. With a limit of 120, a time of 135 is 15 over and earns 2 stars, while 150
        // is 30 over and earns 1.
        if (lmt_time >= total_Driving_time)
        {
            print("con--> " + PlayerPrefs.GetInt("LevelID"));
            PlayerPrefs.SetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"), 3);
            if (allready_available_star > 0)
            {
                PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star", 0) - allready_available_star);
            }
            PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star") + 3);
            // Each tier adds its table entry for this level to TotalCoins and keeps the same
            // amount in get_coin for the panel's coin counter.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + LevelScores3[PlayerPrefs.GetInt("LevelID", 0)]);
            get_coin = LevelScores3[PlayerPrefs.GetInt("LevelID", 0)];
        }
        else if (total_Driving_time - lmt_time > 0 && total_Driving_time - lmt_time < 30)
        {
            PlayerPrefs.SetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"), 2);
            if (allready_available_star > 0)
            {
                PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star", 0) - allready_available_star);
            }
            get_coin = LevelScores2[PlayerPrefs.GetInt("LevelID", 0)];
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + LevelScores2[PlayerPrefs.GetInt("LevelID", 0)]);
            PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star") + 2);

        }
        else
        {
            PlayerPrefs.SetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"), 1);
            if (allready_available_star > 0)
            {
                PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star", 0) - allready_available_star);
            }
            get_coin = LevelScores1[PlayerPrefs.GetInt("LevelID", 0)];
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + LevelScores1[PlayerPrefs.GetInt("LevelID", 0)]);
            PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star") + 1);
        }

        VehicleController2017.instance.car_sound.Stop();

        // Score amount count 
        coin_percent = (PlayerPrefs.GetInt("Collected_coin", 0) * 100) / InputSystem.instance.coins_par_levels[PlayerPrefs.GetInt("LevelID", 0)];

        print("coin_percent------------ >%%%%%%%%%%%55  " + coin_percent);
        // Bonus bands step by 10 percent from 50 upward, and within a band the amount doubles with
        // each extra star: at 85 percent, 1, 2 and 3 stars give 100, 200 and 400. The star count
        // is read back from LevelStr, which the tier code above has just written. The percentage
        // divides by the level's entry in coins_par_levels, so that entry must be nonzero.
        if (coin_percent >= 90)
        {
            if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 1)
            {
                bonus = 125;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 2)
            {
                bonus = 250;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 3)
            {
                bonus = 500;
            }
        }
        else if (coin_percent >= 80)
        {
            if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 1)
            {
                bonus = 100;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 2)
            {
                bonus = 200;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 3)
            {
                bonus = 400;
            }
        }
        else if (coin_percent >= 70)
        {
            if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 1)
            {
                bonus = 75;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 2)
            {
                bonus = 150;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 3)
            {
                bonus = 300;
            }
        }
        else if (coin_percent >= 60)
        {
            if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 1)
            {
                bonus = 50;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 2)
            {
                bonus = 100;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 3)
            {
                bonus = 200;
            }
        }
        else if (coin_percent >= 50)
        {
            if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 1)
            {
                bonus = 25;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 2)
            {
                bonus = 50;
            }
            else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 3)
            {
                bonus = 100;
            }
        }

        // Firebase record (After complete each levels) 
        if (PlayerPrefs.GetInt("LevelID", 0) == 0)
        {
            // Analytics are sent only when FireBase_Avail is 1. The chain maps the 0-based LevelID
            // to 1-based level names, and LevelID still names the finished level because it is
            // advanced only later.
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_1_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level1", "Completed level 1");
                FirebaseAnalytics.LogEvent("Level_1_Competed", "Level1", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_1", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 1)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_2_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level2", "Completed level 2");
                FirebaseAnalytics.LogEvent("Level_2_Competed", "Level2", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_2", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 2)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_3_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level3", "Completed level 3");
                FirebaseAnalytics.LogEvent("Level_3_Competed", "Level3", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_3", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 3)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_4_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level4", "Completed level 4");
                FirebaseAnalytics.LogEvent("Level_4_Competed", "Level4", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_4", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 4)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_5_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level5", "Completed level 5");
                FirebaseAnalytics.LogEvent("Level_5_Competed", "Level5", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_5", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 5)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_6_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level6", "Completed level 6");
                FirebaseAnalytics.LogEvent("Level_6_Competed", "Level6", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_6", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 6)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_7_Competed ========= > all event done ");
                FirebaseAnalytics.SetUserProperty("Level7", "Completed level 7");
                FirebaseAnalytics.LogEvent("Level_7_Competed", "Level7", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_7", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 7)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_8_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level8", "Completed level 8");
                FirebaseAnalytics.LogEvent("Level_8_Competed", "Level8", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_8", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 8)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_9_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level9", "Completed level 9");
                FirebaseAnalytics.LogEvent("Level_9_Competed", "Level9", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_9", 1);
            }
        }
        else if (PlayerPrefs.GetInt("LevelID", 0) == 9)
        {
            if (PlayerPrefs.GetInt("FireBase_Avail", 0) == 1)
            {
                print("event pde che ======== Level_10_Competed ========= > all event done ");

                FirebaseAnalytics.SetUserProperty("Level10", "Completed level 10");
                FirebaseAnalytics.LogEvent("Level_10_Competed", "Level10", 1);
                FirebaseAnalytics.LogEvent("CompletedLevels", "Level_10", 1);
            }
        }

        // The bonus count starts from 0, whatever the log drops left in the shared counter.
        i = 0;
        // Level Success Panel active 
        if (PlayerPrefs.GetInt("LevelID", 0) < 9)
        {
            {
                // LevelID 0 to 8 fill the level panel, and LevelID 9 falls to the game-complete
                // branch. setStars checks the star count before its first yield, which runs inside
                // this StartCoroutine call, so it sees the finished level before LevelID is
                // advanced below.
                StartCoroutine(setStars(InputSystem.instance.lavel_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(7).gameObject));
                // Both panels are reached through the same fixed child path, so their hierarchies
                // must match it. Under the inner parent, child 0 shows the time, 1 the stars, 2
                // the coin counter and 3 the bonus, and child 7 holds the star images. The heading
                // shows the 1-based level number.
                InputSystem.instance.lavel_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "Level " + (PlayerPrefs.GetInt("LevelID") + 1) + " Completed";
                // Minutes and floored seconds are padded to two digits, so 2 minutes and 5.7
                // seconds shows 02:05.
                InputSystem.instance.lavel_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = "Time  : " + TimerDown.Instance.minutes.ToString("00") + ":" + Mathf.FloorToInt(TimerDown.Instance.seconds).ToString("00");
                InputSystem.instance.lavel_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(1).gameObject.GetComponent<Text>().text = "Star  :   " + PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")).ToString();
                StartCoroutine(count_score(InputSystem.instance.lavel_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(2).gameObject.GetComponent<Text>()));
                StartCoroutine(count(InputSystem.instance.lavel_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(3).gameObject.GetComponent<Text>()));
                print("bonus---------------- >? " + bonus.ToString());
                InputSystem.instance.lavel_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(3).gameObject.GetComponent<Text>().text = bonus.ToString();
                // Advancing LevelID here makes the next load start on the following level; the
                // last level keeps its ID in the else branch.
                PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID", 0) + 1);
                InputSystem.instance.lavel_complete_panel.SetActive(true);
                Show_ofline_ads_landscap.instance.ShowOfflineAds(InputSystem.instance.level_comp_ad_img);

            }
        }
        else
        {
            {
                // The final level hides the top panel and touch controls before showing the
                // game-complete panel.
                InputSystem.instance.top_panel_control.SetActive(false);
                InputSystem.instance.mobileControlls.SetActive(false);
                StartCoroutine(setStars(InputSystem.instance.game_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(7).gameObject));
                InputSystem.instance.game_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "Level " + (PlayerPrefs.GetInt("LevelID") + 1) + " Completed";
                InputSystem.instance.game_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = "Time  : " + TimerDown.Instance.minutes.ToString("00") + ":" + Mathf.FloorToInt(TimerDown.Instance.seconds).ToString("00");
                InputSystem.instance.game_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(1).gameObject.GetComponent<Text>().text = "Star  :   " + PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")).ToString();
                StartCoroutine(count_score(InputSystem.instance.game_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(2).gameObject.GetComponent<Text>()));
                StartCoroutine(count(InputSystem.instance.game_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(3).gameObject.GetComponent<Text>()));
                print("bonus---------------- >? " + bonus.ToString());
                InputSystem.instance.game_complete_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(3).gameObject.GetComponent<Text>().text = bonus.ToString();
                // Writes back the same LevelID, so the game stays on the last level.
                PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID", 0));
                InputSystem.instance.game_complete_panel.SetActive(true);
                Show_ofline_ads_landscap.instance.ShowOfflineAds(InputSystem.instance.game_comp_ad_img);
            }
        }

        // The bonus reaches TotalCoins only here, after the tier coins added above.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + bonus);
        InputSystem.instance.up_arrow_flag = false;
    }

    // Method to animmate score on scorepanel
    IEnumerator count(Text scorecount)
    {
        // Each call shows i, waits 0.05 seconds, adds 5 and starts a fresh copy of itself, ending
        // once i passes bonus. With bonus 200 it shows 0, 5 and so on up to 200, 41 values over
        // about two seconds; with bonus 0 it shows only 0. It relies on i having been reset to 0
        // just before it starts.
        if (i <= bonus)
        {
            scorecount.text = i.ToString();
            yield return new WaitForSeconds(0.05f);
            i = i + 5;
            StartCoroutine(count(scorecount));
        }
    }

    IEnumerator count_score(Text scorecount)
    {
        // Same stepping as count, but by 20 up to get_coin: 1000 shows 0 to 1000 in 51 steps, and
        // 700 shows 0 to 700 in 36. Since j is not reset, a second completion on the same
        // component starts from where the last counter stopped.
        if (j <= get_coin)
        {
            scorecount.text = j.ToString();
            yield return new WaitForSeconds(0.05f);
            j = j + 20;
            StartCoroutine(count_score(scorecount));
        }
    }

    // Method to animate stars on score panel
    IEnumerator setStars(GameObject obj)
    {
        print("kbdjkgnb   mbvdb  djkbgj nb snbfg jk -------> " + PlayerPrefs.GetInt("LevelStr" + (PlayerPrefs.GetInt("LevelID", 0) - 1)));
        // Fills the first one, two or three star images in order to match the level's stars. Each
        // grows by 0.05 after every wait of at least 0.01 seconds, so about 20 steps per star, and
        // an image already at full fill is skipped.
        if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 3)
        {
            while (obj.transform.GetChild(0).GetComponent<Image>().fillAmount < 1)
            {
                yield return new WaitForSeconds(0.01f);
                obj.transform.GetChild(0).GetComponent<Image>().fillAmount = obj.transform.GetChild(0).GetComponent<Image>().fillAmount + 0.05f;
            }
            while (obj.transform.GetChild(1).GetComponent<Image>().fillAmount < 1)
            {
                yield return new WaitForSeconds(0.01f);
                obj.transform.GetChild(1).GetComponent<Image>().fillAmount = obj.transform.GetChild(1).GetComponent<Image>().fillAmount + 0.05f;
            }
            while (obj.transform.GetChild(2).GetComponent<Image>().fillAmount < 1)
            {
                yield return new WaitForSeconds(0.01f);
                obj.transform.GetChild(2).GetComponent<Image>().fillAmount = obj.transform.GetChild(2).GetComponent<Image>().fillAmount + 0.05f;
            }

        }
        else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 2)
        {
            while (obj.transform.GetChild(0).GetComponent<Image>().fillAmount < 1)
            {
                yield return new WaitForSeconds(0.01f);
                obj.transform.GetChild(0).GetComponent<Image>().fillAmount = obj.transform.GetChild(0).GetComponent<Image>().fillAmount + 0.05f;
            }
            while (obj.transform.GetChild(1).GetComponent<Image>().fillAmount < 1)
            {
                yield return new WaitForSeconds(0.01f);
                obj.transform.GetChild(1).GetComponent<Image>().fillAmount = obj.transform.GetChild(1).GetComponent<Image>().fillAmount + 0.05f;
            }

        }
        else if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) == 1)
        {
            while (obj.transform.GetChild(0).GetComponent<Image>().fillAmount < 1)
            {
                yield return new WaitForSeconds(0.01f);
                obj.transform.GetChild(0).GetComponent<Image>().fillAmount = obj.transform.GetChild(0).GetComponent<Image>().fillAmount + 0.05f;
            }

        }
    }

    /// <summary>
    /// Drops one log per call: it copies the Wooden_lakda prefab, places it at one of three fixed
    /// points chosen by i, then increments i. After 8 seconds it restarts itself while i is 2 or
    /// less, so a chain begun with i at 0 drops three logs, at 0, 8 and 16 seconds.
    /// </summary>
    IEnumerator lakdaPdvaniMethod()
    {
        print("i===================== > " + i);
        GameObject obj = Instantiate(VehicleController2017.instance.Wooden_lakda);
        if (i == 0)
        {
            obj.transform.position = new Vector3(197, 35, 220);
            obj.GetComponent<Rigidbody>().mass = 45;
        }
        else if (i == 1)
        {
            obj.transform.position = new Vector3(197, 45, 234);
            obj.GetComponent<Rigidbody>().mass = 45;
        }
        else
        {
            // Any i from 2 upward uses the third point and a lighter mass.
            obj.transform.position = new Vector3(197, 53, 253);
            obj.GetComponent<Rigidbody>().mass = 40;
        }
        i++;
        yield return new WaitForSeconds(8);
        if (i <= 2)
        {
            // Restarted by name so the log trigger's StopCoroutine can end the chain during any of
            // its waits.
            StartCoroutine("lakdaPdvaniMethod");
        }
    }


}
