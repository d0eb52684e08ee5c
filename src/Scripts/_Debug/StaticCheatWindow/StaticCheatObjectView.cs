/*
 * Holds shared sizes used to lay out the cheat window; the view component and input class declare
 * no members.
 */
using Cheats;
using UnityEngine;
 
 
namespace Cheats
{
	public class StaticCheatObjectViewConstants
	{
		public static float cheatBoxHeight = 80f;
		public static float cheatBoxWidth = 250f;
		public static float sliderWidth = 600f;

        public const float CONTROL_BUTTON_PROP = 1.2f;
    }

	public class StaticCheatObjectView : MonoBehaviour
    {
    }

    public class StaticCheatObjectViewInput
    {
   
    }
}
