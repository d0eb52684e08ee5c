// Stand-in for the Unity engine (UnityEngine.Vector2/Vector3/Vector4/Quaternion/Matrix4x4): plain float vector maths.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Vector2 : IEquatable<Vector2>
    {
        public float x, y;
        public Vector2(float zX, float zY) { x = zX; y = zY; }
        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 one => new Vector2(1f, 1f);
        public float sqrMagnitude => x * x + y * y;
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static float Distance(Vector2 zA, Vector2 zB) => (zA - zB).magnitude;
        public static float Dot(Vector2 zA, Vector2 zB) => zA.x * zB.x + zA.y * zB.y;
        public static Vector2 Lerp(Vector2 zA, Vector2 zB, float zT) { zT = Mathf.Clamp01(zT); return new Vector2(zA.x + (zB.x - zA.x) * zT, zA.y + (zB.y - zA.y) * zT); }
        public static Vector2 Max(Vector2 zA, Vector2 zB) => new Vector2(MathF.Max(zA.x, zB.x), MathF.Max(zA.y, zB.y));
        public static Vector2 Min(Vector2 zA, Vector2 zB) => new Vector2(MathF.Min(zA.x, zB.x), MathF.Min(zA.y, zB.y));
        public static Vector2 operator +(Vector2 zA, Vector2 zB) => new Vector2(zA.x + zB.x, zA.y + zB.y);
        public static Vector2 operator -(Vector2 zA, Vector2 zB) => new Vector2(zA.x - zB.x, zA.y - zB.y);
        public static Vector2 operator -(Vector2 zA) => new Vector2(-zA.x, -zA.y);
        public static Vector2 operator *(Vector2 zA, float zD) => new Vector2(zA.x * zD, zA.y * zD);
        public static Vector2 operator *(float zD, Vector2 zA) => new Vector2(zA.x * zD, zA.y * zD);
        public static Vector2 operator /(Vector2 zA, float zD) => new Vector2(zA.x / zD, zA.y / zD);
        public static bool operator ==(Vector2 zA, Vector2 zB) => (zA - zB).sqrMagnitude < 9.99999944E-11f;
        public static bool operator !=(Vector2 zA, Vector2 zB) => !(zA == zB);
        public static implicit operator Vector2(Vector3 zV) => new Vector2(zV.x, zV.y);
        public static implicit operator Vector3(Vector2 zV) => new Vector3(zV.x, zV.y, 0f);
        public bool Equals(Vector2 zOther) => x.Equals(zOther.x) && y.Equals(zOther.y);
        public override bool Equals(object zOther) => zOther is Vector2 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(x, y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
    }

    public struct Vector3 : IEquatable<Vector3>
    {
        public float x, y, z;
        public Vector3(float zX, float zY, float zZ) { x = zX; y = zY; z = zZ; }
        public Vector3(float zX, float zY) { x = zX; y = zY; z = 0f; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public static Vector3 back => new Vector3(0f, 0f, -1f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 right => new Vector3(1f, 0f, 0f);
        public float this[int zIndex]
        {
            get => zIndex == 0 ? x : zIndex == 1 ? y : zIndex == 2 ? z : throw new IndexOutOfRangeException();
            set { if (zIndex == 0) x = value; else if (zIndex == 1) y = value; else if (zIndex == 2) z = value; else throw new IndexOutOfRangeException(); }
        }
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static float Distance(Vector3 zA, Vector3 zB) => (zA - zB).magnitude;
        public static float Dot(Vector3 zA, Vector3 zB) => zA.x * zB.x + zA.y * zB.y + zA.z * zB.z;
        public static Vector3 Cross(Vector3 zA, Vector3 zB) => new Vector3(zA.y * zB.z - zA.z * zB.y, zA.z * zB.x - zA.x * zB.z, zA.x * zB.y - zA.y * zB.x);
        public static Vector3 Scale(Vector3 zA, Vector3 zB) => new Vector3(zA.x * zB.x, zA.y * zB.y, zA.z * zB.z);
        public static Vector3 Lerp(Vector3 zA, Vector3 zB, float zT) { zT = Mathf.Clamp01(zT); return zA + (zB - zA) * zT; }
        public static Vector3 Max(Vector3 zA, Vector3 zB) => new Vector3(MathF.Max(zA.x, zB.x), MathF.Max(zA.y, zB.y), MathF.Max(zA.z, zB.z));
        public static Vector3 Min(Vector3 zA, Vector3 zB) => new Vector3(MathF.Min(zA.x, zB.x), MathF.Min(zA.y, zB.y), MathF.Min(zA.z, zB.z));
        public static Vector3 operator +(Vector3 zA, Vector3 zB) => new Vector3(zA.x + zB.x, zA.y + zB.y, zA.z + zB.z);
        public static Vector3 operator -(Vector3 zA, Vector3 zB) => new Vector3(zA.x - zB.x, zA.y - zB.y, zA.z - zB.z);
        public static Vector3 operator -(Vector3 zA) => new Vector3(-zA.x, -zA.y, -zA.z);
        public static Vector3 operator *(Vector3 zA, float zD) => new Vector3(zA.x * zD, zA.y * zD, zA.z * zD);
        public static Vector3 operator *(float zD, Vector3 zA) => new Vector3(zA.x * zD, zA.y * zD, zA.z * zD);
        public static Vector3 operator /(Vector3 zA, float zD) => new Vector3(zA.x / zD, zA.y / zD, zA.z / zD);
        public static bool operator ==(Vector3 zA, Vector3 zB) => (zA - zB).sqrMagnitude < 9.99999944E-11f;
        public static bool operator !=(Vector3 zA, Vector3 zB) => !(zA == zB);
        public bool Equals(Vector3 zOther) => x.Equals(zOther.x) && y.Equals(zOther.y) && z.Equals(zOther.z);
        public override bool Equals(object zOther) => zOther is Vector3 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Vector4 : IEquatable<Vector4>
    {
        public float x, y, z, w;
        public Vector4(float zX, float zY, float zZ, float zW) { x = zX; y = zY; z = zZ; w = zW; }
        public static Vector4 operator -(Vector4 zA, Vector4 zB) => new Vector4(zA.x - zB.x, zA.y - zB.y, zA.z - zB.z, zA.w - zB.w);
        public static bool operator ==(Vector4 zA, Vector4 zB) { Vector4 d = zA - zB; return d.x * d.x + d.y * d.y + d.z * d.z + d.w * d.w < 9.99999944E-11f; }
        public static bool operator !=(Vector4 zA, Vector4 zB) => !(zA == zB);
        public static implicit operator Vector4(Vector3 zV) => new Vector4(zV.x, zV.y, zV.z, 0f);
        public static implicit operator Vector4(Vector2 zV) => new Vector4(zV.x, zV.y, 0f, 0f);
        public static implicit operator Vector3(Vector4 zV) => new Vector3(zV.x, zV.y, zV.z);
        public static implicit operator Vector2(Vector4 zV) => new Vector2(zV.x, zV.y);
        public bool Equals(Vector4 zOther) => x.Equals(zOther.x) && y.Equals(zOther.y) && z.Equals(zOther.z) && w.Equals(zOther.w);
        public override bool Equals(object zOther) => zOther is Vector4 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(x, y, z, w);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
    }

    public struct Quaternion : IEquatable<Quaternion>
    {
        public float x, y, z, w;
        public Quaternion(float zX, float zY, float zZ, float zW) { x = zX; y = zY; z = zZ; w = zW; }
        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion AngleAxis(float zAngle, Vector3 zAxis)
        {
            Vector3 n = zAxis.normalized;
            float half = zAngle * Mathf.Deg2Rad * 0.5f, s = MathF.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, MathF.Cos(half));
        }

        // Unity's order: z, then x, then y (q = qy * qx * qz).
        public static Quaternion Euler(float zX, float zY, float zZ) =>
            AngleAxis(zY, Vector3.up) * AngleAxis(zX, Vector3.right) * AngleAxis(zZ, Vector3.forward);
        public static Quaternion Euler(Vector3 zEuler) => Euler(zEuler.x, zEuler.y, zEuler.z);

        public Vector3 eulerAngles
        {
            get
            {
                float sx = Mathf.Clamp(2f * (w * x - y * z), -1f, 1f);
                float ex = MathF.Asin(sx), ey, ez;
                if (MathF.Abs(sx) > 0.99999f)
                {
                    ey = MathF.Atan2(2f * (w * y - x * z), 1f - 2f * (y * y + z * z));
                    ez = 0f;
                }
                else
                {
                    ey = MathF.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y));
                    ez = MathF.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z));
                }
                return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
            }
            set { this = Euler(value); }
        }

        private static float Wrap(float zDeg) { zDeg %= 360f; return zDeg < 0f ? zDeg + 360f : zDeg; }

        public static float Dot(Quaternion zA, Quaternion zB) => zA.x * zB.x + zA.y * zB.y + zA.z * zB.z + zA.w * zB.w;
        public static Quaternion Inverse(Quaternion zQ) { float n = Dot(zQ, zQ); return n > 0f ? new Quaternion(-zQ.x / n, -zQ.y / n, -zQ.z / n, zQ.w / n) : identity; }
        private Quaternion Normalised() { float n = MathF.Sqrt(Dot(this, this)); return n > 1e-6f ? new Quaternion(x / n, y / n, z / n, w / n) : identity; }

        public static Quaternion Lerp(Quaternion zA, Quaternion zB, float zT)
        {
            zT = Mathf.Clamp01(zT);
            float sign = Dot(zA, zB) < 0f ? -1f : 1f;
            return new Quaternion(zA.x + (sign * zB.x - zA.x) * zT, zA.y + (sign * zB.y - zA.y) * zT, zA.z + (sign * zB.z - zA.z) * zT, zA.w + (sign * zB.w - zA.w) * zT).Normalised();
        }

        public static Quaternion Slerp(Quaternion zA, Quaternion zB, float zT)
        {
            zT = Mathf.Clamp01(zT);
            float cos = Dot(zA, zB);
            if (cos < 0f) { zB = new Quaternion(-zB.x, -zB.y, -zB.z, -zB.w); cos = -cos; }
            if (cos > 0.9995f) return Lerp(zA, zB, zT);
            float angle = MathF.Acos(cos), s = MathF.Sin(angle);
            float wa = MathF.Sin((1f - zT) * angle) / s, wb = MathF.Sin(zT * angle) / s;
            return new Quaternion(zA.x * wa + zB.x * wb, zA.y * wa + zB.y * wb, zA.z * wa + zB.z * wb, zA.w * wa + zB.w * wb);
        }

        public static Quaternion operator *(Quaternion zA, Quaternion zB) => new Quaternion(
            zA.w * zB.x + zA.x * zB.w + zA.y * zB.z - zA.z * zB.y,
            zA.w * zB.y + zA.y * zB.w + zA.z * zB.x - zA.x * zB.z,
            zA.w * zB.z + zA.z * zB.w + zA.x * zB.y - zA.y * zB.x,
            zA.w * zB.w - zA.x * zB.x - zA.y * zB.y - zA.z * zB.z);

        public static Vector3 operator *(Quaternion zQ, Vector3 zV)
        {
            Vector3 u = new Vector3(zQ.x, zQ.y, zQ.z);
            Vector3 t = 2f * Vector3.Cross(u, zV);
            return zV + zQ.w * t + Vector3.Cross(u, t);
        }

        public static bool operator ==(Quaternion zA, Quaternion zB) => Dot(zA, zB) > 0.999999f;
        public static bool operator !=(Quaternion zA, Quaternion zB) => !(zA == zB);
        public bool Equals(Quaternion zOther) => x.Equals(zOther.x) && y.Equals(zOther.y) && z.Equals(zOther.z) && w.Equals(zOther.w);
        public override bool Equals(object zOther) => zOther is Quaternion q && Equals(q);
        public override int GetHashCode() => HashCode.Combine(x, y, z, w);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
    }

    [InlineArray(16)]
    internal struct Float16 { private float element; }

    // Column-vector convention: point' = M * point; this[row, column].
    public struct Matrix4x4
    {
        private Float16 m;

        public float this[int zRow, int zColumn]
        {
            get => m[zRow + zColumn * 4];
            set => m[zRow + zColumn * 4] = value;
        }

        public static Matrix4x4 TRS(Vector3 zPos, Quaternion zRot, Vector3 zScale)
        {
            Matrix4x4 r = new Matrix4x4();
            Vector3[] columns = { zRot * new Vector3(zScale.x, 0f, 0f), zRot * new Vector3(0f, zScale.y, 0f), zRot * new Vector3(0f, 0f, zScale.z), zPos };
            for (int c = 0; c < 4; c++)
                for (int row = 0; row < 3; row++) r[row, c] = columns[c][row];
            r[3, 3] = 1f;
            return r;
        }

        public static Matrix4x4 operator *(Matrix4x4 zA, Matrix4x4 zB)
        {
            Matrix4x4 r = new Matrix4x4();
            for (int row = 0; row < 4; row++)
                for (int col = 0; col < 4; col++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++) sum += zA[row, k] * zB[k, col];
                    r[row, col] = sum;
                }
            return r;
        }

        public static Vector4 operator *(Matrix4x4 zM, Vector4 zV)
        {
            float[] v = { zV.x, zV.y, zV.z, zV.w }, r = new float[4];
            for (int row = 0; row < 4; row++)
                for (int c = 0; c < 4; c++) r[row] += zM[row, c] * v[c];
            return new Vector4(r[0], r[1], r[2], r[3]);
        }

        public Vector3 MultiplyPoint3x4(Vector3 zP) => this * new Vector4(zP.x, zP.y, zP.z, 1f);

        public Matrix4x4 inverse
        {
            get
            {
                float[,] g = new float[4, 8];
                for (int r = 0; r < 4; r++) { for (int c = 0; c < 4; c++) g[r, c] = this[r, c]; g[r, r + 4] = 1f; }
                for (int c = 0; c < 4; c++)
                {
                    int p = c;
                    for (int r = c + 1; r < 4; r++) if (MathF.Abs(g[r, c]) > MathF.Abs(g[p, c])) p = r;
                    if (g[p, c] == 0f) return new Matrix4x4();
                    for (int k = 0; k < 8; k++) (g[c, k], g[p, k]) = (g[p, k], g[c, k]);
                    float d = g[c, c];
                    for (int k = 0; k < 8; k++) g[c, k] /= d;
                    for (int r = 0; r < 4; r++)
                    {
                        if (r == c) continue;
                        float f = g[r, c];
                        for (int k = 0; k < 8; k++) g[r, k] -= f * g[c, k];
                    }
                }
                Matrix4x4 result = new Matrix4x4();
                for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) result[r, c] = g[r, c + 4];
                return result;
            }
        }
    }
}
