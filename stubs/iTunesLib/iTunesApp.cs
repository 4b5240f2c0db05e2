// Stand-in for iTunes' COM type library (iTunesLib): iTunes is a Windows COM server that can't run here.
// It keeps the SDK's type and member names, only those that iExporter calls, and reads the library from
// the XML file that the environment variable ITUNES_LIBRARY names:
// <library><track id="1" name="Intro" album="First" albumArtist="Band" location="Music/intro.mp3"/>
// <playlist name="Road trip" tracks="1 3"/></library>
// A relative location is taken from that file's folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace iTunesLib
{
    public delegate void _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler();

    public class iTunesApp
    {
        // Every iTunesApp connected in this process, as the one running iTunes knows its COM clients.
        static readonly List<iTunesApp> _connected = new List<iTunesApp>();

        public event _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler OnAboutToPromptUserToQuitEvent;

        public IITLibraryPlaylist LibraryPlaylist { get; private set; }
        public IITSource LibrarySource { get; private set; }

        public iTunesApp()
        {
            string file = Path.GetFullPath(Environment.GetEnvironmentVariable("ITUNES_LIBRARY"));
            XElement library = XElement.Load(file);
            Dictionary<string, IITFileOrCDTrack> tracks = new Dictionary<string, IITFileOrCDTrack>();
            LibraryPlaylist = new IITLibraryPlaylist();
            foreach (XElement element in library.Elements("track"))
            {
                IITFileOrCDTrack track = new IITFileOrCDTrack
                {
                    Name = Attribute(element, "name"),
                    Album = Attribute(element, "album"),
                    AlbumArtist = Attribute(element, "albumArtist"),
                    Location = Path.Combine(Path.GetDirectoryName(file), Attribute(element, "location"))
                };
                tracks.Add(Attribute(element, "id"), track);
                LibraryPlaylist.Tracks.Items.Add(track);
            }
            LibrarySource = new IITSource();
            foreach (XElement element in library.Elements("playlist"))
            {
                IITPlaylist playlist = new IITPlaylist { Name = Attribute(element, "name") };
                foreach (string id in Attribute(element, "tracks").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    playlist.Tracks.Items.Add(tracks[id]);
                LibrarySource.Playlists.Items.Add(playlist);
            }
            lock (_connected)
                _connected.Add(this);
        }

        static string Attribute(XElement element, string name)
        {
            return (string)element.Attribute(name) ?? string.Empty;
        }

        /// <summary>
        /// iTunes quits: it tells every connected client that it is about to, on the caller's thread.
        /// </summary>
        public void Quit()
        {
            List<iTunesApp> clients;
            lock (_connected)
            {
                clients = new List<iTunesApp>(_connected);
                _connected.Clear();
            }
            foreach (iTunesApp client in clients)
            {
                _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler handler = client.OnAboutToPromptUserToQuitEvent;
                if (handler != null)
                    handler();
            }
        }
    }

    public class IITSource
    {
        public IITPlaylistCollection Playlists { get; } = new IITPlaylistCollection();
    }

    public class IITPlaylist
    {
        public string Name { get; internal set; }
        public IITTrackCollection Tracks { get; } = new IITTrackCollection();
    }

    public class IITLibraryPlaylist : IITPlaylist
    {
    }

    public class IITFileOrCDTrack
    {
        public string Name { get; internal set; }
        public string Album { get; internal set; }
        public string AlbumArtist { get; internal set; }
        public string Location { get; internal set; }
    }

    public class IITCollection<T> : IEnumerable
    {
        internal readonly List<T> Items = new List<T>();

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class IITPlaylistCollection : IITCollection<IITPlaylist>
    {
    }

    public class IITTrackCollection : IITCollection<IITFileOrCDTrack>
    {
    }
}
