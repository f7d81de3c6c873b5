using System;
using UnityEngine;

/// <summary>
/// Steers the tractor-trailer by touch.
/// </summary>
[Serializable]
public class tuchsteering : MonoBehaviour
{
}
