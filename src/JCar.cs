using UnityEngine;
using System.Collections;

/// <summary>
/// The car under JControlledCar: its wheels, gearbox and motor. Gear 0 is reverse, whose negative
/// ratio turns the driven wheels backwards; gear 1 is the first gear and the car starts in it.
/// </summary>
public class JCar : MonoBehaviour {
	public enum JWheelType { Front, Back, All }

	[System.Serializable]
	public class WheelData {
		public WheelCollider col;
		public bool front;
	}

	public JWheelType wheelDrive = JWheelType.Back;
	public WheelData[] wheels;
	public float[] gearRatios = { -3.5f, 3.5f, 2.5f, 1.8f, 1.3f, 1.0f };
	public float maxTorque = 400;
	public float maxSteerAngle = 30;

	int currentGear = 1;

	public int CurrentGear {
		get { return currentGear; }
	}

	public void ShiftUp () {
		if (currentGear < gearRatios.Length - 1) {
			currentGear++;
		}
	}

	public void ShiftDown () {
		if (currentGear > 0) {
			currentGear--;
		}
	}

	// The driven wheels' average rpm times the gear's ratio, always positive. 0 while no wheel
	// turns.
	public float MotorRPM {
		get {
			float rpm = 0;
			int count = 0;
			foreach (WheelData wheel in wheels) {
				if (IsDriven (wheel)) {
					rpm += wheel.col.rpm;
					count++;
				}
			}
			if (count == 0) {
				return 0;
			}
			return Mathf.Abs (rpm / count * gearRatios [currentGear]);
		}
	}

	bool IsDriven (WheelData wheel) {
		return wheelDrive == JWheelType.All || (wheelDrive == JWheelType.Front) == wheel.front;
	}

	// Turns the front wheels by steer times maxSteerAngle and gives the driven wheels throttle
	// times the gear's ratio times maxTorque. The other wheels get no torque.
	public void HandleMotor (float steer, float throttle) {
		foreach (WheelData wheel in wheels) {
			if (wheel.front) {
				wheel.col.steerAngle = steer * maxSteerAngle;
			}
			wheel.col.motorTorque = IsDriven (wheel) ? throttle * gearRatios [currentGear] * maxTorque : 0;
		}
	}
}
