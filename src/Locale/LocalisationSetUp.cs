using UnityEngine;

/// <summary>
/// Handles the initial set up of the localisation via a non-presistent MonoBehaviour in the boot scene
/// </summary>
public class LocalisationSetUp : MonoBehaviour
{
	// The dynamically spawned instance of the localisation manager
	private static LocalisationManager spawnedLocalisationManager;

	// Whether to detect the device language or read from the serialised values
	[SerializeField]
	private bool autoDetectLanguage = true;

	// Language code to use if not auto detecting language
	[SerializeField]
	private string languageCodeWhenNotAutoDetecting = "en";

	// Region code to use if not auto detecting language
	[SerializeField]
	private string regionCodeWhenNotAutoDetecting = "GB";

	private void Awake()
	{
		// The static field survives scene loads, so only the first Awake spawns a manager. Later
		// set-up objects, for example from a reloaded boot scene, do nothing.
		if (spawnedLocalisationManager == null)
		{
			// Spawn a localisation manager singleton to persist through the loading of all future scenes
			SpawnLocalisationManager();

			// Set up the localisation manager
			SetUpLocalisationManager();
		}
	}

	private void SpawnLocalisationManager()
	{
		// Instantiate a dynamic object which will persist while all the prefabs using localised strings get loaded
		GameObject spawnedGameObject = new GameObject("LocalisationManager");
		spawnedLocalisationManager = spawnedGameObject.AddComponent<LocalisationManager>();

		// Persists the whole spawned GameObject. The set-up object itself is not persistent.
		DontDestroyOnLoad(spawnedGameObject);
	}

	private void SetUpLocalisationManager()
	{
		// Set-up must follow spawning, since both branches call the field assigned there.
		if (autoDetectLanguage)
		{
			// If we are setting language automatically, the localisation manager should detect and configure itself as per device settings
			spawnedLocalisationManager.DetectAndSetLanguage();
		}
		else
		{
			// If not auto-detecting, use serialised values to configure the localisation manager
			spawnedLocalisationManager.SetLanguage(languageCodeWhenNotAutoDetecting, regionCodeWhenNotAutoDetecting);
		}
	}
}
