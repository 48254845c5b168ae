using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Relay scene: it hides the banner and goes straight to the game level.
/// </summary>
public class Loading : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Relies on an object named "Add" carrying the ads script; if it is missing, this line
		// throws before the level loads.
		GameObject AddObj = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript ad = AddObj.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.HideBannerAds ();
		Application.LoadLevel ("Level1");
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
