using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Jobs 1 to 15 of shared/JOBS.md: the launch and the garage.</summary>
public class GarageTests
{
    [Fact]
    public void Launch_checks_firebase_then_opens_the_garage_after_four_seconds()
    {
        // The splash timer is checked on both sides of four seconds: at 3.9 s the scene is still
        // Splash, and after 0.12 s more (4.02 s in all) it is Garage.
        host = new Host(null, false, false);
        // Gift is set to 1 here so that its reset to 0 at launch can be seen.
        PlayerPrefs.SetInt("Gift", 1);
        Do("wait 3.9");
        Assert.Equal("Splash", Engine.scene_name);
        Do("wait 0.12");
        // The availability flag may be set asynchronously, so the test waits on it before
        // asserting.
        WaitFor(() => Pref("FireBase_Avail") == 1);
        Assert.Equal(1, Pref("FireBase_Avail"));
        Assert.Equal("Garage", Engine.scene_name);
        Assert.Equal(0, Pref("Gift"));
        Assert.Equal("Splash", PlayerPrefs.GetString("scene_name"));
    }

    [Fact]
    public void Garage_opens_with_the_saved_car_and_its_state()
    {
        Garage(() =>
        {
            PlayerPrefs.SetInt("CarID", 2);
            PlayerPrefs.SetInt("TotalCoins", 1234);
            PlayerPrefs.SetString("Custom_panel", "Tyre");
        });
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        // CarID 2 picks Car2, and its clone is the one object tagged Player.
        Assert.Equal("Car2(Clone)", car.name);
        Assert.Equal(Home.car_position.position.z, car.transform.position.z);
        Assert.True(Printed("ad: interstitial"));
        Assert.Equal("Garage", PlayerPrefs.GetString("scene_name"));
        // A value of 3 marks an owned item: car 0, tyre 0 and paint 0 are owned from the start.
        Assert.Equal(3, Pref("Car0"));
        Assert.Equal(3, Pref("4Tyre0"));
        Assert.Equal(3, Pref("4ColorPaint0"));
        Assert.Equal("1234", Text("totalCoin"));
        Assert.True(Get<Image>("speed_yellow").fillAmount >= 1 && Get<Image>("handling_red").fillAmount >= 1);
        // The stat bars are checked both by fill and by size and position: speed_yellow is 100
        // wide and handling_red sits at x 80.
        Assert.Equal(100, Get<RectTransform>("speed_yellow").sizeDelta.x);
        Assert.Equal(80, Get<RectTransform>("handling_red").anchoredPosition.x);
        Assert.True(Shown("Lock") && Shown("Buy"));
        // The saved Custom_panel value "Tyre" picks which tab is highlighted when the garage
        // opens.
        Assert.True(Shown("tyre_btnHighlight"));
        Assert.False(Shown("Paint_btnHighlight"));
        Assert.True(Home.bg_sound.isPlaying);
        // Paint slot 1 has its swatch red channel at 220 out of 255 and stays locked, while slot 0
        // is owned and unlocked.
        Assert.Equal(220 / 255f, Get<Image>("PaintSlot1Swatch").color.r);
        Assert.True(Shown("PaintSlot1Lock"));
        Assert.False(Shown("PaintSlot0Lock"));
        Assert.Equal("1600", Text("PaintSlot4PriceText"));
    }

    [Fact]
    public void Browsing_wraps_and_moves_the_saved_car_only_to_an_owned_one()
    {
        // Car 2 is marked owned, so cars 0 and 2 are owned while 1 and 3 are not.
        Garage(() => PlayerPrefs.SetInt("Car2", 3));
        // NextCar goes 1, 2, 3 and then wraps to 0.
        foreach (int id in new[] { 1, 2, 3, 0 })
        {
            Do("tap Homemanager.NextCar");
            // The old car is gone straight after the tap, and the new one only appears after about
            // half a second.
            Assert.Null(GameObject.FindGameObjectWithTag("Player"));
            Assert.Equal(id, Pref("MYCarID"));
            Do("wait 0.52");
            Assert.Equal("Car" + id + "(Clone)", GameObject.FindGameObjectWithTag("Player").name);
            // CarID only moves to an owned car: for car 1 it stays 0, for car 2 it becomes 2, for
            // car 3 it stays 2, and for car 0 it becomes 0.
            Assert.Equal(id == 1 ? 0 : id == 3 ? 2 : id, Pref("CarID"));
            Assert.Equal("" + Home.Values[id], Text("BuyPrice"));
        }
        // PrevCar from car 0 wraps back to 3 and counts down to 0, then wraps to 3 again.
        foreach (int id in new[] { 3, 2, 1, 0, 3 })
        {
            Do("tap Homemanager.PrevCar", "wait 0.52");
            Assert.Equal(id, Pref("MYCarID"));
        }
    }

