namespace UI.NetworkDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Delegate method for when the graph rendering has ended, used to kill the thread that is running it.
    /// </summary>
    public delegate void OnFinishedGraphRendering();

    /// <summary>
    /// Interface to be implemented to do network graph rendering and calculations.
    /// </summary>
    public interface IGraphRenderer
    {
        /// <summary>
        /// At each iteration, nodes should be pushed away from each other by a repelling force and pulled towards - or away from each other - by attracting forces.
        /// </summary>
        /// <param name="vertices">List of nodes in use displayed in GraphControl.</param>
        /// <param name="edges">List of edges in use displayed in GraphControl.</param>
        /// <param name="constraintRect">A rect to constraint the positions.</param>
        /// <param name="iteration">The iteration within the algorithm.</param>
        /// <param name="attractForceConst">Constant value for attraction.</param>
        /// <param name="repellingForceConst">Constant value for pushing power.</param>
        void UpdatePositions(List<Vertice> vertices, List<Edge> edges, Rect constraintRect, int iteration, double attractForceConst, double repellingForceConst);

        /// <summary>
        /// Renders the lines between the nodes.
        /// </summary>
        /// <param name="vertices">List of nodes in use displayed in GraphControl.</param>
        /// <param name="edges">List of edges in use displayed in GraphControl.</param>
        void RenderEdges(List<Vertice> vertices, List<Edge> edges);

        /// <summary>
        /// Event called when graph rendering has finished, used to kill the thread calling the graph renderer.
        /// </summary>
        event OnFinishedGraphRendering GraphRenderFinished;

        /// <summary>
        /// Gets or sets a value indicating whether or not the rendering has been stopped.
        /// </summary>
        bool IsStopped { get; set; }
    }
}
