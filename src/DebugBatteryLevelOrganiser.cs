/*
 * Declares a component with no fields or behaviour beyond what MonoBehaviour itself provides.
 */
using UnityEngine;


public class DebugBatteryLevelOrganiser : MonoBehaviour
{
	
}