    [Fact]
    public void The_car_on_show_lights_its_own_exhaust_flames_while_another_is_saved()
    {
        Garage(() =>
        {
            PlayerPrefs.SetInt("Car3", 3);
            PlayerPrefs.SetInt("CarID", 3);
            PlayerPrefs.SetInt("MYCarID", 3);
        });
        // One PrevCar from saved car 3 shows car 2, and the flames asserted are that shown car's,
        // even though car 3 stays saved.
        Do("tap Homemanager.PrevCar", "wait 0.6");
        Assert.Equal("Car2(Clone)", Car.gameObject.name);
        Assert.True(Car.Exhust_Fire_Flame.All(flame => flame.activeSelf));
    }

    [Fact]
    public void Buying_a_car_takes_two_taps()
    {
        Garage(() => PlayerPrefs.SetInt("TotalCoins", 6000));
        // The first Buy tap only changes the price text to "Buy Now" and buys nothing.
        Do("tap Homemanager.NextCar", "wait 0.6", "tap Homemanager.purchaseCar Buy", "wait 0.62");
        Assert.Equal("Buy Now", Text("BuyPrice"));
        Assert.Equal(0, Pref("Car1"));
        Do("tap Homemanager.purchaseCar Buy");
        Assert.Equal(3, Pref("Car1"));
        // With 6000 coins and car 1 at 5000, the second tap leaves 1000, saves car 1 and hides the
        // Lock and Buy marks.
        Assert.Equal(1000, Pref("TotalCoins"));
        Assert.Equal(1, Pref("CarID"));
        Assert.Equal("1000", Text("totalCoin"));
        Assert.False(Shown("Lock") || Shown("Buy"));
    }

    [Fact]
    public void The_price_check_buys_at_the_exact_price_and_shows_a_shortfall()
    {
        Garage(() => PlayerPrefs.SetInt("TotalCoins", 3200));
        // With 3200 coins and car 1 at 5000, the second tap opens the shop window and shows the
        // 1800 shortfall.
        Do("tap Homemanager.NextCar", "wait 0.6", "tap Homemanager.purchaseCar Buy", "wait 0.62", "tap Homemanager.purchaseCar Buy");
        Assert.True(Shown("shopWindow"));
        Assert.Equal("1800 .", Text("Shop_window_text"));
        Assert.Equal(0, Pref("Car1"));
        PlayerPrefs.SetInt("TotalCoins", 5000);
        // Leaving the shop puts the price back in the Buy text, and with exactly 5000 the purchase
        // goes through and leaves 0.
        Do("tap Homemanager.back_from_shop");
        Assert.Equal("5000", Text("BuyPrice"));
        Do("tap Homemanager.purchaseCar Buy", "wait 0.62", "tap Homemanager.purchaseCar Buy");
        Assert.Equal(3, Pref("Car1"));
        Assert.Equal(0, Pref("TotalCoins"));
    }

    [Fact]
    public void Tyres_are_confirmed_bought_and_applied()
    {
        Garage(() => PlayerPrefs.SetInt("TotalCoins", 2000));
        // Buy_Tyre on a tyre that is not owned opens its popup and charges nothing; buy_car_tire
        // does the charging.
        Do("tap Homemanager.Buy_Tyre 2");
        Assert.True(Shown("TyreSlot2Popup"));
        Assert.Equal(2000, Pref("TotalCoins"));
        Do("tap Homemanager.buy_car_tire 2");
        // Tyre 2 costs 1000, so 2000 becomes 1000; it is marked owned and selected for car 0, and
        // its texture is applied.
        Assert.Equal(1000, Pref("TotalCoins"));
        Assert.Equal(3, Pref("0Tyre2"));
        Assert.Equal(2, Pref("0TyreID"));
        Assert.False(Shown("TyreSlot2Lock") || Shown("TyreSlot2Price") || Shown("TyreSlot2Coin"));
        Assert.Same(Car.Tyre_texture[2], Car.tyre_maretial.mainTexture);
        // Tyre 4 costs more than the 1000 left, so the shop window shows the 1000 shortfall and no
        // popup opens.
        Do("tap Homemanager.Buy_Tyre 4");
        Assert.True(Shown("shopWindow"));
        Assert.Equal("1000 .", Text("Shop_window_text"));
        Assert.False(Shown("TyreSlot4Popup"));
        // Tapping owned tyre 0 applies it at once and closes the open tyre 2 popup.
        Do("tap Homemanager.Buy_Tyre 0");
        Assert.False(Shown("TyreSlot2Popup"));
        Assert.Same(Car.Tyre_texture[0], Car.tyre_maretial.mainTexture);
        Assert.Equal(0, Pref("0TyreID"));
    }

