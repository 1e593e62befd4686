/*
 * Renders a Diagram sample browser as one layout component whose whole page is built by hand in
 * BuildRenderTree. OnInitialized fills ListData once before the first render, and the list view
 * shows those rows grouped by Type through a template that wires each row to OnSelect. A click
 * stores the row's Listitem in selecteditem, and the re-render that the callback triggers runs
 * BuildRenderTree again. There, three switches on that key pick the title block, the hosted sample
 * component and the notes. Everything else on the page is fixed markup held in constants.
 * TreeCategory and TreeItem assemble the navigation tree once, when the type is initialized, and
 * SampleTitle builds each title string during render.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Lists;
using WasmNativeImplementation.Pages;

namespace WasmNativeImplementation.Shared
{
    /// <summary>
    /// Layout component that builds the whole sample browser page by hand in BuildRenderTree.
    /// Static chrome goes in as raw markup strings, and three switches on selecteditem fill in the
    /// parts that vary per sample.
    /// </summary>
    public class SampleBrowserHome : LayoutComponentBase
    {
        /// <summary>
        /// The list row that was clicked last. It stays null until the first click, so the first
        /// render relies only on the initial value of selecteditem.
        /// </summary>
        private DataModel Selected;

        /// <summary>
        /// Filled once in OnInitialized before the first render. This same list instance is handed
        /// to the list view as its DataSource.
        /// </summary>
        private List<DataModel> ListData = new List<DataModel>();

        /// <summary>
        /// Key for all three switches in BuildRenderTree: the title block, the live sample and the
        /// notes. It has to match a Listitem string and the case labels character for character. A
        /// value with no matching case leaves that section's div empty rather than failing.
        /// </summary>
        private string selecteditem = "Flow Chart";

        /// <summary>
        /// Stylesheet links that are emitted as the first child of the root div. Because they come
        /// ahead of the rest of the page, the chrome markup after them is styled by these sheets.
        /// </summary>
        private const string DynamicResourcesMarkup =
            "<dynamic class='dynamic-resources'>" +
            "<link href='sbsamplefiles/bootstrap.min.css' rel='stylesheet'>" +
            "<link href='sbsamplefiles/BlazorDemos.styles.css' rel='stylesheet'>" +
            "<link href='sbsamplefiles/bootstrap4.css' rel='stylesheet'>" +
            "<link href='sbsamplefiles/home.min.css' rel='stylesheet'>" +
            "<link href='sbsamplefiles/demos.min.css' rel='stylesheet'>" +
            "</dynamic>";

        /// <summary>
        /// Static header markup. Blazor does not track anything inside a markup string, so the
        /// buttons and dropdowns here get no .NET event handlers from this component.
        /// </summary>
        private const string HeaderMarkup =
            "<div class='sb-mobile-overlay sb-hide' b-4bkzq1981m></div>" +
            "<div id='sample-header' class='sb-header e-view' role='banner'>" +
            "<div class='sb-header-left sb-left sb-table'>" +
            "<div class='sb-header-item sb-table-cell'>" +
            "<div id='sb-toggle-left' role='button' tabindex='0' class='sb-slide-nav sb-icons toggle-active sb-icon-hamburger' aria-label='toggle all controls navigation' title='toggle leftpane'></div>" +
            "</div>" +
            "<div class='sb-header-item sb-table-cell' id='sb-header-text' style='padding-left:20px'><span>Essential Studio for Blazor</span></div>" +
            "</div>" +
            "<div class='sb-header-right sb-right sb-table'>" +
            "<div class='sb-header-item sb-table-cell'>" +
            "<div id='header-theme-switcher' role='button' tabindex='0' title='Change theme of sample browser'>" +
            "<div class='sf-dropdown-container'>" +
            "<div class='sf-dropdown-input-container'>" +
            "<input class='sf-dropdown-input' readonly='readonly' _bl_c96bb412-3eb6-49f2-b353-a44e9781e75d>" +
            "<span class='sb-icons sf-dropdown-icon'></span>" +
            "</div>" +
            "<div class='sf-dropdown-popup sb-hide'>" +
            "<ul class='sf-list-ul'>" +
            "<li class='sf-list-li'><span>Material</span></li>" +
            "<li class='sf-list-li'><span>Fabric</span></li>" +
            "<li class='sf-list-li'><span>Bootstrap</span></li>" +
            "<li class='sf-list-li'><span class='sb-icons sf-theme-selection-icon'></span><span>Bootstrap v4</span></li>" +
            "<li class='sf-list-li'><span>High Contrast</span></li>" +
            "</ul>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "<div class='sb-header-item sb-table-cell sb-search-container'>" +
            "<div class='sb-search-btn' role='button' tabindex='0' aria-label='toggle sample search' title='Toggle sample search'>" +
            "<span class='sb-settings sb-icons sb-icon-search'></span>" +
            "</div>" +
            "</div>" +
            "<div class='sb-header-item sb-table-cell sb-settings-container'>" +
            "<div class='sf-preferences-button' role='button' tabindex='0' aria-label='toggle settings menu' title='Toggle sample browser preferences'>" +
            "<span class='sb-settings sb-icons sb-icon-settings-preferences'></span>" +
            "</div>" +
            "<div class='sf-preferences-popup sb-hide'>" +
            "<div class='sf-preferences-header'><span>Preferences</span></div>" +
            "<div class='sf-preferences-content'>" +
            "<div class='sf-preferences-item sf-preference-responsive'>" +
            "<div class='sf-preference-label'>" +
            "<div class='sb-icons sf-preference-icons'></div>" +
            "<div class='sf-preference-text'>Mode Selection</div>" +
            "</div>" +
            "<div class='sf-preference-btn-group'>" +
            "<div role='button' tabindex='0' class='sf-preference-btn sf-preference-touch-btn' title='Increased padding for actionable items to accommodate user touches'>Touch</div>" +
            "<div role='button' tabindex='0' class='sf-preference-btn sf-preference-mouse-btn active' title='Default control sizes, optimized for use with mouse'>Mouse</div>" +
            "</div>" +
            "</div>" +
            "<div class='sf-preferences-item sf-preference-culture'>" +
            "<div class='sf-preference-label'>" +
            "<div class='sb-icons sf-preference-icons'></div>" +
            "<div class='sf-preference-text'>Localization</div>" +
            "</div>" +
            "<div>" +
            "<div class='sf-dropdown-container'>" +
            "<div class='sf-dropdown-input-container'>" +
            "<input class='sf-dropdown-input' readonly='readonly' _bl_a9888f55-1584-4f93-a58d-40f7176c7c06>" +
            "<span class='sb-icons sf-dropdown-icon'></span>" +
            "</div>" +
            "<div class='sf-dropdown-popup sb-hide'>" +
            "<ul class='sf-list-ul'>" +
            "<li class='sf-list-li active'><span>English</span></li>" +
            "<li class='sf-list-li'><span>German - Germany*</span></li>" +
            "<li class='sf-list-li'><span>French - Switzerland*</span></li>" +
            "<li class='sf-list-li'><span>Chinese - China*</span></li>" +
            "</ul>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "<div class='sf-preference-translate'><span>*Translated by Google Translator.</span></div>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "<div class='sb-header-item sb-table-cell sb-download-container'>" +
            "<a href='https://github.com/syncfusion/blazor-samples' target='_blank' rel='noopener'>" +
            "<button id='github' class='sb-github-btn'>" +
            "<div class='sb-icons github-logo' title='Explore in Github'></div>" +
            "</button>" +
            "</a>" +
            "</div>" +
            "<div class='sb-header-splitter sb-download-splitter'></div>" +
            "<div class='sb-header-item sb-table-cell sb-download-container'>" +
            "<a href='https://www.syncfusion.com/downloads/blazor/' target='_blank' rel='noopener'>" +
            "<button id='download-now' class='sb-download-btn'>" +
            "<span class='sb-download-text'>FREE TRIAL</span>" +
            "</button>" +
            "</a>" +
            "</div>" +
            "<div class='sb-header-item sb-table-cell sb-header-settings sb-icons' role='button'></div>" +
            "</div>" +
            "</div>";

        /// <summary>
        /// Hidden search overlay that sits inside the content div. Like the other markup constants,
        /// it is inserted as-is, without encoding.
        /// </summary>
        private const string SearchOverlayMarkup =
            "<div class='sb-search-overlay sb-hide' b-4bkzq1981m>" +
            "<div class='index-search-container' b-4bkzq1981m>" +
            "<div class='sf-search-container' b-ozfqa9s4r9>" +
            "<input class='sf-search-input' placeholder='Search a component or features' aria-label='Search a component or feature examples' b-ozfqa9s4r9 _bl_9131af73-8fee-45bd-8fa2-087128604f06>" +
            "<span class='sb-icons sf-search-icon' aria-label='close' role='button' b-ozfqa9s4r9></span>" +
            "</div>" +
            "<div class='sf-search-popup sb-hide' b-ozfqa9s4r9 _bl_925278fa-809a-459f-9122-ed484b0d49cb>" +
            "<div class='sf-search-no-data' b-ozfqa9s4r9>" +
            "<span b-ozfqa9s4r9>We're sorry. We cannot find any matches for your search term.</span>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "</div>";

        /// <summary>
        /// Top of the left pane, placed ahead of the navigation tree inside the same pane div.
        /// </summary>
        private const string LeftPaneHeaderMarkup =
            "<div class='sb-left-pane-header'>" +
            "<div class='sb-header-top'>" +
            "<div class='sb-sf'>" +
            "<div class='sb-mobile-logo'></div>" +
            "<div class='sb-name'>Essential Studio for Blazor</div>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "<div class='sb-home'>" +
            "<div class='sb-home-link sb-icons sb-icon-home'></div>" +
            "<div class='sb-home-text'><span>HOME</span></div>" +
            "</div>";

        /// <summary>
        /// This is static readonly rather than const because it is built by calling TreeCategory
        /// and TreeItem. It is assembled once, when the type is initialized, and never changes
        /// after that.
        /// </summary>
        private static readonly string NavigationTreeMarkup =
            "<div class='sf-tree sf-tree-hide' role='tree'>" +
            "<ul class='sf-tree-parent' role='tree'>" +
            TreeCategory("Grids",
                TreeItem("DataGrid", "updated"),
                TreeItem("Pivot Table"),
                TreeItem("Tree Grid", "updated")) +
            TreeCategory("Data Visualization",
                TreeItem("Charts"),
                TreeItem("Barcode Generator"),
                TreeItem("BulletChart"),
                TreeItem("Circular Gauge"),
                TreeItem("Diagram", null, true),
                TreeItem("HeatMap Chart"),
                TreeItem("Kanban"),
                TreeItem("Linear Gauge"),
                TreeItem("Maps"),
                TreeItem("Range Selector"),
                TreeItem("Smith Chart"),
                TreeItem("Sparkline Charts"),
                TreeItem("Stock Chart"),
                TreeItem("TreeMap")) +
            TreeCategory("Editors",
                TreeItem("InPlace Editor"),
                TreeItem("Rich Text Editor", "updated"),
                TreeItem("Word Processor")) +
            TreeCategory("Calendars",
                TreeItem("Scheduler", "updated"),
                TreeItem("Calendar"),
                TreeItem("DatePicker"),
                TreeItem("DateRangePicker"),
                TreeItem("DateTime Picker"),
                TreeItem("Gantt Chart", "new"),
                TreeItem("TimePicker")) +
            TreeCategory("Buttons",
                TreeItem("Button"),
                TreeItem("Button Group"),
                TreeItem("Chips"),
                TreeItem("Dropdown Menu"),
                TreeItem("Progress Button"),
                TreeItem("Split Button")) +
            TreeCategory("DropDowns",
                TreeItem("AutoComplete"),
                TreeItem("ComboBox"),
                TreeItem("Dropdown List"),
                TreeItem("ListBox"),
                TreeItem("MultiSelect Dropdown")) +
            TreeCategory("Inputs",
                TreeItem("Checkbox"),
                TreeItem("Color Picker"),
                TreeItem("File Upload"),
                TreeItem("Input Mask"),
                TreeItem("Numeric Textbox"),
                TreeItem("Radio Button"),
                TreeItem("Range Slider"),
                TreeItem("TextBox"),
                TreeItem("Toggle Switch Button")) +
            TreeCategory("Navigation",
                TreeItem("Accordion"),
                TreeItem("Context Menu"),
                TreeItem("File Manager"),
                TreeItem("MenuBar"),
                TreeItem("Sidebar"),
                TreeItem("Tabs", "updated"),
                TreeItem("Toolbar"),
                TreeItem("TreeView")) +
            TreeCategory("Layout",
                TreeItem("Card"),
                TreeItem("Dashboard Layout"),
                TreeItem("Dialog", "updated"),
                TreeItem("ListView"),
                TreeItem("Splitter", "updated"),
                TreeItem("Tooltip")) +
            TreeCategory("Notifications",
                TreeItem("Progress Bar"),
                TreeItem("Toast", "updated"),
                TreeItem("Spinner")) +
            TreeCategory("Forms",
                TreeItem("Query Builder")) +
            TreeCategory("Viewer",
                TreeItem("PDF Viewer")) +
            TreeCategory("File Formats",
                TreeItem("DocIO", "updated"),
                TreeItem("PDF", "updated"),
                TreeItem("Presentation", "updated"),
                TreeItem("XlsIO")) +
            "</ul>" +
            "</div>";

        /// <summary>
        /// Back link that is shown above the sample list in the component-samples div.
        /// </summary>
        private const string AllComponentsMarkup =
            "<div id='sb-left-all-components' class='back' role='button' tabindex='0'>" +
            "<div class='sb-icons sb-back-icon'></div>" +
            "<div class='all-components'>All Components</div>" +
            "</div>";

        /// <summary>
        /// Next and previous buttons. These are static markup, so no click handler from this
        /// component is attached to them.
        /// </summary>
        private const string NavigationButtonsMarkup =
            "<div id='navigation-btn'>" +
            "<div id='next-tooltip' class=' e-control e-tooltip e-lib' _bl_fe11a494-438f-4ef5-9a6d-82b76eba97f4>" +
            "<button id='next-sample' class='e-control e-btn e-lib e-primary e-icon-btn' _bl_b3e62be1-b58d-440b-8468-77d90444c0e0>" +
            "<span class='sb-icons sb-icon-next e-btn-icon'></span>" +
            "</button>" +
            "</div>" +
            "<div id='prev-tooltip' class=' e-control e-tooltip e-lib' _bl_bb15ac5d-a25d-47a3-8f4c-ba12147560fb>" +
            "<button id='prev-sample' class='e-control e-btn e-lib e-primary e-icon-btn' _bl_98bdd41f-4327-4c62-b2e6-92ca7b9ed3c4>" +
            "<span class='sb-icons sb-icon-previous e-btn-icon'></span>" +
            "</button>" +
            "</div>" +
            "</div>" +
            "<div class='sb-toolbar-splitter sb-custom-item'></div>";

        /// <summary>
        /// The embedded style pushes the toolbar's Blazor items container off-screen and hides it.
        /// It also resets the position of the app element. The tab strip that follows is a fixed
        /// snapshot with DEMO marked as active.
        /// </summary>
        private const string TabHeaderMarkup =
            "<style>\r\n" +
            "    .e-toolbar .e-blazor-toolbar-items {\r\n" +
            "        position: absolute;\r\n" +
            "        top: -9999px;\r\n" +
            "        visibility: hidden;\r\n" +
            "    }\r\n" +
            "\r\n" +
            "    app {\r\n" +
            "        position: unset\r\n" +
            "    }\r\n" +
            "</style>" +
            "<div class='e-control e-toolbar e-lib e-tab-header e-keyboard' role='toolbar' aria-orientation='horizontal' style='width:100%;height:auto;' _bl_99f46892-f717-4fb6-ac5d-f4b9ab471862 aria-haspopup='false' tabindex='0'>" +
            "<div class='e-toolbar-items'>" +
            "<div class='e-indicator e-ignore' style='left: 0px; right: 109px;'></div>" +
            "<div class='e-toolbar-item e-template e-ileft e-active' aria-disabled='false' id='e-item-content-tab_0' data-index='0' aria-controls='e-content-content-tab_0' aria-selected='true'>" +
            "<div class='e-tab-wrap' tabindex='-1'>" +
            "<div class='e-text-wrap'>" +
            "<span class='e-icons e-tab-icon e-icon-left sb-icons sb-icon-demo'></span>" +
            "<div class='e-tab-text' role='presentation'>DEMO</div><span class='e-icons e-close-icon' title='Close'></span>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "<div class='e-toolbar-item e-template e-ileft' aria-disabled='false' id='e-item-content-tab_1' data-index='1'>" +
            "<div class='e-tab-wrap' tabindex='-1'>" +
            "<div class='e-text-wrap'>" +
            "<span class='e-icons e-tab-icon e-icon-left sb-icons sb-icon-code'></span>" +
            "<div class='e-tab-text' role='presentation'>SOURCE</div><span class='e-icons e-close-icon' title='Close'></span>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "<div class='e-blazor-toolbar-items'></div>" +
            "</div>";

        /// <summary>
        /// Promo box placed in the right pane after the notes section and before the footer.
        /// </summary>
        private const string AdMarkup =
            "<div class='sb-ad-container'>" +
            "<div class='sb-ad-content-area'>" +
            "<div class='sb-ad-header'>Transform your Blazor web apps today with Syncfusion Blazor components</div>" +
            "<div class='sb-ad-points-div'>" +
            "<div class='sb-ad-point-div'>" +
            "<div class='sb-ad-img-div sb-icons sb-ad-tick'></div>" +
            "<div class='sb-ad-point-text'>70+ high-performance and responsive UI components</div>" +
            "</div>" +
            "<div class='sb-ad-point-div'>" +
            "<div class='sb-ad-img-div sb-icons sb-ad-tick'></div>" +
            "<div class='sb-ad-point-text'>Dedicated support</div>" +
            "</div>" +
            "<div class='sb-ad-point-div'>" +
            "<div class='sb-ad-img-div sb-icons sb-ad-tick'></div>" +
            "<div class='sb-ad-point-text'>Hassle-free licensing</div>" +
            "</div>" +
            "</div>" +
            "</div>" +
            "<a class='sb-ad-link' href='https://www.syncfusion.com/downloads/blazor/' target='_blank' rel='noopener'>" +
            "<div class='sb-ad-try-area'>TRY IT FOR FREE</div>" +
            "</a>" +
            "</div>";

        /// <summary>
        /// Footer placed last inside the desktop wrapper.
        /// </summary>
        private const string FooterMarkup =
            "<div class='sb-footer'>" +
            "<div class='sb-footer-left'>" +
            "<div class='sb-footer-links'>" +
            "<a target='_blank' rel='noopener' href='https://blazor.syncfusion.com/documentation/diagram/getting-started'>" +
            "<div class='sb-footer-link'>Documentation</div>" +
            "</a>" +
            "<a href='https://www.syncfusion.com/forums/blazor-components/' target='_blank' rel='noopener'>" +
            "<div class='sb-footer-link'>Forum</div>" +
            "</a>" +
            "<a href='https://www.syncfusion.com/blogs/' target='_blank' rel='noopener'>" +
            "<div class='sb-footer-link'>Blog</div>" +
            "</a>" +
            "<a href='https://www.syncfusion.com/kb' target='_blank' rel='noopener'>" +
            "<div class='sb-footer-link'>Knowledge Base</div>" +
            "</a>" +
            "</div>" +
            "<div class='sb-footer-copyright'>Copyright © 2001 - 2021 Syncfusion Inc.</div>" +
            "</div>" +
            "<div class='sb-footer-logo'>" +
            "<a href='https://www.syncfusion.com/' target='_blank' rel='noopener'>" +
            "<div class='sb-icons sb-footer-logo-icon'></div>" +
            "</a>" +
            "</div>" +
            "</div>";

        /// <summary>
        /// Style block that BuildRenderTree emits last, as a sibling after the root div rather than
        /// inside it. Its selectors apply to the list rows that the item template renders.
        /// </summary>
        private const string ListStyleMarkup =
            "<style>\r\n" +
            "    #e-list-wrapper e-list-multi-line e-list-avatar {\r\n" +
            "        padding: 8px,16px;\r\n" +
            "    }\r\n" +
            "    .outer{\r\n" +
            "         padding: 8px,16px;\r\n" +
            "    }\r\n" +
            "    .inner {\r\n" +
            "        font-size: 14px;\r\n" +
            "        font-family: 'Segoe UI';\r\n" +
            "        color: #000000;\r\n" +
            "    }\r\n" +
            "    #e-list-item-header{\r\n" +
            "        font-size:14px;\r\n" +
            "        font-family:'Segoe UI';\r\n" +
            "        color:#000000;\r\n" +
            "    }\r\n" +
            "    .sf-list-li {\r\n" +
            "        background: transparent;\r\n" +
            "        border: none;\r\n" +
            "        height: 40px;\r\n" +
            "        line-height: 1.5;\r\n" +
            "        padding: 8px 16px 8px 16px;\r\n" +
            "        position: relative;\r\n" +
            "    }\r\n" +
            "    .e-control e-listview e-lib e-touch listview {\r\n" +
            "        background-color: yellow;\r\n" +
            "    }\r\n" +
            "</style>";

        /// <summary>
        /// Builds the page in a fixed order. A root div holds the resources, then the
        /// sample-browser div, which holds the header and the content div. The content div holds
        /// the left pane with the list, then the right pane with the title, the sample, the notes,
        /// the promo and the footer.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Root element. It is closed by the last of the five CloseElement calls before
            // ListStyleMarkup.
            builder.OpenElement(0, "div");
            // Absolute positioning with zero offsets on all four sides stretches the root div over
            // its containing block, so the page takes its size from that block and not from its
            // own content. RenderTreeBuilder only accepts attributes directly after their
            // OpenElement and before any child content. Moving an attribute below a markup or
            // child call throws at render time.
            builder.AddAttribute(1, "style", "position:absolute;left:0;top:0;bottom:0;right:0");
            // A markup frame is one opaque block of HTML, and Blazor does not diff inside it. On a
            // re-render, the same sequence number with an identical string leaves the DOM
            // untouched, so each constant block costs only a string comparison when selecteditem
            // changes.
            builder.AddMarkupContent(2, DynamicResourcesMarkup);

            // Sequence numbers are literals that rise with position in the source, and Blazor's
            // diff pairs old and new frames by them. Each number appears once in this method. Gaps
            // are allowed, so a new element can take any unused number as long as the numbers keep
            // rising in source order. A sequence number whose frame changes kind between renders
            // makes the diff replace the frame rather than update it.
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "sample-browser e-view sf-new");
            // Bare attribute with the value true, so it renders with no value. It must stay the
            // same as the attribute written inside the markup constants so that styles keyed on it
            // apply to both.
            builder.AddAttribute(5, "b-4bkzq1981m", true);
            // The header goes in as the first child of the sample-browser div. That makes the
            // header and the content div opened next siblings under the same parent.
            builder.AddMarkupContent(6, HeaderMarkup);

            builder.OpenElement(7, "div");
            // The content div holds the search overlay, the left sidebar and the right pane, in
            // that order. It is the third element closed by the final group of closes.
            builder.AddAttribute(8, "class", "sb-content e-view");
            builder.AddAttribute(9, "b-4bkzq1981m", true);
            builder.AddMarkupContent(10, SearchOverlayMarkup);

            // Left sidebar. It is closed by the first of the four CloseElement calls that follow
            // the list view.
            builder.OpenElement(11, "div");
            // The sidebar classes are fixed strings, so the left pane renders with sf-visible on
            // every pass. No field of this component toggles them.
            builder.AddAttribute(12, "class", "sf-sidebar sf-sidebar-left sf-visible");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "sb-left-pane e-view");
            builder.AddMarkupContent(15, LeftPaneHeaderMarkup);
            // The navigation tree and the sample list are siblings inside this div: first the tree
            // markup, then the component-samples div with the back link and the list view. Both
            // are emitted on every render. The tree's root element carries sf-tree-hide, written
            // inside NavigationTreeMarkup.
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "sb-control-navigation e-view");
            // NavigationTreeMarkup is the same string instance on every render, so after the first
            // render this frame never causes a DOM update.
            builder.AddMarkupContent(18, NavigationTreeMarkup);
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "sb-component-samples");
            // The back link is inert markup placed directly above the list view, inside the same
            // component-samples div.
            builder.AddMarkupContent(21, AllComponentsMarkup);

            // Sample list. It reads ListData, the instance filled in OnInitialized, and its rows
            // come from the item template below.
            builder.OpenComponent<SfListView<DataModel>>(22);
            // Attributes added to a component become its parameters. They are matched by these
            // name strings rather than checked at compile time, so a misspelled name surfaces only
            // when the component renders.
            builder.AddAttribute(23, "id", "list");
            // Every render passes the same reference again. ListData is never modified after
            // OnInitialized, so the rows the list view receives stay the same across clicks.
            builder.AddAttribute(24, "DataSource", ListData);
            builder.AddAttribute(25, "CssClass", "listview");
            // ChildContent is a RenderFragment that the list view renders into its own builder,
            // named listBuilder here. That happens when the list view renders, not while this
            // method runs. The cast gives the lambda a delegate type so that AddAttribute can take
            // it. A new delegate is created on each render, so Blazor treats the parameter as
            // changed and re-renders the list view whenever this component renders.
            builder.AddAttribute(26, "ChildContent", (RenderFragment)(listBuilder =>
            {
                // Field settings and templates are declared as child components of the list view.
                // Each is closed before the next opens, so they are siblings inside ChildContent.
                // Sequence numbers here continue from the outer method, but this fragment runs
                // against a separate builder, so they only need to be unique within the fragment.
                listBuilder.OpenComponent<ListViewFieldSettings<DataModel>>(27);
                listBuilder.AddAttribute(28, "Id", "Id");
                listBuilder.AddAttribute(29, "Text", "Name");
                // Rows are grouped by the Type value of each DataModel. A group's header text is
                // that Type string, and rows keep their ListData order within it.
                listBuilder.AddAttribute(30, "GroupBy", "Type");
                listBuilder.CloseComponent();
                // The templates component carries the row template. It is opened only after the
                // field settings component is closed, which keeps the two as siblings.
                listBuilder.OpenComponent<ListViewTemplates<DataModel>>(31);
                // Item template. It runs once per data item, and context is that item.
                listBuilder.AddAttribute(32, "Template", (RenderFragment<DataModel>)(context => itemBuilder =>
                {
                    // Each row is a div wrapping a span with the text. The click handler sits on
                    // the div, so a click anywhere in the row selects it, not only a click on the
                    // text.
                    itemBuilder.OpenElement(33, "div");
                    // The sf-list-li class ties the row to the .sf-list-li rule in
                    // ListStyleMarkup, which sets a 40px height and 8px 16px padding. The header
                    // dropdown items in HeaderMarkup carry the same class, so that rule styles
                    // them too.
                    itemBuilder.AddAttribute(34, "class", "sf-list-li ");
                    // The callback is created with this component as receiver. After OnSelect
                    // returns, Blazor re-renders this component, and that re-render is what swaps
                    // the title, the sample and the notes.
                    itemBuilder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnSelect(context)));
                    itemBuilder.OpenElement(36, "span");
                    itemBuilder.AddAttribute(37, "class", "sf-list-text");
                    // AddContent encodes the text. This makes it different from the
                    // AddMarkupContent calls, which insert HTML unencoded.
                    itemBuilder.AddContent(38, context.Listitem);
                    itemBuilder.CloseElement();
                    itemBuilder.CloseElement();
                }));
                listBuilder.CloseComponent();
            }));
            // This closes the SfListView opened at sequence 22. The rows are produced later, when
            // the list view renders its own fragments, not between these calls.
            builder.CloseComponent();

            // These four closes end, in order, the component-samples div, the control-navigation
            // div, the left-pane div and the sidebar div.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Right pane. It stays open until the closes after FooterMarkup, so the notes, promo
            // and footer all sit inside it.
            builder.OpenElement(39, "div");
            // The collapse class is a fixed string, like the sidebar classes, so nothing in this
            // component changes the right pane's classes between renders.
            builder.AddAttribute(40, "class", "sb-right-pane e-view sf-sidebar-right-pane sf-sidebar-right-pane-collapse");
            builder.AddAttribute(41, "id", "right-pane");
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "sb-desktop-wrapper");
            // This fixed div is always empty. The per-sample heading is not placed here but inside
            // the wrapper opened next, through SampleTitle.
            builder.AddMarkupContent(44, "<div id='component-name' class='sb-component-name sb-rightpane-padding'></div>");

            // Wrapper for the title, breadcrumb and short description. It is always emitted, even
            // when selecteditem matches no case.
            builder.OpenElement(45, "div");
            // Each case uses its own sequence number (46–63). Switching samples then replaces the
            // markup frame instead of diffing one sample's text against another's.
            switch (selecteditem)
            {
                // This label equals the initial value of selecteditem, so it is the case taken on
                // the first render, before any row is clicked. The compiler requires labels to be
                // unique within each switch, but their order carries no meaning, and it differs
                // between the three switches.
                case "Flow Chart":
                    // SampleTitle builds the same string on every render for a given case, so the
                    // diff sees equal text and leaves the title alone until selecteditem changes.
                    // The description div is concatenated after it as one more sibling inside the
                    // same markup frame.
                    builder.AddMarkupContent(46, SampleTitle("Flow Chart", "Diagram / Getting Started / Flow Chart") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample visualizes the processing of an order placed using a credit card with built-in flow shapes in Syncfusion Blazor Diagram.</p>" +
                        "</div>");
                    break;
                case "Shapes":
                    builder.AddMarkupContent(47, SampleTitle("Shapes", "Diagram / Getting Started / Shapes") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample illustrates basic built-in shapes, such as basic shapes and flow shapes.</p>" +
                        "</div>");
                    break;
                case "Nodes":
                    builder.AddMarkupContent(48, SampleTitle("Nodes", "Diagram / Getting Started / Nodes") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample visualizes the different stages of a software development life cycle using a circular flow diagram.</p>" +
                        "</div>");
                    break;
                case "Connectors":
                    builder.AddMarkupContent(49, SampleTitle("Connectors", "Diagram / Getting Started / Connectors") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample visualizes the data flow in a marketing process using predefined shapes and connectors. Different types of connectors and decorators are used to customize the appearance, path, and direction of the data flow.</p>" +
                        "</div>");
                    break;
                case "Annotations":
                    builder.AddMarkupContent(50, SampleTitle("Annotations", "Diagram / Getting Started / Annotations") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample illustrates the competitive environment of a business through a five-force chart. The elements of a five-force chart are described using nodes and annotations. Customizing the position and appearance of the annotations is illustrated in this example.</p>" +
                        "</div>");
                    break;
                case "Ports":
                    builder.AddMarkupContent(51, SampleTitle("Ports", "Diagram / Getting Started / Ports") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample visualizes the process flow of publishing a book using connection points. Connection points are static points over the shapes that allow you to create connections among the shapes.</p>" +
                        "</div>");
                    break;
                // This case label and the list entry both spell the key with a space. Only the
                // first argument to SampleTitle drops it.
                case "HTML Template":
                    // The heading passes "HTMLTemplate" while the case label and breadcrumb use
                    // "HTML Template". That gives the heading "Example of HTMLTemplate in Blazor
                    // Diagram Component".
                    builder.AddMarkupContent(52, SampleTitle("HTMLTemplate", "Diagram / Getting Started / HTML Template") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample demonstrates how to host an HTML element inside a node. In this example, a Gauge control and a calender control are hosted inside a HTML Node.</p>" +
                        "</div>");
                    break;
                case "Flow Execution":
                    builder.AddMarkupContent(53, SampleTitle("Flow Execution", "Diagram / Getting Started / Flow Execution") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>\r\n<p> This sample demonstrates how we can process and get consecutive nodes and connectors.</p>\r\n</p>" +
                        "</div>");
                    break;
                case "Symbol Palette":
                    builder.AddMarkupContent(54, SampleTitle("Symbol Palette", "Diagram / User Interaction / Symbol Palette") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p> This example illustrates predefining shapes in a palette that can be easily dragged into the drawing area. Customizable options of the symbol palette are also illustrated in this example.</p>" +
                        "<p> In this example, options to enable or disable animation, show or hide symbol descriptions, and show header icons are provided.</p>" +
                        "</div>");
                    break;
                case "User Handles":
                    builder.AddMarkupContent(55, SampleTitle("User Handles", "Diagram / User Interaction /User Handles") +
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This sample visualizes a simple flow diagram along with options to execute frequently used commands using user handles.</p>" +
                        "</div>");
                    break;
                case "Save and Load":
                    builder.AddMarkupContent(56, SampleTitle("Save and Load", "Diagram / User Interaction / Save and Load") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample demonstrates building diagrams interactively and editing the saved diagrams. The symbol palette is used to build diagrams easily.</p>" +
                        "</div>");
                    break;
                case "Print and Export":
                    builder.AddMarkupContent(57, SampleTitle("Print and Export", "Diagram / User Interaction / Print and Export") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample demonstrates printing and exporting the Diagram control as an image.</p>" +
                        "</div>");
                    break;
                case "Hierarchical Tree":
                    builder.AddMarkupContent(58, SampleTitle("Hierarchical Tree", "Diagram / Automatic Layouts / Hierarchical Tree") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>Diagram component's features are segregated into individual feature modules. To generate diagrams fromexternal data source.</p>" +
                        "</div>");
                    break;
                case "Organization Chart":
                    builder.AddMarkupContent(59, SampleTitle("Organization Chart", "Diagram / Automatic Layouts / Organization Chart") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p> This sample illustrates a simple business management structure built from an external data source. A hierarchical tree layout algorithm is used to build organizational charts.</p>" +
                        "<br>" +
                        "</div>");
                    break;
                case "Local Data":
                    builder.AddMarkupContent(60, SampleTitle("Local Data", "Diagram / Data Binding / Local Data") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample visualizes the classifications of species using a hierarchical tree layout algorithm. Data Manager support is used to bind data with the diagram.</p>" +
                        "</div>");
                    break;
                case "Keyboard Interaction":
                    builder.AddMarkupContent(61, SampleTitle("Keyboard Interaction", "Diagram / User Interaction / Keyboard Interaction") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample illustrates interaction with the Diagram control using shortcut keys. Command manager support is used to manage keyboard interactions.</p>" +
                        "</div>");
                    break;
                case "Venn Diagram":
                    builder.AddMarkupContent(62, SampleTitle("Venn Diagram", "Diagram /Static Diagram  / Venn Diagram") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p>This sample visualizes classifications of data science using Venn diagrams. Diagram nodes and annotations are used to define Venn diagrams. Read-only mode is enabled in this example.</p>" +
                        "</div>");
                    break;
                case "Fishbone Diagram":
                    builder.AddMarkupContent(63, SampleTitle("Fishbone Diagram", "Diagram /Static Diagram  / Fishbone Diagram") +
                        "<div class='sb-sample-description sb-rightpane-padding'>" +
                        "<p> This sample visually represents a simple fishbone diagram in Syncfusion Blazor. Diagram nodes and annotations are used to define fishbone diagrams.</p>" +
                        "</div>");
                    break;
            }
            // This closes the title wrapper opened at sequence 45, whether or not a case added
            // content to it.
            builder.CloseElement();

            // Content section. It holds the navigation buttons, the tab header and the live
            // sample.
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "id", "sb-content");
            builder.AddAttribute(66, "class", "sb-content-section");
            // The next and previous buttons come first in the content section. Then comes the
            // splitter div that NavigationButtonsMarkup ends with, and after it the tab container
            // opened below.
            builder.AddMarkupContent(67, NavigationButtonsMarkup);

            // This div imitates a tab control's outer element. All of its attributes are fixed
            // strings, and only its deepest descendant, the sample host, changes with
            // selecteditem.
            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "id", "content-tab");
            builder.AddAttribute(70, "class", "e-control e-tab e-lib sb-content-tab e-keyboard");
            builder.AddAttribute(71, "role", "tablist");
            builder.AddAttribute(72, "aria-orientation", "horizontal");
            builder.AddAttribute(73, "style", "height:auto; width:100%");
            // Passing true renders the attribute bare, with no value, in the same way as the
            // attribute on the sample-browser div.
            builder.AddAttribute(74, "_bl_bb3b6b8f-2015-4889-b7b9-9d1c0369710a", true);
            builder.AddAttribute(75, "aria-disabled", "false");
            // The value names the DEMO item, whose id is written inside TabHeaderMarkup. The panel
            // at sequence 84 points at the same id through aria-labelledby, so the id in the
            // markup and both attribute values have to change together.
            builder.AddAttribute(76, "aria-activedescendant", "e-item-content-tab_0");
            // TabHeaderMarkup also carries a style element. It is emitted on every render with the
            // same text, so its rules stay in the document while this layout is shown, and like
            // any style element in the page they apply document-wide, not only inside this tab.
            builder.AddMarkupContent(77, TabHeaderMarkup);

            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "e-content e-lib e-touch");
            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "e-item e-active");
            // The panel id matches aria-controls on the DEMO item in TabHeaderMarkup, and e-active
            // marks it as the shown panel. Only this one panel is rendered. The SOURCE tab in the
            // header has no matching panel element.
            builder.AddAttribute(82, "id", "e-content-content-tab_0");
            builder.AddAttribute(83, "role", "tabpanel");
            builder.AddAttribute(84, "aria-labelledby", "e-item-content-tab_0");
            // The div at sequence 85 has no attributes. It only adds a nesting level between the
            // panel and the demo section, and it is one of the nine elements closed after the
            // sample host.
            builder.OpenElement(85, "div");
            builder.OpenElement(86, "div");
            builder.AddAttribute(87, "class", "sb-demo-section");
            builder.OpenElement(88, "div");
            builder.AddAttribute(89, "class", "control-fluid");
            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "container-fluid");
            builder.OpenElement(92, "div");
            // control-content is the innermost fixed container. Its only child is the sample host
            // div, which holds at most one sample component.
            builder.AddAttribute(93, "id", "control-content");

            // Host div for the live sample. Exactly one component is opened per matching case, and
            // it has no parameters.
            builder.OpenElement(94, "div");
            // Each component type has its own sequence number (95–113). Changing selecteditem
            // disposes the old sample component and creates a new instance, rather than keeping
            // state across samples.
            switch (selecteditem)
            {
                // List keys and component types do not share names. For example, "Flow Chart"
                // hosts Pages.Interaction.Undoredo and "Save and Load" hosts
                // Pages.Connectors.OrthSeg_NodeToNode, so this switch is the only record of which
                // component backs each list entry.
                case "Flow Chart":
                    builder.OpenComponent<Pages.Interaction.Undoredo>(95);
                    builder.CloseComponent();
                    break;
                case "Nodes":
                    builder.OpenComponent<Pages.Nodes.CollectionChanges>(96);
                    builder.CloseComponent();
                    break;
                case "Shapes":
                    builder.OpenComponent<Pages.Nodes.FlowShapesSample>(97);
                    builder.CloseComponent();
                    break;
                case "Connectors":
                    builder.OpenComponent<Pages.Connectors.Connector_Constraints>(98);
                    builder.CloseComponent();
                    break;
                case "Annotations":
                    builder.OpenComponent<Pages.Nodes.Annotation.LabelWithSize>(99);
                    builder.CloseComponent();
                    break;
                case "Ports":
                    builder.OpenComponent<Pages.Nodes.Port.Port>(100);
                    builder.CloseComponent();
                    break;
                case "HTML Template":
                    // Types written without a namespace prefix, such as Templates, must resolve
                    // from this file's enclosing namespaces or its using for
                    // WasmNativeImplementation.Pages.
                    builder.OpenComponent<Templates>(101);
                    builder.CloseComponent();
                    break;
                case "Flow Execution":
                    builder.OpenComponent<FlowExecution>(102);
                    builder.CloseComponent();
                    break;
                case "Symbol Palette":
                    builder.OpenComponent<Pages.SymbolPalette.SymbolPalette>(103);
                    builder.CloseComponent();
                    break;
                case "User Handles":
                    builder.OpenComponent<Pages.Nodes.SelectedItem>(104);
                    builder.CloseComponent();
                    break;
                case "Save and Load":
                    builder.OpenComponent<Pages.Connectors.OrthSeg_NodeToNode>(105);
                    builder.CloseComponent();
                    break;
                case "Print and Export":
                    builder.OpenComponent<PrintandExport>(106);
                    builder.CloseComponent();
                    break;
                case "Hierarchical Tree":
                    builder.OpenComponent<HierarchicalTree>(107);
                    builder.CloseComponent();
                    break;
                case "Organization Chart":
                    builder.OpenComponent<Pages.layout.OrgChartLayout>(108);
                    builder.CloseComponent();
                    break;
                case "Logic Circuit Diagram":
                    builder.OpenComponent<LogicCircuitDiagram>(109);
                    builder.CloseComponent();
                    break;
                case "Venn Diagram":
                    builder.OpenComponent<VennDiagram>(110);
                    builder.CloseComponent();
                    break;
                case "Keyboard Interaction":
                    builder.OpenComponent<Pages.Interaction.Keyboard>(111);
                    builder.CloseComponent();
                    break;
                case "Local Data":
                    builder.OpenComponent<Pages.Datasource.MSAccess>(112);
                    builder.CloseComponent();
                    break;
                case "Fishbone Diagram":
                    builder.OpenComponent<FishboneDiagram>(113);
                    builder.CloseComponent();
                    break;
            }
            // This closes the host div opened at sequence 94. The div is emitted even when no case
            // opened a component, so the surrounding structure never changes shape.
            builder.CloseElement();

            // These nine closes end the elements opened at sequence numbers 92, 90, 88, 86, 85,
            // 80, 78, 68 and 64, in that order. That leaves the desktop wrapper (42) and the right
            // pane (39) open.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Notes on how the selected sample is built. This is the third switch on the same key,
            // with its own block of sequence numbers (115–132).
            builder.OpenElement(114, "div");
            // A null key matches none of these string labels, so a null selecteditem would make
            // every switch add nothing without throwing. This switch covers the same eighteen keys
            // as the title switch.
            switch (selecteditem)
            {
                case "Flow Chart":
                    // Each notes block is a complete HTML fragment whose links open in a new tab.
                    // It goes in unencoded, so any markup in these literals reaches the DOM
                    // exactly as written.
                    builder.AddMarkupContent(115,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to create a simple flow chart using the Diagram control. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/nodes/nodes/'>Nodes</a> " +
                        "property can be used to define different stages of a process. To define the flow among " +
                        "different stages, the <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/connectors/connectors/'>Connectors</a> " +
                        "property can be used.</p>" +
                        "<p>To build flow diagrams easily, a few shapes are predefined and added to a symbol palette. You " +
                        "can drag predefined shapes into the drawing area. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/shapes/'>Symbols</a> property " +
                        "allows you to add predefined symbols to the palette.</p>" +
                        "<p>In this example, undo and redo support is enabled.</p><br>" +
                        "</div>");
                    break;
                case "Nodes":
                    builder.AddMarkupContent(116,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to add nodes to a diagram control and how to customize the appearance of the nodes. The <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramNode.html?_ga=2.37276455.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_DiagramNode_Style'> Style</a> property of the node can be used to customize their appearance.</p>" +
                        "</div>");
                    break;
                case "Shapes":
                    builder.AddMarkupContent(117,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to define built-in shapes that are used to visualize geometric information, workflow, or business flow diagrams. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/bpmn-shapes/bpmn-shapes/'>Type</a>  property of the <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/shapes/'>Shape</a>  allows you to choose the type of shape.</p>" +
                        "</div>");
                    break;
                case "Connectors":
                    builder.AddMarkupContent(118,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>In this example, you can see how to add connectors to connect shapes and how to customize the appearance of the connectors. You can use the style property of the connector to customize its stroke style. " +
                        "You can use the<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/nodes/nodes/'>CornerRadius</a>  property to add connectors with rounded corners.</p>" +
                        "<p>To change the appearance, click different styles in the property panel. Additionally, you can see how to lock the connectors to disable editing. The " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/nodes/nodes/'> Constraints </a> " +
                        "property of a connector enables or disables editing. " +
                        "In this example, the shapes are automatically arranged using a hierarchical tree layout.</p>" +
                        "<p>To change the position of the descriptions, select a node and choose the template in the property panel.</p><br>" +
                        "</div>");
                    break;
                case "Annotations":
                    builder.AddMarkupContent(119,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to add textual descriptions to shapes and how to position them over the shapes. The " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/annotations/labels/'>Annotations</a> property of the nodes can be used to add descriptions..</p>" +
                        "<p>The " +
                        "<a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramNodeAnnotation.html?&_ga=2.137085111.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_DiagramNodeAnnotation_Offset'>Offset</a>, " +
                        "<a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramNodeAnnotation.html?_ga=2.36923175.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_DiagramNodeAnnotation_HorizontalAlignment'>HorizontalAlignment</a>, and " +
                        "<a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramNodeAnnotation.html?_ga=2.192030765.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_DiagramNodeAnnotation_VerticalAlignment'>VerticalAlignment</a>  properties of the annotation can be used to customize the position of the descriptions. " +
                        "The  <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.AnnotationStyle.html?_ga=2.40045477.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_AnnotationStyle_Bold'>Bold</a>, " +
                        "<a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.AnnotationStyle.html?_ga=2.234619801.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_AnnotationStyle_Italic'>Italic</a> " +
                        "<a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.AnnotationStyle.html?_ga=2.201992086.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_AnnotationStyle_FontSize'>FontSize</a> and " +
                        "<a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.AnnotationStyle.html?_ga=2.201992086.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_AnnotationStyle_FontFamily'>FontFamily</a>    properties can be used to customize the appearance of the descriptions.To change the position of the descriptions, select a node and choose the template in the property panel.</p>" +
                        "</div>");
                    break;
                case "Ports":
                    builder.AddMarkupContent(120,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to add connection ports to shapes. The " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/ports/ports/'>DiagramPorts</a> property of the node defines the static connection ports. The " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/ports/positioning/'>Offset</a> " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/ports/positioning/#horizontal-and-vertical-alignment'>HorizontalAlignment</a> " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/ports/positioning/#horizontal-and-vertical-alignment'>VerticalAlignment</a> and " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/ports/positioning/#margin'>Margin</a> properties of the port define its position.</p>" +
                        "<p>The " +
                        "<a target='_blank' href='   https://blazor.syncfusion.com/documentation/diagram/ports/appearance/'>Style</a> property of the port can be used to customize its appearance. The " +
                        "<a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/ports/appearance/#visibility'>Visibility</a> property can also be used to define when the connection ports should be visible.</p>" +
                        "</div>");
                    break;
                case "HTML Template":
                    builder.AddMarkupContent(121,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to host a control inside a node. The <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramModel.html?&_ga=2.33317689.66454325.1620566751-780579358.1588935109#Syncfusion_Blazor_Diagrams_DiagramModel_NodeTemplate'>NodeTemplate</a>  property of the diagram templates can be used to host HTML content inside a node. " +
                        "The content property of the shape allows you to define the content to be hosted.</p>" +
                        "<br>" +
                        "</div>");
                    break;
                case "Flow Execution":
                    builder.AddMarkupContent(122,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>We can get the inward connections and outward connections of a node using the <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/methods/#get-the-edges'>GetEdges(nodeId,false)</a> and <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/methods/#get-the-edges'>GetEdges(nodeId,true)</a> methods of the diagram. By using the connector’s name collection, we can find the node using <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/methods/#get-the-node'>GetNode</a>. And also, we can get the nodes connected to the connector using the <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramConnector.html#Syncfusion_Blazor_Diagrams_DiagramConnector_SourceID'>SourceID</a> and <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramConnector.html#Syncfusion_Blazor_Diagrams_DiagramConnector_TargetID'>TargetID</a> properties of the connector.</p><br>" +
                        "</div>");
                    break;
                case "Hierarchical Tree":
                    builder.AddMarkupContent(123,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p> In this example, you can see how to generate a hierarchical tree from external data sources. You can also customize the spacing among the objects in the tree. You can use the <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/hierarchical-layout/#spacing'>HorizontalSpacing</a> and <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/hierarchical-layout/#spacing'>VerticalSpacing</a> properties of <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/hierarchical-layout/#hierarchical-layout'>DiagramLayout</a> to customize the space among the objects in the tree. You can use the <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/hierarchical-layout/#orientation'>Orientation</a> property of <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/hierarchical-layout/#customizing-the-properties'>DiagramLayout</a> to change the orientation of the tree.</p>" +
                        "<p> To change the orientation of the tree, click the templates that are added to the property panel.</p>" +
                        "<br>" +
                        "</div>");
                    break;
                case "Organization Chart":
                    builder.AddMarkupContent(124,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to generate an organizational chart from an external data source. The spacing between the objects can also be customized in the chart. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/organizational-chart/#layout-spacing'>HorizontalSpacing</a> and <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/organizational-chart/#layout-spacing'>VerticalSpacing</a> properties of <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/organizational-chart/'>DiagramLayout</a> can be used to customize the space among objects in a tree. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/organizational-chart/#layout-orientation'>Orientation</a> property of <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/layout/organizational-chart/'>DiagramLayout</a> can be used to change the orientation of the chart.</p>" +
                        "<br>" +
                        "</div>");
                    break;
                case "Symbol Palette":
                    builder.AddMarkupContent(125,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>  This example shows how to add shapes to the symbol palette and how to customize it. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/symbol-palette/'>Symbols</a> property can be used to add shapes to the symbol palette. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/symbol-palette/#create-symbol-palette'>SymbolWidth</a> and <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/symbol-palette/#create-symbol-palette'>SymbolHeight</a> properties allow you to define the size of the symbols.</p>" +
                        "</div>");
                    break;
                case "User Handles":
                    builder.AddMarkupContent(126,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>User handles are icons that are placed around the node to run frequently used commands. This example shows how to render and configure user handles and how to interact with the Diagram control using user handles. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/user-handle/'>UserHandles</a> property of the <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.SfDiagram.html#Syncfusion_Blazor_Diagrams_SfDiagram_SelectedItems'>SelectedItems</a> can be used to add user handles to a diagram. Click the templates in the property panel to customize the size, position, and appearance of the user handles.</p><br>" +
                        "</div>");
                    break;
                case "Save and Load":
                    builder.AddMarkupContent(127,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>  This example shows how to drag and drop shapes and connectors from the symbol palette to build diagrams. You can save the diagram as a JSON file and edit the pre-saved diagrams. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/serialization/#save'>SaveDiagram</a> method can be used to save the diagram as string. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/serialization/#load'>LoadDiagram</a> method can be used to load the diagram from a string. In this example, the context menu and undo and redo features are enabled.</p>" +
                        "</div>");
                    break;
                case "Print and Export":
                    builder.AddMarkupContent(128,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p> This example shows how to print the diagram and how to export the diagram in image (*.jpg, *.png, and *bmp) and in SVG format. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/export/'>ExportDiagram</a> method can be used to export the diagram. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/export/'>ExportDiagram</a> method takes the exporting options (file formats, mode of export, and the region to export to) as input. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/export/'>Print</a> method can be used to print the diagram.</p>" +
                        "</div>");
                    break;
                case "Keyboard Interaction":
                    builder.AddMarkupContent(129,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p> This example shows how to interact with the Diagram control using shortcut keys. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/commands/'>CommandManager</a> property can be used to map the commands with key gestures. In this example, along with the built-in commands, a few custom commands have been added and a few built-in commands (nudge) are overridden. That is, when the arrow keys are pressed, selection will be navigated instead of moving the selected objects. The different kinds of interactions and the corresponding key gestures are listed in the property panel.</p>" +
                        "<br>" +
                        "</div>");
                    break;
                case "Venn Diagram":
                    builder.AddMarkupContent(130,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This example shows how to create a Venn diagram using the Diagram control. In this example, zoom and pan options are enabled. The <a target='_blank' href='https://blazor.syncfusion.com/documentation/diagram/tools/'>Tool</a> property of the Diagram control allows you to enable and disable zoom and pan options.</p><br>" +
                        "<br>" +
                        "</div>");
                    break;
                case "Local Data":
                    builder.AddMarkupContent(131,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>  This example shows how to generate a diagram from saved data. The <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramDataSource.html'>DiagramDataSource</a> property can be used to map an external data source with the Diagram control. The <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramDataSource.html#Syncfusion_Blazor_Diagrams_DiagramDataSource_Id'>Id</a> property of DiagramDataSource can be used to define a unique field of external data. The <a target='_blank' href='https://help.syncfusion.com/cr/blazor/Syncfusion.Blazor.Diagrams.DiagramDataSource.html#Syncfusion_Blazor_Diagrams_DiagramDataSource_ParentId'>ParentId</a> property can be used to define the relationship between the objects.</p>" +
                        "<br>" +
                        "</div>");
                    break;
                case "Fishbone Diagram":
                    builder.AddMarkupContent(132,
                        "<div class='action-description sb-rightpane-padding'>" +
                        "<p>This sample shows how to create a fishbone diagram (Ishikawa) using the Diagram control. Here, zoom and pan options are enabled. The Tool property of the Diagram control allows you to enable or disable zoom and pan options. Read-only mode is enabled here.</p>" +
                        "<br>" +
                        "</div>");
                    break;
            }
            // This closes the notes div opened at sequence 114, which leaves the desktop wrapper
            // as the current parent for the promo and the footer.
            builder.CloseElement();

            // The promo and the footer follow the notes inside the desktop wrapper, so they render
            // for every selection.
            builder.AddMarkupContent(133, AdMarkup);
            // The footer is a constant, so its links and text are identical for every selected
            // sample.
            builder.AddMarkupContent(134, FooterMarkup);
            // These five closes end the desktop wrapper, the right pane, the content div, the
            // sample-browser div and the root div, in that order. A change in the number of opens
            // above must be matched here.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Emitted at the top level after the root div closes.
            builder.AddMarkupContent(135, ListStyleMarkup);
        }

        /// <summary>
        /// Returns the heading and breadcrumb markup for one sample. Both arguments are
        /// concatenated in unencoded, so callers pass only literals. For example, ("Ports",
        /// "Diagram / Getting Started / Ports") yields an h1 reading "Example of Ports in Blazor
        /// Diagram Component" above the breadcrumb text.
        /// </summary>
        private static string SampleTitle(string title, string breadCrumb)
        {
            // The caller appends description markup after this return value. The result ends with
            // the breadcrumb div closed, so the description becomes a third sibling inside the
            // wrapper opened at sequence 45. A null title or breadCrumb concatenates as nothing,
            // which leaves the heading reading "Example of  in Blazor Diagram Component".
            return "<div id='component-name' class='sb-component-name sb-rightpane-padding'>" +
                "<h1 class='sb-sample-text'>Example of " + title + " in Blazor Diagram Component</h1>" +
                "</div>" +
                "<div id='sample-bread-crumb' class='sb-bread-crumb sb-rightpane-padding'>" +
                "<div class='sb-bread-crumb-text'>" + breadCrumb + "</div>" +
                "</div>";
        }

        /// <summary>
        /// Builds one tree group: a parent li with a caption and a nested ul holding the given
        /// items in order. With no items, the nested ul is empty.
        /// </summary>
        private static string TreeCategory(string name, params string[] items)
        {
            // string.Concat joins the already-built item strings with no separator, keeping
            // argument order. For example, TreeCategory("Viewer", TreeItem("PDF Viewer")) gives
            // one parent li whose nested ul holds a single leaf li. Passing an explicit null
            // array, rather than no items, makes string.Concat throw. The name is inserted
            // unencoded, like every string these helpers take.
            return "<li class='sf-tree-parent-li' role='treeitem'>" +
                "<div class='sf-tree-full-row'></div>" +
                "<div class='sf-tree-text-content'>" +
                "<div class='sb-icons sf-tree-expand-icon'></div>" +
                "<span class='sf-tree-text'>" + name + "</span>" +
                "</div>" +
                "<ul class='sf-tree-parent' role='group'>" + string.Concat(items) + "</ul>" +
                "</li>";
        }

        /// <summary>
        /// Builds one tree leaf. A null badge adds no badge span. Any other value is put into the
        /// span's class list as-is. For example, TreeItem("Tabs", "updated") gives the class
        /// "e-badge sb-badge e-sample-status updated tree tree-badge".
        /// </summary>
        private static string TreeItem(string text, string badge = null, bool active = false)
        {
            // Only the null check decides whether a badge appears. The badge value ends up as one
            // more token in the class attribute, so a value containing spaces would add several
            // classes. The callers here pass "updated", "new" or nothing.
            var badgeMarkup = badge == null
                ? string.Empty
                : "<span class='e-badge sb-badge e-sample-status " + badge + " tree tree-badge'></span>";
            // Leaves use the same sf-tree-parent-li class as categories. What sets them apart is
            // the missing expand icon and the missing nested ul. Only the Diagram call passes
            // active as true, so it is the single leaf whose full-row div gets sf-tree-active.
            return "<li class='sf-tree-parent-li' role='treeitem'>" +
                "<div class='sf-tree-full-row" + (active ? " sf-tree-active" : string.Empty) + "'></div>" +
                "<div class='sf-tree-text-content'>" +
                "<span class='sf-tree-text'><div><span class='tree-text'>" + text + "</span>" + badgeMarkup + "</div></span>" +
                "</div>" +
                "</li>";
        }

        /// <summary>
        /// Click handler for a list row. It records the row and sets the switch key. The re-render
        /// that shows the new sample comes from the EventCallback receiver, not from this method.
        /// </summary>
        private void OnSelect(DataModel listData)
        {

            // listData comes from the row template's context. If it were null, reading
            // Selected.Listitem in the next statement would throw before selecteditem changed.
            Selected = listData;

            // Copies the row's Listitem text without checking it. A name that has no case in one
            // of the switches leaves that section empty.
            selecteditem = Selected.Listitem;
        }

        /// <summary>
        /// Runs once per component instance, before the first render, so the list view always
        /// receives a filled ListData. Add order sets the row order inside each Type group, and
        /// Listitem values become the keys that OnSelect passes to the switches.
        /// </summary>
        protected override void OnInitialized()
        {

            // Each entry sets only Listitem and Type. The eight rows that share "Getting Started"
            // form the largest group, and their Listitem strings are the keys matched by all three
            // switches.
            ListData.Add(new DataModel() { Listitem = "Flow Chart", Type = "Getting Started" });
            ListData.Add(new DataModel() { Listitem = "Shapes", Type = "Getting Started" });
            ListData.Add(new DataModel() { Listitem = "Nodes", Type = "Getting Started" });
            ListData.Add(new DataModel() { Listitem = "Annotations", Type = "Getting Started" });
            ListData.Add(new DataModel() { Listitem = "Connectors", Type = "Getting Started" });
            ListData.Add(new DataModel() { Listitem = "Ports", Type = "Getting Started" });
            ListData.Add(new DataModel() { Listitem = "HTML Template", Type = "Getting Started" });
            ListData.Add(new DataModel() { Listitem = "Flow Execution", Type = "Getting Started" });



            // The only entry in its Type group, so it forms a one-row group.
            ListData.Add(new DataModel() { Listitem = "Logic Circuit Diagram", Type = "Use Case Diagram"});


            // Two rows share Automatic Layouts, Hierarchical Tree first and then Organization
            // Chart, in that order within the group.
            ListData.Add(new DataModel() { Listitem = "Hierarchical Tree", Type = "Automatic Layouts" });
            ListData.Add(new DataModel() { Listitem = "Organization Chart", Type = "Automatic Layouts" });


            // Five rows share User Interaction. Keys such as "Save and Load" contain spaces and
            // capitals that the case labels repeat exactly.
            ListData.Add(new DataModel() { Listitem = "Symbol Palette", Type = "User Interaction" });
            ListData.Add(new DataModel() { Listitem = "User Handles", Type = "User Interaction" });
            ListData.Add(new DataModel() { Listitem = "Save and Load", Type = "User Interaction" });
            ListData.Add(new DataModel() { Listitem = "Print and Export", Type = "User Interaction" });
            ListData.Add(new DataModel() { Listitem = "Keyboard Interaction", Type = "User Interaction" });

            // Local Data is alone in the Data Binding group, so that group has one row.
            ListData.Add(new DataModel() { Listitem = "Local Data", Type = "Data Binding" });


            // Venn Diagram and Fishbone Diagram are the last rows added, and both fall under the
            // Static Diagram group.
            ListData.Add(new DataModel() { Listitem = "Venn Diagram", Type = "Static Diagram" });
            ListData.Add(new DataModel() { Listitem = "Fishbone Diagram", Type = "Static Diagram" });

        }

        /// <summary>
        /// Row model for the sample list. Listitem is both the shown text and the switch key, and
        /// Type is the grouping field.
        /// </summary>
        private class DataModel
        {
            /// <summary>
            /// The row template reads Listitem for its text, and OnSelect copies it as the switch
            /// key. It is set once per row in OnInitialized.
            /// </summary>
            public string Listitem { get; set; }

            public string Category { get; set; }

            /// <summary>
            /// Type is named by a string in the GroupBy setting, so renaming this property would
            /// break grouping without a compile error.
            /// </summary>
            public string Type { get; set; }
        }
    }
}
