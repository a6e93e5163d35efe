/*
 * Drives the garage car: each frame it sets drag from speed, turns front wheel rpm into engine
 * RPM, shifts gear and sends torque to both front wheels. The static freezeCar, set by other
 * scripts, sets the shared speedFactor to 0 or 2.5 and locks or frees the rigidbody.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageCar_Script : MonoBehaviour
{
	[NonSerialized]
	public static float speedFactor;

	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public float[] GearRatio;

	public int CurrentGear;

	public float EngineTorque = 600f;

	public float MaxEngineRPM = 3000f;

	public float MinEngineRPM = 1000f;

	private float EngineRPM;

	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	[NonSerialized]
	public static bool freezeCar;

	public virtual void Start()
	{
		((Component)this).rigidbody.centerOfMass = new Vector3(-0.013f, 0f, 0f);
	}

	public virtual void Update()
	{
		((Component)this).rigidbody.drag = ((Component)this).rigidbody.velocity.magnitude / 250f;
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f * GearRatio[CurrentGear];
		ShiftGears();
		// Torque uses the speedFactor left by the previous frame's freeze check below, so a change
		// to freezeCar reaches the torque one frame late.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		if (freezeCar)
		{
			speedFactor = 0f;
			((Component)this).rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			speedFactor = 2.5f;
			((Component)this).rigidbody.constraints = RigidbodyConstraints.None;
		}
	}

	public virtual void ShiftGears()
	{
		int appropriateGear;
		// Upshift takes the first gear, from index 0 up, whose ratio keeps front-left rpm below
		// MaxEngineRPM: 500 rpm with ratios {10, 6, 4} gives 5000, 3000, 2000, so gear 2.
		if (EngineRPM >= MaxEngineRPM)
		{
			appropriateGear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					appropriateGear = i;
					break;
				}
			}
			CurrentGear = appropriateGear;
		}
		if (!(EngineRPM <= MinEngineRPM))
		{
			return;
		}
		appropriateGear = CurrentGear;
		// Downshift searches from the highest index for the first gear that lifts front-left rpm
		// above MinEngineRPM.
		for (int j = GearRatio.Length - 1; j >= 0; j--)
		{
			if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
			{
				appropriateGear = j;
				break;
			}
		}
		CurrentGear = appropriateGear;
	}
}
