/*
 * Drives the player truck with wheel colliders and draws its touch controls with the
 * immediate-mode GUI. Input arrives through public static fields such as throttle, xAxis,
 * brakevaue and isParkingGear that other components write. Each frame, Update turns those values
 * into motor torque, steering and braking, and also handles gear shifting, engine pitch, the
 * parking-area win check and the timer loss check. Outcomes leave through
 * GameManager.Instance.mainstate and GUIManager.Instance.stopRace. Start loads the textures and
 * builds the scaled rectangles that playstate draws.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	/// <summary>
	/// These flags are static, so one value is shared by every instance and survives scene loads;
	/// Start resets the ones a new run depends on.
	/// </summary>
	[NonSerialized]
	public static bool ForwardButtonPressed;
	[NonSerialized]
	public static bool BackwardButtonPressed;
	[NonSerialized]
	public static bool CameraViewChanged;
	[NonSerialized]
	public static bool BrakeButtonPressed;
	public Texture Starttexture;
	public Texture buttontexture;
	public GUIStyle labels;
	[NonSerialized]
	public static bool isParkingGear = true;
	public AudioClip horn;

	public Texture ForwardButtonNormalText;
	public Texture ForwardButtonActiveText;
	public Texture2D TitleTexture;
	public Texture2D warningtexture;
	public Texture2D levelfailedtxture;
	public Texture2D LevelPausedTexture;
	public Texture ParkingToggleBtn;
	public Texture ReverseToggleBtn;
	[NonSerialized]
	public static Rect btnForwardRect;
	[NonSerialized]
	public static Rect btnForwardRect1;
	[NonSerialized]
	public static Rect btnBackwardRect;
	[NonSerialized]
	public static Rect tglbtnParkingRect;
	public GUIStyle CameraButtonStyle;
	public GUIStyle RestartButtonStyle;
	public GUIStyle LevelsButtonStyle;
	public GUIStyle NextButtonStyle;
	public GUIStyle PausedButtonStyle;
	public GUIStyle ResumeButtonStyle;
	public bool levelCompleted = false;
	[NonSerialized]
	public static bool isCrashed;
	public bool timeOver = false;
	public Texture BrakeButtonNormalText;
	public Texture BrakeButtonActiveText;
	[NonSerialized]
	public static Rect btnBrakeRect;
	[NonSerialized]
	public static Rect btnBrakeRect1;

	private Rect GroupRect;
	private Rect CameraRect;
	private Rect pauseRect;
	private Rect DialogBoxRect;
	/// <summary>
	/// Indexed by CurrentGear, so it needs at least one entry; ShiftGears only ever assigns indices
	/// taken from this array.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear;
	public int score;
	public bool isDeathAds = true;
	public bool ischartboostAds = true;
	[NonSerialized]
	public static bool TrailerParked;
	[NonSerialized]
	public static bool crashed = true;
	[NonSerialized]
	public static bool cemratuch = true;
	[NonSerialized]
	public static bool cemracollision;
	public ArrayList trackers = new ArrayList();
	public Hashtable trackerLookup = new Hashtable();
	public bool Isresume = false;

	public float EngineTorque = 50.0f;
	public float MaxEngineRPM = 300.0f;
	public float MinEngineRPM = 100.0f;
	[NonSerialized]
	public static float throttle = 0;
	[NonSerialized]
	public static float brakevaue = 20.0f;
	private float EngineRPM;
	public GUISkin mainskin;
	private bool doWindow0 = false;
	public GUIStyle style;
	private enum eCameraAngles { Normal, steeringview };
	private eCameraAngles cameraCurrentView = eCameraAngles.steeringview;
	private enum egamestate { playing, over, paused, gameover, play };
	/// <summary>
	/// Starts in play; within this class only play and paused are ever assigned.
	/// </summary>
	private egamestate gmstate = egamestate.play;
	/// <summary>
	/// Steering input; Update multiplies it by 10 to get the front-wheel steer angle in degrees, so
	/// 1 gives 10 degrees.
	/// </summary>
	[NonSerialized]
	public static float xAxis;


	public AudioSource aud;
	public AudioClip diconnectbodysounds;
	public AudioClip enginstartsound;
	public AudioClip Idlesound;
	public bool isPaused = false;
	public bool isAdCalled = false;
	public bool issleepede = false;
	private bool isleadAds = true;
	public bool isMenuAds = true;
	public int w;
	public int h;
	public int startTime;
	public int Etimer;
	public int timer;
	[NonSerialized]
	public static int time1;
	public bool timenoted = false;
	/// <summary>
	/// Each Escape pause extends this by its length on resume, and OnGUI subtracts startTime from
	/// it to get Etimer.
	/// </summary>
	public double timeDuration = 160;

	public ConfigurableJoint myJoint;
	public GameObject camera1;
	public GameObject camera2;


	/// <summary>
	/// Whole seconds since the game started, truncated.
	/// </summary>
	void Awake()
	{
		startTime = (int)Time.time;
	}

	/// <summary>
	/// Static fields keep their values across scene loads, so the race flags, throttle and brake
	/// are reset here before a new run.
	/// </summary>
	void Start()
	{
		Time.timeScale = 1;
		w = Screen.width;
		h = Screen.height;
		TrailerParked = false;
		throttle = 0;
		isCrashed = false;
		brakevaue = 20.0f;
		// Lowering the centre of mass half a unit below the body origin makes the rigidbody less
		// prone to rolling over in turns.
		rigidbody.centerOfMass = new Vector3(0.0f, -0.5f, 0.0f);
		ForwardButtonNormalText = (Texture)Resources.Load("accelerator");
		ForwardButtonActiveText = (Texture)Resources.Load("accelerator");
		ParkingToggleBtn = (Texture)Resources.Load("parking");
		ReverseToggleBtn = (Texture)Resources.Load("reverse");
		BrakeButtonNormalText = (Texture)Resources.Load("brake");
		BrakeButtonActiveText = (Texture)Resources.Load("brake");
		TitleTexture = (Texture2D)Resources.Load("level-cmplted-frame");
		warningtexture = (Texture2D)Resources.Load("warning");
		levelfailedtxture = (Texture2D)Resources.Load("failed-frame");
		buttontexture = (Texture)Resources.Load("button");
		CameraButtonStyle.normal.background = (Texture2D)Resources.Load("camera");
		CameraButtonStyle.hover.background = (Texture2D)Resources.Load("camera");
		CameraButtonStyle.active.background = (Texture2D)Resources.Load("camera");
		diconnectbodysounds = (AudioClip)Resources.Load("Glass_Break-sound_artist-958181291");
		enginstartsound = (AudioClip)Resources.Load("startsound");
		Idlesound = (AudioClip)Resources.Load("EngineIdle");
		LevelPausedTexture = (Texture2D)Resources.Load("pause-menu-frame");

		RestartButtonStyle.normal.background = (Texture2D)Resources.Load("restart-btn-off");
		RestartButtonStyle.hover.background = (Texture2D)Resources.Load("restart-btn-on");
		RestartButtonStyle.active.background = (Texture2D)Resources.Load("restart-btn-on");

		LevelsButtonStyle.normal.background = (Texture2D)Resources.Load("main-menu-btn-off");
		LevelsButtonStyle.hover.background = (Texture2D)Resources.Load("main-menu-btn-on");
		LevelsButtonStyle.active.background = (Texture2D)Resources.Load("main-menu-btn-on");

		NextButtonStyle.normal.background = (Texture2D)Resources.Load("next-btn-off");
		NextButtonStyle.hover.background = (Texture2D)Resources.Load("next-btn-on");
		NextButtonStyle.active.background = (Texture2D)Resources.Load("next-btn-on");

		PausedButtonStyle.normal.background = (Texture2D)Resources.Load("pause");
		PausedButtonStyle.hover.background = (Texture2D)Resources.Load("pause");
		PausedButtonStyle.active.background = (Texture2D)Resources.Load("pause");

		ResumeButtonStyle.normal.background = (Texture2D)Resources.Load("resume-btn-off");
		ResumeButtonStyle.hover.background = (Texture2D)Resources.Load("resume-btn-on");
		ResumeButtonStyle.active.background = (Texture2D)Resources.Load("resume-btn-on");

		// Positions come from an 800x480 reference layout and are scaled to the current screen by
		// GetWidth and GetHeight.
		btnForwardRect = new Rect(GetWidth(735), GetHeight(335), GetWidth(50), GetHeight(139));
		btnForwardRect1 = new Rect(GetWidth(735), GetHeight(350), GetWidth(50), GetHeight(125));
		btnBackwardRect = new Rect(GetWidth(180), GetHeight(40), GetWidth(150), GetHeight(69));
		tglbtnParkingRect = new Rect(GetWidth(660), GetHeight(180), GetWidth(130), GetHeight(130));
		btnBrakeRect = new Rect(GetWidth(655), GetHeight(405), GetWidth(70), GetHeight(69));
		btnBrakeRect1 = new Rect(GetWidth(655), GetHeight(415), GetWidth(70), GetHeight(59));
		GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
		// Unlike the other rectangles, this one is in raw pixels, placed at a fixed offset from
		// the screen centre.
		DialogBoxRect = new Rect((Screen.width / 2) - 380, (Screen.height / 2) - 250, 300, 300);
		CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
		pauseRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
		CameraViewChanged = false;
		cameraCurrentView = eCameraAngles.Normal;
		labels.normal.textColor = Color.yellow;
		labels.fontSize = GetWidth(36);
		labels.font = (Font)Resources.Load("28 Days Later_0");
		myJoint = (ConfigurableJoint)GetComponent("ConfigurableJoint");

		// The start clip plays once, and the idle clip becomes the source clip, started two
		// seconds later so it follows the start sound.
		audio.PlayOneShot(enginstartsound);
		audio.clip = Idlesound;
		audio.PlayDelayed(2.0f);

	}

	void Update()
	{
		// GUIManager raises reset1 for a restart; the body is put to sleep, the first camera is
		// restored and the flag is cleared, so this runs once per request.
		if (GUIManager.Instance.reset1)
		{
			rigidbody.Sleep();
			camera1.SetActive(true);
			camera2.SetActive(false);
			GUIManager.Instance.reset1 = false;
		}

		if (isCrashed)
		{
			isCrashed = false;
			GUIManager.Instance.OnGameOver();
			GUIManager.Instance.stopRace = true;
		}

		GameConstants.PlayerCarSpeed = rigidbody.velocity.magnitude;

		// Both objects are looked up by name every frame because the win check below needs them.
		GameObject parkingArea = GameObject.Find("parkingarea");
		GameObject truck = GameObject.Find("sattelzugmaschine_02");

		// Space brakes all four wheels, but later in this method the front wheels are set to
		// brakevaue, so only the rear wheels keep the space-key torque; releasing space clears the
		// rear brakes.
		if (Input.GetKey("space"))
		{
			print("space");
			int spaceBrake = 10;
			FrontLeftWheel.brakeTorque = spaceBrake;
			FrontRightWheel.brakeTorque = spaceBrake;
			BackLeftWheel.brakeTorque = spaceBrake;
			BackRightWheel.brakeTorque = spaceBrake;
		}
		else
		{
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
			BackLeftWheel.brakeTorque = 0;
			BackRightWheel.brakeTorque = 0;
		}

		// Escape toggles pause. Pausing records the whole seconds since level load, and resuming
		// adds the time since then to timeDuration: paused at 40 and resumed at 55.3 adds 15.3.
		// Any state other than play counts as paused, so Escape also resumes after the on-screen
		// pause button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (gmstate == egamestate.play)
			{
				gmstate = egamestate.paused;
				isPaused = true;
				audio.Pause();
				timer = (int)Time.timeSinceLevelLoad;
				transform.rigidbody.Sleep();
			}
			else
			{
				isPaused = false;
				transform.FindChild("Camera").audio.Play();
				gmstate = egamestate.play;
				timeDuration += Time.timeSinceLevelLoad - timer;
			}
		}

		// Drag grows with speed: 25 units per second gives 0.1.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		// Averages the two front wheel rpm values and scales by the current gear ratio, so 100 and
		// 120 rpm at ratio 2 give 220.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();

		// Pitch starts at 1 and rises with RPM, capped at 2; 220 of a 300 maximum gives about
		// 1.73.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
		if (audio.pitch > 2.0f)
			audio.pitch = 2.0f;

		// The truck counts as parked when its x and z are each within 2 units of the parking
		// area's; height is ignored.
		if (truck != null
			&& truck.transform.position.x <= parkingArea.transform.position.x + 2
			&& truck.transform.position.x >= parkingArea.transform.position.x - 2
			&& truck.transform.position.z <= parkingArea.transform.position.z + 2
			&& truck.transform.position.z >= parkingArea.transform.position.z - 2)
		{
			print("level completed");
			// Set on the first frame inside, so this block runs once.
			if (!levelCompleted)
			{
				levelCompleted = true;
				GameManager.Instance.mainstate = GameManager.MainStates.LevelComplete;
				GUIManager.Instance.stopRace = true;
				// For scenes 2 to 9, the completed scene index is saved as the LockLevel
				// preference and the matching unlock object is hidden; other scene indices only
				// set the complete state.
				switch (Application.loadedLevel)
				{
					case 2:
						PlayerPrefs.SetInt("LockLevel", 2);
						GUIManager.Instance.unLock2.SetActive(false);
						break;
					case 3:
						PlayerPrefs.SetInt("LockLevel", 3);
						GUIManager.Instance.unLock3.SetActive(false);
						break;
					case 4:
						PlayerPrefs.SetInt("LockLevel", 4);
						GUIManager.Instance.unLock4.SetActive(false);
						break;
					case 5:
						PlayerPrefs.SetInt("LockLevel", 5);
						GUIManager.Instance.unLock5.SetActive(false);
						break;
					case 6:
						PlayerPrefs.SetInt("LockLevel", 6);
						GUIManager.Instance.unLock6.SetActive(false);
						break;
					case 7:
						PlayerPrefs.SetInt("LockLevel", 7);
						GUIManager.Instance.unLock7.SetActive(false);
						break;
					case 8:
						PlayerPrefs.SetInt("LockLevel", 8);
						GUIManager.Instance.unLock8.SetActive(false);
						break;
					case 9:
						PlayerPrefs.SetInt("LockLevel", 9);
						GUIManager.Instance.unLock9.SetActive(false);
						break;
				}
			}
		}

		// Re-enabled every frame so steering input stays active.
		GetComponent<tuchsteering>().enabled = true;

		// Only the front wheels are driven: torque 50, gear ratio 2 and throttle 0.9 give 22.5.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttle;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttle;
		FrontLeftWheel.steerAngle = 10 * xAxis;
		FrontRightWheel.steerAngle = 10 * xAxis;
		FrontLeftWheel.brakeTorque = brakevaue;
		FrontRightWheel.brakeTorque = brakevaue;

		// Forward throttle shows camera1 and reverse shows camera2, while zero throttle keeps
		// whichever is active. Exact equality matches because TrailerGamePlayerManager assigns
		// these same literals.
		if (throttle == 0.9f)
		{
			camera1.SetActive(true);
			camera2.SetActive(false);
		}
		else if (throttle == -0.9f)
		{
			camera1.SetActive(false);
			camera2.SetActive(true);
		}

		// Runs every frame while GUIManager's timer is at or below zero, setting the game-over
		// state each time.
		if (GUIManager.Instance.timer <= 0)
		{
			isCrashed = true;
			if (isCrashed)
			{
				GameManager.Instance.mainstate = GameManager.MainStates.GameOver;
				isCrashed = false;
				GUIManager.Instance.stopRace = true;
			}
			timer = 0;
		}

		GUIManager.Instance.gameOverTxt.text = GUIManager.Instance.GetTimeString((int)GUIManager.Instance.timer);
	}

	/// <summary>
	/// Each contact with an Aicar-tagged collider ends the race and plays the breaking sound, so a
	/// collision with several such contacts repeats both.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			if (contact.otherCollider.tag.Equals("Aicar"))
			{
				isCrashed = true;
				if (isCrashed)
				{
					GameManager.Instance.mainstate = GameManager.MainStates.GameOver;
					isCrashed = false;
					GUIManager.Instance.stopRace = true;
				}
				cemracollision = true;
				audio.PlayOneShot(diconnectbodysounds);
			}
		}
	}


	/// <summary>
	/// Any trigger entered sounds the horn, whatever the other collider is.
	/// </summary>
	void OnTriggerEnter(Collider player)
	{
		audio.PlayOneShot(horn);
	}

	/// <summary>
	/// Etimer is recomputed on every GUI event, which can happen several times a frame.
	/// </summary>
	void OnGUI()
	{
		Etimer = (int)(timeDuration - startTime);
		playstate();
	}

	/// <summary>
	/// Restarts the engine audio whenever it is not playing, then draws the accelerator, gear and
	/// brake textures and handles the pause button.
	/// </summary>
	public void playstate()
	{
		if (!audio.isPlaying)
			audio.Play();
		if (ForwardButtonPressed)
			GUI.DrawTexture(btnForwardRect1, ForwardButtonActiveText);
		else
			GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);
		if (isParkingGear)
			GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
		else
			GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);
		if (BrakeButtonPressed)
			GUI.DrawTexture(btnBrakeRect1, BrakeButtonActiveText);
		else
			GUI.DrawTexture(btnBrakeRect, BrakeButtonNormalText);
		if (GUI.Button(pauseRect, "", PausedButtonStyle))
		{
			gmstate = egamestate.paused;
			isPaused = true;
			audio.Pause();
			timer = (int)Time.timeSinceLevelLoad;
			transform.rigidbody.Sleep();
			if (isMenuAds)
			{
				isMenuAds = false;
			}
		}
		GUI.skin = mainskin;
	}

	/// <summary>
	/// Toggles the child named Camera between two placements. Each branch snaps it to the car's
	/// position and rotation, applies a fixed rotation about its own axes, then offsets it along
	/// the car's axes: 30 back and 15 up when leaving Normal, or 2.9 forward, 5.3 up and 0.59 left
	/// when leaving steeringview. Start sets Normal, so the first call takes the 30-back placement.
	/// </summary>
	public void setCameraView()
	{
		if (cameraCurrentView == (eCameraAngles.Normal))
		{
			CameraViewChanged = true;
			cemratuch = true;

			transform.FindChild("Camera").transform.position = (transform.position);
			transform.FindChild("Camera").transform.rotation = Quaternion.identity;
			transform.FindChild("Camera").transform.rotation = (transform.rotation);
			transform.FindChild("Camera").transform.Rotate(new Vector3(26.1409f, 369.7499f, 2.52682f));
			transform.FindChild("Camera").transform.position = transform.FindChild("Camera").transform.position + (transform.forward * -30) + (transform.up * 15);
			cameraCurrentView = (eCameraAngles.steeringview);
		}
		else if (cameraCurrentView == (eCameraAngles.steeringview))
		{
			cemratuch = false;

			transform.FindChild("Camera").transform.position = (transform.position);
			transform.FindChild("Camera").transform.rotation = Quaternion.identity;
			transform.FindChild("Camera").transform.rotation = (transform.rotation);
			transform.FindChild("Camera").transform.Rotate(new Vector3(23.1409f, 365.7499f, 2.52682f));
			transform.FindChild("Camera").transform.position = transform.FindChild("Camera").transform.position + (transform.forward * 2.9f) + (transform.up * 5.3f) + (transform.right * -0.59f);
			CameraViewChanged = false;
			cameraCurrentView = (eCameraAngles.Normal);
		}
	}

	/// <summary>
	/// Shifting up picks the lowest-index gear whose ratio keeps the front-left wheel under
	/// MaxEngineRPM, and shifting down picks the highest-index gear that keeps it above
	/// MinEngineRPM. With ratios {4, 3, 2}, wheel rpm 100 and a maximum of 300, 400 and 300 fail
	/// and gear 2 is chosen. If no gear qualifies, CurrentGear is kept.
	/// </summary>
	public void ShiftGears()
	{
		int newGear;
		if (EngineRPM >= MaxEngineRPM)
		{
			newGear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					newGear = i;
					break;
				}
			}
			CurrentGear = newGear;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			newGear = CurrentGear;
			for (int j = GearRatio.Length - 1; j >= 0; j--)
			{
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
				{
					newGear = j;
					break;
				}
			}
			CurrentGear = newGear;
		}
	}

	/// <summary>
	/// Scales a y value from the 480-high reference to the screen and truncates it: 240 on a
	/// 1080-high screen gives 540.
	/// </summary>
	public int GetHeight(float value)
	{
		float percent = (value * 100) / 480;
		return (int)((Screen.height * percent) / 100);
	}

	/// <summary>
	/// The same for x against an 800-wide reference: 400 on a 1920-wide screen gives 960.
	/// </summary>
	public int GetWidth(float value)
	{
		float percent = (value * 100) / 800;
		return (int)((Screen.width * percent) / 100);
	}
}
