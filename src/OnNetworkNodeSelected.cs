namespace UI.NetworkDiagram
{
    /// <summary>
    /// Method to be called when a node is selected.
    /// </summary>
    /// <param name="entityType">Indicates which entity was selected (i.e. Node or Vessel).</param>
    /// <param name="entityID">The ID of the selected entity.</param>
    public delegate void OnNetworkNodeSelected(string entityType, int entityID);
}
