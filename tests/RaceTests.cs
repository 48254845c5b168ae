/*
 * Runs a full race in Level1 and checks the car, the HUD texts, pause, fuel, repair and booster
 * counts, reward checks and ads. The evidence is printed lines, PlayerPrefs and Time.timeScale.
 * Timed effects are tested by waiting just under and just over each limit. The reward tests route
 * the game's WWW requests through a proxy on this machine. A port with no listener makes every
 * request fail, while Answering replies 200 to everything, and the game treats that as being
 * online.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// The plain interstitial and the video are told apart only by their ad ids.
	/// </summary>
	const string Interstitial = "interstitial ca-app-pub-0000000000000000/2222222222 shown";
	const string Video = "interstitial ca-app-pub-0000000000000000/3333333333 shown";

	/// <summary>
	/// Tests that use this keep the first car, which Race does not change, so its controller is on
	/// UserCar0.
	/// </summary>
	static RCC_CarControllerV3 Car { get { return Find<RCC_CarControllerV3> ("UserCar0"); } }

	/// <summary>
	/// Lines are split on '\n' only; a trailing '\r' would not affect StartsWith. A line printed
	/// twice counts twice.
	/// </summary>
	static int Count (string output, string line)
	{
		return output.Split ('\n').Count (l => l.StartsWith (line));
	}

	/// <summary>
	/// Sums AudioListener components over every object; the game must keep exactly one after each
	/// load and each return to the menu.
	/// </summary>
	static int Listeners ()
	{
		return PlayerLoop.Objects.Sum (o => o.GetComponents<AudioListener> ().Length);
	}

	[Fact]
	public void RaceStartsWithTheChosenCarAndTheRaceMusic ()
	{
		Start ();
		// Two right steps choose car 2, so only UserCar2 is active and the race camera follows its
		// transform.
		string output = Do ("click Play", "click getRightHit", "click getRightHit", "click Play", "click wheel");
		for (int i = 0; i < 4; i++)
			Assert.Equal (i == 2, PlayerLoop.Objects.Single (o => o.name == "UserCar" + i).activeSelf);
		Assert.Same (GameObject.Find ("UserCar2").transform, Find<RCC_Camera> ("RCC_Camera").playerCar);
		Assert.Equal ("5", Find<Text> ("RepairText").text);
		Assert.Equal ("5", Find<Text> ("BoosterText").text);
		Assert.False (Find<Canvas> ("Pause").enabled);
		Assert.False (Find<Canvas> ("NoFuelAlert").enabled);
		Assert.True (Find<AudioSource> ("playarea").isPlaying);
		Assert.False (Find<AudioSource> ("sound1").isPlaying);
		Assert.NotNull (Find<AudioListener> ("RCC_Camera"));
		Assert.Equal (1, Listeners ());
		// The banner is looked for only after the Level1 load line, which proves it shows again in
		// the race.
		Assert.Contains ("banner ca-app-pub-0000000000000000/1111111111 shown", output.Substring (output.IndexOf ("scene Level1 loaded")));
	}

	[Fact]
	public void SpeedAndGearFollowTheCar ()
	{
		Start ();
		Race ();
		// A booster plus three seconds of waiting gives the car a positive speed. The HUD shows
		// that speed cut to an int, for example 87.6 as "87", and the current gear.
		Do ("click BoosterClick", "wait 3");
		Assert.True (Car.speed > 0);
		Assert.Equal (((int)Car.speed).ToString (), Find<Text> ("SpeedTxt").text);
		Assert.Equal (Car.currentGear.ToString (), Find<Text> ("GearTxt").text);
	}

	[Fact]
	public void PauseResumeRestartAndHome ()
	{
		Start ();
		Race ();
		Do ("click PauseClick");
		Assert.True (Find<Canvas> ("Pause").enabled);
		// Pause sets timeScale to 0 and resume sets it back to 1. Restart and Home below both show
		// the video ad and leave timeScale at 1. Both also keep a single AudioListener: the
		// camera's in the race and forSound's at the menu.
		Assert.Equal (0, Time.timeScale);
		Do ("click ResumeClick");
		Assert.False (Find<Canvas> ("Pause").enabled);
		Assert.Equal (1, Time.timeScale);

		Do ("click PauseClick");
		string output = Do ("click RestartClick");
		Assert.Contains (Video, output);
		Assert.InRange (output.IndexOf ("scene Loading loaded"), 0, output.IndexOf ("scene Level1 loaded"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Listeners ());

		Do ("click PauseClick");
		Assert.Contains (Video, Do ("click HomeClick"));
		Assert.Equal ("Splash", PlayerLoop.scene);
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (Find<AudioListener> ("forSound"));
		Assert.Equal (1, Listeners ());
	}

	[Fact]
	public void FuelRunsOutAfter150SecondsWithACountdown ()
	{
		Start ();
		Race ();
		RawImage low = Find<RawImage> ("LowFuelImage"), frame = Find<RawImage> ("FuelSecond");
		// Fuel lasts 150 seconds: at 149.9 there is no low-fuel image, and by 150.1 it and the
		// countdown frame appear. Each of the next four seconds shows frames 0 to 3. One more
		// second, reaching 155.1, shows frame 4, opens NoFuelAlert, pauses the game and hides the
		// low-fuel image.
		Do ("wait 149.9");
		Assert.False (low.enabled);
		Do ("wait 0.2");
		Assert.True (low.enabled);
		Assert.True (frame.enabled);
		for (int i = 0; i < 4; i++) {
			Do ("wait 1");
			Assert.Equal ("FuelSecondNo" + i, frame.texture.name);
		}
		Do ("wait 1");
		Assert.True (Find<Canvas> ("NoFuelAlert").enabled);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("FuelSecondNo4", frame.texture.name);
		Assert.False (low.enabled);
	}

	[Fact]
	public void DoubleFuelLasts240SecondsAndRefuel150 ()
	{
		Start ();
		Race ();
		RawImage low = Find<RawImage> ("LowFuelImage");
		// 155.1 seconds is past the alert time shown in the previous test. Double fuel then shows
		// the video, closes the alert and resumes. The low image is still off at 239.8 seconds and
		// five more seconds reach the alert again.
		Do ("wait 155.1");
		Assert.Contains (Video, Do ("click doublefuelclick"));
		Assert.False (Find<Canvas> ("NoFuelAlert").enabled);
		Assert.Equal (1, Time.timeScale);
		Do ("wait 239.8");
		Assert.False (low.enabled);
		Do ("wait 0.4", "wait 5");
		Assert.True (Find<Canvas> ("NoFuelAlert").enabled);

		// Refuel shows the plain interstitial and grants 150 seconds: off at 149.8, on by 150.2.
		Assert.Contains (Interstitial, Do ("click refuelclick"));
		Assert.Equal (1, Time.timeScale);
		Do ("wait 149.8");
		Assert.False (low.enabled);
		Do ("wait 0.4");
		Assert.True (low.enabled);
	}

	[Fact]
	public void RepairLowersTheCountAndRepairsTheCar ()
	{
		Start ();
		Race ();
		// The repair line is looked for across the click and a 0.1 second wait. The count then
		// drops from 5 to 4, both on screen and in prefs.
		Assert.Contains ("car repaired", Do ("click RepairClick", "wait 0.1"));
		Assert.Equal ("4", Find<Text> ("RepairText").text);
		Assert.Equal (4, PlayerPrefs.GetInt ("Repair"));
	}

	[Fact]
	public void BoosterRaisesTheCarFor10Seconds ()
	{
		Start ();
		Race ();
		// Both values are set beforehand so that the restore can be checked. During the boost they
		// read 220 and 5000, and after about 10 seconds they are back to 150 and 4000, not to the
		// car's defaults. Meanwhile gas is held at 1 and boost at 2, so speed passes the old 150
		// limit.
		Car.maxspeed = 150;
		Car.engineTorque = 4000;
		Do ("click BoosterClick");
		Assert.Equal ("4", Find<Text> ("BoosterText").text);
		Assert.Equal (4, PlayerPrefs.GetInt ("Booster"));
		Assert.Equal (220, Car.maxspeed);
		Assert.Equal (5000, Car.engineTorque);
		Assert.False (Find<Button> ("BoosterImage").interactable);
		Do ("wait 9.9");
		Assert.Equal (1, Car.gasInput);
		Assert.Equal (2, Car.boostInput);
		Assert.True (Car.speed > 150);

		Do ("wait 0.2");
		Assert.Equal (150, Car.maxspeed);
		Assert.Equal (4000, Car.engineTorque);
		Assert.Equal (0, Car.gasInput);
		Assert.Equal (1, Car.boostInput);
		Assert.True (Find<Button> ("BoosterImage").interactable);
	}

	[Fact]
	public void RepairAndBoosterAtZeroDoNothingAndBoosterPauses ()
	{
		Start ();
		Race ();
		// The counts are zeroed in prefs after the race has started. Repair then prints nothing
		// and stays at 0. Booster changes nothing on the car, keeping maxspeed at 120, and instead
		// pauses the game until BoosterCancelclick resumes it.
		PlayerPrefs.SetInt ("Repair", 0);
		PlayerPrefs.SetInt ("Booster", 0);
		Assert.DoesNotContain ("car repaired", Do ("click RepairClick", "wait 0.1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Repair"));

		Do ("click BoosterClick");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (120, Car.maxspeed);
		Assert.Equal (0, PlayerPrefs.GetInt ("Booster"));
		Do ("click BoosterCancelclick");
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>A proxy on this machine that answers every request with 200.</summary>
	static TcpListener Answering ()
	{
		// Port 0 lets the system pick a free port, which ProxyAt reads back from LocalEndpoint.
		TcpListener server = new TcpListener (IPAddress.Loopback, 0);
		server.Start ();
		Task.Run (async () => {
			while (true)
				using (TcpClient client = await server.AcceptTcpClientAsync ()) {
					NetworkStream stream = client.GetStream ();
					StreamReader reader = new StreamReader (stream);
					// Reads request lines up to the blank line that ends the headers, then answers
					// 200 with an empty body. Disposing the client closes the connection.
					while (!string.IsNullOrEmpty (await reader.ReadLineAsync ())) {
					}
					await stream.WriteAsync (Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
				}
		});
		return server;
	}

	static void ProxyAt (TcpListener listener)
	{
		// DefaultProxy applies to every HttpClient created afterwards with the default handler, so
		// the game's next WWW requests go to this port.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
	}

	[Fact]
	public void RewardCheckStoresAndShowsTheVideoOnlyWhenOnline ()
	{
		Start ();
		Race ();
		TcpListener closed = new TcpListener (IPAddress.Loopback, 0);
		closed.Start ();
		closed.Stop ();
		ProxyAt (closed);
		Assert.DoesNotContain (Video, Do ("click RepairOkclick", "click BoosterOkclick", "click BoosterFuelAlertClick"));
		Assert.Equal (0, PlayerPrefs.GetInt ("R&B"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayArea"));

		TcpListener server = Answering ();
		try {
			ProxyAt (server);
			// When online, RepairOk stores R&B as 1, and BoosterOk stores 2 together with PlayArea
			// 1. Resetting R&B to 0 first shows that BoosterFuelAlertClick also stores 2.
			Assert.Contains (Video, Do ("click RepairOkclick"));
			Assert.Equal (1, PlayerPrefs.GetInt ("R&B"));
			Assert.Contains (Video, Do ("click BoosterOkclick"));
			Assert.Equal (2, PlayerPrefs.GetInt ("R&B"));
			Assert.Equal (1, PlayerPrefs.GetInt ("PlayArea"));
			PlayerPrefs.SetInt ("R&B", 0);
			Assert.Contains (Video, Do ("click BoosterFuelAlertClick"));
			Assert.Equal (2, PlayerPrefs.GetInt ("R&B"));
		} finally {
			server.Stop ();
		}

		// Cancelling the repair alert after a pause resumes the game. Closing the internet alert
		// prints nothing but the button sound.
		Do ("click PauseClick", "click RepairCancelclick");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("sound BTSound plays", Do ("click InternetAlertClose").Trim ());
	}

	[Fact]
	public void ResetCarResetsTheChosenCar ()
	{
		Start ();
		Race ();
		// Ten seconds of boost build speed above 100, and ResetCar prints its line and brings the
		// speed to 0.
		Do ("click BoosterClick", "wait 10.1");
		Assert.True (Car.speed > 100);
		Assert.Contains ("car reset", Do ("click ResetCar"));
		Assert.Equal (0, Car.speed);
	}

	[Fact]
	public void AdsAreRequestedAtStartAndInterstitialsAgainAfterOneCloses ()
	{
		// Start requests one banner and two interstitials. The output of the first shown
		// interstitial holds four more interstitial load lines, and both ad kinds can be shown
		// again afterwards.
		string output = Start ();
		Assert.Equal (1, Count (output, "HandleAdLoaded"));
		Assert.Equal (2, Count (output, "HandleInterstitialLoaded"));
		output = Do ("click showI");
		Assert.Contains (Interstitial, output);
		Assert.Equal (4, Count (output, "HandleInterstitialLoaded"));
		Assert.Contains (Video, Do ("click showIV"));
		Assert.Contains (Interstitial, Do ("click showI"));
		Assert.Contains ("banner ca-app-pub-0000000000000000/1111111111 hidden", Do ("click HideBannerAds"));
	}

	/// <summary>
	/// Gives the signed change in [-180, 180). Adding 540 keeps the left operand of % positive for
	/// angles in [0, 360). Example: before 350 and after 80 gives 80 - 350 + 540 = 270, then 270 %
	/// 360 - 180 = 90.
	/// </summary>
	static float Turned (float before, float after)
	{
		return (after - before + 540) % 360 - 180;
	}

	[Fact]
	public void TrackPropsTurnAboutTheirAxesAndRestartReloads ()
	{
		Start ();
		Race ();
		Transform[] props = Find<MapObjectsRunning> ("MapObjectsRunning").Circle.Select (c => c.transform).ToArray ();
		Vector3[] before = props.Select (p => p.eulerAngles).ToArray ();
		Do ("wait 1");
		// After one second, prop 0 has turned +90 about z, prop 3 -45 about z, prop 7 +45 about y,
		// and prop 22 -90 about x with y unchanged.
		Assert.Equal (90, Turned (before [0].z, props [0].eulerAngles.z), 2);
		Assert.Equal (-45, Turned (before [3].z, props [3].eulerAngles.z), 2);
		Assert.Equal (45, Turned (before [7].y, props [7].eulerAngles.y), 2);
		Assert.Equal (-90, Turned (before [22].x, props [22].eulerAngles.x), 2);
		Assert.Equal (0, Turned (before [22].y, props [22].eulerAngles.y), 2);

		// The restart button reloads through Loading back into Level1.
		string output = Do ("click restart");
		Assert.Contains ("scene Loading loaded", output);
		Assert.Equal ("Level1", PlayerLoop.scene);
	}

	[Fact]
	public void GizmosDrawTheResetPath ()
	{
		Start ();
		Race ();
		string output = Do ("gizmos");
		// The path draws three lines and three spheres. A 0.6 sphere sits at the first line's far
		// end, (0, 0, 25), and none at its start, the origin.
		Assert.Equal (3, Count (output, "gizmo line"));
		Assert.Equal (3, Count (output, "gizmo sphere"));
		Assert.Contains ("gizmo line (0, 0, 0) to (0, 0, 25)", output);
		Assert.Contains ("gizmo sphere at (0, 0, 25) radius 0.6", output);
		Assert.DoesNotContain ("gizmo sphere at (0, 0, 0)", output);
	}
}
