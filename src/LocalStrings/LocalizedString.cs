/*
 * Gives each named text key a fixed integer value, from 1000 up to 1103. The values are written
 * out rather than left to the compiler, so moving or sorting members does not renumber them.
 * Changing a number does change the meaning of any integer that is cast to or compared with these
 * members.
 */
namespace MPDebugClient.LocalStrings
{
    public enum LocalizedString
    {
        /// <summary>
        /// eTemp holds the lowest value, 1000. default(LocalizedString), or an uninitialised field
        /// of this type, is 0, which matches no member here. Code that switches on this enum
        /// therefore needs a default branch if such a value can reach it.
        /// </summary>
        eTemp = 1000,
        eMsgUnableInitDebugSocket = 1001,
        eMsgDebugClientError = 1002,
        eLabelFormTitleERR = 1003,
        eLabelFormTitleNC = 1004,
        eLabelFormTitleNCI = 1005,
        eLabelFormTitlePST = 1006,
        eLabelGroupCodes = 1007,
        eLabelPostBlocks = 1008,
        eLabelStrings = 1009,
        eLabelVariables = 1010,
        eMsgSearchTextNotFound = 1011,
        eMsgUnableConnectDorriRia = 1012,
        eMenuFile = 1013,
        eMenuFileQuitSession = 1014,
        eMenuFileExit = 1015,
        eMenuEdit = 1016,
        eMenuEditFind = 1017,
        eMenuEditFindAgain = 1018,
        eMenuDebug = 1019,
        eMenuDebugRun = 1020,
        eMenuDebugRunStep = 1021,
        eMenuDebugBreak = 1022,
        eMenuDebugStop = 1023,
        eMenuDebugStepInto = 1024,
        eMenuDebugStepOver = 1025,
        eMenuDebugStepThrough = 1026,
        eMenuDebugToggleBreakpoint = 1027,
        eMenuDebugAddWatch = 1028,
        eMenuConfiguration = 1029,
        eMenuView = 1030,
        eMenuViewWatch = 1031,
        eMenuViewStack = 1032,
        eMenuViewLists = 1033,
        eMenuWindow = 1034,
        eMenuWindowCascade = 1035,
        eMenuWindowHorz = 1036,
        eMenuWindowVert = 1037,
        eMenuHelp = 1038,
        eMenuHelpPDF = 1039,
        eMenuHelpAbout = 1040,
        eLabelAboutFormatAbout = 1041,
        eLabelAboutFormatVersion = 1042,
        eLabelAboutDescription1 = 1043,
        eLabelAboutDescription2 = 1044,

        eLabelSplashDescription1 = 1045,
        eLabelSplashDescription2 = 1046,

        eLabelConfigurationDescription1 = 1047,
        eBtnConfigurationSelectFont = 1048,
        eLabelConfiguration = 1049,

        eLabelFind = 1050,

        eBtnFindFind = 1051,

        eLabelNCHeaderCol0 = 1052,
        /// <summary>
        /// The numbering skips from 1052 to 1054 here, so no member is 1053. Col0 to Col4 cannot be
        /// computed as eLabelNCHeaderCol0 plus a column index. For example, Col0 + 1 gives 1053,
        /// not Col1.
        /// </summary>
        eLabelNCHeaderCol1 = 1054,
        eLabelNCHeaderCol2 = 1055,
        eLabelNCHeaderCol3 = 1056,
        eLabelNCHeaderCol4 = 1057,

        eLabelNCCurrentOutput = 1058,

        eLabelTabName = 1059,
        eLabelWatchView = 1060,

        eLabelWatchViewSetList = 1061,
        eLabelWatchViewSetListToolTip = 1062,
        eLabelWatchViewSaveWatches = 1063,
        eLabelWatchViewSaveWatchesToolTip = 1064,
        eLabelWatchViewDeleteWatches = 1065,
        eLabelWatchViewDeleteWatchesToolTip = 1066,

        eLabelStackView = 1067,

        eLabelGroupCodesTab = 1068,
        eLabelPostBlockTab = 1069,
        eLabelStringsTab = 1070,
        eLabelVariableTab = 1071,

        eLabelRunButtonToolTip = 1072,
        eLabelPauseButtonToolTip = 1073,
        eLabelStopButtonToolTip = 1074,
        eLabelStepIntoButtonToolTip = 1075,
        eLabelStepOverButtonToolTip = 1076,
        eLabelStepStatementButtonToolTip = 1077,
        eLabelRunStepButtonToolTip = 1078,
        eLabelToggleBreakpointButtonToolTip = 1079,
        eLabelAddWatchButtonToolTip = 1080,
        eLabelFindButtonToolTip = 1081,
        eLabelFindAgainButtonToolTip = 1082,
        eLabelWatchName = 1083,
        eLabelWatchForm = 1084,

        /// <summary>
        /// Col5 is 1087, not the 1058 that would follow Col4 (1057). The values 1085 and 1086
        /// belong to no member. Column headers must therefore be named one by one, not derived from
        /// an offset.
        /// </summary>
        eLabelNCHeaderCol5 = 1087,

        eMenuItemDebugRemoveAllBreakpoints = 1088,

        eLabelchkBoxNCLineBuilding = 1089,
        eLabelLists = 1090,

        eLabelBadWatch = 1091,
        eMenuDebugRunTurbo = 1092,

        eMenuViewPST = 1093,
        eMenuViewNC = 1094,
        eMenuViewNCI = 1095,
        eMenuViewERR = 1096,

        eLabelGroupBoxNC = 1097,

        eMenuItemRemoveWatch = 1098,

        eLabelWatchViewPathWatches = 1099,
        eLabelWatchViewPathWatchesToolTip = 1100,

        eLabelWatchViewPathFolder = 1101,
        eInformationHelpMissing = 1102,

        /// <summary>
        /// This is the highest value, 1103. A member added after it without an explicit value would
        /// get 1104. A new explicit value should be checked against the existing ones, since the
        /// compiler allows duplicate enum values.
        /// </summary>
        eCopyHighlightedText = 1103,
    }
}
