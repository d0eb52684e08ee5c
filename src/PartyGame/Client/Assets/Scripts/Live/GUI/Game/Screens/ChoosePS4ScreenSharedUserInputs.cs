/*
 * Serializable shared-input holder for this screen, with no fields.
 */
using System;
using UnityEngine;

[Serializable]
public class ChoosePS4ScreenSharedUserInputs
{
}
