using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MusicLib.Tests
{
    /// <summary>
    /// Points ApplicationData (XDG_CONFIG_HOME under Mono) at a temporary folder before
    /// parameters first runs, and clears the program's static state before each test.
    /// </summary>
    static class Sandbox
    {
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "musiclib-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string Settings = Path.Combine(Dir, "RENNOTIA", "MusicLib", "MusicLib.cfg");

        static Sandbox()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        public static string Reset()
        {
            parameters.paths.Clear();
            parameters.extensions.Clear();
            parameters.playlists.Clear();
            database.db.Clear();
            string work = Path.Combine(Dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            return work;
        }
    }
}
