using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class GamePlayManager : MonoBehaviour
{
	//we store the instance to this Object
	public static GamePlayManager Instance;
	public int fingerId;
	public Touch touch;
	public bool isDirty =  false;
	public float totalTime;
	public  Touch firstTouch;
	Transform cube;
	Camera cameraC;

	public bool gearChanged;

	public Transform target;
	public bool moveForward ;
	public bool moveBackward ;
	public bool brake ;
	public PlayerCar_Script player1 ;
	public dumperscript player ;
	public bool Accelerate = false;
	public bool isSteering;
	public bool steer = false;
	public bool m = true;
	public bool cs = false;

	//gear buttons
	public GameObject gearDriveobject;
	public GameObject gearReverseobject;
	public bool race;
	public bool braek;
	/// <summary>
	/// Sets the static Instance that other scripts read; if more than one copy exists, the last one
	/// to wake replaces the earlier ones.
	/// </summary>
	void Awake()
	{
		// In Awake we have to save the instance of this object
		Instance = this;
	}

	/// <summary>
	/// Starts in drive, so only the drive gear button is visible.
	/// </summary>
	void Start()
	{
		gearDriveobject.SetActive (true);
		gearReverseobject.SetActive (false);
	}
		
	public void RaceDown()
	{
		race = true;
	}

	/// <summary>
	/// Releasing the race button clears both direction flags and zeroes the throttle; Update never
	/// lowers the throttle by itself.
	/// </summary>
	public void RaceUp()
	{
		race = false;
		moveForward = false;
		moveBackward = false;
		dumperscript.throttle = 0;
	}

	public void BraekDown()
	{
		braek = true;
	}
	public void BraekUp()
	{
		braek = false;
	}
	/// <summary>
	/// In this code, isParkingGear false means reverse and true means drive, and Update reads it to
	/// choose the throttle sign.
	/// </summary>
	public void Reverse()
	{
		dumperscript.isParkingGear = false;
		gearReverseobject.SetActive (true);
		gearDriveobject.SetActive (false);
	}
	public void Drive()
	{
		dumperscript.isParkingGear = true;
		gearDriveobject.SetActive (true);
		gearReverseobject.SetActive (false);
	}

	void Update()
	{ 
		// A pending reset is consumed only when GUIManager's i is 1, 2, 3, 5 or 7; for any other
		// value, reset stays true and is checked again every frame.
		if (GUIManager.Instance.reset) {
			if (GUIManager.Instance.i == 1 || GUIManager.Instance.i == 2 || GUIManager.Instance.i == 3 || GUIManager.Instance.i == 5|| GUIManager.Instance.i == 7) {

				dumperscript.isParkingGear = true;

				gearDriveobject.SetActive(true);
				gearReverseobject.SetActive(false);
				GUIManager.Instance.reset = false;
				dumperscript.throttle = 0;
				race = false;
				moveForward = false;
				moveBackward = false;
			}

		}
		if (race == true){
			if (dumperscript.isParkingGear == true) {
				Debug.Log ("Race");
				moveForward = true;
				moveBackward = false;
				gearDriveobject.SetActive (true);
				gearReverseobject.SetActive (false);
			
			} else if (!dumperscript.isParkingGear) {
				moveBackward = true;
				gearReverseobject.SetActive (true);
				gearDriveobject.SetActive (false);
			}
		}
		// The brake value is rewritten every frame: 20 while the brake button is held, otherwise
		// 0.
		if (braek == true) {
			dumperscript.BrakeButtonPressed = true;
			dumperscript.brakevaue = 20;
		} else {
			dumperscript.brakevaue = 0;
		}
		isDirty = true;
		if (moveForward == true) {			
			dumperscript.throttle = 0.9f;
		}
		// This check comes after the forward one, so if both flags are set the throttle ends at
		// -0.9.
		if (moveBackward == true) {
			dumperscript.throttle = -0.9f;
		} 
		// The brake field runs last, so it can set the brake value back to 20 after the button
		// branch cleared it.
		if (brake) {
			dumperscript.brakevaue = 20;
		}
	}
}
