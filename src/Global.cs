/*
 * Volume level, default 0.5, written by SetSound and read into AudioListener.volume.
 */
using UnityEngine;

public class Global
{
	public static float sound = 0.5f;
}
