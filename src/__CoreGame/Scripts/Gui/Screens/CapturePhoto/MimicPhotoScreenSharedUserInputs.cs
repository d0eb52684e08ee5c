/*
 * Holds the inspector-assigned flick confirm view for the mimic photo screen.
 */
using System;
using UnityEngine;

[Serializable]
public class MimicPhotoScreenSharedUserInputs
{
    [SerializeField]
    public GuiFlickMimicPhotoScreenView flickConfirmView = null;
}
