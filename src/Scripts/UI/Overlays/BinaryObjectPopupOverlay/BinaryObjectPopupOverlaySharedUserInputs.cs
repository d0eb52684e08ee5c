/*
 * Empty serializable type, used as the relayer's shared-inputs type argument.
 */
using System;

[Serializable]
public class BinaryObjectPopupOverlaySharedUserInputs
{
}
