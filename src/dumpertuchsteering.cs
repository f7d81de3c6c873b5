using System;
using UnityEngine;

/// <summary>
/// Steers the dumper truck by touch.
/// </summary>
[Serializable]
public class dumpertuchsteering : MonoBehaviour
{
}
