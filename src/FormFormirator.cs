/*
 * Writes one playlist file per saved playlist definition on a background thread while a timer
 * reports progress. Loading the form sets the progress range and starts the worker. DoWork picks
 * the M3U, WPL or PLS writer by playlisttype, and each writer scans database.db for records that
 * matches accepts. The worker and the UI share two fields: the worker stores its current index in
 * prgs for the timer to show, and the Stop button sets stop, which the worker checks. When the
 * worker returns, by finishing or by stopping, the completion handler closes the form.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace MusicLib
    {
    public partial class FormFormirator : Form
        {
        /// <summary>
        /// Index of the playlist the worker last finished; the worker thread writes it, and
        /// timer1_Tick reads it to move the bar and show that playlist's name.
        /// </summary>
        int prgs;

        public FormFormirator()
            {
            InitializeComponent();
            }

        private void backgroundWorker1_DoWork (object sender, DoWorkEventArgs e)
            {
            // Playlists are handled in list order; a playlisttype outside 1 to 3 writes no file
            // but still advances prgs.
            for (int i = 0; i < parameters.playlists.Count(); i++)
                {
                if (parameters.playlisttype == 1) makelistM3U(parameters.playlists[i]);
                if (parameters.playlisttype == 2) makelistWPL(parameters.playlists[i]);
                if (parameters.playlisttype == 3) makelistPLS(parameters.playlists[i]);

                prgs = i;
                // Stop is checked only after each playlist, so the file being written is completed
                // first; returning ends DoWork, which raises RunWorkerCompleted and closes the
                // form.
                if (stop) return;
                }
            }

        private void FormFormirator_Load (object sender, EventArgs e)
            {
            // The maximum equals the playlist count, so four playlists give a range of 0 to 4.
            progressBar1.Maximum = parameters.playlists.Count();
            backgroundWorker1.RunWorkerAsync();
            }

        private bool stop;

        private void button4_Click (object sender, EventArgs e)
            {
            stop = true;
            }

        private void backgroundWorker1_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
            {
            Close();
            }

        private void timer1_Tick (object sender, EventArgs e)
            {
            progressBar1.Value = prgs;
            // With an empty playlist list there is no name to show.
            if (parameters.playlists.Count > 0) label1.Text = parameters.playlists[prgs].name;
            }

        private void makelistM3U (playlist list)
            {
            try
                {
                // The file name is the playlist name plus extension in playlistspath, and an
                // existing file is overwritten.
                StreamWriter sw = new StreamWriter(parameters.playlistspath + "\\" + list.name + ".m3u", false, Encoding.Default);
                sw.WriteLine("#EXTM3U");
                foreach (record rec in database.db)
                    if (matches(rec, list))
                        {
                        // Duration is given as 0, and the title is the file name without folder or
                        // extension, so "C:\Music\song.mp3" gives "song".
                        sw.WriteLine("#EXTINF:0," + Path.GetFileNameWithoutExtension(rec.filename));
                        sw.WriteLine(rec.filename);
                        }
                sw.Close();
                }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            }

        private void makelistWPL (playlist list)
            {
            try
                {
                // WPL is written as UTF-8, while the M3U and PLS writers use the system default
                // code page.
                StreamWriter sw = new StreamWriter(parameters.playlistspath + "\\" + list.name + ".wpl", false, Encoding.UTF8);
                sw.WriteLine("<?wpl version=\"1.0\"?>");
                sw.WriteLine("<smil>");
                sw.WriteLine("    <head>");
                // The name and paths go through SecurityElement.Escape so that characters such as
                // &, < and quotes don't break the XML.
                sw.WriteLine("        <meta name=\"" + SecurityElement.Escape(list.name) + "\" content=\"MusicLib 1.0\"/>");
                sw.WriteLine("        <title>" + SecurityElement.Escape(list.name) + "</title>");
                sw.WriteLine("    </head>");
                sw.WriteLine("    <body>");
                sw.WriteLine("        <seq>");
                foreach (record rec in database.db)
                    if (matches(rec, list)) sw.WriteLine("            <media src=\"" + SecurityElement.Escape(rec.filename) + "\"/>");
                sw.WriteLine("        </seq>");
                sw.WriteLine("    </body>");
                sw.WriteLine("</smil>");
                sw.Close();
                }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            }

        private void makelistPLS (playlist list)
            {
            try
                {
                StreamWriter sw = new StreamWriter(parameters.playlistspath + "\\" + list.name + ".pls", false, Encoding.Default);
                sw.WriteLine("[playlist]");
                // n numbers the matching entries from 1 and ends up as NumberOfEntries; two
                // matches write File1 and File2, then NumberOfEntries=2.
                int n = 0;
                foreach (record rec in database.db)
                    if (matches(rec, list))
                        {
                        n++;
                        sw.WriteLine("File" + n.ToString() + "=" + rec.filename);
                        sw.WriteLine("Title" + n.ToString() + "=" + Path.GetFileNameWithoutExtension(rec.filename));
                        }
                sw.WriteLine("NumberOfEntries=" + n.ToString());
                sw.WriteLine("Version=2");
                sw.Close();
                }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            }

        /// <summary>
        /// The checks run in order, and the first failure rejects the record. A record passes only
        /// if its file is not lost, it meets the rating rule, it has at least one tag, it has no
        /// tag that the list marks 0, and it has every tag the list marks 1; any other tag value
        /// puts no constraint on the record.
        /// </summary>
        private bool matches (record rec, playlist list)
            {
            //критерий записи

            //0 проверить удалено ли файл
            if (rec.lostfile) return false;

            //1 проверить оценку
            if (list.rate > 0 && rec.rate > 0 & rec.rate < list.rate) return false;

            //2 tagless
            bool bb = true;
            foreach (bool b in rec.tags)
                {
                if (b) bb = false;
                }
            if (bb) return false;

            //3 minuses
            bb = false;
            // Only the first lengthoftags positions are compared, so both tag arrays must be at
            // least that long.
            for (int i = 0; i < parameters.lengthoftags; i++)
                if (list.tags[i] == 0 && rec.tags[i]) bb = true;
            if (bb) return false;

            //4 pluses
            bb = false;
            for (int i = 0; i < parameters.lengthoftags; i++)
                if (list.tags[i] == 1 && rec.tags[i] == false) bb = true;
            if (bb) return false;


            return true;
            }
        }
    }
