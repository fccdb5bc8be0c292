/*
 * A two-value struct over a Point with the arithmetic the layout needs: length, normalising, sums,
 * differences, scaling and a dot product. Because it is a struct, a Vector held in a property such
 * as Vertice.Position is copied on read. Callers therefore build a new Vector and assign it,
 * rather than setting X or Y in place.
 */
using System;
using System.Windows;

namespace UI.NetworkDiagram
{
    public struct Vector
    {
        Point _point;

        public Vector(double x, double y)
        {
            _point = new Point(x, y);
        }

        public double Length
        {
            get
            {
                // Euclidean length, so (3,4) gives 5.
                return Math.Sqrt(Math.Pow(_point.X, 2) + Math.Pow(_point.Y, 2));
            }
        }

        public void Normalize()
        {
            // A zero vector has no direction, so normalising it throws rather than dividing by
            // zero.
            if (this.Length == 0)
                throw new InvalidOperationException("Vector Length is zero, can not normalize");

            double length = this.Length;
            _point.X = _point.X / length;
            _point.Y = _point.Y / length;
        }

        public double X
        {
            get { return _point.X; }
            set { _point.X = value; }
        }
        public double Y
        {
            get { return _point.Y; }
            set { _point.Y = value; }
        }

        public Point ToPoint()
        {
            return new Point(X, Y);
        }

        public static Vector operator -(Vector vector1, Vector vector2)
        {
            return new Vector(vector1.X - vector2.X, vector1.Y - vector2.Y);
        }
        public static Vector operator -(Vector vector)
        {
            return new Vector(-vector.X, -vector.Y);
        }
        public static Vector operator *(double scalar, Vector vector)
        {
            return new Vector(vector.X * scalar, vector.Y * scalar);
        }
        public static Vector operator *(Vector vector, double scalar)
        {
            return new Vector(vector.X * scalar, vector.Y * scalar);
        }
        /// <summary>
        /// Dot product, not a scaled vector: (1,2) times (3,4) is 11.
        /// </summary>
        public static double operator *(Vector vector1, Vector vector2)
        {
            return (vector1.X * vector2.X) + (vector1.Y * vector2.Y);
        }
        public static Vector operator +(Vector vector1, Vector vector2)
        {
            return new Vector(vector2.X + vector1.X, vector2.Y + vector1.Y);
        }

        public static Point operator +(Point point, Vector vector)
        {
            return new Point(point.X + vector.X, point.Y + vector.Y);
        }
        
    }
}
