using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene data of the chat log: ChatLogOverlayView's full log and minimal bar with the buttons its relayer listens to,
/// the debug portraits the log falls back to, and the microphone and encoding settings of SoundRecorder.
/// </summary>
public static partial class AppMaster
{
    static partial void BuildChatScenes(GameObject zRoot)
    {
        // ChatLogState.GetPlayerPortrait falls back to ChatLogDebug.GetPlayerPortrait (its Instance, a list of portraits).
        SceneBuilder.Add<ChatLogDebug>(zRoot);
        BuildSoundRecorder(SceneBuilder.Get<SoundRecorder>());
        BuildChatLog(SceneBuilder.Get<ChatLogOverlayView>());
    }

    /// <summary>
    /// SoundRecorder: 16 kHz 16-bit mono (Opus takes 8-48 kHz; a zero frequency gives the microphone no samples),
    /// encoded when the recording ends (IMMEDIATE), at most maxRecordingDuration (5) seconds.
    /// </summary>
    private static void BuildSoundRecorder(SoundRecorder zRecorder)
    {
        SceneBuilder.Set(zRecorder, "sampleFrequency", AudioUtil.eSampleFrequency.SIXTEEN_KHZ);
        SceneBuilder.Set(zRecorder, "bitDepth", AudioUtil.eBitDepth.SIXTEEN_BITS);
        SceneBuilder.Set(zRecorder, "bitRate", AudioUtil.eBitRate.TWENTY_FOUR);
        SceneBuilder.Set(zRecorder, "encodingType", AudioUtil.eEncodingType.IMMEDIATE);
        SceneBuilder.Set(zRecorder, "encodingQuality", 8);
        // GetCurrentLevel maps levels between these to 0..1.
        SceneBuilder.Set(zRecorder, "normaliseMax", 0.5f);
    }

    /// <summary>
    /// ChatLogOverlayView: the full log (FULL: entries, text field, back and return-to-game buttons) and the minimal bar
    /// (chat button, latest message, recording buttons). The bar's text and audio views pick a sequence per state
    /// (DebugCompoundStateView.States, SequencedCompoundButtonView): the latest message shows in SHOW_LATEST_MESSAGE(_REDUX),
    /// start recording while not recording, stop and cancel while recording, none without a microphone.
    /// </summary>
    private static void BuildChatLog(ChatLogOverlayView zView)
    {
        ChatLogOverlayFullView full = SceneBuilder.NewChild(zView.gameObject, "fullView").AddComponent<ChatLogOverlayFullView>();
        DebugUIInputField input = Button<DebugUIInputField>(full.gameObject, "textInputField");
        SceneBuilder.Set(full, "inputField", input);
        SceneBuilder.Set(full, "inputfield", input);
        GuiSimpleButtonView returnToGame = Button<GuiSimpleButtonView>(full.gameObject, "returnToGameTextAsButton");
        SceneBuilder.Set(full, "warningButtons", new List<GameObject> { returnToGame.gameObject });
        SceneBuilder.Set(zView, "fullView", full);
        // The log's entries are cloned into the scroll view's own panel, inside the full view.
        GuiScrollView scroll = SceneBuilder.NewChild(full.gameObject, "scrollView").AddComponent<GuiScrollView>();
        SceneBuilder.Set(full, "scrollView", scroll);
        SceneBuilder.Set(full, "entryContainer", scroll.gameObject.AddComponent<UIPanel>());

        ChatLogOverlayMinimalView minimal = SceneBuilder.NewChild(zView.gameObject, "minimalView").AddComponent<ChatLogOverlayMinimalView>();
        ChatLogOverlayTextChatButtonView chatButton = SceneBuilder.NewChild(minimal.gameObject, "chatButton").AddComponent<ChatLogOverlayTextChatButtonView>();
        SceneBuilder.Set(minimal, "chatButton", chatButton);
        SceneBuilder.Set(zView, "minimalView", minimal);

        ChatLogOverlayMinimalTextView text = SceneBuilder.NewChild(minimal.gameObject, "textView").AddComponent<ChatLogOverlayMinimalTextView>();
        ChatLogOverlayMinimalRecentMessageView recent = SceneBuilder.NewChild(text.gameObject, "recentMessageView").AddComponent<ChatLogOverlayMinimalRecentMessageView>();
        SceneBuilder.Set(text, "recentMessageView", recent);
        SceneBuilder.Set(minimal, "textView", text);
        // ChatLogOverlayMinimalRecentMessageView.UpdateMessage cuts longer messages to this many characters and "...".
        SceneBuilder.Set(recent, "messageLengthLimit", 40);
        GameObject[] latest = { recent.gameObject };
        SceneBuilder.Set(text, "states", States<ChatLogOverlayMinimalView.eMinimalBarViewState, ChatLogOverlayMinimalTextView.TextViewStateString>(text, s =>
            s == ChatLogOverlayMinimalView.eMinimalBarViewState.SHOW_LATEST_MESSAGE || s == ChatLogOverlayMinimalView.eMinimalBarViewState.SHOW_LATEST_MESSAGE_REDUX ? latest : new GameObject[0], latest));

        DebugChatLogOverlayMinimalAudioView audio = SceneBuilder.NewChild(minimal.gameObject, "audioView").AddComponent<DebugChatLogOverlayMinimalAudioView>();
        SceneBuilder.Set(minimal, "audioView", audio);
        GuiSimpleButtonView start = Button<GuiSimpleButtonView>(audio.gameObject, "topBarStartAudioRecordingButton");
        GuiSimpleButtonView stop = Button<GuiSimpleButtonView>(audio.gameObject, "topBarStopAudioRecordingButton");
        GuiSimpleButtonView cancel = Button<GuiSimpleButtonView>(audio.gameObject, "topBarCancelAudioRecordingButton");
        GameObject[] buttons = { start.gameObject, stop.gameObject, cancel.gameObject };
        SceneBuilder.Set(audio, "states", States<ChatLogOverlayMinimalView.eMinimalBarRecordingViewState, DebugChatLogOverlayMinimalAudioView.AudioViewStateString>(audio, s =>
            s == ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.SHOW_RECORDING ? new[] { stop.gameObject, cancel.gameObject }
            : s == ChatLogOverlayMinimalView.eMinimalBarRecordingViewState.SHOW_DISABLED ? new GameObject[0] : new[] { start.gameObject }, buttons));

        Inputs<ChatLogOverlayUserInputRelayer>(zView, new ChatLogOverlayDeviceSpecificUserInputs
        {
            topBarOpenFullTextChatLogButton = Button<GuiSimpleButtonView>(chatButton.gameObject, "topBarOpenFullTextChatLogButton"),
            topBarRecentMessageOpenChatButton = Button<GuiSimpleButtonView>(recent.gameObject, "topBarRecentMessageOpenChatButton"),
            topBarFullChatBackButton = Button<GuiSimpleButtonView>(full.gameObject, "topBarFullChatBackButton"),
            topBarStartAudioRecordingButton = start,
            topBarStopAudioRecordingButton = stop,
            topBarCancelAudioRecordingButton = cancel,
            returnToGameTextAsButton = returnToGame,
            textInputField = input,
        });
    }

