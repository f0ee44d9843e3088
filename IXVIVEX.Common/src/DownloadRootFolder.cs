namespace IXVIVEX.Common
{
    /// <summary>
    /// Specifies which folder File Download into.
    /// </summary>
    public enum DownloadRootFolder
    {
        /// <summary>
        /// The Root folder.
        /// </summary>
        NotSet,
        /// <summary>
        /// The Desktop folder.
        /// </summary>
        Desktop,
        /// <summary>
        /// The Desktop Directory.
        /// </summary>
        DesktopDirectory,
        /// <summary>
        /// The My Documents folder.
        /// </summary>
        MyDocuments,
        /// <summary>
        /// The My Music folder.
        /// </summary>
        MyMusic,
        /// <summary>
        /// The My Video folder.
        /// </summary>
        MyVideos,
        /// <summary>
        /// The My Picture folder.
        /// </summary>
        MyPictures,

        /// <summary>
        /// Members take implicit values from 0 in declaration order, so inserting one shifts all
        /// that follow. The names match Environment.SpecialFolder, but the values do not (Desktop
        /// is 1 here, 0 there), so map by name, not by cast.
        /// </summary>
        MyComputer,
        /// <summary>
        /// The CommonDesktopDirectory folder.
        /// </summary>
        CommonDesktopDirectory,
        /// <summary>
        /// The CommonDocuments folder.
        /// </summary>
        CommonDocuments,
        /// <summary>
        /// The CommonMusic folder.
        /// </summary>
        CommonMusic,
        /// <summary>
        /// The CommonVideos folder.
        /// </summary>
        CommonVideos,
        /// <summary>
        /// The CommonPictures folder.
        /// </summary>
        CommonPictures,
        /// <summary>
        /// The CommonApplicaitonData folder.
        /// </summary>
        CommonApplicationData,
        /// <summary>
        /// The ApplicationData.
        /// </summary>
        ApplicationData,
        /// <summary>
        /// The LocalApplicationData folder.
        /// </summary>
        LocalApplicationData,
        /// <summary>
        /// The Internet Cache folder.
        /// </summary>
        InternetCache
    }
}
