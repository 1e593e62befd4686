/*
 * Shows a page with Save and Load buttons above a diagram holding one node. The diagram is given
 * SetTemplate as its node template callback, so that node's content is the two-column stack panel
 * layout built there. NodeDefaults styles the node and adds one label. Save keeps the diagram's
 * serialized string in a field, and Load hands it back to the diagram through the reference
 * captured at render time.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.BasicElements
{
    [Route("/StackPanelWithNode")]
    public class StackPanelWithNode : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture in BuildRenderTree. It is null before the first render, and
        /// the buttons that use it exist only once rendering has happened.
        /// </summary>
        private SfDiagramWasm? diagram;

        /// <summary>
        /// The literal sequence numbers let Blazor's diff line up frames across renders, so they
        /// must stay stable and unique.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "value", "Save");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
            builder.CloseElement();
            builder.AddMarkupContent(4, "\r\n");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "value", "Load");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Load));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n");
            builder.OpenComponent<SfDiagramWasm>(10);
            builder.AddAttribute(11, "Width", "1000px");
            builder.AddAttribute(12, "Height", "500px");
            // The collection is passed by reference and already holds node1, because OnInitialized
            // runs before the first render.
            builder.AddAttribute(13, "Nodes", NodeCollection);
            builder.AddAttribute(14, "NodeDefaults", EventCallback.Factory.Create<IDiagramObject>(this, NodeDefaults));
            builder.AddAttribute(15, "ConnectorDefaults", EventCallback.Factory.Create<IDiagramObject>(this, ConnectorDefaults));
            // SetTemplate ignores the node it receives, so every node gets the same layout.
            builder.AddAttribute(16, "SetNodeTemplate", new Func<IDiagramObject, ICommonElement>(SetTemplate));
            builder.AddComponentReferenceCapture(17, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
        }
        
        /// <summary>
        /// Adds a single 100 by 100 node centred at (300, 300). Its content comes from the template
        /// callback rather than from this setup.
        /// </summary>
        protected override void OnInitialized()
        {
            Node node = new Node()
            {
                ID = "node1",
                OffsetX = 300,
                OffsetY = 300,
                Height = 100,
                Width = 100
            };
            NodeCollection.Add(node);
        }

        /// <summary>
        /// Initialized with the object, so it exists before OnInitialized adds to it.
        /// </summary>
        private DiagramObjectCollection<Node> NodeCollection = new DiagramObjectCollection<Node>();
        /// <summary>
        /// Fills the node yellow and replaces any existing annotations with one top-aligned label
        /// offset at X = 0, Y = 0.5.
        /// </summary>
        private void NodeDefaults(IDiagramObject obj)
        {
            Node node = obj as Node;
            node.Style.Fill = "yellow";
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>() { new ShapeAnnotation()
            {
                Content = "Node Template",
                VerticalAlignment = VerticalAlignment.Top,
                Offset = new Point() { X = 0, Y = 0.5 }
            }};

        }


        /// <summary>
        /// Supplied as the connector defaults callback, but it changes nothing.
        /// </summary>
        private void ConnectorDefaults(IDiagramObject connector)
        {

        }

        /// <summary>
        /// Builds a horizontal root panel with two columns side by side. Each column holds a header
        /// followed by four rows, all created fresh on every call.
        /// </summary>
        private ICommonElement SetTemplate(IDiagramObject node = null)
        {
            StackPanel panel1 = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };
            StackPanel column1 = new StackPanel()
            {
                Style = new ShapeStyle() { Fill = "yellow" },
                Margin = new Margin()
                {
                    Bottom = 10,
                    Left = 10,
                    Right = 10,
                    Top = 10
                },
                Padding = new Thickness()
                {
                    Bottom = 10,
                    Left = 10,
                    Right = 10,
                    Top = 10
                },
                Children = new ObservableCollection<ICommonElement>()
            };
            // The header goes in first, so it stays above the rows that addRows appends.
            TextElement column1text = getTextElement("Column1");
            column1.Children.Add(column1text);
            addRows(column1);

            StackPanel column2 = new StackPanel()
            {
                Margin = new Margin()
                {
                    Bottom = 10,
                    Left = 10,
                    Right = 10,
                    Top = 10
                },
                Padding = new Thickness()
                {
                    Bottom = 10,
                    Left = 10,
                    Right = 10,
                    Top = 10
                },
                Children = new ObservableCollection<ICommonElement>()
            };
            TextElement column2text = getTextElement("Column2");
            column2.Children.Add(column2text);
            // This gives column2 the same yellow fill that column1 receives in its initializer.
            column2.Style = new ShapeStyle() { Fill = "yellow" };
            addRows(column2);

            // This assigns the root's only children collection; the root was built without one.
            panel1.Children = new ObservableCollection<ICommonElement>
            {
                column1, column2
            };
            return panel1;

        }

        /// <summary>
        /// Every text element gets a fixed 50 by 20 size regardless of its text.
        /// </summary>
        private TextElement getTextElement(string? text)
        {
            TextElement header = new TextElement();
            header.Width = 50;
            header.Height = 20;
            header.Content = text;
            return header;
        }

        /// <summary>
        /// Appends Row1 to Row4 in order after the header already present.
        /// </summary>
        private void addRows(StackPanel column)
        {
            TextElement element1 = getTextElement("Row1");
            TextElement element2 = getTextElement("Row2");
            TextElement element3 = getTextElement("Row3");
            TextElement element4 = getTextElement("Row4");
            column.Children.Add(element1);
            column.Children.Add(element2);
            column.Children.Add(element3);
            column.Children.Add(element4);
        }

        /// <summary>
        /// Holds the most recent saved string. It stays null until Save runs.
        /// </summary>
        private string data;

        private void Save()
        {
            // Overwrites any earlier snapshot.
            data = diagram.SaveDiagram();
        }

        private async Task Load()
        {
            // Restores the diagram from the last string Save stored.
            await diagram.LoadDiagram(data);
        }


    }
}
