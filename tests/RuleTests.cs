/*
 * Checks the rules beneath the jobs: what a fuel purchase needs, that pickups and drop-offs need a
 * stopped bus, that an open panel freezes the countdown, and that a restart moves the pickup. Each
 * test relaunches first because GameController's fields are static.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void FillFuelTankSellsEachBudgetOnlyForTheCashAndWithRoomInTheTank()
    {
        // Budgets 1 to 3 buy 0.25, 0.5 and 0.75 fuel for 25, 50 and 100 cash. Budget 4 fills the
        // tank for 150. With too little cash, or too little room left in the tank, nothing is sold
        // and only the tank-full text can appear.
        Play.Launch();
        (float budget, float fuel, int cash, float fuelAfter, int cashAfter, bool full)[] cases =
        {
            (1, 0.74f, 25, 0.99f, 0, false),
            (2, 0.49f, 50, 0.99f, 0, false),
            (3, 0.24f, 100, 0.99f, 0, false),
            (4, 0.14f, 150, 1f, 0, false),
            (1, 0.5f, 24, 0.5f, 24, false),
            (4, 0.15f, 150, 0.15f, 150, true),
        };
        foreach (var c in cases)
        {
            GameController.fuelInfo = c.fuel;
            GameController.cashInfo = c.cash;
            Commands.Tap("FillFuelTank", c.budget);
            Assert.Equal(c.fuelAfter, GameController.fuelInfo, 4);
            Assert.Equal(c.cashAfter, GameController.cashInfo);
            Assert.Equal(c.full, Scenes.tankFullText.activeInHierarchy);
        }
        // The last case shows the tank-full text. It stays up for about two seconds, still shown
        // at 1.9 and gone by 2.1.
        Commands.Wait(1.9f);
        Assert.True(Scenes.tankFullText.activeInHierarchy);
        Commands.Wait(0.2f);
        Assert.False(Scenes.tankFullText.activeInHierarchy);
    }

    [Fact]
    public void PickupAndDropOffNeedTheBusStopped()
    {
        Play.Launch();
        GameController.timeInfo = 1000;
        Vector3 hana = Scenes.hana.transform.position;
        // These two drives pass Hana 20 units on each side without stopping. Nothing may happen,
        // and she must not start walking.
        Commands.Drive(hana.x - 20, hana.z - 5);
        Commands.Drive(hana.x + 20, hana.z - 5);
        Assert.True(Scenes.pickupCylinder.activeInHierarchy);
        Assert.False(Scenes.hana.GetComponent<Animator>().GetBool("walk"));

        Play.Board();
        GameController.timeInfo = 1000;
        Vector3 dropOff = Scenes.dropOffCylinder.transform.position;
        Commands.Drive(dropOff.x - 20, dropOff.z - 5);
        Commands.Drive(dropOff.x + 20, dropOff.z - 5);
        // Cash starts at 0, so the 0 here shows that passing the drop-off without stopping pays
        // nothing.
        Assert.Equal(0, GameController.cashInfo);
        Assert.False(Scenes.panals[3].activeInHierarchy);
    }

    [Fact]
    public void TheCountdownStandsStillWhileAPanelIsOpen()
    {
        Play.Launch();
        Commands.Tap("PauseBtnEnable");
        float timeLeft = GameController.timeInfo;
        // While the pause panel is open, three seconds of waiting leave the countdown where it
        // was. After closing it, one second takes exactly one second off.
        Commands.Wait(3);
        Assert.Equal(timeLeft, GameController.timeInfo);
        Commands.Tap("PauseBtnDisable");
        Commands.Wait(1);
        Assert.Equal(timeLeft - 1, GameController.timeInfo);
    }

    [Fact]
    public void ARestartPicksAnotherPickupStreetAndNumber()
    {
        Play.Launch();
        for (int i = 0; i < 5; i++)
        {
            int street = GameController.startingStreet, number = GameController.streetNum;
            // Reloading scene 1 must pick both a different street and a different number each
            // time, and show only that pickup's number.
            Commands.Tap("LoadScene", 1);
            Assert.NotEqual(street, GameController.startingStreet);
            Assert.NotEqual(number, GameController.streetNum);
            Assert.Equal(new[] { Play.Number(GameController.startingStreet, GameController.streetNum).gameObject }, Play.ShownNumbers());
        }
    }
}
