using System;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// A photo's record: its file, the path kept in its IPTC record and its comments.
    /// </summary>
    public class MoleImage
    {
        public string Comments = "";
        public string Diagnosis = "";
        public string Path = "";
        public string Filepath = "";
        public DateTime DateTaken;
    }
}
