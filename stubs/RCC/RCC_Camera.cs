// Stand-in for the car-physics plug-in's chase camera: it only holds the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}