    [Fact]
    public void Paints_are_bought_and_go_to_the_paint_and_body_materials()
    {
        Garage(() => PlayerPrefs.SetInt("TotalCoins", 1000));
        Do("tap Homemanager.Buy_ColorPaint 2");
        Assert.True(Shown("PaintSlot2Popup"));
        Do("tap Homemanager.buy_car_paint_color 2");
        // Paint 2 costs 800, so 1000 becomes 200.
        Assert.Equal(200, Pref("TotalCoins"));
        Assert.Equal(3, Pref("0ColorPaint2"));
        Assert.False(Shown("PaintSlot2Lock"));
        Assert.Same(Car.ColorPaint_texture[2], Car.ColorPaint_maretial.mainTexture);
        // A bought paint goes both to the paint material and to the first body material.
        Assert.Same(Car.ColorPaint_texture[2], Car.car_material[0].mainTexture);
        // Selecting paint 3, which is not owned, leaves the body texture on paint 2.
        Do("tap Homemanager.Select_ColorPaint 3");
        Assert.Same(Car.ColorPaint_texture[2], Car.car_material[0].mainTexture);
    }

    [Fact]
    public void Customise_tabs_swap_the_panels_and_the_shown_tab_only_closes_the_popups()
    {
        Garage(() => PlayerPrefs.SetInt("TotalCoins", 5000));
        // Tapping the tab that is already shown closes the open popup and plays no panel
        // animation, so the animator state stays null.
        Do("tap Homemanager.Buy_ColorPaint 1", "tap Homemanager.Select_customise_menu Paint");
        Assert.False(Shown("PaintSlot1Popup"));
        Assert.Null(Get<Animator>("customise_panel").state);
        Do("tap Homemanager.Buy_Tyre 1", "tap Homemanager.Select_customise_menu Tyre");
        Assert.False(Shown("TyreSlot1Popup"));
        Assert.True(Shown("tyre_btnHighlight") && Shown("tyre_panel"));
        Assert.False(Shown("Paint_btnHighlight") || Shown("paint_panel"));
        // Switching tabs swaps the highlight and the panel and saves the new tab in Custom_panel.
        Assert.Equal("Tyre", PlayerPrefs.GetString("Custom_panel"));
        Do("tap Homemanager.Select_customise_menu Paint");
        Assert.True(Shown("Paint_btnHighlight") && Shown("paint_panel"));
        Assert.False(Shown("tyre_btnHighlight") || Shown("tyre_panel"));
        Assert.Equal("Paint", PlayerPrefs.GetString("Custom_panel"));
    }

    [Fact]
    public void Choosing_a_level_opens_an_unlocked_one_and_refuses_a_locked_one()
    {
        Garage(() =>
        {
            // LockLevelID1 at 0 unlocks the second level in the list; LockLevelID0 is expected to
            // be 0 too.
            PlayerPrefs.SetInt("LockLevelID1", 0);
            // LevelStr0 holds the stars of the first level, shown on the objects named Level1, so
            // 2 shows Level1Star2 but not Star3.
            PlayerPrefs.SetInt("LevelStr0", 2);
            PlayerPrefs.SetInt("SpawnPointNo", 1);
        });
        Do("tap Homemanager.SetTrue LevelCanvas", "tap Homemanager.SetTrue level_panel", "wait 0.04");
        Assert.Equal(0, Pref("LockLevelID0"));
        Assert.False(Shown("Level2Lock"));
        Assert.Equal(255, Get<Image>("Level2").color.r);
        Assert.True(Shown("Level3Lock"));
        Assert.True(Shown("Level1Star2"));
        Assert.False(Shown("Level1Star3") || Shown("Level2Star2"));
        // Level 2 is still locked, so a toast shows, and it is gone within 2.52 s.
        Do("tap Homemanager.SelectLevel 2");
        Assert.True(Shown("toast_msg"));
        Assert.Equal("Please, Complete Previous Level First.", Text("ToastText"));
        Do("wait 2.52");
        Assert.False(Shown("toast_msg"));
        // Unlocked level 1 shows the loader, saves LevelID 1 and loads the "tarrein" scene with
        // the car at z 0.
        Do("tap Homemanager.SelectLevel 1");
        Assert.True(Shown("loader_level_scn"));
        Assert.Equal(1, Pref("LevelID"));
        Do("wait 0.1");
        Assert.Equal("tarrein", Engine.scene_name);
        Assert.Equal(0, Car.transform.position.z);
    }

