// Stand-in for the car-physics plug-in's car: no physics, only a speed worked out from its inputs.
using System;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;
	public int currentGear;
	public float gasInput;
	public float boostInput = 1;
	public float maxspeed = 120;
	public float engineTorque = 3000;
	public bool repairNow;

	/// <summary>
	/// The speed rises with gas, torque and boost, never past maxspeed, and falls back with the gas
	/// off; each gear spans 40 km/h.
	/// </summary>
	void Update ()
	{
		if (gasInput > 0)
			speed += gasInput * boostInput * engineTorque / 500 * Time.deltaTime;
		else
			speed -= 20 * Time.deltaTime;
		speed = Math.Clamp (speed, 0, maxspeed);
		currentGear = speed > 0 ? 1 + (int)(speed / 40) : 0;
		if (repairNow) {
			print ("car repaired");
			repairNow = false;
		}
	}

	/// <summary>
	/// Puts the car upright and at rest.
	/// </summary>
	public void ResetCar ()
	{
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		speed = 0;
		currentGear = 0;
		print ("car reset");
	}
}
