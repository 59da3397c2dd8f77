/*
 * Drives the instrument-manager and colour-coding dialogs by showing them modally and answering
 * them from a WinForms timer, then checks what each view hands back. Answer starts a 20 ms timer
 * before calling the show delegate. While the modal loop runs, each tick takes the newest visible
 * modal form not yet handled and gives it to the next answer action, so dialogs opened one after
 * another are answered in order. The InstrumentManager proxy lets dialogs that need the instrument
 * manager service be built without one and records the methods they call. The export/import test
 * works in a temporary folder that it deletes afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.InstrumentManager;
using Agilent.Vee.ObjectModel;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// The instrument manager's dialogs and the colour-coding dialog open with
    /// the values they are given and hand back what is chosen (shown modally under Xvfb); colour
    /// coding's settings file is written and read back.
    /// </summary>
    public class DialogsTests
    {
        /// <summary>Clicks the button of that name on a form.</summary>
        internal static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true).Single()).PerformClick();
        }

        /// <summary>Runs show, which opens modal dialogs, and answers each dialog in turn once it is up.</summary>
        internal static T Answer<T>(Func<T> show, params Action<Form>[] answers)
        {
            // Forms already handed to an answer, so a dialog still open after its answer ran is
            // not answered twice.
            var answered = new List<Form>();
            // A WinForms timer ticks on the UI thread through the message loop that the modal
            // dialog keeps pumping. It is disposed once show returns.
            using (var timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    // Dialogs beyond the number of answers given are left alone.
                    if (dialog != null && answered.Count < answers.Length)
                    {
                        answered.Add(dialog);
                        answers[answered.Count - 1](dialog);
                    }
                };
                timer.Start();
                return show();
            }
        }

        /// <summary>Answers a file dialog with a path.</summary>
        private static Action<Form> ChooseFile(string path)
        {
            return form =>
            {
                // The path box is picked as the only plain ComboBox (not a subclass) with an
                // editable drop-down, and then the Save or Open button is clicked.
                form.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                form.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        /// <summary>Plays the instrument manager service: records the requests the dialogs send.</summary>
        private class InstrumentManager : RealProxy
        {
            /// <summary>
            /// Names of the methods called on the proxy, in call order.
            /// </summary>
            public readonly List<string> Requests = new List<string>();
            /// <summary>
            /// Returned for RaiseGetSelectedItemEvent; a test sets its fields to shape what the
            /// dialog is given.
            /// </summary>
            public readonly InstrumentManagerDataInfo Selected = new InstrumentManagerDataInfo();

            public InstrumentManager() : base(typeof(IInstrumentManagerInternal))
            {
            }

            public IInstrumentManagerInternal Service
            {
                get { return (IInstrumentManagerInternal)GetTransparentProxy(); }
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Requests.Add(call.MethodName);
                // Every other call returns null with no out arguments.
                return new ReturnMessage(call.MethodName == "RaiseGetSelectedItemEvent" ? Selected : null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void InstrumentPropertiesOpenWithTheEnginesValuesAndHandBackTheChoices()
        {
            var engine = new InstrumentManager();
            using (var dialog = new IOInstrumentEditDialog(engine.Service, false))
            {
                IIOIntstrumentEditView view = dialog;
                view.AddBusType("GPIB", 1);
                view.AddBusType("NIDAQ", 7);
                view.AddBusType("GPIB", 9);
                // SetInitalBusType selects by value, so 7 picks NIDAQ. The answer leaves the bus
                // type alone, so 7 is what comes back.
                view.SetInitalBusType(7);
                view.AddNidaqDriverValueType("Traditional", 0);
                view.AddNidaqDriverValueType("DAQmx", 1);
                view.SetNidaqDriverType(1);
                view.SetNidaqLiveMode(false);
                view.SetInstrName("scope");
                view.SetBoardNumber(7);
                view.Add2GatewayList("gw1");
                view.Add2GatewayList("gw2");
                view.Add2GatewayList("gw1");
                view.SetGatewaySelection("gw2");

                // With NIDAQ chosen, the third property group is shown. Clicking the live-mode
                // control turns it from false to true, and OK makes the show method return true.
                Assert.True(Answer(() => view.ShowInstrumentPropertyEditDialog(), form =>
                {
                    Assert.True(form.Controls.Find("m_propertyGroup3", true).Single().Visible);
                    Click(form, "m_nidaqLiveMode");
                    Click(form, "m_okButton");
                }));
                Assert.Equal(7, view.GetBusTypeValue());
                Assert.Equal("scope", view.GetInstrName());
                Assert.Equal(7, view.GetBoardNumber());
                Assert.Equal(1, view.GetNidaqDriverType());
                Assert.True(view.GetNidaqLiveMode());
                Assert.Equal("gw2", view.GetGatewaySelection());
                // The set of requested method names must include these three, in any order and
                // alongside others.
                Assert.Subset(new HashSet<string>(engine.Requests), new HashSet<string> { "RequestIOInstrBusTypeChanged", "RequestIOInstrBoardNumberChanged", "RequestIOInstrInstrumentNameChanged" });

                // Choosing index 0 in the gateway dialog is expected to give gw1.
                Assert.True(Answer(() => view.ShowGatewaySelectionDialog(), form =>
                {
                    ((ListBox)form.Controls.Find("m_gatewayListBox", true).Single()).SelectedIndex = 0;
                    Click(form, "m_okButton");
                }));
                Assert.Equal("gw1", view.GetGatewaySelection());
                // Cancel makes the show method return false.
                Assert.False(Answer(() => view.ShowInstrumentPropertyEditDialog(), form => Click(form, "m_cancelButton")));
            }
        }

        [Fact]
        public void DisablingTheInterfaceLocksTheBusType()
        {
            using (var dialog = new IOInstrumentEditDialog(new InstrumentManager().Service, true))
            {
                ((IIOIntstrumentEditView)dialog).DisableInterface();
                Assert.False(dialog.Controls.Find("m_intfComboBox", true).Single().Enabled);
            }
        }

        [Fact]
        public void InterfaceSelectAndEditDialogsOfferTheBusTypesAndReturnTheChoice()
        {
            using (var select = new IOInterfaceSelectDialog())
            {
                IInterfaceSelectionView view = select;
                view.AddBusType("GPIB", 1);
                view.AddBusType("LAN", 4);
                view.AddBusType("GPIB", 9);
                // No bus type has value 5, so the combo starts at index 0. Picking index 1 (LAN)
                // returns its value 4, and cancelling returns −1.
                view.SetInitalBusType(5);
                Assert.Equal(4, Answer(() => view.ShowInterfaceEditDialog(), form =>
                {
                    Assert.Equal(0, ((ComboBox)form.Controls.Find("m_busTypeEnumComboBox", true).Single()).SelectedIndex);
                    ((ComboBox)form.Controls.Find("m_busTypeEnumComboBox", true).Single()).SelectedIndex = 1;
                    Click(form, "m_okButton");
                }));
                Assert.Equal(-1, Answer(() => view.ShowInterfaceEditDialog(), form => Click(form, "m_cancelButton")));
            }

            var engine = new InstrumentManager();
            // The selected item handed back through RaiseGetSelectedItemEvent is named LAN0. With
            // that name and no bus type set, the test expects LAN's value 4 back after OK.
            engine.Selected.Name = "LAN0";
            using (var edit = new IOInterfaceEditDialog(engine.Service, false))
            {
                IIOInterfaceEditDialogView view = edit;
                view.AddBusType("GPIB", 1);
                view.AddBusType("LAN", 4);
                view.AddBusType("USB", 7);
                view.SetBoardNumber(3);
                view.SetGateway("gw");
                Assert.True(Answer(() => view.ShowInterfaceEditDialog(), form => Click(form, "m_okButton")));
                Assert.Equal(4, view.GetBusType());
                Assert.Equal(3, view.GetBoardNumber());
                Assert.Equal("gw", view.GetGateway());
                // Showing the dialog asks the engine for properties.
                Assert.Contains("RequestProperties", engine.Requests);
                Assert.False(Answer(() => view.ShowInterfaceEditDialog(), form => Click(form, "m_cancelButton")));
            }
        }

        [Fact]
        public void FindInstrumentSettingsReturnTheChoiceOnOkOnly()
        {
            using (var settings = new IOInstrumentSetting())
            {
                settings.AskBeforeIDNChecked = true;
                settings.MultiDevConfigChecked = false;
                // On OK, the checkbox and radio changes are copied back: asking before IDN turns
                // off and the multi-device setting turns on. On Cancel, the radio change is
                // discarded and the setting stays true.
                Assert.Equal(DialogResult.OK, Answer(() => settings.ShowDialog(), form =>
                {
                    ((CheckBox)form.Controls.Find("m_checkIDNBox", true).Single()).Checked = false;
                    ((RadioButton)form.Controls.Find("m_radioDetectN", true).Single()).Checked = true;
                    Click(form, "m_okButton");
                }));
                Assert.False(settings.AskBeforeIDNChecked);
                Assert.True(settings.MultiDevConfigChecked);

                Assert.Equal(DialogResult.Cancel, Answer(() => settings.ShowDialog(), form =>
                {
                    ((RadioButton)form.Controls.Find("m_radioDetectOnly", true).Single()).Checked = true;
                    Click(form, "m_cancelButton");
                }));
                Assert.True(settings.MultiDevConfigChecked);
            }
        }

        [Fact]
        public void ColourCodingDialogRecordsEachDevicesNewColourOnce()
        {
            IColorCodingSettings settings = new ColorCodingSetting();
            settings.AddNode("Devices", "NONE", "Gray", 8, 128, 128, 128);
            settings.AddNode("Formula", "Devices", "Blue", 2, 0, 0, 255);
            settings.AddNode("Math", "Devices", "Blue", 2, 0, 0, 255);
            // Orphan's parent is never added, so the test expects it to be left out of the tree,
            // with Devices the only root.
            settings.AddNode("Orphan", "Nowhere", "Blue", 2, 0, 0, 255);
            // Setting Formula to its current colour records nothing, while Math's new colour makes
            // one recorded change.
            settings.SetDeviceColor("Formula", "Blue", 2, 0, 0, 255);
            settings.SetDeviceColor("Math", "Red", 1, 255, 0, 0);
            Assert.Equal(1, settings.GetChangedCount());

            Assert.True(Answer(() => settings.Change(), form =>
            {
                var tree = (TreeView)form.Controls.Find("m_ccSettingTree", true).Single();
                Assert.Equal(new[] { "Devices" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                ToolStripItemCollection menu = tree.ContextMenuStrip.Items;
                // Apply-to-subnodes gives Devices' gray (index 8) to Formula and Math, and copy
                // keeps that pattern. A new root, Pasted, is added while the dialog is open, and
                // pasting onto it turns its background to RGB 128, 128, 128.
                tree.SelectedNode = tree.Nodes[0];
                menu["applyToSubNodesToolStripMenuItem"].PerformClick();
                menu["copyColorPatternToolStripMenuItem"].PerformClick();
                settings.AddNode("Pasted", "NONE", "Green", 3, 0, 128, 0);
                tree.SelectedNode = tree.Nodes[1];
                menu["pasteColorPatternToolStripMenuItem"].PerformClick();
                Assert.Equal(Color.FromArgb(128, 128, 128), tree.Nodes[1].BackColor);
                Click(form, "OK");
            }));
            // Math stays first as the earliest change and is recorded only once even though it
            // changed twice. Indexes past the end give a null name and a colour index of −1.
            Assert.Equal(new[] { "Math", "Formula", "Pasted", null }, Enumerable.Range(0, 4).Select(settings.GetChangedDeviceNameAt));
            Assert.Equal(new[] { 8, 8, 8, -1 }, Enumerable.Range(0, 4).Select(settings.GetChangedDeviceColorIndexAt));

            settings.Reset();
            // With the settings reset, closing with OK still returns false.
            Assert.False(Answer(() => settings.Change(), form => Click(form, "OK")));
        }

        [Fact]
        public void ExportWritesTheSettingsFileThatImportReadsBackAndRefusalsAreReported()
        {
            IColorCodingSettings settings = new ColorCodingSetting();
            // A unique folder per run keeps the settings file apart; it is removed with its
            // contents in the finally block.
            string folder = Path.Combine(Path.GetTempPath(), "vee-cc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "ColorCoding.xml");
            // Runs an export or import, answers the file dialog with the path, then records and
            // closes any message box that follows. An empty result means no message was shown.
            Func<Action, string[]> captions = action =>
            {
                var shown = new List<string>();
                Answer(() => { action(); return 0; }, ChooseFile(file), box => { shown.Add(box.Text); box.Close(); });
                return shown.ToArray();
            };
            try
            {
                Assert.Empty(captions(settings.Export));
                // Skip(1) passes over the first line of the written file. The next two lines,
                // trimmed of spaces, angle brackets and slashes, must be the configuration and
                // colorCodingSettings element names.
                Assert.Equal("configuration/colorCodingSettings", string.Join("/", File.ReadAllLines(file).Skip(1).Take(2).Select(l => l.Trim(' ', '<', '>', '/'))));
                Assert.Empty(captions(settings.Import));

                // A device element with value "Red", with no value, or with other attribute names
                // is each reported as an invalid property. Unclosed XML is reported as an invalid
                // file.
                File.WriteAllText(file, "<configuration><colorCodingSettings><device name=\"Formula\" value=\"Red\"/></colorCodingSettings></configuration>");
                Assert.Equal(new[] { "Invalid Color Coding Property" }, captions(settings.Import));
                File.WriteAllText(file, "<configuration><colorCodingSettings><device name=\"Formula\"/></colorCodingSettings></configuration>");
                Assert.Equal(new[] { "Invalid Color Coding Property" }, captions(settings.Import));
                File.WriteAllText(file, "<configuration><colorCodingSettings><device id=\"Formula\" colour=\"Red\"/></colorCodingSettings></configuration>");
                Assert.Equal(new[] { "Invalid Color Coding Property" }, captions(settings.Import));
                File.WriteAllText(file, "<configuration>");
                Assert.Equal(new[] { "Invalid Color Coding XML File" }, captions(settings.Import));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
}
}
