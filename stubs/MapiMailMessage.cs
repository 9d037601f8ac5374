using System.Collections.Generic;
namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class MapiMailMessage
    {
        public List<string> Recipients = new List<string>();
        public List<string> Files = new List<string>();
        public MapiMailMessage(string subject, string body) { }
        public void ShowDialog() { }
    }
}
