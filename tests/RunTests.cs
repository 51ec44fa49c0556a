/*
 * Plays level 1 from the objective screen, then drives the runner with buttons, taps and the Host
 * clock, and checks GameController_script, PlayerMovements, the HUD and the saved totals. MoveTo
 * teleports the player just before a piece of track, and RunTo advances frames until a z is
 * reached or the player falls idle. So a death ends the loop early, and Z shows where it happened.
 * InGameScreen reads which of the hud, pause, death or win screens the menu group has moved to.
 */
using UnityEngine;
using Xunit;

/// <summary>A run of a level, played from the objective screen as a player would.</summary>
public class RunTests : Game
{
	static GameController_script GC { get { return GameController_script.instance; } }
	static PlayerMovements.playerStates State { get { return Player.playerCurrentState; } }
	static string HudKeys { get { return Host.Text("Hud+Menu/MenuGroup/Hud/starHudGroup/MainText"); } }
	static Transform Hud(string path) { return GameObject.Find("Hud+Menu/MenuGroup/Hud/" + path).transform; }

	/// <summary>
	/// Places the player at x and y 0, so each test reaches a hurdle without having to pass the
	/// track before it.
	/// </summary>
	static void MoveTo(float z) { Player.transform.position = new Vector3(0, 0, z); }

	[Fact]
	public void SetUpTakesTheRunnerAndDistanceFromTheMenu()
	{
		// Next selects the second runner, whose run speed of 5.3 and rig are set up in the level;
		// the first runner's rig is moved down to y -100.
		Press("Play", "Next", "PlayLevel1");
		Host.Frame();
		Assert.Equal(5.3f, Player.runSpeed);
		Assert.Equal(1000, Player.distanceToRun);
		Assert.Equal(0, GameObject.Find("Scenes/Scene01_all/Monkey_Rig").transform.position.y);
		Assert.Equal(-100, GameObject.Find("Scenes/Scene01_all/Turtle_Rig_Group").transform.position.y);
	}

	[Fact]
	public void ALevelWithoutTheMenuRunsAThousand()
	{
		// Loading level 4 with no menu before it still gives a run of 1000, and one second of
		// running adds about 5 to the distance.
		Engine.Reset();
		Engine.LoadLevel(4);
		Host.Wait(1);
		Assert.Equal(1000, Player.distanceToRun);
		Assert.InRange(GC.distance, 4.9f, 5.1f);
	}

