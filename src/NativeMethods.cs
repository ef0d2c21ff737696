/*
 * Declares user32 calls to register a named window message and post messages, along with the
 * broadcast handle and the WM_SHOWME message id.
 */
using System;
using System.Runtime.InteropServices; // For DllImport

namespace EMPU {
    internal class NativeMethods {
        public const int HWND_BROADCAST = 0xffff;
        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
    }
}
