/*
 * Declares managed signatures for user32 functions that find, focus, size, parent, show and flash
 * windows, read window text and class names, send or post messages, and inspect, build and display
 * menus, together with the structures those calls marshal. Apart from GetParentRect, which chains
 * GetWindowRect and ScreenToClient, and AddMenuItem, which calls InsertMenu, every member is a
 * direct call into the system library with no state of its own. The byte-buffer OEM and ANSI
 * conversion calls are the ones EncodingNavisionHelper uses to build its lookup tables.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// Summary description for User32.
    /// </summary>
    public static class User32
    {
        // For Windows Mobile, replace user32.dll with coredll.dll
        [DllImport("User32.DLL")]
        public static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("User32.DLL")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("User32.DLL")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("User32.DLL")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// CharSet.Unicode marshals both names as UTF-16 and binds to the wide entry point; pvParam
        /// is marshalled from whatever object is passed, according to its runtime type.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateWindowEx(
           int dwExStyle,
           string lpszClassName,
           string lpszWindowName,
           int style,
           int x, int y,
           int width, int height,
           IntPtr hwndParent,
           IntPtr hMenu,
           IntPtr hInst,
           [MarshalAs(UnmanagedType.AsAny)] object pvParam);

        [DllImport("User32.DLL")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// Either argument may be null to match any class or any title; IntPtr.Zero is returned
        /// when no top-level window matches.
        /// </summary>
        [DllImport("User32.DLL")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// hWnd1 is the parent to search and hWnd2 the child after which the search starts; passing
        /// each result back as hWnd2 walks every matching child in turn until IntPtr.Zero comes
        /// back.
        /// </summary>
        [DllImport("user32")]
        public static extern IntPtr FindWindowEx(IntPtr hWnd1, IntPtr hWnd2, string lpsz1, string lpsz2);

        [DllImport("user32")]
        public static extern IntPtr GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("User32.DLL")]
        public static extern bool GetClientRect(IntPtr hWnd, ref RECT rc);

        [DllImport("User32.DLL")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("User32.DLL")]
        public static extern IntPtr SetParent(IntPtr Child, IntPtr Parent);

        [DllImport("User32.DLL")]
        public static extern void SetWindowPos(IntPtr hWnd,
            IntPtr hwndInsertAfter, int X, int Y, int cx, int cy, uint flags);

        [DllImport("User32.DLL")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// count is the capacity of text in characters, so the StringBuilder must be created with
        /// at least that capacity.
        /// </summary>
        [DllImport("User32.DLL")]
        public static extern uint RealGetWindowClass(IntPtr hWnd, StringBuilder text, uint count);

        [DllImport("User32.DLL")]
        public static extern IntPtr GetNextWindow(IntPtr hWnd, uint wCmd);

        [DllImport("user32.dll")]
        public static extern IntPtr SetActiveWindow(IntPtr handle);

        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow();

        [DllImport("User32.DLL")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("User32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        // uCmd to "fake out"
        public const int WA_INACTIVE = 0;

        [DllImport("User32.DLL")]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        /// <summary>
        /// Four bytes in sequential order give the 32-bit COLORREF layout with red in the lowest
        /// byte, so ColorRef(255, 0, 0) is the value 0x000000FF.
        /// </summary>
        public struct ColorRef
        {
            public byte red;
            public byte green;
            public byte blue;
            // Unused added to include DWORD alignment
            private byte unused;

            public ColorRef(byte r, byte g, byte b)
            {
                red = r;
                green = g;
                blue = b;
                // A struct constructor must assign every field before returning, so the padding
                // byte is set to zero here.
                unused = 0;
            }
        }

        /// <summary>
        /// The call only affects a window that has the WS_EX_LAYERED extended style; SetLastError
        /// lets Marshal.GetLastWin32Error report why it returned false.
        /// </summary>
        [DllImport("User32.DLL", SetLastError = true)]
        public static extern bool SetLayeredWindowAttributes(
            IntPtr hWnd,
            ColorRef crKey,
            byte bAlpha,
            UInt32 dwFlags);

        [DllImport("User32.DLL")]
        public static extern bool UpdateWindow(IntPtr hWnd);

        /// <summary>
        /// nMaxCount counts the terminating null, so a buffer sized GetWindowTextLength(hWnd) + 1
        /// receives the full title: a title of 12 characters needs 13.
        /// </summary>
        [DllImport("User32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetWindowText(IntPtr hWnd, [Out] StringBuilder lpString, int nMaxCount);

        [DllImport("User32.DLL")]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        // for docking functions
        [DllImport("User32.DLL")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        /// <summary>
        /// This overload lets the target write text into lParam for messages that fill a
        /// caller-supplied buffer; the StringBuilder's capacity must cover what the message writes.
        /// </summary>
        [DllImport("User32.DLL")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, StringBuilder lParam);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("User32.dll")]
        public static extern IntPtr SendDlgItemMessage(IntPtr hWnd, int IDDlgItem, int uMsg, int nMaxCount, StringBuilder lpString);

        [DllImport("User32.dll")]
        public static extern IntPtr GetWindowRect(IntPtr hWnd, ref RECT rect);

        /// <summary>
        /// right and bottom lie just outside the rectangle, so width is right - left: left 10 and
        /// right 110 give 100 pixels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll")]
        public static extern bool GetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// length must be set to Marshal.SizeOf of this struct before GetWindowPlacement reads into
        /// it: three ints (12 bytes), two POINTAPI (16) and one RECT (16) make 44.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPLACEMENT
        {
            public int length;
            public int flags;
            public int showCmd;
            public POINTAPI ptMinPosition;
            public POINTAPI ptMaxPosition;
            public RECT rcNormalPosition;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetMenu(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        public static extern IntPtr GetSubMenu(IntPtr hMenu, int nPos);

        [DllImport("user32.dll")]
        public static extern bool AppendMenu(IntPtr hMenu, WinUser.MenuFlags uFlags, uint uIDNewItem, string lpNewItem);

        [DllImport("user32.dll")]
        public static extern IntPtr CreatePopupMenu();
        /// <summary>
        /// user32 has no AddMenuItem export, so the item goes in through InsertMenu by position.
        /// </summary>
        public static void AddMenuItem(
        uint hMenu,         // handle to menu to change
        string text,        // menu item text
        int id,             // should be unique for this call (not important)
        uint position)     // position in menu (counting from zero, or -1 for "end of menu")
        {
            InsertMenu(new IntPtr(hMenu), position, (uint)(WinUser.MenuFlags.MF_BYPOSITION | WinUser.MenuFlags.MF_STRING), (uint)id, text);
        }

        /// <summary>
        /// cbSize must hold this struct's size, and fMask selects which of the following members
        /// the call fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MENUINFO
        {
            public int cbSize;
            public int fMask;
            public int dwStyle;
            public int cyMax;
            public IntPtr hbrBack;
            public int dwContextHelpID;
            public IntPtr dwMenuData;
        }

        [DllImport("user32.dll")]
        public static extern bool GetMenuInfo(IntPtr hmenu, out MENUINFO lpcmi);

        /// <summary>
        /// The text is marshalled as an ANSI string; nMaxCount bounds the characters copied, and
        /// uFlag says whether uIDItem is a command ID or a zero-based position.
        /// </summary>
        [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern int GetMenuString(
        IntPtr hMenu,                             // menu handle
        uint uIDItem,                            // menu item identifier
        [Out] [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpString,
        int nMaxCount,                            // maximum number of characters to copy
        uint uFlag);                              // options

        /// <summary>
        /// The EntryPoint names fix the ANSI variants, which work on raw byte buffers: each byte of
        /// source is converted and written to dest, and passing the same array for both converts it
        /// in place, as EncodingNavisionHelper does.
        /// </summary>
        [DllImport("user32", EntryPoint = "OemToCharBuffA")]
        public static extern int OemToCharBuff(byte[] source, byte[] dest, int bytesize);

        [DllImport("user32", EntryPoint = "CharToOemBuffA")]
        public static extern int CharToOemBuff(byte[] source, byte[] dest, int bytesize);

        /// <summary>
        /// PostMessage queues the message and returns at once without waiting for it to be handled,
        /// unlike SendMessage; the Keys overload passes a Windows Forms key code directly as
        /// wParam.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, int lParam);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, Keys wParam, int lParam);

        /// <summary>
        /// Returns -1 when hMenu is not a valid menu handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetMenuItemCount(IntPtr hMenu);

        /// <summary>
        /// An item that opens a submenu yields uint.MaxValue rather than a command ID.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetMenuItemID(IntPtr hMenu, int nPos);

        [DllImport("user32.dll")]
        public static extern bool IsMenu(IntPtr hMenu);

        /// <summary>
        /// As with MENUINFO, cbSize must hold the struct size and fMask selects which members
        /// GetMenuItemInfo or InsertMenuItem read or write.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MENUITEMINFO
        {
            public uint cbSize;
            public uint fMask;
            public uint fType;
            public uint fState;
            public uint wID;
            public IntPtr hSubMenu;
            public IntPtr hbmpChecked;
            public IntPtr hbmpUnchecked;
            public IntPtr dwItemData;
            public string dwTypeData;
            public uint cch;
            public IntPtr hbmpItem;
        }

        [DllImport("user32.dll")]
        public static extern bool GetMenuItemInfo(IntPtr hMenu, uint uItem, bool fByPosition, ref MENUITEMINFO lpmii);

        [DllImport("user32", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InsertMenu(IntPtr hmenu, uint position, uint flags, uint item_id, [MarshalAs(UnmanagedType.LPTStr)] string item_text);

        [DllImport("user32.dll")]
        public static extern IntPtr CreateMenu();

        [DllImport("user32.dll")]
        public static extern bool InsertMenuItem(IntPtr hMenu, uint uItem, bool fByPosition, [In] ref MENUITEMINFO lpmii);
    
        [DllImport("user32.dll")]
        public static extern bool ScreenToClient(IntPtr hWnd, ref POINTAPI p);

        [DllImport("user32.dll")]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// The values are bit flags: FLASHW_ALL is CAPTION | TRAY (1 | 2 = 3), and FLASHW_TIMERNOFG
        /// (12) includes the TIMER bit 4.
        /// </summary>
        public enum FLASHDWFLAGS
        {
            FLASHW_STOP = 0, //Stop flashing. The system restores the window to its original state. 
            FLASHW_CAPTION = 1, //Flash the window caption. 
            FLASHW_TRAY = 2, //Flash the taskbar button. 
            FLASHW_ALL = 3, //Flash both the window caption and taskbar button.
            FLASHW_TIMER = 4, //Flash continuously, until the FLASHW_STOP flag is set. 
            FLASHW_TIMERNOFG = 12, //Flash continuously until the window comes to the foreground. 
        }

        /// <summary>
        /// cbSize must be Marshal.SizeOf(typeof(FLASHWINFO)), and dwFlags takes a FLASHDWFLAGS
        /// value cast to int, such as (int)FLASHDWFLAGS.FLASHW_ALL.
        /// </summary>
        public struct FLASHWINFO
        {
            public uint cbSize; // The size of the structure in bytes. 
            public IntPtr hwnd; //A Handle to the Window to be Flashed. The window can be either opened or minimized. 
            public int dwFlags; //The Flash Status. 
            public uint uCount; // number of times to flash the window 
            public int dwTimeout; // The rate at which the Window is to be flashed, in milliseconds. If Zero, the function uses the default cursor blink rate. 
        }

        /// <summary>
        /// nReserved must be zero and prcRect is ignored by the system, so IntPtr.Zero is passed
        /// for it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool TrackPopupMenu(IntPtr hMenu, uint uFlags, int x, int y, int nReserved, IntPtr hWnd, IntPtr prcRect);

        [DllImport("User32.dll")]
        public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT lpEventTrack);

        public struct TRACKMOUSEEVENT
        {
            public uint cbSize;
            public uint dwFlags;
            public IntPtr hwndTrack;
            public uint dwHoverTime;
        }

        /// <summary>
        /// Converts a child's screen rectangle into the parent's client coordinates: GetWindowRect
        /// fills r in screen terms, then each corner is converted separately because ScreenToClient
        /// handles one point at a time. For example, a child at screen (300,200)-(400,260) with the
        /// parent's client origin at screen (250,150) gives (50,50)-(150,110). Any value already in
        /// r is overwritten.
        /// </summary>
        public static void GetParentRect(IntPtr parent, IntPtr child, ref RECT r)
        {
            GetWindowRect(child, ref r);
            POINTAPI p;
            p.x = r.left;
            p.y = r.top;
            ScreenToClient(parent, ref p);
            r.left = p.x;
            r.top = p.y;

            p.x = r.right;
            p.y = r.bottom;
            ScreenToClient(parent, ref p);
            r.right = p.x;
            r.bottom = p.y;
        }

        /// <summary>
        /// Two 32-bit ints in sequence match the Win32 POINT layout used by ScreenToClient and
        /// WINDOWPLACEMENT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINTAPI
        {
            public int x;
            public int y;
        }
    }
}
