/*
 * Empty marker component; only UITextures that carry it get unloaded.
 */
using UnityEngine;

public class TestUnloadableTexture : MonoBehaviour
{

}
