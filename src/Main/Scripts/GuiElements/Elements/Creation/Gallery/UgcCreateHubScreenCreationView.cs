/// <summary>
/// A gallery cell for one creation in the create hub; it exposes the shown id and builds
/// chosen-creation event args from a given id for its base class.
/// </summary>
public class UgcCreateHubScreenCreationView : AbstractUgcCreationInGalleryView<UgcCreateHubScreenSetChosenIndividualCreationEventArgs>
{
    public string UgcId { get { return DisplayedUgcId; } }

    protected override UgcCreateHubScreenSetChosenIndividualCreationEventArgs GenerateEventArgs(string zUgcId)
    {
        return new UgcCreateHubScreenSetChosenIndividualCreationEventArgs(zUgcId);
    }
}
