/*
 * Wraps a static Java class reached through Unity's JNI bridge, together with the current Unity
 * activity, so C# code can call static Java methods. The references are resolved once, in the
 * constructor, and only on Android. Elsewhere, or when the thread cannot attach, both references
 * stay null and the CallStatic overloads do nothing or return the default.
 */
using UnityEngine;

public class AndroidPluginInterface
{
	public AndroidPluginInterface(string zJavaInterfaceClass)
	{
		this.ObtainReferences(zJavaInterfaceClass);
	}

	public AndroidJavaObject MainActivity
	{
		get
		{
			return this.mainActivity;
		}
	}

	public void CallStatic(string zMethodName, params object[] zArgs)
	{
		if (this.androidInterfaceClass != null)
		{
			this.androidInterfaceClass.CallStatic(zMethodName, zArgs);
		}
	}

	public ReturnType CallStatic<ReturnType>(string zMethodName, params object[] zArgs)
	{
		if (this.androidInterfaceClass != null)
		{
			return this.androidInterfaceClass.CallStatic<ReturnType>(zMethodName, zArgs);
		}
		// Off Android this is null for reference types, and zero or false for value types.
		return default(ReturnType);
	}

	private void ObtainReferences(string zJavaInterfaceClass)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (AndroidJNI.AttachCurrentThread() >= 0)
			{
				this.androidInterfaceClass = new AndroidJavaClass(zJavaInterfaceClass);
				AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				this.mainActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}
	}

	private const string JAVA_MAIN_ACTIVITY_CLASS = "com.unity3d.player.UnityPlayer";

	private string javaInterfaceClass;

	private AndroidJavaObject mainActivity;

	private AndroidJavaClass androidInterfaceClass;
}
