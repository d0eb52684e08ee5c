/*
 * Shows the newest chat message compactly, as a name with a trailing colon, text cut to a
 * configured length, and a portrait. RefreshView shows or hides only the two labels; the portrait
 * image is left as it is.
 */
using UnityEngine;

public class ChatLogOverlayMinimalRecentMessageView : MonoBehaviour
{
    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UITexture imageTexture;

    [SerializeField]
    private UILabel messageLabel;

    [SerializeField]
    private int messageLengthLimit;

    private void Awake()
    {
        nameLabel.text = string.Empty;
        messageLabel.text = string.Empty;
    }

    public void RefreshView(bool zShowFull)
    {
        if (zShowFull)
        {
            nameLabel.gameObject.EnsureActive(true);
            messageLabel.gameObject.EnsureActive(true);
        }
        else
        {
            nameLabel.gameObject.EnsureActive(false);
            messageLabel.gameObject.EnsureActive(false);
        }
    }

    public void UpdateMessage(string zName, string zMessage, Texture2D zTexture)
    {
        string message = zMessage;
        string nameWithColon = zName;

        // For example, with a limit of 10, a 14-character message becomes its first 10 characters
        // followed by "...", 13 characters in all.
        if (message.Length > messageLengthLimit)
        {
            message = message.Substring(0, messageLengthLimit) + "...";
        }

        nameLabel.text = nameWithColon + ":";
        messageLabel.text = message;
        imageTexture.mainTexture = zTexture;
    }
}
