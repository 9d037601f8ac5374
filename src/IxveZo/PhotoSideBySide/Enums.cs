/*
 * Defines the states of the zoom and crop tools and two kinds of licence message.
 */
namespace IxveZo.PhotoSideBySide
{
    public enum ZOOM_MODE
    {
        NoActiveMode = 0,
        ZoomActive = 1,
        ZoomInProgress = 2
    }

    public enum CROP_MODE
    {
        NoActiveMode = 0,
        CropLeftTopWaiting = 1,
        CropInProgress = 2,
        CropRightBottomDone = 3
    }

    /// <summary>
    /// Neither member has an explicit value, so License_Expired is 0 and License_N_Days_Remaining
    /// is 1.
    /// </summary>
    public enum DisplayMessageType1
    {
        License_Expired,
        License_N_Days_Remaining
    }
}
