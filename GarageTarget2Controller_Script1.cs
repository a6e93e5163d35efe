/*
 * Any collision sets the static flag that the garage controller waits on.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageTarget2Controller_Script1 : MonoBehaviour
{
	[NonSerialized]
	public static bool setTriggerOFF;

	public virtual void OnCollisionEnter(Collision other)
	{
		setTriggerOFF = true;
	}
}
