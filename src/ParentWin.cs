/*
 * Tracks a parent process by its process ID and main window handle. It can disable, enable or hide
 * that window through user32, or kill the process. The handle starts at -1, meaning unknown, and
 * each window method returns without acting while it is -1. Callers set ProcessID first, then
 * either call GetHWndFromPID or assign HWnd, before using the window methods. Lookup and
 * termination consider only processes named SxDiagStt whose ID equals the stored one.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SxDiag
{
    class ParentWin
    {
        /// <summary>
        /// Window handle held as an int; -1 is the unknown marker checked by Disable, Enable and
        /// Hide.
        /// </summary>
        private int m_ihWnd;        // 親ウィンドウハンドル
        /// <summary>
        /// Zero until set through ProcessID; GetHWndFromPID and TerminateProcess match running
        /// processes against it.
        /// </summary>
        private int m_iPid;         // 親プロセスのプロセスID

        #region Windows API
        //------------------------------
        // 親ウィンドウの活性化・非活性化
        //------------------------------
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern Int32 EnableWindow(
            Int32 ihWnd,
            Int32 iEnabled
            );

        //------------------------------
        // 親ウィンドウの表示・非表示
        //------------------------------
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern Int32 ShowWindow(
            Int32 ihWnd,
            Int32 iCmdShow
            );
        #endregion

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        internal ParentWin()
        {
            // ウィンドウハンドルは無効値で初期化する
            m_ihWnd = -1;
        }


        //===================================================================================
        // プロパティ
        //===================================================================================
        internal int HWnd
        {
            get
            {
                return m_ihWnd;
            }
            set
            {
                // Assigning -1 here turns the window methods back into no-ops.
                m_ihWnd = value;
            }
        }
        internal int ProcessID
        {
            get
            {
                return m_iPid;
            }
            set
            {
                m_iPid = value;
            }
        }

        //===================================================================================
        // 親プロセスのウィンドウハンドル値を取得する
        //===================================================================================
        internal void GetHWndFromPID()
        {
            // Filters by name first and then by ID, so a process with the right ID but another
            // name is ignored.
            Process[] procs = Process.GetProcessesByName("SxDiagStt");

            // If no process matches, the handle keeps its previous value. If the match has no main
            // window, MainWindowHandle is zero and the handle becomes 0, which is not the -1
            // marker, so the window methods will still call the API.
            foreach (Process p in procs)
            {
                // プロセスIDを一致した場合
                if (p.Id == m_iPid)
                {
                    // メインウィンドウのハンドルを取得
                    m_ihWnd = p.MainWindowHandle.ToInt32();
                }
            }
        }

        //===================================================================================
        // 親プロセスを終了する
        //===================================================================================
        internal void TerminateProcess()
        {
            Process[] procs = Process.GetProcessesByName("SxDiagStt");

            foreach (Process p in procs)
            {
                // プロセスIDを一致したら終了
                if (p.Id == m_iPid)
                {
                    // Running processes have distinct IDs, so at most one process in the list is
                    // killed.
                    p.Kill();
                }
            }
        }

        //===================================================================================
        // 親ウィンドウを非活性化
        //===================================================================================
        internal void Disable(
        )
        {
            if (m_ihWnd == -1)
            {
                return;
            }

            // Passing 0 to EnableWindow disables mouse and keyboard input to the window.
            EnableWindow(m_ihWnd, 0);
        }


        //===================================================================================
        // 親ウィンドウを活性化
        //===================================================================================
        internal void Enable(
        )
        {
            if (m_ihWnd == -1)
            {
                return;
            }

            EnableWindow(m_ihWnd, 0x01);     // 0x01=有効
        }

        //===================================================================================
        // 親ウィンドウを非表示
        //===================================================================================
        internal void Hide(
        )
        {
            if (m_ihWnd == -1)
            {
                return;
            }

            // Command 0 is SW_HIDE, which hides the window without closing it; Enable does not
            // show it again.
            ShowWindow(m_ihWnd, 0);          // 0=非表示
        }

        //===================================================================================
        // 親ウィンドウを閉じる
        //===================================================================================
        internal void Close()
        {
        }
    }
}
