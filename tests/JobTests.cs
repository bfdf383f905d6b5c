/*
 * Plays each job of the game from start to finish. Every test calls Play.Launch, then moves the
 * game forward with Commands (drive, wait, tap) and checks the results in GameController's static
 * fields and the objects held by Scenes. These fields are shared between tests, so each test
 * relaunches first and sets any value it depends on, such as a large countdown, only after the
 * launch. Play.Logged counts matching log lines, and that count is how the ad calls are checked.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played through the start's scenes and commands.</summary>
public class JobTests
{
    [Fact]
    public void MissionStartShowsOnlyThePickupAndStartsTheCountdown()
    {
        Play.Launch();
        // The pickup and the drop-off must differ in both street and house number, so the two
        // targets are never the same spot.
        Assert.NotEqual(GameController.startingStreet, GameController.destinationStreet);
        Assert.NotEqual(GameController.streetNum, GameController.destinationStreetNum);
        Transform pickup = Play.Number(GameController.startingStreet, GameController.streetNum);
        Assert.Equal(new[] { pickup.gameObject }, Play.ShownNumbers());
        Assert.Same(pickup, Scenes.arrow.target);
        Assert.Equal(pickup.position, Scenes.hana.transform.position);
        Assert.True(Scenes.pickupCylinder.activeInHierarchy);
        // The countdown starts at the bus-to-pickup distance divided by 5. For example, a distance
        // of 50 gives 10 seconds, and after one second the label reads the rounded value, "9".
        float seconds = Vector3.Distance(Scenes.bus.position, pickup.position) / 5f;
        Commands.Wait(1);
        Assert.Equal(Mathf.Round(seconds - 1).ToString(), Scenes.timeText.text);
    }

    [Fact]
    public void StoppingAtThePickupBoardsHanaAndAssignsTheDropOff()
    {
        Play.Launch();
        Vector3 hana = Scenes.hana.transform.position;
        // The drive ends 5 units short of Hana in z and stops there. Stopping near her is what
        // triggers the pickup.
        Commands.Drive(hana.x, hana.z - 5);
        Assert.False(Scenes.pickupCylinder.activeInHierarchy);
        Assert.True(Scenes.emptyPanal.activeInHierarchy);
        // The brake input matches the full brake torque, which holds the bus still while Hana
        // walks over. The countdown must also stay frozen during this time.
        Assert.Equal(Scenes.car.brakeTorque, Scenes.car.brakeInput);
        float timeLeft = GameController.timeInfo;
        Commands.Wait(1);
        Assert.Equal(timeLeft, GameController.timeInfo);
        Assert.True(Scenes.hana.GetComponent<Animator>().GetBool("walk"));
        Assert.True(Vector3.Distance(Scenes.hana.transform.position, hana) > 1);

        // Only after boarding is Hana hidden and the drop-off shown. The countdown is reset to the
        // distance from the bus to the drop-off divided by 5.
        Play.Board();
        Assert.False(Scenes.hana.activeInHierarchy);
        Assert.False(Scenes.emptyPanal.activeInHierarchy);
        Assert.False(Scenes.panals[4].activeInHierarchy);
        Transform dropOff = Play.Number(GameController.destinationStreet, GameController.destinationStreetNum);
        Assert.Equal(new[] { dropOff.gameObject }, Play.ShownNumbers());
        Assert.Equal(dropOff.position, Scenes.dropOffCylinder.transform.position);
        Assert.True(Scenes.dropOffCylinder.activeInHierarchy);
        Assert.Same(dropOff, Scenes.arrow.target);
        Assert.Equal(Vector3.Distance(Scenes.bus.position, dropOff.position) / 5f, GameController.timeInfo, 3);
    }

    [Fact]
    public void StoppingAtTheDropOffPaysAndCompletesTheMission()
    {
        Play.Launch();
        Play.Board();
        Vector3 dropOff = Scenes.dropOffCylinder.transform.position;
        Commands.Drive(dropOff.x, dropOff.z - 5);
        // Completing a drop-off pays 30. The check uses activeSelf, so the pickup cylinder must be
        // switched on for the next job even if its parent keeps it out of the hierarchy.
        Assert.Equal(30, GameController.cashInfo);
        Assert.Equal("30", Scenes.cashText.text);
        Assert.True(Scenes.pickupCylinder.activeSelf);
        Assert.False(Scenes.emptyPanal.activeInHierarchy);
        Assert.True(Scenes.panals[3].activeInHierarchy);
        Commands.Tap("MissionCompletePanalDisable");
        Commands.Wait(1);
        // Cash is still 30 after the complete panel is closed and a second has passed, so the
        // payment is never made twice.
        Assert.Equal(30, GameController.cashInfo);
        Assert.False(Scenes.panals[3].activeInHierarchy);
    }

    [Fact]
    public void NewMissionRestartsTheCountdownAtANewPickup()
    {
        Play.Launch();
        // The test waits 1.5 seconds first, so a countdown that did not restart would no longer
        // match the new distance / 5 value.
        Commands.Wait(1.5f);
        Commands.Tap("NewMissionBtn");
        Transform pickup = Play.Number(GameController.startingStreet, GameController.streetNum);
        Assert.Equal(new[] { pickup.gameObject }, Play.ShownNumbers());
        Assert.Equal(pickup.position, Scenes.hana.transform.position);
        Assert.True(Scenes.pickupCylinder.activeInHierarchy);
        Assert.False(Scenes.dropOffCylinder.activeInHierarchy);
        float seconds = Vector3.Distance(Scenes.bus.position, pickup.position) / 5f;
        Commands.Wait(1);
        Assert.Equal(seconds - 1, GameController.timeInfo, 3);
    }

    [Fact]
    public void TimeOutStopsTheGameUntilTheAdExtendsIt()
    {
        Play.Launch();
        // With 1.5 seconds left, a 2.5 second wait runs past zero. This opens the time-out panel
        // and sets timeScale to 0.
        GameController.timeInfo = 1.5f;
        Commands.Wait(2.5f);
        Assert.True(Scenes.panals[5].activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
        Commands.Tap("timeExtendAd");
        Assert.Equal(1, Play.Logged("Ad: full-screen ad"));
        Assert.False(Scenes.panals[5].activeInHierarchy);
        Assert.Equal(1f, Time.timeScale);
        // After the ad, 14.5 seconds are on the clock. The next second takes it to 13.5, which
        // shows that game time runs again.
        Assert.Equal(14.5f, GameController.timeInfo);
        Commands.Wait(1);
        Assert.Equal(13.5f, GameController.timeInfo);
    }

    [Fact]
    public void DrivingBurnsFuelUntilTheAdRefillsIt()
    {
        Play.Launch();
        Assert.Equal(1f, GameController.fuelInfo);
        // The bus starts at the origin, so a 35 unit drive along x leaves 0.997 fuel. The second
        // fuel slider must show the same value.
        Commands.Drive(-35, 0);
        Assert.Equal(0.997f, GameController.fuelInfo, 4);
        Assert.Equal(GameController.fuelInfo, Scenes.fuelSliders[1].value);
        GameController.fuelInfo = 0.001f;
        // With only 0.001 fuel left, the bus runs dry before it gets back to x = 0. It stops
        // partway and the fuel-end panel opens.
        Commands.Drive(0, 0);
        Assert.True(Scenes.panals[1].activeInHierarchy);
        Assert.NotEqual(0f, Scenes.bus.position.x);
        Commands.Tap("fuelFillAd");
        Assert.Equal(0.25f, GameController.fuelInfo);
        Assert.False(Scenes.panals[1].activeInHierarchy);
    }

    [Fact]
    public void StoppingAtAPumpSellsFuelUntilTheBusLeaves()
    {
        Play.Launch();
        // The large countdown and the cash keep a time-out or an empty purse from interfering with
        // the pump steps.
        GameController.timeInfo = 1000;
        GameController.cashInfo = 100;
        GameController.fuelInfo = 0.5f;
        PumpExitController station = Scenes.pumps[1].GetComponent<PumpExitController>();
        Commands.Drive(-55, 60);
        Assert.True(Scenes.panals[2].activeInHierarchy);
        // Stopping at the pump switches off both of its detectors while the station panel is open.
        // This prevents the panel from reopening at once.
        Assert.False(station.detectPump1.activeInHierarchy || station.detectPump2.activeInHierarchy);
        float fuel = GameController.fuelInfo;
        // A budget of 1 adds 0.25 fuel for 25 cash, taking cash from 100 to 75.
        Commands.Tap("FillFuelTank", 1);
        Assert.Equal(fuel + 0.25f, GameController.fuelInfo);
        Assert.Equal(75, GameController.cashInfo);
        Commands.Tap("exitStation");
        Assert.False(Scenes.panals[2].activeInHierarchy);
        // At z = 50 the bus is still close enough that the first detector stays off. Both
        // detectors come back on only by z = 30.
        Commands.Drive(-55, 50);
        Assert.False(station.detectPump1.activeInHierarchy);
        Commands.Drive(-55, 30);
        Assert.True(station.detectPump1.activeInHierarchy && station.detectPump2.activeInHierarchy);
    }

    [Fact]
    public void TheArrowFindsTheNearestPump()
    {
        Play.Launch();
        GameController.timeInfo = 1000;
        // From (-20, 110), pumps[2] is the closest pump, so the button must point the arrow at it.
        Commands.Drive(-20, 110);
        Commands.Tap("FindNearestPump");
        Assert.Same(Scenes.pumps[2], Scenes.arrow.target);
    }

    [Fact]
    public void TheArrowFloatsAboveTheBusFacingAwayFromItsTarget()
    {
        Play.Launch();
        Commands.Drive(-10, 10);
        Transform arrow = Scenes.arrow.transform;
        // The arrow sits exactly 4 units above the bus.
        Assert.Equal(Scenes.bus.position + new Vector3(0, 4, 0), arrow.position);
        Vector3 away = arrow.position - Scenes.arrow.target.position, forward = arrow.rotation * new Vector3(0, 0, 1);
        // This is the dot product of the arrow's forward axis with the unit vector pointing from
        // the target to the arrow. A value of 1 means the arrow faces straight away from its
        // target.
        Assert.Equal(1f, (forward.x * away.x + forward.y * away.y + forward.z * away.z) / Vector3.Distance(away, new Vector3()), 3);
    }

    [Fact]
    public void PanelsOpenAndCloseWithAnAdAndStopGameTime()
    {
        Play.Launch();
        // The order of these names matches the indices of Scenes.panals. That is why panals[4] is
        // the passenger-hit panel and panals[5] is the time-out panel elsewhere in this file.
        string[] panals = { "PauseBtn", "FuelEndPanal", "GasStationPanal", "MissionCompletePanal", "PassengerHitPanal", "TimeOutPanal" };
        for (int i = 0; i < panals.Length; i++)
        {
            Commands.Tap(panals[i] + "Enable");
            Assert.True(Scenes.panals[i].activeInHierarchy);
            Assert.Equal(0f, Time.timeScale);
            Commands.Tap(panals[i] + "Disable");
            Assert.False(Scenes.panals[i].activeInHierarchy);
            Assert.Equal(1f, Time.timeScale);
        }
        // Each of the six panels shows one full-screen ad when it opens and one when it closes, 12
        // in all.
        Assert.Equal(12, Play.Logged("Ad: full-screen ad"));
    }

    [Fact]
    public void PlayShowsTheLoaderThenTheGameAndHomeGoesBack()
    {
        Play.Launch(0);
        Commands.Tap("LoadMyLevel", 1);
        Assert.True(Scenes.loader.activeInHierarchy);
        // After 0.06 seconds the loader reads 44% in a colour that is not white. One frame later
        // it reads 56%, the slider is at 0.556 and the text has turned white.
        Commands.Wait(0.06f);
        Assert.Equal("44%", Scenes.loaderText.text);
        Assert.NotEqual(1f, Scenes.loaderText.color.r);
        Engine.Frame();
        Assert.Equal("56%", Scenes.loaderText.text);
        Assert.Equal(Color.white, Scenes.loaderText.color);
        Assert.Equal(0.556f, Scenes.loaderSlider.value, 3);
        Commands.Wait(0.2f);
        // Scene 1 has loaded 0.2 seconds later. Going home loads scene 0 and shows one ad.
        Assert.Equal(1, Engine.loadedScene);
        Commands.Tap("LoadScene", 0);
        Assert.Equal(0, Engine.loadedScene);
        Assert.Equal(1, Play.Logged("Ad: full-screen ad"));
    }

    [Fact]
    public void TheMusicButtonMutesAndUnmutes()
    {
        Play.Launch(0);
        Commands.Tap("MyMusicController");
        Assert.True(Scenes.music.mute);
        Commands.Tap("MyMusicController");
        Assert.False(Scenes.music.mute);
    }

    [Fact]
    public void TheBusCashAndFuelAreKeptAcrossPausesAndLaunches()
    {
        // Launch returns the saved preferences string, which the second launch below is given so
        // it starts from the same saved state.
        string prefs = Play.Launch();
        Assert.Equal(new Vector3(), Scenes.bus.position);
        Commands.Drive(-20, 10);
        Quaternion rotation = Scenes.bus.rotation;
        GameController.cashInfo = 40;
        GameController.fuelInfo = 0.3f;
        // Pausing saves the bus state. The test then moves the bus on purpose, so that restoring
        // the old position and rotation on resume proves the saved values were used.
        Engine.Pause(true);
        Scenes.bus.position = new Vector3();
        Scenes.bus.rotation = new Quaternion(0, 0, 0, 1);
        Engine.Pause(false);
        Assert.Equal(new Vector3(-20, 0, 10), Scenes.bus.position);
        Assert.Equal(rotation, Scenes.bus.rotation);
        Engine.Quit();

        Play.Launch(1, prefs);
        Assert.Equal(new Vector3(-20, 0, 10), Scenes.bus.position);
        Assert.Equal(rotation, Scenes.bus.rotation);
        Assert.Equal(40, GameController.cashInfo);
        Assert.Equal(0.3f, GameController.fuelInfo);
    }

    [Fact]
    public void DrivingIntoHanaOpensThePassengerHitPanel()
    {
        Play.Launch();
        Vector3 hana = Scenes.hana.transform.position;
        Commands.Drive(hana.x, hana.z);
        Assert.True(Scenes.panals[4].activeInHierarchy);
        // Hitting Hana opens the passenger-hit panel, and the bus ends more than 2 units from
        // where she stood.
        Assert.True(Vector3.Distance(Scenes.bus.position, hana) > 2);
    }

    [Fact]
    public void CylindersScrollAndFansTurnOnlyInGameTime()
    {
        Play.Launch();
        Material material = Scenes.pickupCylinder.GetComponent<Renderer>().material;
        float offset = material.mainTextureOffset.x, angle = FanAngle();
        Commands.Wait(1);
        // The cylinder texture scrolls 0.5 per second in x, and its y offset always mirrors x with
        // the opposite sign. The fan turns 90 degrees per second.
        Assert.Equal(offset + 0.5f, material.mainTextureOffset.x, 2);
        Assert.Equal(-material.mainTextureOffset.x, material.mainTextureOffset.y);
        Assert.Equal(angle + 90, FanAngle(), 1);
        // The pause panel sets timeScale to 0, so both motions must stand still for the next
        // second.
        Commands.Tap("PauseBtnEnable");
        offset = material.mainTextureOffset.x;
        angle = FanAngle();
        Commands.Wait(1);
        Assert.Equal(offset, material.mainTextureOffset.x);
        Assert.Equal(angle, FanAngle());
    }

    /// <summary>
    /// For a turn about one axis only, the quaternion's y and w are the sine and cosine of half the
    /// angle, so atan2 × 360/π gives the full angle in degrees. For example, y = w = 0.7071 gives
    /// π/4 × 360/π = 90.
    /// </summary>
    static float FanAngle() => (float)(Math.Atan2(Scenes.fan.rotation.y, Scenes.fan.rotation.w) * 360 / Math.PI);

    [Fact]
    public void TheAdTestShowsEachAdAndCallsBackOnce()
    {
        Play.Launch(0);
        // A second interstitial tap logs nothing new. Each video tap logs both a rewarded video
        // and the "Nothing to show!!!" message.
        Commands.Tap("showInterstitial");
        Commands.Tap("showInterstitial");
        Assert.Equal(1, Play.Logged("Ad: interstitial"));
        Commands.Tap("showInterstitialAdmob");
        Assert.Equal(1, Play.Logged("Ad: full-screen ad"));
        Commands.Tap("ShowVideoAd");
        Commands.Tap("ShowVideoAd");
        Assert.Equal(2, Play.Logged("Ad: rewarded video"));
        Assert.Equal(2, Play.Logged("Nothing to show!!!"));
    }
}