	[Fact]
	public void ARunToItsDistanceEndsOnTheWinScreenWithStarsSaved()
	{
		Play();
		// Giant lets the runner pass every hurdle, so the run reaches its distance. The loop stops
		// just after 250 to check the HUD's metre text.
		Press("Giant");
		while (GC.distance < 251)
			Host.Frame();
		Assert.Equal("250m", Host.Text("Hud+Menu/MenuGroup/Hud/scoreHudGroup/Plane/Text"));
		Assert.Equal(GC.star + "", HudKeys);
		RunTo(2000);
		// After passing 1000, the run shows the win screen and saves three stars, the distance,
		// and 1000 starting keys plus those collected.
		Assert.Equal(3, InGameScreen);
		Assert.Equal(3, PlayerPrefs.GetInt("A|levelStars|0"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalDistance"));
		Assert.Equal(1000 + GC.star, PlayerPrefs.GetInt("TotalKeys"));
		Assert.Equal("starOn", Find<MeshRenderer>("Hud+Menu/MenuGroup/Win/StarGroup/star3").material.mainTexture.name);
	}

	[Fact]
	public void ButtonsJumpSlideAndRecordTurnsAndInputPausePauses()
	{
		Play();
		Press("Jump_Button");
		Assert.Equal(PlayerMovements.playerStates.jumping, State);
		Host.Wait(1);
		Assert.Equal(PlayerMovements.playerStates.running, State);
		Host.DoubleTap();
		Assert.Equal(PlayerMovements.playerStates.sliding, State);
		Press("Left_Button");
		Assert.Equal(PlayerMovements.directions.left, Player.turnDirection);
		Press("Right_Button");
		Assert.Equal(PlayerMovements.directions.right, Player.turnDirection);
		Press("Pause_Button");
		float z = Z;
		Host.Wait(1);
		Assert.Equal(z, Z);
		// The pause screen is index 1: the menu group at y -950 gives (-950 + 1000) / 50 = 1.
		Assert.Equal(1, InGameScreen);
		Press("Resume");
		Host.Wait(0.5f);
		Assert.True(Z > z);
	}

	[Theory]
	[InlineData("Hurdle_Jump")]
	[InlineData("Hurdle_Slide")]
	[InlineData("Hurdle_SlideOrJump")]
	[InlineData("Hurdle_Deadly")]
	public void AHurdleKillsARunningPlayer(string hurdle)
	{
		Play();
		// Starting 2 before the hurdle without pressing any move, the player dies before reaching
		// it and the death screen, index 2, is shown.
		float z = GameObject.Find("Track/" + hurdle).transform.position.z;
		MoveTo(z - 2);
		RunTo(z + 2);
		Assert.Equal(PlayerMovements.playerStates.idle, State);
		Assert.True(Z < z);
		Assert.Equal(2, InGameScreen);
	}

	[Fact]
	public void SandTrapAndNetKillInTheirOwnWay()
	{
		Play();
		MoveTo(30);
		RunTo(36);
		// The sand trap holds the player at 33, short of 36.
		Assert.Equal(33, Z);
		Press("Restart");
		Animation net = Find<Animation>("Track/Net");
		MoveTo(37);
		RunTo(42);
		Assert.Equal("trigger", net.played);
		Assert.False(Shown("Track/Net"));
		// A net death lowers the camera point to 1.5, where an ordinary death raises it to 2.5.
		Assert.Equal(1.5f, GameObject.Find("player/shadow/camViewPoint").transform.localPosition.y);
		Assert.Equal(2, InGameScreen);
	}

	[Fact]
	public void EachHurdleIsPassedInItsOwnMoveAndAHeartTakesOneHit()
	{
		Play();
		// Each hurdle needs its own move: jump, slide, then three jumps. DoubleLife gives one
		// heart, which the next hit before 70 uses up, leaving the player running.
		RunTo(10.5f);
		Press("Jump_Button");
		RunTo(17.5f);
		Host.DoubleTap();
		RunTo(24.5f);
		Press("Jump_Button");
		RunTo(31.5f);
		Press("Jump_Button");
		RunTo(38.5f);
		Press("Jump_Button");
		RunTo(43);
		Press("DoubleLife");
		Assert.Equal(1, Player.hearts);
		RunTo(70);
		Assert.Equal(PlayerMovements.playerStates.running, State);
		Assert.Equal(0, Player.hearts);
	}

	[Fact]
	public void AHugePlayerPassesEveryHurdle()
	{
		Play();
		Press("Giant");
		Assert.True(Player.isPlayerHuge);
		RunTo(49);
		Assert.Equal(PlayerMovements.playerStates.running, State);
	}

	[Fact]
	public void ALeftTurnKillsOnlyAPlayerWithNoLeftRecorded()
	{
		Play();
		MoveTo(56);
		// With left recorded, the first turn only logs a collision. After Right_Button the next
		// turn kills.
		Assert.Contains("Collision EnterMainCollider", Output(() => RunTo(62)));
		Assert.Equal(PlayerMovements.directions.left, Player.turnDirection);
		Press("Right_Button");
		Assert.Contains("You are deadMainCollider", Output(() => RunTo(70)));
		Assert.Equal(PlayerMovements.playerStates.idle, State);
	}

	[Fact]
	public void ACheckpointAddsFiftyAtMostOnceInTenSeconds()
	{
		Play();
		MoveTo(147);
		float d = GC.distance;
		RunTo(152);
		// The checkpoint adds 50 on top of about 5 metres run. A second pass within ten seconds
		// adds only the run.
		Assert.InRange(GC.distance - d, 54, 56);
		MoveTo(147);
		d = GC.distance;
		RunTo(152);
		Assert.InRange(GC.distance - d, 4, 6);
	}

	[Fact]
	public void ATouchedKeyCountsOnceAndComesBackAtTheNextPoint()
	{
		Play();
		KeyGenerator_Script keys = Find<KeyGenerator_Script>("Track/KeyGenerator");
		// Its first key starts at the point at startIndex. Once touched, it counts one key and
		// moves 20 points ahead after about two seconds.
		Transform key = keys.transform.Find("Key_" + keys.startIndex);
		Assert.Equal(keys.kPList_p[keys.startIndex], key.position);
		RunTo(key.position.z);
		Assert.Equal(1, GC.star);
		Assert.Equal("1", HudKeys);
		Host.Wait(2.1f);
		Assert.Equal(keys.kPList_p[keys.startIndex + 20], key.position);
		Transform manager = GameObject.Find("Track/KeyManager_Group/KeyManager").transform;
		// The key manager waits at y 1000 until the player reaches 285.
		Assert.Equal(1000, manager.localPosition.y);
		MoveTo(285);
		Host.Frame();
		Assert.Equal(0, manager.localPosition.y);
	}

	[Fact]
	public void TheGoldKeyMovesOnKeepingItsPointsRotation()
	{
		Play();
		KeyGenerator_Script keys = Find<KeyGenerator_Script>("Track/KeyGenerator");
		Transform gold = System.Array.Find(Object.FindObjectsOfType<StarCollection_Script>(), k => k.keyType == KeyType.Gold).transform.parent;
		MoveTo(gold.position.z - 3);
		RunTo(gold.position.z);
		Host.Wait(2.1f);
		int point = System.Array.IndexOf(keys.kPList_p, gold.position);
		// After moving, the gold key's y angle matches its new point's rotation to two decimal
		// places.
		Assert.Equal(keys.kPList_q[point].eulerAngles.y, gold.eulerAngles.y, 2);
	}

	[Fact]
	public void TheMagnetDrawsKeysInAndAnEmptyPowerUpHides()
	{
		// Set before Play so that one magnet empties the count. The empty Magnet group then moves
		// to y 50, while Giant stays at 13.
		Controller.powerupCount[0] = 1;
		Play();
		Press("Magnet");
		Assert.Equal(0, PlayerPrefs.GetInt("Magnet"));
		Assert.Equal(50, Hud("Magnet_grp").localPosition.y);
		Assert.Equal(13, Hud("Giant_grp").localPosition.y);
		Host.Wait(1);
		float at = GameObject.Find("player/shadow/MainCollider").transform.position.z;
		// After a second of magnet, no key is left between 1 and 4.5 units ahead of the collider.
		foreach (keyPasses key in Object.FindObjectsOfType<keyPasses>())
			Assert.False(key.transform.position.z > at + 1 && key.transform.position.z < at + 4.5f);
	}

	[Fact]
	public void APowerUpButtonIsOffWhileItsTimerRuns()
	{
		Play();
		// The second press is ignored while the timer runs, so only one of three is used. Half the
		// timer is left after 5 seconds, and the effect ends after about 10.
		Press("Giant", "Giant");
		Assert.Equal(2, Controller.powerupCount[1]);
		Host.Wait(5);
		Assert.InRange(Hud("Giant_grp/Timer").localScale.x, 0.4f, 0.6f);
		Host.Wait(5.2f);
		Assert.False(Player.isPlayerHuge);
		Press("Giant");
		Assert.Equal(1, Controller.powerupCount[1]);
	}

	[Fact]
	public void PauseStopsTheRunAndResumeGoesOn()
	{
		Play();
		Host.Wait(1);
		Press("Pause");
		Assert.Equal(1, InGameScreen);
		float d = GC.distance;
		string keys = HudKeys;
		// While paused, neither distance nor the HUD key text changes, even when a key is added.
		GC.addStar(1);
		Host.Wait(1);
		Assert.Equal(d, GC.distance);
		Assert.Equal(keys, HudKeys);
		Press("Resume");
		Assert.Equal(0, InGameScreen);
		Host.Wait(0.5f);
		Assert.True(GC.distance > d);
		Press("Pause", "MainMenu");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuScriptPausesOnPAndATapResumes()
	{
		Play();
		// The separate pause menu under Menus reacts to P, and a double tap brings its HUD back.
		Host.Key(KeyCode.P);
		Assert.True(GC.GamePaused);
		Assert.Equal(Vector3.zero, GameObject.Find("Menus/PauseMenu").transform.localPosition);
		Host.DoubleTap();
		Assert.False(GC.GamePaused);
		Assert.Equal(Vector3.zero, GameObject.Find("Menus/Hud").transform.localPosition);
	}

	[Fact]
	public void DeathSavesTheRunsKeysAndShowsTheRunOnTheDeathScreen()
	{
		Play();
		string shown = Output(() => RunTo(12));
		Assert.Contains("interstitial at Game Over", shown);
		Assert.Equal(2.5f, GameObject.Find("player/shadow/camViewPoint").transform.localPosition.y);
		Assert.Equal((int)GC.distance + "", Host.Text("Hud+Menu/MenuGroup/Death/Distance"));
		Assert.Equal(50, GameObject.Find("Hud+Menu/MenuGroup/Death/facebook").transform.localPosition.y);
		// The death screen shows collected keys as a count over 500. They are saved, so the
		// restart totals 1000 plus them.
		int keys = int.Parse(Host.Text("Hud+Menu/MenuGroup/Death/Keys").Replace("/500", ""));
		Assert.True(keys > 0);
		Start();
		Assert.Equal(1000 + keys, Controller.totalKeys);
	}

	[Fact]
	public void AFinishedRunWithoutStarsShowsTheFinishedLayoutAndPostsIt()
	{
		Play();
		// A distance of 8 lets the run finish before any hurdle, with no stars. The death screen
		// then uses its finished layout: the Facebook button at -3 and the second background
		// shown.
		Player.distanceToRun = 8;
		RunTo(20);
		Assert.Equal(2, InGameScreen);
		Assert.Equal(-3, GameObject.Find("Hud+Menu/MenuGroup/Death/facebook").transform.localPosition.y);
		Assert.True(Find<MeshRenderer>("Hud+Menu/MenuGroup/Death/BG_gui/BG2").enabled);
		string posted = Output(() => Press("PostFacebook", "PostTwitter"));
		Assert.Contains("Facebook post: Collected " + GC.star + " keys and earned 0 stars.", posted);
		Assert.Contains("Twitter post: Collected " + GC.star + " keys and earned 0 stars", posted);
	}

	[Fact]
	public void RestartReloadsTheLevelAndMainLoadsTheMenu()
	{
		Play();
		RunTo(12);
		Press("Restart");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(PlayerMovements.playerStates.running, State);
		// After Restart the level runs again with KilledByObs set.
		Assert.True(Controller.KilledByObs);
		RunTo(12);
		Press("Main");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheGameCameraFollowsTheRunnerAfterTheIntro()
	{
		Play();
		// The intro camera is already off right after Play. Two seconds later the game camera is
		// within 4 units of the runner's pointer and facing along the track.
		Assert.False(Find<Camera>("IntroCamera").enabled);
		Host.Wait(2);
		Transform cam = GameObject.Find("GameCamera").transform;
		Assert.InRange(Vector3.Distance(cam.position, GameObject.Find("player/shadow/camPointer").transform.position), 0, 4);
		Assert.True(cam.forward.z > 0.9f);
	}

	[Fact]
	public void TheTrailSpawnerLaysKeysAndACheckpointThatDeleteDelayedClears()
	{
		Play();
		// After 14 seconds the spawner has laid checkpoint 0 and key 25, and key 1 has been
		// cleared.
		Host.Wait(14);
		Assert.True(Shown("TrailCheckpoints/CP_0"));
		Assert.True(Shown("TrailKeys/25"));
		Assert.False(Shown("TrailKeys/1"));
	}
}
