/*
 * Loads sound configuration from a JSON TextAsset and turns sound events into AudioClips. Setup
 * stores the asset and parses it at once. LoadClip parses on demand if nothing is loaded yet, then
 * loads every asset under Resources at PATH plus the entry's path and picks one at random.
 * GetRandomIndex remembers the last pick for each event, so an event with several clips never gets
 * the same one twice in a row. LoadStreamedAudio scans files on disk and loads them with
 * coroutines into a separate list of streamed clips. Parsing reads the stored asset, so Setup has
 * to run first.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class SoundDataManager : MonoBehaviour
{
    private const string PATH = "Audio/Sounds/";
    private const string OVERRIDE_PATH = "AudioAssets/";

    /// <summary>
    /// Flattened list of plain and pitched entries; it is null until the asset has been parsed.
    /// </summary>
    private List<SoundData> data;

    private TextAsset audioFile;

    /// <summary>
    /// Filled asynchronously by LoadAudio and may hold several clips for one event.
    /// </summary>
    private List<SoundInfo> streamedAudio = new List<SoundInfo>();
    /// <summary>
    /// Holds at most one entry per event, which records the index picked last.
    /// </summary>
    private List<RandomSoundStats> randomSoundStats = new List<RandomSoundStats>();

    public AudioClip LoadClip(SoundEvent.eSoundEvent zSoundEvent)
    {
        CheckFileLoaded();
        SoundData clipData = GetSoundData(zSoundEvent);

        if (clipData == null || string.IsNullOrEmpty(clipData.SoundPath))
        {
            return null;
        }

        AudioClip clip = new AudioClip();
        // Returns null when no assets exist at the path or the chosen asset is not an AudioClip.
        clip = GetResourcesAudioClip(clipData);

        return clip;
    }


    public SoundData GetSoundData(SoundEvent.eSoundEvent zSoundEvent)
    {
        // Does not load the file itself; it returns the first entry for the event, or null if
        // there is none.
        SoundData sound = data.Find(x => x.SoundEvent == zSoundEvent);

        return sound;
    }

    /// <summary>
    /// Gathers the streamed clips recorded for the event and picks one, avoiding the previous pick
    /// when there are several.
    /// </summary>
    private AudioClip GetStreamedAudioClip(SoundData zClipData)
    {
        List<SoundInfo> availableStreamedAudio = new List<SoundInfo>();

        foreach (SoundInfo soundInfo in streamedAudio)
        {
            if (soundInfo.ClipSoundEvent == zClipData.SoundEvent)
            {
                availableStreamedAudio.Add(soundInfo);
            }
        }

        int index = GetRandomIndex(availableStreamedAudio.Count, zClipData, Random.Range(0, availableStreamedAudio.Count));

        return availableStreamedAudio[index].AudioClip;
    }

    private AudioClip GetResourcesAudioClip(SoundData zClipData)
    {
        var allClipsAtPath = Resources.LoadAll(PATH + zClipData.SoundPath);

        if (allClipsAtPath.Length < 1)
        {
            return null;
        }

        // The first random draw is passed in as the candidate, and GetRandomIndex may replace it.
        int index = GetRandomIndex(allClipsAtPath.Length, zClipData, Random.Range(0, allClipsAtPath.Length));

        AudioClip clip = allClipsAtPath[index] as AudioClip;

        return clip;
    }

    /// <summary>
    /// With 0 or 1 items the candidate is returned and nothing is recorded. With several, the first
    /// pick for an event is simply stored. After that, a candidate equal to the last pick is
    /// redrawn by recursion until it differs. Example: 3 clips, last index 1, candidate 1 leads to
    /// a redraw; a result of 2 is stored and returned.
    /// </summary>
    private int GetRandomIndex(int zLoadedLength, SoundData zClipData, int zRandomIndex)
    {
        if (zLoadedLength > 1)
        {
            RandomSoundStats soundStat = randomSoundStats.Find(x => x.SoundEvent == zClipData.SoundEvent);

            if (soundStat == null)
            {
                randomSoundStats.Add(new RandomSoundStats(zClipData.SoundEvent, zRandomIndex));
            }
            else if (soundStat.IsDifferentIndex(zRandomIndex))
            {
                soundStat.SetLastIndex(zRandomIndex);
            }
            else
            {
                zRandomIndex = Random.Range(0, zLoadedLength);

                return GetRandomIndex(zLoadedLength, zClipData, zRandomIndex);
            }
        }

        return zRandomIndex;
    }

    public void Setup(TextAsset zFile)
    {
        audioFile = zFile;
        LoadFile();
    }

    public bool StreamedAudioExist(SoundData zClipData)
    {
        // True if at least one streamed clip has been recorded for the event.
        return streamedAudio.Exists(x => x.ClipSoundEvent == zClipData.SoundEvent);
    }

    public void LoadStreamedAudio()
    {
        // Earlier streamed clips are dropped before the scan; new ones arrive later as the
        // coroutines finish.
        streamedAudio.Clear();
        string assetPath = SetAssetPath();

        if (!Directory.Exists(assetPath))
        {
            // When the folder is missing it is created and nothing is loaded in that call.
            Directory.CreateDirectory(assetPath);
            return;
        }

        foreach (SoundData soundData in data)
        {
            ManageLoadingSoundData(soundData, assetPath);
        }
    }

    private void LoadFile()
    {
        JsonSerializerSettings settings = new JsonSerializerSettings();
        // Objects mode honours the JSON type names, so entries can deserialize as the derived
        // classes.
        settings.TypeNameHandling = TypeNameHandling.Objects;

        SoundDataContainer dataContainer = JsonConvert.DeserializeObject<SoundDataContainer>(audioFile.text, settings);

        data = dataContainer.GetAllSounds();
    }

    private void CheckFileLoaded()
    {
        if (data == null)
        {
            LoadFile();
        }
    }

    private string SetAssetPath()
    {
        // Returns an empty base path, so each path built from it is the sound path alone.
        return string.Empty;
    }

    private void ManageLoadingSoundData(SoundData zSoundData, string zAssetsPath)
    {
        // If the sound path names a folder, every file in it is loaded as a variant; otherwise the
        // path is treated as a file name inside its parent folder.
        if (Directory.Exists(zAssetsPath + zSoundData.SoundPath))
        {
            GetRandomFiles(zSoundData, zAssetsPath);
        }
        else
        {
            GetNonRandomFiles(zSoundData, zAssetsPath);
        }
    }

    /// <summary>
    /// Splits the sound path into a folder and a final name. Example: "ui/click" gives the folder
    /// "ui/" and the name "click", while "click" gives an empty folder. The name is set even when
    /// the folder is missing and null is returned.
    /// </summary>
    private string ManageDirectory(SoundData zSoundData, string zAssetsPath, ref string soundName)
    {
        string[] soundPath = zSoundData.SoundPath.Split('/');
        string directory = string.Empty;

        if (soundPath.Length > 1)
        {
            for (int i = 0; i < soundPath.Length - 1; i++)
            {
                directory += soundPath[i] + "/";
            }
        }

        soundName = soundPath[soundPath.Length - 1];

        if (!Directory.Exists(zAssetsPath + directory))
        {
            return null;
        }

        return directory;
    }

    private void GetNonRandomFiles(SoundData zSoundData, string zAssetsPath)
    {
        string soundName = string.Empty;
        string directory = ManageDirectory(zSoundData, zAssetsPath, ref soundName);

        // A null folder concatenates as an empty string, so the search then falls back to the base
        // path.
        string assetPath = zAssetsPath + directory;
        string[] allFilesAtPath = Directory.GetFiles(assetPath);

        foreach (string file in allFilesAtPath)
        {
            // Files whose name without extension matches the sound name, ignoring case, are
            // loaded, so "click.wav" and "click.ogg" both count. Other files and .meta files yield
            // null, which RunCoroutine skips.
            string filePath = GetMatchingFilePath(file, soundName);
            RunCoroutine(filePath, zSoundData.SoundEvent);
        }
    }

    private void GetRandomFiles(SoundData zSoundData, string zAssetPath)
    {
        // Lists only the top level of the folder and does not search subfolders.
        string[] allFilesAtPath = Directory.GetFiles(zAssetPath + zSoundData.SoundPath);

        foreach (string file in allFilesAtPath)
        {
            string filePath = GetFilePath(file);
            RunCoroutine(filePath, zSoundData.SoundEvent);
        }
    }

    private void RunCoroutine(string zPath, SoundEvent.eSoundEvent zSoundEvent)
    {
        if (string.IsNullOrEmpty(zPath))
        {
            return;
        }

        StartCoroutine(LoadAudio(zPath, zSoundEvent));
    }

    private string GetMatchingFilePath(string zFile, string zSoundName)
    {
        if (Path.GetExtension(zFile) == ".meta")
        {
            return null;
        }

        if (Path.GetFileNameWithoutExtension(zFile).ToLower() == zSoundName.ToLower())
        {
            return Path.GetFullPath(zFile);
        }

        return null;
    }

    private string GetFilePath(string zFile)
    {
        if (Path.GetExtension(zFile) == ".meta")
        {
            return null;
        }

        return Path.GetFullPath(zFile);
    }

    IEnumerator LoadAudio(string zPath, SoundEvent.eSoundEvent zSoundEvent)
    {
        WWW streamingAssetSound = new WWW("file://" + zPath);

        while (streamingAssetSound.audioClip.loadState != AudioDataLoadState.Loaded)
        {
            yield return streamingAssetSound;
        }

        if (streamingAssetSound.audioClip.loadState == AudioDataLoadState.Loaded)
        {
            AudioClip clip = streamingAssetSound.GetAudioClip(false);
            streamedAudio.Add(new SoundInfo(zSoundEvent, clip));
        }
    }
}
