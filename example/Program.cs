/*
 * Hosts a NetworkCanvas in a window: once the window is loaded, and the canvas has a size, it binds
 * a small network and starts the layout. A click on a circle shows the entity in the title, and
 * the L key toggles the labels.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using UI.NetworkDiagram;

namespace Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            NetworkCanvas canvas = new NetworkCanvas();
            Window window = new Window { Title = "Network", Width = 800, Height = 600, Content = canvas };

            window.Loaded += (sender, e) =>
            {
                Vertice hub = new Vertice(1, "Hub", "The central node", 1, "Node", 100);
                Vertice left = new Vertice(2, "Left", "A node", 0.5, "Node", 101);
                Vertice right = new Vertice(3, "Right", "A node", 0.5, "Node", 102);
                Vertice ship = new Vertice(4, "Ship", "A vessel", 0, "Vessel", 7);

                Edge dashed = new Edge(left, hub, 50, "Left to hub");
                dashed.LineStyle = EdgeLineStyle.Dashed;
                Edge directional = new Edge(ship, right, 100, "Ship to right");
                directional.Directional = true;

                canvas.BindNetworkData(
                    new List<Vertice> { hub, left, right, ship },
                    new List<Edge> { dashed, directional, new Edge(right, hub, 80, "Right to hub") });
                canvas.StartSimulation();
            };

            canvas.NetworkNodeSelected += (entityType, entityID) =>
                window.Title = "Network: " + entityType + " " + entityID;

            window.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.L)
                    canvas.ShowLabels = !canvas.ShowLabels;
            };

            new Application().Run(window);
        }
    }
}
