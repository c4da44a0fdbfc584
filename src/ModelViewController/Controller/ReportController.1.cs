using System;
using System.Windows.Forms;
using Report.Code.FioLayer;
using Report.Code.FioLayer.Interfaces;
using Report.Code.ModelViewController.Model;
using Report.Code.ModelViewController.View.Forms;

namespace Report.Code.ModelViewController.Controller
{
    /// <summary>
    /// Builds reports of the checked entries of the report tree.
    /// </summary>
    internal partial class ReportController
    {
        private MeasReportGenForm m_form;
        private TreeDirectory m_treeRoot;
        private WindowMessageController wmc;

        public ReportController(MeasReportGenForm form, TreeDirectory root)
        {
            m_form = form;
            m_treeRoot = root;
            wmc = new WindowMessageController();
        }

        public void Connect()
        {
            m_form.PreviewReport += PreviewReport;
            m_form.PrintReport += PrintReport;
            m_form.SaveReport += SaveReport;
            m_form.DesignReport += DesignReport;
        }

        /// <summary>
        /// Reads the general information of the dataset into generalXmlInfo.
        /// </summary>
        private bool GetDatasetXmlInfo(TreeFile file, short fileNr, GeneralXmlInfo generalXmlInfo, DatasetXmlInfo datasetXmlInfo)
        {
            try
            {
                IFioLib fioLib = new FioLib();
                fioLib.LoadDataSetFromFile(file.Tag, file.PassWord);

                generalXmlInfo.ModelNumber = fioLib.DatasetXmlGetModelNumber();
                generalXmlInfo.SerialNumber = fioLib.DatasetXmlGetSerialNumber();
                generalXmlInfo.SiteName = fioLib.DatasetXmlGetSiteName();
                generalXmlInfo.Comments = fioLib.DatasetXmlGetComments();
                generalXmlInfo.UserName = fioLib.DatasetXmlGetUserName();
                GetGpsInfo(fioLib, generalXmlInfo);

                fioLib.DatasetUnloadFile();
            }
            catch (Exception e)
            {
                MessageBox.Show("Dataset \"" + file.Tag + "\" failed to load! (" + e.Message + ")");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the GPS fields of the loaded dataset into generalXmlInfo.
        /// </summary>
        private static void GetGpsInfo(IFioLib fioLib, GeneralXmlInfo generalXmlInfo)
        {
            generalXmlInfo.GpsDataIsValid = fioLib.DatasetXmlGetGpsDataIsValid();
            generalXmlInfo.LatitudeDegrees = fioLib.DatasetXmlGetLatitudeDegrees();
            generalXmlInfo.LatitudeMinutes = fioLib.DatasetXmlGetLatitudeMinutes();
            generalXmlInfo.LatitudeSeconds = fioLib.DatasetXmlGetLatitudeSeconds();
            generalXmlInfo.LatitudeNegative = fioLib.DatasetXmlGetLatitudeNegative();
            generalXmlInfo.LongitudeDegrees = fioLib.DatasetXmlGetLongitudeDegrees();
            generalXmlInfo.LongitudeMinutes = fioLib.DatasetXmlGetLongitudeMinutes();
            generalXmlInfo.LongitudeSeconds = fioLib.DatasetXmlGetLongitudeSeconds();
            generalXmlInfo.LongitudeNegative = fioLib.DatasetXmlGetLongitudeNegative();
            generalXmlInfo.AltitudeInMeters = fioLib.DatasetXmlGetAltitudeInMeters();
        }
    }
}
