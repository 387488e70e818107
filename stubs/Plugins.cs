// Stand-ins for the plug-ins and engine modules that src/ names but that do no work here: the A*
// pathfinding project (graph updates are recorded), the post-processing stack (the profile in use
// is kept), and the empty UnityEngine.AI, .Playables and .Purchasing namespaces that scripts import.
// They are not those packages: written from the callers in src/.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    /// <summary>A region of the navigation graph to recompute.</summary>
    public class GraphUpdateObject
    {
        public Bounds bounds;
        public GraphUpdateObject(Bounds bounds) { this.bounds = bounds; }
    }
}

/// <summary>The pathfinding system; UpdateGraphs records what it was asked to recompute.</summary>
public class AstarPath
{
    public static AstarPath active { get; } = new AstarPath();
    public readonly List<Pathfinding.GraphUpdateObject> updates = new List<Pathfinding.GraphUpdateObject>();
    public void UpdateGraphs(Pathfinding.GraphUpdateObject update) { updates.Add(update); }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : Object { }

    /// <summary>Applies a post-processing profile to the camera it sits on.</summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}

namespace UnityEngine.AI { internal static class Module { } }
namespace UnityEngine.Playables { internal static class Module { } }
namespace UnityEngine.Purchasing { internal static class Module { } }
