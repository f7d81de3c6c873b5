/*
 * Empty component that declares only a parameterless constructor, with no fields or behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchTracker : MonoBehaviour
{
    public TouchTracker()
    {
    }
}
