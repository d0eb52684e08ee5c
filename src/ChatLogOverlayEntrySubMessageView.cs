/*
 * Lays out one chat log entry: a name line built from two coloured parts, a message label and one
 * of two background bubbles. SetMessage sets the text and switches to the name-showing mode;
 * SetMode toggles the name label and bubbles, moves both labels to their configured y positions
 * and resizes the container to Height. RefreshView resizes only when the measured height differs
 * from the container's and returns true when it did.
 */
using UnityEngine;

public class ChatLogOverlayEntrySubMessageView : MonoBehaviour
{
	private const string HYPHEN = " - ";

	public enum eMode
	{
		NONE = 0,
		SHOW_NAME,
		NO_NAME
	}

	private eMode							mode;

	[SerializeField]
	private UIWidget						backgroundBubble;
	
	[SerializeField]
	private UIWidget						backgroundBubbleWithTriangle;

	[SerializeField]
	private UILabel							messageLabel;
	
	[SerializeField]
	private int								namePos;
	
	[SerializeField]
	private int								messagePosWithName;
	
	[SerializeField]
	private int								messagePosWithNoName;
	
	[SerializeField]
	private int								bottomPadding;

	[SerializeField]
	private UILabel							nameLabel;

	[SerializeField]
	private UIWidget						containerWidget;

	[SerializeField]
	private UIWidget						spacerWidget;

	[SerializeField]
	private Color							nameColour;

	[SerializeField]
	private Color							psnNameColour;

	[SerializeField]
	private int								messageLabelRelativeWidth;

	public void	SetupNameEtc(string zPlayerName, string zPsnName)
	{
		string str = string.Empty;
		// Each part gets a colour tag before it, giving text of the form [RRGGBBAA]name[RRGGBBAA]
		// - psnName, so the hyphen takes the second colour.
		str += TagFromColour(this.nameColour);
		str += zPlayerName;
		str += TagFromColour(this.psnNameColour);
		str += HYPHEN;
		str += zPsnName;

		this.nameLabel.text = str;
	}

	public int Height
	{
		get
		{
			// Label height plus bottom padding plus how far the label sits below the origin; e.g.
			// height 40, padding 6 and label y -20 give 66.
			return this.messageLabel.height + this.bottomPadding + -(Mathf.RoundToInt(this.messageLabel.transform.localPosition.y));
		}
	}

	public void	SetMessage(string zMessage)
	{
		this.messageLabel.text = zMessage;
		// ProcessText runs so the label's height matches the new text before SetMode reads Height.
		this.messageLabel.ProcessText();
		this.SetMode(eMode.SHOW_NAME);
	}

	public bool RefreshView()
	{
		if(this.Height != this.containerWidget.height)
		{
			this.ResizeContainerWidget();
			return true;
		}
		else
		{
			return false;
		}	
	}

	public void	SetMode(eMode zMode)
	{
		this.mode	= zMode;

		// NONE matches neither case, so visibility is left unchanged while positions and size
		// still update.
		switch(zMode)
		{
			case eMode.NO_NAME:
				this.nameLabel.gameObject.EnsureActive(false);
				this.backgroundBubble.gameObject.EnsureActive(true);
				this.backgroundBubbleWithTriangle.gameObject.EnsureActive(false);
			break;

			case eMode.SHOW_NAME:
				this.nameLabel.gameObject.EnsureActive(true);
				this.backgroundBubble.gameObject.EnsureActive(false);
				this.backgroundBubbleWithTriangle.gameObject.EnsureActive(true);
			break;
		}

		this.RepositionMessageLabel();
		this.ResizeContainerWidget();
	}

	private void	RepositionMessageLabel()
	{
		Vector3	namePosition = this.nameLabel.transform.localPosition;
		// The name label's y is set in every mode, even when the label is hidden.
		namePosition.y = this.namePos;
		this.nameLabel.transform.localPosition	= namePosition;

		Vector3	messagePosition = this.messageLabel.transform.localPosition;

		switch(this.mode)
		{
			case eMode.NO_NAME:
				messagePosition.y = this.messagePosWithNoName;
			break;
			
			case eMode.SHOW_NAME:
				messagePosition.y = this.messagePosWithName;
			break;
		}

		this.messageLabel.transform.localPosition	= messagePosition;
	}

	private void	ResizeContainerWidget()
	{
		this.containerWidget.height	= this.Height;
	}

	private string	TagFromColour(Color zColour)
	{
		// Each channel from 0 to 1 is scaled to 0 to 255 and written as two hex digits; e.g. red
		// 1, green 0.2, blue 0, alpha 1 give [FF3300FF].
		string	rStr = ColourSpace(zColour.r).ToString("X2");
		string	gStr = ColourSpace(zColour.g).ToString("X2");
		string	bStr = ColourSpace(zColour.b).ToString("X2");
		string	aStr = ColourSpace(zColour.a).ToString("X2");
		
		string colourStr = "[" + rStr + gStr + bStr + aStr + "]";
		return colourStr;
	}

	private int	ColourSpace(float zFloat)
	{
		return Mathf.RoundToInt(zFloat * 255f);
	}
}
