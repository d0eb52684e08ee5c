/*
 * Empty shared input set, used as the marketing relayer's shared input type.
 */
using System;

[Serializable]
public class MarketingScreenSharedUserInputs
{ }
