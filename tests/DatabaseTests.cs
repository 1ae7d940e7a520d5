/*
 * Checks database.load against a library file written by hand in its binary layout, and checks
 * that a missing file leaves the list empty. Each test instance gets a fresh folder from
 * Sandbox.Reset, which also clears database.db.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace MusicLib.Tests
{
    public class DatabaseTests
    {
        readonly string work = Sandbox.Reset();

        [Fact]
        public void LoadReadsTheLibraryAndMarksLostFiles()
        {
            string song = Path.Combine(work, "song.mp3");
            File.WriteAllText(song, "");
            parameters.database = Path.Combine(work, "music.mdb");
            using (BinaryWriter bw = new BinaryWriter(File.Create(parameters.database)))
            {
                // The Int32 count comes first. Two records follow, each made of a length-prefixed
                // filename string, a rate byte and one Boolean per tag, the order that load reads
                // back.
                bw.Write(2);
                bw.Write(song);
                bw.Write((byte)5);
                // Only tag 3 is true for the first record.
                for (int i = 0; i < parameters.lengthoftags; i++) bw.Write(i == 3);
                // gone.mp3 is never created, so File.Exists fails and load marks this record lost.
                bw.Write(Path.Combine(work, "gone.mp3"));
                bw.Write((byte)0);
                // Only tag 99 is set, so the test needs lengthoftags above 99.
                for (int i = 0; i < parameters.lengthoftags; i++) bw.Write(i == 99);
            }

            database.load();

            Assert.Equal(2, database.db.Count);
            Assert.Equal(song, database.db[0].filename);
            Assert.Equal(5, database.db[0].rate);
            Assert.False(database.db[0].lostfile);
            Assert.Equal(new[] { 3 }, TagsOf(database.db[0]));
            Assert.Equal(Path.Combine(work, "gone.mp3"), database.db[1].filename);
            Assert.Equal(0, database.db[1].rate);
            Assert.True(database.db[1].lostfile);
            Assert.Equal(new[] { 99 }, TagsOf(database.db[1]));
        }

        [Fact]
        public void MissingLibraryLeavesItEmpty()
        {
            // A leftover record shows that load empties the list even when opening the file fails,
            // not just that it started empty.
            database.db.Add(new record());
            parameters.database = Path.Combine(work, "none.mdb");

            database.load();

            Assert.Empty(database.db);
        }

        static int[] TagsOf(record rec)
        {
            // Turns the Boolean array into the indices that are true, so a record with only tag 3
            // set gives {3}.
            return Enumerable.Range(0, rec.tags.Length).Where(i => rec.tags[i]).ToArray();
        }
    }
}
