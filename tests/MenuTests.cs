/*
 * Drives the menu scene as a player would, through named button presses, key presses and mouse
 * drags sent via Host, then checks controller fields, PlayerPrefs and object positions. Each test
 * gets a fresh start and a PlayerPrefs file of its own from the Game constructor. A test that
 * calls Start again stands for quitting and relaunching, so values checked after it come from the
 * save. Tests that seed PlayerPrefs call Save before that restart so the new start can read them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Boot and the menu's screens, driven by presses as a player would.</summary>
public class MenuTests : Game
{
	/// <summary>
	/// Looked up on every access, so after a restart it returns the new scene's menu and not a
	/// stale one.
	/// </summary>
	static MenuSelect_Script Menu { get { return Find<MenuSelect_Script>("Menu"); } }

	[Fact]
	public void FirstStartSavesTheStartingKeysAndLaterStartsReadTheSave()
	{
		// The game starts in scene 0, which hands over to the menu at index 1.
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("Menu/MainScreen"));
		PlayerPrefs.SetInt("GamesPlayed", 2);
		PlayerPrefs.SetInt("totalKeysagg", 40);
		PlayerPrefs.Save();
		// The restart keeps GamesPlayed and totalKeysagg from the save, while totalKeys and
		// powerupCount still hold the starting 1000 and 3 each.
		Start();
		Assert.Equal(1000, Controller.totalKeys);
		Assert.Equal(new[] { 3, 3, 3 }, Controller.powerupCount);
		Assert.Equal(2, Controller.GamesPlayed);
		Assert.Equal(40, Controller.totalKeysagg);
	}

	[Fact]
	public void MenuStartAsksForAnAdAndOpensTheFirstLevelOfRunnersAAndB()
	{
		Assert.Contains("interstitial at Home Screen", Output(Start));
		// Only the first two runners have their first level open; the other three start locked.
		Assert.Equal(new[] { false, false, true, true, true }, Menu.runnersList.Select(r => r.locked[0]));
		Assert.False(Shown("Menu/StoreScreen"));
	}

	[Fact]
	public void MenuWithoutTheControllerGoesBackToBoot()
	{
		// Loading the menu directly, with no controller left from scene 0, falls back to scene 0
		// for one frame; scene 0 then loads the menu again.
		Engine.Reset();
		Engine.LoadLevel(1);
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainScreenButtonsOpenTheirScreensAndEscapeQuits()
	{
		// Each pair is a main-screen button and the screen it must show; Back must return to the
		// main screen before the next pair is tried.
		foreach ((string button, string screen) in new[] { ("Play", "ObjectiveScreen"), ("Objective", "ObjectiveScreen"), ("Store", "StoreScreen"),
			("Score", "StatsScreen"), ("Rules", "RulesScreen"), ("Progress", "ProgressScreen") })
		{
			Press(button);
			Assert.True(Shown("Menu/" + screen), button);
			Press("Back");
			Assert.True(Shown("Menu/MainScreen"), button);
		}
		Assert.Contains("OpenURL http://game.example", Output(() => Press("Home")));
		Host.Key(KeyCode.Escape);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void FacebookAndTwitterPagesGiveTheirKeysOnceEach()
	{
		// Each page pays once: 1000 starting keys, plus 1000 for Facebook, plus 1000 for Twitter,
		// gives 3000. The repeated presses add nothing.
		Press("Facebook", "Twitter", "Facebook", "Twitter");
		Assert.Equal(3000, Controller.totalKeys);
	}

	[Fact]
	public void MuteIsSavedAndSurvivesARestart()
	{
		// A Sound value of 1 means muted, so unmuting writes 0.
		Press("Mute");
		Start();
		Assert.Equal(0, Find<AudioSource>("Menu").volume);
		Assert.False(Find<MeshRenderer>("Menu/MainScreen/mute/ON").enabled);
		Press("Mute");
		Assert.Equal(1, Find<AudioSource>("Menu").volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void ObjectiveBrowsingWrapsAndBackOrEscapeReturns()
	{
		// From the first runner, Previous wraps to the fifth at x -80. Each runner is 20 units
		// apart, so -80 is four steps, and Next wraps back to 0.
		Press("Play", "Previous");
		Transform runners = GameObject.Find("Menu/ObjectiveScreen/Runners").transform;
		Assert.Equal(-80, runners.localPosition.x);
		Press("Next");
		Assert.Equal(0, runners.localPosition.x);
		Host.Key(KeyCode.Escape);
		Assert.True(Shown("Menu/MainScreen"));
		Assert.False(Engine.quitRequested);
	}

	[Fact]
	public void ObjectiveUnlocksALevelForItsKeyCost()
	{
		Press("Play");
		// Level 2 costs 4000 here: 4500 - 4000 leaves 500. That value still holds after the
		// restart, so the purchase was saved.
		Controller.totalKeys = 4500;
		Press("PlayLevel2");
		Assert.Equal(500, Controller.totalKeys);
		Assert.False(Menu.runnersList[0].locked[1]);
		// An unlocked level's button text sits at x 0, while a locked one sits at 500, as the
		// progress test shows.
		Assert.Equal(0, GameObject.Find("Menu/ObjectiveScreen/Level2/play/Visual/ButtonText").transform.localPosition.x);
		Start();
		Assert.Equal(500, Controller.totalKeys);
		Assert.False(Menu.runnersList[0].locked[1]);
	}

	[Fact]
	public void ObjectivePurchasesShortOfKeysChangeNothing()
	{
		// With only the starting 1000 keys, neither level 2 nor a magnet can be bought, and the
		// locked level does not load.
		Press("Play", "PlayLevel2", "BuyMagnet");
		Assert.Equal(1000, Controller.totalKeys);
		Assert.True(Menu.runnersList[0].locked[1]);
		Assert.Equal(3, Controller.powerupCount[0]);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ObjectiveBuysPowerUpBundlesBelow99()
	{
		Press("Play");
		// A Giant bundle costs 10000 keys and adds 10: 30000 becomes 20000, and 3 becomes 13. At
		// 99 the purchase is refused and no keys are taken.
		Controller.totalKeys = 30000;
		Press("BuyGiant");
		Assert.Equal(20000, Controller.totalKeys);
		Assert.Equal(13, PlayerPrefs.GetInt("Giant"));
		Assert.Equal("13", Host.Text("Menu/ObjectiveScreen/Powerups/Giant/Count"));
		Controller.powerupCount[1] = 99;
		Press("BuyGiant");
		Assert.Equal(20000, Controller.totalKeys);
		Assert.Equal(99, Controller.powerupCount[1]);
	}

	[Fact]
	public void ObjectiveUnlocksALockedRunnerFor100Keys()
	{
		// Marks the runner at index 2 as locked; two presses of Next select it, and unlocking
		// takes 100 of the 1000 keys.
		PlayerPrefs.SetString("C|runnerLooked|", "True");
		PlayerPrefs.Save();
		Start();
		Press("Play", "Next", "Next", "UnlockRunner");
		Assert.Equal(900, Controller.totalKeys);
		Assert.False(Menu.runnersList[2].runnerLooked);
		Assert.Equal("False", PlayerPrefs.GetString("C|runnerLooked|"));
	}

	[Fact]
	public void PlayingAnOpenLevelLoadsItWithItsDistanceAndCountsTheGame()
	{
		Play(1);
		Assert.Equal(1000, Controller.distanceToRun);
		Assert.Equal(1, PlayerPrefs.GetInt("GamesPlayed"));
	}

	[Fact]
	public void ProgressShowsStarsLocksAndTheKeyTotal()
	{
		// Seeds two stars for the first level of the runner that one press of Next selects on the
		// progress screen.
		PlayerPrefs.SetInt("B|levelStars|0", 2);
		PlayerPrefs.Save();
		Start();
		Press("Progress", "Next");
		Assert.Equal("1000", Host.Text("Menu/ProgressScreen/Keys/Visual/keys"));
		Assert.Equal("starOn", Find<MeshRenderer>("Menu/ProgressScreen/Level1/star2").material.mainTexture.name);
		Assert.Equal("starOff", Find<MeshRenderer>("Menu/ProgressScreen/Level1/star3").material.mainTexture.name);
		Assert.Equal(500, GameObject.Find("Menu/ProgressScreen/Level2/play/Visual/ButtonText").transform.localPosition.x);
	}

	[Fact]
	public void StatsShowTheSavedTotals()
	{
		// These values are not saved and there is no restart; the stats screen reads them when it
		// opens.
		PlayerPrefs.SetInt("GamesPlayed", 4);
		PlayerPrefs.SetInt("TotalDistance", 3500);
		PlayerPrefs.SetInt("totalKeysagg", 2500);
		Press("Score");
		string[] shown = Find<StatsScreen_Script>("Menu/StatsScreen").StatsTextList.Select(t => t.text).ToArray();
		Assert.Equal(new[] { "4", "3500", "2500", "97500" }, shown);
	}

	[Fact]
	public void StoreOffersAddKeysOnlyWhenPaid()
	{
		Press("Store");
		// Without a paid answer from AppStore the offer adds nothing; once paid it adds 5000 to
		// the 1000, and the total survives a restart.
		Assert.Equal("5000 Keys", Host.Text("Menu/StoreScreen/IAP2_grp/Title"));
		Press("IAP2");
		Assert.Equal(1000, Controller.totalKeys);
		AppStore.answerPaidForTests(true);
		Press("IAP2");
		Assert.Equal("6000", Host.Text("Menu/StoreScreen/CurrentKyes/kyes"));
		Start();
		Assert.Equal(6000, Controller.totalKeys);
	}

	[Fact]
	public void SettingsTurnSoundOffAndOnAndLeadToRules()
	{
		// The starting screen must be set before Start; Dispose resets it to main for the next
		// test.
		Scenes.startingScreen = MenuSelect_Script.Screens.settings;
		Start();
		Press("Mute");
		Assert.Equal(0, Find<AudioSource>("Menu").volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Press("SoundOn");
		Assert.Equal(1, Find<AudioSource>("Menu").volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Press("Rules");
		Assert.True(Shown("Menu/RulesScreen"));
	}

	[Fact]
	public void RunnersScreenBrowsesFiveRunners()
	{
		Scenes.startingScreen = MenuSelect_Script.Screens.runners;
		Start();
		Press("Previous", "Next", "Next");
		// Previous wraps to -80, Next wraps to 0, and Next again steps to -20.
		Assert.Equal(-20, GameObject.Find("Menu/RunnersScreen/Runners").transform.localPosition.x);
		Press("Back");
		Assert.True(Shown("Menu/MainScreen"));
	}

	[Fact]
	public void RulesPanelDragScrollsAndDriftsWhenLetGo()
	{
		Press("Rules");
		Transform panel = GameObject.Find("Menu/RulesScreen/Panel").transform;
		// Dragging 240 pixels upward over one second moves the panel to about 10; releasing lets
		// it drift on to between 11 and 13.
		Input.SetMouse(new Vector3(400, 100, 0), true);
		Host.Frame();
		Input.SetMouse(new Vector3(400, 340, 0), true);
		Host.Wait(1);
		Assert.InRange(panel.localPosition.y, 9.5f, 10.5f);
		Input.SetMouse(new Vector3(400, 340, 0), false);
		Host.Wait(2);
		Assert.InRange(panel.localPosition.y, 11, 13);
		// A brief tap starts no flick.
		Input.SetMouse(new Vector3(400, 240, 0), true);
		// Two frames at 60 per second make the tap short enough that the panel stays near where it
		// was.
		Host.Wait(2 / 60f);
		Input.SetMouse(new Vector3(400, 240, 0), false);
		Host.Wait(1);
		Assert.InRange(panel.localPosition.y, 11, 15);
		Press("Tutorial");
		Assert.True(Shown("Menu/TutorialScreen"));
	}

	[Fact]
	public void TutorialSwipeSnapsToAPage()
	{
		Press("Rules", "Tutorial");
		// A 300-pixel swipe to the left settles the pages one step over, at about -15, after three
		// seconds.
		Host.Drag(600, 240, 300, 240);
		Host.Wait(3);
		Assert.InRange(GameObject.Find("Menu/TutorialScreen/Pages").transform.localPosition.x, -15.5f, -14.5f);
		// Left alone, or tapped briefly, it stays on its page.
		Input.SetMouse(new Vector3(400, 240, 0), true);
		Host.Wait(2 / 60f);
		Input.SetMouse(new Vector3(400, 240, 0), false);
		Host.Wait(10);
		Assert.InRange(GameObject.Find("Menu/TutorialScreen/Pages").transform.localPosition.x, -15.5f, -14.5f);
		Host.Key(KeyCode.Escape);
		Assert.True(Shown("Menu/MainScreen"));
	}
}
