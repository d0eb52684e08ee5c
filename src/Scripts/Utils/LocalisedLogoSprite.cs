/*
 * Shows a locale-specific sprite on a UISprite by setting its sprite name from the logo type's
 * prefix and the language suffix from AbstractLocalisedLogo, e.g. upsellButtonLogo_FR for FRANCE.
 */
using UnityEngine;

public class LocalisedLogoSprite : AbstractLocalisedLogo
{
    public enum eType
    {
        INVALID,
        PASS_PLAY_UPSELL_BUTTON,
    }
    
    
    [SerializeField] private eType logoType;

    [SerializeField] private UISprite spriteDisplay;
    
    
    private const string PASS_PLAY_UPSELL_BUTTON_NAME_PREFIX = "upsellButtonLogo_";
    

    protected override void HandleNewLocale(LocaleCode zLocale)
    {
        switch (logoType)
        {
            case eType.PASS_PLAY_UPSELL_BUTTON:
                DisplayLogoSprite(PASS_PLAY_UPSELL_BUTTON_NAME_PREFIX, zLocale);
                break;
                
            case eType.INVALID:
            default:
                break;
        }
    }
    
    
    private void DisplayLogoSprite(string zSpriteNamePrefix, LocaleCode zLocale)
    {
        if (spriteDisplay != null)
        {
            //Find the sprite
            string spriteName = GetLocalisedLogoAssetName(zSpriteNamePrefix, zLocale);
            
            // Unlike the texture logo, no lookup or fallback happens here; the name is set whether
            // or not such a sprite exists.
            spriteDisplay.spriteName = spriteName;
        }
    }
}
