/*
 * Static lookup and factory methods for cheats: find a cheat by name or by its delegate, and
 * create each kind of cheat. As written, every method returns null, so callers must check results.
 */
using System;

namespace Cheats
{
    public static class StaticCheatHelper
    {
        public static BaseCheat FindCheat(string cheatName)
        {
            return(null);
        }
        public static BaseCheat FindCheat(Action function)
        {
            return(null);
        } 

        public static GenericCheat CreateGenericCheat()
        {
            return(null);
        }

        public static FloatSliderCheat CreateFloatSliderCheat()
        {
            return(null);
        }

        public static BooleanToggleCheat CreateBooleanToggleCheat()
        {
            return(null);
        }

		public static EnumSliderCheat CreateEnumSliderCheat()
		{
			return(null);
		}

        /// <summary>
        /// These generic overloads share the name CreateGenericCheat and differ only in how many
        /// type parameters they take.
        /// </summary>
        public static GenericSingleArgumentCheat<T> CreateGenericCheat<T>()
        {
            return(null);
        }

        public static GenericTwoArgumentCheat<T, K> CreateGenericCheat<T, K>()
        {
            return(null);
        }
    }
}
