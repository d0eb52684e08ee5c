/*
 * Shows the photo instructions of the current pass-play challenge and reloads them only when the
 * challenge id differs from the one shown.
 */
using UnityEngine;

public class PassPlayTakePhotoScreenTicketView : MonoBehaviour
{
  [SerializeField]
  private DynamicLocalisedLabelTabMo challengeDescriptionLabel;
  
  private string displayedChallengeId;

  public void RefreshView()
  {
    if(!StateManager.Instance.AppState.InPassPlayGame)
    {
      return;
    }

    string challengeId = StateManager.Instance.AppState.PassPlayState.CreationState.ChallengeId;
    
    if(displayedChallengeId != challengeId)
    {
      UGCChallengeData challenge = UGCChallengeDataList.Instance.GetChallenge(challengeId);
      
      if(challenge == null)
      {
        // The old id is kept, so the lookup repeats on each refresh until the challenge is found.
        return;
      }

      string instructions = challenge.GetPhotoInstructions();
      challengeDescriptionLabel.Value.SetText(instructions);
      displayedChallengeId = challengeId;
    }
  }
}
