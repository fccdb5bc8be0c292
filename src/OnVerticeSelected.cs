namespace UI.NetworkDiagram
{
    /// <summary>
    /// Method to be called when a vertice is selected.
    /// </summary>
    /// <param name="v">The vertice that was selected.</param>
    public delegate void OnVerticeSelected(Vertice v);
}
