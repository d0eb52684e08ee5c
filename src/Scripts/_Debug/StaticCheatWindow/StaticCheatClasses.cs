/*
 * Declares the cheat and category types in the Cheats namespace, none of which has members. It
 * also declares a static category helper whose methods leave their arguments as they are and
 * either do nothing or return null.
 */
using System.Collections.Generic;

namespace Cheats
{
    public static class StaticCheatCategoryHelper
    {
        public static void ParseCategories(ref string fullCheatName, ref Queue<string> categoriesList)
        {
        }

        public static void AddCheatToCategory(BaseCheat cheat)
        {
        }

        /// <summary>
        /// CreateCategory, GetRootCategory and FindCategory each return null, so callers must
        /// null-check what they get back.
        /// </summary>
        public static CheatCategory CreateCategory(Queue<string> zPath)
        {
            return(null);
        }

        public static CheatCategory GetRootCategory()
        {
            return(null);
        }

        public static CheatCategory FindCategory(Queue<string> zPath)
        {
            return(null);
        }
    }

    public class BaseCheat
    {
    }

    public class GenericCheat
    {
    }

    public class FloatSliderCheat
    {
    }

    public class BooleanToggleCheat
    {
    }


    public class EnumSliderCheat
    {
    }

    public class GenericSingleArgumentCheat<T>
    {
    }

    public class GenericTwoArgumentCheat<T, K>
    {
    }

    public class CheatCategory
    {
    }
}

public class StaticCheatClasses
{
}
