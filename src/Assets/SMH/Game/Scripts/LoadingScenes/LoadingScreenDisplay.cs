/*
 * Shows a locale-specific splash image on a renderer. When a new locale arrives, it builds an
 * image name from a fixed prefix and a locale suffix and loads that texture from Resources. It
 * then swaps the texture onto the renderer's material and unloads the texture it replaced.
 */
using UnityEngine;

public class LoadingScreenDisplay : LocaleResponseElement
{
	[SerializeField]
	private Renderer sonyPresentsRenderer;

	private const string IMAGES_LOCATION_IN_RESOURCES = "LoadingScreenImages/";
	private const string IMAGE_NAME_PREFIX = "sonyPresents_";
	
	protected override void HandleNewLocale(LocaleCode zLocale)
    {
		string sonyImageName = GetNameForSonyImage(zLocale);
		LoadAndDisplaySonyImage(sonyImageName);
	}

	private void LoadAndDisplaySonyImage(string zImageName)
	{
		// Renderer.material returns the renderer's own material instance, so the swap does not
		// touch a shared material.
		Material material = sonyPresentsRenderer.material;
		Texture texToLoad = Resources.Load<Texture>(IMAGES_LOCATION_IN_RESOURCES + zImageName);
		Texture oldTexture = material.mainTexture;
		// If no texture is found under the name, the current image stays and nothing is unloaded.
		if (texToLoad != null)
		{
			// Skipping an identical texture prevents the code from unloading the texture it has
			// just assigned.
			if (oldTexture != texToLoad)
			{
				material.mainTexture = texToLoad;

				if (oldTexture != null)
				{
					// Releases the replaced texture through Resources.UnloadAsset after the
					// material no longer uses it.
					Resources.UnloadAsset(oldTexture);
                }
			}
		}
	}

    private string GetNameForSonyImage(LocaleCode zLocale)
    {
		string generatedImageNameEnd;
		// FRENCH_CANADA shares FRANCE's FRA suffix. Any locale not listed falls through to the
		// default USA suffix.
		switch (zLocale)
		{
			case LocaleCode.SPAIN:
				generatedImageNameEnd = "ESP";
				break;
			case LocaleCode.GERMANY:
				generatedImageNameEnd = "DEU";
				break;
			case LocaleCode.FRANCE:
			case LocaleCode.FRENCH_CANADA:
				generatedImageNameEnd = "FRA";
				break;
			case LocaleCode.GBR:
				generatedImageNameEnd = "GBR";
				break;
			case LocaleCode.ITALY:
				generatedImageNameEnd = "ITA";
				break;
			case LocaleCode.POLAND:
				generatedImageNameEnd = "POL";
				break;
			case LocaleCode.PORTUGAL:
				generatedImageNameEnd = "PRT";
				break;
			case LocaleCode.RUSSIA:
				generatedImageNameEnd = "RUS";
				break;
			case LocaleCode.MEXICO:
				generatedImageNameEnd = "LATESP";
				break;
			case LocaleCode.BRAZIL:
				generatedImageNameEnd = "BRAPOR";
				break;
			case LocaleCode.DENMARK:
				generatedImageNameEnd = "DA";
				break;
			case LocaleCode.FINLAND:
				generatedImageNameEnd = "FI";
				break;
			case LocaleCode.NORWAY:
				generatedImageNameEnd = "NO";
				break;
			case LocaleCode.SWEDEN:
				generatedImageNameEnd = "SV";
				break;
			case LocaleCode.NETHERLANDS:
				generatedImageNameEnd = "NL";
				break;
			case LocaleCode.TURKEY:
				generatedImageNameEnd = "TR";
				break;
			case LocaleCode.USA:
			default:
				generatedImageNameEnd = "USA";
				break;
		}
		// The name is the prefix plus the suffix, looked up under the LoadingScreenImages folder.
		return IMAGE_NAME_PREFIX + generatedImageNameEnd;
	}
}