    [Fact]
    public void Level_marks_show_three_stars_or_the_unlock_all_row_and_later_levels_load_the_second_scene()
    {
        Garage(() =>
        {
            // Three stars on the fourth level show Level4Star3; with UnlockAllLevels, level 5,
            // which has no stars, shows its Star0 row instead.
            PlayerPrefs.SetInt("LevelStr3", 3);
            PlayerPrefs.SetInt("UnlockAllLevels", 1);
            PlayerPrefs.SetInt("LevelID", 6);
        });
        Do("tap Homemanager.SetTrue LevelCanvas", "tap Homemanager.SetTrue level_panel", "wait 0.04");
        Assert.True(Shown("Level4Star3"));
        Assert.False(Shown("Level4Star0"));
        Assert.True(Shown("Level5Star0"));
        // LevelID 6 falls among the later levels, so continuing loads "tarrein 1".
        Do("tap Homemanager.clickOnContinus", "wait 0.02");
        Assert.Equal("tarrein 1", Engine.scene_name);
    }

    [Fact]
    public void Star_panel_shows_the_stored_best_time_the_bands_and_the_stars_earned()
    {
        Garage(() =>
        {
            PlayerPrefs.SetInt("LevelID", 1);
            PlayerPrefs.SetInt("TotalCoins", 300);
            PlayerPrefs.SetInt("LevelStr1", 2);
        });
        Do("tap Homemanager.Open_StarDiscription_panel");
        // No Yore_Best_Time_1 is stored yet, so the best time reads 0.
        Assert.Equal("Best Time : 0 Seconds", Text("StarBestText"));
        PlayerPrefs.SetInt("Yore_Best_Time_1", 55);
        Do("tap Homemanager.Open_StarDiscription_panel");
        Assert.True(Shown("star_Description_panel"));
        Assert.Equal("300", Text("total_coin_star_dis"));
        // LevelID 1 is shown as LEVEL 2 because the label counts from one.
        Assert.Equal("LEVEL 2", Text("StarLevelText"));
        Assert.Equal("Best Time : 55 Seconds", Text("StarBestText"));
        Assert.Equal("Finish time less 60 Seconds", Text("StarRow2Text"));
        Assert.Equal("Finish time between 60 to 90 Seconds", Text("StarRow1Text"));
        Assert.Equal("Finish time more 90 Seconds", Text("StarRow0Text"));
        // The tick follows the stored stars (LevelStr1 at 2 ticks row 1, the 60 to 90 band) and
        // not the 55-second best time, which falls in the row 2 band.
        Assert.True(Shown("StarRow1Tick"));
        Assert.False(Shown("StarRow0Tick") || Shown("StarRow2Tick"));
    }

