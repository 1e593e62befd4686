/*
 * Reads numbers back from the SVG the diagram rendered, so tests can compare drawn positions;
 * Rects joins each rectangle's rounded attributes into one comparable string.
 */
using System.Globalization;
using System.Linq;
using AngleSharp.Dom;
using Bunit;

namespace WasmNativeImplementation.Tests
{
    /// <summary>Reads back what the diagram drew.</summary>
    static class Drawing
    {
        /// <summary>
        /// Invariant culture reads "351.42" the same under any locale; a missing or non-numeric
        /// attribute throws.
        /// </summary>
        public static double Attr(IElement element, string name) => double.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture);

        /// <summary>The rectangles of the diagram as "x,y,width,height", rounded.</summary>
        public static string[] Rects(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut) =>
            cut.FindAll(".e-diagram rect").Select(r => string.Join(",", new[] { "x", "y", "width", "height" }
                .Select(a => System.Math.Round(Attr(r, a), 2).ToString(CultureInfo.InvariantCulture)))).ToArray();
    }
}
