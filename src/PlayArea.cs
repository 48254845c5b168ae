/*
 * Runs the in-race HUD and menus for the car chosen in saved preferences. It activates that car,
 * points the vehicle camera at it, picks a control layout, shows speed and gear each frame, and
 * handles pause, repair, booster, fuel and navigation buttons. Saved state lives in PlayerPrefs
 * keys such as MyCar, Repair, Booster, Controller and FuelSecond, and MyCar is read again on each
 * use. Two chained coroutines run a fuel countdown that freezes time when it ends, and the fuel
 * buttons restart it. Sound and ads go through the objects named forSound and Add, which
 * GameObject.Find must locate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PlayArea : MonoBehaviour
{

	public RawImage Left, Right, Wheel;
	public GameObject JoysTick;
	/// <summary>
	/// Indexed by the saved MyCar value, so that index must be in range. Only the selected entry is
	/// activated here.
	/// </summary>
	public GameObject[] UserCar;
	public Text Speed, Gear;
	public Canvas Pause;
	public Canvas NoFuelAlert;
	public Text RepairText, BoosterText;
	/// <summary>
	/// The inspector default of 3 is overwritten in Start by the saved Repair count, which reads 0
	/// if it was never saved.
	/// </summary>
	public int RepairValue = 3;
	public int BoosterValue;
	public Button BoosterImage;
	public RawImage FuelSecond, LowFuelImage;
	/// <summary>
	/// Needs at least five textures, because FuelTimer uses indices 0 to 4.
	/// </summary>
	public Texture[] FuelSecondNo;
	public Text SpeedTxt, GearTxt;
	

	/// <summary>
	/// True during the 10-second boost window. While it is set, Update forces boost and full
	/// throttle on the car every frame.
	/// </summary>
	private bool booster;
	/// <summary>
	/// The car's own top speed and torque, saved by BoosterClick and written back by
	/// disableBooster.
	/// </summary>
	private float carMaxspeed, carTorque;

	void Start ()
	{

		int myCar = PlayerPrefs.GetInt ("MyCar");
		// MyCar reads 0 when never saved, so the first car in the array is used by default.
		UserCar [myCar].SetActive (true);
		FindObjectOfType<RCC_Camera> ().playerCar = UserCar [myCar].transform;



		VolumeONOFF ();
		VolumeONOFF1 ();
			
		Pause.enabled = false;
		NoFuelAlert.enabled = false;


		RepairValue = PlayerPrefs.GetInt ("Repair");
		RepairText.text = RepairValue.ToString ();

		BoosterValue = PlayerPrefs.GetInt ("Booster");
		BoosterText.text = BoosterValue.ToString ();

		int Controller = PlayerPrefs.GetInt ("Controller");
		// Controller picks the layout: 0 shows the wheel, 1 shows none of these controls, 2 shows
		// the left and right buttons, and 3 shows the joystick. Any other value leaves each
		// control as set in the scene.
		if (Controller == 0) {
			Left.enabled = false;
			Right.enabled = false;
			Wheel.enabled = true;
			JoysTick.SetActive (false);
		} else if (Controller == 1) {
			Left.enabled = false;
			Right.enabled = false;
			Wheel.enabled = false;
			JoysTick.SetActive (false);
		} else if (Controller == 2) {
			Left.enabled = true;
			Right.enabled = true;
			Wheel.enabled = false;
			JoysTick.SetActive (false);

		} else if (Controller == 3) {
			Left.enabled = false;
			Right.enabled = false;
			Wheel.enabled = false;
			JoysTick.SetActive (true);
		}
		FuelSecond.enabled = false;
		LowFuelImage.enabled = false;
		// Each race starts on the shorter fuel period: LowFuel waits 150 seconds when this is 1
		// and 240 for any other value.
		PlayerPrefs.SetInt ("FuelSecond", 1);
		// Started by name so that it can later be stopped with StopCoroutine using the same
		// string.
		StartCoroutine ("LowFuel");

		GameObject forSound = GameObject.Find ("forSound");
		// Moves the AudioListener from the persistent sound object to the vehicle camera.
		// RestartClick and HomeClick move it back before leaving the scene.
		Destroy (forSound.GetComponent<AudioListener> ());
		FindObjectOfType<RCC_Camera> ().gameObject.AddComponent<AudioListener> ();

		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad1 = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad1.showB ();


				
	}



	IEnumerator LowFuel ()
	{
		// FuelSecond is read once, at start, so a race or refuel waits 150 s and a double fuel
		// waits 240 s before the warning and countdown appear.
		int LF=PlayerPrefs.GetInt ("FuelSecond");
		if (LF == 1) {
			yield return new WaitForSeconds (150);
		} else {
			yield return new WaitForSeconds (240);
		}

		LowFuelImage.enabled = true;
		FuelSecond.enabled = true;
		StartCoroutine ("FuelTimer");
		StopCoroutine ("LowFuel");
	}

	/// <summary>
	/// Shows one countdown texture per second for four seconds. After a fifth second it hides the
	/// warning, shows the no-fuel alert and sets timeScale to 0 until a fuel button sets it back to
	/// 1.
	/// </summary>
	IEnumerator FuelTimer ()
	{

		yield return new WaitForSeconds (1);
		int i = 4;
		i--;
		FuelSecond.texture = FuelSecondNo [0];
		yield return new WaitForSeconds (1);
		i--;
		FuelSecond.texture = FuelSecondNo [1];
		yield return new WaitForSeconds (1);
		i--;
		FuelSecond.texture = FuelSecondNo [2];
		yield return new WaitForSeconds (1);
		i--;
		FuelSecond.texture = FuelSecondNo [3];
		yield return new WaitForSeconds (1);
		FuelSecond.enabled = false;
		LowFuelImage.enabled = false;
		NoFuelAlert.enabled = true;
		// WaitForSeconds runs on scaled time, so while timeScale is 0 any pending LowFuel or
		// disableBooster wait stops advancing.
		Time.timeScale = 0;
		// i falls from 4 to 0 over the four steps above, so this branch runs and leaves texture 4
		// on the now-hidden FuelSecond image.
		if (i == 0) {
			StopCoroutine ("FuelTimer");
			FuelSecond.texture = FuelSecondNo [4];
		}
	}

	void Update ()
	{

		// The int cast truncates speed toward zero, so 87.9 shows as 87.
		SpeedTxt.text = ((int)UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().speed).ToString ();
		GearTxt.text = UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().currentGear.ToString ();

		if (booster) {
			// Written every frame while booster is true, so the car keeps full throttle and boost
			// input for the whole window.
			UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().boostInput = 2;
			UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().gasInput = 1;
		}
	}



	//**BUTTONS ON CLICK **//

	public void PauseClick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		// timeScale 0 freezes physics and scaled timers, including the fuel countdown, until
		// ResumeClick sets it back to 1.
		Pause.enabled = true;
		Time.timeScale = 0;
	}

	public void moregameclick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();

		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.MoreGamesLink ();    



	}

	public void VolumeONOFF ()
	{
		int SoundImageOnOFF = PlayerPrefs.GetInt ("soundImage");
		if (SoundImageOnOFF != 1) {
			GameObject forSound = GameObject.Find ("forSound");
			BGSound bg = forSound.GetComponent<BGSound> ();
			bg.bgStop ();
			// Whichever way the saved flag reads, the menu track is stopped. Only the play-area
			// track switches, playing unless soundImage is exactly 1.
			bg.playAreaPlay ();
		} else {
			GameObject forSound = GameObject.Find ("forSound");
			BGSound bg = forSound.GetComponent<BGSound> ();
			bg.bgStop ();
			bg.playAreaStop ();
		}
	}

	public void VolumeONOFF1 ()
	{
		int SoundImageOnOFF = PlayerPrefs.GetInt ("soundImage1");
		if (SoundImageOnOFF != 1) {

		} else {

		}

	}


	public void RestartClick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();

		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.showIV ();

		GameObject sound = GameObject.Find ("forSound");
		// Moves the listener back to the persistent sound object, because the vehicle camera goes
		// away with this scene while forSound survives the load.
		Destroy (GameObject.FindObjectOfType<RCC_Camera> ().GetComponent<AudioListener> ());
		sound.gameObject.AddComponent<AudioListener> ();
		// timeScale is global, so it is reset before loading; otherwise, after a pause, the next
		// scene would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel ("Loading");
	}

	public void HomeClick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();

		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.showIV ();

		GameObject sound = GameObject.Find ("forSound");
		Destroy (GameObject.FindObjectOfType<RCC_Camera> ().GetComponent<AudioListener> ());
		sound.gameObject.AddComponent<AudioListener> ();
		Time.timeScale = 1;
		Application.LoadLevel ("Splash");
	}

	public void ResumeClick ()
	{

		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		Pause.enabled = false;
		Time.timeScale = 1;
	}

	public void RepairClick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();

		RepairValue = PlayerPrefs.GetInt ("Repair");
		// With no repairs left, the click does nothing. Otherwise the car is repaired, and the
		// count drops by one and is saved at once so it carries over to later races.
		if (RepairValue == 0) {
		
		} else {
			UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().repairNow = true;
			RepairValue--;
			PlayerPrefs.SetInt ("Repair", RepairValue);
			RepairText.text = RepairValue.ToString ();
		}

	}

	public void RepairOkclick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		// Gives no repair directly: on a successful request it only sets the R&B flag and shows an
		// interstitial video.
		StartCoroutine("checkInternetConnection");
		
	}
	public void RepairCancelclick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		Time.timeScale = 1;
	}

	IEnumerator checkInternetConnection ()
	{
		
		
		// A request that finishes with no error counts as being online. On error, neither the flag
		// nor the ad is set.
		WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null) {
			// R&B records which offer succeeded: 1 here after the repair offer, and 2 after the
			// booster offers.
			PlayerPrefs.SetInt ("R&B", 1);
			GameObject AddObj = GameObject.Find ("Add");
			GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
			ad.showIV ();
		}
		
		
	}
	IEnumerator checkInternetConnection1 ()
	{
		
		
		WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null) {
			PlayerPrefs.SetInt ("R&B", 2);
			PlayerPrefs.SetInt ("PlayArea", 1);
			GameObject AddObj = GameObject.Find ("Add");
			GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
			ad.showIV ();

		}
		
		
	}
	public void BoosterClick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		BoosterValue = PlayerPrefs.GetInt ("Booster");
		// With no boosters left, play freezes instead, and only a button that sets timeScale back
		// to 1, such as BoosterCancelclick, resumes it.
		if (BoosterValue == 0) {
			Time.timeScale = 0;

	
		} else {
			booster = true;
			// Speed and torque rise only for 10 seconds; disableBooster puts back the car's own
			// values.
			carMaxspeed = UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().maxspeed;
			carTorque = UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().engineTorque;
			// For example, a car with maxspeed 180 and torque 2000 runs at 220 and 5000 during the
			// window, then gets 180 and 2000 back.
			UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().maxspeed = 220;
			UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().engineTorque = 5000;
			BoosterValue--;
			PlayerPrefs.SetInt ("Booster", BoosterValue);
			BoosterText.text = BoosterValue.ToString ();
	
			StartCoroutine ("disableBooster");
		}
	}

	public void BoosterOkclick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		StartCoroutine("checkInternetConnection1");
		
	}
	IEnumerator disableBooster()
	{
		// The button is disabled for the window, which keeps a second press from saving the
		// boosted values as the car's own.
		BoosterImage.interactable = false;
		yield return new WaitForSeconds(10);
		booster = false;
		UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().maxspeed = carMaxspeed;
		UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().engineTorque = carTorque;

		// Ends the forced inputs by setting boost back to 1 and gas to 0, so the car no longer
		// accelerates on its own.
		UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().boostInput = 1;
		UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().gasInput = 0;
		BoosterImage.interactable = true;
		StopCoroutine ("disableBooster");

	}
	public void BoosterCancelclick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		Time.timeScale = 1;
	}

	public void BoosterFuelAlertClick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		StartCoroutine("checkInternetConnection1");
	}
	public void InternetAlertClose ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
	}

