/*
 * Shows the controller choice screen. Each option plays the click effect, stores a control scheme
 * code under "Controller" (wheel 0, button 1, acceleration 2, joystick 3), then loads "Loading";
 * back returns to "ChooseCar" without storing anything.
 */
using UnityEngine;

public class SelectController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	public void back()
	{
		
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		Application.LoadLevel ("ChooseCar");
	}
	
	public void acceleration()
	{
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		// The code is written before the scene load so it is already saved in PlayerPrefs when the
		// scene changes.
		PlayerPrefs.SetInt("Controller", 2);
		Application.LoadLevel ("Loading");
	}
	
	public void button()
	{
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		PlayerPrefs.SetInt("Controller", 1);
		Application.LoadLevel ("Loading");
		
	}
	
	public void joystick()
	{
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		PlayerPrefs.SetInt("Controller", 3);
		Application.LoadLevel ("Loading");
	}
	
	public void wheel()
	{
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		PlayerPrefs.SetInt("Controller", 0);
		Application.LoadLevel ("Loading");
		
	}
	
}
