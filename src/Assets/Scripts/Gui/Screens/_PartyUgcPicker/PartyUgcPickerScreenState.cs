/*
 * Serialized state of the party UGC picker screen, recording which creation id has been chosen.
 * The id starts as null and is set through the explicit IWritablePartyUgcPickerScreenState
 * implementation.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn)]
public class PartyUgcPickerScreenState : TransitioningGuiScreenState, IWritablePartyUgcPickerScreenState
{
    [JsonProperty]
    private string chosenUgcCreationId;


	public PartyUgcPickerScreenState() : base ( eGuiScreenType.PARTY_UGC_PICKER )
    {
	}	


    public string ChosenUgcCreationId
    {
        get
        {
            return chosenUgcCreationId;
        }
    }


    /// <summary>
    /// Both null and "" count as no choice, so setting the id to "" clears the choice as far as
    /// this check is concerned.
    /// </summary>
    public bool HasChosenUgc
    {
        get
        {
            return !string.IsNullOrEmpty( chosenUgcCreationId );
        }
    }


    string IWritablePartyUgcPickerScreenState.ChosenUgcCreationId
    {
        set
        {
            chosenUgcCreationId = value;
        }

        get
        {
            return chosenUgcCreationId;
        }
    }
}
