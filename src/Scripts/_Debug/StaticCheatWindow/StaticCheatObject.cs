/*
 * A static API that cheat variables and other code call to add, remove and trigger cheats by name,
 * delegate or key. CheatBool and CheatFloat register here with setter and getter delegates. Every
 * method body is empty and Cheats returns null, so this class stores and lists nothing.
 */
using System;
using System.Collections.Generic;
using Cheats;
using UnityEngine;


public class StaticCheatObject : MonoBehaviour
{
    /// <summary>
    /// When no key is given, the key defaults to KeyCode.None.
    /// </summary>
    public static void RegisterForCheat(string cheatName, Action function, KeyCode key = KeyCode.None) { }

    public static void RegisterFloatSliderCheat(string cheatName, float min, float max, Action<float> setValueFunction, Func<float> getValueFunction) { }

    public static void RegisterBooleanToggleCheat(string cheatName, Action<bool> setValueFunction, Func<bool> getValueFunction, KeyCode key = KeyCode.None) { }

    public static void RegisterEnumSliderCheat(string cheatName, Type type, Action<System.Enum> setValueFunction, Func<System.Enum> getValueFunction, KeyCode key = KeyCode.None) { }

    public static void RegisterForCheat<T>(string cheatName, Action<T> function, T argument) { }

    public static void RegisterForCheat<T>(string cheatName, Action<T> function, KeyCode key, T argument) { }

    public static void RegisterForCheat<T, K>(string cheatName, Action<T, K> function, T argument, K argument2) { }

    public static void RegisterForCheat<T, K>(string cheatName, Action<T, K> function, KeyCode key, T argument, K argument2, Func<bool> toggleMethod = null) { }


    public static void DeregisterCheat(string cheatName) { }

    public static void DeregisterCheat(Action function) { }

    public static void SpoofInput(BaseCheat zCheat) { }

    /// <summary>
    /// Returns null, so check the result before iterating.
    /// </summary>
    public static List<BaseCheat> Cheats()
    {
        return (null);
    }

    public static void SpoofCheat(string zName)
    {
    }

}
