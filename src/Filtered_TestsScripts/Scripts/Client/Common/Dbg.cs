using UnityEngine;
using System;

/// <summary>
/// A handy place to put debug code to reduce the number of extra libraries in files (GameBase.Dbg vs Dbg for example).
/// </summary>
public class Dbg : UnityEngine.MonoBehaviour
{

	/// Are we in a debug build
	private static bool m_isDebugBuild = false;

	/// Delegate for when editor is quit
	public delegate void OnEditorQuitDelegate();

	/// Event handler for when editor is quit
	public static event OnEditorQuitDelegate OnEditorQuit;


	/// <summary>
	/// Use this instead of the build-in UDebug.Break (which leaks memory).
	/// </summary>
	public static void PreventThisCodeInShippingProduct()
	{
	}


	//
	// Assertion.
	//
	public static void Assert(bool condition)
	{
		// Throws even when logging is switched off, so a failed assertion stops execution in every
		// build.
		if (!condition)
		{
			Dbg.LogError("Assertion failed");
			throw new Exception("Assertion failed");
		}
	}

	//
	// Assertion. With message.
	//
	public static void AssertMessage(bool condition, string message)
	{
		// The message goes into both the log and the exception text. Only the logged form is
		// quoted.
		if (!condition)
		{
			Dbg.LogError("Assertion failed: '" + message + "'");
			throw new Exception("Assertion failed:" + message);
		}
	}

	/// <summary>
	/// Log an error if a given condition is true. Usually a check for input parameters etc.
	/// </summary>
	/// <param name="condition"></param>
	/// <param name="errorMessage"></param>
	public static void LogErrorIf(bool condition, string errorMessage)
	{
		// Only logs. The caller carries on after an error.
		if (condition)
		{
			Dbg.LogError("Error: '" + errorMessage + "'");
		}
	}

	/// <summary>
	/// Log a message with the current time appended to the start.
	/// </summary>
	/// <param name="message">The message to log.</param>
	public static void TimedLog(string message)
	{
		// TimeOfDay prints as hours:minutes:seconds with fractional seconds, placed before the
		// message.
		Dbg.Log("At " +System.DateTime.Now.TimeOfDay.ToString() + " - "+ message);
	}

	//
	// Logs a message.
	//
	public static void LogOnce(string message)
	{
	}

	//
	// Wrappers for Debug.Log functions.
	//
	public static void Log(object msg)
	{
		// m_isDebugBuild is static and stays false until a Dbg component's Awake runs. Until then,
		// and in non-debug builds, nothing is logged.
		if (m_isDebugBuild)
		{
			UnityEngine.Debug.Log(msg);
		}
	}

	public static void LogError(object msg)
	{
		if (m_isDebugBuild)
		{
			UnityEngine.Debug.LogError(msg);
		}
	}

	public static void LogWarning(object msg)
	{
		if (m_isDebugBuild)
		{
			UnityEngine.Debug.LogWarning(msg);
		}
	}

	/// <summary>
	/// Logs a warning
	/// </summary>
	/// <param name="message">The warning message to log</param>
	/// <param name="context">The object the warning relates to</param>
	public static void LogWarning(object message, UnityEngine.Object context)
	{
		if (m_isDebugBuild)
		{
			UnityEngine.Debug.LogWarning(message, context);
		}
	}

	//
	// Wrappers for Debug.DrawLine functions.
	//

	/// <summary>
	/// Draw a rectangular axis aligned bounding box.
	/// </summary>
	/// <param name="position">The center.</param>
	/// <param name="colour">Colour.</param>
	public static void DrawBounds(Bounds bounds, Color colour)
	{
	}

	/// <summary>
	/// Draws a cross at the given location.
	/// </summary>
	/// <param name="position">The center.</param>
	/// <param name="axisLength">The axis length.</param>
	/// <param name="colour">The colour.</param>
	public static void DrawCross(Vector3 position, float axisLength, Color colour)
	{
	}

	/// <summary>
	/// Draws a cross with a label.
	/// </summary>
	/// <param name="position">The center.</param>
	/// <param name="text">The text.</param>
	/// <param name="axisLength">The axis length.</param>
	/// <param name="colour">The colour.</param>
	public static void DrawLabelledCross(Vector3 position, string text, float axisLength, Color colour)
	{
	}

	/// <summary>
	/// Draws a cross with a label on fixedY plane.
	/// </summary>
	/// <param name="position">The XZ center.</param>
	/// <param name="fixedY">The fixed y.</param>
	/// <param name="text">The text.</param>
	/// <param name="axisLength">The axis length.</param>
	/// <param name="colour">The colour.</param>
	public static void DrawLabelledCrossAtY(Vector3 positionXZ, float fixedY, string text, float axisLength, Color colour)
	{
	}


    /// <summary>
    /// Set flag to say we are a debug build
    /// </summary>
	void Awake()
	{
		// Set once when the component wakes. The value is shared by every Dbg instance and every
		// static call.
		m_isDebugBuild = UnityEngine.Debug.isDebugBuild;
	}

    /// <summary>
    /// Update the mono component
    /// </summary>
	void Update()
	{
	}
}
