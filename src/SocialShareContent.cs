/*
 * Share payload types. The abstract base exposes a Type tag that consumers switch on before
 * downcasting, and the UGC creation variant carries image bytes and caption text, which its
 * getters return as stored.
 */
using UnityEngine;

public abstract class SocialShareContent
{
    public abstract eSocialShareContentType Type { get; }
}


public class UgcCreationSocialShareContent : SocialShareContent
{
    private byte[] image;
    private string captionText;

    public UgcCreationSocialShareContent(byte[] zImage, string zCaptionText)
    {
        image = zImage;
        captionText = zCaptionText;
    }

    public override eSocialShareContentType Type
    {
        get
        {
            // SocialShareWorker relies on this tag to cast the content to
            // UgcCreationSocialShareContent.
            return eSocialShareContentType.UGC_CREATION;
        }
    }

    public byte[] Image { get { return image; } }
    public string CaptionText { get { return captionText; } }
}