    [Fact]
    public void Settings_pick_a_control_and_toggle_music_and_sound()
    {
        Garage();
        Do("tap Homemanager.SetTrue setting_panel", "tap Homemanager.Set_Setting");
        // Control 1 is scaled to 1.2 as the current choice; picking 3 shrinks it to 0.9 and
        // enlarges control 3 to 1.2.
        Assert.Equal(1.2f, Find("Control1").transform.localScale.x);
        Do("tap Homemanager.Set_control 3");
        Assert.Equal(3, Pref("ControlType"));
        Assert.Equal(0.9f, Find("Control1").transform.localScale.x);
        Assert.Equal(1.2f, Find("Control3").transform.localScale.x);
        Assert.Equal(246 / 255f, Get<Image>("Control3").color.g);
        Do("tap Homemanager.music_on_off_btn_click", "tap Homemanager.sound_on_off_btn_click", "tap Homemanager.btn_click_sound");
        // Music and Sound at 1 mean off: both buttons show sound_off and neither source plays.
        Assert.Equal(1, Pref("Music"));
        Assert.Equal(1, Pref("Sound"));
        Assert.Equal("sound_off", Get<Image>("music_btn").sprite.name);
        Assert.Equal("sound_off", Get<Image>("sound_btn").sprite.name);
        Assert.False(Home.bg_sound.isPlaying || Home.btn_clk_cound.isPlaying);
        // Playing from the logo does not restart music while it is off.
        Do("tap Homemanager.click_on_play_in_logo");
        Assert.False(Home.bg_sound.isPlaying);
        // Tapping the toggles again turns both back on and both sources play.
        Do("tap Homemanager.music_on_off_btn_click", "tap Homemanager.sound_on_off_btn_click", "tap Homemanager.btn_click_sound");
        Assert.Equal("sound_on", Get<Image>("music_btn").sprite.name);
        Assert.True(Home.bg_sound.isPlaying && Home.btn_clk_cound.isPlaying);
    }

    [Fact]
    public void Escape_closes_panels_in_order_and_the_gift_shows_an_interstitial()
    {
        Garage();
        // Escape closes the settings panel first, even though the coin window was opened after it.
        Do("tap Homemanager.SetTrue setting_panel", "tap Homemanager.SetTrue coin_window_panel", "key Escape");
        Assert.False(Shown("setting_panel"));
        Assert.True(Shown("coin_window_panel"));
        Do("key Escape");
        Assert.False(Shown("coin_window_panel"));
        // With no panel open, Escape opens Exit_Panel, and the next Escape closes it.
        Do("key Escape");
        Assert.True(Shown("Exit_Panel"));
        Do("key Escape");
        Assert.False(Shown("Exit_Panel"));
        // While off_line_add is shown, Escape does not open Exit_Panel, and while loader_level_scn
        // is shown it leaves the settings panel open.
        Do("tap Homemanager.SetTrue off_line_add", "key Escape");
        Assert.False(Shown("Exit_Panel"));
        Do("tap Homemanager.SetTrue loader_level_scn", "tap Homemanager.SetTrue setting_panel", "key Escape");
        Assert.True(Shown("setting_panel"));

        Assert.True(Shown("Gift"));
        Do("tap Homemanager.clickonGift");
        // Two interstitials in all: one from opening the garage and one from the gift.
        Assert.Equal(2, output.ToString().Split("ad: interstitial").Length - 1);
        Assert.Equal("GiftIconDestroyAnim", Get<Animator>("Gift").state);
        // The gift plays its destroy animation first and is hidden after about half a second.
        Do("wait 0.52");
        Assert.False(Shown("Gift"));
    }

    [Fact]
    public void Removed_ads_keep_the_interstitial_and_the_gift_away()
    {
        // Ads at 1 means ads are removed: no interstitial on opening and no gift.
        Garage(() => PlayerPrefs.SetInt("Ads", 1));
        Assert.False(Printed("ad: interstitial"));
        Assert.False(Shown("Gift"));
    }

    [Fact]
    public void Free_coins_come_from_a_loaded_video()
    {
        Garage(() => PlayerPrefs.SetInt("TotalCoins", 100));
        // A loaded video pays 500, so 100 becomes 600.
        Do("tap Homemanager.ClickOnGetCoin");
        Assert.Equal(600, Pref("TotalCoins"));
        Assert.Equal("600", Text("totalCoin"));
    }

