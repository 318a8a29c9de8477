/*
 * Drives the whole game through World's helpers, one test per feature. Fresh wipes PlayerPrefs and
 * static flags and reloads the Menu scene. Run feeds typed commands such as "wait", "tap", "key",
 * "down" and "up" and returns what the game printed, and Tap reports false when that text says the
 * button is missing or can't be tapped. Most tests start with "wait 3.5" so the menu intro has
 * finished before any tap, while race tests start from Race, which also waits out the countdown.
 * Assertions read live components, PlayerPrefs keys and static GameManager, SoundManager and
 * UIManager state, so tests must run one at a time, as World's assembly attribute sets.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>One test for each thing the game offers, played from the start.</summary>
public class JobTests
{
    [Fact]
    public void MainMenu_SlidesIn_UnlocksAfterIntro_AndPlaysMusic()
    {
        // Before any frame has run, the menu is in its starting pose: left strip at x -100, title
        // scaled to zero, background nearly black, and Play refused.
        Fresh();
        Menu menu = UI.Menu.GetComponent<Menu>();
        Assert.True(UI.Menu.activeSelf);
        Assert.All(new[] { UI.Setting, UI.Shop, UI.LevelSelection, UI.Upgrade, UI.Header, UI.Loading }, p => Assert.False(p.activeSelf));
        Assert.Equal(-100, menu.leftstrip.transform.position.x, 1);
        Assert.Equal(0, menu.title.transform.localScale.x, 2);
        Assert.True(menu.bg.GetComponent<Image>().color.r < 0.1f);
        Assert.False(Tap("Play"));

        // After the 3.5-second intro every piece has reached its resting value and source 0 plays
        // music0. Only then does Play respond.
        Run("wait 3.5");
        Assert.Equal(0, menu.leftstrip.transform.localPosition.x, 3);
        Assert.Equal(1, menu.title.transform.localScale.x, 3);
        Assert.Equal(1, menu.bg.GetComponent<Image>().color.r, 2);
        AudioSource music = SoundManager.obj.MUSICSOURCE[0];
        Assert.True(music.isPlaying);
        Assert.Equal("music0", music.clip.name);
        Assert.True(Tap("Play"));
    }

    [Fact]
    public void MenuNavigation_OpensLevelsSettingsAndShop()
    {
        Fresh();
        Run("wait 3.5");
        // Opening Settings from the menu sets the static Menu.isFromMenu flag. Each Back here must
        // land on the menu again, and Play swaps the menu for level selection.
        Assert.True(Tap("Settings"));
        Assert.True(UI.Setting.activeSelf);
        Assert.True(Menu.isFromMenu);
        Tap("Back");
        Assert.True(Tap("Shop"));
        Assert.True(UI.Shop.activeSelf);
        Tap("Back");
        Assert.True(UI.Menu.activeSelf);
        Assert.False(UI.Shop.activeSelf);
        Tap("Play");
        Assert.True(UI.LevelSelection.activeSelf);
        Assert.False(UI.Menu.activeSelf);
    }

    [Fact]
    public void LevelSelection_ShowsSavedLocks_OpensGarage_BackAndCoins()
    {
        Fresh();
        // Stored before "tap Play" so the level screen reads it when it opens. A 1 marks a locked
        // level, yet level 1 stays open despite its stored 1. Level 2 is open from its 0, and
        // level 3 stays locked and refuses taps.
        PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", new[] { 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
        Run("wait 3.5", "tap Play");
        var levels = UI.LevelSelection.GetComponent<SelectLevel>();
        // Level n is child n-1 of LRoot, and its "lock" image shows either UnlockImg or LockImg.
        Image Lock(int n) { return levels.LRoot.transform.GetChild(n - 1).FindChild("lock").GetComponent<Image>(); }
        Assert.Same(levels.UnlockImg, Lock(1).sprite);
        Assert.Same(levels.UnlockImg, Lock(2).sprite);
        Assert.Same(levels.LockImg, Lock(3).sprite);
        Assert.False(Tap("Level3"));

        // Coins opens the shop over the level screen and Back returns there. Tapping an open level
        // stores its number in GameManager.selectedlevel and opens the garage, and two Backs go
        // garage, then levels, then menu.
        Tap("Coins");
        Assert.True(UI.Shop.activeSelf);
        Tap("Back");
        Assert.True(UI.LevelSelection.activeSelf);
        Assert.True(Tap("Level2"));
        Assert.Equal(2, GameManager.selectedlevel);
        Assert.True(UI.Upgrade.activeSelf);
        Tap("Back");
        Tap("Back");
        Assert.True(UI.Menu.activeSelf);
    }

    [Fact]
    public void Garage_BuysAVehicle_AndSelectLoadsTheShuffledLevel()
    {
        Fresh();
        // A wiped save starts with 100 coins and the first vehicle available. Next shows vehicle 2
        // at a cost of 100, and it can't be selected until bought.
        Run("wait 3.5", "tap Play", "tap Level1");
        var garage = UI.Upgrade.GetComponent<Upgrade>();
        Assert.Equal("The Annihilator", garage.vehicleName.text);
        Assert.True(garage.availableTxtObj.activeSelf);
        Assert.Equal("100", garage.totalcoins.text);

        Tap("Next");
        Assert.Equal("The Barbarian", garage.vehicleName.text);
        Assert.Equal("100", garage.dispvehiclecost.text);
        Assert.False(Tap("Select"));
        // Buying spends exactly the 100 coins and marks index 1 of HILLDRIVEVEHUPG as owned. It
        // also refreshes every coin label in UI.allCoinsStatus, including those on hidden panels.
        Tap("Buy");
        Assert.Equal(0, GameManager.Coins);
        Assert.Equal(1, PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, 10)[1]);
        Assert.Equal("0", garage.totalcoins.text);
        Assert.All(UI.allCoinsStatus, c => Assert.Equal("0", c.GetComponent<Text>().text));

        // Select shows the loading panel first, and the scene switch follows a frame later. With
        // level 1 chosen the expected scene is LEVEL3, and selectedvehicle becomes 2, the 1-based
        // number of the vehicle shown.
        Tap("Select");
        Assert.True(UI.Loading.activeSelf);
        Run("wait 0.02");
        Assert.Equal("LEVEL3", SceneManager.GetActiveScene().name);
        Assert.Equal(2, GameManager.selectedvehicle);
    }

    [Fact]
    public void Shop_ShowsStoredPrices_DisablesOwned_AndAsksTheStore()
    {
        Fresh();
        // Prices come from PlayerPrefs under the product key, and with no stored price the label
        // reads "Buy". Storing the NoAdsDone flag as "true" makes the NoAds button untappable.
        PlayerPrefs.SetString("remove_ads", "$0.99");
        PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
        Run("wait 3.5", "tap Shop");
        var shop = UI.Shop.GetComponent<Shop>();
        Assert.Equal("$0.99", shop.priceTexts[0].text);
        Assert.Equal("Buy", shop.priceTexts[1].text);
        Assert.False(Tap("NoAds"));
        // With no store attached, the level unlock prints that it was not bought and leaves the
        // levels locked.
        Assert.Contains("unlock_all_levels not bought", Run("tap UnlockLevels"));
        Assert.False(SelectLevel.isUnlockAllLevels());
        Tap("Back");
        Assert.True(UI.Menu.activeSelf);
    }

    [Fact]
    public void Settings_TurnsMusicAndSoundOffAndOn_AndRefusesPromoCodes()
    {
        Fresh();
        Run("wait 3.5", "tap Settings");
        SoundManager sound = SoundManager.obj;
        Assert.NotNull(Obj("MusicOn"));
        Assert.Null(Obj("MusicOff"));

        // MusicOn mutes both music and sound at once. The first music source is muted, the second
        // disabled, and the effect sources likewise, and the button swaps for MusicOff.
        Tap("MusicOn");
        Assert.True(SoundManager.ismutemusic && SoundManager.ismutesound);
        Assert.True(sound.MUSICSOURCE[0].mute);
        Assert.False(sound.MUSICSOURCE[1].enabled);
        Assert.True(sound.SORUCE1.mute);
        Assert.False(sound.SOURCE4.enabled);
        Assert.NotNull(Obj("MusicOff"));

        // Stopping the music first means isPlaying afterwards proves that turning sound back on
        // restarts it, not just unmutes it. The promo code button then prints that the code is
        // invalid.
        sound.MUSICSOURCE[0].Stop();
        Tap("MusicOff");
        Assert.False(SoundManager.ismutemusic || SoundManager.ismutesound);
        Assert.True(sound.MUSICSOURCE[0].enabled && !sound.MUSICSOURCE[0].mute && sound.SOURCE4.enabled);
        Assert.True(sound.MUSICSOURCE[0].isPlaying);
        Assert.Contains("Promo Code Invalid..!", Run("tap PromoCode"));
        Tap("Back");
        Assert.True(UI.Menu.activeSelf);
    }

    [Fact]
    public void RaceStart_SpawnsTrucks_CountsDown_RunsTheClock_AndShowsHelp()
    {
        Fresh();
        // "wait 0.06" lets the race scene load and spawn both trucks. The player starts at x 0 on
        // layer 8 and the opponent on layer 9, and the camera follows the player's FrontWheel.
        // Menu music stops and help slide 0 shows.
        Run("wait 3.5", "tap Play", "tap Level1", "tap Select", "wait 0.06");
        TruckController player = TruckController.player;
        Assert.Equal(0, player.transform.position.x, 1);
        Assert.Equal(8, player.gameObject.layer);
        Assert.Equal(9, Opponent().gameObject.layer);
        Assert.Same(player.transform.FindChild("FrontWheel"), CamFollower.obj.fw);
        Assert.False(SoundManager.obj.MUSICSOURCE[0].isPlaying);
        HelpHandler help = UI.helpsPanel.GetComponent<HelpHandler>();
        Assert.True(help.helpSlides[0].gameObject.activeInHierarchy);
        Assert.Equal("Brake", help.helpSlides[1].GetComponent<Text>().text);

        // The counter shows 03, 02 and then 01, one second apart.
        foreach (string count in new[] { "03", "02", "01" })
        {
            Run("wait 1");
            Assert.Equal(count, Text("Counter"));
        }
        // Half a second later help slide 0 has been detached from its parent. Throttle held
        // through the next 0.4 s still doesn't move the truck, because the countdown is not over.
        Run("wait 0.5");
        Assert.Null(help.helpSlides[0].parent);
        float x = player.transform.position.x;
        Run("key Vertical 1", "wait 0.4");
        Assert.Equal(x, player.transform.position.x, 3);
        // Once the counter is gone the clock reads one second and counts on. The help switches to
        // the "Brake" slide, the held throttle now moves the truck, and Skip hides every slide.
        Run("wait 0.6");
        Assert.Null(Obj("Counter"));
        Assert.Equal("00:00:01", Text("Time"));
        Assert.True(help.helpSlides[1].gameObject.activeInHierarchy);
        Run("wait 1");
        Assert.Equal("00:00:02", Text("Time"));
        Assert.True(player.transform.position.x > x);
        Run("key Vertical 0");
        Assert.True(Tap("Skip"));
        Assert.All(help.helpSlides, s => Assert.False(s.gameObject.activeInHierarchy));
    }

    [Fact]
    public void Driving_PushesTheTruck_BurnsFuel_ShowsFireAndPitch_AndBrakeReverses()
    {
        Race();
        TruckController player = TruckController.player;
        Transform cam = CamFollower.obj.transform;
        float x = player.transform.position.x, offset = cam.position.x - x;
        // Two seconds of held Accelerate move the truck more than 5 units and burn fuel. The bar's
        // fill is fuel/100 and its red channel is 1 minus the fill, so at 80 fuel it fills 0.8
        // with red 0.2. Exhaust fire shows, engine pitch passes 0.3, and the camera keeps its
        // starting x offset.
        Run("down Accelerate", "wait 2");
        Assert.True(player.transform.position.x > x + 5);
        Image bar = Obj("FuelBar").GetComponent<Image>();
        Assert.Equal(Fuel(player) / 100, bar.fillAmount, 4);
        Assert.True(bar.fillAmount < 1);
        Assert.Equal(1 - bar.fillAmount, bar.color.r, 4);
        Assert.True(player.fireEff1.gameObject.activeSelf);
        Assert.True(player.accelAudio.pitch > 0.3f);
        Assert.Equal(offset, cam.position.x - player.transform.position.x, 2);

        float fuel = Fuel(player);
        // Three seconds of Brake drive the truck backwards, still burning more than 5 fuel, and
        // the fire goes out.
        Run("up Accelerate", "down Brake", "wait 3", "up Brake");
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.True(Fuel(player) < fuel - 5);
        Assert.False(player.fireEff1.gameObject.activeSelf);
    }

    [Fact]
    public void Opponent_DrivesAlongThePathUpToMaxSpeed()
    {
        Race();
        TruckController opponent = Opponent();
        // After 3 s the opponent is past x 15 and moving at exactly its MaxSpeed.
        Run("wait 3");
        Assert.True(opponent.transform.position.x > 15);
        Assert.Equal(opponent.MaxSpeed, opponent.GetComponent<Rigidbody2D>().velocity.x, 2);
    }

    [Fact]
    public void Pickups_CoinsPayTenEach_FuelCanRefills_AndBothDisappear()
    {
        Race();
        TruckController player = TruckController.player;
        GameObject can = Obj("FuelCan");
        // Driving until the fuel can vanishes also collects the coins before it. Fuel is back to
        // 100, coins go from 100 to 130 on every label, and no Coin object is left. Until fails
        // the test if the can is still active after 10 s.
        Run("down Accelerate");
        Until(() => !can.activeSelf, 10);
        Run("up Accelerate");
        Assert.Equal(100, Fuel(player), 3);
        Assert.Equal(130, GameManager.Coins);
        Assert.All(UI.allCoinsStatus, c => Assert.Equal("130", c.GetComponent<Text>().text));
        Assert.Null(Obj("Coin"));
    }

    [Fact]
    public void Finish_PlayerFirst_StopsBothTrucks_AndOpensLevelComplete()
    {
        Race();
        // Finishing first stops both trucks within 0.1 s and leaves OpponentFinished false. The
        // level-complete page opens only after a further two-second delay.
        Run("down Accelerate");
        Until(() => GameManager.PlayerFinished, 20);
        Run("up Accelerate", "wait 0.1");
        Assert.False(GameManager.OpponentFinished);
        Assert.Equal(0, TruckController.player.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(0, Opponent().GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.False(UI.LevelComplete.activeSelf);
        Run("wait 2");
        Assert.True(UI.LevelComplete.activeSelf);
    }

    [Fact]
    public void CrashAndResume_HeadHitExplodes_CrashPage_ResumeRespawnsAndClockGoesOn()
    {
        Race();
        TruckController player = TruckController.player;
        // Holding Brake flips the truck onto its head, and the hit destroys it and sets
        // TruckController.player to null. The test keeps its own reference to the wreck to inspect
        // its parts.
        Run("down Brake");
        Until(() => TruckController.player == null, 10);
        Run("up Brake");
        // Within 0.2 s the back wheel is detached, and the camera stays where it stopped. The
        // crash page appears between 1.8 and 2.0 s after the hit.
        Transform wheel = player.transform.FindChild("BackWheel").FindChild("wheel");
        Run("wait 0.2");
        Assert.Null(wheel.parent);
        Vector3 cam = CamFollower.obj.transform.position;
        Run("wait 1.6");
        Assert.False(UI.Crash.activeSelf);
        Assert.Equal(cam.x, CamFollower.obj.transform.position.x, 3);
        Run("wait 0.2");
        Assert.True(UI.Crash.activeSelf);

        // Resume closes the page and within 0.5 s spawns a new truck 15 units left of and 10 above
        // the wreck, followed by its front wheel. The race clock carries on: three seconds waited
        // add three to it.
        Vector3 at = player.transform.position;
        Tap("Resume");
        Assert.False(UI.Crash.activeSelf);
        Run("wait 0.5");
        Assert.NotSame(player, TruckController.player);
        Vector3 spawned = TruckController.player.transform.position;
        Assert.Equal(at.x - 15, spawned.x, 1);
        Assert.Equal(at.y + 10, spawned.y, 0);
        Assert.Same(TruckController.player.transform.FindChild("FrontWheel"), CamFollower.obj.fw);
        int clock = Seconds(Text("Time"));
        Run("wait 3");
        Assert.Equal(clock + 3, Seconds(Text("Time")));
    }

    [Fact]
    public void LevelComplete_PaysTheReward_UnlocksTheNextLevel_AndReplayReturnsToLevels()
    {
        // Race(2) unlocks all levels, so the lock array is rewritten to leave level 3 locked
        // before the page opens. The page pays a reward of 200 (100 + 200 = 300), sets level 3's
        // entry to 0 and plays music3.
        Race(2);
        PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", new[] { 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
        UI.ShowComplete();
        Assert.Equal("LEVEL 2", Obj("levelno").GetComponent<Text>().text);
        Assert.Equal(": 00:00:01", Obj("timetxt").GetComponent<Text>().text);
        Assert.Equal(": 200", Obj("rewardtxt").GetComponent<Text>().text);
        Assert.Equal(300, GameManager.Coins);
        Assert.Equal("300", UI.LevelComplete.GetComponent<LevelComplete>().coinTxt.text);
        Assert.Equal(0, PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, 15)[2]);
        Assert.Equal("music3", SoundManager.obj.MUSICSOURCE[0].clip.name);

        // Next reloads the Menu scene and opens it straight onto level selection.
        Tap("Next");
        Run("wait 0.04");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(UI.LevelSelection.activeSelf);
        Assert.False(UI.Menu.activeSelf);
    }

    [Fact]
    public void Fail_ShowsLevelAndReason_VideoPays_ReplayAndHomeReturnToTheMenu()
    {
        Race();
        // The fail page shows the current level and whatever reason is stored in Fail.failreason.
        // WatchVideo pays 50 (100 to 150), Replay returns to level selection in the Menu scene,
        // and Home returns to the menu itself.
        Fail.failreason = "Opponent won!";
        UI.ShowFail();
        Assert.Equal("LEVEL 1", Text("LevelNo"));
        Assert.Equal("Opponent won!", Text("Reason"));
        Tap("WatchVideo");
        Assert.Equal(150, GameManager.Coins);
        Tap("Replay");
        Run("wait 0.04");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(UI.LevelSelection.activeSelf);

        Race();
        UI.ShowFail();
        Tap("Home");
        Run("wait 0.04");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(UI.Menu.activeSelf);
    }

    [Fact]
    public void Pause_StopsTime_ContinueRestores_ReplayAndHomeLoad()
    {
        Race();
        string clock = Text("Time");
        // Pause sets timeScale to 0, so the clock text doesn't change over two seconds of frames,
        // and Continue sets it back to 1.
        Tap("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(UI.Pause.activeSelf);
        Run("wait 2");
        Assert.Equal(clock, Text("Time"));
        Tap("Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.False(UI.Pause.activeSelf);

        GameManager race = GameManager.obj;
        // Replay from pause reloads LEVEL3 with a new GameManager, and Home loads Menu. Both must
        // leave timeScale at 1, or the next scene would stay frozen.
        Tap("Pause");
        Tap("Replay");
        Run("wait 0.04");
        Assert.Equal("LEVEL3", SceneManager.GetActiveScene().name);
        Assert.NotSame(race, GameManager.obj);
        Assert.Equal(1, Time.timeScale);
        Tap("Pause");
        Tap("Home");
        Run("wait 0.04");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Coins_StartAtOneHundred_RefreshEveryLabel_AndHeaderVideoPays()
    {
        // AddCoins updates all six labels in allCoinsStatus. The header's FreeCoins video then
        // pays 50 (125 to 175), after which its button is gone.
        Race();
        Assert.Equal(100, GameManager.Coins);
        GameManager.AddCoins(25);
        Assert.Equal(6, UI.allCoinsStatus.Length);
        Assert.All(UI.allCoinsStatus, c => Assert.Equal("125", c.GetComponent<Text>().text));
        Tap("FreeCoins");
        Assert.Equal(175, GameManager.Coins);
        Assert.Equal("175", Text("Coins"));
        Assert.Null(Obj("FreeCoins"));
    }

    [Fact]
    public void StoreAndAdCallbacks_UnlockPurchases_PayVideos_AndPromoCodes()
    {
        Fresh();
        // skus[0] removes ads and sets no4Popups, skus[1] unlocks only the levels, skus[2] the
        // vehicles, and skus[4] gives unlimited resumes.
        string[] skus = GirlGameConfigs.mee.skus;
        Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = skus[0] });
        Assert.Equal("true", PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone));
        Assert.True(GirlGameConfigs.no4Popups);
        Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = skus[1] });
        Assert.True(SelectLevel.isUnlockAllLevels());
        Assert.False(Upgrade.isUnlockAllVehicles());
        Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = skus[2] });
        Assert.True(Upgrade.isUnlockAllVehicles());
        Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = skus[4] });
        Assert.True(PlayerPrefsX.GetBool("unlimitedResumes"));

        // The reward kind chosen before the video sets the pay. videoRewardCoins adds 50 and shows
        // WatchVideoPop, videoRewardCoinsDouble adds 100 and closes it, so coins go 100, 150, 250.
        // Passing false prints "Not rewarded".
        GirlGameConfigs.currentRewardDetrails = GTARewardType.videoRewardCoins;
        Callbacks.VideoWatchedCallBacks();
        Assert.Equal(150, GameManager.Coins);
        Assert.NotNull(Obj("WatchVideoPop"));
        GirlGameConfigs.currentRewardDetrails = GTARewardType.videoRewardCoinsDouble;
        Callbacks.VideoWatchedCallBacks();
        Assert.Equal(250, GameManager.Coins);
        Assert.Null(Obj("WatchVideoPop"));
        Assert.Contains("Not rewarded", Said(() => Callbacks.VideoWatchedCallBacks(false)));

        // A first "yes" promo answer pays 5000 (250 to 5250), and a second is refused as already
        // used. AddCoinsCallBack adds its argument, and isPlayer_In_Ingame is false on the menu.
        Assert.Contains("Successfully Promo Code activated", Said(() => Callbacks.onPromoCodeCallBack("yes")));
        Assert.Contains("already used", Said(() => Callbacks.onPromoCodeCallBack("yes")));
        Assert.Equal(5250, GameManager.Coins);
        Callbacks.AddCoinsCallBack(7);
        Assert.Equal(5257, GameManager.Coins);
        Assert.False(CallBAcksVideoInapps.isPlayer_In_Ingame());
    }

    [Fact]
    public void Sound_PlaysMusicAndEffectsOnTheirSources_UnlessMuted()
    {
        // Fresh leaves music1 playing on the second music source. PlayBgM(true, 0, 4) puts music4
        // looping on source 0, and PlaySource3Clip(1, 0) plays effect1 on SOURCE3.
        Fresh();
        SoundManager sound = SoundManager.obj;
        Assert.Equal("music1", sound.MUSICSOURCE[1].clip.name);
        Assert.True(sound.MUSICSOURCE[1].isPlaying);
        sound.PlayBgM(true, 0, 4);
        Assert.Equal("music4", sound.MUSICSOURCE[0].clip.name);
        Assert.True(sound.MUSICSOURCE[0].loop && sound.MUSICSOURCE[0].isPlaying);
        sound.PlaySource3Clip(1, 0);
        Assert.Equal("effect1", sound.SOURCE3.clip.name);
        Assert.True(sound.SOURCE3.isPlaying);

        // Each source is stopped before the call made after disabling, so a false isPlaying shows
        // the call refused to start it. PlayBgM with music disabled also leaves the previous clip
        // in place.
        sound.DisableSounds();
        sound.SOURCE3.Stop();
        sound.PlaySource3Clip(0, 0);
        Assert.False(sound.SOURCE3.isPlaying);
        sound.DisableMusic();
        sound.MUSICSOURCE[0].Stop();
        sound.PlayBgM(true, 0, 2);
        Assert.False(sound.MUSICSOURCE[0].isPlaying);
        Assert.Equal("music4", sound.MUSICSOURCE[0].clip.name);
    }

    [Fact]
    public void LevelProps_BoxBursts_CrateWakes_PlatformSignAndWindmillMove()
    {
        Fresh();
        SoundManager services = SoundManager.obj;
        // The SoundManager object survives the scene change as the same instance.
        Run("wait 3.5", "tap Play", "tap Level1", "tap Select", "wait 0.04");
        Assert.Same(services, SoundManager.obj);
        GameObject box = Obj("Box");
        Rigidbody2D crate = Obj("Crate").GetComponent<Rigidbody2D>();
        Transform platform = Obj("PlatformBody").transform, sign = Obj("Sign").transform, windmill = Obj("Windmill").transform;
        Assert.Equal(RigidbodyType2D.Kinematic, crate.bodyType);
        // The platform moves 5 units per second (120 to 125), and the windmill turns 250 degrees
        // per second, compared modulo 360.
        Assert.Equal(120, platform.position.x, 0);
        float z = windmill.eulerAngles.z;
        Run("wait 1");
        Assert.Equal(125, platform.position.x, 0);
        Assert.Equal((z + 50 * 5) % 360, windmill.eulerAngles.z, 1);
        // The box is still visible 2.5 s in, hides and stops colliding by 4 s, and is destroyed by
        // 6 s. The crate turns from kinematic to dynamic by 9 s.
        Run("wait 1.5");
        Assert.True(box.GetComponent<MeshRenderer>().enabled);
        Run("wait 1.5");
        Assert.False(box.GetComponent<MeshRenderer>().enabled);
        Assert.False(box.GetComponent<BoxCollider2D>().enabled);
        Run("wait 2");
        Assert.Null(Obj("Box"));
        Run("wait 3");
        Assert.Equal(RigidbodyType2D.Dynamic, crate.bodyType);

        // The sign keeps moving while timeScale is 0. Sampled every 0.02 s for 2.1 s, its farthest
        // x must reach about 133 and not pass 133.01.
        Tap("Pause");
        float x = sign.localPosition.x, far = x;
        Run("wait 0.5");
        Assert.NotEqual(x, sign.localPosition.x);
        for (int i = 0; i < 105; i++) { Run("wait 0.02"); far = System.Math.Max(far, sign.localPosition.x); }
        Assert.InRange(far, 132.9f, 133.01f);
        Tap("Continue");
    }
}
