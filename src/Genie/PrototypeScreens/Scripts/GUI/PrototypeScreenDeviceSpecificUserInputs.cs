/*
 * Empty serializable device-specific input set, used as the prototype relayer's type argument.
 */
using UnityEngine;
using JetBrains.Annotations;

[System.Serializable]
public class PrototypeScreenDeviceSpecificUserInputs
{
}
