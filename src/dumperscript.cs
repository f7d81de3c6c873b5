/*
 * Drives a wheeled vehicle in a Unity scene, handles pause, level completion and failure, and
 * draws the in-game and dialog GUI with immediate-mode calls. Start loads textures, styles and
 * audio from Resources and lays out rectangles scaled from an 800 by 480 design to the current
 * screen through GetWidth and GetHeight. Each Update reads the static input fields throttle,
 * brakevaue and xAxis, applies brake and motor torque to the wheel colliders, picks a gear through
 * ShiftGears, and checks whether "truck" sits within 5 units of "parkingarea". A "Crash" contact
 * or GUIManager's timer reaching zero moves GameManager into LevelFailed, and OnGUI then picks the
 * dialog to draw. Many flags are static, so all instances share them and they keep their values
 * across scene loads unless Start resets them.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class dumperscript : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    public Texture Starttexture;
    public Texture buttontexture;
    public GUIStyle labels;
    public Texture ForwardButtonNormalText;
    public Texture ForwardButtonActiveText;
    public GUIStyle CameraButtonStyle;
    public GUIStyle RestartButtonStyle;
    public GUIStyle LevelsButtonStyle;
    public GUIStyle NextButtonStyle;
    public GUIStyle PausedButtonStyle;
    public GUIStyle ResumeButtonStyle;
    public Texture2D TitleTexture;
    public Texture2D warningtexture;
    public Texture2D levelfailedtxture;
    public Texture2D LevelPausedTexture;
    public Texture2D timeframe;
    public Texture ParkingToggleBtn;
    public Texture ReverseToggleBtn;
    public Texture BrakeButtonNormalText;
    public Texture BrakeButtonActiveText;
    /// <summary>
    /// playstate reads this flag to choose between the active and normal forward textures and their
    /// rectangles.
    /// </summary>
    [NonSerialized]
    public static bool ForwardButtonPressed = false;
    [NonSerialized]
    public static bool BackwardButtonPressed = false;
    [NonSerialized]
    public static bool CameraViewChanged = false;
    [NonSerialized]
    public static bool BrakeButtonPressed = false;
    /// <summary>
    /// Guards the completion steps in Update so they run once per level; Start clears it.
    /// </summary>
    public bool levelCompleted = false;
    [NonSerialized]
    public static bool isCrashed = false;
    public bool timeOver = false;
    /// <summary>
    /// These rectangles are filled in Start from 800 by 480 design coordinates scaled to the real
    /// screen.
    /// </summary>
    [NonSerialized]
    public static Rect btnForwardRect;
    [NonSerialized]
    public static Rect btnForwardRect1;
    [NonSerialized]
    public static Rect btnBackwardRect;
    [NonSerialized]
    public static Rect tglbtnParkingRect;
    [NonSerialized]
    public static Rect btnBrakeRect;
    [NonSerialized]
    public static Rect btnBrakeRect1;
    private Rect GroupRect;
    private Rect CameraRect;
    private Rect pauseRect;
    private Rect timeframeRect;
    private Rect DialogBoxRect;

    private bool isleadAds = true;
    /// <summary>
    /// Update indexes this with CurrentGear, which starts at 0, so the array needs at least one
    /// entry. ShiftGears only assigns indices found inside the array.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear = 0;
    public int score = 0;
    [NonSerialized]
    public static bool isParkingGear = true;
    [NonSerialized]
    public static bool crashed = true;
    [NonSerialized]
    public static bool cemratuch = true;
    [NonSerialized]
    public static bool TrailerParked = false;
    public ArrayList trackers = new ArrayList();
    public Hashtable trackerLookup = new Hashtable();
    public bool isDeathAds = true;
    public bool isMenuAds = true;
    public float EngineTorque = 50f;
    public float MaxEngineRPM = 300f;
    public float MinEngineRPM = 100f;
    /// <summary>
    /// Its sign sets the motor torque direction, and Update switches cameras only when it equals
    /// exactly 0.9 or -0.9.
    /// </summary>
    [NonSerialized]
    public static float throttle = 0f;
    /// <summary>
    /// Space sets it to 20 and releasing space sets it to 0; any positive value turns on the brake
    /// lights and brakes all four wheels.
    /// </summary>
    [NonSerialized]
    public static float brakevaue = 0f;
    private float EngineRPM = 0f;
    public GUISkin mainskin;
    private bool doWindow0 = false;
    public GUIStyle style;
    /// <summary>
    /// setCameraView advances this through four views in a fixed cycle and back to Normal.
    /// </summary>
    private CameraAngles cameraCurrentView = CameraAngles.Normal;
    /// <summary>
    /// Toggled between play and paused by Escape, by the pause button in playstate and by the
    /// Resume button in ShowDialog.
    /// </summary>
    private gamestate gmstate = gamestate.play;
    /// <summary>
    /// Multiplied by 10 to give the front steer angle, so 1 gives 10 degrees and -0.5 gives -5.
    /// </summary>
    [NonSerialized]
    public static float xAxis = 0f;
    public AudioSource aud;
    public AudioClip diconnectbodysounds;
    public AudioClip enginstartsound;
    public AudioClip Idlesound;
    public bool isPaused = false;
    public bool isAdCalled = false;
    public bool issleepede = false;
    public int w = 0;
    public int h = 0;
    /// <summary>
    /// Whole seconds of game time at Awake; OnGUI subtracts it from timeDuration to get Etimer.
    /// </summary>
    public int startTime = 0;
    public int Etimer = 0;
    /// <summary>
    /// Holds whole seconds since level load at the moment of pausing, so resuming can add the
    /// paused span to timeDuration.
    /// </summary>
    public int timer = 0;
    public double timeDuration = 160;
    public ConfigurableJoint myJoint;
    public GameObject leftBrakeLight;
    public GameObject rightBrakeLight;
    public AudioClip horn;
    public GameObject camera1;
    public GameObject camera2;

    public dumperscript()
    {
    }

    public virtual void Awake()
    {
        startTime = (((int)(Time.time)));
    }

    public virtual void Start()
    {
        levelCompleted = false;
        timeOver = false;
        isCrashed = false;
        // Places the center of mass below the body and to one side of its local origin.
        rigidbody.centerOfMass = new Vector3(-0.9f, -0.7f, (0));
        // Both objects must exist in the scene, since the following lines read their renderers
        // right away.
        leftBrakeLight = GameObject.Find("leftendicater");
        rightBrakeLight = GameObject.Find("rightendicater");
        leftBrakeLight.renderer.enabled = false;
        rightBrakeLight.renderer.enabled = false;
        // Restores normal time speed. Pausing in this class never changes timeScale; it sleeps the
        // rigidbody instead.
        Time.timeScale = 1;
        w = Screen.width;
        h = Screen.height;
        TrailerParked = false;
        // Each asset is looked up by name under a Resources folder; a name that is not found
        // leaves the field null.
        ForwardButtonNormalText = ((Texture)(Resources.Load("accelerator")));
        ForwardButtonActiveText = ((Texture)(Resources.Load("accelerator")));
        ParkingToggleBtn = ((Texture)(Resources.Load("parking")));
        ReverseToggleBtn = ((Texture)(Resources.Load("reverse")));
        BrakeButtonNormalText = ((Texture)(Resources.Load("brake")));
        BrakeButtonActiveText = ((Texture)(Resources.Load("brake")));
        TitleTexture = ((Texture2D)(Resources.Load("level-cmplted-frame")));
        warningtexture = ((Texture2D)(Resources.Load("warning")));
        levelfailedtxture = ((Texture2D)(Resources.Load("failed-frame")));
        buttontexture = ((Texture)(Resources.Load("button")));
        timeframe = ((Texture2D)(Resources.Load("timeframe")));
        CameraButtonStyle.normal.background = ((Texture2D)(Resources.Load("camera")));
        CameraButtonStyle.hover.background = ((Texture2D)(Resources.Load("camera")));
        CameraButtonStyle.active.background = ((Texture2D)(Resources.Load("camera")));
        diconnectbodysounds = ((AudioClip)(Resources.Load("Glass_Break-sound_author-958181291")));
        enginstartsound = ((AudioClip)(Resources.Load("startsound")));
        Idlesound = ((AudioClip)(Resources.Load("EngineIdle")));
        LevelPausedTexture = ((Texture2D)(Resources.Load("pause-menu-frame")));
        RestartButtonStyle.normal.background = ((Texture2D)(Resources.Load("restart-btn-off")));
        RestartButtonStyle.hover.background = ((Texture2D)(Resources.Load("restart-btn-on")));
        RestartButtonStyle.active.background = ((Texture2D)(Resources.Load("restart-btn-on")));
        LevelsButtonStyle.normal.background = ((Texture2D)(Resources.Load("main-menu-btn-off")));
        LevelsButtonStyle.hover.background = ((Texture2D)(Resources.Load("main-menu-btn-on")));
        LevelsButtonStyle.active.background = ((Texture2D)(Resources.Load("main-menu-btn-on")));
        NextButtonStyle.normal.background = ((Texture2D)(Resources.Load("next-btn-off")));
        NextButtonStyle.hover.background = ((Texture2D)(Resources.Load("next-btn-on")));
        NextButtonStyle.active.background = ((Texture2D)(Resources.Load("next-btn-on")));
        PausedButtonStyle.normal.background = ((Texture2D)(Resources.Load("pause")));
        PausedButtonStyle.hover.background = ((Texture2D)(Resources.Load("pause")));
        PausedButtonStyle.active.background = ((Texture2D)(Resources.Load("pause")));
        ResumeButtonStyle.normal.background = ((Texture2D)(Resources.Load("resume-btn-off")));
        ResumeButtonStyle.hover.background = ((Texture2D)(Resources.Load("resume-btn-on")));
        ResumeButtonStyle.active.background = ((Texture2D)(Resources.Load("resume-btn-on")));
        // Design coordinates assume an 800 by 480 screen. On a 1600 by 960 screen each value
        // doubles, so x 735 becomes 1470.
        btnForwardRect = new Rect(GetWidth(735), GetHeight(335), GetWidth(50), GetHeight(139));
        btnForwardRect1 = new Rect(GetWidth(735), GetHeight(350), GetWidth(50), GetHeight(125));
        btnBackwardRect = new Rect(GetWidth(180), GetHeight(40), GetWidth(150), GetHeight(69));
        tglbtnParkingRect = new Rect(GetWidth(660), GetHeight(180), GetWidth(130), GetHeight(130));
        btnBrakeRect = new Rect(GetWidth(655), GetHeight(405), GetWidth(70), GetHeight(69));
        btnBrakeRect1 = new Rect(GetWidth(655), GetHeight(415), GetWidth(70), GetHeight(59));
        timeframeRect = new Rect(GetWidth(582), GetHeight(1), GetWidth(200), GetHeight(50));
        GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
        // Unlike the other rectangles this one uses raw pixels, so it does not scale with the
        // screen.
        DialogBoxRect = new Rect(Screen.width / 2 - 380, Screen.height / 2 - 250, 300, 300);
        CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
        pauseRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
        CameraViewChanged = false;
        cameraCurrentView = CameraAngles.Normal;
        labels.normal.textColor = Color.yellow;
        // Font size follows screen width: 36 on an 800 pixel wide screen and 72 on a 1600 pixel
        // wide one.
        labels.fontSize = GetWidth(36);
        labels.font = ((Font)(Resources.Load("28 Days Later_0")));
        labels.fontStyle = FontStyle.Bold;
        // The string lookup returns null when the object has no ConfigurableJoint.
        myJoint = ((ConfigurableJoint)(GetComponent("ConfigurableJoint")));
        // The start sound plays once at once, and the idle clip becomes the looping source clip
        // that starts 2 seconds later.
        audio.PlayOneShot(enginstartsound);
        audio.clip = Idlesound;
        audio.PlayDelayed(2.0f);
    }

    public virtual void Update()
    {
        // A reset request sleeps the body, returns to the first camera and clears the flag so it
        // is handled once.
        if (GUIManager.Instance.reset1)
        {
            rigidbody.Sleep();
            camera1.SetActive(true);
            camera2.SetActive(false);
            GUIManager.Instance.reset1 = false;
        }
        GameConstants.PlayerCarSpeed = rigidbody.velocity.magnitude;
        // Both objects are found by name on every frame, and the parking check below needs both to
        // exist.
        GameObject parkingArea = GameObject.Find("parkingarea");
        GameObject truck = GameObject.Find("truck");
        if (((isCrashed == true)))
        {
            isCrashed = false;
            GUIManager.Instance.OnGameOver();
            GUIManager.Instance.stopRace = true;
        }
        // GetKey is false on the release frame, so the GetKeyUp branch runs on that frame and
        // drops the brake to zero.
        if (Input.GetKey("space"))
        {
            brakevaue = 20;
        }
        else if (Input.GetKeyUp("space"))
        {
            brakevaue = 0;
        }
        // Unlike the Resume button, the Escape resume does not call audio.Play. playstate restarts
        // the audio on the next GUI pass because it is not playing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Pausing stores the whole seconds since level load in timer. Resuming adds the time
            // since then to timeDuration. For example, pausing 30 seconds in and resuming 40
            // seconds in extends the allowed time by 10.
            if (((gmstate == gamestate.play)))
            {
                gmstate = gamestate.paused;
                isPaused = true;
                audio.Pause();
                timer = (int)Time.timeSinceLevelLoad;
                transform.rigidbody.Sleep();
            }
            else
            {
                isPaused = false;
                gmstate = gamestate.play;
                timeDuration += Time.timeSinceLevelLoad - timer;
            }
        }
        // The brake lights follow brakevaue, and all four wheels get the same brake torque, or
        // zero when it is not positive.
        if (((brakevaue > 0)))
        {
            leftBrakeLight.renderer.enabled = true;
            rightBrakeLight.renderer.enabled = true;
            FrontLeftWheel.brakeTorque = brakevaue;
            FrontRightWheel.brakeTorque = brakevaue;
            BackLeftWheel.brakeTorque = brakevaue;
            BackRightWheel.brakeTorque = brakevaue;
        }
        else
        {
            leftBrakeLight.renderer.enabled = false;
            rightBrakeLight.renderer.enabled = false;
            FrontLeftWheel.brakeTorque = (0);
            FrontRightWheel.brakeTorque = (0);
            BackLeftWheel.brakeTorque = (0);
            BackRightWheel.brakeTorque = (0);
        }
        // Drag grows with speed: at 50 units per second it is 0.2.
        rigidbody.drag = rigidbody.velocity.magnitude / 250;
        // Averages the front wheel rpm and scales it by the current gear ratio. With 200 and 220
        // rpm and a ratio of 1.5 this gives 315.
        EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
        ShiftGears();
        // Pitch is 1 at rest and reaches its cap of 2 once the absolute EngineRPM meets
        // MaxEngineRPM. For example, 150 / 300 + 1 = 1.5.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1;
        if (audio.pitch > 2)
            audio.pitch = 2;
        // The target is a 10 by 10 square on x and z centered on the parking area, and height is
        // ignored. Positions exactly 5 units away still count as inside.
        bool beyondMaxX = truck.transform.position.x > parkingArea.transform.position.x + 5;
        bool beyondMinX = truck.transform.position.x < parkingArea.transform.position.x - 5;
        bool beyondMaxZ = truck.transform.position.z > parkingArea.transform.position.z + 5;
        bool beyondMinZ = truck.transform.position.z < parkingArea.transform.position.z - 5;
        if ((!beyondMaxX) && (!beyondMinX) && (!beyondMaxZ) && (!beyondMinZ))
        {
            // This prints on every frame the truck stays inside, not only on the first.
            MonoBehaviour.print("level completed");
            // levelCompleted is set on the first frame inside the area, so the completion steps
            // run once.
            if (!levelCompleted)
            {
                levelCompleted = true;
                GameManager.Instance.mainstate = GameManager.MainStates.LevelComplete;
                GamePlayManager.Instance.RaceUp();
                GUIManager.Instance.stopRace = true;
                // Only scenes 2 to 9 store a LockLevel value, equal to their own build index, and
                // hide the matching GUIManager object; other scenes store nothing.
                if (((Application.loadedLevel == 2)))
                {
                    PlayerPrefs.SetInt("LockLevel", 2);
                    GUIManager.Instance.unLock2.SetActive(false);
                }
                if (((Application.loadedLevel == 3)))
                {
                    PlayerPrefs.SetInt("LockLevel", 3);
                    GUIManager.Instance.unLock3.SetActive(false);
                }
                if (((Application.loadedLevel == 4)))
                {
                    PlayerPrefs.SetInt("LockLevel", 4);
                    GUIManager.Instance.unLock4.SetActive(false);
                }
                if (((Application.loadedLevel == 5)))
                {
                    PlayerPrefs.SetInt("LockLevel", 5);
                    GUIManager.Instance.unLock5.SetActive(false);
                }
                if (((Application.loadedLevel == 6)))
                {
                    PlayerPrefs.SetInt("LockLevel", 6);
                    GUIManager.Instance.unLock6.SetActive(false);
                }
                if (((Application.loadedLevel == 7)))
                {
                    PlayerPrefs.SetInt("LockLevel", 7);
                    GUIManager.Instance.unLock7.SetActive(false);
                }
                if (((Application.loadedLevel == 8)))
                {
                    PlayerPrefs.SetInt("LockLevel", 8);
                    GUIManager.Instance.unLock8.SetActive(false);
                }
                if (((Application.loadedLevel == 9)))
                {
                    PlayerPrefs.SetInt("LockLevel", 9);
                    GUIManager.Instance.unLock9.SetActive(false);
                }
            }
        }
        // The steering component is enabled again on every frame.
        GetComponent<dumpertuchsteering>().enabled = true;
        // Torque goes to the front wheels only. It is divided by the gear ratio, so a larger ratio
        // gives less torque, and a zero ratio gives an infinite value. The sign of throttle sets
        // the direction. For example, 50 / 2 * 0.9 / 2 = 11.25.
        FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttle / 2;
        FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttle / 2;
        // Only the front wheels steer.
        FrontLeftWheel.steerAngle = 10 * xAxis;
        FrontRightWheel.steerAngle = 10 * xAxis;
        // Repeats the front brake assignment from above; the rear wheels keep the value set in the
        // brake block.
        FrontLeftWheel.brakeTorque = brakevaue;
        FrontRightWheel.brakeTorque = brakevaue;
        // The cameras switch only when throttle is exactly 0.9 or -0.9. Any other value,
        // including zero, leaves the active camera unchanged.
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
        // While GUIManager's timer stays at or below zero this block runs every frame and keeps
        // the state at LevelFailed. The timer reset here is this class's own field, not
        // GUIManager's.
        if ((((GUIManager.Instance.timer <= 0))))
        {
            isCrashed = true;
            if (((isCrashed == true)))
            {
                GameManager.Instance.mainstate = GameManager.MainStates.LevelFailed;
                GUIManager.Instance.stopRace = true;
                isCrashed = false;
            }
            timer = 0;
        }
        // Updates the text with the formatted time on every frame.
        GUIManager.Instance.gameOverTxt.text = GUIManager.Instance.GetTimeString(((int)(GUIManager.Instance.timer)));
    }

    /// <summary>
    /// Each contact is checked, so several contacts with the same tagged collider repeat the same
    /// assignments harmlessly.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        ContactPoint[] contacts = collision.contacts;
        for (int index = 0; index < contacts.Length; index++)
        {
            // The tag must match "Crash" exactly, including case.
            if (contacts[index].otherCollider.tag.Equals("Crash"))
            {
                isCrashed = true;
                if (((isCrashed == true)))
                {
                    GameManager.Instance.mainstate = GameManager.MainStates.LevelFailed;
                    GUIManager.Instance.stopRace = true;
                    isCrashed = false;
                }
            }
        }
    }

    /// <summary>
    /// Any trigger entered sounds the horn, whichever collider it is.
    /// </summary>
    public virtual void OnTriggerEnter(Collider player)
    {
        audio.PlayOneShot(horn);
    }

    /// <summary>
    /// Pause is checked first, so a paused game shows the pause dialog even after completion or
    /// failure. A failure with GUIManager's timer at or below zero shows TimeOver, and any other
    /// failure shows Crashed.
    /// </summary>
    public virtual void OnGUI()
    {
        Etimer = (((int)(timeDuration - startTime)));
        if (gmstate == gamestate.paused)
        {
            ShowDialog(Dialogs.Paused);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.LevelComplete)
        {
            ShowDialog(Dialogs.Success);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.LevelFailed)
        {
            ShowDialog(GUIManager.Instance.timer <= 0 ? Dialogs.TimeOver : Dialogs.Crashed);
        }
        else
        {
            playstate();
        }
    }

    /// <summary>
    /// Runs only while playing. It restarts the audio if it stopped, which also covers resuming
    /// with Escape.
    /// </summary>
    public virtual void playstate()
    {
        if (!audio.isPlaying)
        {
            audio.Play();
        }
        if (ForwardButtonPressed)
        {
            GUI.DrawTexture(btnForwardRect1, ForwardButtonActiveText);
        }
        else
        {
            GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);
        }
        // The pause button repeats the Escape pause steps: it sets the state, stops audio, records
        // the pause time and sleeps the body.
        if (GUI.Button(pauseRect, string.Empty, PausedButtonStyle))
        {
            gmstate = gamestate.paused;
            isPaused = true;
            audio.Pause();
            timer = (int)Time.timeSinceLevelLoad;
            transform.rigidbody.Sleep();
            // Cleared on the first pause and never set back in this class.
            if (isMenuAds)
            {
                isMenuAds = false;
            }
        }
        // The skin applies to controls drawn after this point, not to the ones above in this pass.
        GUI.skin = mainskin;
    }

    /// <summary>
    /// Each dialog draws a frame texture inside GroupRect, and its buttons leave the level. "manue"
    /// is loaded by scene name, and restart reloads the current scene by name.
    /// </summary>
    public virtual void ShowDialog(Dialogs dialog)
    {
        if ((dialog == Dialogs.Success))
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), TitleTexture);
            if (GUI.Button(new Rect(GetWidth(470), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");
            }
            if (GUI.Button(new Rect(GetWidth(345), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (GUI.Button(new Rect(GetWidth(220), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, NextButtonStyle))
            {
                // Loads the next build index, which must exist in the build settings.
                Application.LoadLevel(((Application.loadedLevel + 1)));
            }
            GUI.EndGroup();
        }
        else if ((dialog == Dialogs.Crashed))
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), levelfailedtxture);
            if (GUI.Button(new Rect(GetWidth(250), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                Application.LoadLevel(Application.loadedLevelName);
                isCrashed = false;
            }
            if (GUI.Button(new Rect(GetWidth(420), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");
            }
            GUI.EndGroup();
        }
        else if ((dialog == Dialogs.TimeOver))
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), levelfailedtxture);
            if (GUI.Button(new Rect(GetWidth(250), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (GUI.Button(new Rect(GetWidth(420), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");
            }
            GUI.EndGroup();
        }
        else if ((dialog == Dialogs.Paused))
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), LevelPausedTexture);
            if (GUI.Button(new Rect(GetWidth(220), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, ResumeButtonStyle))
            {
                isPaused = false;
                gmstate = gamestate.play;
                audio.Play();
                // Extends the allowed time by the paused span. For example, pausing at 30 seconds
                // and resuming at 45 adds 15.
                timeDuration += Time.timeSinceLevelLoad - timer;
            }
            if (GUI.Button(new Rect(GetWidth(345), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (GUI.Button(new Rect(GetWidth(470), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");
            }
            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Cycles Normal, BackView, topview, steeringview and back to Normal, and needs a child named
    /// "Camera". The first two steps rebuild the camera pose from the object's own pose. The last
    /// two rotate and move it relative to where the previous step left it.
    /// </summary>
    public virtual void setCameraView()
    {
        if ((cameraCurrentView == CameraAngles.Normal))
        {
            CameraViewChanged = true;
            cemratuch = true;
            transform.FindChild("Camera").transform.position = transform.position;
            transform.FindChild("Camera").transform.rotation = Quaternion.identity;
            transform.FindChild("Camera").transform.rotation = transform.rotation;
            // A y rotation of 369.7499 degrees is the same as 9.7499 degrees.
            transform.FindChild("Camera").transform.Rotate(new Vector3(26.1409f, 369.7499f, 2.52682f));
            // Moves the camera 15 units behind and 12 units above the object along the object's
            // own axes.
            transform.FindChild("Camera").transform.position = transform.FindChild("Camera").transform.position + transform.forward * (-15) + transform.up * (12);
            cameraCurrentView = CameraAngles.BackView;
        }
        else if ((cameraCurrentView == CameraAngles.BackView))
        {
            cemratuch = false;
            transform.FindChild("Camera").transform.position = transform.position;
            transform.FindChild("Camera").transform.rotation = Quaternion.identity;
            transform.FindChild("Camera").transform.rotation = transform.rotation;
            transform.FindChild("Camera").transform.Rotate(new Vector3(13.1409f, 369.7499f, 1.52682f));
            transform.FindChild("Camera").transform.position = transform.FindChild("Camera").transform.position + transform.forward * (-20) + transform.up * (8);
            cameraCurrentView = CameraAngles.topview;
        }
        else if ((cameraCurrentView == CameraAngles.topview))
        {
            cemratuch = false;
            transform.FindChild("Camera").transform.Rotate(new Vector3(-21.80141f, (0), (0)));
            transform.FindChild("Camera").transform.Translate(new Vector3((0), (14), (8)));
            transform.FindChild("Camera").transform.Rotate(new Vector3((70), (0), (0)));
            cameraCurrentView = CameraAngles.steeringview;
        }
        else if (((cameraCurrentView == CameraAngles.steeringview)))
        {
            cemratuch = false;
            transform.FindChild("Camera").transform.Translate(new Vector3(-5.8f, 20, 20.08f));
            transform.FindChild("Camera").transform.Rotate(new Vector3(75.7f, 177.5075f, -4.945145e-06f));
            cameraCurrentView = CameraAngles.Normal;
            // CameraViewChanged is true from the first step until the cycle returns to Normal.
            CameraViewChanged = false;
            cameraCurrentView = CameraAngles.Normal;
        }
    }

    /// <summary>
    /// When EngineRPM reaches the maximum, the search goes from gear 0 upward and takes the first
    /// gear where front-left rpm times its ratio is below the maximum. When EngineRPM falls to the
    /// minimum, the search goes from the last gear down and takes the first gear whose product
    /// exceeds the minimum. If no gear qualifies, CurrentGear stays as it is.
    /// </summary>
    public virtual void ShiftGears()
    {
        int AppropriateGear;
        if (((EngineRPM >= MaxEngineRPM)))
        {
            AppropriateGear = CurrentGear;
            // With ratios {4, 3, 2}, 100 rpm and a maximum of 300, the products 400 and 300 fail
            // and 200 passes, so gear 2 is chosen.
            for (int gear = 0; gear < GearRatio.Length; gear++)
            {
                if (FrontLeftWheel.rpm * GearRatio[gear] < MaxEngineRPM)
                {
                    AppropriateGear = gear;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
        if (((EngineRPM <= MinEngineRPM)))
        {
            AppropriateGear = CurrentGear;
            // When reversing, rpm is negative, so every product is negative and never exceeds a
            // positive minimum. The gear therefore stays unchanged.
            for (int gear = GearRatio.Length - 1; gear >= 0; gear--)
            {
                if (FrontLeftWheel.rpm * GearRatio[gear] > MinEngineRPM)
                {
                    AppropriateGear = gear;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }

    /// <summary>
    /// Scales a height given on a 480 pixel design to the real screen height and converts the
    /// result to an int. For example, 240 on a 960 pixel tall screen gives 480.
    /// </summary>
    public virtual int GetHeight(float value)
    {
        float percentageValue = value * (100) / (480);
        return UnityBuiltins.parseInt(Screen.height * percentageValue / 100);
    }

    /// <summary>
    /// Same scaling as GetHeight against an 800 pixel design width. For example, 400 on a 1920
    /// pixel wide screen gives 960.
    /// </summary>
    public virtual int GetWidth(float value)
    {
        float percentageValue = value * (100) / (800);
        return UnityBuiltins.parseInt(Screen.width * percentageValue / 100);
    }

    public virtual void Main()
    {
    }
}
