/*
 * Legal info inputs: nothing device-specific, plus four shared link buttons that the relayer wires
 * to link-open events.
 */
using System;
using UnityEngine;

[Serializable]
public class LegalInfoScreenDeviceSpecificUserInputs
{

}

[Serializable]
public class LegalInfoScreenSharedUserInputs
{
    public GuiSimpleButtonView developerLogoLink;
    public GuiSimpleButtonView mobileLogoLink;
    public GuiSimpleButtonView privacyPolicyLink;
    public GuiSimpleButtonView termsOfUseLink;
}
