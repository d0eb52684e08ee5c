/*
 * Turns inspector-configured test drawings into UGC drawing creation states with matching
 * challenge data for debugging. Load does its work only once, because a non-null ugcDrawings list
 * acts as the loaded flag. Each entry gets fresh GUIDs for its drawing id and UGC id, and its
 * texture is stored in DebugTextureProvider under the drawing id. The two output lists are
 * appended together, so index i in ugcDrawings pairs with index i in ugcDatas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugExampleUGCStates : MonoBehaviour
{
    [Serializable]
    public class DebugDrawingUGC
    {
        public string challengeId;
        public Texture2D texture;
        public int scenario;
    }

    [SerializeField] private List<DebugDrawingUGC> drawings;

    public List<UgcCompleteDrawingCreationState> ugcDrawings;
    [HideInInspector] public List<UGCChallengeData> ugcDatas;

    public void Load()
    {
        if(ugcDrawings != null)
        {
            return;
        }

        ugcDrawings = new List<UgcCompleteDrawingCreationState>();
        ugcDatas = new List<UGCChallengeData>();

        for (int i = 0; i < drawings.Count; ++i)
        {
            DebugDrawingUGC ugc = drawings[i];
            UgcCompleteDrawingCreationState state = new UgcCompleteDrawingCreationState();
            // The same object is written through its writable interfaces, first as a drawing state
            // and then as a shared creation state, to set ids and the modified time.
            IWritableUgcCompleteDrawingCreationState writableDrawingState = state;
            writableDrawingState.DrawingId = System.Guid.NewGuid().ToString();
            writableDrawingState.ChallengeId = ugc.challengeId;

            UgcCompleteCreationState shared = state;
            IWritableUgcCompleteCreationState writableCreation = shared;
            writableCreation.UGCId = System.Guid.NewGuid().ToString();
            writableCreation.LastModified = UGCDateTime.Now;

            Texture2D tex = ugc.texture;

            // Entries with no texture are skipped after their ids were generated. Neither list
            // gets an item for them, so the two lists stay aligned.
            if (tex == null)
            {
                continue;
            }

            string drawingId = state.DrawingId;

            SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(tex, drawingId);

            ugcDrawings.Add(state);

            UGCChallengeData data = new UGCChallengeData();
            data.appChallengeId = ugc.challengeId;
            data.SetScenario(ugc.scenario);
            ugcDatas.Add(data);
        }
    }
}
