using System;
using UnityEngine;

/// <summary>
/// Holds the state of the level being played, which the trucks set when it ends.
/// </summary>
[Serializable]
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;
	public MainStates mainstate;

	public enum MainStates { Playing, LevelComplete, LevelFailed, GameOver }

	void Awake()
	{
		Instance = this;
	}
}
