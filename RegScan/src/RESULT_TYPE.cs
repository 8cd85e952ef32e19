/*
 * Declares RESULT_TYPE, an enumeration of twenty-seven named result categories numbered
 * consecutively from 1 to 27.
 */
namespace RegScan
{
    public enum RESULT_TYPE
    {
        /// <summary>
        /// Numbering starts at 1, so the enum's default value 0 matches no named member.
        /// </summary>
        ControlAppID = 1,
        ControlProcServer = 2,
        ControlTypeLib = 3,
        ControlInterfaceType = 4,
        ControlInterfaceProxy = 5,
        ControlTypeHelp = 6,
        ControlTypeWin32 = 7,
        ControlClassSubExt = 8,
        ControlClassSubOpen = 9,
        ControlClassSubEdit = 10,
        User = 11,
        FullClassName = 12,
        FullClsid = 13,
        FullIcon = 14,
        Font = 15,
        Help = 16,
        Shared = 17,
        Startup = 18,
        Uninstall = 19,
        Vdf = 20,
        HistoryExplorer = 21,
        HistoryStart = 22,
        HistoryLink = 23,
        HistoryMenu = 24,
        DeepMs = 25,
        DeepSft = 26,
        Mru = 27
    }
}
