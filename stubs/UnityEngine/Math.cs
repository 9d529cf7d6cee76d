// Stand-in for Unity (not Unity's code): the vectors, rotations, colours and random numbers that
// src/ uses, written from its calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 down
        {
            get { return new Vector3(0, -1, 0); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        internal Vector3 scaled(Vector3 scale)
        {
            return new Vector3(x * scale.x, y * scale.y, z * scale.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        // Built about z, then x, then y, in double so that (-90, 0, 90) gives x = -0.5 exactly.
        public Vector3 eulerAngles
        {
            // Only a set accessor: reading eulerAngles does not compile here, unlike Unity, where
            // it also returns the angles.
            set
            {
                double[] q = multiply(multiply(axisAngle(value.y, 0, 1, 0), axisAngle(value.x, 1, 0, 0)), axisAngle(value.z, 0, 0, 1));
                this = fromDoubles(q);
            }
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double[] q = axisAngle(angle, axis.x / axis.magnitude, axis.y / axis.magnitude, axis.z / axis.magnitude);
            return fromDoubles(q);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return fromDoubles(multiply(new double[] { a.x, a.y, a.z, a.w }, new double[] { b.x, b.y, b.z, b.w }));
        }

        static Quaternion fromDoubles(double[] q)
        {
            return new Quaternion((float)q[0], (float)q[1], (float)q[2], (float)q[3]);
        }

        static double[] axisAngle(double degrees, double x, double y, double z)
        {
            double half = degrees * Math.PI / 360;
            return new double[] { x * Math.Sin(half), y * Math.Sin(half), z * Math.Sin(half), Math.Cos(half) };
        }

        static double[] multiply(double[] a, double[] b)
        {
            return new double[]
            {
                a[3] * b[0] + a[0] * b[3] + a[1] * b[2] - a[2] * b[1],
                a[3] * b[1] - a[0] * b[2] + a[1] * b[3] + a[2] * b[0],
                a[3] * b[2] + a[0] * b[1] - a[1] * b[0] + a[2] * b[3],
                a[3] * b[3] - a[0] * b[0] - a[1] * b[1] - a[2] * b[2]
            };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            // Seeds System.Random, so a given seed yields another sequence than Unity's own
            // generator would.
            generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }
}
