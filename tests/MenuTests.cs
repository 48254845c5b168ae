/*
 * Drives the menu scene with typed commands and checks what those commands leave behind: which
 * on/off image of a pair is enabled, which audio sources play, what lines the game printed, and
 * what PlayerPrefs holds. Settings are checked across a second Start in the same test. That Start
 * reuses this instance's prefs file, so a stored choice must survive the relaunch. Every test
 * calls Start first, because Do, Race and Find all act on the scene that Start built.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The tests append " shown" to this printed banner line to tell when the banner is displayed.
	/// </summary>
	const string Banner = "banner ca-app-pub-0000000000000000/1111111111";

	/// <summary>
	/// Each setting has two RawImages. It counts as shown only when its own image is enabled and
	/// the opposite one is not, so both halves are asserted.
	/// </summary>
	static void AssertShown (string on, string off)
	{
		Assert.True (Find<RawImage> (on).enabled);
		Assert.False (Find<RawImage> (off).enabled);
	}

	[Fact]
	public void FirstLaunchEndsWithMusicAndSoundOnAndKeepsOneSoundAndAdsObject ()
	{
		// Start itself prints no banner line; the banner shows only after half a second of game
		// time, as the last step of this block checks.
		Assert.DoesNotContain (Banner, Start ());
		Assert.Equal ("Splash", PlayerLoop.scene);
		Assert.True (Find<AudioSource> ("sound1").isPlaying);
		AssertShown ("MusicON", "MusicOFF");
		AssertShown ("SoundON", "SoundOFF");
		// A first launch with an empty prefs file stores 5 repairs and 5 boosters.
		Assert.Equal (5, PlayerPrefs.GetInt ("Repair"));
		Assert.Equal (5, PlayerPrefs.GetInt ("Booster"));
		Assert.False (Find<Canvas> ("OptionsAlert").enabled);
		Assert.Contains (Banner + " shown", Do ("wait 0.5"));

		// The objects are captured before leaving the menu and coming back. Assert.Single then
		// proves the return neither duplicates them, and Assert.Same proves it does not replace
		// them.
		GameObject sound = GameObject.Find ("forSound"), ads = GameObject.Find ("Add");
		Do ("click Play", "click back");
		Assert.Equal ("Splash", PlayerLoop.scene);
		Assert.Same (sound, Assert.Single (PlayerLoop.Objects, o => o.name == "forSound"));
		Assert.Same (ads, Assert.Single (PlayerLoop.Objects, o => o.name == "Add"));
	}

	[Fact]
	public void MusicSettingStopsAndPlaysTheMusicAndTheNextStartAndTheRaceKeepIt ()
	{
		Start ();
		Assert.Contains ("sound sound1 stops", Do ("click musicOnOff"));
		AssertShown ("MusicOFF", "MusicON");
		Assert.Contains ("sound sound1 plays", Do ("click musicOnOff"));
		AssertShown ("MusicON", "MusicOFF");
		// A third toggle leaves music off, and the second Start must read that back from the prefs
		// file.
		Do ("click musicOnOff");

		Start ();
		Assert.False (Find<AudioSource> ("sound1").isPlaying);
		AssertShown ("MusicOFF", "MusicON");
		Race ();
		// The race track's music source stays silent too when the stored setting is off, not only
		// the menu's.
		Assert.False (Find<AudioSource> ("playarea").isPlaying);
		Assert.False (Find<AudioSource> ("sound1").isPlaying);
	}

	[Fact]
	public void SoundSettingMutesButtonClicksAndTheNextStartKeepsIt ()
	{
		Start ();
		Do ("click soundOnOff");
		AssertShown ("SoundOFF", "SoundON");
		// With sound off, a button click prints no BTSound line; once sound is back on, the same
		// click prints it.
		Assert.DoesNotContain ("BTSound", Do ("click OptionsClick"));
		Do ("click soundOnOff");
		AssertShown ("SoundON", "SoundOFF");
		Assert.Contains ("sound BTSound plays", Do ("click OptionsClick"));
		Do ("click soundOnOff");

		Start ();
		AssertShown ("SoundOFF", "SoundON");
		// The second Start restores sound off from prefs, so closing options is silent as well.
		Assert.DoesNotContain ("BTSound", Do ("click OptionsClose"));
	}

	[Fact]
	public void OptionsPanelOpensAndCloses ()
	{
		Start ();
		Do ("click OptionsClick");
		Assert.True (Find<Canvas> ("OptionsAlert").enabled);
		Do ("click OptionsClose");
		Assert.False (Find<Canvas> ("OptionsAlert").enabled);
	}

	[Fact]
	public void LinksOpenTheirPages ()
	{
		Start ();
		// Links are checked by URL prefix only. The menu and the race scene each have a
		// moregameclick button, so both are tried.
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=", Do ("click moregameclick"));
		Assert.Contains ("/privacy_policy.php", Do ("click PrivacyPolicyClick"));
		Race ();
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=", Do ("click moregameclick"));
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=", Do ("click rateclick"));
	}

	[Fact]
	public void ExitQuitsAndEscapeAsksFirst ()
	{
		Start ();
		// Escape does not quit at once: it opens a popup. "answer no" leaves PlayerLoop.quit
		// false, while "answer yes" prints quit and sets it. The Exit button below quits with no
		// popup.
		Assert.Contains ("popup: Do You Want to Exit ?", Do ("key Escape"));
		Do ("answer no");
		Assert.False (PlayerLoop.quit);
		Do ("key Escape");
		Assert.Contains ("quit", Do ("answer yes"));
		Assert.True (PlayerLoop.quit);

		Start ();
		Do ("click Exit");
		Assert.True (PlayerLoop.quit);
	}

	[Fact]
	public void ButtonScalesByTheSmallerScreenRatio ()
	{
		// The screen size is passed as command-line arguments, and the button is expected at 300
		// by 120, compared to three decimal places.
		Start ("-screen-width", "2064", "-screen-height", "900");
		Vector2 size = Find<RectTransform> ("PlayButton").sizeDelta;
		Assert.Equal (300, size.x, 3);
		Assert.Equal (120, size.y, 3);
	}
}
