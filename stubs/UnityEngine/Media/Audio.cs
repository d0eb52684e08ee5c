// Stand-in for the Unity engine (UnityEngine.AudioClip, AudioSource, AudioListener, Microphone): clips hold real float samples;
// a source keeps its play position against Time.time and logs what it plays (AudioSource.PlayedLog) and prints
// what is heard (`[Sound] CLIP` on stderr unless muted or AudioListener.volume is 0); the microphone is fed
// from the 16-bit PCM WAV file named by UNITY_MICROPHONE_WAV (else silence) and fills its clip as Time.time advances.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    public class AudioClip : Object
    {
        internal float[] data = new float[0];
        internal Action beforeRead;

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        /// <summary>
        /// Always Loaded in this stub, whereas Unity reports the clip's actual load state, which
        /// can also be Unloaded, Loading or Failed.
        /// </summary>
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;

        /// <summary>
        /// The stream argument is ignored here, and every clip gets a zeroed buffer of
        /// zLengthSamples times zChannels floats.
        /// </summary>
        public static AudioClip Create(string zName, int zLengthSamples, int zChannels, int zFrequency, bool zStream) =>
            new AudioClip { name = zName, samples = zLengthSamples, channels = zChannels, frequency = zFrequency, data = new float[zLengthSamples * zChannels] };

        // Offsets are in samples (per channel); reads and writes wrap around the end of the clip.
        public bool GetData(float[] zData, int zOffsetSamples)
        {
            beforeRead?.Invoke();
            if (data.Length == 0 || zData == null) return false;
            for (int i = 0, start = zOffsetSamples * channels; i < zData.Length; i++) zData[i] = data[(((start + i) % data.Length) + data.Length) % data.Length];
            return true;
        }

        public bool SetData(float[] zData, int zOffsetSamples)
        {
            if (data.Length == 0 || zData == null) return false;
            for (int i = 0, start = zOffsetSamples * channels; i < zData.Length; i++) data[(((start + i) % data.Length) + data.Length) % data.Length] = zData[i];
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Not a member of Unity's AudioSource: each Play or PlayDelayed call appends the clip's
        /// name, or null when there is no clip.
        /// </summary>
        public static readonly List<string> PlayedLog = new List<string>();

        private bool playing, paused, positionSet;
        private float startAt, offset;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }

        private float Elapsed => offset + MathF.Max(0f, Time.time - startAt) * pitch;
        private float Length => clip != null ? clip.length : 0f;

        public float time
        {
            get
            {
                if (!playing || paused) return offset;
                float position = Elapsed;
                return loop && Length > 0f ? position % Length : MathF.Min(position, Length);
            }
            set { offset = value; startAt = Time.time; positionSet = true; }
        }

        public bool isPlaying => playing && !paused && clip != null && (loop || Elapsed < Length);

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float zDelay)
        {
            if (playing && !positionSet) offset = 0f;
            positionSet = false;
            PlayedLog.Add(clip != null ? clip.name : null);
            if (AudioListener.volume > 0f && !mute) Console.Error.WriteLine("[Sound] " + clip?.name);
            playing = true;
            paused = false;
            startAt = Time.time + zDelay;
        }

        public void Stop() { playing = paused = positionSet = false; offset = 0f; }
        public void Pause() { if (playing && !paused) { offset = time; paused = true; } }
        public void UnPause() { if (paused) { paused = false; startAt = Time.time; } }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public static class Microphone
    {
        private const string DeviceName = "Microphone";
        private static readonly Dictionary<string, Recording> recordings = new Dictionary<string, Recording>();

        private class Recording
        {
            public AudioClip clip;
            public bool loop;
            public float startTime;
            public float[] source;
            public int written;

            public int Elapsed
            {
                get
                {
                    int elapsed = (int)((Time.time - startTime) * clip.frequency);
                    return loop ? elapsed : Math.Min(elapsed, clip.samples);
                }
            }

            public void Fill()
            {
                int total = Elapsed;
                for (int i = Math.Max(written, total - clip.samples); i < total; i++)
                    clip.data[i % clip.samples] = i < source.Length ? source[i] : 0f;
                written = Math.Max(written, total);
            }
        }

        /// <summary>
        /// Always this one fixed device here, whereas Unity lists the microphones that are actually
        /// present, and that list can be empty.
        /// </summary>
        public static string[] devices => new[] { DeviceName };

        private static string Key(string zDevice) => string.IsNullOrEmpty(zDevice) ? DeviceName : zDevice;

        public static AudioClip Start(string zDeviceName, bool zLoop, int zLengthSec, int zFrequency)
        {
            End(zDeviceName);
            AudioClip clip = AudioClip.Create(Key(zDeviceName), Math.Max(1, zLengthSec * zFrequency), 1, zFrequency, false);
            Recording recording = new Recording { clip = clip, loop = zLoop, startTime = Time.time, source = ReadSource(zFrequency) };
            clip.beforeRead = recording.Fill;
            recordings[Key(zDeviceName)] = recording;
            return clip;
        }

        public static bool IsRecording(string zDeviceName)
        {
            if (!recordings.TryGetValue(Key(zDeviceName), out Recording recording)) return false;
            if (recording.loop || recording.Elapsed < recording.clip.samples) return true;
            End(zDeviceName);
            return false;
        }

        public static int GetPosition(string zDeviceName)
        {
            if (!recordings.TryGetValue(Key(zDeviceName), out Recording recording)) return 0;
            recording.Fill();
            return recording.loop ? recording.Elapsed % recording.clip.samples : recording.Elapsed;
        }

        public static void End(string zDeviceName)
        {
            if (!recordings.Remove(Key(zDeviceName), out Recording recording)) return;
            recording.Fill();
            recording.clip.beforeRead = null;
        }

        // 0 and 0: any frequency is supported (the WAV file is resampled).
        public static void GetDeviceCaps(string zDeviceName, out int zMinFreq, out int zMaxFreq) { zMinFreq = 0; zMaxFreq = 0; }

        private static float[] ReadSource(int zFrequency)
        {
            string path = Environment.GetEnvironmentVariable("UNITY_MICROPHONE_WAV");
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new float[0];
            float[] mono = ReadWav(File.ReadAllBytes(path), out int rate);
            if (rate <= 0 || rate == zFrequency || mono.Length == 0) return mono;
            float[] result = new float[(int)((long)mono.Length * zFrequency / rate)];
            for (int i = 0; i < result.Length; i++)
            {
                double p = (double)i * rate / zFrequency;
                int j = (int)p;
                float t = (float)(p - j);
                result[i] = mono[j] + ((j + 1 < mono.Length ? mono[j + 1] : mono[j]) - mono[j]) * t;
            }
            return result;
        }

        // 16-bit PCM WAV, channels mixed down to mono.
        internal static float[] ReadWav(byte[] zBytes, out int zSampleRate)
        {
            zSampleRate = 0;
            int channels = 0, bits = 0;
            if (zBytes.Length < 12 || BitConverter.ToUInt32(zBytes, 0) != 0x46464952 || BitConverter.ToUInt32(zBytes, 8) != 0x45564157) return new float[0];
            for (int at = 12; at + 8 <= zBytes.Length;)
            {
                uint id = BitConverter.ToUInt32(zBytes, at);
                int size = (int)Math.Min(BitConverter.ToUInt32(zBytes, at + 4), (uint)(zBytes.Length - at - 8));
                int body = at + 8;
                if (id == 0x20746D66)
                {
                    channels = BitConverter.ToInt16(zBytes, body + 2);
                    zSampleRate = BitConverter.ToInt32(zBytes, body + 4);
                    bits = BitConverter.ToInt16(zBytes, body + 14);
                }
                else if (id == 0x61746164 && channels > 0 && bits == 16)
                {
                    float[] mono = new float[size / (2 * channels)];
                    for (int i = 0; i < mono.Length; i++)
                    {
                        float sum = 0f;
                        for (int c = 0; c < channels; c++) sum += BitConverter.ToInt16(zBytes, body + (i * channels + c) * 2) / 32768f;
                        mono[i] = sum / channels;
                    }
                    return mono;
                }
                at = body + size + (size & 1);
            }
            return new float[0];
        }
    }
}
