/*
 * Appends vertex, UV and colour data for rounded-corner sprite geometry to BetterList buffers.
 * FillCornerSegment builds a quarter-circle fan of kite-shaped quads inside one rect,
 * FillRectSegment adds one plain quad, and DetermineCorner maps the outer cells of a
 * three-by-three grid to the corner to draw. Each quad adds four entries to each of the three
 * lists, so the lists stay index-aligned.
 */
using UnityEngine;

public enum eRoundedCorner
{
	BOTTOM_LEFT,
	TOP_LEFT,
	TOP_RIGHT,
	BOTTOM_RIGHT
}

public static class RoundedSpriteFillHelper
{
	/// <summary>
	/// These scratch buffers are shared by all calls, and every quad overwrites them before their
	/// values are copied into the lists.
	/// </summary>
	private static Vector2[] mTempPos = new Vector2[4];
	private static Vector2[] mTempUVs = new Vector2[4];

	public static void FillCornerSegment(eRoundedCorner zCorner, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Vector4 v, Vector4 u, Color32 c, int zNumQuads)
	{
		// v holds the rect as (x0, y0, x1, y1), and the arc radius is its width. The fan pivots on
		// the rect corner opposite the rounded one. With zNumQuads 3, each quad spans 30 degrees:
		// quad 0 covers 0 to 30 with its middle arc point at 15.
		float outerRadius = v.z - v.x;
		float angularSegment = (Mathf.PI / 2) / zNumQuads;

		for (int i = 0; i < zNumQuads; i++)
		{
			float a1 = i * angularSegment;
			float a2 = (i + 1) * angularSegment;
			float aOuter = Mathf.Lerp(a1, a2, 0.5f);

			// Each case mirrors its neighbour in x or y. A mirror flips the turning direction, so
			// adjacent cases list the arc points in reverse order to keep every quad wound the
			// same way.
			switch (zCorner)
			{
				// Out-of-range enum values fall through to the bottom-left layout.
				default:
				case eRoundedCorner.BOTTOM_LEFT:
					mTempPos[0] = new Vector3(v.z, v.w);
					mTempPos[1] = new Vector3(v.z - (outerRadius * Mathf.Cos(a2)), v.w - (outerRadius * Mathf.Sin(a2)));
					mTempPos[2] = new Vector3(v.z - (outerRadius * Mathf.Cos(aOuter)), v.w - (outerRadius * Mathf.Sin(aOuter)));
					mTempPos[3] = new Vector3(v.z - (outerRadius * Mathf.Cos(a1)), v.w - (outerRadius * Mathf.Sin(a1)));
					break;

				case eRoundedCorner.TOP_LEFT:
					mTempPos[0] = new Vector3(v.z, v.y);
					mTempPos[1] = new Vector3(v.z - (outerRadius * Mathf.Cos(a1)), v.y + (outerRadius * Mathf.Sin(a1)));
					mTempPos[2] = new Vector3(v.z - (outerRadius * Mathf.Cos(aOuter)), v.y + (outerRadius * Mathf.Sin(aOuter)));
					mTempPos[3] = new Vector3(v.z - (outerRadius * Mathf.Cos(a2)), v.y + (outerRadius * Mathf.Sin(a2)));
					break;

				case eRoundedCorner.TOP_RIGHT:
					mTempPos[0] = new Vector3(v.x, v.y);
					mTempPos[1] = new Vector3(v.x + (outerRadius * Mathf.Cos(a2)), v.y + (outerRadius * Mathf.Sin(a2)));
					mTempPos[2] = new Vector3(v.x + (outerRadius * Mathf.Cos(aOuter)), v.y + (outerRadius * Mathf.Sin(aOuter)));
					mTempPos[3] = new Vector3(v.x + (outerRadius * Mathf.Cos(a1)), v.y + (outerRadius * Mathf.Sin(a1)));
					break;

				case eRoundedCorner.BOTTOM_RIGHT:
					mTempPos[0] = new Vector3(v.x, v.w);
					mTempPos[1] = new Vector3(v.x + (outerRadius * Mathf.Cos(a1)), v.w - (outerRadius * Mathf.Sin(a1)));
					mTempPos[2] = new Vector3(v.x + (outerRadius * Mathf.Cos(aOuter)), v.w - (outerRadius * Mathf.Sin(aOuter)));
					mTempPos[3] = new Vector3(v.x + (outerRadius * Mathf.Cos(a2)), v.w - (outerRadius * Mathf.Sin(a2)));
					break;
			}

			// Each UV maps the position's place within v onto u. Mathf.InverseLerp clamps to 0..1,
			// so points beyond the rect take the edge UV.
			mTempUVs[0].x = Mathf.Lerp(u.x, u.z, Mathf.InverseLerp(v.x, v.z, mTempPos[0].x));
			mTempUVs[0].y = Mathf.Lerp(u.y, u.w, Mathf.InverseLerp(v.y, v.w, mTempPos[0].y));

			mTempUVs[1].x = Mathf.Lerp(u.x, u.z, Mathf.InverseLerp(v.x, v.z, mTempPos[1].x));
			mTempUVs[1].y = Mathf.Lerp(u.y, u.w, Mathf.InverseLerp(v.y, v.w, mTempPos[1].y));

			mTempUVs[2].x = Mathf.Lerp(u.x, u.z, Mathf.InverseLerp(v.x, v.z, mTempPos[2].x));
			mTempUVs[2].y = Mathf.Lerp(u.y, u.w, Mathf.InverseLerp(v.y, v.w, mTempPos[2].y));

			mTempUVs[3].x = Mathf.Lerp(u.x, u.z, Mathf.InverseLerp(v.x, v.z, mTempPos[3].x));
			mTempUVs[3].y = Mathf.Lerp(u.y, u.w, Mathf.InverseLerp(v.y, v.w, mTempPos[3].y));

			for (int j = 0; j < 4; j++)
			{
				verts.Add(mTempPos[j]);
				uvs.Add(mTempUVs[j]);
				cols.Add(c);
			}
		}
	}

