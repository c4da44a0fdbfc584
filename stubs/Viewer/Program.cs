// Stand-in for the dataset viewer ("IxlatixViewServer") that the report tool
// drives through window messages (see WindowMessageController): a hidden
// window that receives a command one character per message, answers done (0)
// or failed (1), renders a dataset's screenshot to a BMP file and hands the
// dataset's info text over the clipboard. Datasets here are plain XML:
// <Dataset><ModelNumber/><Password/><ScreenShot>base64</ScreenShot><Info/></Dataset>
// Under Mono, user32.dll is the X11 stand-in libuser32.so (stubs/native/user32.c).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Viewer
{
    class ViewServer : NativeWindow
    {
        [DllImport("user32.dll")]
        static extern IntPtr RegisterWindowMessage(string lpString);

        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        static extern IntPtr PostMessage(IntPtr hwnd, IntPtr wMsg, int wParam, int lParam);

        readonly int toViewer = (int)RegisterWindowMessage("MSG_REPORTTOOL_TO_ORIONVIEW");
        readonly IntPtr toReportTool = RegisterWindowMessage("MSG_ORIONVIEW_TO_REPORTTOOL");
        readonly StringBuilder command = new StringBuilder();
        string password = "";
        string info;

        public ViewServer()
        {
            CreateHandle(new CreateParams { Caption = "IxlatixViewServer" });
            // Mono's per-thread event queue starts small and, when it grows while
            // wrapped, reorders the queued events (XEventQueue.XQueue.Grow), which
            // scrambles a command's characters. Grow it once now with a burst of
            // ignored messages, so real commands never make it grow again.
            IntPtr warmUp = RegisterWindowMessage("IxlatixViewServer_WarmUp");
            for (int i = 0; i < 2048; i++)
                PostMessage(Handle, warmUp, 0, 0);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg != toViewer)
            {
                base.WndProc(ref m);
                return;
            }
            int c = (int)m.LParam;
            if (c != 0)
            {
                command.Append((char)c);
                return;
            }
            string cmd = command.ToString();
            command.Clear();
            int result;
            try { result = Run(cmd.Split('\t')) ? 0 : 1; }
            catch (Exception e) { Console.Error.WriteLine("Viewer: " + e.Message); result = 1; }
            // Mono sends a new window's title to the X server only once it pumps
            // messages; give a report tool that just started a moment to do so.
            IntPtr reportTool = FindWindow(null, "ReportToolServer");
            for (int i = 0; i < 25 && reportTool == IntPtr.Zero; i++)
            {
                System.Threading.Thread.Sleep(20);
                reportTool = FindWindow(null, "ReportToolServer");
            }
            if (reportTool != IntPtr.Zero)
                PostMessage(reportTool, toReportTool, 0, result);
        }

        bool Run(string[] a)
        {
            switch (a[0])
            {
                case "Connect":
                    return a.Length == 1;
                case "Password":
                    password = a.Length > 1 ? a[1] : "";
                    return true;
                case "DsToBmp":
                    return a.Length == 3 && DatasetToBitmap(LocalPath(a[1]), LocalPath(a[2]));
                case "DsInfo":
                    if (string.IsNullOrEmpty(info)) return false;
                    Clipboard.SetText(info);
                    return true;
                default:
                    return false;
            }
        }

        static string LocalPath(string p)
        {
            return p.Replace('\\', '/');
        }

        bool DatasetToBitmap(string dataset, string bitmap)
        {
            info = null;
            var doc = new XmlDocument();
            doc.Load(dataset);
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "Dataset") return false;
            string pw = Text(root, "Password");
            if (pw.Length > 0 && pw != password) return false;
            string shot = Text(root, "ScreenShot").Trim();
            if (shot.Length == 0) return false;
            using (var ms = new MemoryStream(Convert.FromBase64String(shot)))
            using (Image img = Image.FromStream(ms))
                img.Save(bitmap, ImageFormat.Bmp);
            info = Text(root, "Info");
            return true;
        }

        static string Text(XmlElement root, string name)
        {
            XmlNode n = root.SelectSingleNode(name);
            return n == null ? "" : n.InnerText;
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            var server = new ViewServer();
            Application.Run();
            GC.KeepAlive(server);
        }
    }
}
