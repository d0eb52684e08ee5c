using UnityEngine;


/// <summary>
/// Holds a version string set in the inspector or through SetVersion. The static Instance is set in
/// Awake and otherwise falls back to a scene search on first use.
/// </summary>
public class DebugVersionContainer : MonoBehaviour
{
	[SerializeField]
	private string version;
	
	
	private static DebugVersionContainer instance;
	
	public static DebugVersionContainer Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<DebugVersionContainer>();
			}
			return instance;
		}
	}
	
	
	void Awake()
	{
		instance = this;
	}
	
	
	public void SetVersion(string zVersion)
	{
		version = zVersion;
	}
	
	public string GetVersion()
	{
		return version;
	}
}
