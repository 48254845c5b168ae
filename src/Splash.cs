/*
 * Runs the main menu. Start resets the Repair and Booster counts, runs first-launch setup for the
 * music and sound toggles, restores their saved images, and then shows a banner through a delayed
 * coroutine. Music state is kept in the keys sound1, soundImage and allSound, and effect sound
 * state in sound2, soundImage1 and allSound1. Escape opens a native exit dialog, and the buttons
 * handle play, the options panel, more games, exit and the privacy page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Splash : MonoBehaviour {

	public Canvas OptionsAlert;

	public RawImage MusicON;
	public RawImage MusicOFF;
	public RawImage SoundON;
	public RawImage SoundOFF;


	// Use this for initialization
	void Start () {

		// Both counts go back to 5 every time this scene starts, not only on first launch.
		PlayerPrefs.SetInt("Repair",5);
		PlayerPrefs.SetInt("Booster",5);

		// GetInt returns 0 for a missing key, so 0 means first launch; writing 50 afterward stops
		// this block from running again.
		int final = PlayerPrefs.GetInt("FCheck");
		if(final == 0)
		{
			// On first launch sound1 is 0, so musicOnOff stops the music and sets all three music
			// keys to 1. The next lines reset sound1 and soundImage to 0, and musicOnOff2 then
			// plays the music again.
			musicOnOff();
			PlayerPrefs.SetInt("FCheck",50);
			
			PlayerPrefs.SetInt("sound1", 0);
			PlayerPrefs.SetInt("soundImage", 0);
		}
		
		
		// Both branches of musicOnOff set allSound to 1, so once the toggle has run, every launch
		// restores the music from soundImage.
		int check = PlayerPrefs.GetInt("allSound");
		if(check == 1)
		{
			musicOnOff2();
			

		}

		
		// Uses the same first-launch pattern for effect sound, with FCheck1, sound2, soundImage1
		// and allSound1.
		int final1 = PlayerPrefs.GetInt("FCheck1");
		if(final1 == 0)
		{
			soundOnOff();
			PlayerPrefs.SetInt("FCheck1",50);
			
			PlayerPrefs.SetInt("sound2", 0);
			PlayerPrefs.SetInt("soundImage1", 0);


		}
		
		
		
		int check1 = PlayerPrefs.GetInt("allSound1");
		if(check1 == 1)
		{
			soundOnOff2();

		}
		// The coroutine is started by its name as a string, so this must match the DisplayAds
		// method name.
		StartCoroutine("DisplayAds");
		// The options panel starts hidden; OptionsClick and OptionsClose show and hide it.
		OptionsAlert.enabled = false;

	}
	
				// Update is called once per frame
				void Update () {
					if ( Input.GetKeyDown(KeyCode.Escape) )
					{
						// Each Escape press creates a new dialog and subscribes OnCompleteMsg to
						// it.
						MobileNativeDialog dialog = new MobileNativeDialog("", "Do You Want to Exit ?");
						
						dialog.OnComplete += OnCompleteMsg;
						
					}
					
					
				}

				/// <summary>
				/// Only YES quits; NO or any other result leaves the game running.
				/// </summary>
				void OnCompleteMsg(MNDialogResult result)
				{
					switch(result) {
					case MNDialogResult.YES:
						Application.Quit();
						break;
						
					case MNDialogResult.NO:
						break;
						
					}
				}

				private IEnumerator DisplayAds() {
					
					// Waits half a second, then shows the banner only if an object named "Add"
					// exists.
					yield return new WaitForSeconds(.5f);
					GameObject go = GameObject.Find("Add");
					if(go)
					{
						GoogleMobileAdsDemoScript gs = go.GetComponent<GoogleMobileAdsDemoScript>();
						gs.showB();
					}
				}


				public void Play()
				{
					GameObject forSound = GameObject.Find("forSound");
					BGSound bg = forSound.GetComponent<BGSound>();
					bg.BTEffect();
					Application.LoadLevel ("ChooseCar");
				}
	
				public void OptionsClick()
				{
					GameObject forSound = GameObject.Find("forSound");
					BGSound bg = forSound.GetComponent<BGSound>();
					bg.BTEffect();
					OptionsAlert.enabled = true;
				}

				public void OptionsClose()
				{
					GameObject forSound = GameObject.Find("forSound");
					BGSound bg = forSound.GetComponent<BGSound>();
					bg.BTEffect();
					OptionsAlert.enabled = false;
				}
			
				public void moregameclick()
				{
					GameObject forSound = GameObject.Find("forSound");
					BGSound bg = forSound.GetComponent<BGSound>();
					bg.BTEffect();
					GameObject go = GameObject.Find("Add");
					// Requires an object named "Add" with GoogleMobileAdsDemoScript in the scene.
					GoogleMobileAdsDemoScript gs = go.GetComponent<GoogleMobileAdsDemoScript>();
					gs.MoreGamesLink();
				}


				/// <summary>
				/// Flips the music setting. If sound1 is 0, music counts as on, so this stops it
				/// and shows the off image; otherwise it plays music and shows the on image.
				/// soundImage mirrors the new state.
				/// </summary>
				public void musicOnOff()
				{
		
					int check = PlayerPrefs.GetInt("sound1");
		
					if(check == 0)
					{
						GameObject forSound = GameObject.Find("forSound");
						BGSound bg = forSound.GetComponent<BGSound>();
						bg.bgStop() ;
						bg.playAreaStop();			
						MusicON.enabled = false;
						MusicOFF.enabled = true;
						PlayerPrefs.SetInt("sound1",1);
						PlayerPrefs.SetInt("allSound",1);
						PlayerPrefs.SetInt("soundImage",1);
						
					}
					else
					{
						GameObject forSound = GameObject.Find("forSound");
						BGSound bg = forSound.GetComponent<BGSound>();
						bg.bgPlay() ;
						bg.playAreaStop();			
						MusicON.enabled = true;
						MusicOFF.enabled = false;
						PlayerPrefs.SetInt("sound1",0);
						PlayerPrefs.SetInt("allSound",1);
						PlayerPrefs.SetInt("soundImage",0);
					}
		

				}
	
				/// <summary>
				/// Applies the saved state without changing any key: a soundImage of 1 means muted,
				/// and any other value plays the music.
				/// </summary>
				public void musicOnOff2()
				{
					int check = PlayerPrefs.GetInt("soundImage");
					if(check != 1)
					{
						GameObject forSound = GameObject.Find("forSound");
						BGSound bg = forSound.GetComponent<BGSound>();
						bg.bgPlay() ;
						bg.playAreaStop();			
						MusicON.enabled = true;
						MusicOFF.enabled = false;
		
					}
					else if(check == 1)
					{
						GameObject forSound = GameObject.Find("forSound");
						BGSound bg = forSound.GetComponent<BGSound>();
						bg.bgStop() ;
						bg.playAreaStop();			
						MusicON.enabled = false;
						MusicOFF.enabled = true;
					}
				}	
	

				/// <summary>
				/// Flips the effect sound setting like musicOnOff does, but it only swaps images
				/// and keys and makes no audio calls.
				/// </summary>
				public void soundOnOff()
				{
		
					int check = PlayerPrefs.GetInt("sound2");
		
		
					if(check == 0)
					{
		
						SoundON.enabled = false;
						SoundOFF.enabled = true;
						PlayerPrefs.SetInt("sound2",1);
						PlayerPrefs.SetInt("allSound1",1);
						PlayerPrefs.SetInt("soundImage1",1);
		
					}
					else
					{		
						SoundON.enabled = true;
						SoundOFF.enabled = false;
						PlayerPrefs.SetInt("sound2",0);		
						PlayerPrefs.SetInt("allSound1",1);
						PlayerPrefs.SetInt("soundImage1",0);
		
					}
		
				}
	
		
				/// <summary>
				/// Shows the image that matches soundImage1 and writes no keys.
				/// </summary>
				public void soundOnOff2()
				{
					int check = PlayerPrefs.GetInt("soundImage1");
					if(check != 1)
					{
						SoundON.enabled = true;
						SoundOFF.enabled = false;
					}
					else if(check == 1)
					{
						SoundON.enabled = false;
						SoundOFF.enabled = true;
					}
				}



				public void Exit()
				{
					GameObject forSound = GameObject.Find("forSound");
					BGSound bg = forSound.GetComponent<BGSound>();
					bg.BTEffect();
					Application.Quit();
					
				}
				
				/// <summary>
				/// Unlike the other buttons, this one plays no click effect.
				/// </summary>
				public void PrivacyPolicyClick()
				{
					Application.OpenURL("http://games-studio.example/privacy_policy.php");

				}

}
