/*
 * Moves each movable vertex by one step per call. Edges pull their source vertex toward a target
 * length, and nearby vertices push each other apart. Each push is clamped, and the result is kept
 * inside the constraint rect with a margin that shrinks as iterations pass. The run ends when the
 * iteration count passes maxIteration, or when a call moves no vertex by more than 3 in X or Y.
 * Both paths set IsStopped, which raises GraphRenderFinished once. RenderEdges only asks each edge
 * to snap after positions change.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace UI.NetworkDiagram
{
    public class ForceDirected : IGraphRenderer
    {
        public event OnFinishedGraphRendering GraphRenderFinished;

        private int maxIteration = 5000;
        private bool isStopped = false;
        public bool IsStopped
        {
            get { return isStopped; }
            // The event fires only on the change from false to true, so repeated stops do not
            // raise it twice.
            set
            {
                if (isStopped != value)
                {
                    isStopped = value;
                    if (isStopped)
                        if (GraphRenderFinished != null)
                            GraphRenderFinished();
                }
            }
        }

        private double minVerticeWidth = 20;
        private double defaultEdgeLength = 10;


        public void UpdatePositions(List<Vertice> vertices, List<Edge> edges, Rect constraintRect, int iteration, double attractForceConst, double repellingForceConst)
        {
            if (iteration > maxIteration)
            {
                this.IsStopped = true;
            }
            else
            {
                // Caps any single component: an inner rect of 760 by 560 gives 140.
                double maxForce = Math.Min(constraintRect.Width, constraintRect.Height) / 4;
                double maxEdgeLength = 0;
                double minEdgeLength = Double.PositiveInfinity;
                foreach (Edge e in edges)
                {
                    if (e.Length > maxEdgeLength)
                        maxEdgeLength = e.Length;

                    if (e.Length < minEdgeLength)
                        minEdgeLength = e.Length;
                }

                // Scales edge lengths so the longest maps to half the larger side. With a longest
                // edge of 100 and a rect 760 wide, the ratio is 200/760, about 0.263, and that
                // edge's target becomes 380. With no edges the ratio is 0, but then the attraction
                // loop never runs.
                double normalizationRatio = maxEdgeLength * 2 / Math.Max(constraintRect.Width, constraintRect.Height);

                int cntMove = 0;

                foreach (Vertice v1 in vertices)
                {
                    Vector deltaPositions = new Vector();

                    if (v1.CanMove)
                    {
                        // Attractive force from linked Vertices
                        // ---------------------------------------------
                        foreach (Edge e in edges)
                        {
                            // Zero-length edges fall back to defaultEdgeLength, so the logarithm
                            // below never sees a zero target.
                            double normalLength = e.Length > 0 ? e.Length / normalizationRatio : defaultEdgeLength;

                            // Only the edge's FromVertice is pulled here. The ToVertice moves
                            // through edges where it is the source, and through repulsion.
                            if (e.FromVertice == v1)
                            {
                                double distanceToTarget = (e.FromVertice.Position - e.ToVertice.Position).Length;

                                // Measures the gap between the circles rather than their centres
                                // by subtracting half of each width. A zero or negative gap means
                                // the circles touch or overlap.
                                distanceToTarget -= (e.FromVertice.Ball.ActualWidth + e.ToVertice.Ball.ActualWidth) / 2;
                                if (distanceToTarget <= 0) continue; //overlapping, skip

                                // The log makes the pull positive when the gap is longer than its
                                // target, and negative, pushing apart, when it is shorter. A gap
                                // of 380 against a target of 190 with constant 2 gives 2 ln 2,
                                // about 1.39.
                                double delta = attractForceConst * Math.Log(distanceToTarget / normalLength);

                                double deltaX = delta * (e.ToVertice.Position.X - e.FromVertice.Position.X) / distanceToTarget;
                                double deltaY = delta * (e.ToVertice.Position.Y - e.FromVertice.Position.Y) / distanceToTarget;

                                if (deltaX < -maxForce)
                                    deltaX = -maxForce;
                                else if (deltaX > maxForce)
                                    deltaX = maxForce;

                                if (deltaY < -maxForce)
                                    deltaY = -maxForce;
                                else if (deltaY > maxForce)
                                    deltaY = maxForce;

                                deltaPositions += new Vector(deltaX, deltaY);

                            }
                        }

                        // Repelling force from other Vertices
                        //------------------------------------------            
                        foreach (Vertice v2 in vertices)
                        {
                            if (v1 != v2)
                            {
                                double distance = (v1.Position - v2.Position).Length;

                                // Coincident vertices get a nonzero divisor, but both their
                                // offsets are zero, so they exchange no push.
                                if (distance == 0)
                                    distance = 10;

                                // Only pairs within maxForce plus both radii repel each other;
                                // vertices farther apart have no effect.
                                if (distance > 0 && distance < maxForce + v1.Ball.ActualWidth / 2 + v2.Ball.ActualWidth / 2)
                                {
                                    double deltaX = Math.Pow(repellingForceConst / distance, 2) * ((v1.Position.X - v2.Position.X) / distance);
                                    double deltaY = Math.Pow(repellingForceConst / distance, 2) * ((v1.Position.Y - v2.Position.Y) / distance);

                                    if (deltaX < -maxForce)
                                        deltaX = -maxForce;
                                    else if (deltaX > maxForce)
                                        deltaX = maxForce;

                                    if (deltaY < -maxForce)
                                        deltaY = -maxForce;
                                    else if (deltaY > maxForce)
                                        deltaY = maxForce;


                                    deltaPositions += new Vector(deltaX, deltaY);

                                }
                            }
                        }

                        if (Math.Abs(deltaPositions.X) > 3 || Math.Abs(deltaPositions.Y) > 3)
                            cntMove++;

                        // Falls from about 1 at the start to 0 at maxIteration; at iteration 2500
                        // of 5000 it is 0.5.
                        double f = ((double)this.maxIteration - iteration) / this.maxIteration;
                        Point halfForce = deltaPositions.ToPoint();
                        if (halfForce.X < -maxForce / 2)
                            halfForce.X = -maxForce / 2;
                        else if (halfForce.X > maxForce / 2)
                            halfForce.X = maxForce / 2;

                        if (halfForce.Y < -maxForce / 2)
                            halfForce.Y = -maxForce / 2;
                        else if (halfForce.Y > maxForce / 2)
                            halfForce.Y = maxForce / 2;


                        // The margin is half the circle size scaled by f. A circle 40 wide keeps
                        // 20 from the edge at first and 10 by iteration 2500.
                        double offsetX = v1.Ball.ActualWidth / 2;
                        double offsetY = v1.Ball.ActualHeight / 2;


                        offsetX = offsetX * f;
                        offsetY = offsetY * f;

                        double x = v1.Position.X + halfForce.X;
                        double y = v1.Position.Y + halfForce.Y;

                        if (x < constraintRect.Left + offsetX)
                            x = constraintRect.Left + offsetX;

                        if (x > constraintRect.Right - offsetX)
                            x = constraintRect.Right - offsetX;

                        if (y < constraintRect.Top + offsetY)
                            y = constraintRect.Top + offsetY;

                        if (y > constraintRect.Bottom - offsetY)
                            y = constraintRect.Bottom - offsetY;

                        v1.Position = new Vector(x, y);
                    }
                }

                if (cntMove == 0)
                {
                    this.IsStopped = true;

                }
            }
        }

        public void RenderEdges(List<Vertice> vertices, List<Edge> edges)
        {
            foreach (Edge e in edges)
            {
                // Lines follow the vertex positions only through SnapEdge; the vertices list is
                // not used here.
                e.SnapEdge();
            }
        }

    }
}
