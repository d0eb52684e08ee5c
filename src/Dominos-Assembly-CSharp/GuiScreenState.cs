/*
 * Base for all screen states; it stores and serializes the screen type that each subclass
 * constructor fixes.
 */
using System;
using Newtonsoft.Json;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public abstract class GuiScreenState : SaveableState
{
	protected GuiScreenState(eGuiScreenType zScreenType)
	{
		this.screenType = zScreenType;
	}

	[JsonProperty]
	private eGuiScreenType screenType;

	public eGuiScreenType ScreenType
	{
		get
		{
			return this.screenType;
		}
	}

	/// <summary>
	/// Copies the type into zState, reaching its private field because both objects are
	/// GuiScreenState; virtual so subclasses can extend the copy.
	/// </summary>
	protected virtual void Clone(GuiScreenState zState)
	{
		zState.screenType = this.screenType;
	}
}
