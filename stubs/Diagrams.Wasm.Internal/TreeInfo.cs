// Stand-in for the outside diagram library (namespace Syncfusion.Blazor.Diagrams.Wasm.Internal), written
// from the project's calls: how a parent's sub-tree is arranged, as the page's layout-info callback sets it.
using System.Collections.Generic;

namespace Syncfusion.Blazor.Diagrams.Wasm.Internal
{
    public enum SubTreeAlignments { Left, Right, Center, Alternate, Balanced }
    public enum SubTreeOrientation { Vertical, Horizontal }

    /// <summary>A parent's children (ids, in data order) and how they are placed below it.</summary>
    public class TreeInfo
    {
        /// <summary>True when any child has children of its own.</summary>
        public bool HasSubTree { get; set; }
        public List<string> Children { get; set; } = new List<string>();
        /// <summary>Children drawn beside the parent, above the others.</summary>
        public List<string> Assistants { get; set; } = new List<string>();
        public SubTreeOrientation Orientation { get; set; } = SubTreeOrientation.Horizontal;
        public SubTreeAlignments Type { get; set; } = SubTreeAlignments.Center;
        /// <summary>Rows of a block of children; none or 0 for one row.</summary>
        public int? Rows { get; set; }
        /// <summary>Shift of the children across the flow.</summary>
        public double? Offset { get; set; }
    }
}
