/*
 * Checks the property-grid layer from descriptor to editor. Describe builds a descriptor for one
 * engine property type, and Proxy wraps descriptors so that TypeDescriptor, the grid and the
 * converters see them as an object's properties. GridSite lets a drop-down editor run without a
 * real grid. When an editor asks for IWindowsFormsEditorService, the site returns itself.
 * DropDownControl then passes the dropped control to a callback that makes the user's choice, and
 * the editor's return value is asserted. Tests that need focus or drawn lists first put their
 * controls on a Form that is shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Agilent.Vee.ObjectProperties;
using Agilent.Vee.RunTimeEngine;
using Agilent.Vee.UIControls;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The property grid, the engine properties' descriptors, and their converters and
    /// editors; values come from the engine stand-in, which answers zeros and empty strings.
    /// </summary>
    public class PropertyEditorsTests
    {
        /// <summary>Plays the property grid around an editor: the drop-down shows and the user picks.</summary>
        private class GridSite : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            /// <summary>
            /// Called with the control an editor drops down; it acts as the user, for example by
            /// setting SelectedIndex before the editor reads the choice.
            /// </summary>
            private readonly Action<Control> m_pick;

            public GridSite(object instance, PropertyDescriptor descriptor, Action<Control> pick)
            {
                Instance = instance;
                PropertyDescriptor = descriptor;
                m_pick = pick;
            }

            /// <summary>
            /// With no container and OnComponentChanging returning true, editors run outside any
            /// designer, and every change they ask for is allowed.
            /// </summary>
            public IContainer Container { get { return null; } }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            /// <summary>
            /// Only the editor service is offered, and the site itself provides it; any other
            /// service request gets null.
            /// </summary>
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            /// <summary>
            /// Runs the pick callback at once instead of showing a drop-down, so when this returns
            /// the editor goes on as if the user had closed it.
            /// </summary>
            public void DropDownControl(Control control) { m_pick(control); }
            public void CloseDropDown() { }
            /// <summary>
            /// A modal editor sent through this site always sees a cancelled dialog.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }

            /// <summary>
            /// Uses the site as both the context and the service provider. If the descriptor has no
            /// UITypeEditor, EditValue is called on null and throws.
            /// </summary>
            public object Edit(object value)
            {
                return ((UITypeEditor)PropertyDescriptor.GetEditor(typeof(UITypeEditor))).EditValue(this, this, value);
            }
        }

        /// <summary>
        /// The VeeProperty has only its propertyType set and sits in category "General". The
        /// remaining constructor arguments are false or null unless enums or a nested list are
        /// given.
        /// </summary>
        private static VeePropertyDescriptor Describe(VeePropertyType type, string name, SortedList enums = null, VeePropList list = null)
        {
            return new VeePropertyDescriptor(new VeeProperty { propertyType = type }, name,
                new Attribute[] { new CategoryAttribute("General") }, false, enums, list, null);
        }

        /// <summary>
        /// Passes the handle (IntPtr)1 straight through to the proxy along with the descriptors.
        /// </summary>
        private static VeePropertyProxy Proxy(params VeePropertyDescriptor[] descriptors)
        {
            return new VeePropertyProxy((IntPtr)1, descriptors);
        }

        [Fact]
        public void PropertyGridOnAPanelStopsBeingCurrentWhenItLosesTheFocus()
        {
            // The form is shown so that Focus can actually move the input focus between the grid
            // and the text box.
            using (Form form = new Form())
            {
                var panel = new Panel { Dock = DockStyle.Fill };
                var grid = new VeePropertyGrid(panel.Handle, (IntPtr)7) { Dock = DockStyle.Top };
                var other = new TextBox { Dock = DockStyle.Bottom };
                panel.Controls.Add(grid);
                form.Controls.AddRange(new Control[] { panel, other });
                form.Show();
                grid.SelectedObject = Proxy(Describe(VeePropertyType.Prop_Long, "Width"));
                // Selecting a proxy with a single descriptor makes that property the grid's
                // selected item.
                Assert.Equal("Width", grid.SelectedGridItem.Label);

                // A second grid is made current first. This shows that leaving the focus clears
                // CurrentPropertyGrid only when the grid losing focus is the current one.
                var otherGrid = new VeePropertyGrid(panel.Handle, (IntPtr)8);
                VeeProperties.CurrentPropertyGrid = otherGrid;
                grid.Focus();
                other.Focus();
                Assert.Same(otherGrid, VeeProperties.CurrentPropertyGrid);
                VeeProperties.CurrentPropertyGrid = grid;
                grid.Focus();
                other.Focus();
                // Once the grid itself is current, moving the focus to the text box sets the
                // current grid to null rather than to another grid.
                Assert.Null(VeeProperties.CurrentPropertyGrid);
            }
        }

        [Fact]
        public void ProxyGivesTheGridOneDescriptorPerEnginePropertyWithItsListsNested()
        {
            // A proxy built from a handle alone exposes no properties at all.
            Assert.Equal(0, TypeDescriptor.GetProperties(new VeePropertyProxy((IntPtr)1)).Count);

            var size = Describe(VeePropertyType.Prop_Size, "Size");
            var layout = new VeePropList((IntPtr)2, new[] { size });
            // The keys are given out of order, but SortedList keeps them sorted, so 0 ("Off")
            // comes before 1 ("On").
            var mode = Describe(VeePropertyType.Prop_Enum, "Mode", new SortedList { { 1, "On" }, { 0, "Off" } });
            // The descriptor is read-only, is flagged isDefaultProperty, and gets true where
            // Describe passes false.
            var main = new VeePropertyDescriptor(new VeeProperty { propertyType = VeePropertyType.Prop_Long, isDefaultProperty = true },
                "Width", new Attribute[] { ReadOnlyAttribute.Yes }, true, null, null, null);
            VeePropertyProxy proxy = Proxy(Describe(VeePropertyType.Prop_PropList, "Layout", list: layout), mode, main);

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(proxy);
            Assert.Equal(new[] { "Layout", "Mode", "Width" }, properties.Cast<PropertyDescriptor>().Select(p => p.Name));
            // GetDefaultProperty returns the descriptor whose VeeProperty is flagged
            // isDefaultProperty.
            Assert.Same(main, TypeDescriptor.GetDefaultProperty(proxy));

            // A PropList property's value is the nested VeePropList object itself. Its converter
            // prints the property name and expands to the list's own descriptors.
            PropertyDescriptor nested = properties["Layout"];
            Assert.Same(layout, nested.GetValue(proxy));
            Assert.Equal("Layout", nested.Converter.ConvertToString(layout));
            Assert.Same(size, nested.Converter.GetProperties(null, layout, null)["Size"]);
            Assert.Equal(new Vee2Int32s(0, 0), size.GetValue(layout));
            // The pair component 40000 is refused with OverflowException instead of being passed
            // on.
            Assert.Throws<OverflowException>(() => size.SetValue(layout, new Vee2Int32s(40000, 1)));

            // The value read back is 0, which maps to "Off" through the enum list.
            Assert.Equal("Off", mode.GetValue(proxy));
            Assert.Equal(new[] { "Off", "On" }, mode.Converter.GetStandardValues().Cast<string>());
            // A value is set by its display text. Text that is not in the list, such as "Maybe",
            // throws ArgumentOutOfRangeException.
            mode.SetValue(proxy, "On");
            Assert.Throws<ArgumentOutOfRangeException>(() => mode.SetValue(proxy, "Maybe"));
        }

        [Fact]
        public void ColourPropertiesOfferTheEnginesColoursAndPaintTheirSwatch()
        {
            VeePropertyDescriptor colour = Describe(VeePropertyType.Prop_Color, "BackColor");
            VeePropertyProxy proxy = Proxy(colour);
            Assert.IsType<VeeColorConverter>(colour.Converter);
            // The colour reads back as 0. Converting the text "Red" also yields 0, and null
            // converts to an empty string.
            Assert.Equal(0, colour.GetValue(proxy));
            Assert.Equal(0, colour.Converter.ConvertFrom("Red"));
            Assert.Equal("", colour.Converter.ConvertToString(null));

            VeeColorControl shown = null;
            // The callback only keeps the dropped control and picks nothing. With no pick, Edit(5)
            // returns 0 instead of the 5 passed in.
            var site = new GridSite(proxy, colour, control => shown = (VeeColorControl)control);
            Assert.Equal(UITypeEditorEditStyle.DropDown, ((UITypeEditor)colour.GetEditor(typeof(UITypeEditor))).GetEditStyle(site));
            Assert.Equal(0, site.Edit(5));
            // The drop-down lists a single item, " (Default)", which starts with a space.
            Assert.Equal(new[] { " (Default)" }, shown.Items.Cast<string>());

            using (var bitmap = new Bitmap(4, 4))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // With the value -1 nothing is painted, so the white pixel stays white. With 0, a
                // black swatch covers pixel (1, 1).
                new VeeColorEditor().PaintValue(new PaintValueEventArgs(site, -1, graphics, new Rectangle(0, 0, 4, 4)));
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
                new VeeColorEditor().PaintValue(new PaintValueEventArgs(site, 0, graphics, new Rectangle(0, 0, 4, 4)));
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void AColourIndexPastTheStandardColoursHighlightsTheDefault()
        {
            // Built with the arguments (0, -1), the list highlights item 0 while
            // SelectedColorIndex keeps -1.
            var control = new VeeColorControl(0, -1);
            Assert.Equal(0, control.SelectedIndex);
            Assert.Equal(-1, control.SelectedColorIndex);
        }

        [Fact]
        public void FontsShowTheirNameOrTheirWholeStyleAndOpenTheEnginesDialog()
        {
            VeePropertyDescriptor font = Describe(VeePropertyType.Prop_Font_Allow_Resize, "Font");
            // This property type gives a VeeFont with both IsProperty and AllowResize set.
            var value = (VeeFont)font.GetValue(Proxy(font));
            Assert.True(value.IsProperty);
            Assert.True(value.AllowResize);
            var editor = (UITypeEditor)font.GetEditor(typeof(UITypeEditor));
            Assert.IsType<VeeFontEditor>(editor);
            // Called without a context or provider, the editor returns the same instance it was
            // given.
            Assert.Same(value, editor.EditValue(null, null, value));

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(VeeFont));
            // When the sixth and seventh arguments match the first two (3, "Arial"), only the name
            // is printed. When they differ (1, "Courier"), the size follows, then "bold" and
            // "italic" for each flag that is set, as in "Arial, 8" with both flags false.
            Assert.Equal("Arial", converter.ConvertToString(new VeeFont(3, "Arial", 10, true, true, 3, "Arial", false, false)));
            Assert.Equal("Arial, 10, bold, italic", converter.ConvertToString(new VeeFont(3, "Arial", 10, true, true, 1, "Courier", false, false)));
            Assert.Equal("Arial, 8", converter.ConvertToString(new VeeFont(3, "Arial", 8, false, false, 1, "Courier", false, false)));
        }

        [Fact]
        public void NumberFormatsSayWhatTheyFormatAndOpenTheEnginesDialogs()
        {
            VeePropertyDescriptor format = Describe(VeePropertyType.Prop_NumberFormat, "Format");
            VeePropertyDescriptor record = Describe(VeePropertyType.Prop_NumberFormatRecord, "Fields");
            VeePropertyProxy proxy = Proxy(format, record);
            object value = format.GetValue(proxy);
            // The value read back converts to an empty string. The editor, called without a
            // context, returns that same value.
            Assert.Equal("", format.Converter.ConvertToString(value));
            Assert.Same(value, ((UITypeEditor)format.GetEditor(typeof(UITypeEditor))).EditValue(null, null, value));
            // The record property always prints "Format Fields", and its editor is
            // VeeNumberFormatRecordEditor.
            Assert.Equal("Format Fields", record.Converter.ConvertToString(record.GetValue(proxy)));
            Assert.IsType<VeeNumberFormatRecordEditor>(record.GetEditor(typeof(UITypeEditor)));

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(VeeNumberFormat));
            // Only the first two flags vary here. The text names "Real", "Int" or both, joined by
            // ", " and always after "Format".
            Func<bool, bool, string> text = (real, integer) => converter.ConvertToString(new VeeNumberFormat(real, integer, IntPtr.Zero, "", "", 0, false));
            Assert.Equal("Format Real, Int", text(true, true));
            Assert.Equal("Format Int", text(false, true));
            Assert.Equal("Format Real", text(true, false));
        }

        [Fact]
        public void PicturesShowTheirFileAndModeAndOpenTheEnginesDialog()
        {
            VeePropertyDescriptor picture = Describe(VeePropertyType.Prop_Picture, "Picture");
            object value = picture.GetValue(Proxy(picture));
            // The value read back prints "(none)". Without a context, the editor returns the value
            // unchanged.
            Assert.Equal("(none)", picture.Converter.ConvertToString(value));
            Assert.Same(value, ((UITypeEditor)picture.GetEditor(typeof(UITypeEditor))).EditValue(null, null, value));
            Func<byte, short, string> text = (mode, modes) => picture.Converter.ConvertToString(new VeePicture("/p/logo.bmp", mode, modes, "", false, false));
            // With the arguments (2, 7) the output is the quoted path and "Tiled", and (3, 7)
            // gives "Actual". A second value of 0, or a first value of 5, gives only the bare path
            // without quotes.
            Assert.Equal("\"/p/logo.bmp\", Tiled", text(2, 7));
            Assert.Equal("\"/p/logo.bmp\", Actual", text(3, 7));
            Assert.Equal("/p/logo.bmp", text(2, 0));
            Assert.Equal("/p/logo.bmp", text(5, 7));
        }

        [Fact]
        public void PairsAndComplexValuesTurnIntoTextAndBack()
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            // Builds a descriptor that is used once and keeps only its converter.
            Func<VeePropertyType, TypeConverter> converter = type => Describe(type, "v").Converter;
            object[][] cases =
            {
                new object[] { VeePropertyType.Prop_Location, new Vee2Int32s(3, -4), "3, -4" },
                new object[] { VeePropertyType.Prop_2Real64s, new Vee2Real64s(1.5, 2), "1.5, 2" },
                new object[] { VeePropertyType.Prop_Complex, new VeeComplex(1.5, -2), "(1.5, -2)" },
                new object[] { VeePropertyType.Prop_PComplex, new VeePComplex(3, 45), "(3, @45)" },
                new object[] { VeePropertyType.Prop_PComplex, new VeePComplex(0.5, 45), "(0.5, @45)" },
            };
            // The thread's own culture writes decimals with a comma; the culture handed in decides.
            CultureInfo threadCulture = CultureInfo.CurrentCulture;
            // With de-DE on the thread, 1.5 would be written as "1,5". The expected "1.5" shows
            // that the culture passed in is the one used.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                foreach (object[] c in cases)
                {
                    TypeConverter pair = converter((VeePropertyType)c[0]);
                    // Each case must turn into the given text and parse back to an equal value.
                    // Three parts or a blank string throw ArgumentException.
                    Assert.Equal(c[2], pair.ConvertToString(null, culture, c[1]));
                    Assert.Equal(c[1], pair.ConvertFromString(null, culture, (string)c[2]));
                    Assert.Throws<ArgumentException>(() => pair.ConvertFromString(null, culture, "1, 2, 3"));
                    Assert.Throws<ArgumentException>(() => pair.ConvertFromString(null, culture, " "));
                }
            }
            finally
            {
                // Restores the thread culture even when an assertion fails, so later code on this
                // thread does not format numbers with a comma.
                System.Threading.Thread.CurrentThread.CurrentCulture = threadCulture;
            }
            // Polar text is also accepted without the parentheses and the "@".
            Assert.Equal(new VeePComplex(3, 45), converter(VeePropertyType.Prop_PComplex).ConvertFromString(null, culture, "3, 45"));
            // Parentheses with nothing inside are refused.
            Assert.Throws<ArgumentException>(() => converter(VeePropertyType.Prop_Complex).ConvertFromString(null, culture, "( )"));
        }

        [Fact]
        public void LineAndPointTypesConvertByNameAndArePickedFromDrawnLists()
        {
            VeePropertyDescriptor line = Describe(VeePropertyType.Prop_LineType, "LineType");
            VeePropertyDescriptor point = Describe(VeePropertyType.Prop_PointType, "PointType");
            // Names match regardless of case ("dashdot", "BOX"). An unknown name converts to 0,
            // and an unknown number, such as -1 or 18, prints "Unknown".
            Assert.Equal("Dash", line.Converter.ConvertToString(3));
            Assert.Equal(4, line.Converter.ConvertFromString("dashdot"));
            Assert.Equal(0, line.Converter.ConvertFromString("wavy"));
            Assert.Equal("Unknown", line.Converter.ConvertToString(-1));
            Assert.Equal("Hourglass", point.Converter.ConvertToString(17));
            Assert.Equal(2, point.Converter.ConvertFromString("BOX"));
            Assert.Equal("Unknown", point.Converter.ConvertToString(18));

            using (Form form = new Form())
            {
                // Each list is built with the index to select: 2 selects "Dot" among six line
                // items, and 17 selects "Hourglass".
                var lines = new XyLineTypeControl(2);
                var points = new XyPointTypeControl(17);
                form.Controls.AddRange(new Control[] { lines, points });
                form.Show();
                Assert.Equal(6, lines.Items.Count);
                Assert.Equal("Dot", lines.SelectedItem);
                Assert.Equal("Hourglass", points.SelectedItem);
            }
            // The pick selects index 4 in the dropped ListBox, and Edit(1) returns 4, so the
            // editor returns the picked index and not the value passed in.
            var site = new GridSite(Proxy(line), line, control => ((ListBox)control).SelectedIndex = 4);
            Assert.Equal(4, site.Edit(1));
        }

        [Fact]
        public void XyScalesAndTracesOpenTheirEditorsOnTheEnginesDisplay()
        {
            VeePropertyDescriptor scales = Describe(VeePropertyType.Prop_XyScales, "Scales");
            VeePropertyDescriptor traces = Describe(VeePropertyType.Prop_XyTraces, "Traces");
            VeePropertyProxy proxy = Proxy(scales, traces);
            object scalesValue = scales.GetValue(proxy);
            // Called without a context, the scales editor returns the same object it was given.
            Assert.Same(scalesValue, ((UITypeEditor)scales.GetEditor(typeof(UITypeEditor))).EditValue(null, null, scalesValue));

            object tracesValue = traces.GetValue(proxy);
            Assert.Equal("X, Y Traces Properties", traces.Converter.ConvertToString(tracesValue));
            string shown = null;
            // DialogsTests.Answer runs the edit and gives the form it raises to the callback. The
            // callback records the form's type and clicks its Cancel button, after which the
            // editor returns the value unchanged.
            Assert.Same(tracesValue, DialogsTests.Answer(() => ((UITypeEditor)traces.GetEditor(typeof(UITypeEditor))).EditValue(null, null, tracesValue), form =>
            {
                shown = form.GetType().Name;
                DialogsTests.Click(form, "m_btnCancel");
            }));
            Assert.Equal(typeof(DotNetXyTracesEditor).Name, shown);
        }
    }
}
