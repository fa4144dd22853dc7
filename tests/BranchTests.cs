/*
 * Checks the cases the other tests leave out: triggers entered by the wrong tag or while hidden,
 * and how MainDest's Last and Second flags decide what follows parking.
 */
using UnityEngine;
using Xunit;

public class BranchTests : Play {
	[Fact]
	public void OtherTagsAndHiddenTriggersChangeNothing() {
		Level(1);
		Run("levelManager.Objective_Ok");
		Assert.Equal("", Run("enter KeyTrigger Vehicle", "enter DriverCollide Vehicle", "enter MainDest.Par[0] Truck", "enter Destination Truck",
			"enter GameFiniShed Animal", "enter AnimalTrigger Driver", "enter FirbrigadeTrigger Driver", "enter TankerAttached Vehicle", "wait 4"));
		Assert.Equal("False", Show("MainDest.Par[0].Park"));
		Assert.Equal("False", Show("Destination.Park"));
		// The driver's touch hides KeyTrigger, and enter only calls the scripts of a trigger whose
		// object is active, so entering again prints nothing.
		Run("enter KeyTrigger Driver");
		Assert.Equal("", Run("enter KeyTrigger Driver"));
	}

	[Fact]
	public void MainDestFollowsLastAndSecond() {
		Assert.DoesNotContain("+LevelUp", Parked(0));
		Run("levelManager.Menu 0");
		// A saved Locks value above the finished level is expected to stay at 5.
		PlayerPrefs.SetInt("Locks", 5);
		Assert.Contains("+LevelUp", Parked(1, "set MainDest.Last true"));
		Assert.Equal(5, PlayerPrefs.GetInt("Locks"));
		Run("levelManager.Menu 0");
		Assert.Contains("+NextPump", Parked(7, "set MainDest.Second true"));
		Run("levelManager.Menu 0");
		Assert.Contains("-Players[2]", Parked(1));
		Assert.Contains("+Players[2]", Run("wait 10"));
		Assert.Equal("Players[2] (Transform)", Show("levelManager.Camera.target"));
		Assert.Equal(1, Time.timeScale);
	}
}
