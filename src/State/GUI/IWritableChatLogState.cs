/*
 * A writable chat log: its entries, an index into them, the message being composed, recording
 * status and player portrait and name data.
 */
using System.Collections.Generic;

public interface IWritableChatLogState
{
    List<ChatLogEntryState> Log { get; set; }
    int OngoingChatLogIndex { get; set; }
    string CurrentMessage { get; set; }
    ChatLogState.eChatLogAudioMessageResult LastMessageResult { get; set; }
    bool Recording { get; set; }
    float TimeSinceLastRecorded { get; set; }
    /// <summary>
    /// Unlike the other setter, this one returns a string.
    /// </summary>
    string SetPlayerPortraitGUID(string zPlayerUID, string zImageGUID);
    void SetPlayerNameData(string zPlayerUUID, string zPlayerName, string zPlayerPsnName);
}
