/*
 * Connects a file-view user control on the form to a shared file-entries data source. Connect
 * subscribes to the control's folder-change event and gives the control the data source, so each
 * later folder change is stored in the data source's SelectedFolder.
 */
using Report.Code.ModelViewController.Controller.Interfaces;
using Report.Code.ModelViewController.Model;
using Report.Code.ModelViewController.View.Forms;

namespace Report.Code.ModelViewController.Controller
{
    class FileViewController : IController
    {

        FileEntriesDataSource m_fileDataSource;
        MeasReportGenForm m_form;

        public FileViewController(MeasReportGenForm form, FileEntriesDataSource fileDataSource)
        {
            this.m_form = form;
            this.m_fileDataSource = fileDataSource;

        }
        #region IController Members

        public void Connect()
        {
            m_form.fileViewUserControl.FolderChanged += new View.UserControls.DataSetUserControls.FolderChangedEventHandler(
                this.OnFolderChanged);

            m_form.fileViewUserControl.DataSource = m_fileDataSource;
        }

        #endregion

        #region event Handling

        private void OnFolderChanged(string newFolder)
        {
            // The control passes in the new folder path, and storing it in the shared data source
            // is this controller's only reaction.
            m_fileDataSource.SelectedFolder = newFolder;
        }

        #endregion
    }
}
