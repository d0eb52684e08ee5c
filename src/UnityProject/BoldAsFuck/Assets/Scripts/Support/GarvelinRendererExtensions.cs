using UnityEngine;

public static class GarvelinRendererExtensions
{
    public static void SetSharedMaterial(this Renderer thisRenderer, int index, Material material)
    {
        // Unity returns a copy, so edits to this array only take effect through the assignment at
        // the end.
        Material[] materials = thisRenderer.sharedMaterials;

        if (materials.Length <= index)
        {
            // Growing pads the new slots with null; e.g. two materials and index 3 give four
            // slots, with slot 2 null.
            materials = new Material[index + 1];
            thisRenderer.sharedMaterials.CopyTo(materials, 0);
        }

        if (materials[index] != material) // Don't update materials array if not necessary
        {
            materials[index] = material;
        }

        thisRenderer.sharedMaterials = materials; // NOTE: We need to do this every time, according to the docs as it affects behind-the-scenes machinery that MIGHT be active, even in Editor
    }
}
