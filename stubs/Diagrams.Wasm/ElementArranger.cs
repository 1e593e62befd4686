// Stand-in for the outside diagram library, written from the project's calls: sizes and places
// basic elements (canvas, stack panel, text) the way the pages' comments describe.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Blazor.Diagrams.Wasm
{
    /// <summary>An element placed in diagram coordinates: top-left corner, size and rotation about its centre.</summary>
    public class ElementBox
    {
        public DiagramElement Element { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Angle { get; set; }
        public double PivotX { get; set; }
        public double PivotY { get; set; }
        public List<ElementBox> Children { get; } = new List<ElementBox>();
    }

    public static class ElementArranger
    {
        /// <summary>Size given to an element that has no size, no limits and nothing inside.</summary>
        public const double DefaultSize = 50;

        /// <summary>Places a top-level element: its pivot point lands on its offset.</summary>
        public static ElementBox Arrange(DiagramElement element)
        {
            var (w, h) = Measure(element, true);
            return Place(element, element.OffsetX - element.Pivot.X * w, element.OffsetY - element.Pivot.Y * h, w, h,
                element.OffsetX, element.OffsetY);
        }

        /// <summary>Places an element centred on a point, as a node's template.</summary>
        public static ElementBox ArrangeAt(DiagramElement element, double centerX, double centerY)
        {
            var (w, h) = Measure(element, true);
            return Place(element, centerX - w / 2, centerY - h / 2, w, h, centerX, centerY);
        }

        public static (double Width, double Height) Measure(DiagramElement element, bool topLevel = false)
        {
            double w = element.Width, h = element.Height;
            if (element is Container container && (w == 0 || h == 0) && container.Children.Count > 0)
            {
                var content = ContentSize(container);
                if (w == 0) w = content.Width;
                if (h == 0) h = content.Height;
            }
            else if (element is TextElement text && w == 0)
            {
                // Text width here is a fixed estimate of 7 units per character plus 4, with height
                // 16 when unset, whereas Syncfusion's diagram measures the rendered text in the
                // browser.
                w = (text.Content ?? "").Length * 7 + 4;
                if (h == 0) h = 16;
            }
            else if (element is PathElement path)
            {
                var (_, _, pathWidth, pathHeight) = Figures.Bounds(path.Data);
                if (w == 0) w = pathWidth;
                if (h == 0) h = pathHeight;
            }
            if (topLevel && w == 0 && element.MinWidth == 0) w = DefaultSize;
            if (topLevel && h == 0 && element.MinHeight == 0) h = DefaultSize;
            return (Clamp(w, element.MinWidth, element.MaxWidth), Clamp(h, element.MinHeight, element.MaxHeight));
        }

        static double Clamp(double value, double min, double max)
        {
            if (max > 0 && value > max) value = max;
            return Math.Max(value, min);
        }

        static (double Width, double Height) ContentSize(Container container)
        {
            double w = 0, h = 0;
            foreach (var child in container.Children.OfType<DiagramElement>())
            {
                var (cw, ch) = RotatedBounds(Measure(child), child.RotateAngle);
                var m = child.Margin;
                if (container is StackPanel panel && panel.Orientation == Orientation.Vertical)
                {
                    w = Math.Max(w, m.Left + cw + m.Right);
                    h += m.Top + ch + m.Bottom;
                }
                else if (container is StackPanel)
                {
                    w += m.Left + cw + m.Right;
                    h = Math.Max(h, m.Top + ch + m.Bottom);
                }
                else
                {
                    var at = child.PositionInParent;
                    w = Math.Max(w, at != null ? at.X + cw : m.Left + cw + m.Right);
                    h = Math.Max(h, at != null ? at.Y + ch : m.Top + ch + m.Bottom);
                }
            }
            var p = container.Padding;
            return (w + p.Left + p.Right, h + p.Top + p.Bottom);
        }

        static (double Width, double Height) RotatedBounds((double Width, double Height) size, double angle)
        {
            double a = angle * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(a)), sin = Math.Abs(Math.Sin(a));
            return (size.Width * cos + size.Height * sin, size.Width * sin + size.Height * cos);
        }

        static ElementBox Place(DiagramElement element, double x, double y, double w, double h, double pivotX, double pivotY)
        {
            var box = new ElementBox { Element = element, X = x, Y = y, Width = w, Height = h, Angle = element.RotateAngle, PivotX = pivotX, PivotY = pivotY };
            if (element is not Container container) return box;
            var p = container.Padding;
            double left = x + p.Left, top = y + p.Top, innerW = w - p.Left - p.Right, innerH = h - p.Top - p.Bottom;
            double cursor = 0;
            foreach (var child in container.Children.OfType<DiagramElement>())
            {
                var (cw, ch) = Measure(child);
                var m = child.Margin;
                double cx, cy;
                if (container is StackPanel panel)
                {
                    var (bw, bh) = RotatedBounds((cw, ch), child.RotateAngle);
                    if (panel.Orientation == Orientation.Vertical)
                    {
                        (cx, cw) = Align(child.HorizontalAlignment, left, innerW, cw, m.Left, m.Right, child.Width == 0);
                        cy = top + cursor + m.Top + (bh - ch) / 2;
                        cursor += m.Top + bh + m.Bottom;
                    }
                    else
                    {
                        (cy, ch) = Align((HorizontalAlignment)child.VerticalAlignment, top, innerH, ch, m.Top, m.Bottom, child.Height == 0);
                        cx = left + cursor + m.Left + (bw - cw) / 2;
                        cursor += m.Left + bw + m.Right;
                    }
                }
                else if (child.PositionInParent != null)
                {
                    cx = left + child.PositionInParent.X;
                    cy = top + child.PositionInParent.Y;
                }
                else
                {
                    // a rotated child is placed by its rotated bounds
                    bool plain = child is not Container && child is not TextElement && child is not PathElement;
                    var (bw, bh) = RotatedBounds((cw, ch), child.RotateAngle);
                    (cx, bw) = Align(child.HorizontalAlignment, left, innerW, bw, m.Left, m.Right, plain && child.Width == 0);
                    (cy, bh) = Align((HorizontalAlignment)child.VerticalAlignment, top, innerH, bh, m.Top, m.Bottom, plain && child.Height == 0);
                    if (plain && child.Width == 0) cw = bw; else cx += (bw - cw) / 2;
                    if (plain && child.Height == 0) ch = bh; else cy += (bh - ch) / 2;
                }
                box.Children.Add(Place(child, cx, cy, cw, ch, cx + cw / 2, cy + ch / 2));
            }
            return box;
        }

        /// <summary>Start and length of a child along one axis of its parent. The vertical enum has the same order.</summary>
        static (double Start, double Length) Align(HorizontalAlignment alignment, double start, double room, double length,
            double before, double after, bool noSize)
        {
            if (noSize || (alignment == HorizontalAlignment.Stretch && length == 0))
                return (start + before, Math.Max(0, room - before - after));
            switch (alignment)
            {
                case HorizontalAlignment.Center:
                case HorizontalAlignment.Stretch:
                    return (start + (room - length) / 2 + (before - after) / 2, length);
                case HorizontalAlignment.Right:
                    return (start + room - after - length, length);
                default:
                    return (start + before, length);
            }
        }
    }
}
