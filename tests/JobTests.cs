/*
 * Tests that drive the game's scenes through Program.Main, passing a scene name followed by step
 * words ("wait", "tap", "hold", "pref", "place"), and continue the same run with Program.Steps.
 * They then check saved prefs, static fields, named objects and the loaded scene. SceneTest's
 * constructor runs before every test and clears the shared engine host and the static fields that
 * scripts keep across scenes, so no test inherits another's state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's scenes afresh, as the command line does.</summary>
public abstract class SceneTest
{
	/// <summary>
	/// Static fields outlive scene loads. A flag left true by an earlier test, such as
	/// cameFromLevelCompeter, would send a later bike pick straight into a level. Each one is
	/// therefore put back to its starting value here, after the host reset.
	/// </summary>
	protected SceneTest()
	{
		Host.Reset();
		Loading.levelName = "Menu";
		Levels.levelname = null;
		selectedBikeData.selectedbike = null;
		selectedBikeData.cameFromLevelCompeter = false;
		textureAllign1.nextLevel = null;
		pauseScreen.comingfromclose = false;
		// The chained assignment sets all four pause and save flags to false in one statement.
		JControlledCar.gamePause = camer.gamePause = camer.savePoint1 = false;
	}

	protected static GameObject Named(string name) => Host.Named(name);
	/// <summary>
	/// Read after the steps have run, so it names whichever level the last step left loaded.
	/// </summary>
	protected static string Scene => Application.loadedLevelName;

	/// <summary>Holds a touch on the object's texture for a tenth of a second; counts the more-games asks printed.</summary>
	protected static int MoreGamesAsksWhileHolding(string name)
	{
		// Output is captured only around the touch, and the old writer is put back before counting
		// so later prints reach the console again.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Host.Press(Program.PointOf(name));
		Host.Run(0.1f);
		Host.Release();
		Console.SetOut(console);
		// Splitting on the marker yields one more piece than there are matches, e.g. "x more-games
		// y" gives 2 pieces, so 1 ask.
		return output.ToString().Split("more-games").Length - 1;
	}
}

public class MenuTests : SceneTest
{
	[Fact]
	public void MainMenuSeedsAFreshInstallAndPlayOpensTheLevelPages()
	{
		Program.Main(new[] { "Menu", "wait", "3", "tap", "PlayBtn" });

		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.TotalSCore));
		// GetInt also returns 0 for a key that was never saved, so HasKey is what proves the score
		// was actually seeded.
		Assert.True(PlayerPrefs.HasKey(GameEnums.TotalSCore));
		Assert.Equal("truck1", PlayerPrefs.GetString(GameEnums.SelctedC_VehName));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		// Bike locks are saved as the strings "true" and "false", not as ints.
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.Bike2UnLocked));
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.Bike5UnLocked));
		Assert.Equal("SelectLevel", Scene);
	}

	[Fact]
	public void MainMenuKeepsASavedValueWhileSeedingTheMissingOnes()
	{
		// The pref step saves 4 before the menu has run, so seeding must skip an existing key
		// while still filling absent ones like Bike3UnLocked.
		Program.Main(new[] { "Menu", "pref", "LevelsUnlocked", "4", "wait", "0.1" });

		Assert.Equal(4, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.Bike3UnLocked));
	}

	[Fact]
	public void HoldingMoreGamesAsksForThePageOnce()
	{
		Program.Main(new[] { "Menu", "wait", "3" });
		Assert.Equal(1, MoreGamesAsksWhileHolding("MGames"));
	}

	[Fact]
	public void StartMenuPlayOpensBikeSelectionThroughTheLoadingScreen()
	{
		Program.Main(new[] { "StartMenu", "wait", "3", "tap", "PlayBtn" });

		// The loading screen learns its target from this static rather than from the scene load
		// itself.
		Assert.Equal("bikeselection", Loading.levelName);
		Assert.Equal("LoadingScene", Scene);
	}

	[Fact]
	public void LoadingScreenSizesItsArtShowsLoadingThenLoadsItsLevel()
	{
		// Set before Main because LoadingScene reads the target level when it starts.
		Loading.levelName = "MR3DLevel-2";
		Program.Main(new[] { "LoadingScene" });
		GUIText text = Named("loadtext").guiText;
		GUITexture vehicle = Named("vehicle").guiTexture;
		// The inset is set after the scene has started and must still be 128 by 64 after the wait.
		vehicle.pixelInset = new Rect(0, 0, 128, 64);

		Program.Steps("wait", "0.02");

		Assert.Equal("Loading....", text.text);
		Assert.Equal(new Rect(0, 0, 128, 64), vehicle.pixelInset);
		Assert.Equal("MR3DLevel-2", Scene);
	}
}

public class LevelPageTests : SceneTest
{
	[Fact]
	public void NextShowsThePageAndOnlyAnUnlockedLevelIsPicked()
	{
		// With 3 levels unlocked, the tap at screen point 1200,250 turns to the second page; 0.6 s
		// later Level3 and Level4 show and Levels sits at x -50.
		Program.Main(new[] { "SelectLevel", "pref", "LevelsUnlocked", "3", "wait", "0.5", "tap", "1200", "250", "wait", "0.6" });

		Assert.True(Named("Level3").activeSelf && Named("Level4").activeSelf);
		Assert.False(Named("Level1").activeSelf || Named("Level2").activeSelf);
		Assert.Equal(-50, Named("Levels").transform.position.x, 3);
		Assert.Equal(1, Named("Level3").guiTexture.color.a, 3);
		// The locked Level4 is drawn at alpha 0.2 while the unlocked Level3 stays at 1. The third
		// argument compares to 3 decimal places.
		Assert.Equal(0.2f, Named("Level4").guiTexture.color.a, 3);

		// A tap on a locked level leaves the scene unchanged.
		Program.Steps("tap", "Level4", "wait", "0.1");
		Assert.Equal("SelectLevel", Scene);

		Program.Steps("tap", "Level3");
		Assert.Equal("Level3", Levels.levelname);
		Assert.Equal("vehicleselection", Scene);
	}

	[Fact]
	public void TapsInTheFirstThreeTenthsOfASecondAreIgnored()
	{
		Program.Main(new[] { "SelectLevel", "wait", "0.1", "tap", "Level1", "wait", "0.1" });
		Assert.Equal("SelectLevel", Scene);

		// The first tap lands at 0.1 s. Adding two more waits of 0.1 s puts this tap at about 0.3
		// s, the first moment taps count.
		Program.Steps("wait", "0.1", "tap", "Level1");
		Assert.Equal("vehicleselection", Scene);
	}
}

public class BikeSelectionTests : SceneTest
{
	[Fact]
	public void AnUnlockedBikeIsPickedAndALockedOneDoesNothing()
	{
		// Only bike 3 is unlocked by pref, so its lock hides and its play marker shows, while bike
		// 4 stays locked.
		Program.Main(new[] { "vehicleselection", "pref", "Bike3UnLocked", "true", "wait", "0.1" });
		Assert.False(Named("lock3").activeSelf);
		Assert.True(Named("play3").activeSelf && Named("lock4").activeSelf);
		Assert.False(Named("play4").activeSelf);

		Program.Steps("tap", "bike4", "wait", "0.1");
		Assert.Null(selectedBikeData.selectedbike);

		Program.Steps("tap", "bike3");
		Assert.Equal("Playerbike3", selectedBikeData.selectedbike);
		Assert.Equal("StuntLevelselection", Scene);
	}

	[Fact]
	public void AfterACompletedLevelThePickLoadsTheNextLevelOnce()
	{
		// Both statics are set before the scene starts, so the pick loads nextLevel instead of the
		// stunt level list.
		selectedBikeData.cameFromLevelCompeter = true;
		textureAllign1.nextLevel = "MR3DLevel-4";
		Program.Main(new[] { "bikeselection", "wait", "0.1", "tap", "bike1" });
		Assert.Equal("MR3DLevel-4", Scene);

		// The second run, with no reset in between, goes to StuntLevelselection, which shows the
		// come-back flag is used up by the first pick.
		Program.Main(new[] { "bikeselection", "wait", "0.1", "tap", "bike1" });
		Assert.Equal("StuntLevelselection", Scene);
	}

	[Fact]
	public void SharingUnlocksBikeTwo()
	{
		Program.Main(new[] { "bikeselection", "wait", "0.1" });
		// The share unlock is called directly while the scene is live, and the play2 marker must
		// update without a reload.
		selectedBikeData.unlockShareBike();

		Assert.True(Named("play2").activeSelf);
		Program.Steps("tap", "bike2");
		Assert.Equal("Playerbike2", selectedBikeData.selectedbike);
	}
}

public class StuntLevelTests : SceneTest
{
	[Fact]
	public void AnUnlockedLevelIsLoadedThroughTheLoadingScreen()
	{
		// Only 2 levels are unlocked, so tapping level3 keeps the scene.
		Program.Main(new[] { "StuntLevelselection", "pref", "LevelsUnlocked", "2", "wait", "0.1", "tap", "level3", "wait", "0.1" });
		Assert.Equal("StuntLevelselection", Scene);

		Program.Steps("tap", "level2");
		Assert.Equal("MR3DLevel-2", Loading.levelName);
		Assert.Equal("LoadingScene", Scene);
	}

	[Fact]
	public void LocksFollowTheSavedCountWhileTheSceneRuns()
	{
		Program.Main(new[] { "StuntLevelselection", "wait", "0.1" });
		Assert.True(Named("lock5").activeSelf);

		// The pref changes mid-run, and within 0.02 s the locks update: with 5 unlocked, lock5
		// hides and lock6 stays.
		Program.Steps("pref", "LevelsUnlocked", "5", "wait", "0.02");
		Assert.False(Named("lock5").activeSelf);
		Assert.True(Named("lock6").activeSelf);
	}
}

public class RidingTests : SceneTest
{
	static WheelCollider Wheel(string name) => Named(name).GetComponent<WheelCollider>();

	[Fact]
	public void WDrivesTheBikeOnTheGroundAndALiftedBikeIsInTheAir()
	{
		Program.Main(new[] { "MR3DLevel-1", "wait", "0.1", "hold", "W", "0.1" });

		Assert.Equal(new Vector3(0, -0.2f, 0), Named("bike").rigidbody.centerOfMass);
		// Motor torque is 15 divided by the current gear's value, which is 2.70 at rest and 2.20
		// in gear 2 in the gear test below.
		Assert.Equal(15f / 2.70f, Wheel("WheelR").motorTorque);
		Assert.Equal(15f / 2.70f, Wheel("WheelF").motorTorque);
		Assert.False(newbikecopy.isair);
		Assert.Equal(0.4f, Named("WRmesh").transform.position.y, 3);

		// Lifting the bike to y 3 raises the rear wheel mesh by 2.0, from 0.4 to 2.4, and sets the
		// static air flag.
		Program.Steps("place", "bike", "0", "3", "0", "wait", "0.1");
		Assert.True(newbikecopy.isair);
		Assert.Equal(2.4f, Named("WRmesh").transform.position.y, 3);
	}

	[Fact]
	public void BrakeHoldsEightHundredOnTheRearWheelUntilAccelarate()
	{
		// Screen point 917,84 is the accelerate control and 1088,84 the brake. Braking sets rear
		// brake torque to 800 and drops motor torque to 0 until accelerate is tapped again.
		Program.Main(new[] { "MR3DLevel-1", "wait", "0.1", "tap", "917", "84", "wait", "0.02" });
		Assert.Equal(15f / 2.70f, Wheel("WheelR").motorTorque);

		Program.Steps("tap", "1088", "84", "wait", "0.1");
		Assert.Equal(800, Wheel("WheelR").brakeTorque);
		Assert.Equal(0, Wheel("WheelR").motorTorque);

		Program.Steps("tap", "917", "84", "wait", "0.02");
		Assert.Equal(0, Wheel("WheelR").brakeTorque);
		Assert.Equal(15f / 2.70f, Wheel("WheelR").motorTorque);
	}

	[Fact]
	public void TheGearFollowsTheRearWheelRpm()
	{
		Program.Main(new[] { "MR3DLevel-1", "wait", "0.1" });
		// Setting the rear wheel rpm to 20 by hand is enough to move the bike to gear 2 on the
		// next drive.
		Wheel("WheelR").rpm = 20;

		Program.Steps("hold", "W", "0.02");
		Assert.Equal(2, Named("bike").GetComponent<newbikecopy>().currentgear);
		Assert.Equal(15f / 2.20f, Wheel("WheelR").motorTorque);
	}

	[Fact]
	public void WTiltsTheBikeOnlyWhileAWheelIsOffTheGround()
	{
		Program.Main(new[] { "MR3DLevel-1", "wait", "0.1", "hold", "W", "0.1" });
		Rigidbody body = Named("bike").rigidbody;
		// On the ground W adds no pitch spin. Only after the bike is lifted does holding W give a
		// positive x angular velocity.
		Assert.Equal(0, body.angularVelocity.x);

		Program.Steps("place", "bike", "0", "3", "0", "hold", "W", "0.1");
		Assert.True(body.angularVelocity.x > 0);
	}
}

public class CrashTests : SceneTest
{
	[Fact]
	public void ATurnedOverBikeThrowsTheRiderAndTheLevelReloadsTwoSecondsLater()
	{
		Program.Main(new[] { "MR3DLevel-2", "wait", "0.1" });
		GameObject rider = Named("charwithanimray");
		Assert.Equal(Named("bike").transform, rider.transform.parent);

		// The fourth number, 180, turns the bike over. The rider is then unparented, given a
		// rigidbody and starts the falling animation.
		Program.Steps("place", "bike", "0", "1", "0", "180", "wait", "0.1");
		Assert.Null(rider.transform.parent);
		Assert.NotNull(rider.rigidbody);
		Assert.Equal("CharAnim_Falling", rider.animation.playing);

		// At 1.8 s after the crash the rider still exists. At 2.0 s the level has reloaded and the
		// old rider object compares false as a destroyed Unity object.
		Program.Steps("wait", "1.8");
		Assert.True(rider);
		Program.Steps("wait", "0.2");
		Assert.False(rider);
		Assert.Equal("MR3DLevel-2", Scene);
	}

	[Fact]
	public void APlayingFlipEffectIsStoppedAndItsTextClearedOnTheCrash()
	{
		Program.Main(new[] { "MR3DLevel-1", "wait", "0.1" });
		// The effect is started and its text set by hand, so the crash alone must stop, hide and
		// clear them.
		JControlledCar.flipEffect.particleSystem.Play();
		JControlledCar.FlipText.text = "Flip!";

		Program.Steps("place", "bike", "0", "1", "0", "180", "wait", "0.1");
		Assert.False(JControlledCar.flipEffect.particleSystem.isPlaying);
		Assert.False(JControlledCar.flipEffect.activeSelf);
		Assert.Equal("", JControlledCar.FlipText.text);
	}
}

public class PauseTests : SceneTest
{
	/// <summary>
	/// Sets the paused state directly, with time scale 0 and both pause flags true, rather than
	/// going through a pause tap.
	/// </summary>
	static void Paused()
	{
		Program.Main(new[] { "MR3DLevel-3", "wait", "0.1" });
		Time.timeScale = 0;
		JControlledCar.gamePause = camer.gamePause = true;
	}

	[Fact]
	public void CloseHidesTheOverlayAndResumes()
	{
		Paused();
		Program.Steps("tap", "closebutton");

		Assert.False(Named("pauseScreen").activeSelf);
		Assert.True(pauseScreen.comingfromclose);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HoldingTgameAsksForTheMoreGamesPageOnce()
	{
		Paused();
		Assert.Equal(1, MoreGamesAsksWhileHolding("Tgame"));
	}

	[Theory]
	[InlineData("closebutton", "MR3DLevel-3")]
	[InlineData("reset", "MR3DLevel-3")]
	[InlineData("home", "Menu")]
	public void EachWayOutRestoresTimeAndClearsThePauseFlags(string button, string scene)
	{
		Paused();
		GameObject overlay = Named("pauseScreen");
		Program.Steps("tap", button);

		Assert.Equal(1, Time.timeScale);
		Assert.False(JControlledCar.gamePause || camer.gamePause);
		Assert.Equal(scene, Scene);
		// Reset and home load a scene, which destroys the overlay, while close only hides it, so
		// only the close button leaves it alive.
		Assert.Equal(button != "closebutton", !overlay);
	}
}
