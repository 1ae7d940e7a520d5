using System.Collections.Generic;
using System.IO;

namespace MusicLib
    {
    /// <summary>
    /// The music library, loaded from the file that parameters.database names.
    /// </summary>
    class database
        {
        public static List<record> db = new List<record>();

        public static void load ()
            {
            //загрузка библиотеки

            db.Clear();
            try
                {
                // An Int32 count of records, then for each its filename, its rate and
                // lengthoftags Booleans for its tags.
                using (BinaryReader br = new BinaryReader(new FileStream(parameters.database, FileMode.Open)))
                    {
                    int cnt = br.ReadInt32();
                    for (int i = 0; i < cnt; i++)
                        {
                        record rec = new record();
                        rec.filename = br.ReadString();
                        rec.rate = br.ReadByte();
                        for (int j = 0; j < parameters.lengthoftags; j++)
                            rec.tags[j] = br.ReadBoolean();
                        rec.lostfile = !File.Exists(rec.filename);
                        db.Add(rec);
                        }
                    }
                }
            catch
                {
                // A missing or damaged library leaves it empty.
                db.Clear();
                }
            }
        }
    }