//NO FUEL
	public void doublefuelclick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		
		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.showIV ();

		// Double fuel sets up a 240-second wait. LowFuel reads FuelSecond as soon as it starts, so
		// the pref must be written before StartCoroutine.
		PlayerPrefs.SetInt ("FuelSecond", 2);
		StartCoroutine ("LowFuel");
		// Resumes the time frozen by FuelTimer and hides the no-fuel alert.
		Time.timeScale = 1;
			NoFuelAlert.enabled = false;

	}
	IEnumerator checkInternetConnection2 ()
	{
		
		
		WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null) {
			PlayerPrefs.SetInt ("R&B", 3);
			GameObject AddObj = GameObject.Find ("Add");
			GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
			ad.showIV ();
		}
		
		 
	}

	public void refuelclick ()
	{
		GameObject BT = GameObject.Find ("forSound");
		BGSound BTAudio = BT.GetComponent<BGSound> ();
		BTAudio.BTEffect ();
		
		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.showI ();

		// Normal refuel gives 150 seconds until the next warning and shows a plain interstitial
		// instead of the video one.
		PlayerPrefs.SetInt ("FuelSecond", 1);
		StartCoroutine ("LowFuel");
		Time.timeScale = 1;
		NoFuelAlert.enabled = false;

	}
	IEnumerator checkInternetConnection3 ()
	{
		
		
		WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null) {
			PlayerPrefs.SetInt ("R&B", 4);
			GameObject AddObj = GameObject.Find ("Add");
			GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
			ad.showI ();
		}
		
		
	}

	public void rateclick ()
	{
		GameObject myBT = GameObject.Find ("forSound");
		BGSound myAudio = myBT.GetComponent<BGSound> ();
		myAudio.BTEffect ();

		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.RateUsLink ();
	}



	public void ResetCar ()
	{
		GameObject myBT = GameObject.Find ("forSound");
		BGSound myAudio = myBT.GetComponent<BGSound> ();
		myAudio.BTEffect ();
		// Delegates the reset to the selected car's controller, again indexed by the saved MyCar
		// value.
		UserCar [PlayerPrefs.GetInt ("MyCar")].GetComponent<RCC_CarControllerV3> ().ResetCar ();

	}
	

}
