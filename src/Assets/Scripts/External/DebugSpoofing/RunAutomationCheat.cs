/*
 * Registers a cheat named after this GameObject that loads the assigned spoof sequence unit.
 */
using UnityEngine;

public class RunAutomationCheat : MonoBehaviour
{

	[SerializeField]
    private TouchSpoofSequenceUnit unit;


    void Start()
    {
        StaticCheatObject.RegisterForCheat("Debug/Automation/RunUnit_" + gameObject.name, RunAutomation);
    }

    void RunAutomation()
    {
        unit.SetSequence();
    }
}
