/*
 * Checks that RectHelper derives its four corners from a Rect's origin, width and height, and that
 * a helper built without a Rect reports every corner at (0, 0).
 */
using System.Windows;
using Xunit;

namespace UI.NetworkDiagram.Tests
{
    public class RectHelperTests
    {
        [Fact]
        public void CornersAddWidthAndHeightToTheOrigin()
        {
            RectHelper helper = new RectHelper(new Rect(10, 20, 30, 40));

            Assert.Equal(new Point(10, 20), helper.TopLeft);
            // The right edge is x 10 plus width 30, so 40, while y stays 20.
            Assert.Equal(new Point(40, 20), helper.TopRight);
            Assert.Equal(new Point(10, 60), helper.BottomLeft);
            // The bottom edge is y 20 plus height 40, so 60.
            Assert.Equal(new Point(40, 60), helper.BottomRight);
        }

        [Fact]
        public void CornersAreAtTheOriginUntilValueIsSet()
        {
            RectHelper helper = new RectHelper();

            Assert.Equal(new Point(0, 0), helper.TopLeft);
            Assert.Equal(new Point(0, 0), helper.TopRight);
            Assert.Equal(new Point(0, 0), helper.BottomLeft);
            Assert.Equal(new Point(0, 0), helper.BottomRight);
        }
    }
}
