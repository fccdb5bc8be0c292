/*
 * Hosts a set of vertices and edges as canvas children and animates their layout with a dispatcher
 * timer. BindNetworkData only stores the lists, and StartSimulation must come after the canvas has
 * a size, because it places every vertex at a random point inside ActualWidth by ActualHeight.
 * Each tick asks a fresh ForceDirected renderer for one step, then snaps each vertex's shapes to
 * its Position and redraws the edges. The renderer ends a run by raising GraphRenderFinished,
 * which stops the timer. A click on a vertex's circle comes back through v_VerticeSelected as
 * NetworkNodeSelected, carrying the entity type and id.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace UI.NetworkDiagram
{
    public class NetworkCanvas : Canvas
    {
        public event OnNetworkNodeSelected NetworkNodeSelected;

        private List<Vertice> _Vertices;
        private List<Edge> _Edges;

        private bool _ShowLabels;
        /// <summary>
        /// Toggles every bound vertex's label between Visible and Hidden. Setting the current value
        /// does nothing, so labels changed elsewhere are not reset.
        /// </summary>
        public bool ShowLabels
        {
            get { return _ShowLabels; }
            set 
            { 
                if(_ShowLabels != value)
                {
                    _ShowLabels = value;

                    if (_ShowLabels)
                    {
                        foreach (Vertice v in _Vertices)
                            v.Label.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        foreach (Vertice v in _Vertices)
                            v.Label.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        public NetworkCanvas() : base()
        {
            _Vertices = new List<Vertice>();
            _Edges = new List<Edge>();

            // TimeSpan(long) counts 100-nanosecond ticks, so this interval is 50 microseconds and
            // ticks arrive as fast as the dispatcher can run them.
            timer.Interval = new System.TimeSpan(500);
            timer.Tick +=new EventHandler(timer_Tick);
        }

        public void BindNetworkData(List<Vertice> vertices, List<Edge> edges)
        {
            ShowLabels = true;
            _Vertices = vertices;
            _Edges = edges;
        }

        /// <summary>
        /// Rebuilds the children from scratch, and the Z-index puts lines (1) under circles (2)
        /// under labels (3). On a zero-sized canvas Random.Next(0) returns 0, so every vertex
        /// starts at the origin.
        /// </summary>
        private void InitializeLayout()
        {
            Children.Clear();
            int Width = (int)this.ActualWidth;
            int Height = (int)this.ActualHeight;
            Random rn = new Random();


            foreach (Vertice v in _Vertices)
            {
                this.Children.Add(v.Ball);
                v.Ball.SetValue(Canvas.ZIndexProperty, 2);
                v.VerticeSelected -= new OnVerticeSelected(v_VerticeSelected);
                v.VerticeSelected += new OnVerticeSelected(v_VerticeSelected);
                v.Position = new Vector(rn.Next(Width), rn.Next(Height));

                this.Children.Add(v.Label);
                v.Label.SetValue(Canvas.ZIndexProperty, 3);
            }

            foreach (Edge e in _Edges)
            {
                this.Children.Add(e.Line);
                e.Line.SetValue(Canvas.ZIndexProperty, 1);
            }
        }

        void v_VerticeSelected(Vertice v)
        {
            if(NetworkNodeSelected != null)
                NetworkNodeSelected(v.EntityType, v.EntityID);
        }

        /// <summary>
        /// A new ForceDirected per run starts with IsStopped false, and iteration is reset so the
        /// renderer's cutoff and damping start over.
        /// </summary>
        public void StartSimulation()
        {
            if (timer.IsEnabled) StopSimulation();
            iteration = 0;

            InitializeLayout();
            _Renderer = new ForceDirected();
            _Renderer.GraphRenderFinished += new OnFinishedGraphRendering(_Renderer_GraphRenderFinished);
            timer.Start();
        }

        void _Renderer_GraphRenderFinished()
        {
            StopSimulation();
        }

        public void StopSimulation()
        {
            if (timer.IsEnabled) timer.Stop();
            iteration = 0;
        }

        private IGraphRenderer _Renderer;
        DispatcherTimer timer = new DispatcherTimer();

        double attractForce = 2;
        double repelForce = 20;
        double scale = 1;
        int iteration = 0;


        void timer_Tick(object sender, EventArgs e)
        {
            double Offset = 10;
            // Keeps vertices inside a margin: on an 800 by 600 canvas the rect runs from (10,10)
            // to (770,570). Rect rejects a negative size, so the canvas must be at least 40 wide
            // and 40 high.
            Rect constraintRect = new Rect(Offset, Offset, this.ActualWidth - 4 * Offset, this.ActualHeight - 4 * Offset);

            lock(_Vertices)
            {
                iteration++;

                if (_Renderer != null)
                {
                    if (_Renderer.IsStopped)
                        StopSimulation();
                    else
                    {
                        _Renderer.UpdatePositions(_Vertices, _Edges, constraintRect, iteration, attractForce, repelForce);
                    }
                }

                foreach (Vertice v in _Vertices)
                {
                    v.SnapVertice();
                }

                _Renderer.RenderEdges(_Vertices, _Edges);
            }
        }
    }
}
