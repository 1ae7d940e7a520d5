using System;

namespace MusicLib
{
public class playlist
    {
    public string name;
    /// <summary>
    /// One byte per tag position, lengthoftags long: 0 excludes the tag, 1 requires it.
    /// </summary>
    public byte[] tags;        /// 255 означает, что данный тэг может быть любым
    public byte rate;        /// 0 означает "любой рейтинг"
    public playlist (String nam)
        {
        name = nam;
        tags = new byte[parameters.lengthoftags];
        rate = 0;
        }
    }
}