    /// <summary> One state string per value of TState, each naming a sequence of the view's sequencer that shows zShown(state) of zObjects and hides the rest. </summary>
    private static TString[] States<TState, TString>(DebugCompoundStateView zView, Func<TState, GameObject[]> zShown, GameObject[] zObjects)
        where TState : struct, Enum where TString : DebugCompoundStateView.StateString, new()
    {
        SequencedCompoundButtonView sequencer = SceneBuilder.NewChild(zView.gameObject, "sequencer").AddComponent<SequencedCompoundButtonView>();
        SceneBuilder.Set(zView, "sequencer", sequencer);
        List<SequencedCompoundButtonView.SequenceData> sequences = new List<SequencedCompoundButtonView.SequenceData>();
        List<TString> states = new List<TString>();
        foreach (TState state in Enum.GetValues<TState>())
        {
            Sequence sequence = SceneBuilder.NewChild(sequencer.gameObject, state.ToString()).AddComponent<Sequence>();
            GameObject[] shown = zShown(state);
            EnableStep(sequence, "show", shown, true);
            EnableStep(sequence, "hide", zObjects.Except(shown).ToArray(), false);
            sequences.Add(new SequencedCompoundButtonView.SequenceData(sequence, state.ToString()));
            states.Add(new TString { State = state, sequenceName = state.ToString() });
        }
        SceneBuilder.Set(sequencer, "sequenceData", sequences);
        return states.ToArray();
    }

    private static void EnableStep(Sequence zSequence, string zName, GameObject[] zObjects, bool zEnabled)
    {
        SetGameObjectEnabledSequenceStep step = SceneBuilder.NewChild(zSequence.gameObject, zName).AddComponent<SetGameObjectEnabledSequenceStep>();
        SceneBuilder.Set(step, "gameObjects", zObjects.ToList());
        SceneBuilder.Set(step, "objectsEnabled", zEnabled);
    }

    /// <summary> A view's sequence that shows (or hides) zObject. </summary>
    private static Sequence EnableSequence(GameObject zParent, string zName, GameObject zObject, bool zEnabled)
    {
        Sequence sequence = SceneBuilder.NewChild(zParent, zName).AddComponent<Sequence>();
        EnableStep(sequence, zEnabled ? "show" : "hide", new[] { zObject }, zEnabled);
        return sequence;
    }
}
