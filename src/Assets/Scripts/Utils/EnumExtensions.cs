/*
 * Logs a Unity error naming an enum value's type and the value itself as unhandled.
 */
using System;
using UnityEngine;

public static class EnumExtensions
{
    public static void LogUnhandledError(this Enum zValue)
    {
        Debug.LogError("Unhandled " + zValue.GetType().Name + " value: " + zValue);
    }
}
