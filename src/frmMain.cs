/*
 * Shows playlists and album artists as two checkable trees and exports the ticked names to a
 * chosen folder. Clicking Connect starts two load workers in parallel. Whichever worker runs first
 * creates the shared wrapper under a lock, and each completion handler fills its tree and
 * re-checks which controls are enabled. Ticking nodes updates two name lists on the UI thread. The
 * export click copies those lists, the folder and the selected tab name into a snapshot and hands
 * it to a third worker. When the wrapper raises its quitting event, the form cancels any export,
 * disposes the wrapper and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using PH.DataTree;

namespace iExporter
{

    public partial class FrmMain : Form
    {
        /// <summary>
        /// Stays null until a load worker calls InitializeiTunesApplication. InitializeControls
        /// treats null as not connected and keeps export disabled.
        /// </summary>
        iTunesWrapper _iTunesWrapper;  // Our iTunes wrapper.
        /// <summary>
        /// Filled by playListsTreeView_AfterCheck on the UI thread. A name ticked on two nodes
        /// appears twice.
        /// </summary>
        List<string> _iTunesPlayListToExport = new List<string>(); // Contain the selected iTunes Playlist
        List<string> _iTunesAlbumArtistToExport = new List<string>();  // Contain the selected iTunes Album Artist
        /// <summary>
        /// Needed because both load workers can enter InitializeiTunesApplication at the same time.
        /// </summary>
        Object _locker = new object();

        /// <summary>
        /// Built on the UI thread at the click, so DoWork reads no controls.
        /// </summary>
        private struct ExportSelection
        {
            public string location;
            /// <summary>
            /// Name of the selected tab page. DoWork matches it against the designer names
            /// tabiTunesPlaylists and tabiTunesArtists, and any other value exports nothing.
            /// </summary>
            public string tab;
            public List<string> iTunesPlayLists;
            public List<string> iTunesAlbumArtists;
        };

        public FrmMain()
        {
            // Must run first, because the workers whose events are wired next are created here.
            InitializeComponent();
            InitializeBackGroundWorker();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Must precede InitializeControls, which reads the folder text box. At load the
            // wrapper is still null, so export and the tabs start disabled.
            InitializeVariables();
            InitializeControls();
        }

        /// <summary>
        /// Create and initialize _iTunesWrapper object
        /// </summary>
        private void InitializeiTunesApplication()
        {
            if (object.ReferenceEquals(_iTunesWrapper, null))
            {
                lock (_locker)
                {
                    // Checked again inside the lock because both workers may see null above. Only
                    // the first to take the lock creates the wrapper, so there is one instance
                    // with one quitting subscription.
                    if (object.ReferenceEquals(_iTunesWrapper, null))
                    {
                        _iTunesWrapper = new iTunesWrapper();
                        _iTunesWrapper.iTunesQuitting += iTunesWrapper_iTunesQuitting;
                    }
                }
            }
        }

        private void InitializeControls()
        {
            // Export and the tabs are enabled only when a folder is set and the wrapper exists.
            // This runs after each load and after a folder is picked, so whichever happens last
            // enables them.
            if (string.IsNullOrEmpty(txtExportLocation.Text) || object.ReferenceEquals(_iTunesWrapper, null))
            {
                cmdExport.Enabled = false;
                tabiTunesSelection.Enabled = false;
            }
            else
            {
                cmdExport.Enabled = true;
                tabiTunesSelection.Enabled = true;
            }
        }

        private void InitializeVariables()
        {
            txtExportLocation.Text = Properties.Settings.Default.iExporterDirectory;
        }

        private void InitializeBackGroundWorker()
        {
            backgroundWorker_PlayLists.DoWork += backgroundWorker_PlayLists_DoWork;
            backgroundWorker_PlayLists.RunWorkerCompleted += backgroundWorker_PlayLists_RunWorkerCompleted;
            backgroundWorker_AlbumArtists.DoWork += backgroundWorker_AlbumArtists_DoWork;
            backgroundWorker_AlbumArtists.RunWorkerCompleted += backgroundWorker_AlbumArtists_RunWorkerCompleted;
            backgroundWorker_Export.WorkerReportsProgress = true;
            backgroundWorker_Export.WorkerSupportsCancellation = true;
            backgroundWorker_Export.DoWork += backgroundWorker_Export_DoWork;
            backgroundWorker_Export.RunWorkerCompleted += backgroundWorker_Export_RunWorkerCompleted;
            backgroundWorker_Export.ProgressChanged  += backgroundWorker_Export_ProgressChanged;
        }

        /// <summary>
        /// Runs on the UI thread because RunWorkerAsync was called from the Connect click, so
        /// changing the tree here is allowed.
        /// </summary>
        private void backgroundWorker_AlbumArtists_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading Result rethrows when DoWork threw, so the error is shown instead of the tree.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
            else
            {
                _iTunesAlbumArtistToExport.Clear(); // the new tree's nodes start unticked
                // The controller instance is not kept, so anything it does to the tree happens in
                // its constructor.
                new TreeViewController<string>(albumArtistsTreeView, (DTreeNode<string>)e.Result);
            }
            
            // Also runs after an error, so the enabled state follows whether the wrapper exists
            // even when a load failed.
            InitializeControls();
        }

        /// <summary>
        /// Runs on a pool thread. An exception from creating the wrapper or reading artists arrives
        /// as e.Error in the completion handler.
        /// </summary>
        private void backgroundWorker_AlbumArtists_DoWork(object sender, DoWorkEventArgs e)
        {
            InitializeiTunesApplication();
            e.Result = _iTunesWrapper.GetArtists();
        }

        private void backgroundWorker_PlayLists_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
            else
            {
                _iTunesPlayListToExport.Clear(); // the new tree's nodes start unticked
                new TreeViewController<string>(playListsTreeView, (DTreeNode<string>)e.Result);
            }

            InitializeControls();
        }

        private void backgroundWorker_PlayLists_DoWork(object sender, DoWorkEventArgs e)
        {
            InitializeiTunesApplication();
            e.Result = _iTunesWrapper.GetPlayLists();
        }

        private void backgroundWorker_Export_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A state that is not a string becomes null, and the label then reads "Exporting ...".
            this.toolStripStatusLabel.Text = "Exporting " + (e.UserState as string) + "...";
        }

        private void backgroundWorker_Export_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Success needs a true bool Result. If the selected list was empty, DoWork sets no
            // Result, so it stays null and the message reads failed.
            if (e.Error == null && e.Result is bool && (bool)e.Result)
                MessageBox.Show("Export completed");
            else
                MessageBox.Show("Export failed");
            // Removes the last progress text left by ProgressChanged.
            this.toolStripStatusLabel.Text = string.Empty;
        }

        private void backgroundWorker_Export_DoWork(object sender, DoWorkEventArgs e)
        {
            // The selection holds copies of the ticked lists taken at the click, so ticking items
            // while an export runs doesn't change what the worker reads.
            ExportSelection exportSelection = (ExportSelection)e.Argument;

            switch (exportSelection.tab)
            {
                case "tabiTunesPlaylists":
                    // An empty selection skips the export and leaves Result null.
                    if (exportSelection.iTunesPlayLists.Count > 0)
                        e.Result = _iTunesWrapper.ExportPlayLists(exportSelection.iTunesPlayLists, exportSelection.location, sender as BackgroundWorker);
                    break;
                case "tabiTunesArtists":
                    if (exportSelection.iTunesAlbumArtists.Count > 0)
                        e.Result = _iTunesWrapper.ExportAlbumArtists(exportSelection.iTunesAlbumArtists, exportSelection.location, sender as BackgroundWorker);
                    break;
            }
        }

        private void cmdiTunesConnect_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws on a busy worker, so clicks while a load is running are
            // ignored rather than queued.
            if (!backgroundWorker_PlayLists.IsBusy)
                backgroundWorker_PlayLists.RunWorkerAsync();

            if (!backgroundWorker_AlbumArtists.IsBusy)
                backgroundWorker_AlbumArtists.RunWorkerAsync();
        }

        private void playListsTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Also fires when Checked is set in code. Text is the key, so with two ticked nodes
            // both named "Rock" the list holds "Rock" twice, and unticking one removes only one
            // entry.
            if (e.Node.Checked)
                _iTunesPlayListToExport.Add(e.Node.Text);
            else
                _iTunesPlayListToExport.Remove(e.Node.Text);
        }

        /// <summary>
        /// Same bookkeeping as the playlist tree, for album artist nodes.
        /// </summary>
        private void albumArtistsTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
                _iTunesAlbumArtistToExport.Add(e.Node.Text);
            else
                _iTunesAlbumArtistToExport.Remove(e.Node.Text);
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            // A click during a running export is ignored.
            if (!backgroundWorker_Export.IsBusy)
            {
                ExportSelection exportSelection = new ExportSelection
                {
                    location = txtExportLocation.Text,
                    tab = tabiTunesSelection.SelectedTab.Name,
                    iTunesPlayLists = new List<string>(_iTunesPlayListToExport),
                    iTunesAlbumArtists = new List<string>(_iTunesAlbumArtistToExport)
                };

                backgroundWorker_Export.RunWorkerAsync(exportSelection);
            }
        }

        private void cmdSelectExportLocation_Click(object sender, EventArgs e)
        {
            // A cancelled dialog changes nothing.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                Properties.Settings.Default.iExporterDirectory = folderBrowserDialog.SelectedPath;
                // Saving lets InitializeVariables restore the folder on the next start.
                Properties.Settings.Default.Save();
                txtExportLocation.Text = Properties.Settings.Default.iExporterDirectory;
                // The dialog then opens on this folder next time.
                folderBrowserDialog.SelectedPath = Properties.Settings.Default.iExporterDirectory;
                InitializeControls();
            }
        }

        private void iTunesWrapper_iTunesQuitting(object sender, EventArgs e)
        {
            // The event can arrive off the UI thread. BeginInvoke reposts this handler, and
            // Windows Forms supplies a sender and empty event args when an EventHandler is invoked
            // without arguments.
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler(iTunesWrapper_iTunesQuitting));
            else
            {
                if (backgroundWorker_Export.IsBusy)
                    backgroundWorker_Export.CancelAsync();
                _iTunesWrapper.Dispose();
                Close();
            }
        }

        private void paypalPictureBox_Click(object sender, EventArgs e)
        {
            // Passes a fixed donation address to the shell, which opens it in the default browser.
            System.Diagnostics.Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=YOUR_PAYPAL_BUSINESS_ID&lc=BE&item_name=DalvoNo&item_number=iExporter&currency_code=USD&bn=PP%2dDonationsBF%3abtn_donate_SM%2egif%3aNonHosted");
        }

        private void paypalPictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Sets the cursor for the whole form, so MouseLeave must restore it.
            Cursor = Cursors.Hand;
        }

        private void paypalPictureBox_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Implement the IDisposable Interface. Put our own required "clean" statements
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose and only when it exists.
            // The base call then disposes the form's controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

        }

    }
}
