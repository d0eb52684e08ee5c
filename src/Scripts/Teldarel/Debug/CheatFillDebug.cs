/*
 * Fills the console with random log lines. Start builds a pool of random words before registering
 * the cheat, so the cheat never draws from an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheatFillDebug : MonoBehaviour
{
	private List<string> RandomWords = new List<string>();

	private void Start()
	{
		GenerateRandomWords();
		StaticCheatObject.RegisterForCheat( "Console/FillDebug", FillDebug );
	}

	private void GenerateRandomWords()
	{
		// Integer Random.Range excludes its maximum, so the pool holds 26 to 39 words, each 3 to
		// 19 characters long.
		int numberOfWords = UnityEngine.Random.Range( 26, 40 );

		for ( int i = 0; i < numberOfWords; i++ )
		{
			RandomWords.Add( GenerateRandomString( UnityEngine.Random.Range( 3, 20 ) ) );
		}
	}

	private string GenerateRandomString(int zLength ) 
	{
		string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		string randomString = string.Empty;

		int num = 0;
		for (int i = 0; i < zLength; i++) 
		{
			num = UnityEngine.Random.Range(0, chars.Length);
				randomString += chars[num];
		}
		return randomString;
	}

	private void FillDebug()
	{
		// Each line holds 1 to 5 words from the pool, each followed by a space.
		int maxDebugLines = 250;
		for ( int i = 0; i < maxDebugLines; i++ )
		{
			GenerateRandomDebug();
		}
	}

	private string GetRandomWord()
	{
		int randomIndex = UnityEngine.Random.Range( 0, RandomWords.Count );
		return RandomWords[randomIndex];
	}

	private void GenerateRandomDebug()
	{
		int numberOfWords = UnityEngine.Random.Range( 1, 6 );
		string message = string.Empty;
		for ( int i = 0; i < numberOfWords; i++ )
		{
			message += GetRandomWord() + " ";
		}
		Debug.Log( message );
	}
}
