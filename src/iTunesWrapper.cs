using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using iTunesLib;
using PH.DataTree;

namespace iExporter
{
    /// <summary>
    /// Our connection to iTunes: lists the library's playlists and album artists, and copies their track files.
    /// </summary>
    class iTunesWrapper : IDisposable
    {
        iTunesApp _iTunesApp;

        /// <summary>
        /// Raised when iTunes is about to quit; it may come on a thread of iTunes'.
        /// </summary>
        public event EventHandler iTunesQuitting;

        public iTunesWrapper()
        {
            _iTunesApp = new iTunesApp();
            _iTunesApp.OnAboutToPromptUserToQuitEvent += iTunesApp_OnAboutToPromptUserToQuitEvent;
        }

        private void iTunesApp_OnAboutToPromptUserToQuitEvent()
        {
            EventHandler handler = iTunesQuitting;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The names of the library's playlists, in iTunes' order, under a root.
        /// </summary>
        public DTreeNode<string> GetPlayLists()
        {
            List<string> playLists = new List<string>();
            foreach (IITPlaylist playList in _iTunesApp.LibrarySource.Playlists)
                playLists.Add(playList.Name);
            return Tree(playLists);
        }

        /// <summary>
        /// The distinct album artists of the library's tracks, sorted, under a root.
        /// </summary>
        public DTreeNode<string> GetArtists()
        {
            SortedSet<string> albumArtists = new SortedSet<string>();
            foreach (IITFileOrCDTrack track in _iTunesApp.LibraryPlaylist.Tracks)
                if (!string.IsNullOrEmpty(track.AlbumArtist))
                    albumArtists.Add(track.AlbumArtist);
            return Tree(albumArtists);
        }

        private static DTreeNode<string> Tree(IEnumerable<string> names)
        {
            DTreeNode<string> root = new DTreeNode<string>(string.Empty);
            foreach (string name in names)
                root.Nodes.Add(new DTreeNode<string>(name));
            return root;
        }

        /// <summary>
        /// Copies the tracks of the named playlists into location\playlist; false when cancelled.
        /// </summary>
        public bool ExportPlayLists(List<string> playLists, string location, BackgroundWorker worker)
        {
            foreach (IITPlaylist playList in _iTunesApp.LibrarySource.Playlists)
                if (playLists.Contains(playList.Name))
                    foreach (IITFileOrCDTrack track in playList.Tracks)
                        if (!Export(track, Path.Combine(location, playList.Name), worker))
                            return false;
            return true;
        }

        /// <summary>
        /// Copies the library's tracks of the named album artists into location\album artist\album; false when cancelled.
        /// </summary>
        public bool ExportAlbumArtists(List<string> albumArtists, string location, BackgroundWorker worker)
        {
            foreach (IITFileOrCDTrack track in _iTunesApp.LibraryPlaylist.Tracks)
                if (albumArtists.Contains(track.AlbumArtist))
                    if (!Export(track, Path.Combine(location, track.AlbumArtist, track.Album), worker))
                        return false;
            return true;
        }

        private static bool Export(IITFileOrCDTrack track, string directory, BackgroundWorker worker)
        {
            if (worker.CancellationPending)
                return false;
            worker.ReportProgress(0, track.Name);
            Directory.CreateDirectory(directory);
            File.Copy(track.Location, Path.Combine(directory, Path.GetFileName(track.Location)), true);
            return true;
        }

        /// <summary>
        /// Stops listening to iTunes and lets go of it.
        /// </summary>
        public void Dispose()
        {
            if (_iTunesApp != null)
            {
                _iTunesApp.OnAboutToPromptUserToQuitEvent -= iTunesApp_OnAboutToPromptUserToQuitEvent;
                _iTunesApp = null;
            }
        }
    }
}
