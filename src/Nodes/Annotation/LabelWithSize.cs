/*
 * Builds the page at /LabelWithSize: eleven diagram nodes beside a side panel of lists, number
 * boxes, a checkbox and buttons that change the label and size settings of one picked node.
 * OnInitialized fills NodeCollection, which goes to the SfDiagramWasm component and is kept in
 * step through that component's NodesChanged callback. Picking an entry in the Node Selection list
 * stores that node in the node field. Most other panel handlers read that field, change the node
 * or its first annotation, and return early while nothing has been picked. Some edits are wrapped
 * in Diagram.BeginUpdate and EndUpdate, and Save and Load pass a JSON string between the diagram
 * and the data field, so Load expects an earlier Save.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Diagrams.Wasm;
using System.Threading.Tasks;
namespace WasmNativeImplementation.Pages.Nodes.Annotation 
{
	/// <summary>
	/// Binds this component to the /LabelWithSize route template, so the router renders it when
	/// that path is requested; changing the string changes the address that reaches the page.
	/// </summary>
	[Microsoft.AspNetCore.Components.RouteAttribute("/LabelWithSize")]
	public class LabelWithSize : Microsoft.AspNetCore.Components.ComponentBase
	{
		/// <summary>
		/// Describes the whole page as one flat run of open, attribute, content and close calls on
		/// the builder. The integer first argument of each call is a sequence number that the
		/// renderer uses to match frames between renders; the numbers must stay unique and rising
		/// through this method, so a new element needs fresh numbers instead of reused ones. Every
		/// OpenElement or OpenComponent must be closed in the same nesting order, or later siblings
		/// land inside the wrong parent.
		/// </summary>
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Floats the div with id diagram-space left at 70% width and the div with id
			// properties right at 25%. The properties div is emitted first yet still appears on
			// the right because of its float, leaving about 5% of the width as a gap between the
			// two columns.
			__builder.AddMarkupContent(0, "<style>\r\n    #diagram-space {\r\n        width: 70%;\r\n        float: left;\r\n    }\r\n\r\n    #properties {\r\n        width: 25%;\r\n        float: right;\r\n    }\r\n</style>\r\n\r\n");
			// Opens the side panel; it stays open until the CloseElement just before the
			// diagram-space div, so every control emitted until then sits inside it.
			__builder.OpenElement(1, "div");
			__builder.AddAttribute(2, "id", "properties");
			__builder.AddMarkupContent(3, "\r\n\r\n    ");
			__builder.AddMarkupContent(4, "<b> Node Selection:</b>\r\n    ");
			__builder.OpenElement(5, "select");
			__builder.AddAttribute(6, "id", "selectionOption");
			// Wires the Node Selection list to OnSelectNode. An EventCallback created with this
			// component as receiver also triggers a re-render of the component after the handler
			// returns, which the same pattern gives every control below.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(7, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, OnSelectNode
) ) ;
			__builder.AddMarkupContent(8, "\r\n        ");
			__builder.OpenElement(9, "option");
			// The first option of each list is disabled and selected, so the list opens showing a
			// caption such as Nodes that cannot be chosen again. Because the caption can never be
			// chosen, the handler only ever receives one of the listed values; the same pattern
			// repeats for every list below.
			__builder.AddAttribute(10, "disabled", 
#line 21 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(11, "selected", 
#line 21 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(12, "Nodes");
			__builder.CloseElement();
			__builder.AddMarkupContent(13, "\r\n        ");
			__builder.OpenElement(14, "option");
			// Option values are zero-based indexes while the labels count from one: choosing Node
			// 1 sends "0", which OnSelectNode turns into NodeCollection[0], the node with ID
			// "node". The eleven options, values 0 to 10, match the eleven nodes OnInitialized
			// adds; a node added without a matching option cannot be picked, and a value past the
			// last index makes the collection indexer throw.
			__builder.AddAttribute(15, "value", "0");
			__builder.AddContent(16, "Node 1");
			__builder.CloseElement();
			__builder.AddMarkupContent(17, "\r\n        ");
			__builder.OpenElement(18, "option");
			__builder.AddAttribute(19, "value", "1");
			__builder.AddContent(20, "Node 2");
			__builder.CloseElement();
			__builder.AddMarkupContent(21, "\r\n        ");
			__builder.OpenElement(22, "option");
			__builder.AddAttribute(23, "value", "2");
			__builder.AddContent(24, "Node 3");
			__builder.CloseElement();
			__builder.AddMarkupContent(25, "\r\n        ");
			__builder.OpenElement(26, "option");
			__builder.AddAttribute(27, "value", "3");
			__builder.AddContent(28, "Node 4");
			__builder.CloseElement();
			__builder.AddMarkupContent(29, "\r\n        ");
			__builder.OpenElement(30, "option");
			__builder.AddAttribute(31, "value", "4");
			__builder.AddContent(32, "Node 5");
			__builder.CloseElement();
			__builder.AddMarkupContent(33, "\r\n        ");
			__builder.OpenElement(34, "option");
			__builder.AddAttribute(35, "value", "5");
			__builder.AddContent(36, "Node 6");
			__builder.CloseElement();
			__builder.AddMarkupContent(37, "\r\n        ");
			__builder.OpenElement(38, "option");
			__builder.AddAttribute(39, "value", "6");
			__builder.AddContent(40, "Node 7");
			__builder.CloseElement();
			__builder.AddMarkupContent(41, "\r\n        ");
			__builder.OpenElement(42, "option");
			__builder.AddAttribute(43, "value", "7");
			__builder.AddContent(44, "Node 8");
			__builder.CloseElement();
			__builder.AddMarkupContent(45, "\r\n        ");
			__builder.OpenElement(46, "option");
			__builder.AddAttribute(47, "value", "8");
			__builder.AddContent(48, "Node 9");
			__builder.CloseElement();
			__builder.AddMarkupContent(49, "\r\n        ");
			__builder.OpenElement(50, "option");
			__builder.AddAttribute(51, "value", "9");
			__builder.AddContent(52, "Node 10");
			__builder.CloseElement();
			__builder.AddMarkupContent(53, "\r\n        ");
			__builder.OpenElement(54, "option");
			__builder.AddAttribute(55, "value", "10");
			__builder.AddContent(56, "Node 11");
			__builder.CloseElement();
			__builder.AddMarkupContent(57, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(58, "\r\n    <br><br>\r\n\r\n    ");
			__builder.AddMarkupContent(59, "<b>Label Width:</b>\r\n    ");
			__builder.OpenElement(60, "select");
			__builder.AddAttribute(61, "id", "LabelWidthChange");
			// Routes changes of the Label Width list to LabelWidthChange, which edits only the
			// first annotation of the picked node.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(62, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, LabelWidthChange
) ) ;
			__builder.AddMarkupContent(63, "\r\n        ");
			__builder.OpenElement(64, "option");
			__builder.AddAttribute(65, "disabled", 
#line 47 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(66, "selected", 
#line 47 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(67, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(68, "\r\n        ");
			__builder.OpenElement(69, "option");
			// This option is shown as null but sends the text "undefined", which every size
			// handler compares against to clear the property; the remaining options send the
			// numbers 0, 50, 100, 150 and 200 as text. The height, node size, minimum and maximum
			// lists below follow the same layout.
			__builder.AddAttribute(70, "value", "undefined");
			__builder.AddContent(71, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(72, "\r\n        ");
			__builder.OpenElement(73, "option");
			__builder.AddAttribute(74, "value", "0");
			__builder.AddContent(75, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(76, "\r\n        ");
			__builder.OpenElement(77, "option");
			__builder.AddAttribute(78, "value", "50");
			__builder.AddContent(79, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(80, "\r\n        ");
			__builder.OpenElement(81, "option");
			__builder.AddAttribute(82, "value", "100");
			__builder.AddContent(83, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(84, "\r\n        ");
			__builder.OpenElement(85, "option");
			__builder.AddAttribute(86, "value", "150");
			__builder.AddContent(87, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(88, "\r\n        ");
			__builder.OpenElement(89, "option");
			__builder.AddAttribute(90, "value", "200");
			__builder.AddContent(91, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(92, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(93, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(94, "<b>Label Height:</b>\r\n    ");
			__builder.OpenElement(95, "select");
			__builder.AddAttribute(96, "id", "LabelHeightChange");
			// Routes the Label Height list to LabelHeightChange, which mirrors the width handler
			// for the first annotation's Height.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(97, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, LabelHeightChange
) ) ;
			__builder.AddMarkupContent(98, "\r\n        ");
			__builder.OpenElement(99, "option");
			__builder.AddAttribute(100, "disabled", 
#line 66 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(101, "selected", 
#line 66 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(102, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(103, "\r\n        ");
			__builder.OpenElement(104, "option");
			__builder.AddAttribute(105, "value", "undefined");
			__builder.AddContent(106, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(107, "\r\n        ");
			__builder.OpenElement(108, "option");
			__builder.AddAttribute(109, "value", "0");
			__builder.AddContent(110, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(111, "\r\n        ");
			__builder.OpenElement(112, "option");
			__builder.AddAttribute(113, "value", "50");
			__builder.AddContent(114, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(115, "\r\n        ");
			__builder.OpenElement(116, "option");
			__builder.AddAttribute(117, "value", "100");
			__builder.AddContent(118, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(119, "\r\n        ");
			__builder.OpenElement(120, "option");
			__builder.AddAttribute(121, "value", "150");
			__builder.AddContent(122, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(123, "\r\n        ");
			__builder.OpenElement(124, "option");
			__builder.AddAttribute(125, "value", "200");
			__builder.AddContent(126, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(127, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(128, "\r\n    <br>\r\n\r\n    ");
			__builder.AddMarkupContent(129, "<b>Node Width:</b>\r\n    ");
			__builder.OpenElement(130, "select");
			__builder.AddAttribute(131, "id", "NodeWidthChange");
			// Routes the Node Width list to NodeWidthChange; unlike the label lists, this one and
			// the five size lists after it change the node itself rather than its annotation.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(132, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, NodeWidthChange
) ) ;
			__builder.AddMarkupContent(133, "\r\n        ");
			__builder.OpenElement(134, "option");
			__builder.AddAttribute(135, "disabled", 
#line 85 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(136, "selected", 
#line 85 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(137, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(138, "\r\n        ");
			__builder.OpenElement(139, "option");
			__builder.AddAttribute(140, "value", "undefined");
			__builder.AddContent(141, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(142, "\r\n        ");
			__builder.OpenElement(143, "option");
			__builder.AddAttribute(144, "value", "0");
			__builder.AddContent(145, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(146, "\r\n        ");
			__builder.OpenElement(147, "option");
			__builder.AddAttribute(148, "value", "50");
			__builder.AddContent(149, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(150, "\r\n        ");
			__builder.OpenElement(151, "option");
			__builder.AddAttribute(152, "value", "100");
			__builder.AddContent(153, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(154, "\r\n        ");
			__builder.OpenElement(155, "option");
			__builder.AddAttribute(156, "value", "150");
			__builder.AddContent(157, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(158, "\r\n        ");
			__builder.OpenElement(159, "option");
			__builder.AddAttribute(160, "value", "200");
			__builder.AddContent(161, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(162, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(163, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(164, "<b>Node Height:</b>\r\n    ");
			__builder.OpenElement(165, "select");
			__builder.AddAttribute(166, "id", "NodeHeightChange");
			// Routes the Node Height list to NodeHeightChange, with the same "undefined" versus
			// numeric handling as the other size lists.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(167, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, NodeHeightChange
) ) ;
			__builder.AddMarkupContent(168, "\r\n        ");
			__builder.OpenElement(169, "option");
			__builder.AddAttribute(170, "disabled", 
#line 104 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(171, "selected", 
#line 104 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(172, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(173, "\r\n        ");
			__builder.OpenElement(174, "option");
			__builder.AddAttribute(175, "value", "undefined");
			__builder.AddContent(176, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(177, "\r\n        ");
			__builder.OpenElement(178, "option");
			__builder.AddAttribute(179, "value", "0");
			__builder.AddContent(180, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(181, "\r\n        ");
			__builder.OpenElement(182, "option");
			__builder.AddAttribute(183, "value", "50");
			__builder.AddContent(184, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(185, "\r\n        ");
			__builder.OpenElement(186, "option");
			__builder.AddAttribute(187, "value", "100");
			__builder.AddContent(188, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(189, "\r\n        ");
			__builder.OpenElement(190, "option");
			__builder.AddAttribute(191, "value", "150");
			__builder.AddContent(192, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(193, "\r\n        ");
			__builder.OpenElement(194, "option");
			__builder.AddAttribute(195, "value", "200");
			__builder.AddContent(196, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(197, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(198, "\r\n    <br>\r\n\r\n    ");
			__builder.AddMarkupContent(199, "<b>Node MinWidth:</b>\r\n    ");
			__builder.OpenElement(200, "select");
			__builder.AddAttribute(201, "id", "NodeMinWidthChange");
			// The four lists from here to Node MaxHeight feed NodeMinWidthChange,
			// NodeMinHeightChange, NodeMaxWidthChange and NodeMaxHeightChange. Each handler only
			// stores the chosen bound or null; any clamping of the node's size against these
			// bounds is left to the diagram.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(202, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, NodeMinWidthChange
) ) ;
			__builder.AddMarkupContent(203, "\r\n        ");
			__builder.OpenElement(204, "option");
			__builder.AddAttribute(205, "disabled", 
#line 123 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(206, "selected", 
#line 123 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(207, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(208, "\r\n        ");
			__builder.OpenElement(209, "option");
			__builder.AddAttribute(210, "value", "undefined");
			__builder.AddContent(211, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(212, "\r\n        ");
			__builder.OpenElement(213, "option");
			__builder.AddAttribute(214, "value", "0");
			__builder.AddContent(215, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(216, "\r\n        ");
			__builder.OpenElement(217, "option");
			__builder.AddAttribute(218, "value", "50");
			__builder.AddContent(219, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(220, "\r\n        ");
			__builder.OpenElement(221, "option");
			__builder.AddAttribute(222, "value", "100");
			__builder.AddContent(223, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(224, "\r\n        ");
			__builder.OpenElement(225, "option");
			__builder.AddAttribute(226, "value", "150");
			__builder.AddContent(227, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(228, "\r\n        ");
			__builder.OpenElement(229, "option");
			__builder.AddAttribute(230, "value", "200");
			__builder.AddContent(231, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(232, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(233, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(234, "<b>Node MinHeight:</b>\r\n    ");
			__builder.OpenElement(235, "select");
			__builder.AddAttribute(236, "id", "NodeMinHeightChange");
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(237, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, NodeMinHeightChange
) ) ;
			__builder.AddMarkupContent(238, "\r\n        ");
			__builder.OpenElement(239, "option");
			__builder.AddAttribute(240, "disabled", 
#line 142 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(241, "selected", 
#line 142 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(242, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(243, "\r\n        ");
			__builder.OpenElement(244, "option");
			__builder.AddAttribute(245, "value", "undefined");
			__builder.AddContent(246, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(247, "\r\n        ");
			__builder.OpenElement(248, "option");
			__builder.AddAttribute(249, "value", "0");
			__builder.AddContent(250, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(251, "\r\n        ");
			__builder.OpenElement(252, "option");
			__builder.AddAttribute(253, "value", "50");
			__builder.AddContent(254, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(255, "\r\n        ");
			__builder.OpenElement(256, "option");
			__builder.AddAttribute(257, "value", "100");
			__builder.AddContent(258, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(259, "\r\n        ");
			__builder.OpenElement(260, "option");
			__builder.AddAttribute(261, "value", "150");
			__builder.AddContent(262, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(263, "\r\n        ");
			__builder.OpenElement(264, "option");
			__builder.AddAttribute(265, "value", "200");
			__builder.AddContent(266, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(267, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(268, "\r\n    <br>\r\n\r\n    ");
			__builder.AddMarkupContent(269, "<b>Node MaxWidth:</b>\r\n    ");
			__builder.OpenElement(270, "select");
			__builder.AddAttribute(271, "id", "NodeMaxWidthChange");
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(272, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, NodeMaxWidthChange
) ) ;
			__builder.AddMarkupContent(273, "\r\n        ");
			__builder.OpenElement(274, "option");
			__builder.AddAttribute(275, "disabled", 
#line 161 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(276, "selected", 
#line 161 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(277, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(278, "\r\n        ");
			__builder.OpenElement(279, "option");
			__builder.AddAttribute(280, "value", "undefined");
			__builder.AddContent(281, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(282, "\r\n        ");
			__builder.OpenElement(283, "option");
			__builder.AddAttribute(284, "value", "0");
			__builder.AddContent(285, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(286, "\r\n        ");
			__builder.OpenElement(287, "option");
			__builder.AddAttribute(288, "value", "50");
			__builder.AddContent(289, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(290, "\r\n        ");
			__builder.OpenElement(291, "option");
			__builder.AddAttribute(292, "value", "100");
			__builder.AddContent(293, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(294, "\r\n        ");
			__builder.OpenElement(295, "option");
			__builder.AddAttribute(296, "value", "150");
			__builder.AddContent(297, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(298, "\r\n        ");
			__builder.OpenElement(299, "option");
			__builder.AddAttribute(300, "value", "200");
			__builder.AddContent(301, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(302, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(303, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(304, "<b>Node MaxHeight:</b>\r\n    ");
			__builder.OpenElement(305, "select");
			__builder.AddAttribute(306, "id", "NodeMaxHeightChange");
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(307, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, NodeMaxHeightChange
) ) ;
			__builder.AddMarkupContent(308, "\r\n        ");
			__builder.OpenElement(309, "option");
			__builder.AddAttribute(310, "disabled", 
#line 180 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(311, "selected", 
#line 180 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(312, "undefined");
			__builder.CloseElement();
			__builder.AddMarkupContent(313, "\r\n        ");
			__builder.OpenElement(314, "option");
			__builder.AddAttribute(315, "value", "undefined");
			__builder.AddContent(316, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(317, "\r\n        ");
			__builder.OpenElement(318, "option");
			__builder.AddAttribute(319, "value", "0");
			__builder.AddContent(320, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(321, "\r\n        ");
			__builder.OpenElement(322, "option");
			__builder.AddAttribute(323, "value", "50");
			__builder.AddContent(324, "50");
			__builder.CloseElement();
			__builder.AddMarkupContent(325, "\r\n        ");
			__builder.OpenElement(326, "option");
			__builder.AddAttribute(327, "value", "100");
			__builder.AddContent(328, "100");
			__builder.CloseElement();
			__builder.AddMarkupContent(329, "\r\n        ");
			__builder.OpenElement(330, "option");
			__builder.AddAttribute(331, "value", "150");
			__builder.AddContent(332, "150");
			__builder.CloseElement();
			__builder.AddMarkupContent(333, "\r\n        ");
			__builder.OpenElement(334, "option");
			__builder.AddAttribute(335, "value", "200");
			__builder.AddContent(336, "200");
			__builder.CloseElement();
			__builder.AddMarkupContent(337, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(338, "\r\n    <br>\r\n\r\n    ");
			__builder.AddMarkupContent(339, "<b> OffsetX</b>\r\n    ");
			__builder.OpenElement(340, "select");
			__builder.AddAttribute(341, "id", "poffsetx");
			// Routes the OffsetX list to LabelOffsetXChange; its values 0, 0.5 and 1 are written
			// with a dot, and the handler parses them with the invariant culture so the dot is
			// read the same on every browser locale.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(342, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, LabelOffsetXChange
) ) ;
			__builder.AddMarkupContent(343, "\r\n        ");
			__builder.OpenElement(344, "option");
			__builder.AddAttribute(345, "disabled", 
#line 200 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(346, "selected", 
#line 200 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(347, "offsetx");
			__builder.CloseElement();
			__builder.AddMarkupContent(348, "\r\n        ");
			__builder.OpenElement(349, "option");
			__builder.AddAttribute(350, "value", "0");
			__builder.AddContent(351, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(352, "\r\n        ");
			__builder.OpenElement(353, "option");
			__builder.AddAttribute(354, "value", "0.5");
			__builder.AddContent(355, "0.5");
			__builder.CloseElement();
			__builder.AddMarkupContent(356, "\r\n        ");
			__builder.OpenElement(357, "option");
			__builder.AddAttribute(358, "value", "1");
			__builder.AddContent(359, "1");
			__builder.CloseElement();
			__builder.AddMarkupContent(360, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(361, "<br>\r\n    ");
			__builder.AddMarkupContent(362, "<b>OffsetY:</b>\r\n    ");
			__builder.OpenElement(363, "select");
			__builder.AddAttribute(364, "id", "poffsetx");
			// Routes this second offset list to LabelOffsetYChange, which changes only the Y part
			// of the first annotation's offset, using the same three values as the X list.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(365, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, LabelOffsetYChange
) ) ;
			__builder.AddMarkupContent(366, "\r\n        ");
			__builder.OpenElement(367, "option");
			__builder.AddAttribute(368, "disabled", 
#line 219 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(369, "selected", 
#line 219 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(370, "offsetx");
			__builder.CloseElement();
			__builder.AddMarkupContent(371, "\r\n        ");
			__builder.OpenElement(372, "option");
			__builder.AddAttribute(373, "value", "0");
			__builder.AddContent(374, "0");
			__builder.CloseElement();
			__builder.AddMarkupContent(375, "\r\n        ");
			__builder.OpenElement(376, "option");
			__builder.AddAttribute(377, "value", "0.5");
			__builder.AddContent(378, "0.5");
			__builder.CloseElement();
			__builder.AddMarkupContent(379, "\r\n        ");
			__builder.OpenElement(380, "option");
			__builder.AddAttribute(381, "value", "1");
			__builder.AddContent(382, "1");
			__builder.CloseElement();
			__builder.AddMarkupContent(383, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(384, "<br>\r\n    <br>\r\n\r\n    ");
			__builder.AddMarkupContent(385, "<b>Rotate Angle</b>\r\n    ");
			__builder.OpenElement(386, "input");
			__builder.AddAttribute(387, "type", "number");
			// The number box starts at 0 with bounds 0 to 360 and step 5; these bounds act on the
			// browser's stepping arrows, and the typed text is what RotateAngleChange receives.
			__builder.AddAttribute(388, "value", "0");
			__builder.AddAttribute(389, "min", "0");
			__builder.AddAttribute(390, "max", "360");
			__builder.AddAttribute(391, "step", "5");
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(392, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, RotateAngleChange
) ) ;
			__builder.CloseElement();
			__builder.AddMarkupContent(393, "\r\n\r\n    ");
			__builder.OpenElement(394, "input");
			__builder.AddAttribute(395, "type", "checkbox");
			// The checkbox always starts checked, whatever the picked node's label visibility is.
			// For a checkbox, the onchange event carries a bool in ChangeEventArgs.Value, which
			// NodeVisibleChange casts directly.
			__builder.AddAttribute(396, "checked", 
#line 243 "LabelWithSize.cshtml"
                         true

#line default
);
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(397, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, NodeVisibleChange
) ) ;
			__builder.CloseElement();
			__builder.AddMarkupContent(398, " Visible\r\n\r\n    <br><br>\r\n    Style\r\n    <br>\r\n    ");
			__builder.OpenElement(399, "button");
			// The UpdateStyle button does not use the Node Selection list; its handler always
			// restyles the first label of the node at index 4 in NodeCollection.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(400, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(            this, UpdateStyle
) ) ;
			__builder.AddContent(401, "UpdateStyle");
			__builder.CloseElement();
			__builder.AddMarkupContent(402, "<br>\r\n    ");
			__builder.AddMarkupContent(403, "<b>Fill:</b>\r\n    ");
			__builder.OpenElement(404, "select");
			// The Fill list sends plain color names such as "Blue" or "Transparent", which
			// FillColorChange stores unchanged as the label's fill text.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(405, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, FillColorChange
) ) ;
			__builder.AddMarkupContent(406, "\r\n        ");
			__builder.OpenElement(407, "option");
			__builder.AddAttribute(408, "disabled", 
#line 251 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(409, "selected", 
#line 251 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(410, "Fill");
			__builder.CloseElement();
			__builder.AddMarkupContent(411, "\r\n        ");
			__builder.OpenElement(412, "option");
			__builder.AddAttribute(413, "value", "Transparent");
			__builder.AddContent(414, "Transparent");
			__builder.CloseElement();
			__builder.AddMarkupContent(415, "\r\n        ");
			__builder.OpenElement(416, "option");
			__builder.AddAttribute(417, "value", "Blue");
			__builder.AddContent(418, "Blue");
			__builder.CloseElement();
			__builder.AddMarkupContent(419, "\r\n        ");
			__builder.OpenElement(420, "option");
			__builder.AddAttribute(421, "value", "Yellow");
			__builder.AddContent(422, "Yellow");
			__builder.CloseElement();
			__builder.AddMarkupContent(423, "\r\n        ");
			__builder.OpenElement(424, "option");
			__builder.AddAttribute(425, "value", "Green");
			__builder.AddContent(426, "Green");
			__builder.CloseElement();
			__builder.AddMarkupContent(427, "\r\n        ");
			__builder.OpenElement(428, "option");
			__builder.AddAttribute(429, "value", "Brown");
			__builder.AddContent(430, "Brown");
			__builder.CloseElement();
			__builder.AddMarkupContent(431, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(432, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(433, "<b>TextAlign:</b>\r\n    ");
			__builder.OpenElement(434, "select");
			// The TextAlign option values Center, Left, Right and Justify are parsed with
			// Enum.Parse, which by default matches member names exactly, including case. A new
			// option therefore needs a value spelled exactly like a TextAlign member, or the
			// handler throws.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(435, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, TextAlignChange
) ) ;
			__builder.AddMarkupContent(436, "\r\n        ");
			__builder.OpenElement(437, "option");
			__builder.AddAttribute(438, "disabled", 
#line 264 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(439, "selected", 
#line 264 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(440, "Center");
			__builder.CloseElement();
			__builder.AddMarkupContent(441, "\r\n        ");
			__builder.OpenElement(442, "option");
			__builder.AddAttribute(443, "value", "Center");
			__builder.AddContent(444, "Center");
			__builder.CloseElement();
			__builder.AddMarkupContent(445, "\r\n        ");
			__builder.OpenElement(446, "option");
			__builder.AddAttribute(447, "value", "Left");
			__builder.AddContent(448, "Left");
			__builder.CloseElement();
			__builder.AddMarkupContent(449, "\r\n        ");
			__builder.OpenElement(450, "option");
			__builder.AddAttribute(451, "value", "Right");
			__builder.AddContent(452, "Right");
			__builder.CloseElement();
			__builder.AddMarkupContent(453, "\r\n        ");
			__builder.OpenElement(454, "option");
			__builder.AddAttribute(455, "value", "Justify");
			__builder.AddContent(456, "Justify");
			__builder.CloseElement();
			__builder.AddMarkupContent(457, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(458, "<br>\r\n    ");
			__builder.AddMarkupContent(459, "<b>TextDecoration:</b>\r\n    ");
			__builder.OpenElement(460, "select");
			// TextDecoration values None, Overline, Underline and LineThrough must likewise match
			// the TextDecoration member names exactly for Enum.Parse to succeed.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(461, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, TextDecorationChange
) ) ;
			__builder.AddMarkupContent(462, "\r\n        ");
			__builder.OpenElement(463, "option");
			__builder.AddAttribute(464, "disabled", 
#line 277 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(465, "selected", 
#line 277 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(466, "None");
			__builder.CloseElement();
			__builder.AddMarkupContent(467, "\r\n        ");
			__builder.OpenElement(468, "option");
			__builder.AddAttribute(469, "value", "None");
			__builder.AddContent(470, "None");
			__builder.CloseElement();
			__builder.AddMarkupContent(471, "\r\n        ");
			__builder.OpenElement(472, "option");
			__builder.AddAttribute(473, "value", "Overline");
			__builder.AddContent(474, "Overline");
			__builder.CloseElement();
			__builder.AddMarkupContent(475, "\r\n        ");
			__builder.OpenElement(476, "option");
			__builder.AddAttribute(477, "value", "Underline");
			__builder.AddContent(478, "Underline");
			__builder.CloseElement();
			__builder.AddMarkupContent(479, "\r\n        ");
			__builder.OpenElement(480, "option");
			__builder.AddAttribute(481, "value", "LineThrough");
			__builder.AddContent(482, "LineThrough");
			__builder.CloseElement();
			__builder.AddMarkupContent(483, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(484, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(485, "<b>TextOverflow:</b>\r\n    ");
			__builder.OpenElement(486, "select");
			// TextOverflow values Wrap, Clip and Ellipsis are parsed the same way into the
			// TextOverflow enum on the first annotation's style.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(487, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, TextOverflowChange
) ) ;
			__builder.AddMarkupContent(488, "\r\n        ");
			__builder.OpenElement(489, "option");
			__builder.AddAttribute(490, "disabled", 
#line 290 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(491, "selected", 
#line 290 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(492, "None");
			__builder.CloseElement();
			__builder.AddMarkupContent(493, "\r\n        ");
			__builder.OpenElement(494, "option");
			__builder.AddAttribute(495, "value", "Wrap");
			__builder.AddContent(496, "Wrap");
			__builder.CloseElement();
			__builder.AddMarkupContent(497, "\r\n        ");
			__builder.OpenElement(498, "option");
			__builder.AddAttribute(499, "value", "Clip");
			__builder.AddContent(500, "Clip");
			__builder.CloseElement();
			__builder.AddMarkupContent(501, "\r\n        ");
			__builder.OpenElement(502, "option");
			__builder.AddAttribute(503, "value", "Ellipsis");
			__builder.AddContent(504, "Ellipsis");
			__builder.CloseElement();
			__builder.AddMarkupContent(505, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(506, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(507, "<b>TextWrapping:</b>\r\n    ");
			__builder.OpenElement(508, "select");
			// TextWrapping values WrapWithOverflow, Wrap and NoWrap are parsed into the TextWrap
			// enum; the option text and the enum member name must agree letter for letter.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(509, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, TextWrappingChange
) ) ;
			__builder.AddMarkupContent(510, "\r\n        ");
			__builder.OpenElement(511, "option");
			__builder.AddAttribute(512, "disabled", 
#line 303 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(513, "selected", 
#line 303 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(514, "WrapWithOverflow");
			__builder.CloseElement();
			__builder.AddMarkupContent(515, "\r\n        ");
			__builder.OpenElement(516, "option");
			__builder.AddAttribute(517, "value", "WrapWithOverflow");
			__builder.AddContent(518, "WrapWithOverflow");
			__builder.CloseElement();
			__builder.AddMarkupContent(519, "\r\n        ");
			__builder.OpenElement(520, "option");
			__builder.AddAttribute(521, "value", "Wrap");
			__builder.AddContent(522, "Wrap");
			__builder.CloseElement();
			__builder.AddMarkupContent(523, "\r\n        ");
			__builder.OpenElement(524, "option");
			__builder.AddAttribute(525, "value", "NoWrap");
			__builder.AddContent(526, "NoWrap");
			__builder.CloseElement();
			__builder.AddMarkupContent(527, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(528, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(529, "<b> Vertical Alignment</b>\r\n    ");
			__builder.OpenElement(530, "select");
			__builder.AddAttribute(531, "id", "valignment");
			// Vertical alignment choices Stretch, Top, Bottom, Center and Auto are parsed into
			// VerticalAlignment by LabelVAlignment and set on the first annotation, not on the
			// node.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(532, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, LabelVAlignment
) ) ;
			__builder.AddMarkupContent(533, "\r\n        ");
			__builder.OpenElement(534, "option");
			__builder.AddAttribute(535, "disabled", 
#line 316 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(536, "selected", 
#line 316 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(537, "Alignment");
			__builder.CloseElement();
			__builder.AddMarkupContent(538, "\r\n        ");
			__builder.OpenElement(539, "option");
			__builder.AddAttribute(540, "value", "Stretch");
			__builder.AddContent(541, "Stretch");
			__builder.CloseElement();
			__builder.AddMarkupContent(542, "\r\n        ");
			__builder.OpenElement(543, "option");
			__builder.AddAttribute(544, "value", "Top");
			__builder.AddContent(545, "Top");
			__builder.CloseElement();
			__builder.AddMarkupContent(546, "\r\n        ");
			__builder.OpenElement(547, "option");
			__builder.AddAttribute(548, "value", "Bottom");
			__builder.AddContent(549, "Bottom");
			__builder.CloseElement();
			__builder.AddMarkupContent(550, "\r\n        ");
			__builder.OpenElement(551, "option");
			__builder.AddAttribute(552, "value", "Center");
			__builder.AddContent(553, "Center");
			__builder.CloseElement();
			__builder.AddMarkupContent(554, "\r\n        ");
			__builder.OpenElement(555, "option");
			__builder.AddAttribute(556, "value", "Auto");
			__builder.AddContent(557, "Auto");
			__builder.CloseElement();
			__builder.AddMarkupContent(558, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(559, "<br>\r\n    ");
			__builder.AddMarkupContent(560, "<b> Horzontal Alignment</b>\r\n    ");
			__builder.OpenElement(561, "select");
			__builder.AddAttribute(562, "id", "halignment");
			// Horizontal alignment choices Stretch, Left, Right, Center and Auto go through
			// LabelHAlignment into HorizontalAlignment on the first annotation.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(563, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, LabelHAlignment
) ) ;
			__builder.AddMarkupContent(564, "\r\n        ");
			__builder.OpenElement(565, "option");
			__builder.AddAttribute(566, "disabled", 
#line 330 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(567, "selected", 
#line 330 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(568, "Alignment");
			__builder.CloseElement();
			__builder.AddMarkupContent(569, "\r\n        ");
			__builder.OpenElement(570, "option");
			__builder.AddAttribute(571, "value", "Stretch");
			__builder.AddContent(572, "Stretch");
			__builder.CloseElement();
			__builder.AddMarkupContent(573, "\r\n        ");
			__builder.OpenElement(574, "option");
			__builder.AddAttribute(575, "value", "Left");
			__builder.AddContent(576, "Left");
			__builder.CloseElement();
			__builder.AddMarkupContent(577, "\r\n        ");
			__builder.OpenElement(578, "option");
			__builder.AddAttribute(579, "value", "Right");
			__builder.AddContent(580, "Right");
			__builder.CloseElement();
			__builder.AddMarkupContent(581, "\r\n        ");
			__builder.OpenElement(582, "option");
			__builder.AddAttribute(583, "value", "Center");
			__builder.AddContent(584, "Center");
			__builder.CloseElement();
			__builder.AddMarkupContent(585, "\r\n        ");
			__builder.OpenElement(586, "option");
			__builder.AddAttribute(587, "value", "Auto");
			__builder.AddContent(588, "Auto");
			__builder.CloseElement();
			__builder.AddMarkupContent(589, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(590, "<br>\r\n    ");
			__builder.AddMarkupContent(591, "<b>Opacity:</b>\r\n    ");
			__builder.OpenElement(592, "input");
			__builder.AddAttribute(593, "type", "number");
			__builder.AddAttribute(594, "value", "1");
			__builder.AddAttribute(595, "min", "0");
			__builder.AddAttribute(596, "max", "1");
			__builder.AddAttribute(597, "step", "0.1");
			// The opacity box starts at 1 and steps by 0.1 between 0 and 1; OpacityChange parses
			// its text with the invariant culture, so a dot decimal such as 0.3 reads the same on
			// every locale.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(598, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, OpacityChange
) ) ;
			__builder.CloseElement();
			__builder.AddMarkupContent(599, "\r\n    <br>\r\n    ");
			__builder.AddMarkupContent(600, "<b> FontFamily </b>\r\n    ");
			__builder.OpenElement(601, "select");
			__builder.AddAttribute(602, "id", "halignment");
			// Font family values are sent whole, spaces included, so choosing Times New Roman
			// stores that exact string as the label's FontFamily.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(603, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, FontFamilyChange));
			__builder.AddMarkupContent(604, "\r\n        ");
			__builder.OpenElement(605, "option");
			__builder.AddAttribute(606, "disabled", 
#line 355 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(607, "selected", 
#line 355 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(608, "Font");
			__builder.CloseElement();
			__builder.AddMarkupContent(609, "\r\n        ");
			__builder.OpenElement(610, "option");
			__builder.AddAttribute(611, "value", "Times New Roman");
			__builder.AddContent(612, "Times New Roman");
			__builder.CloseElement();
			__builder.AddMarkupContent(613, "\r\n        ");
			__builder.OpenElement(614, "option");
			__builder.AddAttribute(615, "value", "Calibri");
			__builder.AddContent(616, "Calibri ");
			__builder.CloseElement();
			__builder.AddMarkupContent(617, "\r\n        ");
			__builder.OpenElement(618, "option");
			__builder.AddAttribute(619, "value", "Arial Black");
			__builder.AddContent(620, "Arial Black");
			__builder.CloseElement();
			__builder.AddMarkupContent(621, "\r\n        ");
			__builder.OpenElement(622, "option");
			__builder.AddAttribute(623, "value", "Arial Narrow");
			__builder.AddContent(624, "Arial Narrow");
			__builder.CloseElement();
			__builder.AddMarkupContent(625, "\r\n        ");
			__builder.OpenElement(626, "option");
			__builder.AddAttribute(627, "value", "Tahoma");
			__builder.AddContent(628, "Tahoma");
			__builder.CloseElement();
			__builder.AddMarkupContent(629, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(630, "<br>\r\n    \r\n    ");
			__builder.AddMarkupContent(631, "<b>Font size:</b>\r\n    ");
			__builder.OpenElement(632, "select");
			__builder.AddAttribute(633, "id", "FontSizeChange");
			// The font size options send 15, 20, 25, 30, 35 and 40 as text; FontSizeChange parses
			// them with double.Parse, and the disabled caption 14 is never sent.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(634, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(            this, FontSizeChange
) ) ;
			__builder.AddMarkupContent(635, "\r\n        ");
			__builder.OpenElement(636, "option");
			__builder.AddAttribute(637, "disabled", 
#line 369 "LabelWithSize.cshtml"
                        true

#line default
);
			__builder.AddAttribute(638, "selected", 
#line 369 "LabelWithSize.cshtml"
                                                        true

#line default
);
			__builder.AddContent(639, "14");
			__builder.CloseElement();
			__builder.AddMarkupContent(640, "\r\n        ");
			__builder.OpenElement(641, "option");
			__builder.AddAttribute(642, "value", "15");
			__builder.AddContent(643, "null");
			__builder.CloseElement();
			__builder.AddMarkupContent(644, "\r\n        ");
			__builder.OpenElement(645, "option");
			__builder.AddAttribute(646, "value", "20");
			__builder.AddContent(647, "20");
			__builder.CloseElement();
			__builder.AddMarkupContent(648, "\r\n        ");
			__builder.OpenElement(649, "option");
			__builder.AddAttribute(650, "value", "25");
			__builder.AddContent(651, "25");
			__builder.CloseElement();
			__builder.AddMarkupContent(652, "\r\n        ");
			__builder.OpenElement(653, "option");
			__builder.AddAttribute(654, "value", "30");
			__builder.AddContent(655, "30");
			__builder.CloseElement();
			__builder.AddMarkupContent(656, "\r\n        ");
			__builder.OpenElement(657, "option");
			__builder.AddAttribute(658, "value", "35");
			__builder.AddContent(659, "35");
			__builder.CloseElement();
			__builder.AddMarkupContent(660, "\r\n        ");
			__builder.OpenElement(661, "option");
			__builder.AddAttribute(662, "value", "40");
			__builder.AddContent(663, "40");
			__builder.CloseElement();
			__builder.AddMarkupContent(664, "\r\n    ");
			__builder.CloseElement();
			__builder.AddMarkupContent(665, "\r\n    <br>\r\n    ");
			__builder.OpenElement(666, "input");
			__builder.AddAttribute(667, "type", "button");
			__builder.AddAttribute(668, "value", "Bold");
			// Bold and Italic buttons do not carry a value; each click flips the current flag on
			// the first annotation's style, so two clicks return to the starting state.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(669, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(            this, EnableBold
) ) ;
			__builder.CloseElement();
			__builder.AddMarkupContent(670, "\r\n    <br>\r\n    ");
			__builder.OpenElement(671, "input");
			__builder.AddAttribute(672, "type", "button");
			__builder.AddAttribute(673, "value", "Italic");
			__builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(674, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(            this, EnableItalic
) ) ;
			__builder.CloseElement();
			__builder.AddMarkupContent(675, "\r\n    <br>\r\n    <br><br>\r\n    \r\n    ");
			__builder.OpenElement(676, "input");
			__builder.AddAttribute(677, "type", "button");
			__builder.AddAttribute(678, "value", "Save");
			// Save stores the diagram as a JSON string in the data field and Load hands that same
			// string back to the diagram, so the buttons only restore a layout after Save has been
			// clicked at least once.
			__builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(679, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(            this, Save
) ) ;
			__builder.CloseElement();
			__builder.AddMarkupContent(680, "\r\n    ");
			__builder.OpenElement(681, "input");
			__builder.AddAttribute(682, "type", "button");
			__builder.AddAttribute(683, "value", "Load");
			__builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(684, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(            this, Load
) ) ;
			__builder.CloseElement();
			__builder.AddMarkupContent(685, "\r\n");
			__builder.CloseElement();
			__builder.AddMarkupContent(686, "\r\n");
			// Opens the left column that holds only the diagram component.
			__builder.OpenElement(687, "div");
			__builder.AddAttribute(688, "id", "diagram-space");
			__builder.AddMarkupContent(689, "\r\n    ");
			// Places the diagram with a fixed 1200 by 700 pixel size; inside the 70% wide column
			// it can be wider than the column on narrow screens.
			__builder.OpenComponent<Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm>(690);
			__builder.AddAttribute(691, "Width", "1200px");
			__builder.AddAttribute(692, "Height", "700px");
			// Passes NodeCollection as the diagram's Nodes parameter; the TypeCheck wrapper only
			// fixes the expected type, DiagramObjectCollection of Node, at build time.
			__builder.AddAttribute(693, "Nodes", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(
#line 613 "LabelWithSize.cshtml"
                                                 NodeCollection

#line default
));
			// Completes a two-way binding: when the diagram raises NodesChanged with a collection,
			// the lambda assigns it back to NodeCollection. Handlers that index NodeCollection,
			// such as OnSelectNode and UpdateStyle, therefore read whatever collection the diagram
			// last reported.
			__builder.AddAttribute<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(694, "NodesChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<Syncfusion.Blazor.Diagrams.Wasm.DiagramObjectCollection<Syncfusion.Blazor.Diagrams.Wasm.Node>>(this, __value => NodeCollection = __value, NodeCollection))));
			__builder.AddComponentReferenceCapture(695, (__value) => {
#line 613 "LabelWithSize.cshtml"
                                                                             // Stores the created diagram component in Diagram
                                                                             // once it exists. The field is null until the first
                                                                             // render has run, so the handlers that call
                                                                             // BeginUpdate, SaveDiagram or LoadDiagram rely on
                                                                             // being triggered by panel events, which can only
                                                                             // happen after that render.
                                                                             Diagram = (Syncfusion.Blazor.Diagrams.Wasm.SfDiagramWasm)__value;

#line default
});
			__builder.CloseComponent();
			__builder.AddMarkupContent(696, "\r\n");
			__builder.CloseElement();
		}
		#pragma warning restore 1998
#nullable restore
#line 2 "LabelWithSize.cshtml"

    /// <summary>
    /// Set only by the component reference capture in BuildRenderTree; used for batched updates and
    /// for saving and loading.
    /// </summary>
    private SfDiagramWasm Diagram;
    /// <summary>
    /// Starts as an empty, non-null collection so the first render already has a Nodes value to
    /// pass, even before OnInitialized has filled it.
    /// </summary>
    private DiagramObjectCollection<Node> NodeCollection = new DiagramObjectCollection<Node>();
    /// <summary>
    /// Runs once before the first render and adds the nodes in a fixed order, which sets the
    /// indexes used by the selection list and UpdateStyle: 0 is "node", 1 is "node1", 2 is "node2",
    /// 3 is "node3", 4 is "node4", and so on up to 10 for "node10". Reordering or inserting an Add
    /// shifts which node each list entry and UpdateStyle reach.
    /// </summary>
    protected override void OnInitialized()
    {
        // First entry, index 0: a 50 by 50 path shape at (50, 100); Data holds the path geometry
        // drawn inside the node.
        Node node1 = new Node()
        {
            ID = "node",
            OffsetX = 50,
            OffsetY = 100,
            Width = 50,
            Height = 50,
            Shape = new Path() { Type = Syncfusion.Blazor.Diagrams.Wasm.Shapes.Path, Data = "M540.3643,137.9336L546.7973,159.7016L570.3633,159.7296L550.7723,171.9366L558.9053,194.9966L540.3643,179.4996L521.8223,194.9966L529.9553,171.9366L510.3633,159.7296L533.9313,159.7016L540.3643,137.9336z" },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // This label has content but no ID, and it is the only annotation, so the
                    // panel handlers edit it when Node 1 is picked.
                    Content = "Path Element",
                }
            }
        };
        NodeCollection.Add(node1);
        // Index 1, a flow terminator at (200, 100). No Width or Height is set here, so its size is
        // whatever Node supplies when they are left unset until NodeWidthChange or
        // NodeHeightChange sets them.
        Node node2 = new Node()
        {
            ID = "node1",
            OffsetX = 200,
            OffsetY = 100,

            Shape = new FlowShape()
            {
                Type = Syncfusion.Blazor.Diagrams.Wasm.Shapes.Flow,
                Shape = FlowShapes.Terminator
            },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // The label carries an ID, red text color and a hyperlink; panel edits replace
                    // only the properties they touch and leave the hyperlink in place.
                    ID="text1",
                    Content = "Default Shape",
                    Style=new TextShapeStyle()
                    {
                        Color="red",
                    },
                    Hyperlink=new Hyperlink()
                    {
                        Link= "https://portal.example/home"
                    },
                }
            }
        };
        NodeCollection.Add(node2);
        // Index 2 has the ID "node2": a 100 by 100 basic shape at (355, 100) built with an empty
        // initializer.
        Node node3 = new Node()
        {
            ID = "node2",
            OffsetX = 355,
            OffsetY = 100,
            Width = 100,
            Height = 100,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // This annotation sets only an ID and no Content, so the label handlers still
                    // change its size, offset and style settings for this node.
                    ID="BPMN Node",
                }
            }
        };
        NodeCollection.Add(node3);
        // This local is named like the field node and hides it within OnInitialized, so assigning
        // it here does not set the field; the field stays null until OnSelectNode runs. The node
        // itself is index 3, a 75 by 75 basic shape at (450, 100).
        Node node = new Node()
        {
            ID = "node3",
            OffsetX = 450,
            OffsetY = 100,
            Width = 75,
            Height = 75,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // A long text in a 75 by 75 node with TextOverflow Clip and TextWrapping Wrap,
                    // giving the panel a label whose text cannot fit the node.
                    ID="label1",
                    Content = "The text element given with property of overflow as clip and wrapping as wrap, so pls refer the content",
                    Style=new TextShapeStyle()
                    {
                        TextOverflow=TextOverflow.Clip,
                        TextWrapping=TextWrap.Wrap,
                    },
                }
            }
        };
        NodeCollection.Add(node);
        // Index 4, the node UpdateStyle always targets: 50 by 50 at (600, 100) with two
        // annotations. Every panel handler uses Annotations[0], so the second label is only ever
        // shaped by the settings given here.
        Node node4 = new Node()
        {
            ID = "node4",
            OffsetX = 600,
            OffsetY = 100,
            Width = 50,
            Height = 50,

            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // The first label pairs Ellipsis with Wrap. The second, 100 by 100 with red 12
                    // point text, WrapWithOverflow and Ellipsis, sits at Offset (0, 0.5) and stays
                    // as set here because no handler reads index 1.
                    ID = "label2",
                    Content = "The text element given with property of overflow as Ellipsis and wrapping as wrap so that element to be clipped",
                    Style = new TextShapeStyle()
                    {
                        TextOverflow = TextOverflow.Ellipsis,
                        TextWrapping = TextWrap.Wrap
                    },
                },
                new ShapeAnnotation()
                {
                    Width=100,
                    Height=100,
                    ID = "node5_Annotation",
                    Content = "Welcomed \n Syncfusion \n Diagram \n Blazor",
                    Visibility = true,
                    Offset = new Syncfusion.Blazor.Diagrams.Wasm.Point()
                    {
                        X = 0,
                        Y = 0.5,
                    },
                    Style = new TextShapeStyle()
                    {
                        Color="red",
                        FontSize=12,
                        TextWrapping =TextWrap.WrapWithOverflow,
                        TextOverflow =TextOverflow.Ellipsis,
                    }
                }
            }
        };
        NodeCollection.Add(node4);
        // The second row, indexes 5 to 10, places six 75 by 75 basic shapes at OffsetY 400, each
        // pairing one overflow with one wrapping setting: Wrap and Wrap, Clip and
        // WrapWithOverflow, Ellipsis and WrapWithOverflow, Wrap and WrapWithOverflow, Clip and
        // NoWrap, Ellipsis and NoWrap.
        Node node5 = new Node()
        {
            ID = "node5",
            OffsetX = 75,
            OffsetY = 400,
            Width = 75,
            Height = 75,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // Index 5 sets TextOverflow Wrap together with TextWrapping Wrap on a long
                    // sentence.
                    ID="label3",
                    Content = "The text element given with property of overflow as Wrap and wrapping as wrap so that element not to be Wrapped",
                    Style=new TextShapeStyle()
                    {
                        TextOverflow=TextOverflow.Wrap,
                        TextWrapping=TextWrap.Wrap,
                    },
                }
            }
        };
        NodeCollection.Add(node5);
        Node node6 = new Node()
        {
            ID = "node6",
            OffsetX = 190,
            OffsetY = 400,
            Width = 75,
            Height = 75,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // Index 6 pairs TextWrapping WrapWithOverflow with TextOverflow Clip.
                    ID="label4",
                    Content = "The text element's wrapping as WrapWithOverflow and overflow is Clip",
                    Style=new TextShapeStyle()
                    {
                        TextOverflow=TextOverflow.Clip,
                        TextWrapping=TextWrap.WrapWithOverflow,
                    },
                }
            }
        };
        NodeCollection.Add(node6);
        Node node7 = new Node()
        {
            ID = "node7",
            OffsetX = 310,
            OffsetY = 400,
            Width = 75,
            Height = 75,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // Index 7 pairs WrapWithOverflow with Ellipsis.
                    ID="label5",
                    Content = "The text element's wrapping as WrapWithOverflow and overflow is Ellipsis",
                    Style=new TextShapeStyle()
                    {
                        TextOverflow=TextOverflow.Ellipsis,
                        TextWrapping=TextWrap.WrapWithOverflow,
                    },
                }
            }
        };
        NodeCollection.Add(node7);
        Node node8 = new Node()
        {
            ID = "node8",
            OffsetX = 450,
            OffsetY = 400,
            Width = 75,
            Height = 75,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // Index 8 pairs WrapWithOverflow with TextOverflow Wrap.
                    ID="label6",
                    Content = "The text element's wrapping as WrapWithOverflow and overflow is Wrap",
                    Style=new TextShapeStyle()
                    {
                        TextOverflow=TextOverflow.Wrap,
                        TextWrapping=TextWrap.WrapWithOverflow,
                    },
                }
            }
        };
        NodeCollection.Add(node8);
        Node node9 = new Node()
        {
            ID = "node9",
            OffsetX = 600,
            OffsetY = 400,
            Width = 75,
            Height = 75,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // Index 9 uses NoWrap with Clip, so the text is kept on one line.
                    ID="label7",
                    Content = "The text element's wrapping as NoWrap and overflow is Clip",
                    Style=new TextShapeStyle()
                    {
                        TextOverflow=TextOverflow.Clip,
                        TextWrapping=TextWrap.NoWrap,
                    },
                }
            }
        };
        NodeCollection.Add(node9);
        Node node10 = new Node()
        {
            ID = "node10",
            OffsetX = 750,
            OffsetY = 400,
            Width = 75,
            Height = 75,
            Shape = new BasicShape() { },
            Annotations = new DiagramObjectCollection<ShapeAnnotation>()
            {
                new ShapeAnnotation()
                {
                    // Index 10, the last reachable entry in the selection list, uses NoWrap with
                    // Ellipsis.
                    ID="label8",
                    Content = "The text element's wrapping as NoWrap and overflow is Ellipsis",
                    Style=new TextShapeStyle()
                    {
                        TextOverflow=TextOverflow.Ellipsis,
                        TextWrapping=TextWrap.NoWrap,
                    },
                }
            }
        };
        // All eleven nodes are added before the first render, so the diagram receives the full
        // collection with its first Nodes value.
        NodeCollection.Add(node10);
    }

    //Handles selection on list box
    private void OnSelectNode(ChangeEventArgs args)
    {
        // Reads the chosen option value, for example "3" for Node 4, and converts it with
        // int.Parse. Only the numeric option values can arrive because the caption option is
        // disabled.
        int index = int.Parse(args.Value.ToString());
        // With "3" this selects NodeCollection[3], the node with ID "node3". Every later handler
        // works on this stored node until another pick replaces it.
        node = NodeCollection[index];
    }

    //Handle width property for label

    private void LabelWidthChange(ChangeEventArgs args)
    {
        // Before any pick the field is null, so changing a list first does nothing.
        if (node == null) return;
        // The comparison is on the exact text "undefined", which the option shown as null sends.
        if (args.Value.ToString() == "undefined")
        {
            // Setting Width to null removes the label's explicit width.
            node.Annotations[0].Width = null;
        }
        else
        {
            // Any other choice is numeric text; "150" becomes 150.0 as the first annotation's
            // width.
            node.Annotations[0].Width = double.Parse(args.Value.ToString());
        }

    }
    //Handle height property for label

    private void LabelHeightChange(ChangeEventArgs args)
    {
        // Same guard as the width handler: nothing is changed until a node has been picked.
        if (node == null) return;
        if (args.Value.ToString() == "undefined")
        {
            // The null option clears the explicit label height.
            node.Annotations[0].Height = null;
        }
        else
        {
            // A numeric choice such as "50" becomes a label height of 50.0.
            node.Annotations[0].Height = double.Parse(args.Value.ToString());
        }

    }
    /// <summary>
    /// Changes the node's own width rather than its label's.
    /// </summary>
    private void NodeWidthChange(ChangeEventArgs args)
    {
        if (node == null) return;

        if (args.Value.ToString() == "undefined")
        {
            // In the clearing branch the width is cleared and OffsetY set to 150 inside one
            // BeginUpdate and EndUpdate pair, so the diagram applies both changes together.
            Diagram.BeginUpdate();
            node.Width = null;
            node.OffsetY = 150;
            Diagram.EndUpdate();
        }
        else
        {
            // A numeric choice sets only the width and leaves the node's position as it is.
            node.Width = double.Parse(args.Value.ToString());

        }

    }
    /// <summary>
    /// Mirrors NodeWidthChange for Height, with no update batch and no position change in either
    /// branch.
    /// </summary>
    private void NodeHeightChange(ChangeEventArgs args)
    {
        if (node == null) return;

        if (args.Value.ToString() == "undefined")
        {
            // Clearing makes the height unset, the same state the index 1 node starts in.
            node.Height = null;

        }
        else
        {
            // A choice of "200" sets the node's height to 200.0.
            node.Height = double.Parse(args.Value.ToString());

        }

    }
    /// <summary>
    /// Stores or clears the node's lower width bound; choosing 0 stores 0.0, which differs from
    /// clearing to null.
    /// </summary>
    private void NodeMinWidthChange(ChangeEventArgs args)
    {
        if (node == null) return;
        if (args.Value.ToString() == "undefined")
        {
            node.MinWidth = null;

        }
        else
        {
            node.MinWidth = double.Parse(args.Value.ToString());

        }

    }
    /// <summary>
    /// Stores or clears the lower height bound in the same way as the minimum width.
    /// </summary>
    private void NodeMinHeightChange(ChangeEventArgs args)
    {
        if (node == null) return;
        if (args.Value.ToString() == "undefined")
        {
            node.MinHeight = null;
        }
        else
        {
            node.MinHeight = double.Parse(args.Value.ToString());

        }


    }
    /// <summary>
    /// Stores or clears the upper width bound; a stored 50 next to a stored minimum of 100 is
    /// written as given, with no comparison between the two here.
    /// </summary>
    private void NodeMaxWidthChange(ChangeEventArgs args)
    {
        if (node == null) return;
        if (args.Value.ToString() == "undefined")
        {
            node.MaxWidth = null;

        }
        else
        {
            node.MaxWidth = double.Parse(args.Value.ToString());

        }

    }
    /// <summary>
    /// Stores or clears the upper height bound, following the same pattern as the other size
    /// handlers.
    /// </summary>
    private void NodeMaxHeightChange(ChangeEventArgs args)
    {
        if (node == null) return;
        if (args.Value.ToString() == "undefined")
        {
            node.MaxHeight = null;

        }
        else
        {
            node.MaxHeight = double.Parse(args.Value.ToString());

        }

    }
    //Handle offset value for label

    private void LabelOffsetXChange(ChangeEventArgs args)
    {
        // Returns without a change when no node is picked or the text is not a number; parsing
        // with the invariant culture reads "0.5" as one half on every locale.
        if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetX)) return;
        // Only the X part of the first annotation's existing Offset object is changed, so its Y
        // value is kept.
        node.Annotations[0].Offset.X = offsetX;

    }
    private void LabelOffsetYChange(ChangeEventArgs args)
    {
        if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetY)) return;
        // Only Y is changed, so a label moved to X 1 and then Y 0.5 ends at (1, 0.5).
        node.Annotations[0].Offset.Y = offsetY;

    }

    //Rotates the node

    private void RotateAngleChange(ChangeEventArgs args)
    {
        // The number box limits the angle to 0 to 360 in steps of 5 when stepping. Typed text
        // still reaches this parse as entered; a cleared box leaves the angle as it is.
        if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double angle)) return;
        // The angle is stored as parsed, so a typed value outside the box's bounds is written
        // unchanged.
        node.RotateAngle = angle;
    }

    //Visibility of the label
    private void NodeVisibleChange(ChangeEventArgs args)
    {
        // Does nothing while no node is picked, even though the checkbox itself still toggles.
        if (node == null) return;
        // The bool from the checkbox becomes the first label's visibility; unchecking hides that
        // label only, not the node.
        node.Annotations[0].Visibility = (bool)args.Value;
    }
    //customize Style for label
    private void UpdateStyle()
    {
        // Opens one update batch around the style replacement and the alignment change that
        // follows.
        Diagram.BeginUpdate();
        // Index 4 is the node with ID "node4", whatever was picked. A whole new TextShapeStyle
        // replaces the first label's style, so the Ellipsis overflow and Wrap wrapping given in
        // OnInitialized are not carried into it.
        NodeCollection[4].Annotations[0].Style = new TextShapeStyle()
        {
            Fill = "orange",
            StrokeColor = "blue",
            Opacity = 1
        };
        // TextAlign is set on the new style object after it is assigned, still inside the same
        // batch.
        NodeCollection[4].Annotations[0].Style.TextAlign = TextAlign.Left;
        // Closing the batch lets the diagram apply the replaced style together with the alignment.
        Diagram.EndUpdate();
        // Queues a re-render of this component so the panel and diagram parameters are refreshed
        // after the batch.
        StateHasChanged();
    }
    //Fill Text
    public void FillColorChange(ChangeEventArgs args)
    {
        if (node == null) return;
        // A select's value arrives as a string, so the cast passes the color name straight into
        // Fill.
        node.Annotations[0].Style.Fill = (string)args.Value;
    }
    //Text Align
    public void TextAlignChange(ChangeEventArgs args)
    {
        if (node == null) return;
        // Enum.Parse turns "Justify" into TextAlign.Justify; a value that matches no member name
        // throws instead of returning a default.
        node.Annotations[0].Style.TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), args.Value.ToString());
    }
    //Text Decoration
    public void TextDecorationChange(ChangeEventArgs args)
    {
        if (node == null) return;
        // "LineThrough" becomes TextDecoration.LineThrough on the first label's style.
        node.Annotations[0].Style.TextDecoration = (TextDecoration)Enum.Parse(typeof(TextDecoration), args.Value.ToString());
    }
    //Text Overflow
    public void TextOverflowChange(ChangeEventArgs args)
    {
        if (node == null) return;
        // "Ellipsis" becomes TextOverflow.Ellipsis, replacing whatever overflow the label was
        // given in OnInitialized.
        node.Annotations[0].Style.TextOverflow = (TextOverflow)Enum.Parse(typeof(TextOverflow), args.Value.ToString());
    }
    //Text Wrapping
    public void TextWrappingChange(ChangeEventArgs args)
    {
        if (node == null) return;
        // "NoWrap" becomes TextWrap.NoWrap; together with the overflow list this lets any of the
        // row two combinations be rebuilt on another node.
        node.Annotations[0].Style.TextWrapping = (TextWrap)Enum.Parse(typeof(TextWrap), args.Value.ToString());
    }

    //Stroke WIdth
    public void StrokeWidthChange(ChangeEventArgs args)
    {
        node.Annotations[0].Style.StrokeWidth = double.Parse(args.Value.ToString());
    }

    //Opacity
    public void OpacityChange(ChangeEventArgs args)
    {
        // The number box offers 0 to 1 in steps of 0.1, for example 0.3 for a faint label. The
        // parsed value is stored as it arrives; a cleared box leaves the opacity as it is.
        if (node == null || !double.TryParse(args.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double opacity)) return;
        node.Annotations[0].Style.Opacity = opacity;
    }
    //font size
    public void FontSizeChange(ChangeEventArgs args)
    {
        if (node == null) return;
        // The option text "25" becomes a font size of 25.0 on the first label.
        node.Annotations[0].Style.FontSize = double.Parse(args.Value.ToString());
    }
    //Handle HorizontalAlignment
    public void LabelHAlignment(ChangeEventArgs args)
    {
        if (node == null) return;
        // "Stretch" becomes HorizontalAlignment.Stretch; this sets the label's alignment inside
        // the node, not the node's position.
        node.Annotations[0].HorizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), args.Value.ToString());
    }
    //font family
    public async Task FontFamilyChange(ChangeEventArgs args)
    {
        // Unlike most handlers here, this one is asynchronous so it can await the end of its
        // update batch.
        if (node == null) return;
        Diagram.BeginUpdate();
        // Stores the option value as given, spaces included, as the first label's font family.
        node.Annotations[0].Style.FontFamily = args.Value.ToString();
        // Awaiting EndUpdate lets the handler finish only after the diagram has completed the
        // batched update.
        await Diagram.EndUpdate();
    }
    //Handle VerticalAlignment
    public void LabelVAlignment(ChangeEventArgs args)
    {
        if (node == null) return;
        // "Top" becomes VerticalAlignment.Top on the first annotation.
        node.Annotations[0].VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), args.Value.ToString());
    }

    //Make text bold
    public async Task EnableBold()
    {
        if (node == null) return;
        // The toggle runs inside one update batch that is awaited at the end.
        Diagram.BeginUpdate();
        // Reads the current Bold flag and writes its opposite, so false becomes true on the first
        // click and true becomes false on the next.
        if (node.Annotations[0].Style.Bold)
        {
            node.Annotations[0].Style.Bold = false;
        }
        else
        {
            node.Annotations[0].Style.Bold = true;
        }
        // Awaiting the end of the batch returns control only after the diagram has applied the new
        // weight.
        await Diagram.EndUpdate();

    }

    //Make text italics
    public async Task EnableItalic()
    {
        if (node == null) return;
        Diagram.BeginUpdate();
        // Works like the bold toggle: a label that starts upright becomes italic on the first
        // click and upright again on the second.
        if (node.Annotations[0].Style.Italic)
        {
            node.Annotations[0].Style.Italic = false;
        }
        else
        {
            node.Annotations[0].Style.Italic = true;
        }
        // The batch is closed and awaited once, after the flag has been flipped.
        await Diagram.EndUpdate();


    }
    /// <summary>
    /// The node that every side control edits. Only OnSelectNode assigns it, so the handlers act on
    /// whichever shape was last picked in the Node Selection list, and do nothing before a pick.
    /// </summary>
    Node node;
    /// <summary>
    /// Only Save assigns this string, so it is null until the first Save and otherwise holds the
    /// JSON from the most recent one.
    /// </summary>
    private string data;
    /// <summary>
    /// Each Save overwrites the previous snapshot; only one saved layout is kept at a time.
    /// </summary>
    private void Save()
    {
        //Converts diagram model to JSON
       
        data = Diagram.SaveDiagram();

    }

    /// <summary>
    /// Passes the stored string back to the diagram, so the nodes return to the state at the last
    /// Save, including any changes made through the panel before it.
    /// </summary>
    private async Task Load()
    {
        //Converts Json to diagram model
        await Diagram.LoadDiagram(data);
    }
#line default
#line hidden
#nullable disable
    }
}
