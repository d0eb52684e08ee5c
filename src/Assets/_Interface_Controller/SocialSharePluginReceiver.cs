/*
 * Receives a share result as a string, parses it into eCompletionResult and forwards it to
 * SocialSharePlugin.
 */
using UnityEngine;
using System;

public class SocialSharePluginReceiver : MonoBehaviour 
{
	private void OnShareCompleted(string zResult)
	{
		// Enum.Parse accepts numeric strings such as "7", which give an undefined value that
		// IsDefined turns into UNKNOWN. An unrecognised name throws instead.
		SocialSharePlugin.eCompletionResult socialShareResult = (SocialSharePlugin.eCompletionResult)Enum.Parse(typeof(SocialSharePlugin.eCompletionResult), zResult);
		if(Enum.IsDefined(typeof(SocialSharePlugin.eCompletionResult), socialShareResult))
		{
			SocialSharePlugin.HandleShareCompleted(socialShareResult);
		}
		else
		{
			SocialSharePlugin.HandleShareCompleted(SocialSharePlugin.eCompletionResult.UNKNOWN);
		}
	}
}
