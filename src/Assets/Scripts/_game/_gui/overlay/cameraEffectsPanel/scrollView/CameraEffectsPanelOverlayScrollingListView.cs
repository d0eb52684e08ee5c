/// <summary>
/// Script to handle scrolling motion. Allows for interaction friction interface,
/// allowing other interactive children to ignore events in some circumstances
/// to prevent flooding of unintentionally triggered events.
/// </summary>
public class CameraEffectsPanelOverlayScrollingListView : GuiInteractiveElementViewContainer
{
	private const float MOMENTUM_LIMIT = 0.01f;

	[UnityEngine.SerializeField]
	private GuiScrollView scrollView;

	[UnityEngine.SerializeField]
	private CameraEffectsPanelOverlayButtonAreaViewTabMo buttonAreaView;

	/// <summary>
	/// If we are moving around the grid, child interaction is blocked with some exceptions.
	/// </summary>
	protected override bool IsChildInteractionBlocked(IGuiInteractiveElement zChild)
	{
		bool isMoving = this.IsScrollViewMoving();

		// While dragging or coasting, only drag-scroll elements get input, so a swipe over a
		// button scrolls instead of clicking.
		if(isMoving && (zChild is GuiDragScrollRemoteInteractiveElement) == false)
		{
			return true;
		}

		// Default behaviour.
		return base.IsChildInteractionBlocked(zChild);
	}

	public void SetPanelWidth(float zWidth)
	{
		var panel = this.scrollView.panel;
		// Keeps the clip centre and height and changes only the width.
		this.scrollView.panel.SetRect(panel.baseClipRegion.x, panel.baseClipRegion.y, zWidth, panel.height);
	}

	/// <summary>
	/// Notify subviews that they should prepare for the first refresh.
	/// </summary>
	public void BeforeFirstRefresh()
	{
		// Go to the current effect's button.
		this.ForceScrollToStartingPosition();
	}

	/// <summary>
	/// Adjust the position to focus on the current effect's button.
	/// </summary>
	private void ForceScrollToStartingPosition()
	{
		this.scrollView.DisableSpring();

		eCameraEffect currentEffect = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraEffect;
		// Assumes the current effect has a button, since GetButton returns null otherwise.
		var currentEffectButton = this.buttonAreaView.Value.GetButton(currentEffect);
		float effectOffset = currentEffectButton.transform.position.x;

		// The button's world x is negated to form the target. For example, x 2.5 gives -2.5.
		float adjustmentOffset = 0.0f - effectOffset;
		var desiredStartPosition = new UnityEngine.Vector3(adjustmentOffset, 0.0f, 0.0f);

		this.scrollView.MoveAbsolute(desiredStartPosition);

		// Applied after the move, so the final position stays within the scroll bounds.
		this.scrollView.RestrictWithinBounds(true);
	}

	/// <summary>
	/// Returns true if there is any current related movement.
	/// </summary>
	private bool IsScrollViewMoving()
	{
		// Compares squared lengths, so momentum of 0.01 or more counts as moving.
		bool hasMomentum = this.scrollView.currentMomentum.sqrMagnitude >= MOMENTUM_LIMIT * MOMENTUM_LIMIT;
		bool isDragging = this.scrollView.isDragging;

		return (isDragging || hasMomentum);
	}
}
