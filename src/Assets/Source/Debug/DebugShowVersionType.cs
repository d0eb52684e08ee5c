/*
 * At Start, the label shows the debug prefix, then "v.", then VersionUtil.AppVersion.
 */
using UnityEngine;

public class DebugShowVersionType : MonoBehaviour
{
	[SerializeField]
	private UILabel versionLabel;

	private const string VERSION_TEXT = "v.";


	private void Start()
	{
		string versionType = VersionUtil.AppVersion;

		versionLabel.text = DisplayTextConstants.DEBUG_PREFIX + VERSION_TEXT + versionType;
	}
}
