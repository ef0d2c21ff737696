/*
 * Declares the Win32 SHELLEXECUTEINFO structure for platform invoke. Sequential layout keeps the
 * native field order, and CharSet.Auto with LPTStr marshals the strings in the platform's native
 * width.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ScintillaNET;

namespace EMPU
{
    public partial class frmMain : Form
    {
        #region "Declarations"

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            /// <summary>
            /// ShellExecuteEx requires cbSize to hold Marshal.SizeOf of this struct before the
            /// call.
            /// </summary>
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpVerb;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpParameters;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            /// <summary>
            /// ShellExecuteEx fills this with the started process's handle only when fMask includes
            /// SEE_MASK_NOCLOSEPROCESS.
            /// </summary>
            public IntPtr hProcess;
        }
        #endregion
    }
}
