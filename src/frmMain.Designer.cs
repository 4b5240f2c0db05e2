namespace iExporter
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.backgroundWorker_PlayLists = new System.ComponentModel.BackgroundWorker();
            this.cmdiTunesConnect = new System.Windows.Forms.Button();
            this.cmdExport = new System.Windows.Forms.Button();
            this.backgroundWorker_Export = new System.ComponentModel.BackgroundWorker();
            this.txtExportLocation = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmdSelectExportLocation = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabiTunesSelection = new System.Windows.Forms.TabControl();
            this.tabiTunesPlaylists = new System.Windows.Forms.TabPage();
            this.playListsTreeView = new System.Windows.Forms.TreeView();
            this.tabiTunesArtists = new System.Windows.Forms.TabPage();
            this.albumArtistsTreeView = new System.Windows.Forms.TreeView();
            this.backgroundWorker_AlbumArtists = new System.ComponentModel.BackgroundWorker();
            this.paypalPictureBox = new System.Windows.Forms.PictureBox();
            this.statusStrip.SuspendLayout();
            this.tabiTunesSelection.SuspendLayout();
            this.tabiTunesPlaylists.SuspendLayout();
            this.tabiTunesArtists.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paypalPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdiTunesConnect
            // 
            this.cmdiTunesConnect.Location = new System.Drawing.Point(13, 12);
            this.cmdiTunesConnect.Name = "cmdiTunesConnect";
            this.cmdiTunesConnect.Size = new System.Drawing.Size(157, 23);
            this.cmdiTunesConnect.TabIndex = 0;
            this.cmdiTunesConnect.Text = "Connect to iTunes";
            this.cmdiTunesConnect.UseVisualStyleBackColor = true;
            this.cmdiTunesConnect.Click += new System.EventHandler(this.cmdiTunesConnect_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.Location = new System.Drawing.Point(176, 12);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(157, 23);
            this.cmdExport.TabIndex = 2;
            this.cmdExport.Text = "Export";
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // txtExportLocation
            // 
            this.txtExportLocation.Enabled = false;
            this.txtExportLocation.Location = new System.Drawing.Point(176, 40);
            this.txtExportLocation.Name = "txtExportLocation";
            this.txtExportLocation.ReadOnly = true;
            this.txtExportLocation.Size = new System.Drawing.Size(267, 20);
            this.txtExportLocation.TabIndex = 3;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 333);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(455, 22);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // cmdSelectExportLocation
            // 
            this.cmdSelectExportLocation.Location = new System.Drawing.Point(13, 38);
            this.cmdSelectExportLocation.Name = "cmdSelectExportLocation";
            this.cmdSelectExportLocation.Size = new System.Drawing.Size(157, 23);
            this.cmdSelectExportLocation.TabIndex = 5;
            this.cmdSelectExportLocation.Text = "Select folder...";
            this.cmdSelectExportLocation.UseVisualStyleBackColor = true;
            this.cmdSelectExportLocation.Click += new System.EventHandler(this.cmdSelectExportLocation_Click);
            // 
            // tabiTunesSelection
            // 
            this.tabiTunesSelection.Controls.Add(this.tabiTunesPlaylists);
            this.tabiTunesSelection.Controls.Add(this.tabiTunesArtists);
            this.tabiTunesSelection.Location = new System.Drawing.Point(13, 68);
            this.tabiTunesSelection.Name = "tabiTunesSelection";
            this.tabiTunesSelection.SelectedIndex = 0;
            this.tabiTunesSelection.Size = new System.Drawing.Size(430, 259);
            this.tabiTunesSelection.TabIndex = 7;
            // 
            // tabiTunesPlaylists
            // 
            this.tabiTunesPlaylists.BackColor = System.Drawing.Color.Transparent;
            this.tabiTunesPlaylists.Controls.Add(this.playListsTreeView);
            this.tabiTunesPlaylists.Location = new System.Drawing.Point(4, 22);
            this.tabiTunesPlaylists.Name = "tabiTunesPlaylists";
            this.tabiTunesPlaylists.Padding = new System.Windows.Forms.Padding(3);
            this.tabiTunesPlaylists.Size = new System.Drawing.Size(422, 233);
            this.tabiTunesPlaylists.TabIndex = 0;
            this.tabiTunesPlaylists.Text = "Playlists";
            this.tabiTunesPlaylists.UseVisualStyleBackColor = true;
            // 
            // playListsTreeView
            // 
            this.playListsTreeView.CheckBoxes = true;
            this.playListsTreeView.Location = new System.Drawing.Point(6, 6);
            this.playListsTreeView.Name = "playListsTreeView";
            this.playListsTreeView.Size = new System.Drawing.Size(410, 221);
            this.playListsTreeView.TabIndex = 2;
            this.playListsTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.playListsTreeView_AfterCheck);
            // 
            // tabiTunesArtists
            // 
            this.tabiTunesArtists.Controls.Add(this.albumArtistsTreeView);
            this.tabiTunesArtists.Location = new System.Drawing.Point(4, 22);
            this.tabiTunesArtists.Name = "tabiTunesArtists";
            this.tabiTunesArtists.Padding = new System.Windows.Forms.Padding(3);
            this.tabiTunesArtists.Size = new System.Drawing.Size(422, 233);
            this.tabiTunesArtists.TabIndex = 1;
            this.tabiTunesArtists.Text = "Artists";
            this.tabiTunesArtists.UseVisualStyleBackColor = true;
            // 
            // albumArtistsTreeView
            // 
            this.albumArtistsTreeView.CheckBoxes = true;
            this.albumArtistsTreeView.Location = new System.Drawing.Point(6, 6);
            this.albumArtistsTreeView.Name = "albumArtistsTreeView";
            this.albumArtistsTreeView.Size = new System.Drawing.Size(410, 221);
            this.albumArtistsTreeView.TabIndex = 2;
            this.albumArtistsTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.albumArtistsTreeView_AfterCheck);
            // 
            // paypalPictureBox
            // 
            this.paypalPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("paypalPictureBox.Image")));
            this.paypalPictureBox.Location = new System.Drawing.Point(379, 3);
            this.paypalPictureBox.Name = "paypalPictureBox";
            this.paypalPictureBox.Size = new System.Drawing.Size(64, 32);
            this.paypalPictureBox.TabIndex = 8;
            this.paypalPictureBox.TabStop = false;
            this.paypalPictureBox.MouseLeave += new System.EventHandler(this.paypalPictureBox_MouseLeave);
            this.paypalPictureBox.Click += new System.EventHandler(this.paypalPictureBox_Click);
            this.paypalPictureBox.MouseEnter += new System.EventHandler(this.paypalPictureBox_MouseEnter);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 355);
            this.Controls.Add(this.paypalPictureBox);
            this.Controls.Add(this.tabiTunesSelection);
            this.Controls.Add(this.cmdSelectExportLocation);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.txtExportLocation);
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.cmdiTunesConnect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iExporter";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tabiTunesSelection.ResumeLayout(false);
            this.tabiTunesPlaylists.ResumeLayout(false);
            this.tabiTunesArtists.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paypalPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.BackgroundWorker backgroundWorker_PlayLists;
        private System.Windows.Forms.Button cmdiTunesConnect;
        private System.Windows.Forms.Button cmdExport;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Export;
        private System.Windows.Forms.TextBox txtExportLocation;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.Button cmdSelectExportLocation;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TabControl tabiTunesSelection;
        private System.Windows.Forms.TabPage tabiTunesPlaylists;
        private System.Windows.Forms.TabPage tabiTunesArtists;
        private System.Windows.Forms.TreeView playListsTreeView;
        private System.ComponentModel.BackgroundWorker backgroundWorker_AlbumArtists;
        private System.Windows.Forms.TreeView albumArtistsTreeView;
        private System.Windows.Forms.PictureBox paypalPictureBox;
    }
}
