// Stand-ins for the plug-ins and engine modules that src/ names but that do no work here: the A*
// pathfinding project (graph updates are recorded), the post-processing stack (the profile in use
// is kept), and the empty UnityEngine.AI, .Playables and .Purchasing namespaces that scripts import.
// They are not those packages: written from the callers in src/.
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

/// <summary>The pathfinding system; UpdateGraphs records the last region it was asked to recompute.</summary>
public class AstarPath
{
    public static AstarPath active { get; } = new AstarPath();
    public Pathfinding.GraphUpdateObject lastUpdate { get; private set; }
    public int updateCount { get; private set; }
    public void UpdateGraphs(Pathfinding.GraphUpdateObject update)
    {
        lastUpdate = update;
        updateCount++;
    }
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
