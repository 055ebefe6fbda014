// A point on the ground plane (x, y = world x, z).
using System;

namespace Util
{
    public class Vec2
    {
        public float x;
        public float y;

        public Vec2() { }

        public Vec2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static Vec2 operator +(Vec2 a, Vec2 b) { return new Vec2(a.x + b.x, a.y + b.y); }

        public static Vec2 operator -(Vec2 a, Vec2 b) { return new Vec2(a.x - b.x, a.y - b.y); }

        public static Vec2 operator *(Vec2 a, float f) { return new Vec2(a.x * f, a.y * f); }

        /// <summary>
        /// Compares by value. Two nulls are equal and one null is never equal, so comparing to null
        /// does not throw.
        /// </summary>
        public static bool operator ==(Vec2 a, Vec2 b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Vec2 a, Vec2 b) { return !(a == b); }

        /// <summary>
        /// Matches ==, so Equals and the operators agree on the same pairs.
        /// </summary>
        public override bool Equals(object obj) { return obj is Vec2 && this == (Vec2)obj; }

        /// <summary>
        /// Shifting y's hash keeps (1,2) and (2,1) from always colliding.
        /// </summary>
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 1); }

        /// <summary>
        /// Squared distance in double, cheap enough to compare against a squared radius. Example:
        /// (0,0) and (3,4) give 25.
        /// </summary>
        public static double GetRangePower(Vec2 a, Vec2 b)
        {
            double dx = a.x - b.x, dy = a.y - b.y;
            return dx * dx + dy * dy;
        }

        public static double GetRange(Vec2 a, Vec2 b)
        {
            // Example: (0,0) and (3,4) give 5.
            return Math.Sqrt(GetRangePower(a, b));
        }

        public bool IsInSquareRange(Vec2 other, double rangeX, double rangeY)
        {
            // Inclusive, axis-aligned box with half-widths rangeX and rangeY around other.
            return Math.Abs(x - other.x) <= rangeX && Math.Abs(y - other.y) <= rangeY;
        }
    }
}