    [Fact]
    public void With_no_video_the_panel_checks_the_connection()
    {
        Garage(no_fill: true);
        // With no fill and no connection the panel asks the player to check the connection and
        // offers a close button.
        Do("tap Homemanager.ClickOnGetCoin", "wait 0.04");
        Assert.Equal("Check your internet connection and try again.\n", Text("RewardeVideoAvailableText"));
        Assert.True(Shown("RewardedVideoAdsPanel_close"));
        WWW.online = true;
        // Once online, the panel waits for a video: it hides the close button and shrinks the
        // watch button to scale 0.
        Do("tap Homemanager.ClickOnGetCoin", "wait 0.6");
        Assert.False(Shown("RewardedVideoAdsPanel_close"));
        Assert.Equal("please wait..", Text("RewardeVideoWaitText"));
        Assert.Equal(0, Get<RectTransform>("WatchRewardedAdsBtn").localScale.x);
        // The ad fills within the next 2.5 s, and the watch button comes back at scale 1.
        AdRequest.no_fill = false;
        Do("wait 2.5");
        Assert.Equal("Watch full video to get 500 coin.\n", Text("RewardeVideoAvailableText"));
        Assert.Equal(1, Get<RectTransform>("WatchRewardedAdsBtn").localScale.x);
        // Watching closes the panel and pays 500.
        Do("tap Homemanager.WatchRewardedAds", "wait 0.32");
        Assert.False(Shown("RewardedVideoAdsPanel"));
        Assert.Equal(500, Pref("TotalCoins"));
    }

    [Fact]
    public void Rating_thanks_or_opens_the_store_and_exit_quits()
    {
        Garage();
        // A rating of 3 only thanks the player, and the chosen emoji's label grows to font size
        // 14.
        Do("tap Homemanager.SetTrue Exit_Panel", "tap Homemanager.Rate_emoj 3");
        Assert.True(Shown("Thnku"));
        Assert.Equal("emoji3", Get<Image>("Main_emoji").sprite.name);
        Assert.Equal(-60, Get<RectTransform>("Main_emoji").anchoredPosition.x);
        Assert.Equal(14, Get<Text>("Emoji3Label").fontSize);
        // The main emoji moves 60 per step, from -60 at 3 to 120 at 6, and a rating of 6 opens the
        // store page.
        Do("tap Homemanager.Rate_emoj 6", "wait 0.2");
        Assert.Equal(120, Get<RectTransform>("Main_emoji").anchoredPosition.x);
        Assert.True(Printed("open https://play.google.com/store/apps/details?id=com.example.cargame"));
        Do("tap Homemanager.more_games");
        Assert.True(Printed("open https://play.google.com/store/apps/developer?id="));
        Do("tap Homemanager.exitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void House_ad_shows_a_game_and_play_now_opens_its_page()
    {
        Garage();
        Do("tap Homemanager.clickOnPlay");
        Assert.True(Shown("off_line_add"));
        Assert.Equal("house_ad_icon0", Get<Image>("adimage_app_icon").sprite.name);
        Assert.Equal("house_ad_banner0", Get<Image>("adImage_select_level").sprite.name);
        Do("tap Homemanager.Click_on_play_now");
        Assert.True(Printed("open https://play.google.com/store/apps/details?id=com.example.house_game_one"));
    }

    [Fact]
    public void Purchases_answer_unpaid_and_grant_only_when_paid()
    {
        Garage(() => PlayerPrefs.SetInt("TotalCoins", 10));
        Assert.Equal("com.monsterjeep.coin4000", Purchaser.product.definition.id);
        Assert.Equal("com.monsterjeep.unlockall_levels", Purchaser.unloackAll.definition.id);
        foreach (string buy in new[] { "BuyConsumable", "BuyConsumable1", "BuyConsumable2", "BuyConsumable3", "BuyConsumable4", "BuyNonConsumable", "BuyNonConsumable2" })
        {
            Do("tap Purchaser." + buy);
        }
        // Without a paid purchase no buy changes coins, Ads or UnlockAllLevels.
        Assert.Equal(10, Pref("TotalCoins"));
        Assert.Equal(0, Pref("Ads") + Pref("UnlockAllLevels"));
        UnityPurchasing.next_purchase_paid = true;
        Do("tap Purchaser.BuyConsumable2");
        // BuyConsumable2 pays 12000, so 10 becomes 12010.
        Assert.Equal(12010, Pref("TotalCoins"));
        UnityPurchasing.next_purchase_paid = true;
        Do("tap Purchaser.BuyNonConsumable");
        Assert.Equal(1, Pref("Ads"));
        UnityPurchasing.next_purchase_paid = true;
        Do("tap Purchaser.BuyNonConsumable2");
        Assert.Equal(1, Pref("UnlockAllLevels"));
        // Unlocking all levels sets LockLevelID9 to 0, and the tenth level on the list loses its
        // lock.
        Assert.Equal(0, PlayerPrefs.GetInt("LockLevelID9", 1));
        Assert.False(Find("Level10Lock").activeSelf);
    }
}
