/*
 * Tests that drive the main window through its controls by name, against a temporary folder
 * holding four small music files and a library XML, which the constructor writes and points
 * ITUNES_LIBRARY at. Until pumps the message loop until a condition holds, and WhenDialog answers
 * modal boxes from a timer on this same thread. Private fields are reached by reflection. Tests
 * run one at a time because they share the environment variable, Settings.Default and iTunesApp's
 * static client list, and each test releases its form and wrapper so that a later Quit finds no
 * live handler from an earlier test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using iExporter.Properties;
using iTunesLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iExporter.Tests
{
    /// <summary>
    /// Drives FrmMain as a user does, on a library file that each test writes, with the iTunes stand-in.
    /// </summary>
    public class FrmMainTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own random folder,
        /// which Dispose deletes.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string _export;
        FrmMain _form;

        public FrmMainTests()
        {
            // Callbacks posted through SynchronizationContext.Current then queue on this thread
            // and run when Until calls DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            _export = Directory.CreateDirectory(Path.Combine(_dir, "export")).FullName;
            Directory.CreateDirectory(Path.Combine(_dir, "music"));
            foreach (string track in new[] { "one", "two", "three", "four" })
                File.WriteAllText(Path.Combine(_dir, "music", track + ".mp3"), track);
            // Tracks 1 and 3 share album A1 by Zed, and track 2 is Amy's A2. Track 4 has no album
            // or artist, so GetArtists skips it. The playlists are written P2, P1, P3 so that
            // library order can be told apart from sorted order. Locations are resolved from
            // library.xml's folder.
            File.WriteAllText(Path.Combine(_dir, "library.xml"),
                "<library><track id='1' name='One' album='A1' albumArtist='Zed' location='music/one.mp3'/>" +
                "<track id='2' name='Two' album='A2' albumArtist='Amy' location='music/two.mp3'/>" +
                "<track id='3' name='Three' album='A1' albumArtist='Zed' location='music/three.mp3'/>" +
                "<track id='4' name='Four' location='music/four.mp3'/>" +
                "<playlist name='P2' tracks='2 3'/><playlist name='P1' tracks='1'/><playlist name='P3' tracks='4'/></library>");
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", Path.Combine(_dir, "library.xml"));
            // Assigned without saving; each test starts with the export folder as its saved
            // choice.
            Settings.Default.iExporterDirectory = _export;
        }

        public void Dispose()
        {
            // ExportStopsWhenCancelled never creates a form, so there is nothing to stop.
            if (_form != null)
                Stop();
            // The recursive delete also removes every exported copy.
            Directory.Delete(_dir, true);
        }

        // The program lets go of iTunes when its process ends; the tests share one process.
        void Stop()
        {
            _form.Dispose();
            // Null when Connect was never clicked. Disposing unsubscribes from the quit event;
            // iTunesApp keeps every instance in its static list, so otherwise
            // ITunesQuittingClosesTheWindow would reach earlier tests' forms.
            IDisposable wrapper = Field<IDisposable>("_iTunesWrapper");
            if (wrapper != null)
                wrapper.Dispose();
        }

        T Find<T>(string name) where T : Control
        {
            // Single throws unless exactly one control in the whole form carries that name.
            return (T)_form.Controls.Find(name, true).Single();
        }

        T Field<T>(string name)
        {
            // A renamed field makes GetField return null and this line throw.
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        static void Until(Func<bool> done)
        {
            // Thirty seconds at most; a slower condition fails the test through the assertion.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // DoEvents runs queued messages, timer ticks and posted callbacks, so the form
                // keeps working while the test waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        void Start()
        {
            _form = new FrmMain();
            _form.Show();
            Application.DoEvents();
        }

        void Connect()
        {
            Start();
            Find<Button>("cmdiTunesConnect").PerformClick();
            // Both trees may fill after the click returns, so this waits until each has nodes.
            Until(() => Find<TreeView>("playListsTreeView").Nodes.Count > 0 && Find<TreeView>("albumArtistsTreeView").Nodes.Count > 0);
        }

        // A modal dialog runs its own message loop: a timer on this thread answers it from there.
        void WhenDialog(Action<Form> answer)
        {
            // A Forms timer ticks on this thread, also inside a modal box's own loop, where it can
            // answer that box.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != _form);
                if (dialog != null)
                {
                    // Stopped first, so a later tick cannot answer the same box twice.
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        // Clicks Export, runs whileExporting, and returns the message that the export ends with.
        string Export(Action whileExporting = null)
        {
            string message = null;
            // Registered before the click, so it is already ticking if the box opens during the
            // click.
            WhenDialog(box =>
            {
                message = Text(box);
                box.Close();
            });
            Find<Button>("cmdExport").PerformClick();
            // Runs while the export may still be going, before its closing message arrives.
            if (whileExporting != null)
                whileExporting();
            Until(() => message != null);
            return message;
        }

        // Mono's message box keeps its text in msgbox_text.
        static string Text(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        static string[] Texts(TreeView tree)
        {
            return tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void StartShowsTheSavedFolderWithExportDisabledUntilConnected()
        {
            Start();
            Assert.Equal("iExporter", _form.Text);
            Assert.NotNull(_form.Icon);
            Assert.NotNull(Find<PictureBox>("paypalPictureBox").Image);
            Assert.Equal(_export, Find<TextBox>("txtExportLocation").Text);
            // Until connected, neither Export nor the tabs are enabled.
            Assert.False(Find<Button>("cmdExport").Enabled);
            Assert.False(Find<TabControl>("tabiTunesSelection").Enabled);
        }

        [Fact]
        public void SelectFolderSavesTheChosenFolderAndEnablesExportOnceConnected()
        {
            // With no saved folder, Export stays disabled even once connected.
            Settings.Default.iExporterDirectory = string.Empty;
            Connect();
            Assert.False(Find<Button>("cmdExport").Enabled);
            string chosen = Directory.CreateDirectory(Path.Combine(_dir, "chosen")).FullName;
            // The path is preset, and the timer clicks OK on the browser dialog.
            Field<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = chosen;
            WhenDialog(dialog => dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            Find<Button>("cmdSelectExportLocation").PerformClick();
            Assert.Equal(chosen, Find<TextBox>("txtExportLocation").Text);
            Assert.True(Find<Button>("cmdExport").Enabled);
            Stop();
            // Reload drops in-memory values, so seeing the folder after the restart shows that the
            // choice was saved.
            Settings.Default.Reload();
            Start();
            Assert.Equal(chosen, Find<TextBox>("txtExportLocation").Text);
        }

        [Fact]
        public void DonatePictureShowsAHandCursor()
        {
            Start();
            PictureBox paypal = Find<PictureBox>("paypalPictureBox");
            // OnMouseEnter is protected, so it is invoked through reflection to raise MouseEnter.
            MethodInfo raise = typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            raise.Invoke(paypal, new object[] { EventArgs.Empty });
            Assert.Equal(Cursors.Hand, _form.Cursor);
            typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(paypal, new object[] { EventArgs.Empty });
            Assert.Equal(Cursors.Default, _form.Cursor);
        }

        [Fact]
        public void ConnectListsPlaylistsInLibraryOrderAndDistinctSortedAlbumArtists()
        {
            Connect();
            Until(() => Find<Button>("cmdExport").Enabled);
            Assert.Equal(new[] { "P2", "P1", "P3" }, Texts(Find<TreeView>("playListsTreeView")));
            // Zed owns two tracks but appears once; track 4, having no artist, is missing.
            Assert.Equal(new[] { "Amy", "Zed" }, Texts(Find<TreeView>("albumArtistsTreeView")));
            Assert.True(Find<TabControl>("tabiTunesSelection").Enabled);
        }

        [Fact]
        public void ConnectShowsWhyTheLibraryDidNotLoadAndKeepsExportDisabled()
        {
            // XElement.Load throws for the missing file, and the message names that path.
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", Path.Combine(_dir, "missing.xml"));
            Start();
            // Both loads fail, each with its own message box; a timer closes each one it sees.
            Dictionary<Form, string> boxes = new Dictionary<Form, string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != _form).ToList())
                {
                    boxes[box] = Text(box);
                    box.Close();
                }
            };
            timer.Start();
            Find<Button>("cmdiTunesConnect").PerformClick();
            // Waits for two boxes with only the main window left open.
            Until(() => boxes.Count == 2 && Application.OpenForms.Count == 1);
            timer.Dispose();
            Assert.All(boxes.Values, message => Assert.Contains("missing.xml", message));
            Assert.False(Find<Button>("cmdExport").Enabled);
        }

        [Fact]
        public void ExportCopiesThePlaylistsTickedAtTheClickOverOlderCopies()
        {
            Connect();
            Directory.CreateDirectory(Path.Combine(_export, "P2"));
            // File.Copy overwrites, so the test later reads "two", not "older".
            File.WriteAllText(Path.Combine(_export, "P2", "two.mp3"), "older");
            List<string> status = new List<string>();
            ToolStripItem label = Field<ToolStripStatusLabel>("toolStripStatusLabel");
            label.TextChanged += delegate { status.Add(label.Text); };
            TreeNodeCollection playLists = Find<TreeView>("playListsTreeView").Nodes;
            // A tick from before connecting again is gone with its node.
            TreeNode before = playLists[2];
            before.Checked = true;
            Find<Button>("cmdiTunesConnect").PerformClick();
            // Connecting again replaces the nodes; the old node leaves its TreeView, and its tick
            // does not carry over.
            Until(() => before.TreeView == null && playLists.Count > 0);
            playLists[0].Checked = true;
            playLists[1].Checked = true;
            // P2 and P1 are ticked at the click and P1 is unticked mid-export; P1 is still copied,
            // as the list is read at the click.
            Assert.Equal("Export completed", Export(() => playLists[1].Checked = false));
            Assert.Equal("two", File.ReadAllText(Path.Combine(_export, "P2", "two.mp3")));
            Assert.True(File.Exists(Path.Combine(_export, "P2", "three.mp3")));
            Assert.True(File.Exists(Path.Combine(_export, "P1", "one.mp3")));
            // P3 lost its tick when the nodes were replaced.
            Assert.False(Directory.Exists(Path.Combine(_export, "P3")));
            // Each track reports its name, shown as "Exporting <name>...".
            Assert.Contains("Exporting Three...", status);
        }

        [Fact]
        public void ExportCopiesTheTickedAlbumArtistsByAlbum()
        {
            Connect();
            // Index 1 is the album-artist tab.
            Find<TabControl>("tabiTunesSelection").SelectedIndex = 1;
            foreach (TreeNode albumArtist in Find<TreeView>("albumArtistsTreeView").Nodes)
                albumArtist.Checked = true;
            Assert.Equal("Export completed", Export());
            Assert.True(File.Exists(Path.Combine(_export, "Zed", "A1", "one.mp3")));
            Assert.True(File.Exists(Path.Combine(_export, "Zed", "A1", "three.mp3")));
            Assert.True(File.Exists(Path.Combine(_export, "Amy", "A2", "two.mp3")));
            // Exactly three files: track 4 belongs to no artist.
            Assert.Equal(3, Directory.GetFiles(_export, "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void ExportWithNothingTickedOnTheSelectedTabFails()
        {
            Connect();
            // The tick is on the album-artist tree while the playlist tab stays selected.
            Find<TreeView>("albumArtistsTreeView").Nodes[0].Checked = true;
            Assert.Equal("Export failed", Export());
            Assert.Empty(Directory.GetFileSystemEntries(_export));
        }

        [Fact]
        public void ExportStopsWhenCancelled()
        {
            using (iTunesWrapper wrapper = new iTunesWrapper())
            {
                // CancelAsync throws InvalidOperationException unless WorkerSupportsCancellation
                // is set.
                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker { WorkerSupportsCancellation = true };
                worker.CancelAsync();
                // CancellationPending is already true, so Export returns false before creating any
                // folder.
                Assert.False(wrapper.ExportPlayLists(new List<string> { "P1" }, _export, worker));
                Assert.Empty(Directory.GetFileSystemEntries(_export));
            }
        }

        [Fact]
        public void ITunesQuittingClosesTheWindow()
        {
            Connect();
            // Quit raises the event on a thread-pool thread, not on the form's thread.
            Task.Run(() => new iTunesApp().Quit());
            // Passes once the form is disposed in response.
            Until(() => _form.IsDisposed);
        }
    }
}
