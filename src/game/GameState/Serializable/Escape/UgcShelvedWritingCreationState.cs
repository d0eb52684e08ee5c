/*
 * Shelved writing-challenge state. Its question text is read-only through the class but writable
 * through IWritableUgcShelvedWritingCreationState, starts empty, and is serialized as an opt-in
 * JSON property.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UgcShelvedWritingCreationState : UgcShelvedCreationState, IWritableUgcShelvedWritingCreationState
{
   [JsonProperty]
   private string questionText;

   public UgcShelvedWritingCreationState(string zUgcID, string zChallengeID) : base(zUgcID, zChallengeID)
   {
      this.questionText = string.Empty;
   }

   public override eUgcChallengeType ChallengeType
   {
      get { return eUgcChallengeType.WRITING; }
   }

   public string QuestionText
   {
      get { return this.questionText; }
   }

   string IWritableUgcShelvedWritingCreationState.QuestionText
   {
      get { return this.questionText; }
      set { this.questionText = value; }
   }
}
