/*
 * Declares a class that has no fields or methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UE = UnityEngine;


public class DebugStaticCheatSetup
{
}
