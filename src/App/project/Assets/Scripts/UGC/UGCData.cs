/*
 * Root of the UGC challenge data as JSON: a version number, creation limits for drawings and
 * questions, and the drawing and writing challenge lists. All five fields are marked, so all are
 * serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
[System.Serializable]
public class UGCData
{
    [JsonProperty]
    public int versionNumber;

	[JsonProperty]
	public int drawingCreationsLimit;

    [JsonProperty]
    public int questionCreationsLimit;
    
    [JsonProperty]
    public List<UGCChallengeData> drawingChallenges;
    
    [JsonProperty]
    public List<UGCChallengeData> writingChallenges;
}
