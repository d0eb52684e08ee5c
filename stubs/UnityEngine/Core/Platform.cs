// Stand-in for the Unity engine (UnityEngine.AndroidJavaClass/AndroidJavaObject/AndroidJNI, the legacy NetworkView/Network
// types, UnityEngine.Networking, SceneManagement, Assertions, UI, Rendering): there is no Android and no legacy or UNET
// network here, so Java calls return defaults and RPCs go nowhere; scene loads are recorded for the host to carry out.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// AndroidJavaObject keeps only the class name and hands CallStatic to AndroidJavaPlugins,
    /// giving default when the result is not of the asked type. NetworkWriter and NetworkReader
    /// round-trip strings in UTF-8, and SceneManager only records the requested scene.
    /// </summary>
    public class AndroidJavaObject
    {
        public string className { get; }
        public AndroidJavaObject(string zClassName, params object[] zArgs) { className = zClassName; }
        public void CallStatic(string zMethod, params object[] zArgs) => AndroidJavaPlugins.Call(className, zMethod, zArgs);
        public T CallStatic<T>(string zMethod, params object[] zArgs) => AndroidJavaPlugins.Call(className, zMethod, zArgs) is T value ? value : default(T);
        /// <summary>
        /// GetStatic ignores the field and always gives default, where Unity reads the Java static
        /// field.
        /// </summary>
        public T GetStatic<T>(string zField) => default(T);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string zClassName) : base(zClassName) { }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
    }

    public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }
    public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15, ConnectionBanned = 22, InvalidPassword = 23 }
    public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute { }

    public struct NetworkPlayer
    {
        private string m_guid;
        public NetworkPlayer(string zGuid) { m_guid = zGuid; }
        public string guid => m_guid ?? "0";
        // The device's own address on the local network (the first IPv4 interface that is up, else loopback).
        public string ipAddress
        {
            get
            {
                foreach (var ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                    if (ni.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && ni.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
                        foreach (var a in ni.GetIPProperties().UnicastAddresses)
                            if (a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) return a.Address.ToString();
                return "127.0.0.1";
            }
        }
    }

    public struct NetworkMessageInfo
    {
        public NetworkPlayer sender { get; set; }
        public double timestamp { get; set; }
    }

    public static class Network
    {
        public static double time => Time.realtimeSinceStartup;
        public static NetworkPlayer player => new NetworkPlayer();
    }

    public class NetworkView : Behaviour
    {
        /// <summary>
        /// Both RPC overloads do nothing here; Unity sends the call to the chosen players.
        /// </summary>
        public void RPC(string zName, RPCMode zMode, params object[] zArgs) { }
        public void RPC(string zName, NetworkPlayer zTarget, params object[] zArgs) { }
    }
}

namespace UnityEngine.Networking
{
    public class NetworkConnection { }
    public class NetworkClient { }
    public class NetworkManager : MonoBehaviour { }

    public class NetworkWriter
    {
        private readonly MemoryStream m_stream = new MemoryStream();
        private readonly BinaryWriter m_writer;
        public NetworkWriter() { m_writer = new BinaryWriter(m_stream, Encoding.UTF8); }
        public void Write(string zValue) => m_writer.Write(zValue ?? string.Empty);
        public byte[] ToArray() { m_writer.Flush(); return m_stream.ToArray(); }
    }

    public class NetworkReader
    {
        private readonly BinaryReader m_reader;
        public NetworkReader(byte[] zBuffer) { m_reader = new BinaryReader(new MemoryStream(zBuffer), Encoding.UTF8); }
        public string ReadString() => m_reader.ReadString();
    }

    public abstract class MessageBase
    {
        public virtual void Serialize(NetworkWriter zWriter) { }
        public virtual void Deserialize(NetworkReader zReader) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requestedScene { get; private set; }
        public static AsyncOperation requestedSceneOperation { get; private set; }

        public static AsyncOperation LoadSceneAsync(string zSceneName)
        {
            requestedScene = zSceneName;
            requestedSceneOperation = new AsyncOperation();
            Debug.Log("[SceneManager] scene requested: " + zSceneName);
            return requestedSceneOperation;
        }
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsTrue(bool zCondition, string zMessage = null)
        {
            if (!zCondition) Debug.LogError("Assertion failed" + (zMessage != null ? ": " + zMessage : string.Empty));
        }
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
