/*
 * Holds two static volume levels shared across scenes, both starting at 1.
 */
using UnityEngine;

public static class Set
{
    public static float soundLevel = 1f;
    public static float fxLevel = 1f;
}
