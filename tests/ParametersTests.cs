/*
 * Round-trips every setting through parameters.saveparameters and parameters.init using the
 * settings file that Sandbox redirects. Another test checks that a truncated file makes init fall
 * back to defaults, and that saving those defaults produces a file init can read again.
 */
using System.IO;
using Xunit;

namespace MusicLib.Tests
{
    public class ParametersTests
    {
        readonly string work = Sandbox.Reset();

        [Fact]
        public void InitReadsBackWhatSaveparametersWrote()
        {
            parameters.paths.Add(Path.Combine(work, "music"));
            parameters.extensions.Add("mp3");
            parameters.database = Path.Combine(work, "music.mdb");
            parameters.windowleft = 1;
            parameters.windowtop = 2;
            parameters.windowwidth = 3;
            parameters.windowheight = 4;
            parameters.windowmax = true;
            // The assertion expects parameters.columns to be five, giving widths 10 to 14.
            for (int i = 0; i < parameters.columns; i++) parameters.windowtab[i] = 10 + i;
            // A Cyrillic name checks that non-ASCII text survives the file.
            playlist list = new playlist("рок");
            list.tags[0] = 1;
            // The values 1 and 255 at indices 0 and 99 must come back, together with every other
            // tag value.
            list.tags[99] = 255;
            list.rate = 4;
            parameters.playlists.Add(list);
            parameters.playlistspath = work;
            parameters.playlisttype = 3;
            parameters.saveparameters();

            // Reset clears only the lists, so the lines below blank the other fields. That way
            // every asserted value must come from init.
            Sandbox.Reset();
            parameters.database = parameters.playlistspath = "";
            parameters.windowleft = parameters.windowtop = parameters.windowwidth = parameters.windowheight = 0;
            parameters.windowmax = false;
            parameters.windowtab = new int[parameters.columns];
            parameters.playlisttype = 0;
            parameters.init();

            Assert.Equal(new[] { Path.Combine(work, "music") }, parameters.paths);
            Assert.Equal(new[] { "mp3" }, parameters.extensions);
            Assert.Equal(Path.Combine(work, "music.mdb"), parameters.database);
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { parameters.windowleft, parameters.windowtop, parameters.windowwidth, parameters.windowheight });
            Assert.True(parameters.windowmax);
            Assert.Equal(new[] { 10, 11, 12, 13, 14 }, parameters.windowtab);
            playlist back = Assert.Single(parameters.playlists);
            Assert.Equal("рок", back.name);
            Assert.Equal(list.tags, back.tags);
            Assert.Equal(4, back.rate);
            Assert.Equal(work, parameters.playlistspath);
            Assert.Equal(3, parameters.playlisttype);
        }

        [Fact]
        public void TruncatedFileFallsBackToDefaultsAndIsWrittenAgain()
        {
            parameters.database = Path.Combine(work, "music.mdb");
            parameters.playlistspath = work;
            parameters.playlisttype = 2;
            parameters.windowwidth = 5;
            parameters.saveparameters();
            long full = new FileInfo(Sandbox.Settings).Length;
            // Dropping the last 3 bytes cuts the file short. The asserts expect init to discard it
            // as a whole: width 5, the database path and type 2 are all lost, not just the tail.
            using (FileStream fs = new FileStream(Sandbox.Settings, FileMode.Open)) fs.SetLength(full - 3);

            Sandbox.Reset();
            parameters.init();

            // The defaults are five extensions, an empty database path, width 800, an empty
            // playlistspath and type 1.
            Assert.Equal(new[] { "mp3", "ogg", "wma", "wav", "flac" }, parameters.extensions);
            Assert.Equal("", parameters.database);
            Assert.Equal(800, parameters.windowwidth);
            Assert.Equal("", parameters.playlistspath);
            Assert.Equal(1, parameters.playlisttype);

            // Saving with type 3 and reading back shows that a good file is written again, with
            // the default extensions carried through.
            parameters.playlisttype = 3;
            parameters.saveparameters();
            Sandbox.Reset();
            parameters.init();
            Assert.Equal(new[] { "mp3", "ogg", "wma", "wav", "flac" }, parameters.extensions);
            Assert.Equal(3, parameters.playlisttype);
        }
    }
}
