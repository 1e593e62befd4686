/*
 * Shows a diagram 640px tall at the /Template route, holding two HTML-shaped nodes whose content
 * comes from one node template. OnInitialized fills the shared nodes field before the first
 * render, and BuildRenderTree passes that collection to the diagram's Nodes parameter.
 * BuildRenderTree also adds snap settings with every snap flag cleared and a templates block. The
 * template checks each node's ID: "node1" gets a speedometer-style circular gauge, "node2" gets a
 * calendar, and any other ID gets only whitespace. The ID strings in OnInitialized and in the
 * template must match, or a node renders empty.
 */
using System;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages
{
    /// <summary>
    /// The route is singular ("/Template") even though the class is named Templates, so links must
    /// use the route string, not the class name.
    /// </summary>
    [Microsoft.AspNetCore.Components.RouteAttribute("/Template")]
    public class Templates : Microsoft.AspNetCore.Components.ComponentBase
    {
        Syncfusion.Blazor.Diagrams.Wasm.SnapSettings snapSettings;
        Syncfusion.Blazor.Diagrams.Wasm.SnapConstraints Constraints;
        /// <summary>
        /// Builds the page as a tree of render frames. Each frame carries a sequence number that
        /// Blazor's diff uses to match frames between renders, so every number stays fixed to its
        /// position and increases through the method. Each nested lambda (__builder2 to __builder8)
        /// is a RenderFragment that the owning child component runs when it renders its content,
        /// not at this point, so its frames belong to that child's tree.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "control-section");
            __builder.AddMarkupContent(2, "\r\n    ");
            // Hides diagram resize handles that carry the disabled class. Both nodes' constraints
            // in OnInitialized leave out resizing, so this rule keeps those inactive handles from
            // being drawn.
            __builder.AddMarkupContent(3, "<style>\r\n        .e-diagram-resize-handle.e-disabled {\r\n            fill: #ced4da;\r\n            opacity: 1;\r\n            stroke: #fff;\r\n            visibility: hidden;\r\n        }\r\n    </style>\r\n    ");
            __builder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(4);
            __builder.AddAttribute(5, "Height", "640px");
            // Hands the diagram the nodes field. OnInitialized runs before the first render, so
            // the collection read here already holds both nodes. TypeCheck only pins the
            // argument's static type.
            __builder.AddAttribute(6, "Nodes", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(nodes));
            __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(8, "\r\n        ");
                __builder2.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.SnapSettings>(9);
                // SnapConstraints.None clears every snap flag, so the canvas shows no gridlines
                // and dragged nodes do not snap.
                __builder2.AddAttribute(10, "Constraints", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Syncfusion.Blazor.Diagrams.Wasm.SnapConstraints>(Syncfusion.Blazor.Diagrams.Wasm.SnapConstraints.None));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(11, "\r\n        ");
                __builder2.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.DiagramTemplates>(12);
                // The diagram calls this RenderFragment<Node> once for each node, with that node
                // as context. The output fills nodes whose shape type is HTML, and both nodes in
                // OnInitialized use that type.
                __builder2.AddAttribute(13, "NodeTemplate", (Microsoft.AspNetCore.Components.RenderFragment<Syncfusion.Blazor.Diagrams.Wasm.Node>)((context) => (__builder3) => {
                    __builder3.AddMarkupContent(14, "\r\n");
                    // Renaming "node1" in OnInitialized without changing it here leaves that node
                    // empty.
                    if (context.ID == "node1")
                    {
                        __builder3.AddContent(15, "                        ");
                        // The gauge is 400px by 400px, the same size that OnInitialized gives
                        // node1, so it fills that node exactly.
                        __builder3.OpenComponent<Syncfusion.Blazor.CircularGauge.SfCircularGauge>(16);
                        __builder3.AddAttribute(17, "Width", "400px");
                        __builder3.AddAttribute(18, "Height", "400px");
                        __builder3.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                            __builder4.AddMarkupContent(20, "\r\n                            ");
                            __builder4.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAxes>(21);
                            __builder4.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                __builder5.AddMarkupContent(23, "\r\n                                ");
                                __builder5.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAxis>(24);
                                // The axis runs from 210 to 150 degrees and wraps past 360, so it
                                // sweeps 150 + 360 - 210 = 300 degrees and leaves a 60-degree gap.
                                // Over the 0 to 120 value range, that makes each unit 300 / 120 =
                                // 2.5 degrees. For example, the pointer value 65 sits 162.5
                                // degrees past the start.
                                __builder5.AddAttribute(25, "StartAngle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(210));
                                __builder5.AddAttribute(26, "EndAngle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(150));
                                __builder5.AddAttribute(27, "Minimum", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                __builder5.AddAttribute(28, "Maximum", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(120));
                                // The axis radius is a percentage of the gauge's available radius,
                                // so it scales with the 400px size set above.
                                __builder5.AddAttribute(29, "Radius", "80%");
                                __builder5.AddAttribute(30, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                    __builder6.AddMarkupContent(31, "\r\n                                    ");
                                    __builder6.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAxisLineStyle>(32);
                                    __builder6.AddAttribute(33, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(10));
                                    // The axis line is 10 wide but transparent, so the visible arc
                                    // comes only from the three coloured ranges below, which have
                                    // the same width.
                                    __builder6.AddAttribute(34, "Color", "transparent");
                                    __builder6.CloseComponent();
                                    __builder6.AddMarkupContent(35, "\r\n                                    ");
                                    __builder6.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAxisLabelStyle>(36);
                                    // With UseRangeColor false, labels keep the font styling set
                                    // here instead of taking the colour of the range they fall in.
                                    __builder6.AddAttribute(37, "UseRangeColor", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                                    __builder6.AddAttribute(38, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                        __builder7.AddMarkupContent(39, "\r\n                                        ");
                                        __builder7.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAxisLabelFont>(40);
                                        __builder7.AddAttribute(41, "Size", "12px");
                                        __builder7.AddAttribute(42, "FontFamily", "Roboto");
                                        __builder7.AddAttribute(43, "FontStyle", "Regular");
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(44, "\r\n                                    ");
                                    }
                                    ));
                                    __builder6.CloseComponent();
                                    __builder6.AddMarkupContent(45, "\r\n                                    ");
                                    // Major ticks are 10 long and offset by 5 from the axis. They
                                    // also ignore range colours.
                                    __builder6.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAxisMajorTicks>(46);
                                    __builder6.AddAttribute(47, "Height", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(10));
                                    __builder6.AddAttribute(48, "Offset", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(5));
                                    __builder6.AddAttribute(49, "UseRangeColor", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                                    __builder6.CloseComponent();
                                    __builder6.AddMarkupContent(50, "\r\n                                    ");
                                    __builder6.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAxisMinorTicks>(51);
                                    // Minor ticks have zero height and width, so none are drawn
                                    // and only the major ticks appear.
                                    __builder6.AddAttribute(52, "Height", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                    __builder6.AddAttribute(53, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                    __builder6.AddAttribute(54, "UseRangeColor", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                                    __builder6.CloseComponent();
                                    __builder6.AddMarkupContent(55, "\r\n                                    ");
                                    // Adds two text annotations on the gauge face. At angle 0 with
                                    // radius 30%, the title sits toward the top. At angle 180 with
                                    // radius 40%, the speed readout sits toward the bottom. Each
                                    // one sets both Content and a ContentTemplate holding the same
                                    // text.
                                    __builder6.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAnnotations>(56);
                                    __builder6.AddAttribute(57, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                        __builder7.AddMarkupContent(58, "\r\n                                        ");
                                        __builder7.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAnnotation>(59);
                                        __builder7.AddAttribute(60, "Radius", "30%");
                                        __builder7.AddAttribute(61, "Angle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                        __builder7.AddAttribute(62, "ZIndex", "1");
                                        __builder7.AddAttribute(63, "Content", "Speedometer");
                                        __builder7.AddAttribute(64, "ContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                            __builder8.AddMarkupContent(65, "\r\n                                                ");
                                            // The negative left margin moves the span 33px to the
                                            // left of the annotation's anchor point.
                                            __builder8.AddMarkupContent(66, "<div><span style=\"font-size:14px; color:#9E9E9E; font-family:Regular; margin-left: -33px\">Speedometer</span></div>\r\n                                            ");
                                        }
                                        ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(67, "\r\n                                        ");
                                        __builder7.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeAnnotation>(68);
                                        __builder7.AddAttribute(69, "Radius", "40%");
                                        __builder7.AddAttribute(70, "Angle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(180));
                                        __builder7.AddAttribute(71, "ZIndex", "1");
                                        __builder7.AddAttribute(72, "Content", "65 MPH");
                                        __builder7.AddAttribute(73, "ContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                            __builder8.AddMarkupContent(74, "\r\n                                                ");
                                            // The "65 MPH" text is written here by hand. It
                                            // matches the pointer value set below only because
                                            // both are written as 65, so changing one does not
                                            // change the other.
                                            __builder8.AddMarkupContent(75, "<div><span style=\"font-size:20px; color:#424242; font-family:Regular; margin-left: -33px\">65 MPH</span></div>\r\n                                            ");
                                        }
                                        ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(76, "\r\n                                    ");
                                    }
                                    ));
                                    __builder6.CloseComponent();
                                    __builder6.AddMarkupContent(77, "\r\n                                    ");
                                    // The three ranges, 0–40, 40–80 and 80–120, meet end to end
                                    // and cover the whole 0–120 axis. At 2.5 degrees per unit,
                                    // each band spans 100 degrees of the 300-degree sweep.
                                    __builder6.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeRanges>(78);
                                    __builder6.AddAttribute(79, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                        __builder7.AddMarkupContent(80, "\r\n                                        ");
                                        // StartWidth and EndWidth are equal, so each band keeps a
                                        // constant thickness of 10. RoundedCornerRadius 0 keeps
                                        // square ends where the bands meet.
                                        __builder7.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeRange>(81);
                                        __builder7.AddAttribute(82, "Start", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                        __builder7.AddAttribute(83, "End", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(40));
                                        __builder7.AddAttribute(84, "Color", "#30B32D");
                                        __builder7.AddAttribute(85, "StartWidth", "10");
                                        __builder7.AddAttribute(86, "EndWidth", "10");
                                        __builder7.AddAttribute(87, "RoundedCornerRadius", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(88, "\r\n                                        ");
                                        __builder7.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeRange>(89);
                                        __builder7.AddAttribute(90, "Start", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(40));
                                        __builder7.AddAttribute(91, "End", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(80));
                                        __builder7.AddAttribute(92, "Color", "#FFDD00");
                                        __builder7.AddAttribute(93, "StartWidth", "10");
                                        __builder7.AddAttribute(94, "EndWidth", "10");
                                        __builder7.AddAttribute(95, "RoundedCornerRadius", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(96, "\r\n                                        ");
                                        __builder7.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeRange>(97);
                                        __builder7.AddAttribute(98, "Start", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(80));
                                        __builder7.AddAttribute(99, "End", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(120));
                                        __builder7.AddAttribute(100, "Color", "#F03E3E");
                                        __builder7.AddAttribute(101, "StartWidth", "10");
                                        __builder7.AddAttribute(102, "EndWidth", "10");
                                        __builder7.AddAttribute(103, "RoundedCornerRadius", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(0));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(104, "\r\n                                    ");
                                    }
                                    ));
                                    __builder6.CloseComponent();
                                    __builder6.AddMarkupContent(105, "\r\n                                    ");
                                    __builder6.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugePointers>(106);
                                    __builder6.AddAttribute(107, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                        __builder7.AddMarkupContent(108, "\r\n                                        ");
                                        // A single needle points at a fixed value of 65, which
                                        // falls in the middle band (40–80). Nothing in this class
                                        // changes the value after the first render.
                                        __builder7.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugePointer>(109);
                                        __builder7.AddAttribute(110, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(65));
                                        __builder7.AddAttribute(111, "Radius", "60%");
                                        __builder7.AddAttribute(112, "PointerWidth", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(8));
                                        __builder7.AddAttribute(113, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                            __builder8.AddMarkupContent(114, "\r\n                                            ");
                                            __builder8.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugePointerAnimation>(115);
                                            // With animation on, the needle sweeps from the start
                                            // of the axis to 65 when the gauge first draws.
                                            __builder8.AddAttribute(116, "Enable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                                            __builder8.CloseComponent();
                                            __builder8.AddMarkupContent(117, "\r\n                                            ");
                                            // The cap radius of 7 covers the needle's pivot. The
                                            // tail, 18% long, extends the needle past the centre
                                            // on the opposite side.
                                            __builder8.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeCap>(118);
                                            __builder8.AddAttribute(119, "Radius", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(7));
                                            __builder8.CloseComponent();
                                            __builder8.AddMarkupContent(120, "\r\n                                            ");
                                            __builder8.OpenComponent<Syncfusion.Blazor.CircularGauge.CircularGaugeNeedleTail>(121);
                                            __builder8.AddAttribute(122, "Length", "18%");
                                            __builder8.CloseComponent();
                                            __builder8.AddMarkupContent(123, "\r\n                                        ");
                                        }
                                        ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(124, "\r\n                                    ");
                                    }
                                    ));
                                    __builder6.CloseComponent();
                                    __builder6.AddMarkupContent(125, "\r\n                                ");
                                }
                                ));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(126, "\r\n                            ");
                            }
                            ));
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(127, "\r\n                        ");
                        }
                        ));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(128, "\r\n");
                    }
                    // This is a separate if, not an else-if. Because "node1" and "node2" differ,
                    // at most one branch runs for a given node.
                    if (context.ID == "node2")
                    {
                        __builder3.AddContent(129, "                        ");
                        // The calendar has no parameters set, so it starts with no bound value,
                        // and no code in this class reads the date a user picks.
                        __builder3.OpenComponent<Syncfusion.Blazor.Calendars.SfCalendar<System.Nullable<System.DateTime>>>(130);
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(131, "\r\n");
                    }
                    // This whitespace is emitted for every node, after either branch. A node whose
                    // ID matches neither branch gets only this, so it shows as an empty HTML box.
                    __builder3.AddContent(132, "            ");
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(133, "\r\n    ");
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(134, "\r\n");
            // Closes the outer div. Each Open call in the method is paired with a Close, and the
            // nesting of these pairs is what sets the parent of each frame.
            __builder.CloseElement();
        }
        /// <summary>
        /// The field starts as an empty collection. OnInitialized replaces it with a fresh one
        /// before the first render reads it in BuildRenderTree.
        /// </summary>
        DiagramObjectCollection<Node> nodes = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Runs once, before the first render. It builds the two nodes that the diagram receives
        /// through the Nodes parameter.
        /// </summary>
        protected override void OnInitialized()
        {
            nodes = new DiagramObjectCollection<Node>();
            // Offsets are measured from the node's centre. A 400 by 400 node at (200, 260) covers
            // x from 0 to 400 and y from 60 to 460. The constraint list allows select, drag,
            // pointer events, delete and connector attachment, but not resizing, which matches the
            // hidden disabled handles in the style block.
            Node node1 = new Node()
            {
                ID = "node1",
                Width = 400,
                Height = 400,
                OffsetX = 200,
                Constraints = Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Select | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Drag | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.PointerEvents | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Delete | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.InConnect | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.OutConnect,
                OffsetY = 260,
                Shape = new Shape { Type = Shapes.HTML },
            };
            nodes.Add(node1);
            // This node is 262 by 324 with its centre at (700, 250), so it covers x from 569 to
            // 831. That leaves a gap of 169 between it and node1's right edge at 400. Its
            // constraints are the same as node1's.
            Node node2 = new Node()
            {
                ID = "node2",
                Width = 262,
                Height = 324,
                OffsetX = 700,
                Constraints = Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Select | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Drag | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.PointerEvents | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.Delete | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.InConnect | Syncfusion.Blazor.Diagrams.Wasm.NodeConstraints.OutConnect,
                OffsetY = 250,
                Shape = new Shape { Type = Shapes.HTML },
            };
            // After this call the collection holds exactly two nodes, with the IDs that the
            // template checks for.
            nodes.Add(node2);
            
        }
    }
}
