/*
 * Wraps static calls into a Java network interface class. The calls return the device's Wi-Fi IP
 * address, Wi-Fi availability and connection info, or set the Wi-Fi interface and Java-side
 * logging. Every static method creates the shared AndroidPluginInterface on first use, and off
 * Android it does nothing or returns a fixed fallback. As a component, Awake sets the interface
 * and turns logging off, and Start registers cheat entries that run the same calls on demand.
 */
using UnityEngine;

public class DeviceConnectivityPluginAndroid : MonoBehaviour 
{
  private const string JAVA_INTERFACE_CLASS = "com.weltetra.iwyksigparty.localwifiipaddressplugin.UnityInterface";
  private const string METHOD_NAME = "GetLocalWifiIPAddress";
  private const string SET_METHOD_NAME = "SetWifiNetInterface";
  private const string SHOW_NET_INTERFACES_METHOD_NAME = "OutputAllWifiInterfaces";
  private const string GET_WIFI_METHOD_NAME = "GetConnectedToWifi";
  private const string GET_CONNECTION_INFO_METHOD_NAME = "ConnectionInfo";
  private const string SET_LOG_METHOD_NAME = "SetLogEnabled";

  /// <summary>
  /// Shared by all static methods; whichever runs first on Android creates it, and nothing here
  /// resets it.
  /// </summary>
  private static AndroidPluginInterface pluginInterface;

  private const int PERMISSION_VALUE = 0;

  /// <summary>
  /// Awake runs before Start, so the interface is set and logging is off before any cheat can be
  /// used.
  /// </summary>
  private void Awake()
  {
    this.TestSetWifi();
    SetLogEnabled(false);
  }

  private void Start() 
  {
    StaticCheatObject.RegisterForCheat("Plugins/AndroidNetwork/IPAddress", this.TestPlugin);
    StaticCheatObject.RegisterForCheat("Plugins/AndroidNetwork/SetWifi", this.TestSetWifi);
    StaticCheatObject.RegisterForCheat("Plugins/AndroidNetwork/ShowNetInterfaces", this.TestGetNetInterfaces);
    StaticCheatObject.RegisterForCheat("Plugins/AndroidNetwork/GetWifi", this.TestGetWifi);
    StaticCheatObject.RegisterForCheat("Plugins/AndroidNetwork/GetConnectionInfo", this.TestGetConnectionInfo);
    StaticCheatObject.RegisterForCheat("Plugins/AndroidNetwork/EnableNetworkLogging", this.EnableNetworkLogging);
    StaticCheatObject.RegisterForCheat("Plugins/AndroidNetwork/DisableNetworkLogging", this.DisableNetworkLogging);
  }

  /// <summary>
  /// The result is discarded; these cheat wrappers only trigger the Java call.
  /// </summary>
  private void TestPlugin()
  {
    string address = DeviceConnectivityPluginAndroid.GetDeviceLocalWifiIpAddress();
  }

  private void TestSetWifi()
  {
    DeviceConnectivityPluginAndroid.SetInterface();
  }

  private void TestGetNetInterfaces()
  {
    DeviceConnectivityPluginAndroid.GetNetworkInterfaces();
  }

  private void TestGetWifi()
  {
    bool connected = DeviceConnectivityPluginAndroid.GetDeviceWifiAvailable();
  }
  
  private void TestGetConnectionInfo()
  {
    string info = DeviceConnectivityPluginAndroid.GetDeviceConnectionInfo();
  }
  
  private void EnableNetworkLogging()
  {
    DeviceConnectivityPluginAndroid.SetLogEnabled(true);
  }

  private void DisableNetworkLogging()
  {
    DeviceConnectivityPluginAndroid.SetLogEnabled(false);
  }
  
  public static string GetDeviceLocalWifiIpAddress()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      if (pluginInterface == null)
      {
        pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
      }

      // The Java method receives the activity as its only argument.
      object[] args = {
        pluginInterface.MainActivity
      };

      string ipAddress = pluginInterface.CallStatic<string>(METHOD_NAME, args);

      return ipAddress;
    }

    // Off Android, callers get the literal "FAILED" rather than null.
    return "FAILED";
  }

  public static void SetInterface()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      if (pluginInterface == null)
      {
        pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
      }

      object[] args = {
        pluginInterface.MainActivity
      };

      pluginInterface.CallStatic(SET_METHOD_NAME, args);
    }
  }

  public static void GetNetworkInterfaces()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      if (pluginInterface == null)
      {
        pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
      }

      // An empty argument array: unlike most calls here, this one passes no activity.
      object[] args = {
      };

      pluginInterface.CallStatic(SHOW_NET_INTERFACES_METHOD_NAME, args);
    }
  }

  public static void SetLogEnabled(bool zEnabled)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      if (pluginInterface == null)
      {
        pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
      }

      // Only the flag is passed, with no activity.
      object[] args = {
        zEnabled
      };

      pluginInterface.CallStatic(SET_LOG_METHOD_NAME, args);
    }
  }
  
    public static bool GetDeviceWifiAvailable()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        if (pluginInterface == null)
        {
          pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
        }

        object[] args = {
          pluginInterface.MainActivity
        };

        bool wifi = pluginInterface.CallStatic<bool>(GET_WIFI_METHOD_NAME, args);
        return wifi;
      }

      // Off Android, Wi-Fi is reported as available, so other platforms behave as if connected.
      return true;
    }
    
    
    public static string GetDeviceConnectionInfo()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        if (pluginInterface == null)
        {
          pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
        }

        object[] args = {
          pluginInterface.MainActivity
        };

        string ipAddress = pluginInterface.CallStatic<string>(GET_CONNECTION_INFO_METHOD_NAME, args);

        return ipAddress;
      }

      // Off Android the result is null, unlike the "FAILED" string from
      // GetDeviceLocalWifiIpAddress.
      return null;
       
    }
}
