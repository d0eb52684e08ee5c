/*
 * A debug harness for font rendering, driven by cheats registered in Awake. Each SizeUp raises the
 * latest label's font size by one, either in place or on a new clone stacked above it. ResetSize
 * restores only the latest label, and On and Off toggle this object along with any
 * RobFontTestDrawing on it. Update shows the size of the displayed texture.
 */
using UnityEngine;

public class RobFontTest : MonoBehaviour
{
	private void Awake()
	{
		StaticCheatObject.RegisterForCheat("RobFontTest/SizeUp", delegate()
		{
			this.CreateNewLabel();
		}, KeyCode.None);
		StaticCheatObject.RegisterForCheat("RobFontTest/ResetSize", delegate()
		{
			this.ResetSize();
		}, KeyCode.None);
		StaticCheatObject.RegisterForCheat("RobFontTest/ToggleComparison", delegate()
		{
			this.ToggleComparisonVisibility();
		}, KeyCode.None);
		StaticCheatObject.RegisterForCheat("RobFontTest/On", delegate()
		{
			this.On();
		}, KeyCode.None);
		StaticCheatObject.RegisterForCheat("RobFontTest/Off", delegate()
		{
			this.Off();
		}, KeyCode.None);
		// Saved before any SizeUp can run, so that ResetSize returns to the starting size.
		this.originalFontSize = this.originalLabel.fontSize;
		this.drawing = base.GetComponent<RobFontTestDrawing>();
		Font.textureRebuilt += this.OnFontChanged;
	}

	private void Off()
	{
		base.gameObject.SetActive(false);
		if (this.drawing != null)
		{
			this.drawing.Off();
		}
	}

	private void On()
	{
		base.gameObject.SetActive(true);
		if (this.drawing != null)
		{
			this.drawing.On();
		}
	}

	private void CreateNewLabel()
	{
		// Grows from the latest label, or from the original on the first call. Example: an
		// original size of 20 gives 21, then 22.
		UILabel uilabel = (!(this.previousLabel == null)) ? this.previousLabel : this.originalLabel;
		UILabel uilabel2;
		if (this.duplicate)
		{
			uilabel2 = this.originalLabel.gameObject.InstantiateClone<UILabel>(this.labelCont.gameObject);
			// Places the clone one label height above the previous one, then shifts the container
			// by the opposite offset so the newest clone sits at the container's origin.
			uilabel2.transform.localPosition = uilabel.transform.localPosition + new Vector3(0f, (float)uilabel.height, 0f);
			this.labelCont.localPosition = -uilabel2.transform.localPosition;
		}
		else
		{
			uilabel2 = this.originalLabel;
		}
		uilabel2.fontSize = uilabel.fontSize + 1;
		uilabel2.text = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789[];'#,./{}:@~<>?`¬-_=+!£$%^&*()";
		this.nextDuplicateNumber++;
		this.previousLabel = uilabel2;
	}

	private void ResetSize()
	{
		if (this.previousLabel != null)
		{
			this.previousLabel.fontSize = this.originalFontSize;
		}
	}

	private void ToggleComparisonVisibility()
	{
		this.comparisonLabel.gameObject.SetActive(!this.comparisonLabel.gameObject.activeSelf);
	}

	private void Update()
	{
		// Skips the readout until the texture widget has a material.
		if (this.fontTextureDisplay.material == null)
		{
			return;
		}
		Texture mainTexture = this.fontTextureDisplay.material.mainTexture;
		this.texDeetsLabel.text = mainTexture.width + " x " + mainTexture.height;
	}

	private void OnFontChanged(Font zFont)
	{
	}

	[SerializeField]
	private UILabel comparisonLabel;

	[SerializeField]
	private bool duplicate;

	[SerializeField]
	private UILabel texDeetsLabel;

	[SerializeField]
	private UITexture fontTextureDisplay;

	[SerializeField]
	private Transform labelCont;

	[SerializeField]
	private UILabel originalLabel;

	private UILabel previousLabel;

	private RobFontTestDrawing drawing;

	private int nextDuplicateNumber = 1;

	private int originalFontSize = 10;
}
