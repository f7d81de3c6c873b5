/*
 * Turns on-screen button events into the static control values of PlayerCar_Script.
 * RaceDown/RaceUp, BraekDown/BraekUp, Reverse and Drive only set flags and gear indicators. Update
 * then writes throttle and brakevaue each frame, and PlayerCar_Script.Update turns those into
 * wheel torque. GUIManager's stopTruck and reset flags can override the gear display and clear the
 * driving state.
 */
using System;
using UnityEngine;

[Serializable]
public class TrailerGamePlayerManager : MonoBehaviour
{
	public int fingerId;
	public Touch touch;
	public bool isDirty;
	public float totalTime;
	public Touch firstTouch;
	private Transform cube;
	private Camera cameraC;
	public bool gearChanged;
	public Transform target;
	public bool moveForward;
	public bool moveBackward;
	public bool brake;
	public PlayerCar_Script player;
	public bool Accelerate;
	public bool isSteering;
	public bool steer;
	public bool m = true;
	public bool cs;
	public GameObject gearDriveobject;
	public GameObject gearReverseobject;
	public bool race = false;
	public bool braek = false;

	void Start()
	{
		gearDriveobject.SetActive(true);
		gearReverseobject.SetActive(false);
		race = false;
		braek = false;
		moveForward = false;
		moveBackward = false;
	}

	/// <summary>
	/// Pressing again while racing with the truck stopped cancels; otherwise it starts and drops
	/// reverse motion. Time scale is restored to normal either way.
	/// </summary>
	public void RaceDown()
	{
		Time.timeScale = 1;
		if (race && GUIManager.Instance.stopTruck)
		{
			race = false;
		}
		else
		{
			race = true;
			moveBackward = false;

		}
	}

	public void RaceUp()
	{
		race = false;
		moveForward = false;
		moveBackward = false;
		PlayerCar_Script.throttle = 0;
	}


	public void BraekDown()
	{
		Time.timeScale = 1;
		braek = true;

	}
	public void BraekUp()
	{

		braek = false;

	}
	/// <summary>
	/// Switching to reverse also clears stopTruck, which otherwise blocks negative throttle.
	/// </summary>
	public void Reverse()
	{
		PlayerCar_Script.isParkingGear = false;
		gearReverseobject.SetActive(true);
		gearDriveobject.SetActive(false);
		GUIManager.Instance.stopTruck = false;
	}
	public void Drive()
	{
		PlayerCar_Script.isParkingGear = true;
		gearDriveobject.SetActive(true);
		gearReverseobject.SetActive(false);

	}

	void Update()
	{
		// Only the indicators are forced to drive; isParkingGear is left as it is.
		if (GUIManager.Instance.stopTruck)
		{
			gearDriveobject.SetActive(true);
			gearReverseobject.SetActive(false);
		}
		// The reset is consumed only when GUIManager's i is 4, 6, 8 or 9; for other values the
		// flag stays set and is checked again next frame.
		if (GUIManager.Instance.reset)
		{

			if (GUIManager.Instance.i == 4 || GUIManager.Instance.i == 6 || GUIManager.Instance.i == 8 || GUIManager.Instance.i == 9)
			{

				PlayerCar_Script.isParkingGear = true;
				gearDriveobject.SetActive(true);
				gearReverseobject.SetActive(false);
				GUIManager.Instance.reset = false;
				PlayerCar_Script.throttle = 0;
				race = false;
				moveForward = false;
				moveBackward = false;
				Debug.Log("Break");
			}
		}

		// Drive gear drops the backward flag; the forward flag persists until RaceUp or reset, so
		// in reverse gear both can be true. Backward is applied later and then wins.
		if (race)
		{
			if (PlayerCar_Script.isParkingGear)
			{
				moveForward = true;
				moveBackward = false;
			}
			else if (!PlayerCar_Script.isParkingGear)
				moveBackward = true;

		}
		// Brake torque is rewritten every frame: 20 while held and 0 otherwise, which also
		// releases the front brakes in PlayerCar_Script.
		if (braek)
		{
			PlayerCar_Script.BrakeButtonPressed = true;
			PlayerCar_Script.brakevaue = 20;
		}
		else
		{
			PlayerCar_Script.brakevaue = 0;

		}

		isDirty = true;


		if (moveForward)
		{
			PlayerCar_Script.throttle = 0.9f;
		}

		// While stopTruck is set, reverse leaves the throttle at its last value.
		if (moveBackward)
		{
			if (!GUIManager.Instance.stopTruck)
				PlayerCar_Script.throttle = -0.9f;
		}

		if (brake)
		{
			PlayerCar_Script.brakevaue = 20;
		}

	}
}
