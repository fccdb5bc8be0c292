/*
 * Holds one node's layout state and its on-screen parts: a gradient circle sized from scale, a
 * label and a tooltip. Position is the circle's centre, and SnapVertice turns it into Canvas Left
 * and Top for both shapes. A left click on the circle raises VerticeSelected, and hovering bolds
 * the label while it is visible. SetPosition clamps before raising VerticeMoved, while
 * MoveToPosition only honours CanMove.
 */
using System;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace UI.NetworkDiagram
{
    public class Vertice
    {
        public event OnVerticeSelected VerticeSelected;
        public event OnVerticeMoved VerticeMoved;

        public int VerticeID { get; set; }

        public bool ConstrainedToCanvas { get; set; }
        public bool Selected { get; set; }
        public bool Highlighted { get; set; }
        public bool Disabled { get; set; }

        public Vector Position { get; set; }
        public Vector Force { get; set; }
        public Vector Velocity { get; set; }

        public bool CanMove { get; set; }
        public double Scale { get; set; }

        public string EntityType { get; set; }
        public int EntityID { get; set; }


        public Ellipse Ball { get; set; }
        public TextBlock Label { get; set; }
        public TextBlock TooltipBox { get; set; }


        public Vertice(int verticeID, string label, string tooltip, double scale, string entityType, int entityID)
        {
            this.VerticeID = verticeID;
            this.Scale = scale;
            this.EntityType = entityType;
            this.EntityID = entityID;

            this.Ball = new Ellipse();
            double minSize = 25;
            double maxSize = 60;
            // Scale maps linearly from 25 to 60 pixels: 0 gives 25, 0.5 gives 42.5 and 1 gives 60.
            // Values outside 0 to 1 go beyond that range.
            double ballSize = minSize + (maxSize - minSize) * scale;
            this.Ball.Width = this.Ball.Height = ballSize;
            Color c1 = Color.FromArgb(255, 255, 200, 200);
            Color c2 = Color.FromArgb(255, 255, 0, 0);

            // The gradient runs from the pale colour at the centre to the solid red at the rim,
            // and the same red draws the outline.
            this.Ball.Fill = new RadialGradientBrush(c1,c2);
            this.Ball.Stroke = new SolidColorBrush(c2);

            Label = new TextBlock();
            Label.Text = label;

            TooltipBox = new TextBlock();
            TooltipBox.Text = tooltip;

            // The tooltip opens on hovering the circle, not the label.
            ToolTipService.SetToolTip(this.Ball, TooltipBox);

            Position = new Vector();
            Force = new Vector();
            Velocity = new Vector();

            CanMove = true;
            ConstrainedToCanvas = true;
            Selected = false;
            Highlighted = false;
            Disabled = false;

            this.Ball.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(Ball_MouseLeftButtonDown);
            this.Ball.MouseEnter += new System.Windows.Input.MouseEventHandler(Ball_MouseEnter);
            this.Ball.MouseLeave += new System.Windows.Input.MouseEventHandler(Ball_MouseLeave);


            
        }

        void Ball_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // A hidden label is left as it is, so its weight only changes while it can be seen.
            if (this.Label.Visibility == Visibility.Visible)
            {
                this.Label.FontWeight = FontWeights.Normal;
            }
        }

        void Ball_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.Label.Visibility == Visibility.Visible)
            {
                this.Label.FontWeight = FontWeights.Bold;
            }
        }

        void Ball_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (VerticeSelected != null)
                VerticeSelected(this);
        }

        public void SnapVertice()
        {
            // Left and Top are offset by half the actual size so the circle is centred on
            // Position. ActualWidth is 0 before the first layout pass, so an early snap puts the
            // corner on Position instead.
            this.Ball.SetValue(Canvas.LeftProperty, Position.X - this.Ball.ActualWidth / 2);
            this.Ball.SetValue(Canvas.TopProperty, Position.Y - this.Ball.ActualHeight / 2);
            this.Ball.Arrange(new Rect(Position.ToPoint(), this.Ball.DesiredSize));

            // The label is centred under the circle with a 3 pixel gap and is never placed left of
            // or above 0. For Position (100,80), a 40 pixel circle and a 60 pixel label, it goes
            // to (70,103).
            this.Label.SetValue(Canvas.LeftProperty, Math.Max(0, Position.X - this.Label.ActualWidth / 2));
            this.Label.SetValue(Canvas.TopProperty, Math.Max(0, Position.Y + this.Ball.ActualHeight / 2 + 3));
        }

        public void MoveToPosition(Vector delta)
        {
            if (CanMove)
                this.Position += delta;
        }

        public void AddForce(Vector newForce)
        {
            this.Force += newForce;
        }

        public void ResetForce()
        {
            this.Force = new Vector();
        }

        public void SetPosition(Vector position, Rect constraintRectangle)
        {
            // Clamps each axis into the rect: in Rect(10,10,100,100) the point (150,-5) becomes
            // (110,10). Unlike MoveToPosition, this does not check CanMove.
            position.X = Math.Min(constraintRectangle.Right, Math.Max(constraintRectangle.Left, position.X));
            position.Y = Math.Min(constraintRectangle.Bottom, Math.Max(constraintRectangle.Top, position.Y));

            this.Position = position;
            if (VerticeMoved != null)
                VerticeMoved(this);
        }
    }
}
