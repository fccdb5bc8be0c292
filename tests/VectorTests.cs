/*
 * Tests Vector arithmetic: length, normalizing and the zero-vector exception, and the operators,
 * where Vector times Vector gives a scalar.
 */
using System;
using System.Windows;
using Xunit;

namespace UI.NetworkDiagram.Tests
{
    public class VectorTests
    {
        [Fact]
        public void LengthIsEuclidean()
        {
            // The third argument compares to 10 decimal places; the sign drops out since (-3)² +
            // (-4)² = 25.
            Assert.Equal(5, new Vector(3, 4).Length, 10);
            Assert.Equal(5, new Vector(-3, -4).Length, 10);
        }

        [Fact]
        public void NormalizeGivesUnitLengthInTheSameDirection()
        {
            Vector v = new Vector(3, -4);
            v.Normalize();

            // Each component is divided by the length 5: 3/5 = 0.6 and -4/5 = -0.8.
            Assert.Equal(0.6, v.X, 10);
            Assert.Equal(-0.8, v.Y, 10);
        }

        [Fact]
        public void NormalizeThrowsOnZeroVector()
        {
            Vector v = new Vector();

            Assert.Throws<InvalidOperationException>(() => v.Normalize());
        }

        [Fact]
        public void OperatorsWorkComponentWise()
        {
            Vector a = new Vector(1, 2);
            Vector b = new Vector(3, 5);

            Assert.Equal(new Vector(-2, -3), a - b);
            Assert.Equal(new Vector(-1, -2), -a);
            Assert.Equal(new Vector(2, 4), 2 * a);
            Assert.Equal(new Vector(3, 6), a * 3);
            Assert.Equal(new Vector(4, 7), a + b);
            // This is the dot product: 1*3 + 2*5 = 13.
            Assert.Equal(13, a * b);
            // Adding a Vector moves the Point to (10+1, 20+2).
            Assert.Equal(new Point(11, 22), new Point(10, 20) + a);
        }
    }
}
