/*
 * Holds two static volumes; pausing sets EVolume to 0, and resuming sets it to 0.8.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundController_Script : MonoBehaviour
{
	[NonSerialized]
	public static float EVolume;

	[NonSerialized]
	public static float LVolume;
}
