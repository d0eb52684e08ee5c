// Stand-in for the app's Java device-info plug-in (deviceinfoplugin.UnityInterface): the phone's language code is the
// language the Unity stand-in reports (Application.systemLanguage, set by UNITY_SYSTEM_LANGUAGE).
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    internal static class AndroidDeviceInfoPlugin
    {
        internal static object Call(string zMethod, object[] zArgs)
        {
            if (zMethod != "GetDeviceLanguageCode") return null;
            string name = Application.systemLanguage.ToString();
            return CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(c => c.EnglishName == name)?.TwoLetterISOLanguageName ?? "en";
        }
    }
}
