/*
 * Wraps a pair of OpusCodec instances behind the AudioEncoder interface. Each encode call sets the
 * threaded flag, subscribes a completion handler to the codec that flag selects, and hands that
 * codec float samples, normalised first when enabled. When the codec finishes, the handler copies
 * its result into the base fields and fires the base callback. Codec is re-read from the flag on
 * every access, so the flag must stay unchanged while a job runs; otherwise the handler reads and
 * unsubscribes from the other codec.
 */
using UnityEngine;

public class OpusAudioEncoder : AudioEncoder
{
  [SerializeField]
  private OpusCodec unthreadedCodec;

  [SerializeField]
  private OpusCodec threadedCodec;

  /// <summary>
  /// Chooses which codec Codec returns. Each encode call sets it before subscribing, but DecodeNow
  /// leaves it as is, so decoding uses whichever codec the last encode picked.
  /// </summary>
  private bool threaded = false;


  public override bool IsAvailable {
    get { return Codec.IsAvailable; }
  }

  protected OpusCodec Codec {
    get {
      var codec = (threaded) ? threadedCodec : unthreadedCodec;
      return codec;
    }
  }

  public override void Setup(
    int zSampleRate,
    int zBitDepth,
    int zBitRate,
    float zRecordingTime,
    int zQualityLevel,
    bool zUseVBR,
    bool zUseVAD,
    bool zNormalise
  )
  {
    this.normaliseSamples = zNormalise;

    // Both codecs get the same settings, so either one can serve a later synchronous or
    // asynchronous call.
    unthreadedCodec.Setup(zSampleRate, zBitDepth, zBitRate, zQualityLevel);
    threadedCodec.Setup(zSampleRate, zBitDepth, zBitRate, zQualityLevel);
  }


  public override void EncodeNow(AudioClip clip)
  {
    threaded = false;
    Codec.OnEncodingFinished += OnCodecFinishedEncoding;
    StartEncoding(clip);
  }

  public override void EncodeAsync(AudioClip clip)
  {
    threaded = true;
    Codec.OnEncodingFinished += OnCodecFinishedEncoding;
    StartEncoding(clip);
  }

  public override void EncodeNow(float[] samples)
  {
    threaded = false;
    Codec.OnEncodingFinished += OnCodecFinishedEncoding;
    StartEncoding(samples);
  }

  public override void EncodeAsync(float[] samples)
  {
    threaded = true;
    Codec.OnEncodingFinished += OnCodecFinishedEncoding;
    StartEncoding(samples);
  }

  public override void DecodeNow(byte[] bytes)
  {
    Codec.OnDecodingFinished += OnCodecFinishedDecoding;
    StartDecoding(bytes);
  }

  public override void Destroy()
  {
    unthreadedCodec.Destroy();
    threadedCodec.Destroy();
  }


  private void StartEncoding(AudioClip clip)
  {
    var samples = new float[clip.samples];
    clip.GetData(samples, 0);

    StartEncoding(samples);
  }

  private void StartEncoding(float[] samples)
  {
    if (normaliseSamples)
    {
      AudioUtil.NormaliseAdaptive(ref samples);
    }

    Codec.Encode(samples);
  }

  private void StartDecoding(byte[] bytes)
  {
    Codec.Decode(bytes);
  }

  protected override void OnCodecFinishedEncoding()
  {
    // Each job adds a new subscription, so unsubscribing here keeps a later job from running this
    // handler more than once.
    Codec.OnEncodingFinished -= OnCodecFinishedEncoding;

    encodedBytes = Codec.EncodedBytes;

    FinishedEncodingCallback();
  }

  protected override void OnCodecFinishedDecoding()
  {
    Codec.OnDecodingFinished -= OnCodecFinishedDecoding;

    decodedFloats = Codec.DecodedFloats;

    FinishedDecodingCallback();
  }
}
