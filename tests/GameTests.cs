/*
 * Each test builds a Host for a level, drives it with the console's own commands and asserts on
 * script fields, the stub GUI's drawn list and the captured console output. Level 1 stands for the
 * dumper scene and level 4 for the tractor-trailer. Host, the scripts and the stubs keep their
 * state in statics, so the tests run one at a time. Some tests reset a static before loading, so
 * that an assertion proves the level set it. Every command used here runs at least one frame, so
 * each assertion sees the state after a frame.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the game does, each through a level's scene and the example's frame loop.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Captures everything the scripts and stubs print, so sound lines can be asserted. Each test
	/// gets a new instance and so a fresh writer.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
	}

	static Host Level(int n, params string[] commands)
	{
		Host host = new Host(n);
		foreach (string command in commands)
			host.Command(command);
		return host;
	}

	[Fact]
	public void StartingALevelResetsTheTruckLaysOutTheHudAndPlaysTheStartSound()
	{
		// Set beforehand so that the assertion proves loading the level clears it.
		dumperscript.isCrashed = true;
		Host host = Level(1);
		dumperscript dumper = (dumperscript)host.script;
		Assert.False(dumperscript.isCrashed);
		Assert.Equal("accelerator", dumper.ForwardButtonNormalText.name);
		Assert.Equal(new Rect(1470, 670, 100, 278), dumperscript.btnForwardRect);
		Assert.Equal("EngineIdle", host.script.audio.clip.name);
		Assert.Contains("sound: startsound\nsound: EngineIdle in 2 s", output.ToString());
		Assert.True(GamePlayManager.Instance.gearDriveobject.activeSelf);
		Assert.False(GamePlayManager.Instance.gearReverseobject.activeSelf);

		// Zeroed first, so the 20 must come from level 4's start.
		PlayerCar_Script.brakevaue = 0;
		Host trailer = Level(4);
		Assert.Equal(20, PlayerCar_Script.brakevaue);
		Assert.Equal(new Rect(1470, 670, 100, 278), PlayerCar_Script.btnForwardRect);
		Assert.Equal("28 Days Later_0", ((PlayerCar_Script)trailer.script).labels.font.name);
		Assert.True(((TrailerGamePlayerManager)trailer.controls).gearDriveobject.activeSelf);
		Assert.False(((TrailerGamePlayerManager)trailer.controls).gearReverseobject.activeSelf);
	}

	[Fact]
	public void DumperControlsTurnIntoTorqueBrakesAndGear()
	{
		dumperscript dumper = (dumperscript)Level(1, "Drive", "RaceDown").script;
		Assert.Equal(0.9f, dumperscript.throttle);
		// The same throttle gives 5.625 here and 11.25 on the trailer, twice as much.
		Assert.Equal(5.625f, dumper.FrontLeftWheel.motorTorque);
		Level(1, "Drive", "RaceDown", "RaceUp");
		Assert.Equal(0, dumperscript.throttle);

		dumper = (dumperscript)Level(1, "BraekDown").script;
		Assert.Equal(20, dumper.BackRightWheel.brakeTorque);
		Assert.True(GameObject.Find("leftendicater").renderer.enabled);
		dumper = (dumperscript)Level(1, "BraekDown", "BraekUp").script;
		Assert.Equal(0, dumper.BackRightWheel.brakeTorque);
		Assert.False(GameObject.Find("rightendicater").renderer.enabled);

		dumper = (dumperscript)Level(1, "Reverse", "RaceDown").script;
		Assert.Equal(-5.625f, dumper.FrontRightWheel.motorTorque);
		Assert.True(GamePlayManager.Instance.gearReverseobject.activeSelf);
		Assert.False(GamePlayManager.Instance.gearDriveobject.activeSelf);
		// Drive straight after Reverse, with no throttle, leaves the dumper in parking gear. With
		// RaceDown in between, it drives forward at 0.9.
		Level(1, "Reverse", "Drive");
		Assert.True(dumperscript.isParkingGear);
		Assert.True(GamePlayManager.Instance.gearDriveobject.activeSelf);
		Level(1, "Reverse", "RaceDown", "Drive");
		Assert.Equal(0.9f, dumperscript.throttle);
	}

	[Fact]
	public void TrailerControlsTurnIntoTorqueBrakesAndGear()
	{
		PlayerCar_Script truck = (PlayerCar_Script)Level(4, "Drive", "RaceDown").script;
		Assert.Equal(11.25f, truck.FrontLeftWheel.motorTorque);
		truck = (PlayerCar_Script)Level(4, "Drive", "RaceDown", "RaceUp", "BraekDown").script;
		Assert.Equal(0, truck.FrontLeftWheel.motorTorque);
		Assert.Equal(20, truck.FrontRightWheel.brakeTorque);
		Host host = Level(4, "Reverse", "RaceDown");
		Assert.Equal(-11.25f, ((PlayerCar_Script)host.script).FrontLeftWheel.motorTorque);
		Assert.True(((TrailerGamePlayerManager)host.controls).gearReverseobject.activeSelf);
		host.Command("Drive");
		Assert.Equal(11.25f, ((PlayerCar_Script)host.script).FrontLeftWheel.motorTorque);
	}

	[Fact]
	public void ReversingShowsTheRearCamera()
	{
		dumperscript dumper = (dumperscript)Level(1, "Reverse", "RaceDown").script;
		Assert.True(dumper.camera2.activeSelf);
		Assert.False(dumper.camera1.activeSelf);
		dumper = (dumperscript)Level(1, "Drive", "RaceDown").script;
		Assert.True(dumper.camera1.activeSelf);
	}

	[Fact]
	public void StopTruckHoldsBackReverseKeepsDriveShowingAndMakesRaceDownToggle()
	{
		Host host = Level(4, "Reverse");
		TrailerGamePlayerManager controls = (TrailerGamePlayerManager)host.controls;
		// Set directly rather than through a command.
		GUIManager.Instance.stopTruck = true;
		host.Command("RaceDown");
		Assert.Equal(0, PlayerCar_Script.throttle);
		Assert.True(controls.gearDriveobject.activeSelf);
		Assert.False(controls.gearReverseobject.activeSelf);
		// A second RaceDown while stopped turns race off again.
		host.Command("RaceDown");
		Assert.False(controls.race);
		host.Command("Reverse");
		Assert.False(GUIManager.Instance.stopTruck);
		Assert.Equal(-0.9f, PlayerCar_Script.throttle);
	}

	[Fact]
	public void AFingerOnTheLeftHalfSteersTheFrontWheels()
	{
		// A screen width of 1600 makes a quarter 400, so x 300 gives (300 − 400) / 400 = −0.25.
		// The wheels turn ten degrees per unit, so the angle is −2.5.
		Host host = Level(1, "touch 300 500");
		Assert.Equal(-0.25f, dumperscript.xAxis);
		Assert.Equal(-2.5f, ((dumperscript)host.script).FrontLeftWheel.steerAngle);
		host.Command("lift");
		Assert.Equal(0, ((dumperscript)host.script).FrontRightWheel.steerAngle);

		// x 700 gives 0.75, so 7.5 degrees. x 1200 lies past the left half, which ends at 800, so
		// the axis drops to 0.
		host = Level(4, "touch 700 500");
		Assert.Equal(7.5f, ((PlayerCar_Script)host.script).FrontLeftWheel.steerAngle);
		host.Command("touch 1200 100");
		Assert.Equal(0, PlayerCar_Script.xAxis);
	}

	[Fact]
	public void EngineRpmShiftsGearAndSetsPitchDragAndSpeed()
	{
		// rpm 100 picks gear 2 and sets pitch 2 in the first frame, and one more frame gives 5/3.
		// Speed is 100π/60 ≈ 5.236, as the host's rpm command sets it, and drag is speed / 250.
		Host host = Level(1, "rpm 100");
		dumperscript dumper = (dumperscript)host.script;
		Assert.Equal(2, dumper.CurrentGear);
		Assert.Equal(2, host.script.audio.pitch);
		host.Command("frames");
		Assert.Equal(5f / 3, host.script.audio.pitch, 3);
		Assert.Equal(100 * (float)Math.PI / 60, GameConstants.PlayerCarSpeed, 3);
		Assert.Equal(GameConstants.PlayerCarSpeed / 250, host.script.rigidbody.drag, 5);
	}

	[Fact]
	public void GearShiftPicksTheFittingGearOrKeepsTheCurrentOne()
	{
		// A lower rpm drops to gear 1, and below that the gear stays at 1.
		Host host = Level(4, "rpm 100");
		PlayerCar_Script truck = (PlayerCar_Script)host.script;
		Assert.Equal(2, truck.CurrentGear);
		host.Command("rpm 40");
		Assert.Equal(1, truck.CurrentGear);
		host.Command("rpm 10");
		Assert.Equal(1, truck.CurrentGear);
	}

	[Fact]
	public void SpaceBrakesWhileHeld()
	{
		// Held space brakes at 20 on the dumper and at 10 on the trailer's back wheels, and it
		// lights the dumper's left lamp.
		Host host = Level(1, "press space");
		Assert.Equal(20, dumperscript.brakevaue);
		Assert.True(GameObject.Find("leftendicater").renderer.enabled);
		host.Command("release space");
		Assert.Equal(0, dumperscript.brakevaue);

		PlayerCar_Script truck = (PlayerCar_Script)Level(4, "press space").script;
		Assert.Equal(10, truck.BackLeftWheel.brakeTorque);
		// There is no assertion, so this passes as long as releasing an unpressed key runs without
		// throwing.
		Level(4, "release space");
	}

	[Fact]
	public void EscapePausesAndThenResumes()
	{
		Host host = Level(1, "press escape");
		dumperscript dumper = (dumperscript)host.script;
		Assert.True(dumper.isPaused);
		Assert.False(host.script.audio.isPlaying);
		host.Command("release escape");
		host.Command("press escape");
		Assert.False(dumper.isPaused);

		host = Level(4, "press escape", "release escape", "press escape");
		Assert.False(((PlayerCar_Script)host.script).isPaused);
	}

	[Fact]
	public void TheHudIsDrawnScaledAndItsPauseButtonPauses()
	{
		// Cleared because statics outlive earlier tests.
		PlayerCar_Script.BrakeButtonPressed = false;
		Host host = Level(4, "Drive");
		// Each entry is the image name and rect after group offsets, laid out for the 1600 × 960
		// screen. GUI.Button entries start with "button ".
		Assert.Equal(new[] { "accelerator (1470, 670, 100, 278)", "parking (1320, 360, 260, 260)", "brake (1310, 810, 140, 138)", "button pause (1460, 19, 120, 118)" }, GUI.drawn);
		// (1500, 50) falls inside the pause button (1460, 19, 120, 118), since 1460 ≤ 1500 < 1580
		// and 19 ≤ 50 < 137.
		host.Command("click 1500 50");
		Assert.True(((PlayerCar_Script)host.script).isPaused);
		host.Command("release escape");
		host.Command("press escape");
		Assert.False(((PlayerCar_Script)host.script).isPaused);

		host = Level(1, "click 1500 50");
		Assert.True(((dumperscript)host.script).isPaused);
	}

	[Fact]
	public void DumperDialogsResumeOrLoadTheNextLevel()
	{
		Host host = Level(1, "press escape");
		Assert.Equal("pause-menu-frame (360, 79, 880, 668)", GUI.drawn[0]);
		// The click falls inside the pause menu's frame and resumes the game, and the idle engine
		// sound restarts.
		host.Command("click 500 450");
		Assert.False(((dumperscript)host.script).isPaused);
		Assert.Contains("sound: EngineIdle\n", output.ToString());
		// One more frame shows the HUD again in place of the menu.
		host.Command("frames");
		Assert.Equal("accelerator (1470, 670, 100, 278)", GUI.drawn[0]);

		// Parking at the target brings up the completed dialog. Its click loads level 2, whose
		// scene index is 3, with a fresh Playing state.
		host.Command("at 0 40");
		Assert.Equal("level-cmplted-frame (360, 79, 880, 668)", GUI.drawn[0]);
		host.Command("click 500 450");
		Assert.Equal(2, host.level);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(GameManager.MainStates.Playing, GameManager.Instance.mainstate);
	}

	[Fact]
	public void ParkingCompletesTheLevelAndUnlocksTheNext()
	{
		// Finishing level 1 stores LockLevel 2 and hides level 2's lock, while level 3's lock
		// stays.
		Level(1, "at 1 38");
		Assert.Equal(GameManager.MainStates.LevelComplete, GameManager.Instance.mainstate);
		Assert.True(GUIManager.Instance.stopRace);
		Assert.Equal(2, PlayerPrefs.GetInt("LockLevel"));
		Assert.False(GUIManager.Instance.unLock2.activeSelf);
		Assert.True(GUIManager.Instance.unLock3.activeSelf);
	}

	[Fact]
	public void ATruckOutsideTheParkingAreaHasNotParked()
	{
		// On level 1, x 5.5 is too far from the target. On level 4, x 2.5 is too far but (1.5,
		// 41.5) parks, which unlocks level 5.
		Level(1, "at 5.5 40");
		Assert.Equal(GameManager.MainStates.Playing, GameManager.Instance.mainstate);
		Host host = Level(4, "at 2.5 40");
		Assert.Equal(GameManager.MainStates.Playing, GameManager.Instance.mainstate);
		host.Command("at 1.5 41.5");
		Assert.Equal(GameManager.MainStates.LevelComplete, GameManager.Instance.mainstate);
		Assert.Equal(5, PlayerPrefs.GetInt("LockLevel"));
		Assert.False(GUIManager.Instance.unLock5.activeSelf);
	}

	[Fact]
	public void CrashesEndTheLevelAndTriggersSoundTheHorn()
	{
		// Only tagged hits count. Untagged changes nothing and Crash fails a dumper level. Aicar
		// ends the trailer game with a glass sound, but there is no horn until a trigger.
		Host host = Level(1, "hit Untagged");
		Assert.Equal(GameManager.MainStates.Playing, GameManager.Instance.mainstate);
		host.Command("hit Crash");
		Assert.Equal(GameManager.MainStates.LevelFailed, GameManager.Instance.mainstate);
		Assert.True(GUIManager.Instance.stopRace);

		host = Level(4, "hit Aicar");
		Assert.Equal(GameManager.MainStates.GameOver, GameManager.Instance.mainstate);
		Assert.Contains("sound: Glass_Break-sound_artist-958181291\n", output.ToString());
		Assert.DoesNotContain("sound: horn", output.ToString());
		host.Command("trigger");
		Assert.Contains("sound: horn", output.ToString());
	}

	[Fact]
	public void TimeRunningOutFailsADumperLevelAndEndsATrailerGame()
	{
		Host host = Level(1);
		// The 0.03 s left runs out within three frames of 0.02. The level fails, the text reads
		// 0:00 and, with stopRace set, the timer then stays still.
		GUIManager.Instance.timer = 0.03f;
		host.Command("frames 3");
		Assert.Equal(GameManager.MainStates.LevelFailed, GameManager.Instance.mainstate);
		Assert.Equal("0:00", GUIManager.Instance.gameOverTxt.text);
		float stopped = GUIManager.Instance.timer;
		host.Command("frames");
		Assert.Equal(stopped, GUIManager.Instance.timer);

		host = Level(4);
		// One frame of 0.02 outruns the 0.01 left on the trailer, which ends the game.
		GUIManager.Instance.timer = 0.01f;
		host.Command("frames");
		Assert.Equal(GameManager.MainStates.GameOver, GameManager.Instance.mainstate);
	}

	[Fact]
	public void TimerTextShowsMinutesAndSeconds()
	{
		// 51 frames take 1.02 s off 160, leaving 158.98. The 158 whole seconds print as 2:38, and
		// 5 seconds print as 0:05.
		Level(1, "frames 51");
		Assert.Equal("2:38", GUIManager.Instance.gameOverTxt.text);
		Assert.Equal("0:05", GUIManager.Instance.GetTimeString(5));
	}

	[Fact]
	public void CameraViewsCycle()
	{
		Host host = Level(1);
		Transform camera = host.truck.transform.FindChild("Camera");
		// The dumper cycles through four views, so the fifth press returns to the first.
		host.Command("setCameraView");
		Assert.Equal(new Vector3(0, 12, -15), camera.position);
		host.Command("setCameraView");
		Assert.Equal(new Vector3(0, 8, -20), camera.position);
		host.Command("setCameraView");
		host.Command("setCameraView");
		host.Command("setCameraView");
		Assert.Equal(new Vector3(0, 12, -15), camera.position);

		// The trailer's views repeat after two presses.
		host = Level(4, "setCameraView");
		camera = host.truck.transform.FindChild("Camera");
		Assert.Equal(new Vector3(0, 15, -30), camera.position);
		host.Command("setCameraView");
		Assert.Equal(-0.59f, camera.position.x, 4);
		Assert.Equal(5.3f, camera.position.y, 4);
		Assert.Equal(2.9f, camera.position.z, 4);
		host.Command("setCameraView");
		Assert.Equal(new Vector3(0, 15, -30), camera.position);
	}

	[Fact]
	public void ResetPutsTheControlsBackToDriveAndStopsTheTruck()
	{
		// Reset after reversing puts both trucks back in parking gear with no throttle. It also
		// stops the dumper, shows its front camera and clears both reset flags once they are
		// handled.
		Host host = Level(1, "Reverse", "RaceDown", "rpm 100", "ResetTruck");
		Assert.True(dumperscript.isParkingGear);
		Assert.Equal(0, dumperscript.throttle);
		Assert.True(GamePlayManager.Instance.gearDriveobject.activeSelf);
		Assert.Equal(0, host.script.rigidbody.velocity.magnitude);
		Assert.True(GameObject.Find("Camera").activeSelf);
		Assert.False(GUIManager.Instance.reset || GUIManager.Instance.reset1);

		host = Level(4, "Reverse", "RaceDown", "ResetTruck");
		Assert.True(PlayerCar_Script.isParkingGear);
		Assert.Equal(0, PlayerCar_Script.throttle);
		Assert.True(((TrailerGamePlayerManager)host.controls).gearDriveobject.activeSelf);
	}
}
