/*
 * Drives a SpeexCodec found on the same GameObject. Float samples are optionally normalised,
 * packed into 16-bit little-endian PCM (two bytes per sample) and handed to the codec, either at
 * once or on its thread. The synchronous calls copy the codec's Bytes straight into encodedBytes.
 * The asynchronous calls run a coroutine that polls codecDone each frame until the codec's
 * finished event sets it, then make the same copy.
 */
using System.Collections;
using UnityEngine;

public class SpeexAudioEncoder : AudioEncoder
{
  private SpeexCodec speexCodec;

  /// <summary>
  /// Cleared when an encode starts and set again by OnCodecFinishedEncoding. The coroutines wait on
  /// this flag.
  /// </summary>
  protected bool codecDone = true;


  public override bool IsAvailable
  {
    get {
      return (!speexCodec.Busy);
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
    // Setup must run before any encode, because it fetches the codec and subscribes the completion
    // handler. Each further call adds another subscription.
    speexCodec = GetComponent<SpeexCodec>();
    speexCodec.OnCodecFinished += OnCodecFinishedEncoding;
    speexCodec.Setup();

    normaliseSamples = zNormalise;
    recordingLength = zRecordingTime;

    if (speexCodec == null) { speexCodec = GetComponent<SpeexCodec>(); }
    speexCodec.sampleRate = zSampleRate;
    speexCodec.encodingVBRQuality = zQualityLevel;
    speexCodec.encodingVBR = zUseVBR;
    speexCodec.encodingVAD = zUseVAD;
  }


  public override void EncodeAsync(AudioClip clip)
  {
    StartCoroutine(CoroutineEncode(clip));
  }

  public override void EncodeAsync(float[] samples)
  {
    var sampleNum = samples.Length;
    // Two bytes per sample for 16-bit PCM, so 1000 samples need a 2000-byte buffer.
    var pcmBytes = new byte[sampleNum * 2];

    StartCoroutine(
      CoroutineEncode(samples, sampleNum, pcmBytes)
    );
  }

  public override void EncodeNow(AudioClip clip)
  {
    StartEncoding(clip, false);
    FinishEncoding();
  }

  public override void EncodeNow(float[] samples)
  {
    var sampleNum = samples.Length;
    var pcmBytes = new byte[sampleNum * 2];

    StartEncoding(samples, sampleNum, pcmBytes, false);
    FinishEncoding();
  }

  public override void DecodeNow(byte[] bytes)
  {
  }


  protected void StartEncoding(AudioClip clip, bool zThreaded)
  {
    float[] samples;
    byte[] pcmBytes;

    int sampleNum = GetClipSamples(clip, out samples, out pcmBytes);

    StartEncoding(samples, sampleNum, pcmBytes, false);
  }

  protected void StartEncoding(float[] samples, int sampleNum, byte[] pcmBytes, bool zThreaded)
  {
    isEncoding = true;

    if (normaliseSamples)
    {
      AudioUtil.NormaliseAdaptive(ref samples);
    }

    AudioUtil.FloatToLittleEndianBytes(samples, sampleNum, pcmBytes);

    codecDone = false;

    if (!IsAvailable) { return; }

    if (zThreaded)
    {
      speexCodec.StartCodecThreaded(pcmBytes, pcmBytes.Length, true);
    }
    else
    {
      speexCodec.StartCodecNow(pcmBytes, pcmBytes.Length, true);
    }
  }

  IEnumerator CoroutineEncode(AudioClip clip)
  {
    StartEncoding(clip, true);

    // Yields one frame at a time until the codec's finished event sets codecDone.
    while (!codecDone)
    {
      yield return null;
    }

    FinishEncoding();
  }

  IEnumerator CoroutineEncode(float[] samples, int sampleNum, byte[] pcmBytes)
  {
    StartEncoding(samples, sampleNum, pcmBytes, true);

    while (!codecDone)
    {
      yield return null;
    }

    FinishEncoding();
  }

  protected void FinishEncoding()
  {
    // Copying gives encodedBytes its own array, apart from the codec's Bytes.
    encodedBytes = new byte[speexCodec.Bytes.Length];
    System.Array.Copy(speexCodec.Bytes, encodedBytes, encodedBytes.Length);

    isEncoding = false;


    FinishedEncodingCallback();
  }


  int GetClipSamples(AudioClip clip, out float[] samplesArray, out byte[] bytesArray)
  {
    // Reads only recordingLength seconds of the clip. For 2.5 s at 44100 Hz this gives 110250
    // samples and a 220500-byte PCM buffer.
    var clippedRecordingLength = Mathf.CeilToInt(recordingLength * clip.frequency);

    bytesArray = new byte[clippedRecordingLength * 2];
    samplesArray = new float[clippedRecordingLength];
    clip.GetData(samplesArray, 0);

    return clippedRecordingLength;
  }


  protected override void OnCodecFinishedEncoding()
  {
    codecDone = true;
  }

  protected override void OnCodecFinishedDecoding()
  {
  }


  public override void Destroy()
  {
  }
}
