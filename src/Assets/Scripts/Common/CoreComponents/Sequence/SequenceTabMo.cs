/*
 * Concrete, serializable GuiViewTabletMobileReference closed over Sequence, with no members of its
 * own.
 */
using System;

[Serializable]
public class SequenceTabMo : GuiViewTabletMobileReference<Sequence>
{
}
