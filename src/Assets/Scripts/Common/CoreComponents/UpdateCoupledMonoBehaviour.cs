using UnityEngine;


/*
 
This script allows a surrogate monobehaviour to run an update call when no monobehaviour exists to handle it.

 
*/

using System;

public class UpdateCoupledMonoBehaviour : MonoBehaviour
{
    private Action updateCallback;
    private bool action;

    public void Couple( Action callback )
    {
        updateCallback = callback;
    }

    public void Activate()
    {
        action = true;
    }

    public void Deactivate()
    {
        action = false;
    }

    private void Update()
    {
        // Couple must be called before Activate, or Update invokes a null callback.
        if (action)
        {
            updateCallback();
        }
    }
}
