// Stand-in for the outside diagram library, written from the project's calls: places the nodes of an
// automatic layout in rows by depth (a mind map to both sides of its root) and aligns them in the diagram.
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Blazor.Diagrams.Wasm.Internal;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    /// <summary>A laid-out sub-tree: node centres across (B) and along (D) the flow, relative to its root's centre, and its bounds.</summary>
    class Block
    {
        public List<(Node Node, double B, double D)> Items { get; } = new List<(Node, double, double)>();
        public double Left, Right, Top, Bottom;
        public double Width => Right - Left;
        public double Height => Bottom - Top;

        public Block()
        {
        }

        public Block(Node node, double across, double along)
        {
            Items.Add((node, 0, 0));
            (Left, Right, Top, Bottom) = (-across / 2, across / 2, -along / 2, along / 2);
        }

        public void Add(Block child, double b, double d)
        {
            Items.AddRange(child.Items.Select(i => (i.Node, i.B + b, i.D + d)));
            (Left, Right) = (Math.Min(Left, child.Left + b), Math.Max(Right, child.Right + b));
            (Top, Bottom) = (Math.Min(Top, child.Top + d), Math.Max(Bottom, child.Bottom + d));
        }

        /// <summary>The same sub-tree growing the other way.</summary>
        public Block Mirror()
        {
            var block = new Block { Left = Left, Right = Right, Top = -Bottom, Bottom = -Top };
            block.Items.AddRange(Items.Select(i => (i.Node, i.B, -i.D)));
            return block;
        }
    }

    /// <summary>The way a layout leads the line from a parent to a child: out of the parent's far side, Trunk across the flow
    /// from its centre, and along the flow; then into the child's side facing the trunk or, with Bus, across the flow that far
    /// before the child's near side and into it.</summary>
    class LayoutLine
    {
        public Node Parent, Child;
        public double Trunk;
        public double? Bus;
        /// <summary>The parent's side towards the child.</summary>
        public Direction Flow;

        /// <summary>The line's corners from the source to the target, while they are the parent and the child.</summary>
        public List<Point> Points(Node source, Node target)
        {
            if (!(source == Parent && target == Child || source == Child && target == Parent)) return null;
            bool down = Flow == Direction.Top || Flow == Direction.Bottom;
            double sign = Flow == Direction.Bottom || Flow == Direction.Right ? 1 : -1;
            // across (a) and along (d) the flow
            Point P(double a, double d) => down ? new Point(a, d) : new Point(d, a);
            var (pw, ph) = SfDiagramWasm.NodeSize(Parent);
            var (cw, ch) = SfDiagramWasm.NodeSize(Child);
            double trunk = (down ? Parent.OffsetX : Parent.OffsetY) + Trunk, ca = down ? Child.OffsetX : Child.OffsetY, cd = down ? Child.OffsetY : Child.OffsetX;
            double near = cd - sign * (down ? ch : cw) / 2;
            var points = new List<Point> { P(trunk, (down ? Parent.OffsetY : Parent.OffsetX) + sign * (down ? ph : pw) / 2) };
            if (Bus is double bus)
                points.AddRange(new[] { P(trunk, near - sign * bus), P(ca, near - sign * bus), P(ca, near) });
            else
                points.AddRange(new[] { P(trunk, cd), P(ca + (trunk < ca ? -1 : 1) * (down ? cw : ch) / 2, cd) });
            if (source == Child) points.Reverse();
            return points;
        }
    }

    class TreeArranger
    {
        readonly Layout layout;
        readonly IList<Node> nodes;
        readonly IList<Connector> connectors;
        readonly HashSet<Node> placed = new HashSet<Node>();
        readonly List<LayoutLine> lines = new List<LayoutLine>();
        readonly bool mindMap, vertical;
        readonly double siblingGap, levelGap;

        public TreeArranger(Layout layout, IList<Node> nodes, IList<Connector> connectors)
        {
            (this.layout, this.nodes, this.connectors) = (layout, nodes, connectors);
            mindMap = layout.Type == LayoutType.MindMap;
            vertical = !mindMap && (layout.Orientation == LayoutOrientation.TopToBottom || layout.Orientation == LayoutOrientation.BottomToTop);
            siblingGap = vertical ? layout.HorizontalSpacing : layout.VerticalSpacing;
            levelGap = vertical ? layout.VerticalSpacing : layout.HorizontalSpacing;
        }

        /// <summary>Sets every node's offset; the whole sits in the diagram by the alignments and margin, or the fixed node stays where it was.</summary>
        public void Arrange(double viewWidth, double viewHeight)
        {
            var fixedNode = nodes.FirstOrDefault(n => n.ID == layout.FixedNode);
            var (fixedX, fixedY) = (fixedNode?.OffsetX ?? 0, fixedNode?.OffsetY ?? 0);
            var forest = new Block();
            double cursor = 0;
            foreach (var root in nodes.OrderBy(n => n.ID == layout.Root ? 0 : HasParent(n) ? 2 : 1).ToList())
            {
                if (placed.Contains(root)) continue;
                var tree = mindMap ? MindMap(root) : Build(root, Children(root));
                forest.Add(tree, cursor - tree.Left, 0);
                cursor += tree.Width + siblingGap;
            }
            int flow = layout.Orientation == LayoutOrientation.BottomToTop || layout.Orientation == LayoutOrientation.RightToLeft ? -1 : 1;
            foreach (var (node, b, d) in forest.Items)
            {
                node.OffsetX = vertical ? b : mindMap ? d : flow * d;
                node.OffsetY = vertical ? flow * d : b;
            }
            foreach (var connector in connectors) connector.LayoutLine = null;
            foreach (var line in lines)
            {
                line.Flow = vertical ? (line.Child.OffsetY > line.Parent.OffsetY ? Direction.Bottom : Direction.Top)
                    : line.Child.OffsetX > line.Parent.OffsetX ? Direction.Right : Direction.Left;
                foreach (var connector in connectors.Where(c => (c.SourceID, c.TargetID) == (line.Parent.ID, line.Child.ID) || (c.SourceID, c.TargetID) == (line.Child.ID, line.Parent.ID)))
                    connector.LayoutLine = line;
            }
            if (fixedNode != null)
            {
                Shift(fixedX - fixedNode.OffsetX, fixedY - fixedNode.OffsetY);
                return;
            }
            double left = nodes.Min(n => n.OffsetX - SfDiagramWasm.NodeSize(n).Width / 2), top = nodes.Min(n => n.OffsetY - SfDiagramWasm.NodeSize(n).Height / 2);
            double width = nodes.Max(n => n.OffsetX + SfDiagramWasm.NodeSize(n).Width / 2) - left, height = nodes.Max(n => n.OffsetY + SfDiagramWasm.NodeSize(n).Height / 2) - top;
            var m = layout.Margin;
            double mLeft = m?.Left ?? 0, mTop = m?.Top ?? 0, mRight = m?.Right ?? 0, mBottom = m?.Bottom ?? 0;
            double across = layout.HorizontalAlignment switch
            {
                HorizontalAlignment.Left => 0, HorizontalAlignment.Right => 1, HorizontalAlignment.Center => 0.5,
                _ => mindMap || vertical ? 0.5 : flow > 0 ? 0 : 1
            };
            double down = layout.VerticalAlignment switch
            {
                VerticalAlignment.Top => 0, VerticalAlignment.Bottom => 1, VerticalAlignment.Center => 0.5,
                _ => !vertical ? 0.5 : flow > 0 ? 0 : 1
            };
            // a layout larger than the room inside the margins overflows it as its alignment says
            Shift(mLeft + across * (viewWidth - mLeft - mRight - width) - left, mTop + down * (viewHeight - mTop - mBottom - height) - top);
        }

        void Shift(double x, double y)
        {
            foreach (var node in nodes)
            {
                node.OffsetX += x;
                node.OffsetY += y;
            }
        }

        (double Across, double Along) Size(Node node) => vertical ? SfDiagramWasm.NodeSize(node) : (SfDiagramWasm.NodeSize(node).Height, SfDiagramWasm.NodeSize(node).Width);

        Node Find(string id) => nodes.FirstOrDefault(n => n.ID == id && !placed.Contains(n));

        bool HasParent(Node node) => connectors.Any(c => c.TargetID == node.ID && c.SourceID != node.ID && nodes.Any(n => n.ID == c.SourceID));

        /// <summary>Ids of the node's children not yet placed; a mind map follows its links both ways.</summary>
        List<string> Children(Node node) => connectors
            .Select(c => c.SourceID == node.ID ? c.TargetID : mindMap && c.TargetID == node.ID ? c.SourceID : null)
            .Where(id => id != null && Find(id) != null).ToList();

        /// <summary>The node with the given children below it, as the layout-info callback arranges them.</summary>
        Block Build(Node node, List<string> children)
        {
            placed.Add(node);
            var (across, along) = Size(node);
            var block = new Block(node, across, along);
            if (children.Count == 0) return block;
            var info = new TreeInfo { Children = children, HasSubTree = children.Any(id => Children(Find(id)).Count > 0) };
            if (layout.Type == LayoutType.OrganizationalChart && layout.GetLayoutInfo != null)
                info = layout.GetLayoutInfo(node, info);
            double top = along / 2 + levelGap;
            foreach (var id in info.Assistants)
            {
                if (Find(id) is not Node assistant) continue;
                var a = Build(assistant, Children(assistant));
                block.Add(a, siblingGap / 2 - a.Left, top - a.Top);
                Line(node, assistant, 0, null);
                top += a.Height + levelGap;
            }
            var blocks = new List<Block>();
            foreach (var id in info.Children)
            {
                if (Find(id) is Node child) blocks.Add(Build(child, Children(child)));
            }
            if (blocks.Count > 0) Place(block, blocks, info, across / 2, top);
            return block;
        }

        void Line(Node parent, Node child, double trunk, double? bus) => lines.Add(new LayoutLine { Parent = parent, Child = child, Trunk = trunk, Bus = bus });

        void Place(Block parent, List<Block> blocks, TreeInfo info, double half, double top)
        {
            double offset = info.Offset ?? 0;
            var node = parent.Items[0].Node;
            if (info.Rows > 0 || (info.Orientation == SubTreeOrientation.Horizontal && info.Type == SubTreeAlignments.Balanced))
            {
                // a block of that many rows (balanced: about as many as columns), its columns split by the parent's
                // line (one more on the left), which runs down between them; each row is reached by a bus above it
                int columns = info.Rows > 0 ? (blocks.Count + info.Rows.Value - 1) / info.Rows.Value : (int)Math.Ceiling(Math.Sqrt(blocks.Count));
                double width = blocks.Max(c => c.Width) + siblingGap, height = blocks.Max(c => c.Height) + levelGap;
                for (int i = 0; i < blocks.Count; i++)
                {
                    parent.Add(blocks[i], offset + (i % columns - (columns + 1) / 2 + 0.5) * width - (blocks[i].Left + blocks[i].Right) / 2,
                        top + i / columns * height - blocks[i].Top);
                    Line(node, blocks[i].Items[0].Node, offset, levelGap / 2);
                }
            }
            else if (info.Orientation == SubTreeOrientation.Horizontal)
            {
                // one row, each sub-tree as close to the last as its nodes allow: ending at the parent's
                // far side, starting at its near side, or centred
                var row = new Block();
                foreach (var c in blocks)
                    row.Add(c, row.Items.Count == 0 ? -c.Left : Beside(row, c, top - c.Top), top - c.Top);
                double start = info.Type == SubTreeAlignments.Left ? half - row.Right : info.Type == SubTreeAlignments.Right ? -half : -row.Right / 2;
                parent.Add(row, offset + start, 0);
                foreach (var c in blocks) Line(node, c.Items[0].Node, 0, levelGap / 2);
            }
            else
            {
                // stacked below the parent: left or right of its centre line, on it, or on both sides; the line runs
                // along it and into each child's side
                var cursors = new[] { top, top, top };
                for (int i = 0; i < blocks.Count; i++)
                {
                    var c = blocks[i];
                    int side = info.Type switch
                    {
                        SubTreeAlignments.Left => -1,
                        SubTreeAlignments.Right => 1,
                        SubTreeAlignments.Alternate => i % 2 == 0 ? -1 : 1,
                        SubTreeAlignments.Balanced => i < (blocks.Count + 1) / 2 ? -1 : 1,
                        _ => 0
                    };
                    double b = side < 0 ? -siblingGap / 2 - c.Right : side > 0 ? siblingGap / 2 - c.Left : -(c.Left + c.Right) / 2;
                    parent.Add(c, offset + b, cursors[side + 1] - c.Top);
                    cursors[side + 1] += c.Height + levelGap;
                    Line(node, c.Items[0].Node, offset, null);
                }
            }
        }

        /// <summary>Least place across the flow for the next sub-tree so that none of its nodes meets a node of the row.</summary>
        double Beside(Block row, Block next, double d) => row.Items.SelectMany(p => next.Items
            .Where(q => Math.Abs(q.D + d - p.D) < (Size(p.Node).Along + Size(q.Node).Along) / 2)
            .Select(q => p.B + (Size(p.Node).Across + Size(q.Node).Across) / 2 + siblingGap - q.B)).DefaultIfEmpty(row.Right - next.Left).Max();

        /// <summary>The root with its branches to the right and to the left, as GetBranch or the row names the side.</summary>
        Block MindMap(Node root)
        {
            var right = new List<string>();
            var left = new List<string>();
            foreach (var id in Children(root))
            {
                var branch = Branch(Find(id));
                bool toLeft = branch == BranchTypes.Left || branch == BranchTypes.SubLeft ||
                    (branch != BranchTypes.Right && branch != BranchTypes.SubRight && left.Count < right.Count);
                (toLeft ? left : right).Add(id);
            }
            var block = Build(root, right);
            block.Add(Build(root, left).Mirror(), 0, 0);
            return block;
        }

        BranchTypes? Branch(Node node) => layout.GetBranch != null ? layout.GetBranch(node)
            : node.Data?.GetType().GetProperties().FirstOrDefault(p => p.PropertyType == typeof(BranchTypes))?.GetValue(node.Data) as BranchTypes?;
    }
}
