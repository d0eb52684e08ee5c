/*
 * Carries a partial mute order to the sound processor. The constructor that runs decides Type and
 * whether a list of excepted sound events exists.
 */
using System.Collections.Generic;

public class SoundSetPartialMuteRequest : SoundRequest
{
  /// <summary>
  /// With the UN_MUTE constructor, Exceptions stays null.
  /// </summary>
  public SoundSetPartialMuteRequest()
  {
    Type = eSoundSetPartialMuteType.UN_MUTE;
  }

  public SoundSetPartialMuteRequest(List<SoundEvent.eSoundEvent> zExceptions)
  {
    Type = eSoundSetPartialMuteType.MUTE;
    Exceptions = zExceptions;
  }

  public eSoundSetPartialMuteType Type { get; private set; }
  public List<SoundEvent.eSoundEvent> Exceptions { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(SoundRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
