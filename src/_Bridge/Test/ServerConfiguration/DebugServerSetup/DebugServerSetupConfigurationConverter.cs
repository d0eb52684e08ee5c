/*
 * Turns the editable setup view config into the DebugConsoleConnectivityConfig that starts a debug
 * session. Flags are copied as they are, the player count becomes a list of AI names, joker values
 * are grouped into a joker config, and only questions marked for use are converted. Each converted
 * question gets fixed time and title values with every skip flag off.
 */
using System.Collections.Generic;

public static class DebugServerSetupConfigurationConverter
{
	/// <summary>
	/// Applied to every converted question, as are the title text and waiting time below.
	/// </summary>
	private static float QUESTION_TIME = 30f;
	private static string DEBUG_QUESTION_TEXT = "The thing that bugs me the most about debug art is _____.";
	private static float WAITING_TIME = 10f;

	public static DebugConsoleConnectivityConfig Convert(DebugConsoleConnectivitySetupViewConfig zSetupConfig)
	{
		DebugConsoleConnectivityConfig converted = new DebugConsoleConnectivityConfig();
		converted.RemotePlayers = ConvertPlayers(zSetupConfig.NumPlayers);
		converted.JokersConfig = new DebugConsoleConnectivityJokerConfig();
		converted.JokersConfig = ConvertJokers(zSetupConfig.JokersEnabled,
			zSetupConfig.NumStartingJokers,
			zSetupConfig.NumJokersPerScenario);

		converted.SkipPlayerProfileEntry = zSetupConfig.SkipPlayerProfileEntry;
		converted.SkipStartGameButton = zSetupConfig.SkipStartGameButton;
		converted.Loop = zSetupConfig.Loop;
		converted.Questions = ConvertQuestions(zSetupConfig.Questions);
		converted.FreshSession = zSetupConfig.FreshSession;
		converted.UgcEnabledState = zSetupConfig.UgcEnabledState;
		converted.OnlineMode = zSetupConfig.OnlineMode;
		return converted;
	}

	/// <summary>
	/// Makes one name fewer than the count: 4 gives AI_0, AI_1 and AI_2, and 1 or less gives an
	/// empty list.
	/// </summary>
	private static List<string> ConvertPlayers(int zNumPlayers)
	{
		List<string> converted = new List<string>();
		for (int i = 0; i < zNumPlayers - 1; i++)
		{
			converted.Add("AI_" + i);
		}
		return converted;
	}

	private static DebugConsoleConnectivityJokerConfig ConvertJokers(bool zJokersEnabled, int zNumJokersAtStart, int zNumJokersPerScenario)
	{
		DebugConsoleConnectivityJokerConfig converted = new DebugConsoleConnectivityJokerConfig
		{
			Enabled = zJokersEnabled,
			NumberOfJokersAtStart = zNumJokersAtStart,
			NumberOfJokersPerScenario = zNumJokersPerScenario
		};
		return converted;
	}

	private static List<DebugConsoleConnectivityQuestionConfig> ConvertQuestions(List<DebugConsoleConnectivityQuestionSetupViewConfig> zQuestions)
	{
		List<DebugConsoleConnectivityQuestionConfig> converted = new List<DebugConsoleConnectivityQuestionConfig>();
		// Keeps the original order and leaves out entries with UseQuestion false, so the result
		// can be empty.
		foreach (DebugConsoleConnectivityQuestionSetupViewConfig configSetup in zQuestions)
		{
			if (configSetup.UseQuestion)
			{
				converted.Add(ConvertSingleQuestion(configSetup));
			}
		}
		return converted;
	}

	private static DebugConsoleConnectivityQuestionConfig ConvertSingleQuestion(DebugConsoleConnectivityQuestionSetupViewConfig zQuestion)
	{
		// Only round type and scenario come from the entry; its id is not carried over.
		DebugConsoleConnectivityQuestionConfig converted = new DebugConsoleConnectivityQuestionConfig
		{
			RoundType = zQuestion.RoundType,
			Scenario = zQuestion.Scenario,
			QuestionTime = QUESTION_TIME,
			QuestionTitle = DEBUG_QUESTION_TEXT,
			SkipActivity = false,
			SkipContinue = false,
			SkipPhotoForDrawing = false,
			SkipVoting = false,
			WaitingTime = WAITING_TIME
		};
		return converted;
	}
}
