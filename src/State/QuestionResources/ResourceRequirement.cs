/// <summary>
/// A serializable pair of a GUID string and the requirement that goes with it.
/// </summary>
[System.Serializable]
public struct ResourceRequirement
{
    public string GUID;
    public ResourceRequirements.Requirement Rqrmnt;
}
