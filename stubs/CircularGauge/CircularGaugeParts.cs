// Stand-in for the outside circular gauge library (namespace Syncfusion.Blazor.CircularGauge), written
// from the project's calls: the parts of a gauge, which hand their values to the gauge that draws them.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.CircularGauge
{
    /// <summary>A part of a gauge: it joins the part it sits in, for the gauge to draw.</summary>
    public abstract class GaugePart : ComponentBase, IDisposable
    {
        [CascadingParameter] GaugePart Owner { get; set; }

        readonly List<GaugePart> parts = new List<GaugePart>();

        protected override void OnInitialized() => Owner?.parts.Add(this);

        public void Dispose() => Owner?.parts.Remove(this);

        /// <summary>The parts of that kind inside this one, in the order they are written.</summary>
        internal IEnumerable<T> All<T>() => parts.SelectMany(part => part is T found ? new[] { found } : part.All<T>());

        internal T First<T>() => All<T>().FirstOrDefault();
    }

    /// <summary>A part that holds other parts.</summary>
    public abstract class GaugeGroup : GaugePart
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<GaugePart>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "IsFixed", true);
            builder.AddAttribute(3, "ChildContent", ChildContent);
            builder.CloseComponent();
        }
    }

    public class CircularGaugeAxes : GaugeGroup
    {
    }

    /// <summary>An arc from StartAngle to EndAngle, clockwise from the top, that spans Minimum to Maximum.</summary>
    public class CircularGaugeAxis : GaugeGroup
    {
        [Parameter] public double StartAngle { get; set; }
        [Parameter] public double EndAngle { get; set; }
        [Parameter] public double Minimum { get; set; }
        [Parameter] public double Maximum { get; set; }
        [Parameter] public string Radius { get; set; }
    }

    public class CircularGaugeAxisLineStyle : GaugePart
    {
        [Parameter] public double Width { get; set; }
        [Parameter] public string Color { get; set; }
    }

    public class CircularGaugeAxisLabelStyle : GaugeGroup
    {
        [Parameter] public bool UseRangeColor { get; set; }
    }

    public class CircularGaugeAxisLabelFont : GaugePart
    {
        [Parameter] public string Size { get; set; }
        [Parameter] public string FontFamily { get; set; }
        [Parameter] public string FontStyle { get; set; }
    }

    /// <summary>Ticks of Height, Offset inside the axis line.</summary>
    public class CircularGaugeAxisMajorTicks : GaugePart
    {
        [Parameter] public double Height { get; set; }
        [Parameter] public double Offset { get; set; }
        [Parameter] public bool UseRangeColor { get; set; }
    }

    public class CircularGaugeAxisMinorTicks : GaugePart
    {
        [Parameter] public double Height { get; set; }
        [Parameter] public double Width { get; set; }
        [Parameter] public bool UseRangeColor { get; set; }
    }

    public class CircularGaugeAnnotations : GaugeGroup
    {
    }

    /// <summary>Content at Angle, Radius from the centre; ContentTemplate when there is one.</summary>
    public class CircularGaugeAnnotation : GaugePart
    {
        [Parameter] public string Radius { get; set; }
        [Parameter] public double Angle { get; set; }
        [Parameter] public string ZIndex { get; set; }
        [Parameter] public string Content { get; set; }
        [Parameter] public RenderFragment ContentTemplate { get; set; }
    }

    public class CircularGaugeRanges : GaugeGroup
    {
    }

    /// <summary>A coloured band along the axis from Start to End.</summary>
    public class CircularGaugeRange : GaugePart
    {
        [Parameter] public double Start { get; set; }
        [Parameter] public double End { get; set; }
        [Parameter] public string Color { get; set; }
        [Parameter] public string StartWidth { get; set; }
        [Parameter] public string EndWidth { get; set; }
        [Parameter] public double RoundedCornerRadius { get; set; }
    }

    public class CircularGaugePointers : GaugeGroup
    {
    }

    /// <summary>A needle from the centre to Radius, pointing at Value.</summary>
    public class CircularGaugePointer : GaugeGroup
    {
        [Parameter] public double Value { get; set; }
        [Parameter] public string Radius { get; set; }
        [Parameter] public double PointerWidth { get; set; }
    }

    public class CircularGaugePointerAnimation : GaugePart
    {
        [Parameter] public bool Enable { get; set; }
    }

    public class CircularGaugeCap : GaugePart
    {
        [Parameter] public double Radius { get; set; }
    }

    /// <summary>The needle's part behind the centre.</summary>
    public class CircularGaugeNeedleTail : GaugePart
    {
        [Parameter] public string Length { get; set; }
    }
}
