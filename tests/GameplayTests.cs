/*
 * Plays the gameplay scene through the host's commands. It enters triggers by tag, waits in
 * 0.1-second frames and presses the level manager's buttons, then checks what was shown or hidden,
 * the saved PlayerPrefs values, Time.timeScale and the fields read through paths. Waits are split
 * at the moment something is due, so a timed step is pinned between two frames.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : Play {
	[Fact]
	public void StartSetsUpTheSavedLevelPaused() {
		var start = Level(5);
		foreach (var shown in new[] { "+Levels[5]", "+Players[2]", "+Hook", "+Race", "+Objectivetext[5]" }) Assert.Contains(shown, start);
		Assert.Equal("Players[2] (Transform)", Show("levelManager.Camera.target"));
		Assert.Equal("8.7", Show("levelManager.Camera.distance"));
		Assert.Equal("Players[2]", Show("levelManager.Map.m_Target"));
		Assert.Equal("False", Show("levelManager.Joy.enabled"));
		// A timeScale of 0 makes deltaTime 0, so game time and every Invoke stand still until the
		// objective is confirmed.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DriverPicksTheKey() {
		Level(0);
		Run("levelManager.Objective_Ok", "set levelManager.Obj.position 1,0,2");
		var key = Run("enter KeyTrigger Driver");
		foreach (var change in new[] { "-KeyTrigger", "+Keybtn", "+NextDest" }) Assert.Contains(change, key);
		Assert.Equal("True", Show("KeyTrigger.bl_MiniMapItem.iconHidden"));
		Assert.Equal("False", Show("levelManager.Joy.enabled"));
		Assert.Contains("-Keybtn", Run("levelManager.PickKey"));
		Assert.Equal("(1.0, 0.0, 2.0)", Show("levelManager.DriverBoy.transform.position"));
		// The default command calls Animator.GetBool with "pick", and the host prints the bool it
		// returns.
		Assert.Equal("True\n", Run("levelManager.Driver.GetBool pick"));
		// The hand key is due between 1.2 and 1.3 seconds of game time: twelve frames of 0.1
		// seconds aren't enough, and the thirteenth shows it.
		Assert.DoesNotContain("+HandKey", Run("wait 1.2"));
		Assert.Equal("-HookKey\n+HandKey\n", Run("wait 0.1"));
		Assert.Equal("True", Show("levelManager.Joy.enabled"));
	}

	[Fact]
	public void DriverBoardsTheTruck() {
		Level(0);
		Run("levelManager.Objective_Ok");
		Assert.Equal("-DriverCollide\n+NextDest\n", Run("enter DriverCollide Driver"));
		Assert.Equal("True", Show("DriverCollide.bl_MiniMapItem.iconHidden"));
		var boarded = Run("wait 1");
		foreach (var change in new[] { "-DemoTruck", "-Driver", "+Players[1]", "+Race", "+ChangeCambtn" }) Assert.Contains(change, boarded);
		Assert.Equal("Players[1] (Transform)", Show("levelManager.Camera.target"));
		Assert.Equal("Players[1]", Show("levelManager.Map.m_Target"));
		Assert.Equal("False", Show("levelManager.Joy.enabled"));
	}

	[Fact]
	public void ChangeCameraCycles() {
		Level(1);
		foreach (var target in new[] { "FrontCam", "BackCam", "SideCam", "Players[2]" }) {
			Run("levelManager.ChangeCamera");
			Assert.Equal(target + " (Transform)", Show("levelManager.Camera.target"));
		}
	}

	[Fact]
	public void PauseStopsTimeUntilResumed() {
		Level(0);
		// Confirming the objective only hides its panel and leaves time running.
		Assert.Equal("-Objective\n", Run("levelManager.Objective_Ok"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("+Pause_Screen\n", Run("levelManager.Pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("-Pause_Screen\n", Run("levelManager.Resume"));
		Assert.Equal(1, Time.timeScale);
		// Replace drops the pause screen's appearance, so the expected text is what Sett changes:
		// it hides the pause screen and shows Setting.
		Assert.Equal("-Pause_Screen\n+Setting\n", Run("levelManager.Pause", "levelManager.Sett").Replace("+Pause_Screen\n", ""));
	}

	[Fact]
	public void MenuRestartAndNextLoadTheirScenes() {
		Level(2);
		Assert.Contains("scene 4", Run("levelManager.Restart 4"));
		Assert.Contains("scene 3", Run("levelManager.Next"));
		Assert.Equal(3, PlayerPrefs.GetInt("currentlevel"));
		Assert.Contains("+Levels[3]", Run("wait 1"));
		Assert.Contains("scene 1", Run("levelManager.Menu 0"));
		// Going back to the menu is expected to leave notsave at 2 here, and at 3 when it started
		// at 5.
		Assert.Equal(2, PlayerPrefs.GetInt("notsave"));
		PlayerPrefs.SetInt("notsave", 5);
		Level(0);
		Run("levelManager.Menu 0");
		Assert.Equal(3, PlayerPrefs.GetInt("notsave"));
	}

	[Fact]
	public void ParkingAndDestinationTakeTheirOwnTag() {
		Level(0);
		// Each trigger is given the Truck tag so that entering it with a Truck collider counts as
		// parking.
		Run("set MainDest.Par[0].tag Truck", "set Destination.tag Truck");
		Assert.Equal("-Par[0]\n", Run("enter MainDest.Par[0] Truck"));
		Assert.Equal("True", Show("MainDest.Par[0].Park"));
		Run("enter Destination Truck");
		Assert.Equal("True", Show("Destination.Park"));
	}

	[Fact]
	public void AllSpotsParkedEndTheLevel() {
		var end = Parked(0, "set MainDest.Last true");
		Assert.Contains("+LevelUp", end);
		Assert.Contains("-ThisDest", end);
		// Finishing the level is expected to save 1 in Locks, which starts empty.
		Assert.Equal(1, PlayerPrefs.GetInt("Locks"));
		Assert.Equal("True", Show("MainDest.bl_MiniMapItem.iconHidden"));
		Assert.Equal("True", Show("levelManager.currentPlayer.Rigidbody.isKinematic"));
	}

	[Fact]
	public void FuelFillsThenTheSupplyTruckComes() {
		Assert.Contains("+Fill", Parked(7, "set MainDest.NewTruckPos.transform.position 5,0,5"));
		// The bar reaches 0.1 after one second, and is full and hidden after ten: ten frames at
		// 0.1 seconds add 0.1 to the fill.
		Assert.Contains("Fillbar: 0.1\n", Run("wait 1"));
		var filled = Run("wait 9");
		foreach (var change in new[] { "Fillbar: 1", "-Petrol", "+Players[1]", "+SupplyPetrol", "-Fill" }) Assert.Contains(change, filled);
		// The supply truck is placed at NewTruckPos, which was set to 5,0,5.
		Assert.Equal("(5.0, 0.0, 5.0)", Show("levelManager.currentPlayer.transform.position"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("-SupplyPetrol", Run("levelManager.Supply"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextDestinationTakesABoxPack() {
		Assert.Contains("+NextPump\n+NextOne", Parked(8, "set MainDest.Second true"));
		Assert.Equal("-NextPump\n-NextOne\n-boxpack1\n", Run("levelManager.NextDestination"));
		Assert.Equal("False", Show("levelManager.currentPlayer.Rigidbody.isKinematic"));
		Assert.Equal("-boxpack2\n", Run("levelManager.NextDestination"));
	}

	[Fact]
	public void CraneLowersTheBoxesAfterTheObjective() {
		Level(9);
		// For five seconds before the objective is confirmed, nothing is shown or hidden.
		Assert.Equal("", Run("wait 5"));
		Run("levelManager.Objective_Ok");
		Assert.Equal("-CrainBOxes\n+DownBOxes\n", Run("wait 3"));
		Assert.Equal("+NewBOxes\n-DownBOxes\n", Run("wait 3"));
		Assert.Equal("Players[6] (Transform)", Show("levelManager.Camera.target"));
	}

	[Fact]
	public void AnimalLifterAndFireSequences() {
		Parked(2);
		// Forty seconds is an upper bound on when the animal truck shows, not its exact time.
		Assert.Contains("+TruckAnim", Run("wait 40"));
		Assert.Equal("True\n", Run("MainDest.Door.GetBool Open"));
		Run("levelManager.Menu 0");
		Parked(3);
		Run("wait 8");
		// The host makes ExplosionScript disabled, so this checks that the level turns it on
		// within eight seconds.
		Assert.Equal("True", Show("levelManager.Players[4].ExplosionScript.enabled"));
		Run("levelManager.Menu 0");
		Parked(6, "set MainDest.Last true", "enter FirbrigadeTrigger Fighter");
		Assert.Equal("-Fire\n", Run("wait 10"));
		Assert.Equal("+LevelUp\n", Run("wait 3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Locks"));
	}

	[Fact]
	public void TankerAttachesToItsOwnTag() {
		Level(1);
		Run("levelManager.Objective_Ok", "set TankerAttached.tag Tanker");
		// A collider whose tag isn't the trigger's shows WrongPark, which hides again within three
		// seconds.
		Assert.Equal("+WrongPark\n", Run("enter TankerAttached Wrong"));
		Assert.Equal("-WrongPark\n", Run("wait 3"));
		var attached = Run("enter TankerAttached Tanker");
		foreach (var change in new[] { "-TankerDemo", "-Dest", "+Tanker", "+NextDest", "-ThisDest" }) Assert.Contains(change, attached);
		Assert.Equal("16.2", Show("TankerAttached.Camera.distance"));
	}

	[Fact]
	public void AnimalsLeaveAndFightersFindTheFire() {
		Level(2);
		// Both lines are the exact output: the animal is hidden and AnmalOff is printed.
		Assert.Equal("-Animal\nAnmalOff\n", Run("enter AnimalTrigger Animal"));
		Assert.Equal("+Fire\n", Run("enter FirbrigadeTrigger Fighter"));
	}

	[Fact]
	public void FallingInFailsTheLevel() {
		Level(0);
		Run("levelManager.Objective_Ok");
		Assert.Equal("+Failed\n", Run("enter GameFiniShed Vehicle"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void FastLifterExplodesOnce() {
		Level(3);
		Run("levelManager.Objective_Ok", "set levelManager.Players[4].Rigidbody.velocity 8.9,0,0", "set levelManager.Players[4].ExplosionScript.enabled true");
		// A speed of 8.9 leaves the box hidden and 9 shows it, so the limit lies between the two.
		Assert.DoesNotContain("+Box", Run("wait 0.1"));
		Run("set levelManager.Players[4].Rigidbody.velocity 9,0,0");
		Assert.StartsWith("+Box\n", Run("wait 0.1"));
		Assert.Equal("True", Show("levelManager.Players[4].Rigidbody.isKinematic"));
		// After Box is hidden by hand, it isn't shown again, so the explosion fires only once.
		Assert.DoesNotContain("+Box", Run("levelManager.Players[4].ExplosionScript.Box.SetActive false", "wait 0.1"));
		// Over appears about two seconds after the explosion: not within 0.1 + 1.8 seconds, but by
		// the next 0.1.
		Assert.DoesNotContain("+Over", Run("wait 1.8"));
		Assert.Contains("+Over", Run("wait 0.1"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TimerCountsDownAndFails() {
		// 3:30 is 210 seconds: after 1 + 6 + 203 = 210 seconds of waiting the failed text is still
		// hidden, and it shows within the next 2.
		Assert.Contains("timerLabel: 3:30", Level(4));
		Run("levelManager.Objective_Ok");
		Assert.Contains("+timeCanvas", Run("wait 1"));
		Assert.Contains("-timeCanvas", Run("wait 6"));
		Assert.DoesNotContain("+levelfailedtext", Run("wait 203"));
		Assert.Contains("+levelfailedtext", Run("wait 2"));
	}

	[Fact]
	public void AnimalMovesForward() {
		Level(0);
		Run("levelManager.Objective_Ok", "set MoveAnimal.Speed 2", "wait 1");
		// Starting at the origin, ten frames of 0.1 seconds at speed 2 move the animal 2 along z.
		Assert.Equal("(0.0, 0.0, 2.0)", Show("MoveAnimal.transform.position"));
	}
}
