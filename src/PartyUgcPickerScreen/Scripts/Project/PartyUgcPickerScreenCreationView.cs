/*
 * Gallery tile for a user creation on the party picker screen. It marks itself selected when its
 * creation's UGCId matches the chosen id in the current screen state. Selection shows the selected
 * visuals, enlarges the object container and raises its widget depth. Clicks produce
 * PartyUgcPickerScreenCreationClickedEventArgs carrying the creation id.
 */
using UnityEngine;

public class PartyUgcPickerScreenCreationView : AbstractUgcCreationInGalleryView<PartyUgcPickerScreenCreationClickedEventArgs>
{
	[SerializeField]
	private Transform objectContainer;

	private UIWidget objectContainerWidget;

	[SerializeField]
	private GameObject selectedVisuals;

	[SerializeField]
	private GameObject newVisuals;

	[SerializeField]
	private Vector3 objectSelectedScale = new Vector3(1.25f, 1.25f, 1.25f);

	[SerializeField]
	private Vector3 objectNormalScale = Vector3.one;

	public void RefreshNewDisplay(bool zIsNew)
	{
		newVisuals.EnsureActive(zIsNew);
	}

	public override void RefreshView(UgcCompleteCreationState zCreation)
	{
		base.RefreshView(zCreation);
		PartyUgcPickerScreenState partyUgcPickerScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as PartyUgcPickerScreenState;
		// False when the current screen is not the picker or the creation is null, so the tile is
		// drawn unselected.
		bool zIsSelected = partyUgcPickerScreenState != null && zCreation != null && zCreation.UGCId == partyUgcPickerScreenState.ChosenUgcCreationId;
		RefreshSelectedVisuals(zIsSelected);
	}

	private void RefreshSelectedVisuals(bool zIsSelected)
	{
		selectedVisuals.EnsureActive(zIsSelected);
		objectContainer.localScale = (zIsSelected ? objectSelectedScale : objectNormalScale);
		// The widget is looked up once and then cached. Without a widget, only the visuals and
		// scale change.
		if (objectContainerWidget == null)
		{
			objectContainerWidget = objectContainer.GetComponent<UIWidget>();
		}
		if (objectContainerWidget != null)
		{
			// Depth 10 when selected and 1 otherwise, so a selected tile's container draws above
			// unselected ones.
			objectContainerWidget.depth = ((!zIsSelected) ? 1 : 10);
		}
	}

	protected override PartyUgcPickerScreenCreationClickedEventArgs GenerateEventArgs(string zUgcId)
	{
		return new PartyUgcPickerScreenCreationClickedEventArgs(zUgcId);
	}
}
