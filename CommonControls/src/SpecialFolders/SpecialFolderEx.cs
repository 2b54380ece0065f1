/*
 * Named folder codes as fixed integers, written partly in hex (0x10 is 16, 0x25 is 37).
 */
namespace CommonControls.SpecialFolders
{
    public enum SpecialFolderEx
    {
        ApplicationData = 26,
        CommonApplicationData = 35,
        CommonDocuments = 46,
        CommonProgramFiles = 43,
        Cookies = 33,
        Desktop = 0,
        DesktopDirectory = 0x10,
        Favorites = 6,
        History = 34,
        InternetCache = 32,
        LocalApplicationData = 28,
        MyComputer = 17,
        /// <summary>
        /// Personal shares 5 with MyDocuments, so the two compare equal and ToString may print
        /// either name.
        /// </summary>
        MyDocuments = 5,
        MyMusic = 13,
        MyPictures = 39,
        Personal = 5,
        ProgramFiles = 38,
        Programs = 2,
        Recent = 8,
        SendTo = 9,
        StartMenu = 11,
        Startup = 7,
        System = 0x25,
        Templates = 0x15,
        Windows = 0x24
    }
}
