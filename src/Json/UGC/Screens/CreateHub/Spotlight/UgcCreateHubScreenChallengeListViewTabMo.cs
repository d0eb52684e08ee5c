/// <summary>
/// Closes the generic reference type over the challenge list view so that Unity can serialize it.
/// </summary>
[System.Serializable]
public class UgcCreateHubScreenChallengeListViewTabMo : GuiViewTabletMobileReference<UgcCreateHubScreenChallengeListView>
{
}
