/*
 * Keeps application-wide settings in static fields and saves them to a binary config file in the
 * user's application data folder. The static constructor builds the file path and creates the
 * empty lists before any other member is used. init reads the file field by field and falls back
 * to setdefault on any failure, and saveparameters writes the same fields in the same order. Other
 * code reads the loaded values directly, such as the playlist definitions, output folder and
 * format that the playlist writer uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MusicLib
    {
    class parameters
        {
        public const string programname = "MusicLib";
        public const string version = "Beta; 7 декабря 2010 года.";

        /// <summary>
        /// Fixes the length of windowtab and the number of column widths that are read from and
        /// written to the config.
        /// </summary>
        public const int columns = 5;     /// количество столбцов в программе
        public const int lengthofhash = 10;     /// количество символов контрольной суммы        
        /// <summary>
        /// Fixes the length of playlist.tags and the number of tag bytes stored for each playlist
        /// in the config.
        /// </summary>
        public const int lengthoftags = 100;    /// количество символов в цепочке тэгов

        //текстовые константы
        public const string filemask = "Файл музыкальной библиотеки (*.mdb)|*.mdb|Все файлы (*.*)|*.*";
        public const string UpsError = "Ошибочка вышла";
        public const string DefComment = "Разные комментарии";
        public const string Lost = "   удалённый ";

        //параметры, которые хранятся в конфиге

        private static string folder;
        private static string paramfile;
        private static string app;
        private static string filename;

        public static List<string> paths;          //пути к ресурсам в файловой системе

        public static List<string> extensions;     //расширения файлов для поиска информации о них
        public static string database;

        //положение и размер окна
        public static int windowleft;
        public static int windowtop;
        public static int windowwidth;
        public static int windowheight;
        public static bool windowmax;
        /// <summary>
        /// One width per column, indexed 0 to columns-1.
        /// </summary>
        public static int[] windowtab = new int[columns];

        public static List<playlist> playlists;
        public static string playlistspath;
        /// <summary>
        /// Chooses the output format: 1 is M3U, 2 is WPL and 3 is PLS, as dispatched by
        /// FormFormirator.
        /// </summary>
        public static byte playlisttype;

        public static void init ()
            {
            //загрузка параметров из конфига

            BinaryReader br = null;
            try
                {
                // FileMode.Open throws when the config file does not exist, which sends control to
                // the catch and setdefault.
                br = new BinaryReader(new FileStream(filename, FileMode.Open));

                // The layout is: a count-prefixed list of path strings, then of extension strings;
                // the database string; four window ints and a bool; columns ints; then the
                // playlist count and, for each playlist, its name, lengthoftags tag bytes and a
                // rate byte; and last playlistspath and playlisttype. It must match saveparameters
                // exactly.
                int cnt = br.ReadInt32();
                for (int i = 0; i < cnt; i++)
                    paths.Add(br.ReadString());
                cnt = br.ReadInt32();
                for (int i = 0; i < cnt; i++)
                    extensions.Add(br.ReadString());

                database = br.ReadString();

                windowleft = br.ReadInt32();
                windowtop = br.ReadInt32();
                windowwidth = br.ReadInt32();
                windowheight = br.ReadInt32();
                windowmax = br.ReadBoolean();
                for (int i = 0; i < columns; i++)
                    windowtab[i] = br.ReadInt32();

                cnt = br.ReadInt32();
                // Cleared before reading so a reload replaces playlists rather than appending;
                // paths and extensions are not cleared here.
                playlists.Clear();
                for (int i = 0; i < cnt; i++)
                    {
                    // Because playlists was just cleared, index i refers to the entry added here.
                    playlists.Add(new playlist(br.ReadString()));
                    for (int j = 0; j < lengthoftags; j++)
                        playlists[i].tags[j] = br.ReadByte();
                    playlists[i].rate = br.ReadByte();
                    }
                playlistspath = br.ReadString();
                playlisttype = br.ReadByte();

                br.Close();
                }
            catch
                {
                // Any read failure, including a missing or truncated file, falls back to defaults;
                // values already read before the failure remain, and extensions gets the default
                // extensions added to whatever it held. The file is closed, so saveparameters can
                // write it again.
                if (br != null) br.Close();
                setdefault();
                }
            }

        public static void saveparameters ()
            {
            //сохранение параметров в конфиг
            try
                {
                // The folder is created first because FileStream does not create missing
                // directories; any exception during the save is caught and ignored, so the caller
                // gets no sign of failure.
                System.IO.Directory.CreateDirectory(app + "\\" + folder);
                // FileMode.Create replaces an existing config file instead of appending to it.
                BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create));

                bw.Write(paths.Count);
                for (int i = 0; i < paths.Count; i++)
                    bw.Write(paths[i]);
                bw.Write(extensions.Count);
                for (int i = 0; i < extensions.Count; i++)
                    bw.Write(extensions[i]);

                bw.Write(database);

                bw.Write(windowleft);
                bw.Write(windowtop);
                bw.Write(windowwidth);
                bw.Write(windowheight);
                bw.Write(windowmax);
                for (int i = 0; i < columns; i++)
                    bw.Write(windowtab[i]);

                bw.Write(playlists.Count);
                foreach (playlist list in playlists)
                    {
                    bw.Write(list.name);
                    // Every byte of tags is written, and init reads back exactly lengthoftags
                    // bytes, so each tags array must have that length for the file to load.
                    foreach (byte b in list.tags) bw.Write(b);
                    bw.Write(list.rate);
                    }
                bw.Write(playlistspath);
                bw.Write(playlisttype);
                bw.Close();
                }
            catch { }
            }

        /// <summary>
        /// Leaves paths and playlists as they are, and adds to extensions without clearing it.
        /// </summary>
        private static void setdefault ()
            {
            extensions.Add("mp3");
            extensions.Add("ogg");
            extensions.Add("wma");
            extensions.Add("wav");
            extensions.Add("flac");

            database = "";

            windowleft = 100;
            windowtop = 100;
            windowwidth = 800;
            windowheight = 600;
            windowmax = false;
            windowtab[0] = 30;
            windowtab[1] = 200;
            windowtab[2] = 100;
            windowtab[3] = 100;
            windowtab[4] = 100;

            playlistspath = "";
            // Type 1 selects M3U output.
            playlisttype = 1;
            }

        /// <summary>
        /// Runs before the first use of any member, so the lists exist before init adds to them;
        /// the config path is the ApplicationData folder plus folder and paramfile.
        /// </summary>
        static parameters ()
            {
            folder = @"RENNOTIA\MusicLib";
            paramfile = "MusicLib.cfg";
            app = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            filename = app + @"\" + folder + @"\" + paramfile;
            paths = new List<string>();
            extensions = new List<string>();
            playlists = new List<playlist>();
            }
        }
    }
