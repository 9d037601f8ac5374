namespace IxveZo.PhotoSideBySide
{
    public class LoadImageReturn
    {
        public System.Drawing.Bitmap img = null;//FreeImageNET output bitmap
        /// <summary>
        /// Starts as JPEG; LoadImageWithType overwrites it with the type detected from the file.
        /// </summary>
        public FreeImageAPI.FREE_IMAGE_FORMAT FileType = FreeImageAPI.FREE_IMAGE_FORMAT.FIF_JPEG;//FreeImageNET file type output
    }
}
