using System.Collections.Generic;
using UnityEngine;

public class SlideToConfirmAnimatedTutorialView : SlideToConfirmTutorialView {
	#region Editor Variables
	[SerializeField]
	private List<Animation> anims;
	#endregion

	/// <summary>
	/// Returns false for an empty list.
	/// </summary>
	public bool IsPlayingAnyAnims() {
		foreach (Animation anim in anims) {
			if (anim.isPlaying) {
				return true;
			}
		}
		return false;
	}

	public bool IsPlayingThisAnim(string zClipName) {
		foreach (Animation anim in anims) {
			if (anim.IsPlaying(zClipName)) {
				return true;
			}
		}
		return false;
	}

	#region Public Methods
	public override void Activate() {
		base.Activate();

		// Rewinds each default clip to 0 and samples it, so the first frame shows at once rather
		// than on the next update. Each anim needs a clip, whose name indexes its state.
		foreach (Animation anim in anims) {
			anim.Play();
			anim [anim.clip.name].time = 0f;
			anim.Sample();
		}
	}

	// Used when the card flicks up but then falls back down in failure. 
	// Similar to deactivation, but doesn't deactivate and doesn't clear text.
	public override void Reset(){
		base.Reset();

		// Stop then Play restarts the clip. The time reset keeps it at zero.
		foreach (Animation anim in anims) {
			anim.Stop();
			anim.Play();
			anim [anim.clip.name].time = 0f;
		}
	}

	public override void Deactivate() {
		base.Deactivate();

		foreach (Animation anim in anims) {
			anim [anim.clip.name].time = 0f;
			anim.Stop();
		}
	}
	#endregion
}
