// Stand-in for the Unity engine (UnityEngine.Resources, TextAsset, WWW, JsonUtility): assets are read from a folder
// (UNITY_RESOURCES_PATH, default <app folder>/Resources): text files as TextAsset, PNG/JPEG as Texture2D, WAV as AudioClip;
// WWW reads files or makes an HTTP GET/POST; JsonUtility maps public and [SerializeField] fields through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string zText) { m_bytes = Encoding.UTF8.GetBytes(zText ?? string.Empty); }
        internal TextAsset(byte[] zBytes) { m_bytes = zBytes; }
        public byte[] bytes => m_bytes;
        public string text => AssetFiles.Text(m_bytes);
    }

    public static class Resources
    {
        private static string Root
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "Resources") : path;
            }
        }

        public static Object Load(string zPath) => Load(zPath, typeof(Object));
        public static T Load<T>(string zPath) where T : Object => (T)Load(zPath, typeof(T));

        public static Object Load(string zPath, Type zType)
        {
            string full = Path.Combine(Root, zPath);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string name = Path.GetFileName(full);
            foreach (string file in Directory.GetFiles(dir, name + ".*").Where(f => Path.GetFileNameWithoutExtension(f) == name).OrderBy(f => f, StringComparer.Ordinal))
            {
                Object asset = AssetFiles.Load(file, zType);
                if (asset != null) return asset;
            }
            return null;
        }

        public static Object[] LoadAll(string zPath)
        {
            string full = Path.Combine(Root, zPath);
            IEnumerable<string> files = Directory.Exists(full) ? Directory.GetFiles(full)
                : Directory.Exists(Path.GetDirectoryName(full)) ? Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*") : new string[0];
            return files.OrderBy(f => f, StringComparer.Ordinal).Select(f => AssetFiles.Load(f, typeof(Object))).Where(a => a != null).ToArray();
        }

        // Loaded assets are not cached here: the garbage collector frees those no longer referenced.
        public static void UnloadAsset(Object zAsset) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            return new AsyncOperation();
        }
    }

    internal static class AssetFiles
    {
        internal static string Text(byte[] zBytes)
        {
            if (zBytes == null) return string.Empty;
            int skip = zBytes.Length >= 3 && zBytes[0] == 0xEF && zBytes[1] == 0xBB && zBytes[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(zBytes, skip, zBytes.Length - skip);
        }

        internal static Object Load(string zFile, Type zType)
        {
            string ext = Path.GetExtension(zFile).ToLowerInvariant();
            if (ext == ".meta") return null;
            string name = Path.GetFileNameWithoutExtension(zFile);
            Object asset;
            if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
            {
                if (!zType.IsAssignableFrom(typeof(Texture2D))) return null;
                asset = Image(File.ReadAllBytes(zFile));
            }
            else if (ext == ".wav")
            {
                if (!zType.IsAssignableFrom(typeof(AudioClip))) return null;
                asset = Clip(name, File.ReadAllBytes(zFile));
            }
            else
            {
                // Any other extension loads as a TextAsset, whatever its content. Unity makes
                // TextAssets only from text and bytes file types and imports other files as their
                // own asset types.
                if (!zType.IsAssignableFrom(typeof(TextAsset))) return null;
                asset = new TextAsset(File.ReadAllBytes(zFile));
            }
            if (asset != null) asset.name = name;
            return asset;
        }

        internal static Texture2D Image(byte[] zBytes)
        {
            Texture2D texture = new Texture2D(2, 2);
            return zBytes != null && texture.LoadImage(zBytes) ? texture : null;
        }

        internal static AudioClip Clip(string zName, byte[] zBytes)
        {
            float[] samples = Microphone.ReadWav(zBytes ?? new byte[0], out int rate);
            if (samples.Length == 0 || rate <= 0) return null;
            AudioClip clip = AudioClip.Create(zName, samples.Length, 1, rate, false);
            clip.SetData(samples, 0);
            return clip;
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient s_http = new HttpClient();
        private volatile bool m_done;
        private AudioClip m_clip;

        public string url { get; }
        public bool isDone => m_done;
        public override bool keepWaiting => !m_done;
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text => AssetFiles.Text(bytes);
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
        public Texture2D texture => AssetFiles.Image(bytes);
        public AudioClip audioClip => GetAudioClip(false);

        public WWW(string zUrl) : this(zUrl, null, null) { }

        public WWW(string zUrl, byte[] zPostData, Dictionary<string, string> zHeaders)
        {
            url = zUrl;
            if (zUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || zUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Task.Run(() => Request(zPostData, zHeaders));
            else
            {
                string path = zUrl.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(zUrl.Substring(7)) : zUrl;
                try { bytes = File.ReadAllBytes(path); }
                catch (Exception e) { error = e.Message; }
                m_done = true;
            }
        }

        private async Task Request(byte[] zPostData, Dictionary<string, string> zHeaders)
        {
            try
            {
                using HttpRequestMessage request = new HttpRequestMessage(zPostData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (zPostData != null) request.Content = new ByteArrayContent(zPostData);
                if (zHeaders != null)
                    foreach (KeyValuePair<string, string> h in zHeaders)
                        if (!h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !request.Headers.TryAddWithoutValidation(h.Key, h.Value))
                            request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using HttpResponseMessage response = await s_http.SendAsync(request);
                Dictionary<string, string> headers = new Dictionary<string, string>();
                foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers.Concat(response.Content.Headers))
                    headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                headers["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                responseHeaders = headers;
                bytes = await response.Content.ReadAsByteArrayAsync();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; }
            m_done = true;
        }

        public AudioClip GetAudioClip(bool zThreeD) => m_clip ?? (m_clip = m_done ? AssetFiles.Clip(Path.GetFileNameWithoutExtension(url), bytes) : null);

        public static string EscapeURL(string zText) => WebUtility.UrlEncode(zText);
        public static string UnEscapeURL(string zText) => WebUtility.UrlDecode(zText);

        /// <summary>
        /// Does nothing, unlike Unity, where Dispose aborts a pending request. Here a started HTTP
        /// request keeps running and still fills bytes, error and isDone.
        /// </summary>
        public void Dispose() { }
    }

    public static class JsonUtility
    {
        private sealed class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type zType)
            {
                List<MemberInfo> fields = new List<MemberInfo>();
                for (Type t = zType; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                            fields.Add(f);
                return fields;
            }

            protected override IList<JsonProperty> CreateProperties(Type zType, MemberSerialization zMemberSerialization) =>
                base.CreateProperties(zType, MemberSerialization.Fields);

            protected override JsonProperty CreateProperty(MemberInfo zMember, MemberSerialization zMemberSerialization)
            {
                JsonProperty property = base.CreateProperty(zMember, zMemberSerialization);
                property.PropertyName = zMember.Name;
                property.Readable = property.Writable = true;
                property.Ignored = false;
                property.Converter = null;
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type zType)
            {
                JsonObjectContract contract = base.CreateObjectContract(zType);
                if (contract.DefaultCreator == null && !zType.IsAbstract && !zType.IsInterface)
                    contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(zType);
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(zType))
                {
                    contract.OnSerializingCallbacks.Add((o, c) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    contract.OnDeserializedCallbacks.Add((o, c) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return contract;
            }
        }

        private static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            TypeNameHandling = TypeNameHandling.None
        };

        /// <summary>
        /// Newtonsoft.Json does the work, so a top-level array or list and any dictionary field are
        /// written and read here. Unity's JsonUtility handles only a class or struct at the top
        /// level and skips dictionaries.
        /// </summary>
        public static string ToJson(object zObject) => ToJson(zObject, false);
        public static string ToJson(object zObject, bool zPrettyPrint) =>
            zObject == null ? string.Empty : JsonConvert.SerializeObject(zObject, zPrettyPrint ? Formatting.Indented : Formatting.None, s_settings);

        public static T FromJson<T>(string zJson) => (T)FromJson(zJson, typeof(T));
        public static object FromJson(string zJson, Type zType) => string.IsNullOrEmpty(zJson) ? null : JsonConvert.DeserializeObject(zJson, zType, s_settings);
    }
}
