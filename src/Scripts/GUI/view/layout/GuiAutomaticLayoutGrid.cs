/*
 * Wraps the list layout into groups of numPerGroup children. When a child closes a group, the next
 * one goes back to the starting position on the main axis. It is then moved across by the previous
 * child's cross-axis size plus spaceBetweenGridGroups, in groupLayoutDirection. Otherwise the base
 * list spacing applies, and placement still runs in the base PositionChildren.
 */
using UnityEngine;

public abstract class GuiAutomaticLayoutGrid : GuiAutomaticLayoutList
{
    [SerializeField] private float spaceBetweenGridGroups = 0f;

    [SerializeField] private eDirection groupLayoutDirection = eDirection.POSITIVE;

    protected int numPerGroup = 1;


    public void SetNumItemsPerGroup(int zNumPerGroup)
    {
        // Flags dirty only on a real change. A value of 0 makes the modulo in
        // CalculatePositionOfNextChild throw DivideByZeroException on the next layout.
        if (numPerGroup != zNumPerGroup)
        {
            FlagAsDirtySinceLastLayout();
        }

        numPerGroup = zNumPerGroup;
    }


    protected override Vector3 CalculatePositionOfNextChild(Vector3 zPositionOfFarEdgeOfPreviousChild,
        Vector2 zPreviousChildSize, int zNextChildIndex)
    {
        // zNextChildIndex counts the included children already placed, starting at 1, so with
        // numPerGroup 3 the fourth and seventh children start new groups.
        int indexInGroup = zNextChildIndex % numPerGroup;
        bool isPositionedOnEdgeOfCurrentGroup = (indexInGroup == 0);

        Vector3 position;
        if (isPositionedOnEdgeOfCurrentGroup)
        {
            position = CalculateNearEdgeOfFirstInNextGroup(zPositionOfFarEdgeOfPreviousChild, zPreviousChildSize);
        }
        else
        {
            position = base.CalculatePositionOfNextChild(zPositionOfFarEdgeOfPreviousChild, zPreviousChildSize, zNextChildIndex);
        }

        return position;
    }

    
    protected override Vector3 GetStartingPosition()
    {
        switch (layoutType)
        {
            case eType.HORIZONTAL:
            default:
                // Unlike the base list, the cross-axis start follows groupLayoutDirection for both
                // layout types.
                return new Vector3((layoutDirection == eDirection.POSITIVE) ? leftSideSpace : -rightSideSpace,
                    (groupLayoutDirection == eDirection.POSITIVE) ? bottomBufferSpace : -topBufferSpace);
            case eType.VERTICAL:
                return new Vector3((groupLayoutDirection == eDirection.POSITIVE) ? leftSideSpace : -rightSideSpace,
                    (layoutDirection == eDirection.POSITIVE) ? bottomBufferSpace : -topBufferSpace);
        }
    }


    private Vector3 CalculateNearEdgeOfFirstInNextGroup(Vector3 zPositionOfFarEdgeOfChild, Vector2 zPreviousChildSize)
    {
        if (layoutType == eType.HORIZONTAL)
        {
            // Horizontal groups are rows, so the step is the previous child's height; vertical
            // groups are columns, stepped by width.
            return CalculateNearEdgeOfFirstInNextHorizontalGroup(zPositionOfFarEdgeOfChild, zPreviousChildSize.y);
        }
        if (layoutType == eType.VERTICAL)
        {
            return CalculateNearEdgeOfFirstInNextVerticalGroup(zPositionOfFarEdgeOfChild, zPreviousChildSize.x);
        }
        return zPositionOfFarEdgeOfChild;
    }


    private Vector3 CalculateNearEdgeOfFirstInNextHorizontalGroup(Vector3 zPositionOfFarEdgeOfChild,
        float zPreviousChildHeight)
    {
        int groupLayoutSign = GetSignForDirection(groupLayoutDirection);
        float horizontalExtensionToNextGroup = (spaceBetweenGridGroups + zPreviousChildHeight) * groupLayoutSign;

        Vector3 startingPosition = GetStartingPosition();
        // The far edge's y is still the row's y, since a horizontal extension is along x only. For
        // example, height 40, spacing 10 and a NEGATIVE group direction move the next row from y 0
        // to y -50, with x reset to the start.
        Vector3 positionOfNextElementInNextGroup = new Vector3(
            startingPosition.x,
            zPositionOfFarEdgeOfChild.y + horizontalExtensionToNextGroup);

        return positionOfNextElementInNextGroup;
    }


    private Vector3 CalculateNearEdgeOfFirstInNextVerticalGroup(Vector3 zPositionOfFarEdgeOfChild,
        float zPreviousChildWidth)
    {
        int groupLayoutSign = GetSignForDirection(groupLayoutDirection);
        float verticalExtensionToNextGroup = (spaceBetweenGridGroups + zPreviousChildWidth) * groupLayoutSign;

        Vector3 startingPosition = GetStartingPosition();
        Vector3 positionOfNextElementInNextGroup = new Vector3(
            zPositionOfFarEdgeOfChild.x + verticalExtensionToNextGroup,
            startingPosition.y);

        return positionOfNextElementInNextGroup;
    }
}
