/*
 * Constants of the Win32 menu calls. MenuFlags holds the MF_ flags that AppendMenu takes in
 * uFlags; several are zero, the default of their group, and flags of different groups are
 * combined with '|'.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    public static class WinUser
    {
        [Flags]
        public enum MenuFlags : uint
        {
            MF_INSERT = 0x00000000,
            MF_CHANGE = 0x00000080,
            MF_APPEND = 0x00000100,
            MF_DELETE = 0x00000200,
            MF_REMOVE = 0x00001000,
            MF_BYCOMMAND = 0x00000000,
            MF_BYPOSITION = 0x00000400,
            MF_SEPARATOR = 0x00000800,
            MF_ENABLED = 0x00000000,
            MF_GRAYED = 0x00000001,
            MF_DISABLED = 0x00000002,
            MF_UNCHECKED = 0x00000000,
            MF_CHECKED = 0x00000008,
            MF_USECHECKBITMAPS = 0x00000200,
            MF_STRING = 0x00000000,
            MF_BITMAP = 0x00000004,
            MF_OWNERDRAW = 0x00000100,
            MF_POPUP = 0x00000010,
            MF_MENUBARBREAK = 0x00000020,
            MF_MENUBREAK = 0x00000040,
            MF_UNHILITE = 0x00000000,
            MF_HILITE = 0x00000080,
            MF_DEFAULT = 0x00001000,
            MF_SYSMENU = 0x00002000,
            MF_HELP = 0x00004000,
            MF_RIGHTJUSTIFY = 0x00004000,
            MF_MOUSESELECT = 0x00008000
        }
    }
}
