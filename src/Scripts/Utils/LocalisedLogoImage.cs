/*
 * Swaps a logo texture to match the current locale. AbstractLocalisedLogo builds an asset name
 * from a prefix and a two-letter language suffix. LocalisedLogoImage overrides HandleNewLocale to
 * pick the prefix from its serialized logo type, load that texture from Resources with an English
 * fallback, and unload the texture it replaces.
 */
using UnityEngine;

public abstract class AbstractLocalisedLogo : LocaleResponseElement
{
    /// <summary>
    /// Six locales have their own suffix; every other locale, GERMANY among them since it is not
    /// listed, falls through the default to EN. Example: prefix mainLogo_ with FRANCE gives
    /// mainLogo_FR, and with GERMANY gives mainLogo_EN.
    /// </summary>
    protected string GetLocalisedLogoAssetName(string zPrefix, LocaleCode zLocale)
    {
        switch (zLocale)
        {
            default:
            case LocaleCode.USA:
            case LocaleCode.GBR:
            case LocaleCode.MEXICO:
            case LocaleCode.BRAZIL:
            case LocaleCode.DENMARK:
            case LocaleCode.FINLAND:
            case LocaleCode.NORWAY:
            case LocaleCode.SWEDEN:
            case LocaleCode.NETHERLANDS:
            case LocaleCode.TURKEY:
            case LocaleCode.FRENCH_CANADA:
                return zPrefix + "EN";
            
            case LocaleCode.RUSSIA:
                return zPrefix + "RU";
            
            case LocaleCode.POLAND:
                return zPrefix + "PL";
            
            case LocaleCode.PORTUGAL:
                return zPrefix + "PT";
            
            case LocaleCode.FRANCE:
                return zPrefix + "FR";
            
            case LocaleCode.SPAIN:
                return zPrefix + "ES";
          
            case LocaleCode.ITALY:
                return zPrefix + "IT";
        }
    }
}
public class LocalisedLogoImage : AbstractLocalisedLogo
{
	public enum eType
	{
        INVALID,
        MAIN,
        PASS_PLAY_BOOK,
        STICKER,
	}

    [SerializeField] private eType logoType;
    [SerializeField] private UITexture imageDisplay;
    
    
    private const string MAIN_IMAGE_NAME_PREFIX = "mainLogo_";
    private const string PASS_PLAY_BOOK_IMAGE_NAME_PREFIX = "passPlayBookLogo_";
    private const string STICKER_IMAGE_NAME_PREFIX = "stickerLogo_";
    
    private const string IMAGES_LOCATION_IN_RESOURCES = "LocalisedLogoImages/";
    
    protected override void HandleNewLocale(LocaleCode zLocale)
    {
        switch (logoType)
        {
            case eType.MAIN:
                DisplayLogoImage(MAIN_IMAGE_NAME_PREFIX, zLocale);
                break;
            
            case eType.PASS_PLAY_BOOK:
                DisplayLogoImage(PASS_PLAY_BOOK_IMAGE_NAME_PREFIX, zLocale);
                break;
            
            case eType.STICKER:
                DisplayLogoImage(STICKER_IMAGE_NAME_PREFIX, zLocale);
                break;
            
            // INVALID and unknown types leave the current texture untouched.
            case eType.INVALID:
            default:
                break;
        }
    }
    
    
    private void DisplayLogoImage(string zImageNamePrefix, LocaleCode zLocale)
    {
        if (imageDisplay != null)
        {
            //Find the texture
            string textureName = GetLocalisedLogoAssetName(zImageNamePrefix, zLocale);
            
            Texture newLogoTexture = Resources.Load<Texture>(IMAGES_LOCATION_IN_RESOURCES + textureName);
            
            // When the locale's texture is missing, the name for the English fallback locale is
            // tried instead.
            if (newLogoTexture == null)
            {
                //Fallback to the English native version
                string fallbackTextureName = GetLocalisedLogoAssetName(zImageNamePrefix, LocalisationHelper.FALLBACK_ENGLISH_LOCALE_CODE);
                
                newLogoTexture = Resources.Load<Texture>(IMAGES_LOCATION_IN_RESOURCES + fallbackTextureName);
            }
            
            //See if the need to update
            Texture currentLogoTexture = imageDisplay.mainTexture;
            
            // If neither load succeeds, or the texture is already shown, the display keeps its
            // current texture and nothing is unloaded.
            if (newLogoTexture != null && currentLogoTexture != newLogoTexture)
            {
                imageDisplay.mainTexture = newLogoTexture;
            
                //Remove the old logo
                if (currentLogoTexture != null)
                {
                    // The old texture is unloaded only after the display points at the new one, so
                    // the display never holds an unloaded asset.
                    Resources.UnloadAsset(currentLogoTexture);
                }
            }
        }
    }
}
