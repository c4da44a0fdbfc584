/*
 * Exchanges messages with another application's window through registered Windows messages. The
 * constructor creates a native window with a fixed caption so this process can receive messages.
 * The send method finds the peer window by its title and posts the text one character per message.
 * It then polls for a reply. WndProc and the send loop share the received and message fields, and
 * the send loop pumps the message queue so WndProc can fill them while it waits.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Report.Code.ModelViewController.Controller
{
    /// <summary>
    /// With this class messages can be sent to the OrionviewPostProcessReportTool
    /// </summary>
    class WindowMessageController: NativeWindow, IDisposable
    {
        /// <summary>
        /// RegisterWindowMessage returns the same number for the same string in every process, so
        /// both sides must register identical strings to agree on these ids.
        /// </summary>
        private String MSG_ORIONVIEW_TO_REPORTTOOL = "MSG_ORIONVIEW_TO_REPORTTOOL";
        private String MSG_REPORTTOOL_TO_ORIONVIEW = "MSG_REPORTTOOL_TO_ORIONVIEW";
        private String ORIONVIEW_WINDOWTITLE_SERVER = "IxlatixViewServer";
        private String REPORTTOOL_WINDOWTITLE_SERVER = "ReportToolServer";
        private bool disposed = false;
        /// <summary>
        /// Written by WndProc and read by the send loop. This works only because the loop calls
        /// Application.DoEvents, which dispatches messages to WndProc while the loop waits.
        /// </summary>
        private bool received = false;
        private int message;
        private IntPtr OrionviewToReportToolMsgId;
        private IntPtr ReportToolToOrionviewMsgId;

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
        public static extern IntPtr RegisterWindowMessage(String lpString);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern IntPtr PostMessage(IntPtr hwnd, IntPtr wMsg, int wParam, int lParam);


        /// <summary>
        /// Empfaengt Window-Message von extern
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Only the registered incoming id is handled. Its lParam is kept as the reply code,
            // and every other message gets default processing.
            if (m.Msg == (int)GetOrionviewToReportToolMsgId)
            {
                message = (int)m.LParam;
                received = true;
            }
            else
            {
                base.WndProc(ref m);
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public WindowMessageController()
        {
            CreateParams cp = new CreateParams();
            cp.Caption = REPORTTOOL_WINDOWTITLE_SERVER;
            // Creating the handle with only a caption makes a window carrying the server title.
            // The peer can then locate it by title, the same way this class locates the peer.
            this.CreateHandle(cp);
        }


        /// <summary>
        /// Externe WindowMessage senden
        /// </summary>
        /// <param name="msg">MessageString</param>
        /// <param name="msTimeOut">Timeout in Millisekunden</param>
        /// <returns>bool, ob OK vom Server</returns>
        public bool SendWindowMessageToOrionView(String msg, int msTimeOut)
        {
            
            bool ret = false;
            received = false;
            IntPtr hp;
            IntPtr m;
            int maxTimeOut = 20;
            //Externes Fenster finden
            hp = FindWindow(null, ORIONVIEW_WINDOWTITLE_SERVER);
            //WindowMessage
            m = GetReportToolToOrionviewMsgId;
            // If no window has the peer title, nothing is posted, but the wait below still runs.
            // The method then returns false after roughly the full timeout unless a reply arrives
            // anyway.
            if (!IntPtr.Zero.Equals(hp))
            {
                for (int i = 0; i < msg.Length; i++)
                {
                    // Each UTF-16 char is widened to int and posted as lParam, so "AB" posts 65
                    // and then 66.
                    PostMessage(hp, m, 0, msg[i]);
                }
                //Ende der Nachricht wird extra geschickt
                PostMessage(hp, m, 0, 0);
            }

            Application.DoEvents();
            // The timeout is split into 20 slices: a timeout of 1000 sleeps 50 ms per slice.
            // Integer division means any value below 20 sleeps 0 ms. Setting i to maxTimeOut ends
            // the loop once a reply has arrived.
            for (int i = 0; i < maxTimeOut; i++)
            {
                if (received == true)
                {
                    i = maxTimeOut;
                }
                else
                {
                    System.Threading.Thread.Sleep(msTimeOut / maxTimeOut);
                    Application.DoEvents();
                }
            }
            // Success requires both a reply and a reply code of 0. Any other lParam counts as
            // failure.
            if (received && message == 0)
            {
                ret = true;
            }
            return ret;
        }


        public IntPtr GetOrionviewToReportToolMsgId
        {
            get
            {
                // The id is registered lazily on first access. A zero result leaves the field at
                // zero, so registration is attempted again on the next access.
                if (IntPtr.Zero.Equals(OrionviewToReportToolMsgId))
                {
                    OrionviewToReportToolMsgId = RegisterWindowMessage(MSG_ORIONVIEW_TO_REPORTTOOL);
                }
                return OrionviewToReportToolMsgId;
            }
        }


        public IntPtr GetReportToolToOrionviewMsgId
        {
            get
            {
                if (IntPtr.Zero.Equals(ReportToolToOrionviewMsgId))
                {
                    ReportToolToOrionviewMsgId = RegisterWindowMessage(MSG_REPORTTOOL_TO_ORIONVIEW);
                }
                return ReportToolToOrionviewMsgId;
            }
        }


        /// <summary>
        /// Ressourcen freigeben, Verbindungen etc.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        // Dispose control
        private void Dispose(bool disposing)
        {
            // The handle is released at most once. The disposing argument is not consulted, so the
            // finalizer path releases it as well.
            if (!disposed)
            {
                if (!this.Handle.Equals(IntPtr.Zero))
                    ReleaseHandle();
            }
            disposed = true;
        }


        ~WindowMessageController()
        {
            Dispose(false);
        }
    }
}
