/*
 * Empty serializable shared-input set; the connection help relayer reads only its device-specific
 * inputs.
 */
using System;

[Serializable]
public class ConnectionHelpScreenSharedUserInputs
{
}
