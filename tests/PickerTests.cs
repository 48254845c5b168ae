/*
 * Checks the car picker and the controller picker that sit between the menu and the race.
 * AssertCar verifies one car's whole state together. Only its GOList object may be active, and its
 * index must be saved as MyCar. Its three Scrollbar sizes and three line pivots must match its row
 * of Stats. A controller choice is checked through the stored Controller value and through which
 * race controls end up visible.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickerTests : GameTest
{
	// Per car: the three bar sizes, then the three line pivots.
	static readonly float[][] Stats = {
		new[] { .6f, .4f, .55f, -.5f, 2f, .1f },
		new[] { .7f, .6f, .75f, -1.8f, -.5f, -2.4f },
		new[] { .8f, .75f, .85f, -3f, -2.4f, -3.7f },
		new[] { .9f, .83f, .95f, -4.3f, -3.4f, -5f },
	};

	/// <summary>
	/// Searches PlayerLoop.Objects with Single, so inactive cars are found too, and a missing or
	/// duplicated object fails the test.
	/// </summary>
	static GameObject Car (int id)
	{
		return PlayerLoop.Objects.Single (o => o.name == "GOList" + id);
	}

	static void AssertCar (int id)
	{
		// Exactly one of the four car objects is active: the one at id.
		for (int i = 0; i < 4; i++)
			Assert.Equal (i == id, Car (i).activeSelf);
		Assert.Equal (id, PlayerPrefs.GetInt ("MyCar"));
		for (int i = 0; i < 3; i++) {
			Assert.Equal (Stats [id] [i], Find<Scrollbar> ("CarFeatures" + i).size);
			Assert.Equal (Stats [id] [3 + i], Find<RawImage> ("Line" + i).rectTransform.pivot.x);
		}
	}

	[Fact]
	public void CarPickerStepsThroughTheFourCarsWrappingBothWays ()
	{
		Start ();
		Do ("click Play");
		Assert.Equal ("ChooseCar", PlayerLoop.scene);
		AssertCar (0);
		// The right button steps 0, 1, 2, 3 and wraps to 0; the left button then steps 3, 2, 1 and
		// back to 0.
		foreach (int id in new[] { 1, 2, 3, 0 }) {
			Do ("click getRightHit");
			AssertCar (id);
		}
		foreach (int id in new[] { 3, 2, 1, 0 }) {
			Do ("click getLeftHit");
			AssertCar (id);
		}

		// The arrow keys act like the buttons: from car 0, LeftArrow wraps to car 3 and RightArrow
		// wraps back to car 0.
		Do ("key LeftArrow");
		Assert.True (Car (3).activeSelf);
		Do ("key RightArrow");
		Assert.True (Car (0).activeSelf);
		// The shown car turns about y, and after one second of waiting its angle must have grown
		// by 20 degrees, within two decimals.
		float turned = Car (0).transform.eulerAngles.y;
		Do ("wait 1");
		Assert.Equal (turned + 20, Car (0).transform.eulerAngles.y, 2);

		Do ("click back");
		Assert.Equal ("Splash", PlayerLoop.scene);
		// After going back, two Plays pass through the car picker again and reach the controller
		// picker.
		Do ("click Play", "click Play");
		Assert.Equal ("SelectController", PlayerLoop.scene);
	}

	/// <summary>
	/// Each row pairs a handler button with the stored scheme number and the controls the race
	/// should show. Wheel, Left and Right are RawImages, each enabled when its name occurs in
	/// shown. An empty shown means all three stay hidden, and the JoysTick object must exist only
	/// for the last row.
	/// </summary>
	[Theory]
	[InlineData ("wheel", 0, "Wheel")]
	[InlineData ("button", 1, "")]
	[InlineData ("acceleration", 2, "Left Right")]
	[InlineData ("joystick", 3, "JoysTick")]
	public void EachControllerIsStoredAndItsControlsShownInTheRace (string handler, int scheme, string shown)
	{
		Start ();
		Assert.Contains ("scene Loading loaded", Race (handler));
		Assert.Equal (scheme, PlayerPrefs.GetInt ("Controller"));
		Assert.Equal ("Level1", PlayerLoop.scene);
		foreach (string control in new[] { "Wheel", "Left", "Right" })
			Assert.Equal (shown.Contains (control), Find<RawImage> (control).enabled);
		Assert.Equal (shown == "JoysTick", GameObject.Find ("JoysTick") != null);
	}

	[Fact]
	public void ControllerPickerGoesBackToTheCarPickerAtTheFirstCar ()
	{
		Start ();
		// Car 1 is picked, yet going back from the controller picker shows car 0 again and stores
		// 0 as MyCar.
		Do ("click Play", "click getRightHit", "click Play", "click back");
		Assert.Equal ("ChooseCar", PlayerLoop.scene);
		AssertCar (0);
	}

	[Fact]
	public void LoadingHidesTheBannerAndLoadsTheRace ()
	{
		Start ();
		string output = Race ();
		// Loading must load before the banner hides, and the banner must hide before Level1 loads.
		// InRange with a lower bound of 0 also fails if any of the three lines is missing, since
		// IndexOf then gives -1.
		int loading = output.IndexOf ("scene Loading loaded");
		int hidden = output.IndexOf ("banner ca-app-pub-0000000000000000/1111111111 hidden");
		Assert.InRange (loading, 0, hidden);
		Assert.InRange (hidden, 0, output.IndexOf ("scene Level1 loaded"));
	}
}
