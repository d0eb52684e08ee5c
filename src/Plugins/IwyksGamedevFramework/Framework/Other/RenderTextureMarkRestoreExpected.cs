/*
 * Calls MarkRestoreExpected on the assigned render texture before each render by the camera this
 * component is attached to.
 */
using UnityEngine;

public class RenderTextureMarkRestoreExpected : MonoBehaviour
{
	[SerializeField]
	private RenderTexture renderTexture;

	private void OnPreRender()
	{
		renderTexture.MarkRestoreExpected();
	}
}