	public static void FillRectSegment(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Vector4 v, Vector4 u, Color32 c)
	{
		// Vertices go (x0,y0), (x0,y1), (x1,y1), (x1,y0), with UVs in the same order.
		verts.Add(new Vector3(v.x, v.y));
		verts.Add(new Vector3(v.x, v.w));
		verts.Add(new Vector3(v.z, v.w));
		verts.Add(new Vector3(v.z, v.y));
		uvs.Add(new Vector2(u.x, u.y));
		uvs.Add(new Vector2(u.x, u.w));
		uvs.Add(new Vector2(u.z, u.w));
		uvs.Add(new Vector2(u.z, u.y));
		cols.Add(c);
		cols.Add(c);
		cols.Add(c);
		cols.Add(c);
	}

	/// <summary>
	/// Only pairs built from indices 0 and 2 are corners; for example, (2, 0) gives BOTTOM_RIGHT.
	/// Any other pair logs an error and returns BOTTOM_LEFT.
	/// </summary>
	public static eRoundedCorner DetermineCorner(int zXIndex, int zYIndex)
	{
		if (zXIndex == 0 && zYIndex == 0)
		{
			return eRoundedCorner.BOTTOM_LEFT;
		}
		else
		if (zXIndex == 0 && zYIndex == 2)
		{
			return eRoundedCorner.TOP_LEFT;
		}
		else
		if (zXIndex == 2 && zYIndex == 0)
		{
			return eRoundedCorner.BOTTOM_RIGHT;
		}
		else
		if (zXIndex == 2 && zYIndex == 2)
		{
			return eRoundedCorner.TOP_RIGHT;
		}
		else
		{
			Debug.LogError("Rounded corner requested with invalid indices (" + zXIndex + ", " + zYIndex + ")");
		}

		return eRoundedCorner.BOTTOM_LEFT;
	}
}
