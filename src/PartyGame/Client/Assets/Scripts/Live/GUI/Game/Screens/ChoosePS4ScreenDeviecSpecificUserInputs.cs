/*
 * Serializable holder for the button container whose clicks the relayer forwards.
 */
using System;
using UnityEngine;

[Serializable]
public class ChoosePS4ScreenDeviecSpecificUserInputs
{
    [SerializeField] public ChoosePS4ScreenButtonContainerView buttonContainer = null;
}
