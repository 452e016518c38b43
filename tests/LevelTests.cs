/*
 * Tests a level scene through typed input lines. Each test enters a scene from the menu with
 * EnterLevel and drives it with Do lines: handler calls, trigger and collision messages, "Forward"
 * and "Pause" presses, and "wait" steps. It then checks the singleton instances and counts console
 * lines with Logged. Park sends all four marker trigger-stay lines. Statics such as
 * ParkingClliederScript.count, CheckExit.outside and Time.timeScale carry over between tests, and
 * the Play constructor clears PlayerPrefs and restarts before each one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// This reads through Controlplayer.Instance on every access, so it follows the new player
	/// after EnterLevel restarts the game.
	/// </summary>
	static ParkingClliederScript Parking {
		get { return Controlplayer.Instance.GetComponent<ParkingClliederScript> (); }
	}

	[Fact]
	public void LevelCountsDownFromItsOwnTimeAndFailsAtZero ()
	{
		EnterLevel (7);
		Text timer = GameManger.Instance.Timer;
		// Scene 7 starts at 24 and shows 23 after one second. After 26 seconds in all it shows 0,
		// not a negative number, with the fail screen up, time frozen and one interstitial logged.
		Assert.Equal ("24", timer.text);
		Do ("wait 1");
		Assert.Equal ("23", timer.text);
		Do ("wait 25");
		Assert.Equal ("0", timer.text);
		Assert.True (GameManger.Instance.LevelFailed.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, Logged ("ad: interstitial"));
	}

	[Fact]
	public void AcceleratorGearsAndBrakeDriveTheCar ()
	{
		EnterLevel (2);
		GameManger game = GameManger.Instance;
		Controlplayer control = Controlplayer.Instance;
		Transform car = control.transform;
		float start = car.position.z;
		Do ("GameManger OnPressd", "wait 1");
		Assert.Equal (1, Logged ("sound: play engine"));
		Assert.Same (game.pressesRacerImg, game.UnpressedRacer.image.sprite);
		Assert.True (car.position.z > start);
		Assert.NotEqual (0f, control.wheelFL.eulerAngles.x);
		float released = car.position.z;
		// After the accelerator is released the car still gains z over the next second, so it
		// keeps rolling forward.
		Do ("GameManger OnRleased", "wait 1");
		Assert.Same (game.UnpressesRacerImg, game.UnpressedRacer.image.sprite);
		Assert.True (car.position.z > released);
		// "Forward" switches to reverse: the reverse button shows, the forward button hides, and z
		// then falls.
		Do ("Forward");
		Assert.True (game.revesebtn.activeSelf && !game.farwardbtn.activeSelf);
		float reversing = car.position.z;
		Do ("wait 1");
		Assert.True (car.position.z < reversing);
		// Braking for two seconds logs one skid, zeroes translation and sets rigidbody drag to 2.
		Do ("GameManger BreakPress", "wait 2");
		Assert.Equal (1, Logged ("sound: skid"));
		Assert.Equal (0f, control.translation);
		Assert.Equal (2f, control.carrigidbody.drag);
		Slider racer = control.GetComponent<Slider> ();
		// The slider is forced to 1 so the test can show that LeverStopped brings it back to 0.
		racer.value = 1f;
		Do ("Player LeverStopped", "wait 1");
		Assert.Equal (0f, racer.value);
	}

	[Fact]
	public void ClockwiseDragTurnsTheCarRightAndReleasedWheelCentres ()
	{
		EnterLevel (2);
		Controlplayer control = Controlplayer.Instance;
		// A drag from (150,250) to (250,150) turns clockwise. The heading ends between 20 and 90
		// degrees, with the front wheel 19 to 21 degrees past the body.
		Do ("GameManger OnPressd", "SteeringWheel OnPointerDown 150 250", "SteeringWheel OnDrag 250 150", "wait 1");
		float heading = control.transform.eulerAngles.y;
		Assert.InRange (heading, 20f, 90f);
		Assert.InRange (control.wheelFL.eulerAngles.y - heading, 19f, 21f);
		// In reverse the same steering lowers the heading.
		Do ("Forward", "wait 1");
		Assert.True (control.transform.eulerAngles.y < heading);
		Do ("SteeringWheel OnPointerUp 250 150", "wait 1");
		Assert.Equal (0f, SteeringWheel.Instance.GetClampedValue ());
	}

	[Fact]
	public void ParkingAllFourMarkersScoresAndSendsTheNextCar ()
	{
		EnterLevel (2);
		ParkingClliederScript parking = Parking;
		// The bay is captured before parking because parking moves endPoint to another target.
		Transform bay = parking.newTarget [parking.endPoint].transform;
		Park ();
		Assert.Equal (60f, GameManger.Instance.time);
		Assert.True (parking.CarColorGreen [1].activeSelf && !parking.CarColorGreen [0].activeSelf);
		Assert.True (parking.parkText.activeSelf);
		// Parking leaves an "Idle" object at the old bay's x, moves the player to newTarget[0],
		// and activates a different target.
		Assert.Contains (Engine.objects, o => o.tag == "Idle" && o.transform.position.x == bay.position.x);
		Assert.Equal (parking.newTarget [0].transform.position.x, parking.transform.position.x);
		Assert.NotSame (bay, parking.newTarget [parking.endPoint].transform);
		Assert.True (parking.newTarget [parking.endPoint].activeSelf);
		Do ("wait 3");
		Assert.False (parking.parkText.activeSelf);
	}

	[Fact]
	public void EveryCarTakesItsTurnAndSteersWithItsOwnWheels ()
	{
		// The outer loop enters scene 2 four times, parking up to eight times each. Before each
		// park the test checks that Controlplayer steers the active car's own front-left wheel,
		// and it requires the last car in PlayersCar to come up at least once.
		bool lastCar = false;
		for (int level = 0; level < 4; level++) {
			EnterLevel (2);
			for (int park = 0; park < 9; park++) {
				if (park > 0)
					Park ();
				int car = System.Array.FindIndex (Parking.PlayersCar, c => c.activeSelf);
				Assert.Same (Parking.WheelFL [car].transform, Controlplayer.Instance.wheelFL);
				lastCar |= car == Parking.PlayersCar.Length - 1;
			}
		}
		Assert.True (lastCar);
	}

	[Fact]
	public void ThreeMarkersOrAMarkerLeftDoNotPark ()
	{
		EnterLevel (2);
		// Three markers leave count at 0. So do Left, Right and Top after Bottom has been exited.
		Do ("Player OnTriggerStay Bottom", "Player OnTriggerStay Left", "Player OnTriggerStay Right");
		Assert.Equal (0, ParkingClliederScript.count);
		Do ("Player OnTriggerExit Bottom", "Player OnTriggerStay Top");
		Assert.Equal (0, ParkingClliederScript.count);
	}

	[Fact]
	public void SecondParkSendsTheCarToTheExitAndTheThirdCompletesForGood ()
	{
		EnterLevel (2);
		ParkingClliederScript parking = Parking;
		Park ();
		// After the second park, endPoint is 20 and the car stands at the nonzero startPoint's x.
		Park ();
		Assert.Equal (20, parking.endPoint);
		Assert.NotEqual (0, parking.startPoint);
		Assert.Equal (parking.newTarget [parking.startPoint].transform.position.x, parking.transform.position.x);
		Park ();
		// After the third park and 61 seconds, the level completes, one Unity ad is logged and
		// exactly two "(Clone)" objects exist.
		Do ("wait 61");
		Assert.True (GameManger.Instance.LevelComplete.activeSelf);
		Assert.Equal (GameManger.MainState.Completed, GameManger.Instance.CurrentStates);
		Assert.Equal (1, Logged ("ad: Unity"));
		Assert.Equal (2, Engine.objects.FindAll (o => o.name.EndsWith ("(Clone)")).Count);
	}

	[Fact]
	public void CameraHoldsOnTheStartBayThenFollowsTheCar ()
	{
		EnterLevel (2);
		SmoothFollowCS follow = SmoothFollowCS.Instance;
		Park ();
		Transform bay = Parking.newTarget [0].transform;
		Assert.False (follow.ready);
		Assert.Same (bay, follow.target);
		// Until ready, the camera sits distance behind bay 0 in z with yaw 0. After 3.5 seconds it
		// follows the accelerating car.
		Assert.Equal (bay.position.z - follow.distance, follow.transform.position.z, 3);
		Assert.Equal (0f, follow.transform.eulerAngles.y);
		Do ("wait 3.5");
		Assert.True (follow.ready);
		float z = follow.transform.position.z;
		Do ("GameManger OnPressd", "wait 1");
		Assert.True (follow.transform.position.z > z);
	}

	[Fact]
	public void ArrowPointsAtTheCurrentTarget ()
	{
		EnterLevel (2);
		Transform arrow = Named ("Arrow").transform;
		for (int park = 0; park < 2; park++) {
			Do ("wait 0.1");
			Vector3 to = Parking.newTarget [Parking.endPoint].transform.position - arrow.position;
			// The expected yaw is atan2(x, z) in degrees wrapped into [0, 360). For example, a
			// target at (-1, 0, 0) relative gives -90, which wraps to 270.
			Assert.Equal (Mathf.Repeat (Mathf.Atan2 (to.x, to.z) * Mathf.Rad2Deg, 360f), arrow.eulerAngles.y, 3);
			Park ();
		}
	}

	[Fact]
	public void ExitZoneFlagsThePlayerAndSpinsItsArrow ()
	{
		EnterLevel (2);
		Transform arrow = Named ("ExitArrow").transform;
		// A parked car in the exit zone does not flag it. The player entering and staying does,
		// and turns the arrow to 90 on z.
		Do ("Exit OnTriggerEnter ParkedCar");
		Assert.False (CheckExit.outside);
		Do ("Exit OnTriggerEnter Player", "Exit OnTriggerStay Player");
		Assert.True (CheckExit.outside);
		Assert.Equal (90f, arrow.eulerAngles.z);
		Do ("Exit OnTriggerExit Player");
		Assert.False (CheckExit.outside);
	}

	[Fact]
	public void HitsOnIdleCarsCostHealthUntilTheLevelFails ()
	{
		EnterLevel (2);
		Slider health = Controlplayer.Instance.GetComponent<ReducePlayerHealthOnBarrierCollied> ().HealthBar;
		// The exit costs nothing and each parked-car hit costs 5. Twenty hits reach 0 with play
		// still running, and only the 21st fails the level.
		Do ("Player OnCollisionEnter Exit");
		Assert.Equal (100f, health.value);
		Do ("Player OnCollisionEnter ParkedCar");
		Assert.Equal (95f, health.value);
		Assert.Equal (1, Logged ("sound: crash"));
		for (int hit = 0; hit < 19; hit++)
			Do ("Player OnCollisionEnter ParkedCar");
		Assert.Equal (0f, health.value);
		Assert.Equal (GameManger.MainState.GamePlay, GameManger.Instance.CurrentStates);
		Do ("Player OnCollisionEnter ParkedCar");
		Assert.Equal (GameManger.MainState.LvlFailed, GameManger.Instance.CurrentStates);
	}

	[Fact]
	public void PauseResumeRestartAndHome ()
	{
		EnterLevel (2);
		GameManger game = GameManger.Instance;
		// While paused, the timer reads 49 after two seconds of waiting, with time stopped and one
		// Heyzap ad logged.
		Do ("Pause", "wait 2");
		Assert.True (game.PasueScreen.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal ("49", game.Timer.text);
		Assert.Equal (1, Logged ("ad: Heyzap"));
		Do ("Resume");
		Assert.True (game.GamePlayScreen.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Do ("Pause", "Restart");
		Assert.NotSame (game, GameManger.Instance);
		Assert.Equal (2, Application.loadedLevel);
		Do ("Pause", "Home");
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>
	/// Scene 3 leads to scene 4 and scene 7 wraps to 2. In both cases Level_(scene+1) is saved as
	/// 1.
	/// </summary>
	[Theory]
	[InlineData (3, 4)]
	[InlineData (7, 2)]
	public void NextLevelSavesTheNextSceneAndLoadsIt (int scene, int next)
	{
		EnterLevel (scene);
		Park ();
		Park ();
		Park ();
		Do ("wait 0.1", "Next");
		Assert.Equal (next, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_" + (scene + 1)));
	}

	[Fact]
	public void BackKeyLoadsStartAppAndQuits ()
	{
		EnterLevel (2);
		// Entering the level logs the StartApp load once, and Escape makes Typed report "quit".
		Assert.Equal (1, Logged ("ad: StartApp loaded"));
		Assert.Equal ("quit", Do ("key Escape"));
	}
}
