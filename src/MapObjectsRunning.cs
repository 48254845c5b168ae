/*
 * Spins a fixed set of 35 scene objects every frame, each around one local axis at speed1 or
 * speed2 degrees per second, with the sign choosing the direction. restart reloads the Loading
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class MapObjectsRunning : MonoBehaviour
{
	/// <summary>
	/// Must hold at least 35 assigned entries, indices 0 to 34, because Update indexes each one
	/// directly every frame.
	/// </summary>
	public GameObject[] Circle;
	/// <summary>
	/// Degrees per second. speed1 drives entries 0 to 2 and 21 to 30; speed2 drives entries 3 to 20
	/// and 31 to 34.
	/// </summary>
	public int speed1, speed2;


	void Start ()
	{



	}
	

	void Update ()
	{

		// Multiplying by Time.deltaTime keeps rotation independent of frame rate. For example,
		// speed1 = 90 at 30 fps turns 3 degrees per frame, a quarter turn each second.
		Circle [0].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [1].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [2].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		
		Circle [3].transform.Rotate (0, 0, -speed2 * Time.deltaTime);
		Circle [4].transform.Rotate (0, 0, speed2 * Time.deltaTime);
		Circle [5].transform.Rotate (0, 0, speed2 * Time.deltaTime);
		Circle [6].transform.Rotate (0, 0, -speed2 * Time.deltaTime);

		// From here the angle goes in the middle argument, so these objects turn about their local
		// y axis instead of z.
		Circle [7].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [8].transform.Rotate (0, -speed2 * Time.deltaTime, 0);
		Circle [9].transform.Rotate (0, -speed2 * Time.deltaTime, 0);
		Circle [10].transform.Rotate (0, -speed2 * Time.deltaTime, 0);
		Circle [11].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [12].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [13].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [14].transform.Rotate (0, -speed2 * Time.deltaTime, 0);
			
		Circle [15].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [16].transform.Rotate (0, -speed2 * Time.deltaTime, 0);
		Circle [17].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [18].transform.Rotate (0, -speed2 * Time.deltaTime, 0);
		Circle [19].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [20].transform.Rotate (0, -speed2 * Time.deltaTime, 0);

		// The angle now goes in the first argument, so these entries turn about the x axis.
		Circle [21].transform.Rotate (speed1 * Time.deltaTime, 0, 0);
		Circle [22].transform.Rotate (-speed1 * Time.deltaTime, 0, 0);
		Circle [23].transform.Rotate (-speed1 * Time.deltaTime, 0, 0);
		Circle [24].transform.Rotate (speed1 * Time.deltaTime, 0, 0);
		Circle [25].transform.Rotate (-speed1 * Time.deltaTime, 0, 0);

		Circle [26].transform.Rotate (0, 0, -speed1 * Time.deltaTime);
		Circle [27].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [28].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [29].transform.Rotate (0, 0, -speed1 * Time.deltaTime);

		Circle [30].transform.Rotate (speed1 * Time.deltaTime, 0, 0);

		Circle [31].transform.Rotate (0, speed2 * Time.deltaTime, 0);
		Circle [32].transform.Rotate (0, -speed2 * Time.deltaTime, 0);	
		Circle [33].transform.Rotate (0, -speed2 * Time.deltaTime, 0);
		Circle [34].transform.Rotate (0, -speed2 * Time.deltaTime, 0);

	}

	/// <summary>
	/// Goes through the Loading scene, whose script hides the banner and then loads Level1.
	/// </summary>
	public void restart ()
	{
		Application.LoadLevel ("Loading");
	}
	


}
