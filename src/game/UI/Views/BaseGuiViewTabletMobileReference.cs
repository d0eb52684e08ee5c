/*
 * Serializable pairs of values, one for mobile and one for tablet, resolved by the current device
 * type. The generic class holds both values. The small non-generic subclasses give the inspector
 * concrete types to serialize, and the empty base lets code refer to any pair without a type
 * argument.
 */
using System;
using GarvelinNgui.Extension;
using UnityEngine;

[Serializable]
public abstract class BaseGuiViewTabletMobileReference
{}

[Serializable]
public class GameObjectTabMo : GuiViewTabletMobileReference<GameObject>
{}

[Serializable]
public class IntTabMo : GuiViewTabletMobileReference<int>
{}

[Serializable]
public class UILabelTabMo : GuiViewTabletMobileReference<UILabel>
{}

[Serializable]
public class UISpriteTabMo : GuiViewTabletMobileReference<UISprite>
{}

[Serializable]
public class UITextureTabMo : GuiViewTabletMobileReference<UITexture>
{}

[Serializable]
public class UIWidgetTabMo : GuiViewTabletMobileReference<UIWidget>
{}

[Serializable]
public abstract class GuiViewTabletMobileReference<T> : BaseGuiViewTabletMobileReference
{
	[SerializeField]
	private T mobile;
	[SerializeField]
	private T tablet;
	
	public T Value
	{
		get
		{
			// Read on every access, so the choice follows DeviceInformation.DeviceType at that
			// moment.
			var type = DeviceInformation.DeviceType;
			switch (type)
			{
				case eDeviceType.MOBILE:
					return mobile;
				case eDeviceType.TABLET:
					return tablet;
				default:
					// Any other device type is logged and yields default(T), which is null for the
					// component and GameObject pairs and 0 for IntTabMo.
					type.LogUnhandledError();
					return default(T);
			}
		}
	}
}
