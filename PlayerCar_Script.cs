/*
 * Holds a static flag that is set while a race is paused.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	[NonSerialized]
	public static bool disableControls;
}
