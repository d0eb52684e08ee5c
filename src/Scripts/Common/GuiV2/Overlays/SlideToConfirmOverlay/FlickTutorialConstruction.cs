using UnityEngine;

/// <summary>
/// Construction object for building a flick tutorial on screens which
/// are shielded behind overlays. They must have an orthographic view to work.
/// </summary>
public class FlickTutorialConstruction {
	/// <summary>
	/// All three flags start off. Both builders turn all of them on, and Configure applies only the
	/// parts whose flag is set.
	/// </summary>
	public bool manipulatePos = false;
	public bool manipulateScale = false;
	public bool manipulateBG = false;
	public Vector2 pos = Vector2.one; // stored in NGUI widget pos space
	public int width = 0;
	public int height = 0;

	/// <summary>
	/// Neither builder sets this, so callers choose the background type. OVERLAY sends setup down
	/// the overlay path.
	/// </summary>
	public eFlickTutorialBackgroundType type;


	/// <summary>
	/// This is incredibly bad - there needs to be a way for overlays to be positioned inside
	/// some sort of container which holds and positions the GuiButton or other such widget. But it seems as though basically I can't do
	/// that without burning down a huge portion of the UI. So instead each object that we want to position
	/// has to sort of hack in such a way that it can then be positioned here. Frankly, since it ends up adding that extra level of param:
	/// what we should do is add an overlay wrapper, but that necessitates replacing the game object in each GuiController.Open method which takes an overlay, which is also no good.
	///
	/// Inputbase should contain some kind of 'Tut overlay hook' where the position is stored, however because of the convoluted
	/// chain of where the InputBase exists, we have to do this on ControlsOverlayView, because this class is instantiated and stored for the lifecycle of the overlay.
	/// </summary>
	public static FlickTutorialConstruction BuildFromWidgetInOtherCamera(UIWidget zWidget){
		//figure out which camera this widget is being rendered in, and apply our screen transform math there.
		UICamera widgetTheirCamera = UICamera.FindCameraForLayer(zWidget.gameObject.layer);
		// If no UICamera renders the widget's layer, the widget's own transform and size are used
		// instead.
		if(widgetTheirCamera != null){
			Camera cameraToUse = widgetTheirCamera.cachedCamera;
			Vector3[] objCorners =  zWidget.worldCorners;

			// In NGUI's worldCorners, index 0 is bottom left and index 2 is top right.
			Vector2 localBotLeft = cameraToUse.WorldToScreenPoint(objCorners[0]);
			Vector2 localTopRight = cameraToUse.WorldToScreenPoint(objCorners[2]);
			return BuildFromScreenCorners(localBotLeft, localTopRight);
		} else {
			return BuildFromTargetWidget(zWidget);
		}
	}

	/// <summary>
	/// Given two screen corners (bottom left, top right) builds and moves all other required components into place.
	/// This is a pretty shoddy function, but basically we need to translate the screen space worldspace rect
	/// into NGUI's internal coordinate space, 'absolute', 0 at real center, uses screen dimensions as widget height
	/// for purpose of scaling.
	/// </summary>
	public static FlickTutorialConstruction BuildFromScreenCorners(Vector2 zBottomLeft, Vector2 zTopRight){
		FlickTutorialConstruction con = new FlickTutorialConstruction();
		con.manipulateBG = true;
		con.manipulatePos = true;
		con.manipulateScale = true;

		// Screen points are mapped back through the main UI camera. Depth is zero, which leaves x
		// and y unchanged only for an orthographic camera.
		Vector3 bottomLeftWorld = UICamera.mainCamera.ScreenToWorldPoint(zBottomLeft);
		Vector3 topRightWorld = UICamera.mainCamera.ScreenToWorldPoint(zTopRight);

		Vector2 bottomLeftPoint = GetNGUIAbsolutePos(bottomLeftWorld); // no transform, ortho world camera
		Vector2 topRightPoint = GetNGUIAbsolutePos(topRightWorld);

		// Corners (-100, -50) and (300, 150) give pos (100, 50), width 400 and height 200.
		con.pos = (bottomLeftPoint + topRightPoint) * 0.5f;

		// Abs keeps the size positive if the corners arrive swapped.
		con.width = Mathf.RoundToInt(Mathf.Abs(topRightPoint.x - bottomLeftPoint.x));
		con.height = Mathf.RoundToInt(Mathf.Abs(topRightPoint.y - bottomLeftPoint.y));
		return con;
	}

	public static FlickTutorialConstruction BuildFromTargetWidget(UIWidget widget){
		FlickTutorialConstruction con = new FlickTutorialConstruction();
		con.manipulateBG = true;
		con.manipulatePos = true;
		con.manipulateScale = true;
		
		Vector2 basePos = GetNGUIAbsolutePos(widget.transform.position);
		con.pos = basePos;
		// Width and height are taken as the widget reports them, with no parent scale applied.
		con.width = widget.width;
		con.height = widget.height;
		return con;
	}

	/// <summary>
	/// Used for when positioning a widget into the overlay that needs to exist in the flick container's space.
	/// Takes the world position of the target widget and transforms it into the NGUI internal coordinate system,
	/// taking into account the parent camera. It does not take into account rotation, which does not 
	/// matter for NGUI, which operates entirely within the XY plane.
	/// </summary>
	/// <returns>The abs position in NGUI space.</returns>
	/// <param name="zWorldPosition">Z world position.</param>
	private static Vector2 GetNGUIAbsolutePos(Vector3 zWorldPosition){
		// Moves the point into the main UI camera's local space and drops z.
		Transform cameraTransform = UICamera.mainCamera.transform;
		Vector2 worldPos = cameraTransform.worldToLocalMatrix.MultiplyPoint3x4(zWorldPosition);
		return worldPos;
	}



}
