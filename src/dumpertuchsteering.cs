using System;
using UnityEngine;

/// <summary>
/// Steers the dumper truck by touch, as tuchsteering does the tractor-trailer.
/// </summary>
[Serializable]
public class dumpertuchsteering : MonoBehaviour
{
	void Update()
	{
		dumperscript.xAxis = tuchsteering.TouchAxis();
	}
}
