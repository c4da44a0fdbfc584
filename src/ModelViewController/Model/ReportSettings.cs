/*
 * Carries the report options chosen in the main window to the report events as one value. The
 * constructor copies its twelve arguments one by one into properties with private setters, so the
 * options can't change after the object is built.
 */
namespace Report.Code.ModelViewController.Model
{
    /// <summary>
    /// What the report shows, as chosen in the window.
    /// </summary>
    public class ReportSettings
    {
        public ReportSettings(bool showHeader, bool showMeasSetup, bool showMeasResults, bool showMarkers, string language,
            bool showRSFooter, bool showCompanyFooter, string footerPictureFilename,
            bool showFrontPagePicture, string frontPagePictureFilename, double frontPagePictureHeight, double frontPagePictureWidth)
        {
            ShowHeader = showHeader;
            ShowMeasSetup = showMeasSetup;
            ShowMeasResults = showMeasResults;
            ShowMarkers = showMarkers;
            // Holds the LanguageName of the entry selected in the language box, as
            // CreateReportSettings passes it.
            Language = language;
            ShowRSFooter = showRSFooter;
            ShowCompanyFooter = showCompanyFooter;
            // Raw text of the window's text boxes: nothing here checks that the file exists, and
            // the name is kept even when its Show flag is false.
            FooterPictureFilename = footerPictureFilename;
            ShowFrontPagePicture = showFrontPagePicture;
            FrontPagePictureFilename = frontPagePictureFilename;
            FrontPagePictureHeight = frontPagePictureHeight;
            FrontPagePictureWidth = frontPagePictureWidth;
        }

        public bool ShowHeader { get; private set; }
        public bool ShowMeasSetup { get; private set; }
        public bool ShowMeasResults { get; private set; }
        public bool ShowMarkers { get; private set; }
        public string Language { get; private set; }
        public bool ShowRSFooter { get; private set; }
        public bool ShowCompanyFooter { get; private set; }
        public string FooterPictureFilename { get; private set; }
        public bool ShowFrontPagePicture { get; private set; }
        public string FrontPagePictureFilename { get; private set; }
        public double FrontPagePictureHeight { get; private set; }
        public double FrontPagePictureWidth { get; private set; }
    }
}
