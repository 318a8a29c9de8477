/*
 * Covers the branches behind the feature tests: lock rules in PlayerPrefs arrays, the unit-test
 * report counters, garage limits and refusals, and shop button states. It also covers lean, fuel
 * and opponent physics, finishing order, and the crash and resume paths. Tests reset through
 * World.Fresh or Race, or call PlayerPrefs.DeleteAll when they touch only the static lock checks.
 */
using System.Linq;
using PlayFab.UUnit;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void LevelLocks_FirstLevelAlwaysOpen_AStoredOneIsLocked()
    {
        // With nothing stored, the levels are not all unlocked. After UnlockLevel(3) this
        // assertion expects 0 at indexes 0 and 2, while index 1 keeps the default 1.
        PlayerPrefs.DeleteAll();
        Assert.False(SelectLevel.isUnlockAllLevels());
        SelectLevel.UnlockLevel(3);
        Assert.Equal(new[] { 0, 1, 0 }, PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, 15).Take(3));
        SelectLevel.UnlockAllLevels();
        Assert.True(SelectLevel.isUnlockAllLevels());
        // Only an entry of exactly 1 counts as locked. {0, 2, 0, 1} fails on its last entry, while
        // {0, 2, 0} passes with the 2 treated as open.
        PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", new[] { 0, 2, 0, 1 });
        Assert.False(SelectLevel.isUnlockAllLevels());
        PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", new[] { 0, 2, 0 });
        Assert.True(SelectLevel.isUnlockAllLevels());
    }

    [Fact]
    public void VehicleLocks_AllUnlockedOnlyWhenNoneIsZero()
    {
        // A vehicle entry of 0 is unowned. Either one 0 among ten entries or no stored array makes
        // isUnlockAllVehicles false.
        PlayerPrefs.DeleteAll();
        Assert.False(Upgrade.isUnlockAllVehicles());
        PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 0 });
        Assert.False(Upgrade.isUnlockAllVehicles());
        PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", Enumerable.Repeat(1, 10).ToArray());
        Assert.True(Upgrade.isUnlockAllVehicles());
    }

    [Fact]
    public void TestReport_CountsAndKeepsResults_PassesOnlyANonEmptyRunWithoutFailures()
    {
        // An empty report has not passed. Two PASSED and one SKIPPED give tests 3, passed 2,
        // skipped 1 and failures 0, each result tagged with the suite name and the skipped one
        // carrying "SKIPPED". One FAILED then makes AllTestsPassed false.
        var report = new UUnitTestReport("Suite");
        Assert.False(report.AllTestsPassed());
        foreach (var state in new[] { UUnitFinishState.PASSED, UUnitFinishState.SKIPPED, UUnitFinishState.PASSED })
        {
            report.TestStarted();
            report.TestComplete("t" + state, state, 5, "m", null);
        }
        TestSuiteReport r = report.InternalReport;
        Assert.Equal((3, 2, 1, 0), (r.tests, r.passed, r.skipped, r.failures));
        Assert.Equal(3, r.testResults.Count);
        Assert.Equal("Suite", r.testResults[0].classname);
        Assert.Equal("SKIPPED", r.testResults[1].failureText);
        Assert.True(report.AllTestsPassed());

        report.TestStarted();
        report.TestComplete("broken", UUnitFinishState.FAILED, 1, "boom", "at x");
        Assert.Equal(1, r.failures);
        Assert.False(report.AllTestsPassed());
    }

    [Fact]
    public void LevelSelection_ShowsLockedLevelsAfterScenesReload()
    {
        // The level screen reads locks when it opens. A level unlocked while the screen is showing
        // becomes tappable only after Back and Play.
        Fresh();
        Run("wait 3.5", "tap Play");
        Assert.False(Tap("Level2"));
        SelectLevel.UnlockLevel(2);
        Tap("Back");
        Tap("Play");
        Assert.True(Tap("Level2"));
    }

    [Fact]
    public void Garage_StopsAtBothEnds()
    {
        // Prev is refused on the first of ten vehicles, and Next on the tenth, which costs 5000
        // and is the only active vehicle object. Prev from there shows the ninth.
        Fresh();
        Run("wait 3.5", "tap Play", "tap Level1");
        var garage = UI.Upgrade.GetComponent<Upgrade>();
        Assert.False(Tap("Prev"));
        for (int i = 0; i < 9; i++) Assert.True(Tap("Next"));
        Assert.Equal("Wicked Wrecker", garage.vehicleName.text);
        Assert.Equal("5000", garage.dispvehiclecost.text);
        Assert.True(garage.vehicles[9].activeSelf && !garage.vehicles[8].activeSelf);
        Assert.False(Tap("Next"));
        Assert.True(Tap("Prev"));
        Assert.Equal("Inferno", garage.vehicleName.text);
    }

    [Fact]
    public void Garage_BuyWithTooFewCoins_OpensTheShop_WhoseBackReturns()
    {
        Fresh();
        // Three Nexts show vehicle 4, which 100 coins can't buy. Buy opens the shop, spends
        // nothing and leaves its HILLDRIVEVEHUPG entry at 0, and Back returns to the garage.
        Run("wait 3.5", "tap Play", "tap Level1", "tap Next", "tap Next", "tap Next");
        Tap("Buy");
        Assert.True(UI.Shop.activeSelf);
        Assert.Equal(100, GameManager.Coins);
        Assert.Equal(0, PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, 10)[3]);
        Tap("Back");
        Assert.True(UI.Upgrade.activeSelf);
    }

    [Fact]
    public void Garage_SelectOnALockedVehicle_DoesNothing()
    {
        Fresh();
        Run("wait 3.5", "tap Play", "tap Level1", "tap Next");
        // Tap refuses Select on a locked vehicle, so OnVehicleSelection is called directly. It
        // must not show loading, load a scene or change selectedvehicle.
        UI.Upgrade.GetComponent<Upgrade>().OnVehicleSelection();
        Run("wait 0.04");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, GameManager.selectedvehicle);
        Assert.False(UI.Loading.activeSelf);
    }

    [Fact]
    public void Garage_ShareUnlocksTheShareVehicleTwoSecondsLater()
    {
        Fresh();
        // Vehicle 3 offers Share instead of Buy. Its unlock lands between 1.9 and 2.1 s after the
        // tap, after which Buy replaces Share and Select works.
        Run("wait 3.5", "tap Play", "tap Level1", "tap Next", "tap Next");
        Assert.Null(Obj("Buy"));
        Tap("Share");
        Run("wait 1.9");
        Assert.Null(Obj("Buy"));
        Run("wait 0.2");
        Assert.Equal(1, PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, 10)[2]);
        Assert.NotNull(Obj("Buy"));
        Assert.Null(Obj("Share"));
        Assert.True(Tap("Select"));
    }

    [Fact]
    public void Garage_VideoPays_UnlockAllIsUnpaid_SettingsAndCoinsOpen_BackToLevels()
    {
        Fresh();
        // The garage video pays 50 (100 to 150), and UnlockAll without a store unlocks nothing.
        // Settings opened from the garage returns to level selection, as does Back from a reopened
        // garage.
        Run("wait 3.5", "tap Play", "tap Level1", "tap WatchVideo");
        Assert.Equal("150", UI.Upgrade.GetComponent<Upgrade>().totalcoins.text);
        Tap("UnlockAll");
        Assert.False(Upgrade.isUnlockAllVehicles());
        Tap("Coins");
        Assert.True(UI.Shop.activeSelf);
        Tap("Back");
        Tap("Settings");
        Assert.True(UI.Setting.activeSelf);
        Tap("Back");
        Assert.True(UI.LevelSelection.activeSelf);
        Tap("Level1");
        Tap("Back");
        Assert.True(UI.LevelSelection.activeSelf);
    }

    [Fact]
    public void Garage_ReopenedAfterBrowsing_NamesTheVehicleShown()
    {
        // Leaving the garage on vehicle 3 and reopening it shows vehicle 0 again, with its name, a
        // Buy button and no Share.
        Fresh();
        Run("wait 3.5", "tap Play", "tap Level1", "tap Next", "tap Next", "tap Back", "tap Level1");
        var garage = UI.Upgrade.GetComponent<Upgrade>();
        Assert.True(garage.vehicles[0].activeSelf);
        Assert.Equal("The Annihilator", garage.vehicleName.text);
        Assert.NotNull(Obj("Buy"));
        Assert.Null(Obj("Share"));
    }

    [Fact]
    public void Shop_BackButtonLandsInTheSamePlaceOnEveryOpening()
    {
        Fresh();
        // The shop panel is moved before opening. The back button's position after a one-second
        // opening must match across two openings, so its animation ends at the same spot each
        // time.
        UI.Shop.transform.localPosition = new Vector3(5, 0, 0);
        Transform back = UI.Shop.GetComponent<Shop>().backBtn.transform;
        Run("wait 3.5", "tap Shop", "wait 1");
        Vector3 at = back.localPosition;
        Run("tap Back", "tap Shop", "wait 1");
        Assert.Equal(at, back.localPosition);
    }

    [Fact]
    public void Shop_AfterAllVehiclesBought_OnlyTheVehiclesButtonIsGrey_AndTheOtherWayRound()
    {
        // Each pass starts fresh, buys one unlock, and expects only that unlock's button greyed
        // while UnlockBoth stays tappable. The last pass leaves levels bought, and buying skus[3]
        // then greys UnlockBoth.
        foreach (int sku in new[] { 2, 1 })
        {
            Fresh();
            Run("wait 3.5", "tap Shop");
            Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = GirlGameConfigs.mee.skus[sku] });
            Assert.Equal(sku == 1, Tap("UnlockVehicles"));
            Assert.Equal(sku == 2, Tap("UnlockLevels"));
            Assert.True(Tap("UnlockBoth"));
        }
        Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = GirlGameConfigs.mee.skus[3] });
        Assert.False(Tap("UnlockBoth"));
    }

    [Fact]
    public void Settings_OpenedFromTheGarage_BackGoesToLevelSelection_MutedMenuStaysSilent()
    {
        Fresh();
        // Muting in Settings and stopping the music shows that Play doesn't restart it while
        // muted. Settings opened from the garage leads Back to level selection, not the menu.
        Run("wait 3.5", "tap Settings", "tap MusicOn", "tap Back");
        SoundManager.obj.MUSICSOURCE[0].Stop();
        Tap("Play");
        Assert.False(SoundManager.obj.MUSICSOURCE[0].isPlaying);
        Run("tap Level1", "tap Settings", "tap Back");
        Assert.True(UI.LevelSelection.activeSelf);
        Assert.False(UI.Menu.activeSelf);
    }

    [Fact]
    public void Lean_TurnsTheTruckOnlyWithAWheelOffTheGround()
    {
        Race();
        TruckController player = TruckController.player;
        // Leaning on the ground leaves the angle at 0. Once the truck is lifted 5 units, 0.1 s of
        // LeanLeft turns it past 1 degree.
        Run("down LeanLeft", "wait 0.5");
        Assert.Equal(0, player.transform.eulerAngles.z, 3);
        player.transform.position = player.transform.position + new Vector3(0, 5, 0);
        Run("wait 0.1", "up LeanLeft");
        Assert.True(player.transform.eulerAngles.z > 1);
    }

    [Fact]
    public void OutOfFuel_ShowsTheSign_StopsTheClock_AndOpensTheCrashPage()
    {
        Race();
        // Fuel is set by reflection on the private field, and 0.1 is used up within 0.2 s of
        // throttle. The clock is frozen from 1.4 s, the crash page opens between 2.9 and 3.3 s,
        // and _crashrf stays false.
        SetFuel(TruckController.player, 0.1f);
        Run("down Accelerate", "wait 0.2");
        Assert.NotNull(Obj("OutOfFuel"));
        Run("wait 1.2");
        string clock = Text("Time");
        Run("wait 1.5");
        Assert.False(UI.Crash.activeSelf);
        Run("wait 0.4", "up Accelerate");
        Assert.True(UI.Crash.activeSelf);
        Assert.Equal(clock, Text("Time"));
        Assert.False(Crash._crashrf);
    }

    [Fact]
    public void FuelRefill_AddsFortyAndNeverPassesOneHundred()
    {
        Race();
        TruckController player = TruckController.player;
        // RefillFuel adds 40 and caps at 100: 30 becomes 70, and 80 becomes 120, capped to 100.
        SetFuel(player, 30);
        player.RefillFuel();
        Assert.Equal(70, Fuel(player), 3);
        SetFuel(player, 80);
        player.RefillFuel();
        Assert.Equal(100, Fuel(player), 3);
    }

    [Fact]
    public void Opponent_SlowsNearAPathMarker_AndIsSetUprightWhenStuck()
    {
        Race();
        TruckController opponent = Opponent();
        Rigidbody2D rb = opponent.GetComponent<Rigidbody2D>();
        // A collider on the OpponentPath layer 4 units ahead drops the opponent to MinSpeed + 0.5
        // within 0.04 s.
        Run("wait 1");
        var marker = new GameObject("Marker") { layer = LayerMask.NameToLayer("OpponentPath") };
        marker.transform.position = opponent.transform.position + new Vector3(4, 0, 0);
        marker.AddComponent<BoxCollider2D>();
        Run("wait 0.04");
        Assert.Equal(opponent.MinSpeed + 0.5f, rb.velocity.x, 2);
        Object.Destroy(marker);

        // With the path off, an opponent standing still and tilted 30 degrees is set upright
        // within 1.1 s and prints its reset message.
        Obj("OpponentPath").SetActive(false);
        rb.velocity = Vector2.zero;
        opponent.transform.eulerAngles = new Vector3(0, 0, 30);
        Assert.Contains("Opponent RESSETTED", Run("wait 1.1"));
        Assert.Equal(0, opponent.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void Finish_OpponentFirst_OpensFailWithOpponentWon()
    {
        // When the opponent crosses first, the player finishing later still opens Fail rather than
        // LevelComplete, with "Opponent won!" as the reason.
        Race();
        Until(() => GameManager.OpponentFinished, 25);
        Assert.False(GameManager.PlayerFinished);
        Run("down Accelerate");
        Until(() => GameManager.PlayerFinished, 25);
        Run("up Accelerate", "wait 2.1");
        Assert.True(UI.Fail.activeSelf);
        Assert.False(UI.LevelComplete.activeSelf);
        Assert.Equal("Opponent won!", Text("Reason"));
    }

    [Fact]
    public void Finish_AWreckSlidingOverTheLine_DoesNotFinishOrPay()
    {
        Race();
        TruckController player = TruckController.player;
        // A wreck moved onto the finish neither sets PlayerFinished nor pays. The crash page opens
        // instead, and coins stay at 100.
        Run("down Brake");
        Until(() => TruckController.player == null, 10);
        Run("up Brake");
        player.transform.position = Obj("Finish").transform.position;
        Run("wait 2.5");
        Assert.False(GameManager.PlayerFinished);
        Assert.True(UI.Crash.activeSelf);
        Assert.False(UI.LevelComplete.activeSelf);
        Assert.Equal(100, GameManager.Coins);
    }

    [Fact]
    public void PlayerTruck_WithoutMobileControls_IsSetUpAndDrivesByKeys()
    {
        // Resuming with the Controls object inactive prints that mobile controls were not found. A
        // player still spawns and drives by the Vertical key, and nothing printed contains
        // "EXCEPTION".
        Race();
        Run("down Brake");
        Until(() => UI.Crash.activeSelf, 10);
        Run("up Brake");
        Obj("Controls").SetActive(false);
        string said = Run("tap Resume", "wait 5");
        Assert.Contains("Mobile Controls Not Found", said);
        Assert.NotNull(TruckController.player);
        float x = TruckController.player.transform.position.x;
        said += Run("key Vertical 1", "wait 1", "key Vertical 0");
        Assert.True(TruckController.player.transform.position.x > x);
        Assert.DoesNotContain("EXCEPTION", said);
    }

    [Fact]
    public void Crash_WithFreeResumesOwned_ShowsFreeResume_CloseOpensFail_BuyingResumesAtOnce()
    {
        // Owning unlimited resumes shows FreeResume without the popup, and Close goes to Fail. The
        // second Race wipes that flag, so FreeResume is gone, and buying skus[4] closes the crash
        // page at once and respawns the player within 0.5 s.
        Race();
        PlayerPrefsX.SetBool("unlimitedResumes", true);
        Run("down Brake");
        Until(() => UI.Crash.activeSelf, 10);
        Run("up Brake");
        Assert.NotNull(Obj("FreeResume"));
        Assert.Null(Obj("popup"));
        Tap("Close");
        Assert.True(UI.Fail.activeSelf);

        Race();
        Run("down Brake");
        Until(() => UI.Crash.activeSelf, 10);
        Run("up Brake");
        Assert.Null(Obj("FreeResume"));
        Assert.Contains("not bought", Run("tap BuyResumes"));
        Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = GirlGameConfigs.mee.skus[4] });
        Assert.False(UI.Crash.activeSelf);
        Assert.True(PlayerPrefsX.GetBool("unlimitedResumes"));
        Run("wait 0.5");
        Assert.NotNull(TruckController.player);
        Assert.True(CallBAcksVideoInapps.isPlayer_In_Ingame());
    }

    [Fact]
    public void LevelComplete_OnTheLastLevel_PaysAndPlaysMusicWithoutAnException()
    {
        // On level 15 the page pays 1500 (100 to 1600), which fits 100 per level number, as level
        // 2's 200 does. It plays music3, prints that no ad was shown, and raises no exception.
        Race(15);
        string said = Said(() => UI.ShowComplete());
        Assert.DoesNotContain("EXCEPTION", said);
        Assert.Equal(1600, GameManager.Coins);
        Assert.Equal("music3", SoundManager.obj.MUSICSOURCE[0].clip.name);
        Assert.True(SoundManager.obj.MUSICSOURCE[0].isPlaying);
        Assert.Contains("Ads: no ad shown on lc", said);
    }
}
