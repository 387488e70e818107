// Stand-ins for the plug-ins and engine modules that src/ names but that do no work here: the A*
// pathfinding project (graph updates are dropped), the post-processing stack (the profile in use
// is kept), and the empty UnityEngine.AI, .Playables and .Purchasing namespaces that scripts import.
// They are not those packages: written from the callers in src/.
using UnityEngine;

namespace Pathfinding
{
    /// <summary>A region of the navigation graph to recompute.</summary>
    public class GraphUpdateObject
    {
        public GraphUpdateObject(Bounds bounds) { }
    }
}

/// <summary>The pathfinding system; there is no graph here, so UpdateGraphs does nothing.</summary>
public class AstarPath
{
    public static AstarPath active { get; } = new AstarPath();
    public void UpdateGraphs(Pathfinding.GraphUpdateObject update) { }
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
