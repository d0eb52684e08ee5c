/*
 * Empty serializable type, used as the binary pop-up relayer's shared-inputs type argument.
 */
using System;
using UnityEngine;

[Serializable]
public class BinaryPopupOverlaySharedUserInputs
{
}
