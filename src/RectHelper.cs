/*
 * Wraps a Rect and reports its four corners by adding Width and Height to X and Y. For
 * Rect(10,20,30,40), BottomRight is (40,60).
 */
using System.Windows;

namespace UI.NetworkDiagram
{
    public class RectHelper
    {
         Rect _value;

        public Rect Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public RectHelper(Rect Input)
        {
            _value = Input;
        }

        /// <summary>
        /// Leaves the default Rect with every field zero, so all four corners are (0,0) until Value
        /// is set.
        /// </summary>
        public RectHelper() { }
        public Point TopLeft
        {
            get
            {
                return new Point(_value.X, _value.Y);
            }
        }

        public Point TopRight
        {
            get
            {
                return new Point(_value.X + _value.Width, _value.Y);
            }
        }

        public Point BottomLeft
        {
            get
            {
                return new Point(_value.X, _value.Y + _value.Height);
            }
        }

        public Point BottomRight
        {
            get
            {
                return new Point(_value.X + _value.Width, _value.Y + _value.Height);
            }
        }
    }
}
