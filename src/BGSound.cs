/*
 * Keeps one audio holder alive across scene loads, destroying later copies, and exposes play and
 * stop calls for two tracks plus a click effect.
 */
using UnityEngine;

public class BGSound : MonoBehaviour
{
	static BGSound instance = null;

	public static BGSound Instance { get { return instance; } }

	public AudioSource sound1, BTSound, playarea;



	void Awake()
	{
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		} 
			
		else {
			instance = this;
		}

		DontDestroyOnLoad(gameObject);
	}


	public void bgPlay ()
	{

		
		sound1.Play ();

	}

	public void bgStop ()
	{
		
		sound1.Stop ();
	}

	public void playAreaPlay ()
	{
		
		playarea.Play ();

	}

	public void playAreaStop ()
	{
		
		playarea.Stop ();
	}

	public void BTEffect ()
	{
		// An unset key reads as 0, so the click sounds unless "sound2" is exactly 1.
		int check = PlayerPrefs.GetInt ("sound2");
		if (check != 1) {
		BTSound.Play ();
		}

	}
}
