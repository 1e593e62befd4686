/*
 * Shows a page with Save and Load buttons above a diagram whose content is two free-standing stack
 * panels rather than nodes. OnInitialized builds both panels by calling SetTemplate twice and then
 * positions and styles each one; the same SetTemplate is also passed to the diagram as its node
 * template callback. Save stores the diagram's serialized string in a field, and Load passes that
 * string back to the diagram. The diagram reference used by both buttons comes from the component
 * reference captured during rendering.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Threading.Tasks;
using Syncfusion.Blazor.Diagrams.Wasm;

namespace WasmNativeImplementation.Pages.BasicElements
{
    /// <summary>
    /// The page is routed at /StackPanel, and BuildRenderTree produces all of its markup.
    /// </summary>
    [Route("/StackPanel")]
    public class StackPanelElement: ComponentBase
    {
        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so it is null until the diagram
        /// has rendered. The Save and Load handlers are only reachable from buttons rendered
        /// alongside it.
        /// </summary>
        private SfDiagramWasm? diagram;

        /// <summary>
        /// The sequence numbers 0–17 are fixed literals so that Blazor's diffing can match frames
        /// between renders. New frames need new, unique numbers, not renumbered ones.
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
            // The collection is handed over by reference. It is already filled because
            // OnInitialized runs before the first render.
            builder.AddAttribute(13, "BasicElements", basicElements);
            builder.AddAttribute(14, "NodeDefaults", EventCallback.Factory.Create<IDiagramObject>(this, NodeDefaults));
            builder.AddAttribute(15, "ConnectorDefaults", EventCallback.Factory.Create<IDiagramObject>(this, ConnectorDefaults));
            // SetTemplate ignores its argument, so every node the diagram asks about gets the same
            // two-column layout.
            builder.AddAttribute(16, "SetNodeTemplate", new Func<IDiagramObject, ICommonElement>(SetTemplate));
            builder.AddComponentReferenceCapture(17, value => diagram = (SfDiagramWasm)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// SetTemplate is called once per panel so that each gets its own object graph. Sharing one
        /// instance would make the offset, rotation and orientation changes below apply to both
        /// panels.
        /// </summary>
        protected override void OnInitialized()
        {
            StackPanel verticalPanel = SetTemplate() as StackPanel;
            verticalPanel.OffsetX = 150;
            verticalPanel.OffsetY = 150;
            // Only the vertical panel is rotated; the horizontal one keeps its default angle.
            verticalPanel.RotateAngle = 50;
            verticalPanel.Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "Red", StrokeWidth = 3, StrokeDashArray = "2,2" };
            basicElements.Add(verticalPanel);
            StackPanel horizontalPanel = SetTemplate() as StackPanel;
            // This overrides the Vertical orientation that SetTemplate sets on the root panel. The
            // columns themselves are unaffected.
            horizontalPanel.Orientation = Orientation.Horizontal;
            horizontalPanel.OffsetX = 400;
            horizontalPanel.OffsetY = 150;
            horizontalPanel.Style = new ShapeStyle() { Fill = "yellow", StrokeColor = "Red", StrokeWidth = 3, StrokeDashArray = "2,2" };
            basicElements.Add(horizontalPanel);
        }

        /// <summary>
        /// Field initializers run before OnInitialized, so the Add calls there never see a null
        /// collection.
        /// </summary>
        private DiagramObjectCollection<ICommonElement> basicElements = new DiagramObjectCollection<ICommonElement>();

        /// <summary>
        /// Fills the node yellow and replaces its whole annotation collection with a single
        /// top-aligned label. Any annotations the node already had are discarded.
        /// </summary>
        private void NodeDefaults(IDiagramObject obj)
        {
            // Assumes the diagram hands only Node instances here; any other IDiagramObject makes
            // node null and the next line throws.
            Node node = obj as Node;
            node.Style.Fill = "yellow";
            node.Annotations = new DiagramObjectCollection<ShapeAnnotation>() { new ShapeAnnotation()
            { 
                Content = "Node Template",
                VerticalAlignment = VerticalAlignment.Top,
                Offset = new Point(){ X = 1, Y = 0.5 }
            }};

        }


        /// <summary>
        /// Registered with the diagram as the connector defaults callback, but it leaves connectors
        /// unchanged.
        /// </summary>
        private void ConnectorDefaults(IDiagramObject connector)
        {

        }

        /// <summary>
        /// Builds a vertical root panel holding two columns. Each column holds a header plus four
        /// rows: 5 text elements per column, 10 in all, inside 3 panels. Each call creates new
        /// objects.
        /// </summary>
        private ICommonElement SetTemplate(IDiagramObject node = null)
        {
            StackPanel panel1 = new StackPanel
            {
                Orientation = Orientation.Vertical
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
            // The header is added before addRows runs, so it is the first child and sits above
            // Row1 to Row4.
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
            // Setting the style after construction gives the same yellow fill that column1 gets in
            // its initializer.
            column2.Style = new ShapeStyle() { Fill = "yellow" };
            addRows(column2);

            // This replaces the root's Children outright. The root was created without a children
            // collection, so nothing is lost.
            panel1.Children = new ObservableCollection<ICommonElement>
            {
                column1, column2
            };
            return panel1;

        }

        /// <summary>
        /// Every text element gets a fixed 50 by 20 size whatever the length of its text.
        /// </summary>
        private TextElement getTextElement(string text)
        {
            TextElement header = new TextElement();
            header.Width = 50;
            header.Height = 20;
            header.Content = text;
            return header;
        }

        /// <summary>
        /// Appends Row1 to Row4 after any children the column already has, in that order.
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
        /// Holds the string from the last Save. It stays null until Save has run at least once.
        /// </summary>
        private string data;

        private void Save()
        {
            // Each save overwrites the previous string, so only the latest snapshot can be loaded.
            data = diagram.SaveDiagram();
        }

        private async Task Load()
        {
            // Reloads from whatever string the last Save stored.
            await diagram.LoadDiagram(data);
        }


    }
}
