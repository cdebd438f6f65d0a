/*
 * Holds two inspector values, waitSeconds and speedOut, for other code to read.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour
{
	public float waitSeconds;
    public float speedOut;
}
