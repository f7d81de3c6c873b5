using System;
using UnityEngine;

/// <summary>
/// Steers the tractor-trailer by touch: a finger held on the left half of the screen (the HUD's
/// buttons are on the right) sets PlayerCar_Script.xAxis.
/// </summary>
[Serializable]
public class tuchsteering : MonoBehaviour
{
	/// <summary>
	/// The finger's x offset from the middle of the left half over a quarter of the screen width,
	/// clamped to -1 .. 1 (left negative); 0 with no finger there.
	/// </summary>
	public static float TouchAxis()
	{
		float quarter = Screen.width / 4f;
		foreach (Touch touch in Input.touches)
			if (touch.position.x < 2 * quarter)
				return Mathf.Clamp((touch.position.x - quarter) / quarter, -1, 1);
		return 0;
	}

	void Update()
	{
		PlayerCar_Script.xAxis = TouchAxis();
	}
}
