/*
 * Drives whole levels through the Play helpers, then checks scene objects, PlayerPrefs, the timer
 * and the car after each scripted step. Each test first starts a host with Garage or Level. Script
 * lines such as enter, hit, tap, axis and wait go through Do, which also fails the test if the
 * engine logged any error. Finish is the shared ending: it collects stars, writes an exact time
 * into the timer and crosses the finish line, so scoring tests can predict stars and coins.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Jobs 16 to 23 of shared/JOBS.md: the levels.</summary>
public class LevelTests
{
    /// <summary>
    /// Shorthand for the player car's physics body, read fresh on each access because every test
    /// spawns a new car.
    /// </summary>
    static Rigidbody Body { get { return Car.GetComponent<Rigidbody>(); } }

    /// <summary>
    /// Plays out the end of a run with a known time and star count; call it only after Level has
    /// loaded a scene containing Star and finish.
    /// </summary>
    static void Finish(int seconds, int stars_collected)
    {
        for (int n = 0; n < stars_collected; n++)
        {
            // The 1.02 second wait outlasts the star's hide delay checked in
            // Touching_a_star_collects_it, so each pass collects a fresh star.
            Do("enter Star", "wait 1.02");
        }
        // Splits the seconds across the timer's two fields so the finish records exactly this
        // time, e.g. 80 becomes minutes 1 and seconds 20.
        TimerDown.Instance.minutes = seconds / 60;
        TimerDown.Instance.seconds = seconds % 60;
        Do("enter finish", "wait 2.02");
    }

    [Fact]
    public void Level_start_spawns_the_car_clears_the_flags_and_runs_the_clock()
    {
        Garage(() =>
        {
            // Car 1 and spawn point 1 are chosen, and every run flag is set to 1, so the
            // assertions below can show that starting a level resets them.
            PlayerPrefs.SetInt("CarID", 1);
            PlayerPrefs.SetInt("SpawnPointNo", 1);
            foreach (string flag in new[] { "levelcomplete", "time_stop", "gameStart", "Collected_coin", "car_crash_sound" })
            {
                PlayerPrefs.SetInt(flag, 1);
            }
        });
        Do("tap Homemanager.clickOnContinus", "wait 0.1");
        LevelLoad load = LevelLoad.instance;
        Assert.Equal("Car1(Clone)", GameObject.FindGameObjectWithTag("Player").name);
        // Spawn point 1 places the car at z 150, while a fresh run after finishing puts it at z 0,
        // as checked at the end of the scoring test.
        Assert.Equal(150, Car.transform.position.z);
        Assert.False(load.SpawnPoint[1].gameObject.activeSelf);
        Assert.NotNull(Find("MainCamera(Clone)"));
        Assert.Same(Car, InputSystem.instance.controller);
        Assert.Equal(0, Pref("levelcomplete") + Pref("time_stop") + Pref("gameStart") + Pref("Collected_coin") + Pref("car_crash_sound"));
        Assert.Equal(50, TimerDown.Instance.limit_seconds);
        Do("wait 1");
        Assert.Equal(0, TimerDown.Instance.seconds);
        Do("enter Start", "wait 1");
        // Time passes in frame steps, so one waited second is checked within a small band rather
        // than exactly.
        Assert.InRange(TimerDown.Instance.seconds, 0.98f, 1.02f);
        Do("tap PauseMan.Pause", "wait 1", "tap PauseMan.Pause");
        // The second wait happened while paused, so the reading must still be about one second.
        Assert.InRange(TimerDown.Instance.seconds, 0.98f, 1.02f);
        // Adding 59.5 seconds to about 1 second passes 60, so the seconds roll over into minutes
        // 1.
        Do("wait 59.5");
        Assert.Equal(1, TimerDown.Instance.minutes);
        Do("enter finish", "wait 1");
        // After the finish the clock must hold still, so a reading one second later must equal
        // this one.
        float at_finish = TimerDown.Instance.seconds;
        Do("wait 1");
        Assert.Equal(at_finish, TimerDown.Instance.seconds);
    }

    [Fact]
    public void Driving_caps_torque_and_steering_shifts_gears_and_sets_the_engine_sound()
    {
        Level(0);
        // currentGear is private, so it is read by reflection to check the gear changes made by
        // speed alone.
        FieldInfo gear = typeof(VehicleController2017).GetField("currentGear", BindingFlags.Instance | BindingFlags.NonPublic);
        // Moving this collider off its default spot shows that the wheel mesh is made to follow
        // the collider's world position.
        Car.Wheel_Colliders[1].transform.localPosition = new Vector3(1, 0, 1);
        Do("axis Vertical 1", "axis Horizontal 1", "wait 0.04");
        Assert.Equal(1500, Car.Wheel_Colliders[3].motorTorque);
        Assert.Equal(43, Car.Wheel_Colliders[0].steerAngle);
        Assert.Equal(Car.Wheel_Colliders[1].transform.position.x, Car.Wheel_Transforms[1].position.x);
        Assert.Equal(0.8f, Car.car_sound.volume);
        Assert.True(Car.car_sound.pitch > 1);
        // Jump acts as the handbrake here: reverse input halves the drive torque to -750 and puts
        // 3000 of brake on wheel 2.
        Do("axis Vertical -1", "axis Jump 1", "wait 0.04");
        Assert.Equal(-750, Car.Wheel_Colliders[0].motorTorque);
        Assert.Equal(3000, Car.Wheel_Colliders[2].brakeTorque);
        Assert.Equal(0.5f, Car.car_sound.volume);
        Assert.Equal(1, Car.car_sound.pitch);
        // Setting this flag stands in for holding the on-screen up arrow, which must restore full
        // forward torque once Jump is released.
        InputSystem.instance.up_arrow_flag = true;
        Do("axis Jump 0", "wait 0.04");
        Assert.Equal(1500, Car.Wheel_Colliders[0].motorTorque);
        Assert.Equal(0, Car.Wheel_Colliders[2].brakeTorque);

        // All three velocities share one divisor, so only the numerators 100, 40 and -40 differ;
        // the expected gears are 3, 1 and 0, and steering narrows at the higher speed.
        Body.velocity = new Vector3(0, 0, 100 / 2.2369363f);
        Do("wait 2");
        Assert.Equal(3, gear.GetValue(Car));
        Assert.InRange(Car.Wheel_Colliders[1].steerAngle, 8.59f, 8.61f);
        Body.velocity = new Vector3(0, 0, 40 / 2.2369363f);
        Do("wait 0.3");
        Assert.Equal(1, gear.GetValue(Car));
        Assert.InRange(Car.Wheel_Colliders[0].steerAngle, 21.49f, 21.51f);
        Body.velocity = new Vector3(0, 0, -40 / 2.2369363f);
        Do("wait 0.1");
        Assert.True(Car.reversing);
        Assert.Equal(0, gear.GetValue(Car));
    }

    [Fact]
    public void Obstacles_break_push_knock_over_and_drop_logs()
    {
        Level(0);
        Do("hit khaliBarrel");
        Assert.False(Get<BoxCollider>("khaliBarrel").enabled);
        Assert.Equal(30, Get<Rigidbody>("BarrelPiece2").mass);
        Do("hit hummer1");
        // The third argument is decimal precision, so the push sideways must equal 2 to three
        // decimal places.
        Assert.Equal(2, Body.velocity.x, 3);
        Do("hit hummer2");
        Assert.Equal(0, Body.velocity.x, 3);
        Do("hit Supports1");
        Assert.NotNull(Get<Rigidbody>("Supports1"));
        Assert.True(Car.car_crash.isPlaying);
        Assert.Equal(1, Pref("car_crash_sound"));
        Assert.Equal(3000, Car.Wheel_Colliders[3].brakeTorque);
        Car.car_crash.Stop();
        // With the crash sound stopped, two more support hits must not restart it, though the hit
        // support still becomes a physics body.
        Do("hit Supports6", "hit Supports4");
        Assert.False(Car.car_crash.isPlaying);
        Assert.NotNull(Get<Rigidbody>("Supports4"));
        Do("hit BarrelRight");
        Assert.Same(Car.transform, Find("explosionEffect(Clone)").transform.parent);
        Assert.Equal(4, Body.velocity.y, 3);
        Assert.Same(Car.car_meshs[0], Car.transform.GetChild(0).GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshFilter>().mesh);
        Assert.Same(Car.car_meshs[1], Car.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh);
        Assert.Equal(1, Car.ColorPaint_maretial.GetFloat("_Metallic"));
        Do("enter carjump");
        Assert.Equal(1, Pref("crashSound"));
        Do("hit carcrash");
        Assert.Equal(0, Pref("crashSound"));
        Do("enter SavePoint");
        Assert.Equal(1, Pref("SpawnPointNo"));
        Assert.False(LevelLoad.instance.SpawnPoint[1].gameObject.activeSelf);
        // The log gains its Rigidbody between 1.9 and 2.02 seconds after the car enters, so it is
        // still absent at the first check and present at the second.
        Do("enter LakdaNoPull", "wait 1.9");
        Assert.Null(Get<Rigidbody>("LakdaNoPull"));
        Do("wait 0.12");
        Assert.NotNull(Get<Rigidbody>("LakdaNoPull"));
        Do("enter LakdaPdvanoTag");
        // Expects one new log about every 8 seconds, with at most three in the scene: counts of 1,
        // 2, 3 and still 3.
        foreach (int logs in new[] { 1, 2, 3, 3 })
        {
            Assert.Equal(logs, Engine.SceneObjects().Count(go => go.name == "Wooden_lakda(Clone)"));
            Do("wait 8.02");
        }
    }

    [Fact]
    public void Touching_a_star_collects_it()
    {
        Level(0);
        Quaternion before = Find("Star0").transform.rotation;
        Do("wait 0.02");
        // Stars spin every frame, so their rotation must differ after one short wait.
        Assert.NotEqual(before.y, Find("Star0").transform.rotation.y);
        Do("enter Star");
        Assert.False(Shown("Star0Mesh"));
        Assert.Equal(2, Find("Star0").transform.childCount);
        Assert.Same(Find("Star0").transform, Find("StarCollect_partical(Clone)").transform.parent);
        Assert.True(InputSystem.instance.coin_collect_sound.isPlaying);
        Assert.Equal(1, Pref("Collected_coin"));
        Assert.Equal("1", Text("Collect_Coin"));
        Do("wait 1.02");
        Assert.False(Shown("Star0"));
    }

    [Fact]
    public void Finishing_scores_the_run_and_counts_coins_and_bonus_up()
    {
        Level(0);
        // Scoring also reports an analytics event, so the test polls for up to about two seconds
        // until that service is marked available.
        WaitFor(() => Pref("FireBase_Avail") == 1);
        // Passing a save point and the log trigger before finishing checks that the finish clears
        // SpawnPointNo back to 0.
        Do("enter Start", "enter SavePoint", "enter LakdaPdvanoTag", "wait 17");
        Finish(30, 5);
        Do("enter finish", "wait 2.02");
        Assert.Equal(0, Pref("LockLevelID1"));
        Assert.Equal(0, Pref("SpawnPointNo"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Body.constraints);
        // 30 seconds earns 3 stars and 1000 coins plus a 500 bonus, as the counted-up panel texts
        // after the 7 second wait show.
        Assert.Equal(30, Pref("Yore_Best_Time_0"));
        Assert.Equal(3, Pref("LevelStr0"));
        Assert.Equal(3, Pref("Total_Star"));
        Assert.Equal(1500, Pref("TotalCoins"));
        Assert.Equal(1, Pref("LevelID"));
        Assert.True(Printed("analytics event Level_1_Competed"));
        Assert.True(Shown("lavel_complete_panel"));
        Assert.Equal("Level 1 Completed", Text("lavel_complete_panelTitle"));
        Assert.Equal("Time  : 00:30", Text("lavel_complete_panelTime"));
        Assert.Equal("Star  :   3", Text("lavel_complete_panelStar"));
        Assert.Equal("house_ad_banner0", InputSystem.instance.level_comp_ad_img.sprite.name);
        Do("wait 7");
        Assert.Equal("1000", Text("lavel_complete_panelCoins"));
        Assert.Equal("500", Text("lavel_complete_panelBonus"));
        Assert.True(Get<Image>("lavel_complete_panelStar2").fillAmount >= 1);
        Assert.Equal(2000, Car.Wheel_Colliders[1].brakeTorque);
        Engine.LoadScene("Garage");
        Do("wait 0.1", "tap Homemanager.clickOnContinus", "wait 0.1");
        Assert.Equal(0, Car.transform.position.z);
    }

    [Fact]
    public void Stars_and_bonus_follow_the_time_bands_and_the_coin_share()
    {
        Level(0, () =>
        {
            PlayerPrefs.SetInt("LevelStr0", 3);
            PlayerPrefs.SetInt("Total_Star", 5);
        });
        // 51 seconds earns 2 stars, 700 coins and a 200 bonus; Total_Star goes from 5 to 4 because
        // the level's old 3 stars are replaced by 2.
        Finish(51, 4);
        Assert.Equal(2, Pref("LevelStr0"));
        Assert.Equal(4, Pref("Total_Star"));
        Assert.Equal(700 + 200, Pref("TotalCoins"));

        Level(0);
        // 80 seconds, written as 1 minute 20, falls into the lowest band: 1 star, 400 coins and a
        // 50 bonus.
        Finish(80, 3);
        Assert.Equal(1, Pref("LevelStr0"));
        Assert.Equal(400 + 50, Pref("TotalCoins"));
    }

    [Fact]
    public void The_last_level_shows_the_game_complete_panel()
    {
        // Level 9 is the tenth level; finishing it shows the game complete panel instead, and
        // LevelID stays 9 rather than advancing.
        Level(9);
        Finish(40, 0);
        Assert.True(Shown("game_complete_panel"));
        Assert.False(Shown("lavel_complete_panel") || Shown("top_panel_control") || Shown("mobileControlls"));
        Assert.Equal("Level 10 Completed", Text("game_complete_panelTitle"));
        Assert.Equal(9, Pref("LevelID"));
    }

    [Fact]
    public void Pause_stops_time_and_resumes_but_not_after_the_finish()
    {
        Level(0);
        Do("tap PauseMan.Pause");
        Assert.True(Shown("pause_panel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("house_ad_banner0", Get<Image>("pause_ad_img").sprite.name);
        Assert.Equal("sound_on", Get<Image>("PauseMusic").sprite.name);
        Assert.False(InputSystem.instance.bg_sound.isPlaying || Car.car_sound.isPlaying);
        Do("tap PauseMan.sound_on_off_btn_click");
        Assert.Equal(1, Pref("Music"));
        Assert.Equal("sound_off", Get<Image>("PauseMusic").sprite.name);
        Do("tap PauseMan.Pause");
        Assert.False(Shown("pause_panel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Car.car_sound.isPlaying);
        Assert.False(InputSystem.instance.bg_sound.isPlaying);
        // While star_discription is shown, the pause button must not pause, and after the finish
        // it must not pause either, so the time scale stays 1.
        Find("star_discription").SetActive(true);
        Do("tap PauseMan.Pause");
        Assert.Equal(1, Time.timeScale);
        Find("star_discription").SetActive(false);
        Do("enter finish", "tap PauseMan.Pause");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Spinner_turns_about_z_every_frame()
    {
        // The spinner lives in the garage, so no level needs to be loaded.
        Garage();
        Quaternion before = Find("Spinner").transform.localRotation;
        Do("wait 0.02");
        Quaternion after = Find("Spinner").transform.localRotation;
        Assert.NotEqual(before.z, after.z);
        Assert.Equal(0, after.x);
        Assert.Equal(0, after.y);
    }

    [Fact]
    public void Explosion_holder_is_the_last_started()
    {
        Level(0);
        // With several ExplosionGameover objects started, the static instance must be the one on
        // the object of that name.
        Assert.Same(Get<ExplosionGameover>("ExplosionGameover"), ExplosionGameover.instance);
    }
}
