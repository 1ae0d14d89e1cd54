/*
 * Static fields that any script can read and set: IsScrolling, MouseWP and OldMouseWP.
 */
using UnityEngine;

public static class MenuEvents
{
	public static bool IsScrolling;
	public static Vector3 MouseWP;
	public static Vector3 OldMouseWP;
}
