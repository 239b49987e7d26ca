/*
 * Exposes the kernel32 Sleep, which blocks the calling thread for the given milliseconds.
 */
using System.Runtime.InteropServices;

namespace SxDiag
{
    class ThreadCtrl
    {
        #region Windows API
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void Sleep(int iMiliSeconds);
        #endregion
    }
}
