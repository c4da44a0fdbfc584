/*
 * Starts the report generator by building the file I/O library, the main form, a shared file data
 * source and a checked root directory, then connecting the file-view, tree and report controllers
 * to the form before running its message loop. An optional first command-line argument becomes the
 * form's initial directory. An exception that reaches Main is shown in a fatal error box instead
 * of escaping.
 */
using System;
using System.Windows.Forms;
using Report.Code.FioLayer;
using Report.Code.FioLayer.Interfaces;
using Report.Code.ModelViewController.Controller;
using Report.Code.ModelViewController.Controller.Interfaces;
using Report.Code.ModelViewController.Model;
using Report.Code.ModelViewController.View.Forms;
using Report.Code.Util;

namespace Report
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                IFioLib fioLib = new FioLib();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                MeasReportGenForm form = new MeasReportGenForm();

                FileEntriesDataSource fileDataSource = new FileEntriesDataSource();

                // The tree controller and the report controller both get this root, so they work
                // on the same tree.
                TreeDirectory root = new TreeDirectory("Report", "Report", TreeContent.CheckStatus.Checked, true);

                TreeController treeController = new TreeController(form, fileDataSource, root, fioLib);
                form.Connect();

                IController fileViewController = new FileViewController(form, fileDataSource);
                fileViewController.Connect();

                treeController.Connect();

                ReportController reportController = new ReportController(form, root);
                reportController.Connect();

                if (args.Length > 0)
                {
                    // Only the first argument is read, and any further arguments are ignored.
                    form.InitialDirectory = args[0];
                }

                Application.Run(form);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unknown Error occurred:" + ExceptionInformation.GetBaseExceptionInformation(ex), "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
