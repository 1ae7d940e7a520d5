namespace MusicLib
    {
    /// <summary>
    /// One track of the music library.
    /// </summary>
    class record
        {
        public string filename;
        public bool lostfile;       /// файл записи не найден
        public byte rate;           /// 0 означает "без оценки"
        public bool[] tags = new bool[parameters.lengthoftags];
        }
    }
