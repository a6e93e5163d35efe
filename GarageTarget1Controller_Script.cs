/*
 * Any collision freezes the garage car and unlocks the garage arrow buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageTarget1Controller_Script : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision other)
	{
		GarageCar_Script.freezeCar = true;
		GarageController_Script.isNotDisableFunction = true;
	}
}
