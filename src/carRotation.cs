using UnityEngine;

public class carRotation : MonoBehaviour {

	public bool rotate=true;
	// Use this for initialization
	void Start () {
		// Time.deltaTime is 0 while timeScale is 0, so this reset lets the rotation below move.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(rotate)
		{
			SwingOpen();
		}
	}
	
	
	private void SwingOpen()
	{
		// Turns 20 degrees per second about local up, independent of frame rate.
		transform.Rotate(Vector3.up, 20 *  Time.deltaTime);
	}
}
