using System;
using UnityEngine;

/// <summary>
/// Holds the level number, the time left and the locks of the level menu, and carries the reset
/// and stop requests between the gameplay managers and the trucks.
/// </summary>
[Serializable]
public class GUIManager : MonoBehaviour
{
	public static GUIManager Instance;
	public int i;
	public bool reset;
	public bool reset1;
	public bool stopRace;
	public bool stopTruck;
	public float timer = 160;
	public GUIText gameOverTxt;
	public GameObject unLock2;
	public GameObject unLock3;
	public GameObject unLock4;
	public GameObject unLock5;
	public GameObject unLock6;
	public GameObject unLock7;
	public GameObject unLock8;
	public GameObject unLock9;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (!stopRace)
			timer -= Time.deltaTime;
	}

	public void OnGameOver()
	{
		GameManager.Instance.mainstate = GameManager.MainStates.GameOver;
	}

	public string GetTimeString(int seconds)
	{
		return string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// The reset button: the gameplay manager handles reset, the truck reset1.
	/// </summary>
	public void ResetTruck()
	{
		reset = true;
		reset1 = true;
	}
}
