// Stand-in for the Unity engine's value types: vectors, colours, rectangles, rays, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
		public static Color Lerp(Color x, Color y, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Tan(float f) => (float)Math.Tan(f);
		public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public static class Random
	{
		/// <summary>
		/// Draws come from System.Random, so a seed passed to InitState gives a different sequence
		/// here than Unity's own generator gives for that seed.
		/// </summary>
		static System.Random random = new System.Random();
		/// <summary>The host may seed it for a repeatable run.</summary>
		public static void InitState(int seed) { random = new System.Random(seed); }
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}
}
