/*
 * Runs a car selection screen that shows one object from GOList at a time. Arrow keys or UI
 * buttons step through the list with wrap-around, save the chosen index under "MyCar", and set
 * three stat bar sizes and line pivots for that index. Every button handler first finds the
 * "forSound" object to play a click effect. back returns to "Splash" and Play moves on to
 * "SelectController". GOList must not be empty, and CarFeatures and Line need at least three
 * entries each.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectCar : MonoBehaviour {
	public Scrollbar[] CarFeatures;
	public RawImage[] Line;
	public GameObject[] GOList;
	/// <summary>
	/// Index into GOList of the car being shown; Start sets it to 0 and afterward only ShowID
	/// changes it.
	/// </summary>
	private int _currentID;
	private int _currentID1;
	void Start () {
		_currentID = 0;
		// Saves the default choice right away so the stored index matches the first car even if no
		// key is pressed.
		PlayerPrefs.SetInt ("MyCar", _currentID);
		
		foreach (var go in GOList) 
		{
			go.SetActive(false);
		}
		
		// ShowID hides GOList[_currentID] before showing the new index, so with both at 0 the
		// first car ends up active.
		ShowID(0);
		// These sizes and pivots match the else branch in getLeftHit and getRightHit, so keep them
		// in step.
		CarFeatures[0].size = .6f;
		CarFeatures[1].size = .4f;
		CarFeatures[2].size = .55f;
		
		Line[0].rectTransform.pivot= new Vector2(-.5f,.5f);
		Line[1].rectTransform.pivot= new Vector2(2f,.5f);
		Line[2].rectTransform.pivot= new Vector2(.1f,.5f);
		
	}
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.RightArrow)) 
		{
			getRightHit();
		}
		
		if (Input.GetKeyDown (KeyCode.LeftArrow)) 
		{
			getLeftHit();
		}
	}
	/// <summary>
	/// Plays the click effect, steps back one car with wrap-around, saves the index under "MyCar",
	/// and sets bars and pivots for it. Indices 1 to 3 each have their own values. Index 0, and any
	/// index of 4 or more, fall through to the last branch.
	/// </summary>
	public void getLeftHit()
	{
		// Needs a scene object named "forSound" that has a BGSound component; if Find returns
		// null, the GetComponent call on the next line throws.
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		ShowPrevious();
		
		PlayerPrefs.SetInt("MyCar",_currentID);
		if(PlayerPrefs.GetInt ("MyCar") == 1)
		{
			CarFeatures[0].size = .7f;
			CarFeatures[1].size = .6f;
			CarFeatures[2].size = .75f;
			Line[0].rectTransform.pivot= new Vector2(-1.8f,.5f);
			Line[1].rectTransform.pivot= new Vector2(-.5f,.5f);
			Line[2].rectTransform.pivot= new Vector2(-2.4f,.5f);
		}
		
		else if(PlayerPrefs.GetInt ("MyCar") == 2)
		{
			CarFeatures[0].size = .8f;
			CarFeatures[1].size = .75f;
			CarFeatures[2].size = .85f;
			Line[0].rectTransform.pivot= new Vector2(-3f,.5f);
			Line[1].rectTransform.pivot= new Vector2(-2.4f,.5f);
			Line[2].rectTransform.pivot= new Vector2(-3.7f,.5f);
		}
		
		else if(PlayerPrefs.GetInt ("MyCar") == 3)
		{
			CarFeatures[0].size = .9f;
			CarFeatures[1].size = .83f;
			CarFeatures[2].size = .95f;
			Line[0].rectTransform.pivot= new Vector2(-4.3f,.5f);
			Line[1].rectTransform.pivot= new Vector2(-3.4f,.5f);
			Line[2].rectTransform.pivot= new Vector2(-5f,.5f);
		}
		
		else
		{
			CarFeatures[0].size = .6f;
			CarFeatures[1].size = .4f;
			CarFeatures[2].size = .55f;
			Line[0].rectTransform.pivot= new Vector2(-.5f,.5f);
			Line[1].rectTransform.pivot= new Vector2(2f,.5f);
			Line[2].rectTransform.pivot= new Vector2(.1f,.5f);
		}
	}
	
	/// <summary>
	/// Works like getLeftHit but steps forward. The per-index value blocks are identical in both
	/// methods, so a change to one car's stats must be made in both places.
	/// </summary>
	public void getRightHit()
	{
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		ShowNext();
		
		PlayerPrefs.SetInt("MyCar",_currentID);
		
		
		if(PlayerPrefs.GetInt ("MyCar") == 1)
		{
			CarFeatures[0].size = .7f;
			CarFeatures[1].size = .6f;
			CarFeatures[2].size = .75f;
			Line[0].rectTransform.pivot= new Vector2(-1.8f,.5f);
			Line[1].rectTransform.pivot= new Vector2(-.5f,.5f);
			Line[2].rectTransform.pivot= new Vector2(-2.4f,.5f);
		}
		
		else if(PlayerPrefs.GetInt ("MyCar") == 2)
		{
			CarFeatures[0].size = .8f;
			CarFeatures[1].size = .75f;
			CarFeatures[2].size = .85f;
			Line[0].rectTransform.pivot= new Vector2(-3f,.5f);
			Line[1].rectTransform.pivot= new Vector2(-2.4f,.5f);
			Line[2].rectTransform.pivot= new Vector2(-3.7f,.5f);
		}
		
		else if(PlayerPrefs.GetInt ("MyCar") == 3)
		{
			CarFeatures[0].size = .9f;
			CarFeatures[1].size = .83f;
			CarFeatures[2].size = .95f;
			Line[0].rectTransform.pivot= new Vector2(-4.3f,.5f);
			Line[1].rectTransform.pivot= new Vector2(-3.4f,.5f);
			Line[2].rectTransform.pivot= new Vector2(-5f,.5f);
		}
		
		else
		{
			CarFeatures[0].size = .6f;
			CarFeatures[1].size = .4f;
			CarFeatures[2].size = .55f;
			Line[0].rectTransform.pivot= new Vector2(-.5f,.5f);
			Line[1].rectTransform.pivot= new Vector2(2f,.5f);
			Line[2].rectTransform.pivot= new Vector2(.1f,.5f);
		}
		
		
	}
	private void ShowNext()
	{
		
		
		
		_currentID1++;
		ShowID(_currentID + 1);
		
	}
	
	private void ShowPrevious()
	{
		
		_currentID1--;
		ShowID(_currentID - 1); 
	}
	
	/// <summary>
	/// Wraps out-of-range indices. With 4 cars, ShowID(4) becomes 0 and ShowID(-1) becomes 3. Any
	/// value above the last index maps to 0, and any negative value maps to the last index.
	/// </summary>
	private void ShowID (int ID)
	{
		
		if (ID < 0) 
		{
			ID = GOList.Length - 1;
		}   
		else if (ID > GOList.Length - 1) 
		{
			ID = 0;
		} 
		
		// The old car is hidden before _currentID is reassigned, so the object turned off is the
		// one that was showing.
		GOList[_currentID].SetActive(false);
		_currentID = ID;
		GOList[_currentID].SetActive(true);
	}
	
	
	public void back()
	{
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		// Application.LoadLevel loads a scene by name, and that scene must be in the build
		// settings.
		Application.LoadLevel ("Splash");
		
	}
	public void Play()
	{
		GameObject forSound = GameObject.Find("forSound");
		BGSound bg = forSound.GetComponent<BGSound>();
		bg.BTEffect();
		Application.LoadLevel ("SelectController");
		
	}
}
