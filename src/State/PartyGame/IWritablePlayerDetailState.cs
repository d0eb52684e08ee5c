/// <summary>
/// Writable details of one player: names, numeric and network ids, portrait and drawing images,
/// network state, text answer, jokers left and card id.
/// </summary>
public interface IWritablePlayerDetailState
{
    string Name
    {
        get;
        set;
    }

    string PsnName
    {
        get;
        set;
    }

    int PlayerId
    {
        get;
        set;
    }

    int SlotId
    {
        get;
        set;
    }

    string PlayerNetworkGUID
    {
        get;
        set;
    }

    string PlayerUUID
    {
        get;
        set;
    }

    string DisplayName
    {
        get;
        set;
    }

    /// <summary>
    /// Each image state carries its own PlayerId, which is set independently of the PlayerId on
    /// this state.
    /// </summary>
    IWritablePlayerImageState PlayerPortrait
    {
        get;
        set;
    }

    IWritablePlayerImageState PlayerDrawing
    {
        get;
        set;
    }

    PlayerDetailState.ePlayerNetworkState PlayerNetworkState
    {
        get;
        set;
    }

    string AnswerTextEntry
    {
        get;
        set;
    }

    int JokersRemaining
    {
        get;
        set;
    }

    string CardId
    {
        get;
        set;
    }
}
