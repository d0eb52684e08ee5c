/*
 * A self-creating singleton that names its GameObject on creation and exposes Begin and End
 * profiling markers. Because the markers are Conditional on PROFILE_PERFORMANCE, calls to them are
 * left out of builds where that symbol is undefined.
 */
using System.Diagnostics;
using UnityEngine;

public class ProfilerUtil : SelfCreatingSingletonMonoBehaviour<ProfilerUtil>, IEarlyConstructor
{
	public void OnAwake() {}

	public void OnCreate()
	{
		gameObject.name = "_STATIC_PROFILER_UTIL_OBJECT_";
	}

	void Start()
	{
	}

	[Conditional("PROFILE_PERFORMANCE")]
	public static void Begin(string zLabel)
	{
	}

	[Conditional("PROFILE_PERFORMANCE")]
	public static void End(string zLabel = null)
	{
	}
}
