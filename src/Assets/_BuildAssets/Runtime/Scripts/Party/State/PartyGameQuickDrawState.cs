/*
 * Holds the saved fields of a quick-draw party game: an image id, a heading, a description and a
 * remaining-drawings count. Because of the opt-in setting, only fields marked JsonProperty are
 * serialised. The public properties are read-only, and writing goes only through the explicit
 * IWritablePartyGameQuickDrawState members.
 */
using CommunityCoreLibrary;
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class PartyGameQuickDrawState : SaveableState, IWritablePartyGameQuickDrawState
{	
	[JsonProperty]
	private string imageGUID;	
	
	[JsonProperty]
	private string heading;	
	
	[JsonProperty]
	private string description;
    	
	[JsonProperty]
	private int remainingDrawings;
	
#region constructors
	public PartyGameQuickDrawState()
	{
        // set default values
        imageGUID = string.Empty;
        heading = string.Empty;
        description = string.Empty;
        remainingDrawings = -1;
	}
#endregion

#region IPartyGameQuickDrawState
	public string ImageGUID
	{
		get { return imageGUID; }
	}

    public string Heading
    {
        get { return heading; }
    }

    public string Description
    {
        get { return description; }
    }

	public int RemainingDrawings
	{
		get { return remainingDrawings; }
	}
#endregion

#region IWritablePartyGameQuickDrawState
	string IWritablePartyGameQuickDrawState.ImageGUID
	{
		get { return imageGUID; }
		set { imageGUID = value; }
	}

	string IWritablePartyGameQuickDrawState.Heading
	{
		get { return heading; }
		set { heading = value; }
	}

	string IWritablePartyGameQuickDrawState.Description
	{
		get { return description; }
		set { description = value; }
	}

	int IWritablePartyGameQuickDrawState.RemainingDrawings
	{
		get { return remainingDrawings; }
		set { remainingDrawings = value; }
	}
#endregion
}
