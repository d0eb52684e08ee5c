/*
 * Switches on a share of the target objects to show a fill. RADIAL_360 goes through the list in
 * order, HORIZONTAL grows both ways from a point a quarter back from the end, and VERTICAL grows
 * in from both ends. Refreshes only ever switch objects on, so a fill never shrinks until
 * Initialise switches them all off again. With NONE, the switch does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectFillView : MonoBehaviour
{
    [SerializeField]
    private eFillType fillType = eFillType.NONE;

    [SerializeField]
    private List<GameObject> targets = null;

    public void Initialise()
    {
        foreach(GameObject go in targets)
        {
            go.EnsureActive(false);
        }
    }

    /// <summary>
    /// Integer division happens before the conversion to float, so 10 targets give 2, not 2.5.
    /// </summary>
    private float Quarter
    { get { return targets.Count / 4; } } 
    
    public void RefreshFill(float zProp)
    {
        // zProp should be between 0 and 1, or the index runs past the list. Example: 0.5 with 12
        // targets rounds to 6, so half is 3.
        float maxIndex = zProp * targets.Count;
        int roundedIndex = Mathf.RoundToInt(maxIndex);

        int halfMaxIndex = roundedIndex / 2;

        switch(fillType)
        {
            case eFillType.RADIAL_360:
                {
                    FillRadial360(roundedIndex);
                    break;
                }
            case eFillType.HORIZONTAL:
                {
                    FillHorizontal(halfMaxIndex);
                    break;
                }
            case eFillType.VERTICAL:
                {                                        
                    FillVertical(halfMaxIndex);
                    break;
                }
        }
    }

    private void FillRadial360(int zMaxIndex)
    {
        for(int i=0; i<zMaxIndex; i++)
        {
            targets[i].EnsureActive(true);
        }
    }

    private void FillHorizontal(int zHalfMaxIndex)
    {
        // Example with 12 targets: Quarter is 3, so top is 9. With half 3, the first loop fills 9,
        // 10 and 11, and the second fills 6, 7 and 8.
        int top = Mathf.RoundToInt(targets.Count - Quarter); //the first quarter of the index, or top mid point in this case

        for (int i=0; i<zHalfMaxIndex; i++)
        {
            int index = top + i;

            if(index > targets.Count - 1)
            {
                // Wrapped, top + i - Count equals i - Quarter; for example, 12 targets and i=3
                // give index 0.
                index = i - (int)Quarter; //count back around
            }

            targets[index].EnsureActive(true);
        }
        
        for(int i=zHalfMaxIndex; i>0; i--)
        {
            int index = top - i;

            if(index < 0)
            {
                index = targets.Count - index; //count back around
            }

            targets[index].EnsureActive(true);
        }
    }

    /// <summary>
    /// Example with 12 targets and half 3: it fills indices 0 to 2, then 9 to 11.
    /// </summary>
    private void FillVertical (int zHalfMaxIndex)
    {
        for (int i=0; i<zHalfMaxIndex; i++)
        {
            targets[i].EnsureActive(true);
        }

        for(int i=zHalfMaxIndex; i>0; i--)
        {
            int index = targets.Count - i; //count back around

            targets[index].EnsureActive(true);
        }
    }
}
