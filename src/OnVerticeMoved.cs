namespace UI.NetworkDiagram
{
    /// <summary>
    /// Delegate method for when a node is moved.
    /// </summary>
    /// <param name="v">The vertice that was moved.</param>
    public delegate void OnVerticeMoved(Vertice v);
}
