/*
 * Turns a WPF Transform into its Matrix. A TransformGroup uses its own Value. Rotation,
 * translation and scale fill in the matching cells by hand, and skew throws. Any other type, or
 * null, falls through to the identity matrix.
 */
using System;
using System.Windows.Media;

namespace UI.NetworkDiagram
{
    public class TransformHelper
    {
        public static Matrix GetTransformValue(Transform Transform)
        {
            Matrix mat = Matrix.Identity;

            if (Transform is TransformGroup)
            {
                TransformGroup transGroup = Transform as TransformGroup;
                mat = transGroup.Value;
            }
            else if (Transform is RotateTransform)
            {
                RotateTransform rotTrans = Transform as RotateTransform;
                // The angle is in degrees. At 90 degrees M11 and M22 come out near zero, M12 is 1
                // and M21 is its negative.
                double angleInRadians = rotTrans.Angle * Math.PI / 180.0;
                mat.M11 = Math.Cos(angleInRadians);
                mat.M12 = Math.Sin(angleInRadians);
                mat.M21 = -mat.M12;
                mat.M22 = mat.M11;
            }
            else if (Transform is TranslateTransform)
            {
                TranslateTransform tranTrans = Transform as TranslateTransform;
                mat.OffsetX = tranTrans.X;
                mat.OffsetY = tranTrans.Y;
            }
            else if (Transform is ScaleTransform)
            {
                ScaleTransform scaleTransform = Transform as ScaleTransform;
                // Only the scale factors are set, so the translation cells keep their identity
                // zeros.
                mat.M11 = scaleTransform.ScaleX;
                mat.M12 = 0;
                mat.M21 = 0;
                mat.M22 = scaleTransform.ScaleY;
            }
            else if (Transform is SkewTransform)
            {
                throw new Exception("Sorry Skew not implemented");
            }
            return mat;
        }
    }
}
