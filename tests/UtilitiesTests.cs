/*
 * Runs unit tests for several program utilities. VeeZipStream is compressed and read back, and its
 * two-byte header is checked against gzip. ModernFileDialog computes relative paths.
 * SchemaValidator checks snippet text that the Validate and Snippet helpers write to temporary
 * files. ProcessStatsLogger output is captured by redirecting Console, and its static settings are
 * restored afterwards. PrintTreeViewUtil captures a displayed TreeView, prints one page through
 * its private handler and saves the image.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Agilent.Vee.FileUtils;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.InstrumentSampleFinder;
using Agilent.Vee.ProcessStatistics;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// Compressed program files, relative paths, instrument-sample snippet
    /// validation, process statistics and tree-view capture (Windows Forms under Xvfb).
    /// </summary>
    public class UtilitiesTests
    {
        /// <summary>
        /// The only schema name SchemaValidator accepts; any other name throws ArgumentException,
        /// as tested at 112.
        /// </summary>
        private const string c_snippetSchema = "Agilent.Vee.InstrumentSampleFinder.InstrSampleSnippet";

        [Fact]
        public void ProgramsGoThroughVeeZipUnderTheirOwnHeaderAndComeBackTheSame()
        {
            // 200 copies of the same line give the compressor repetitive input that is larger than
            // the header checks need.
            byte[] program = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("(device 1 (name \"Formula\"))\n", 200)));
            var file = new MemoryStream();
            // The using block closes the compressing stream before the bytes are taken at 38.
            using (var zip = new VeeZipStream(file, CompressionMode.Compress))
            {
                zip.Write(program, 0, program.Length);
            }
            byte[] stored = file.ToArray();
            // The header check accepts the first two stored bytes, rejects the gzip magic 0x1f
            // 0x8b and rejects a three-byte prefix, so it needs exactly two bytes.
            Assert.True(VeeZipStream.IsValidVeeZipHeader(stored.Take(2).ToArray()));
            Assert.False(VeeZipStream.IsValidVeeZipHeader(new byte[] { 0x1f, 0x8b }));
            Assert.False(VeeZipStream.IsValidVeeZipHeader(stored.Take(3).ToArray()));
            // A plain GZipStream cannot read the result, so the stored format is not bare gzip.
            Assert.ThrowsAny<Exception>(() => new GZipStream(new MemoryStream(stored), CompressionMode.Decompress).ReadByte());

            var read = new MemoryStream();
            using (var zip = new VeeZipStream(new MemoryStream(stored), CompressionMode.Decompress))
            {
                zip.CopyTo(read);
            }
            Assert.Equal(program, read.ToArray());
        }

        [Fact]
        public void RelativePathsClimbToTheSharedFolderAndOtherDrivesStayWhole()
        {
            var dialog = new ModernFileDialog();
            // From C:\a\b to C:\a\c\f.txt the shared folder is C:\a, so the result climbs one
            // level and then descends into c.
            Assert.Equal(@"..\c\f.txt", dialog.ComputeRelativePath(@"C:\a\b", @"C:\a\c\f.txt"));
            // A target on another drive comes back as its full path.
            Assert.Equal(@"D:\x.vee", dialog.ComputeRelativePath(@"C:\a", @"D:\x.vee"));
            // When only the drive root is shared, the result is rooted at \ rather than climbing
            // with ..\..
            Assert.Equal(@"\f.vee", dialog.ComputeRelativePath(@"C:\a\b", @"C:\f.vee"));
        }

        /// <summary>
        /// Writes the snippet to a temporary file and runs ValidateFile on it. Returns the
        /// collected errors and sets failed to ValidateFile's result; the finally block deletes the
        /// file even if validation throws.
        /// </summary>
        private static StringCollection Validate(string snippet, out bool failed)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, snippet);
                StringCollection errors;
                failed = new SchemaValidator(c_snippetSchema).ValidateFile(path, out errors);
                return errors;
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static string Snippet(string root, string ns, string body)
        {
            // With a prefixed root such as s:InstrSampleSnippet, this declares xmlns:s instead of
            // the default xmlns, so the prefixed child elements resolve to the same namespace.
            return "<" + root + " xmlns" + (root.Contains(":") ? ":" + root.Split(':')[0] : "") + "=\"" + ns + "\">"
                + body + "</" + root + ">";
        }

        [Fact]
        public void SnippetsAreCheckedForTheirRootNamespaceAndShape()
        {
            // The namespace is read from the validator, so the test follows whatever URI it
            // expects.
            string ns = new SchemaValidator(c_snippetSchema).RootNamespaceName;
            const string body = "<Title>Measure DC volts</Title><Instrument model=\"34401A\" interface=\"GPIB\"/><File>dcv.vee</File>";
            bool failed;
            Assert.Empty(Validate(Snippet("InstrSampleSnippet", ns, body), out failed));
            Assert.False(failed);
            // Replacing "<" with "<s:" turns "</Title>" into "<s:/Title>", and the second Replace
            // repairs it to "</s:Title>". The fully prefixed form must also pass.
            Assert.Empty(Validate(Snippet("s:InstrSampleSnippet", ns, body.Replace("<", "<s:").Replace("<s:/", "</s:")), out failed));
            Assert.False(failed);

            // A wrong root name and a wrong root namespace each produce a fatal error and set
            // failed.
            Assert.Contains("FATAL ERROR: Root element must be <InstrSampleSnippet>", Validate(Snippet("Sample", ns, body), out failed).Cast<string>());
            Assert.True(failed);
            Assert.Contains("FATAL ERROR: Root element namespace URI must be " + ns, Validate(Snippet("InstrSampleSnippet", "urn:other", body), out failed).Cast<string>());
            Assert.True(failed);
        }

        [Fact]
        public void SnippetsMissingPartsOrBadlyFormedFailAndOnlyTheOneSchemaIsKnown()
        {
            string ns = new SchemaValidator(c_snippetSchema).RootNamespaceName;
            bool failed;
            // The snippet has no Instrument element, so the first error is a schema validation
            // error rather than a fatal one.
            StringCollection errors = Validate(Snippet("InstrSampleSnippet", ns, "<Title>t</Title><File>f.vee</File>"), out failed);
            Assert.True(failed);
            Assert.StartsWith("VALIDATION ERROR: ", errors[0]);
            // Truncated XML makes the last reported error a fatal XML error.
            errors = Validate("<InstrSampleSnippet xmlns=\"" + ns + "\"><Title>", out failed);
            Assert.True(failed);
            Assert.StartsWith("FATAL XML ERROR: ", errors.Cast<string>().Last());

            Assert.Equal("schemaName", Assert.Throws<ArgumentException>(() => new SchemaValidator("Other")).ParamName);
        }

        [Fact]
        public void StatisticsLogANewPeakAndForcedLinesByCountByIntervalOrOnRequest()
        {
            // The original writers are kept so the finally block can restore them.
            TextWriter error = Console.Error, output = Console.Out;
            var log = new StringWriter();
            var trace = new StringWriter();
            Console.SetError(log);
            Console.SetOut(trace);
            // Returns the non-empty lines logged since the last call and clears the buffer, so
            // each assertion sees only the latest LogStats output.
            Func<string[]> take = () =>
            {
                string[] lines = log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                log.GetStringBuilder().Clear();
                return lines;
            };
            try
            {
                // The first call yields exactly one line, and the same text also goes to standard
                // output, as checked at 134.
                ProcessStatsLogger.LogStats(0);
                string first = take().Single();
                Assert.Matches(@"^ITER:     0 \d\d:\d\d:\d\d Pmm: *[\d,.]+ [P ]ws: *[\d,.]+ [P ]vm: *[\d,.]+ [P ]hc: *\d+$", first);
                Assert.Equal(first + Environment.NewLine, trace.ToString());
                ProcessStatsLogger.LogStats(7, true);
                Assert.Matches(@"^(ITER|Iter):     7 ", take().Single());
                // 20 is a multiple of the count 10 that the finally block restores, so a line is
                // forced.
                ProcessStatsLogger.LogStats(20);
                Assert.Matches(@"^(ITER|Iter):    20 ", take().Single());
                ProcessStatsLogger.LogStats(21);
                // 21 forces nothing, so any line that appears must use the ITER form.
                Assert.All(take(), line => Assert.StartsWith("ITER:    21 ", line));

                // With the count set to -1, iteration 30 forces no line.
                ProcessStatsLogger.ForceOutputEveryNIterations = -1;
                ProcessStatsLogger.LogStats(30);
                Assert.All(take(), line => Assert.StartsWith("ITER:", line));
                ProcessStatsLogger.ForceOutputOnInterval = 1;
                // The sleep lets the interval set just above elapse, so iteration 31 produces
                // exactly one line.
                Thread.Sleep(5);
                ProcessStatsLogger.LogStats(31);
                Assert.Matches(@"^(ITER|Iter):    31 ", take().Single());
            }
            finally
            {
                // The static settings are put back so other tests see a count of 10 and no
                // interval.
                ProcessStatsLogger.ForceOutputEveryNIterations = 10;
                ProcessStatsLogger.ForceOutputOnInterval = 0;
                Console.SetError(error);
                Console.SetOut(output);
            }
        }

        [Fact]
        public void TreeViewIsCapturedWholeAndTheControlIsPutBack()
        {
            using (Form form = new Form())
            {
                TreeView tree = new TreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
                tree.Nodes.Add("Main").Nodes.Add("Formula");
                tree.Nodes.Add("UserFunction1");
                form.Controls.Add(tree);
                // Showing the form gives the nodes real bounds to measure.
                form.Show();
                Size shown = tree.Size;
                int rowHeight = tree.Nodes[0].Bounds.Height;

                var util = new PrintTreeViewUtil();
                // An empty TreeView yields null from Initialize.
                Assert.Null(new PrintTreeViewUtil().Initialize(new TreeView()));
                TreeViewInfo info = util.Initialize(tree);
                Assert.True(tree.Nodes[0].IsExpanded);
                // Initialize expands the nodes, so the image holds three rows: Main, Formula and
                // UserFunction1.
                Assert.Equal(3 * rowHeight, util.GetImage().Height);
                // The image width is the rightmost node edge.
                Assert.Equal(new[] { tree.Nodes[0].Bounds.Right, tree.Nodes[0].Nodes[0].Bounds.Right, tree.Nodes[1].Bounds.Right }.Max(), util.GetImage().Width);
                Assert.Equal(rowHeight, info.TreeViewNodeHeight);
                // Capturing must leave the control's size, docking, border and scrolling as they
                // were.
                Assert.Equal(shown, tree.Size);
                Assert.Equal(DockStyle.Fill, tree.Dock);
                Assert.Equal(BorderStyle.FixedSingle, tree.BorderStyle);
                Assert.True(tree.Scrollable);

                // A page with a header note: the first tile is as wide as the margins, and the next
                // one starts there.
                typeof(PrintTreeViewUtil).GetField("m_headerString", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(util, "Note");
                // The margin bounds start at x 10 and are 20 wide on a page that is 100 by 400.
                using (var page = new Bitmap(100, 400))
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    // The private handler is invoked directly with a null sender.
                    typeof(PrintTreeViewUtil).GetMethod("printDocument_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(util,
                        new object[] { null, new PrintPageEventArgs(graphics, new Rectangle(10, 10, 20, 300), new Rectangle(0, 0, 100, 400), null) });
                }
                Assert.Equal(20, info.PrintLastPosition.X);

                // GetImageFilePath saves the image and returns the same path that SavedFilePath
                // reports.
                string path = util.GetImageFilePath();
                try
                {
                    Assert.Equal(path, util.SavedFilePath);
                    using (Image saved = Image.FromFile(path))
                    {
                        Assert.Equal(util.GetImage().Size, saved.Size);
                    }
                }
                finally
                {
                    // Resources are released before the saved file is deleted.
                    util.ReleaseResources();
                    File.Delete(path);
                }
            }
        }
    }
}
