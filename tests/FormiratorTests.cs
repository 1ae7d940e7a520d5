/*
 * Runs FormFormirator end to end. Each test fills database.db and parameters.playlists, points
 * playlistspath at a fresh folder, shows the form modally and reads back the file written under
 * the playlist's name. The tests check the M3U, WPL and PLS text for playlisttype 1, 2 and 3,
 * markup escaping in WPL, which tracks a playlist's rate and tag rules keep, and that pressing the
 * form's single button ends a run early.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace MusicLib.Tests
{
    public class FormiratorTests
    {
        readonly string work = Sandbox.Reset();

        /// <summary>
        /// Builds a record with each listed tag index set to true.
        /// </summary>
        static record Track(string filename, byte rate, params int[] tags)
        {
            record rec = new record();
            rec.filename = filename;
            rec.rate = rate;
            foreach (int t in tags) rec.tags[t] = true;
            return rec;
        }

        /// <summary>
        /// Every tag starts at 255 and the required ones are set to 1. The match test shows that
        /// 255 neither requires nor forbids a tag.
        /// </summary>
        static playlist List(string name, byte rate, params int[] required)
        {
            playlist list = new playlist(name);
            for (int i = 0; i < list.tags.Length; i++) list.tags[i] = 255;
            foreach (int t in required) list.tags[t] = 1;
            list.rate = rate;
            return list;
        }

        string[] Form(byte type, string file, Func<FormFormirator> make = null)
        {
            parameters.playlistspath = work;
            parameters.playlisttype = type;
            // make lets a test pass a subclass. ShowDialog blocks, so the tests rely on the form
            // closing itself once it has written the playlists.
            using (FormFormirator form = (make ?? (() => new FormFormirator()))()) form.ShowDialog();
            string path = Path.Combine(work, file);
            // Returns null when no file was written under that name.
            return File.Exists(path) ? File.ReadAllLines(path) : null;
        }

        /// <summary>
        /// Expected lines are joined with '|'. The titles are the file names without their
        /// extension, and each EXTINF duration is 0.
        /// </summary>
        [Theory]
        [InlineData(1, "mix.m3u", "#EXTM3U|#EXTINF:0,a|/m/a.mp3|#EXTINF:0,b|/m/b.ogg")]
        [InlineData(2, "mix.wpl", "<?wpl version=\"1.0\"?>|<smil>|    <head>|        <meta name=\"mix\" content=\"MusicLib 1.0\"/>|        <title>mix</title>|    </head>|    <body>|        <seq>|            <media src=\"/m/a.mp3\"/>|            <media src=\"/m/b.ogg\"/>|        </seq>|    </body>|</smil>")]
        [InlineData(3, "mix.pls", "[playlist]|File1=/m/a.mp3|Title1=a|File2=/m/b.ogg|Title2=b|NumberOfEntries=2|Version=2")]
        public void WritesEachFormat(byte type, string file, string expected)
        {
            database.db.Add(Track("/m/a.mp3", 0, 1));
            database.db.Add(Track("/m/b.ogg", 3, 2));
            // Rate 0 with no required tag keeps both tracks, including b with rate 3.
            parameters.playlists.Add(List("mix", 0));

            Assert.Equal(expected.Split('|'), Form(type, file));
        }

        [Fact]
        public void WplEscapesMarkupInNamesAndPaths()
        {
            database.db.Add(Track("/m/a&b <live>.mp3", 0, 1));
            parameters.playlists.Add(List("rock & roll", 0));

            // XDocument.Parse throws if & or < were written raw. The file name keeps the playlist
            // name unescaped.
            XDocument wpl = XDocument.Parse(string.Join("\n", Form(2, "rock & roll.wpl")));

            Assert.Equal("rock & roll", wpl.Descendants("title").Single().Value);
            Assert.Equal("/m/a&b <live>.mp3", wpl.Descendants("media").Single().Attribute("src").Value);
        }

        [Fact]
        public void KeepsOnlyTracksThatMatch()
        {
            // The list below has rate 3, requires tag 0 and forbids tag 2. rated passes. unrated
            // passes because rate 0 is not held to the threshold. lowrate fails on rate 2. notag
            // and norequired lack tag 0, excluded carries tag 2, and lost is dropped for its
            // lostfile flag.
            database.db.Add(Track("/m/rated.mp3", 4, 0));
            database.db.Add(Track("/m/unrated.mp3", 0, 0, 1));
            database.db.Add(Track("/m/lowrate.mp3", 2, 0));
            database.db.Add(Track("/m/notag.mp3", 5));
            database.db.Add(Track("/m/norequired.mp3", 5, 1));
            database.db.Add(Track("/m/excluded.mp3", 5, 0, 2));
            record lost = Track("/m/lost.mp3", 5, 0);
            lost.lostfile = true;
            database.db.Add(lost);
            playlist list = List("match", 3, 0);
            // A value of 0 forbids the tag, while tag 1 stays at 255 and leaves both rated and
            // unrated free.
            list.tags[2] = 0;
            parameters.playlists.Add(list);

            string[] lines = Form(1, "match.m3u");

            // Lines starting with # are the header and EXTINF entries. What remains are the kept
            // paths in library order.
            Assert.Equal(new[] { "/m/rated.mp3", "/m/unrated.mp3" }, lines.Where(l => !l.StartsWith("#")));
        }

        /// <summary>
        /// Clicks the form's only button before base.OnLoad raises Load, so the stop is already
        /// requested when the run begins.
        /// </summary>
        class StoppedAtOnce : FormFormirator
        {
            protected override void OnLoad(EventArgs e)
            {
                Controls.OfType<Button>().Single().PerformClick();
                base.OnLoad(e);
            }
        }

        [Fact]
        public void StopEndsTheRunAfterThePlaylistBeingWritten()
        {
            database.db.Add(Track("/m/a.mp3", 0, 1));
            parameters.playlists.Add(List("first", 0));
            parameters.playlists.Add(List("second", 0));

            // The first playlist is still written. The second never is.
            Assert.NotNull(Form(1, "first.m3u", () => new StoppedAtOnce()));
            Assert.False(File.Exists(Path.Combine(work, "second.m3u")));
        }
    }
}
