/*
 * Writable answer and resource data. Answers are set by integer id with an image, name or text,
 * cleared by kind and sorted. Resource requirements are set in bulk and cleared one at a time by
 * GUID.
 */
using System.Collections.Generic;

public interface IWritableQuestionResourcesState
{
    void SetAnswerImage(string zImageId, int zId, string zName);
    void SetAnswerName(int zId, string zName);
    void SetAnswerTextEntry(string zTextEntry, int zId, string zName);
    void ClearImages(bool zIsPortraitRound);
    void ClearTextEntries();
    void SortAnswers();

    void SetResourceRequirements(IEnumerable<ResourceRequirement> zRequirements);
    void ClearResourceRequirement(string zGUID);
}
