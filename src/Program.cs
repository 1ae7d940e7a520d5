/*
 * Reads settings, loads the library they name, runs the formirator form until it closes, then
 * saves settings.
 */
using System;
using System.Windows.Forms;

namespace MusicLib
    {
    static class Program
        {
        [STAThread]
        static void Main ()
            {
            parameters.init();
            database.load();
            Application.Run(new FormFormirator());
            parameters.saveparameters();
            }
        }
    }
