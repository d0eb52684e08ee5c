/*
 * Holds the UV coordinates for the four corners of a quad, starting at the unit square, and
 * reorders them in place by quarter-turn rotation or by mirroring across either axis.
 */
using UnityEngine;

public class QuadUV
{
	public Vector2 BottomLeft = new Vector2(0f, 0f);
	public Vector2 BottomRight = new Vector2(1f, 0f);
	public Vector2 TopLeft = new Vector2(0f, 1f);
	public Vector2 TopRight = new Vector2(1f, 1f);

	public void RotateClockwise(int zQuarterTurns)
	{
		// Normalises any count into 0 to 3, so -1 becomes 3 and 5 becomes 1.
		int turns = ((zQuarterTurns % 4) + 4) % 4;
		for (int i = 0; i < turns; i++)
		{
			Vector2 topLeft = TopLeft;
			TopLeft = BottomLeft;
			BottomLeft = BottomRight;
			BottomRight = TopRight;
			TopRight = topLeft;
		}
	}

	public void FlipHorizontally()
	{
		Vector2 topLeft = TopLeft;
		TopLeft = TopRight;
		TopRight = topLeft;
		Vector2 bottomLeft = BottomLeft;
		BottomLeft = BottomRight;
		BottomRight = bottomLeft;
	}

	public void FlipVertically()
	{
		Vector2 topLeft = TopLeft;
		TopLeft = BottomLeft;
		BottomLeft = topLeft;
		Vector2 topRight = TopRight;
		TopRight = BottomRight;
		BottomRight = topRight;
	}
}
