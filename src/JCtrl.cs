using UnityEngine;

/// <summary>
/// Drives one car on the engine's plain physics, with no wheel simulation: the speed follows
/// motorInput toward maxSpeed (km/h, raised by g_f_TurboBoost), the front wheels' steerAngle turns the
/// car, and the rigidbody's velocity carries it along its heading. The car's own script (CarAI_CKIT)
/// or, for another player's car, the network sets the inputs. A kinematic rigidbody holds the car.
/// </summary>
public class JCtrl : MonoBehaviour
{
	/// <summary>
	/// 1 full throttle, 0 rolling, below 0 braking.
	/// </summary>
	public float motorInput = 0;

	/// <summary>
	/// Top speed in km/h.
	/// </summary>
	public float maxSpeed = 150;

	/// <summary>
	/// Extra share of top speed and pull while boosting; 0.5 is 50% more.
	/// </summary>
	public float g_f_TurboBoost = 0;

	public float EngineRPM = 0;
	public int CurrentGear = 1;

	/// <summary>
	/// Speed gained per second at full throttle, and lost per second at full brake (units/s).
	/// </summary>
	public float g_f_Accel = 10;
	public float g_f_Brake = 25;

	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public WheelCollider Wheel_RL;
	public WheelCollider Wheel_RR;

	// Distance between the axles; a longer car turns wider at the same steer angle.
	private const float g_fWheelBase = 2.5f;
	private const int g_nGears = 5;
	private const float g_fMotorTorque = 400;

	void Update()
	{
		Rigidbody rb = rigidbody;
		if (!rb)
			return;

		if (rb.isKinematic)
		{
			EngineRPM = 800;
			CurrentGear = 1;
			return;
		}

		float fDt = Time.deltaTime;
		Vector3 v3Fwd = transform.forward;
		v3Fwd.y = 0;
		v3Fwd.Normalize();

		// Only the part of the velocity along the heading counts as speed; sideways motion is lost.
		float fSpeed = Vector3.Dot(rb.velocity, v3Fwd);
		if (fSpeed < 0)
			fSpeed = 0;

		float fTop = maxSpeed / 3.6f * (1 + g_f_TurboBoost);

		if (motorInput > 0)
		{
			float fWant = fTop * motorInput;
			if (fSpeed < fWant)
				fSpeed = Mathf.Min(fWant, fSpeed + g_f_Accel * (1 + g_f_TurboBoost) * motorInput * fDt);
			else
				fSpeed = Mathf.Max(fWant, fSpeed - g_f_Brake * fDt);
		}
		else if (motorInput < 0)
		{
			fSpeed = Mathf.Max(0, fSpeed + g_f_Brake * motorInput * fDt);
		}
		else
		{
			// Rolling without throttle slows the car gently.
			fSpeed = Mathf.Max(0, fSpeed - 2 * fDt);
		}

		// Bicycle turn: yaw rate = speed / wheel base * tan(steer). One frame never turns further than
		// the steer angle itself, so a car aiming at a point does not swing past it.
		float fSteer = 0;
		if (Wheel_FL)
			fSteer = Wheel_FL.steerAngle;
		float fYaw = fSpeed * fDt / g_fWheelBase * Mathf.Tan(fSteer * Mathf.Deg2Rad) * Mathf.Rad2Deg;
		if (Mathf.Abs(fYaw) > Mathf.Abs(fSteer))
			fYaw = fSteer;

		float fHeading = transform.eulerAngles.y + fYaw;
		transform.rotation = Quaternion.Euler(0, fHeading, 0);
		rb.velocity = transform.forward * fSpeed;

		float fTorque = motorInput * g_fMotorTorque;
		if (Wheel_RL)
			Wheel_RL.motorTorque = fTorque;
		if (Wheel_RR)
			Wheel_RR.motorTorque = fTorque;
		if (Wheel_FR)
			Wheel_FR.steerAngle = fSteer;

		// Gears split the top speed evenly; the engine runs from 1000 to 7000 rpm in each.
		float fRate = fTop > 0 ? Mathf.Clamp01(fSpeed / fTop) : 0;
		CurrentGear = Mathf.Clamp(1 + (int)(fRate * g_nGears), 1, g_nGears);
		float fInGear = fRate * g_nGears - (CurrentGear - 1);
		EngineRPM = 1000 + 6000 * Mathf.Clamp01(fInGear);
	}
}
