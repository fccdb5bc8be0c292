namespace UI.NetworkDiagram
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Values for the rendering style of an edge line.
    /// </summary>
    public enum EdgeLineStyle
    {
        /// <summary>
        /// Line is rendered solid.
        /// </summary>
        Solid,
        /// <summary>
        /// Line is rendered as dashes.
        /// </summary>
        Dashed
    }

    /// <summary>
    /// Class to store values of the edges.
    /// </summary>   
    public class Edge
    {
        /// <summary>
        /// Value of start node.
        /// </summary>
        private Vertice fromVertice;

        /// <summary>
        /// Value of end node.
        /// </summary>
        private Vertice toVertice;

        /// <summary>
        /// Value that stores the label that should appear on the edge.
        /// </summary>
        private string label;

        /// <summary>
        /// Value that stores the width of the line.
        /// </summary>
        private double thickness;

        /// <summary>
        /// Value that stores the distance between the start and end vertices.
        /// </summary>
        private double length;

        /// <summary>
        /// Value of pen color.
        /// </summary>
        private Color penColor;

        /// <summary>
        /// Value of the rendering type of the edge.
        /// </summary>
        private EdgeLineStyle lineStyle;

        /// <summary>
        /// Value of the tooltip text.
        /// </summary>
        private string tooltip;

        /// <summary>
        /// Value that stores if the edge is directional.
        /// </summary>
        private bool directional;

        /// <summary>
        /// Value that is the line element on the screen (used to calculate snap).
        /// </summary>
        private Line line;

        /// <summary>
        /// Value of the tooltip.
        /// </summary>
        private TextBlock tooltipBox;

        /// <summary>
        /// Initializes a new instance of the Edge class, settings values to the ones given as a parameter.
        /// </summary>
        /// <param name="fromVertice">Edge's start node.</param>
        /// <param name="toVertice">Edge's end node.</param>
        /// <param name="distance">Distance between start and end nodes.</param>
        /// <param name="tooltipText">Tooltip to be shown when mouse is hovered over the line.</param>
        public Edge(Vertice fromVertice, Vertice toVertice, double distance, string tooltipText)
        {
            this.FromVertice = fromVertice;
            this.ToVertice = toVertice;
            this.Length = distance;
            this.Line = new Line();
            this.LineStyle = EdgeLineStyle.Solid;
            this.Label = distance.ToString();
            this.Thickness = 1.5;
            this.PenColor = Colors.Blue;
            this.Tooltip = tooltipText;
            this.Directional = false;
            this.Line.Stroke = new SolidColorBrush(this.PenColor);
            this.Line.StrokeThickness = this.Thickness;
            this.TooltipBox = new TextBlock();
            this.TooltipBox.Text = tooltipText;
            ToolTipService.SetToolTip(this.Line, this.TooltipBox);
        }

        /// <summary>
        /// Gets or sets the start Vertice instance.
        /// </summary>
        public Vertice FromVertice
        {
            get { return this.fromVertice; }
            set { this.fromVertice = value; }
        }

        /// <summary>
        /// Gets or sets the end Vertice instance.
        /// </summary>
        public Vertice ToVertice
        {
            get { return this.toVertice; }
            set { this.toVertice = value; }
        }

        /// <summary>
        /// Gets or sets the label the edge should show.
        /// </summary>
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        /// <summary>
        /// Gets or sets the width of the line.
        /// </summary>
        public double Thickness
        {
            get { return this.thickness; }
            set { this.thickness = value; }
        }

        /// <summary>
        /// Gets or sets the distance of the vertices.
        /// </summary>
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        /// <summary>
        /// Gets or sets the color of the line.
        /// </summary>
        public Color PenColor
        {
            get { return this.penColor; }
            set { this.penColor = value; }
        }

        /// <summary>
        /// Gets or sets the rendering of the line.
        /// </summary>
        public EdgeLineStyle LineStyle
        {
            get { return this.lineStyle; }
            set { this.lineStyle = value; }
        }

        /// <summary>
        /// Gets or sets the tooltip text of the line.
        /// </summary>
        public string Tooltip
        {
            get { return this.tooltip; }
            set { this.tooltip = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the edge is directional.
        /// </summary>
        public bool Directional
        {
            get { return this.directional; }
            set { this.directional = value; }
        }

        /// <summary>
        /// Gets or sets the line object.
        /// </summary>
        public Line Line
        {
            get { return this.line; }
            set { this.line = value; }
        }

        /// <summary>
        /// Gets or sets the TooltipBox value.
        /// </summary>
        public TextBlock TooltipBox
        {
            get { return this.tooltipBox; }
            set { this.tooltipBox = value; }
        }

        /// <summary>
        /// Method to snap the edge to its nodes.
        /// </summary>
        public void SnapEdge()
        {
            System.Windows.Point fromPoint = this.FromVertice.Position.ToPoint();
            System.Windows.Point toPoint = this.ToVertice.Position.ToPoint();
            double edgeLength = (this.FromVertice.Position - this.ToVertice.Position).Length;
            double dx;
            double dy;
            if (edgeLength > 0.0)
            {
                dx = Math.Abs(fromPoint.X - toPoint.X) / edgeLength * this.ToVertice.Ball.ActualWidth / 2;
                dy = Math.Abs(fromPoint.Y - toPoint.Y) / edgeLength * this.ToVertice.Ball.ActualHeight / 2;
                if (fromPoint.X < toPoint.X)
                {
                    toPoint.X -= dx;
                }
                else
                {
                    toPoint.X += dx;
                }

                if (fromPoint.Y < toPoint.Y)
                {
                    toPoint.Y -= dy;
                }
                else
                {
                    toPoint.Y += dy;
                }  
            }

            if (this.LineStyle == EdgeLineStyle.Dashed)
            {
                this.Line.StrokeDashArray = new DoubleCollection();
                this.Line.StrokeDashArray.Add(1);
                this.Line.StrokeDashArray.Add(1);
                this.Line.Stroke = new SolidColorBrush(this.PenColor);
                this.Line.StrokeThickness = this.Thickness;
            }

            this.Line.X1 = fromPoint.X;
            this.Line.Y1 = fromPoint.Y;
            this.Line.X2 = toPoint.X;
            this.Line.Y2 = toPoint.Y;
            if (this.Directional)
            {
                this.Line.StrokeEndLineCap = PenLineCap.Triangle;
            }
            else
            {
                this.Line.StrokeEndLineCap = PenLineCap.Round;
            }
        }
    }
}
