/*
 * Builds an ADO.NET DataSet and hands it to the List & Label component on m_form to design,
 * preview, print or export a report. SaveReport, PreviewReport, PrintReport and DesignReport all
 * follow the same path. Each first calls CreateDatasetInfoFiles, which collects per-file infos
 * starting from m_treeRoot, computes pass/fail levels, builds the empty table layout with
 * CreateDataStructure and then fills it. Only when that succeeds and at least one file was counted
 * does the caller pass the data set to ReportToFile, ReportToPreviewOrPrinter or ReportToDesigner.
 * Those three share the one m_form.listLabel instance, so each sets the licensing option, the
 * DataSource and the export options again before running. Printing and exporting need the project
 * file DataResults.lst in the application's startup folder.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using combit.ListLabel15;
using Report.Code.ModelViewController.Model;

namespace Report.Code.ModelViewController.Controller
{
    internal partial class ReportController
    {
        /// <summary>
        /// Create structure of dataSet
        /// </summary>
        /// <returns>Dataset</returns>
        private DataSet CreateDataStructure()
        {
            // Builds the schema only and adds no rows. Table and column names are the contract
            // between this layout and the code that fills it: CreateDatasetInfoFiles looks up
            // "FrontPage" and "FooterLogo" by name and writes columns such as "Enabled" by name. A
            // DataRow indexer given a column name that does not exist throws ArgumentException, so
            // a rename here must be made everywhere the name is used.
            DataSet dataSet = new DataSet("Root");
            // One variable is reused for all four tables. Once dataSet.Tables.Add has taken a
            // table, assigning a new DataTable to this variable leaves the added table in the set.
            DataTable dataTable;

            // Dataset
            dataTable = new DataTable("Dataset");
            // Most columns in this table are strings, even dates, times, GPS values and
            // frequencies, so values must be stored already formatted for display. Only counts and
            // flags use int.
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("Date", typeof(string));
            dataTable.Columns.Add("Time", typeof(string));
            dataTable.Columns.Add("Site", typeof(string));
            dataTable.Columns.Add("ModelNumber", typeof(string));
            dataTable.Columns.Add("SerialNumber", typeof(string));
            dataTable.Columns.Add("User", typeof(string));
            dataTable.Columns.Add("GpsLatitude", typeof(string));
            dataTable.Columns.Add("GpsLongitude", typeof(string));
            dataTable.Columns.Add("GpsAltitude", typeof(string));
            dataTable.Columns.Add("PassFail", typeof(string));
            dataTable.Columns.Add("PassFailLevel", typeof(int));
            dataTable.Columns.Add("DatasetNr", typeof(int));
            dataTable.Columns.Add("BitmapFileName", typeof(string));
            dataTable.Columns.Add("ReportWidthInInch", typeof(int));
            dataTable.Columns.Add("ShowMeasSetup", typeof(int));
            dataTable.Columns.Add("HasMeasResults", typeof(int));
            dataTable.Columns.Add("ShowMeasResults", typeof(int));
            dataTable.Columns.Add("ShowMarkers", typeof(int));

            // Measurement setup information
            dataTable.Columns.Add("InstrumentMode", typeof(string));
            dataTable.Columns.Add("CalibrationState", typeof(string));
            dataTable.Columns.Add("RfAttenuation", typeof(string));
            dataTable.Columns.Add("RfAttenuationMode", typeof(string));
            dataTable.Columns.Add("PreAmp", typeof(string));
            dataTable.Columns.Add("TgPower", typeof(string));
            dataTable.Columns.Add("SweepTime", typeof(string));
            dataTable.Columns.Add("MeasureTime", typeof(string));
            dataTable.Columns.Add("Vbw", typeof(string));
            dataTable.Columns.Add("Rbw", typeof(string));
            dataTable.Columns.Add("Cisprbw", typeof(string));
            dataTable.Columns.Add("Points", typeof(int));
            dataTable.Columns.Add("Suppression", typeof(string));
            dataTable.Columns.Add("RfInput", typeof(string));
            dataTable.Columns.Add("CenterFreq", typeof(string));
            dataTable.Columns.Add("Span", typeof(string));
            dataTable.Columns.Add("StartFreq", typeof(string));
            dataTable.Columns.Add("StopFreq", typeof(string));
            dataTable.Columns.Add("ScanStep", typeof(string));
            dataTable.Columns.Add("FixedFreq", typeof(string));
            dataTable.Columns.Add("FixedFreqPower", typeof(string));
            dataTable.Columns.Add("NrOfTraces", typeof(int));
            dataTable.Columns.Add("SelectedTrace", typeof(int));
            // Adds the per-trace setup block twice, with suffixes 1 and 2. For example, NrTrace =
            // 0 gives MeasMode1 through TraceStyle1, and NrTrace = 1 gives MeasMode2 through
            // TraceStyle2, so 18 columns in all. Anything that writes a third trace needs this
            // bound raised.
            for (short NrTrace = 0; NrTrace < 2; NrTrace++)
            {
                dataTable.Columns.Add("MeasMode" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("RefLevel" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("RefOffset" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("YvalueRange" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("MeasFormat" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("TraceMode" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("TraceDetector" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("CableLoss" + (NrTrace + 1).ToString(), typeof(string));
                dataTable.Columns.Add("TraceStyle" + (NrTrace + 1).ToString(), typeof(string));
            }

            // Measurement results
            for (short TraceNr = 0; TraceNr < 4; TraceNr++)
                for (short MarkerNr = 0; MarkerNr < 6; MarkerNr++)
                {
                    // The nested loops run 4 traces by 6 markers and add three columns per pair,
                    // 72 in all. The trace number goes after "Trace" and the marker number at the
                    // end, so TraceNr = 1 and MarkerNr = 5 give Trace2MarkerLabel6,
                    // Trace2MarkerXValue6 and Trace2MarkerYValue6.
                    dataTable.Columns.Add("Trace" + (TraceNr + 1).ToString() + "MarkerLabel" + (MarkerNr + 1).ToString(), typeof(string));
                    dataTable.Columns.Add("Trace" + (TraceNr + 1).ToString() + "MarkerXValue" + (MarkerNr + 1).ToString(), typeof(string));
                    dataTable.Columns.Add("Trace" + (TraceNr + 1).ToString() + "MarkerYValue" + (MarkerNr + 1).ToString(), typeof(string));
                }

            // BiasT
            dataTable.Columns.Add("BiasTMode", typeof(string));
            dataTable.Columns.Add("BiasTVoltage", typeof(string));
            dataTable.Columns.Add("BiasTCurrent", typeof(string));

            // Marker search range
            dataTable.Columns.Add("MarkerSearchRangeEnabled", typeof(int));
            // Only one enabled flag (int) covers both search ranges, and their bounds are stored
            // as preformatted strings.
            dataTable.Columns.Add("MarkerSearchRange1Start", typeof(string));
            dataTable.Columns.Add("MarkerSearchRange1Stop", typeof(string));
            dataTable.Columns.Add("MarkerSearchRange2Start", typeof(string));
            dataTable.Columns.Add("MarkerSearchRange2Stop", typeof(string));
            dataTable.Columns.Add("XValueRange", typeof(string));

            // Cable Model
            dataTable.Columns.Add("CableModelName", typeof(string));

            // Limit line: Upper
            dataTable.Columns.Add("LimitLineUpperEnabled", typeof(int));
            // The eight limit-line blocks below share a five-column shape, but the naming is
            // irregular. The first Upper and Lower blocks have no digit, the later ones put it
            // after Upper/Lower (LimitLineUpper2Name), and the threshold columns put it after
            // "Line" (UpperThresholdLine2Value). Build these names with care if you generate them
            // in a loop.
            dataTable.Columns.Add("LimitLineUpperName", typeof(string));
            dataTable.Columns.Add("LimitLineUpperResult", typeof(string));
            dataTable.Columns.Add("UpperThresholdLineEnabled", typeof(int));
            dataTable.Columns.Add("UpperThresholdLineValue", typeof(string));

            // Limit line: Lower
            dataTable.Columns.Add("LimitLineLowerEnabled", typeof(int));
            dataTable.Columns.Add("LimitLineLowerName", typeof(string));
            dataTable.Columns.Add("LimitLineLowerResult", typeof(string));
            dataTable.Columns.Add("LowerThresholdLineEnabled", typeof(int));
            dataTable.Columns.Add("LowerThresholdLineValue", typeof(string));

            // Limit line: Upper2
            dataTable.Columns.Add("LimitLineUpper2Enabled", typeof(int));
            dataTable.Columns.Add("LimitLineUpper2Name", typeof(string));
            dataTable.Columns.Add("LimitLineUpper2Result", typeof(string));
            dataTable.Columns.Add("UpperThresholdLine2Enabled", typeof(int));
            dataTable.Columns.Add("UpperThresholdLine2Value", typeof(string));

            // Limit line: Lower2
            dataTable.Columns.Add("LimitLineLower2Enabled", typeof(int));
            dataTable.Columns.Add("LimitLineLower2Name", typeof(string));
            dataTable.Columns.Add("LimitLineLower2Result", typeof(string));
            dataTable.Columns.Add("LowerThresholdLine2Enabled", typeof(int));
            dataTable.Columns.Add("LowerThresholdLine2Value", typeof(string));

            // Limit line: Upper3
            dataTable.Columns.Add("LimitLineUpper3Enabled", typeof(int));
            dataTable.Columns.Add("LimitLineUpper3Name", typeof(string));
            dataTable.Columns.Add("LimitLineUpper3Result", typeof(string));
            dataTable.Columns.Add("UpperThresholdLine3Enabled", typeof(int));
            dataTable.Columns.Add("UpperThresholdLine3Value", typeof(string));

            // Limit line: Lower3
            dataTable.Columns.Add("LimitLineLower3Enabled", typeof(int));
            dataTable.Columns.Add("LimitLineLower3Name", typeof(string));
            dataTable.Columns.Add("LimitLineLower3Result", typeof(string));
            dataTable.Columns.Add("LowerThresholdLine3Enabled", typeof(int));
            dataTable.Columns.Add("LowerThresholdLine3Value", typeof(string));

            // Limit line: Upper4
            dataTable.Columns.Add("LimitLineUpper4Enabled", typeof(int));
            dataTable.Columns.Add("LimitLineUpper4Name", typeof(string));
            dataTable.Columns.Add("LimitLineUpper4Result", typeof(string));
            dataTable.Columns.Add("UpperThresholdLine4Enabled", typeof(int));
            dataTable.Columns.Add("UpperThresholdLine4Value", typeof(string));

            // Limit line: Lower4
            dataTable.Columns.Add("LimitLineLower4Enabled", typeof(int));
            dataTable.Columns.Add("LimitLineLower4Name", typeof(string));
            dataTable.Columns.Add("LimitLineLower4Result", typeof(string));
            dataTable.Columns.Add("LowerThresholdLine4Enabled", typeof(int));
            dataTable.Columns.Add("LowerThresholdLine4Value", typeof(string));

            // Display line
            dataTable.Columns.Add("DisplayLineEnabled", typeof(int));
            // The first display line has no suffix and the second uses "2", the same pattern as
            // the limit lines.
            dataTable.Columns.Add("DisplayLineValue", typeof(string));
            dataTable.Columns.Add("DisplayLine2Enabled", typeof(int));
            dataTable.Columns.Add("DisplayLine2Value", typeof(string));

            // ChannelPower
            dataTable.Columns.Add("ChannelPowerLabel", typeof(string));
            dataTable.Columns.Add("ChannelPower", typeof(string));

            // MarkerChannelPower
            dataTable.Columns.Add("OccupiedBw", typeof(string));

            // B3G_CDA
            dataTable.Columns.Add("TdmaPower", typeof(string));

            // HarmonicDistortion
            dataTable.Columns.Add("HarmonicDistortionPower", typeof(string));
            dataTable.Columns.Add("HarmonicDistortionPercentage", typeof(string));

            // AmModulationDepth
            dataTable.Columns.Add("AmModulationDepth", typeof(string));

            // AclrChannelPowers
            for (short CnpNr = 0; CnpNr < 12; CnpNr++)
            {
                // Concatenating a string with the int expression (CnpNr + 1) gives the same names
                // as the ToString calls used above. CnpNr = 11 gives AclrLabel12 and AclrPower12,
                // so 24 label/power columns plus the three total columns that follow.
                dataTable.Columns.Add("AclrLabel" + (CnpNr + 1), typeof(string));
                dataTable.Columns.Add("AclrPower" + (CnpNr + 1), typeof(string));
            }
            dataTable.Columns.Add("AclrTotalLabel", typeof(string));
            dataTable.Columns.Add("AclrTotalPower", typeof(string));
            dataTable.Columns.Add("AclrTotalPassFailResult", typeof(string));

            // AdjacentChannelMargin
            for (short AcmNr = 0; AcmNr < 12; AcmNr++)
            {
                // Twelve adjacent-channel rows of three columns each, AdjLabel1..AdjLabel12 with
                // matching AdjLower and AdjUpper, 36 columns.
                dataTable.Columns.Add("AdjLabel" + (AcmNr + 1), typeof(string));
                dataTable.Columns.Add("AdjLower" + (AcmNr + 1), typeof(string));
                dataTable.Columns.Add("AdjUpper" + (AcmNr + 1), typeof(string));
            }

            // DigitalModulationSem
            dataTable.Columns.Add("CarrierToNoise", typeof(string));
            dataTable.Columns.Add("CarrierToInterference", typeof(string));
            dataTable.Columns.Add("SemTxPower", typeof(string));
            dataTable.Columns.Add("SemTxBw", typeof(string));
            dataTable.Columns.Add("SemTotalPassFailResult", typeof(string));
            // Twenty emission-mask ranges of eight columns each, 160 columns from SemRangeLow1 to
            // SemLimitResult20. This is by far the widest block, so a range index beyond 20 has no
            // column to land in.
            for (short SemNr = 0; SemNr < 20; SemNr++)
            {
                dataTable.Columns.Add("SemRangeLow" + (SemNr + 1), typeof(string));
                dataTable.Columns.Add("SemRangeUp" + (SemNr + 1), typeof(string));
                dataTable.Columns.Add("SemRbw" + (SemNr + 1), typeof(string));
                dataTable.Columns.Add("SemFrequency" + (SemNr + 1), typeof(string));
                dataTable.Columns.Add("SemPowerAbs" + (SemNr + 1), typeof(string));
                dataTable.Columns.Add("SemPowerRel" + (SemNr + 1), typeof(string));
                dataTable.Columns.Add("SemLimit" + (SemNr + 1), typeof(string));
                dataTable.Columns.Add("SemLimitResult" + (SemNr + 1), typeof(string));
            }

            // SpuriousEmissions
            for (short SpurEmNr = 0; SpurEmNr < 4; SpurEmNr++)
            {
                // Four spurious-emission ranges of five columns each, SpurEmRangeLow1 to
                // SpurEmPower4, 20 columns.
                dataTable.Columns.Add("SpurEmRangeLow" + (SpurEmNr + 1), typeof(string));
                dataTable.Columns.Add("SpurEmRangeUp" + (SpurEmNr + 1), typeof(string));
                dataTable.Columns.Add("SpurEmRbw" + (SpurEmNr + 1), typeof(string));
                dataTable.Columns.Add("SpurEmFrequency" + (SpurEmNr + 1), typeof(string));
                dataTable.Columns.Add("SpurEmPower" + (SpurEmNr + 1), typeof(string));
            }

            // TRIG and SWEEP
            dataTable.Columns.Add("TrigMode", typeof(string));
            dataTable.Columns.Add("Sweep", typeof(string));

            // DIGITAL MODULATION INFO
            dataTable.Columns.Add("DigmodAntenna", typeof(string));
            dataTable.Columns.Add("DigmodPnOffset", typeof(string));
            dataTable.Columns.Add("DigmodSyncStatus", typeof(string));

            // DIGITAL STANDARDS
            dataTable.Columns.Add("LteUpDownlink", typeof(string));
            dataTable.Columns.Add("ChannelTable", typeof(string));
            dataTable.Columns.Add("ChannelNr", typeof(string));
            dataTable.Columns.Add("WcdmaPowerSetting", typeof(string));
            dataTable.Columns.Add("WcdmaScramblingCode", typeof(string));
            dataTable.Columns.Add("Cdma2000SpreadFactor", typeof(string));
            dataTable.Columns.Add("Cdma2000CodeOrder", typeof(string));
            dataTable.Columns.Add("Cdma2000PowerSettings", typeof(string));
            dataTable.Columns.Add("LteChanBw", typeof(string));
            dataTable.Columns.Add("LteCell", typeof(string));
            dataTable.Columns.Add("LteCyclicPrefixSetting", typeof(string));
            dataTable.Columns.Add("LteSubframes", typeof(string));
            dataTable.Columns.Add("LteSyncsig", typeof(string));
            dataTable.Columns.Add("LteCellIDStatus", typeof(string));
            dataTable.Columns.Add("TdscdmaMaxUsers", typeof(string));
            dataTable.Columns.Add("TdscdmaScramblingCode", typeof(string));
            dataTable.Columns.Add("TdscdmaSlotNumber", typeof(string));
            dataTable.Columns.Add("TdscdmaSwitchPoint", typeof(string));

            // Add tables to dataSet
            dataSet.Tables.Add(dataTable);

            // Frontpage
            dataTable = new DataTable("FrontPage");
            // Unlike the main table, this one uses bool and double. CreateDatasetInfoFiles adds
            // exactly one row here, taken straight from the front-page picture settings.
            dataTable.Columns.Add("Enabled", typeof(bool));
            dataTable.Columns.Add("FileName", typeof(string));
            dataTable.Columns.Add("Height", typeof(double));
            dataTable.Columns.Add("Width", typeof(double));

            // Add tables to dataSet
            dataSet.Tables.Add(dataTable);

            // Footer Logo
            dataTable = new DataTable("FooterLogo");
            // Also gets a single row from CreateDatasetInfoFiles, with the footer flags and the
            // footer picture file name.
            dataTable.Columns.Add("ShowRandS", typeof(bool));
            dataTable.Columns.Add("ShowCompany", typeof(bool));
            dataTable.Columns.Add("FileName", typeof(string));

            // Add tables to dataSet
            dataSet.Tables.Add(dataTable);


            // Common Information
            dataTable = new DataTable("CommonInfo");
            // Holds instrument and site fields that also appear in the Dataset table, plus many
            // string *Label columns for captions. ShowHeader is an int flag and every other column
            // is a string.
            dataTable.Columns.Add("ShowHeader", typeof(int));
            dataTable.Columns.Add("ModelNumber", typeof(string));
            dataTable.Columns.Add("SerialNumber", typeof(string));
            dataTable.Columns.Add("Site", typeof(string));
            dataTable.Columns.Add("Measurement", typeof(string));
            dataTable.Columns.Add("User", typeof(string));
            dataTable.Columns.Add("GpsLatitude", typeof(string));
            dataTable.Columns.Add("GpsLongitude", typeof(string));
            dataTable.Columns.Add("GpsAltitude", typeof(string));
            dataTable.Columns.Add("Comments", typeof(string));
            dataTable.Columns.Add("GeneralInformationLabel", typeof(string));
            dataTable.Columns.Add("DateLabel", typeof(string));
            dataTable.Columns.Add("InstrumentLabel", typeof(string));
            dataTable.Columns.Add("SiteLabel", typeof(string));
            dataTable.Columns.Add("MeasurementLabel", typeof(string));
            dataTable.Columns.Add("UserLabel", typeof(string));
            dataTable.Columns.Add("GpsLatitudeLabel", typeof(string));
            dataTable.Columns.Add("GpsLongitudeLabel", typeof(string));
            dataTable.Columns.Add("CommentsLabel", typeof(string));
            dataTable.Columns.Add("MeasSettingsLabel", typeof(string));
            dataTable.Columns.Add("MeasResultsLabel", typeof(string));
            dataTable.Columns.Add("MarkersLabel", typeof(string));
            dataTable.Columns.Add("InstrumentModeLabel", typeof(string));
            dataTable.Columns.Add("CalibrationStateLabel", typeof(string));
            dataTable.Columns.Add("RfAttenuationLabel", typeof(string));
            dataTable.Columns.Add("RfAttenuationModeLabel", typeof(string));
            dataTable.Columns.Add("PreAmpLabel", typeof(string));
            dataTable.Columns.Add("TgPowerLabel", typeof(string));
            dataTable.Columns.Add("RbwLabel", typeof(string));
            dataTable.Columns.Add("VbwLabel", typeof(string));
            dataTable.Columns.Add("CisprbwLabel", typeof(string));
            dataTable.Columns.Add("PointsLabel", typeof(string));
            dataTable.Columns.Add("SuppressionLabel", typeof(string));
            dataTable.Columns.Add("RfInputLabel", typeof(string));
            dataTable.Columns.Add("CenterFreqLabel", typeof(string));
            dataTable.Columns.Add("SpanLabel", typeof(string));
            dataTable.Columns.Add("StartFreqLabel", typeof(string));
            dataTable.Columns.Add("StopFreqLabel", typeof(string));
            dataTable.Columns.Add("MeasModeLabel", typeof(string));
            dataTable.Columns.Add("RefLevelLabel", typeof(string));
            dataTable.Columns.Add("RefOffsetLabel", typeof(string));
            dataTable.Columns.Add("YvalueRangeLabel", typeof(string));
            dataTable.Columns.Add("MeasFormatLabel", typeof(string));
            dataTable.Columns.Add("TraceModeLabel", typeof(string));
            dataTable.Columns.Add("TraceDetectorLabel", typeof(string));
            // Only two cable-loss captions exist, matching the two setup traces created by the
            // loop in the Dataset table.
            dataTable.Columns.Add("CableLoss1Label", typeof(string));
            dataTable.Columns.Add("CableLoss2Label", typeof(string));
            dataTable.Columns.Add("LimitLineResultsLabel", typeof(string));
            dataTable.Columns.Add("UpperLimitLabel", typeof(string));
            dataTable.Columns.Add("LowerLimitLabel", typeof(string));
            dataTable.Columns.Add("UpperLimitTraceLabel", typeof(string));
            dataTable.Columns.Add("LowerLimitTraceLabel", typeof(string));
            dataTable.Columns.Add("OccupiedBwLabel", typeof(string));
            dataTable.Columns.Add("TdmaPowerLabel", typeof(string));
            dataTable.Columns.Add("HarmonicDistortionPowerLabel", typeof(string));
            dataTable.Columns.Add("HarmonicDistortionPercentageLabel", typeof(string));
            dataTable.Columns.Add("AmModulationDepthLabel", typeof(string));
            dataTable.Columns.Add("AclrTotalPassFailResultLabel", typeof(string));
            dataTable.Columns.Add("AclrAdjLabelLabel", typeof(string));
            dataTable.Columns.Add("AclrLowerLabel", typeof(string));
            dataTable.Columns.Add("AclrUpperLabel", typeof(string));
            dataTable.Columns.Add("CarrierToNoiseLabel", typeof(string));
            dataTable.Columns.Add("CarrierToInterferenceLabel", typeof(string));
            dataTable.Columns.Add("SemTxPowerLabel", typeof(string));
            dataTable.Columns.Add("SemTxBwLabel", typeof(string));
            dataTable.Columns.Add("SemTotalPassFailResultLabel", typeof(string));
            dataTable.Columns.Add("SemTitleLowerLabel", typeof(string));
            dataTable.Columns.Add("SemTitleUpperLabel", typeof(string));
            dataTable.Columns.Add("SemTitleRbwLabel", typeof(string));
            dataTable.Columns.Add("SemTitleFrequencyLabel", typeof(string));
            dataTable.Columns.Add("SemTitlePowerAbsLabel", typeof(string));
            dataTable.Columns.Add("SemTitlePowerRelLabel", typeof(string));
            dataTable.Columns.Add("SemTitleDeltaLimitLabel", typeof(string));
            dataTable.Columns.Add("SweepLabel", typeof(string));
            dataTable.Columns.Add("DigmodAntennaLabel", typeof(string));
            dataTable.Columns.Add("DigmodPnOffsetLabel", typeof(string));
            dataTable.Columns.Add("LteUpDownlinkLabel", typeof(string));
            dataTable.Columns.Add("ChannelNrLabel", typeof(string));
            dataTable.Columns.Add("WcdmaScramblingCodeLabel", typeof(string));
            dataTable.Columns.Add("LteChanBwLabel", typeof(string));
            dataTable.Columns.Add("LteCellLabel", typeof(string));
            dataTable.Columns.Add("SweepTimeLabel", typeof(string));
            dataTable.Columns.Add("CableModelLabel", typeof(string));
            // TraceSettings plus Trace1Settings and Trace2Settings, again matching the two-trace
            // setup block.
            dataTable.Columns.Add("TraceSettings", typeof(string));
            dataTable.Columns.Add("Trace1Settings", typeof(string));
            dataTable.Columns.Add("Trace2Settings", typeof(string));
            dataTable.Columns.Add("DisplayLineLabel", typeof(string));
            dataTable.Columns.Add("BiasTLabel", typeof(string));
            dataTable.Columns.Add("SwitchPointLabel", typeof(string));
            dataTable.Columns.Add("SlotNumberLabel", typeof(string));
            dataTable.Columns.Add("MaxUsersLabel", typeof(string));
            dataTable.Columns.Add("MeasureTimeLabel", typeof(string));
            dataTable.Columns.Add("FixedFreqLabel", typeof(string));
            dataTable.Columns.Add("FixedPowerLabel", typeof(string));
            dataTable.Columns.Add("ScanStepLabel", typeof(string));
            dataTable.Columns.Add("TraceStyleLabel", typeof(string));
            dataTable.Columns.Add("ChannelTableLabel", typeof(string));
            dataTable.Columns.Add("PeakPowerLabel", typeof(string));
            dataTable.Columns.Add("PeakFreqLabel", typeof(string));
            dataTable.Columns.Add("SubframesLabel", typeof(string));
            dataTable.Columns.Add("CyclicPrefixLabel", typeof(string));
            dataTable.Columns.Add("CellIDStatusLabel", typeof(string));

            // Add tables to dataSet
            dataSet.Tables.Add(dataTable);


            // Return dataSet
            return dataSet;
        }

        /// <summary>
        /// Create dataset and xmlInfo files
        /// </summary>
        /// <param name="nrOfFiles">Return number of files added to the report</param>
        /// <param name="dataset">Return Dataset</param>
        /// <param name="reportSettings">Report settings</param>
        private bool CreateDatasetInfoFiles(ref int nrOfFiles, ref DataSet dataset, ReportSettings reportSettings)
        {
            // Starts true and is set to false by any exception in either phase, which is shown in a
            // message, or by a false result from GetFileDatasetInfos. Callers only act when it
            // stays true, and they show no message when it is false.
            bool ReportOk = true;

            // No Files in report yet
            nrOfFiles = 0;

            // Create a list of DatasetInfo files that come from the rcr dataset files
            List<DatasetXmlInfo> DatasetInfoFiles = new List<DatasetXmlInfo>();
            GeneralXmlInfo generalInfo = new GeneralXmlInfo();

            // The catch turns every exception type raised while collecting into a false result and
            // shows its message.
            try
            {
                // Collection starts at m_treeRoot and receives the ShowMeasResults and ShowMarkers
                // settings, so these choices shape what is gathered before any table exists.
                ReportOk = GetFileDatasetInfos(ref nrOfFiles, 0, m_treeRoot, reportSettings.ShowMeasResults, reportSettings.ShowMarkers, ref DatasetInfoFiles, ref generalInfo);
                // Pass/fail levels are computed only when collection succeeded, and they are added
                // to the same list the collection just filled.
                if (ReportOk)
                {
                    // Calc the pass fail levels
                    AddFilePassFailInfos(m_treeRoot, ref DatasetInfoFiles);
                }
            }
            catch (Exception e)
            {
                ReportOk = false;
                MessageBox.Show("Collecting the report data failed! (" + e.Message + ")");
            }

            // The data set is created only after collection has succeeded. If it failed, the ref
            // dataset keeps whatever the caller passed in, and every caller here passes null.
            if (ReportOk)
            {
                // Now create the dataset we will pass to LL for the report
                // Create data structure
                dataset = CreateDataStructure();

                // Add data to dataSet
                try
                {
                    // All three fill steps write into the same freshly built data set. Pass/fail
                    // infos are read from m_treeRoot again and localised with the report language.
                    // The dataset infos get the whole ReportSettings, and the general info gets
                    // the ShowHeader flag and the language.
                    AddFilePassFailInfosToXml(ref dataset, m_treeRoot, reportSettings.Language);
                    AddFileDatasetInfosToXmlFile(ref dataset, ref DatasetInfoFiles, reportSettings);
                    AddGeneralInfoToXmlFile(ref dataset, generalInfo, reportSettings.ShowHeader, reportSettings.Language);

                    // Logo
                    DataTable dataTable = dataset.Tables["FrontPage"];
                    // NewRow gives a detached row with this table's schema, and it is only part of
                    // the table after Rows.Add. The double columns Height and Width take the
                    // picture size settings.
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["Enabled"] = reportSettings.ShowFrontPagePicture;
                    dataRow["FileName"] = reportSettings.FrontPagePictureFilename;
                    dataRow["Height"] = reportSettings.FrontPagePictureHeight;
                    dataRow["Width"] = reportSettings.FrontPagePictureWidth;
                    dataTable.Rows.Add(dataRow);

                    // Footer
                    dataTable = dataset.Tables["FooterLogo"];
                    // Reuses dataRow for a new row of the FooterLogo table. The earlier FrontPage
                    // row is already attached, so reassigning the variable does not affect it.
                    dataRow = dataTable.NewRow();
                    dataRow["ShowRandS"] = reportSettings.ShowRSFooter;
                    dataRow["ShowCompany"] = reportSettings.ShowCompanyFooter;
                    dataRow["FileName"] = reportSettings.FooterPictureFilename;
                    dataTable.Rows.Add(dataRow);
                }
                catch (Exception e)
                {
                    // By this point the ref dataset already points at the new, possibly
                    // part-filled data set, but returning false stops every caller from using it.
                    ReportOk = false;
                    MessageBox.Show("Filling the report data failed! (" + e.Message + ")");
                }
            }

            return ReportOk;
        }

        /// <summary>
        /// Setup the report designer and start it
        /// </summary>
        /// <param name="dataset">Dataset</param>
        private void ReportToDesigner(ref DataSet dataset)
        {
            // Setup the report
            m_form.listLabel.Core.LlSetOptionString(LlOptionString.LicensingInfo, "LL_LICENSING_INFO");
            // The whole data set, with all four tables, is bound as the data source before the
            // designer opens.
            m_form.listLabel.DataSource = dataset;

            try
            {
                // Design runs while the wait cursor is shown, and the default cursor is restored
                // when it returns normally.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                m_form.listLabel.Design();
                Cursor.Current = Cursors.Default;
            }
            catch (combit.ListLabel15.ListLabelException e)
            {
                // Only ListLabelException is caught and shown as an information box. Any other
                // exception type passes up to DesignReport and its caller.
                MessageBox.Show("Information: " + e.Message + "\n\nThis information was generated by a List & Label custom exception.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Setup the report and save to the current report folder.
        /// </summary>
        /// <param name="dataset">Dataset</param>
        /// <param name="ExportTargetString">PDF or RTP</param>
        /// <param name="ShowResult"></param>
        private void ReportToFile(ref DataSet dataset, string ExportTargetString, bool ShowResult)
        {
            // Setup the report
            m_form.listLabel.Core.LlSetOptionString(LlOptionString.LicensingInfo, "LL_LICENSING_INFO");
            // Binds the data set again each time, because the same listLabel instance serves
            // designing, previewing, printing and export.
            m_form.listLabel.DataSource = dataset;
            // ExportOptions belong to the shared component, so they are cleared first. Otherwise
            // options from an earlier call, such as ExportShowResult, would still be set.
            m_form.listLabel.ExportOptions.Clear();
            // The output file name is fixed as "Report" and written to the folder stored in the
            // m_currentReportFolder user setting. The export target string passed in selects the
            // format.
            m_form.listLabel.ExportOptions.Add(LlExportOption.ExportFile, "Report");
            m_form.listLabel.ExportOptions.Add(LlExportOption.ExportTarget, ExportTargetString);
            m_form.listLabel.ExportOptions.Add(LlExportOption.ExportPath, Report.Properties.Settings.Default.m_currentReportFolder);
            m_form.listLabel.ExportOptions.Add(LlExportOption.ExportQuiet, "0");
            m_form.listLabel.ExportOptions.Add(LlExportOption.PdfTitle, "Report");

            // Page-break support is switched on only for the exact, case-sensitive string "PDF"
            // and off for any other target. The option stays set on the component after this call.
            if (ExportTargetString == "PDF")
                m_form.listLabel.Core.LlSetOption(LlOption.SupportPageBreak, 1);
            else
                m_form.listLabel.Core.LlSetOption(LlOption.SupportPageBreak, 0);

            // Maps the ShowResult flag to the "1"/"0" strings the export option takes, and shows
            // the finished file when it is true.
            if (ShowResult)
                m_form.listLabel.ExportOptions.Add(LlExportOption.ExportShowResult, "1");
            else
                m_form.listLabel.ExportOptions.Add(LlExportOption.ExportShowResult, "0");

            try
            {
                // The report layout is always read from DataResults.lst beside the executable.
                // Application.StartupPath is used, not the current directory, so the file is found
                // wherever the program was started from.
                string ProjectFileName = Application.StartupPath + "\\DataResults.lst";

                if (File.Exists(ProjectFileName))
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // Prints the List project in export mode with a standard wait box titled
                    // "Generating Report". The export options set above decide the target, file
                    // name and path.
                    m_form.listLabel.Print(LlProject.List, ProjectFileName, false, LlPrintMode.Export, LlBoxType.StandardWait, "Generating Report", false, "");
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // When the project file is missing, nothing is exported and only this message
                    // is shown.
                    MessageBox.Show("\"" + ProjectFileName + "\" file not found");
                }
            }
            catch (combit.ListLabel15.ListLabelException e)
            {
                MessageBox.Show("Information: " + e.Message + "\n\nThis information was generated by a List & Label custom exception.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Setup and print or preview the report.
        /// </summary>
        /// <param name="dataset">Dataset</param>
        /// <param name="ExportTargetString">PRV or PRN for preview or print</param>
        private void ReportToPreviewOrPrinter(ref DataSet dataset, string ExportTargetString)
        {
            // Setup the report
            m_form.listLabel.Core.LlSetOptionString(LlOptionString.LicensingInfo, "LL_LICENSING_INFO");
            // Binds the data set and keeps only the export target in ExportOptions. Unlike file
            // export, no file name or path is set, so the PRV or PRN target string alone decides
            // between preview and printer.
            m_form.listLabel.DataSource = dataset;
            m_form.listLabel.ExportOptions.Clear();
            m_form.listLabel.ExportOptions.Add(LlExportOption.ExportTarget, ExportTargetString);
            // Page-break support is always on here, and the preview zoom is set to 100 percent.
            // Both options stay set on the shared component after the call.
            m_form.listLabel.Core.LlSetOption(LlOption.SupportPageBreak, 1);
            m_form.listLabel.Core.LlSetOption(LlOption.PrvZoomPerc, 100);
            try
            {
                // Uses the same DataResults.lst project file as file export, so a changed layout
                // affects preview, print and export alike.
                string ProjectFileName = Application.StartupPath + "\\DataResults.lst";

                if (File.Exists(ProjectFileName))
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // The same export-mode Print call as in ReportToFile. The output differs only
                    // through the ExportTarget option set above.
                    m_form.listLabel.Print(LlProject.List, ProjectFileName, false, LlPrintMode.Export, LlBoxType.StandardWait, "Generating Report", false, "");
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // With no project file, this message appears and nothing is previewed or
                    // printed.
                    MessageBox.Show("\"" + ProjectFileName + "\" file not found");
                }

            }
            catch (combit.ListLabel15.ListLabelException e)
            {
                // Only List & Label exceptions are caught and shown, as in the other two output
                // routines.
                MessageBox.Show("Information: " + e.Message + "\n\nThis information was generated by a List & Label custom exception.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Save the selected or all datasets to the current report folder
        /// Create dataset and XmlInfo files
        /// Update ListLabel and print
        /// </summary>
        /// <param name="reportSettings">Report settings</param>
        /// <param name="ExportTargetString">PDF or RTP</param>
        /// <param name="ShowResult">Whether to show the finished report or not</param>
        public void SaveReport(ReportSettings reportSettings, string ExportTargetString, bool ShowResult)
        {
            // Starts as null and is filled through the ref parameter of CreateDatasetInfoFiles. It
            // is used only when that call returns true.
            DataSet ds = null;      // Dataset for list&label

            // The wait cursor covers only the data collection and fill. ReportToFile sets its own
            // cursor around the export.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int NrOfFiles = 0;
            bool ok = CreateDatasetInfoFiles(ref NrOfFiles, ref ds, reportSettings);

            Cursor.Current = Cursors.Default;

            // A false result ends the method, because CreateDatasetInfoFiles has already shown the
            // failure.
            if (ok)
            {
                // A successful run that counted zero files produces this message instead of an
                // empty report.
                if (NrOfFiles > 0)
                {
                    // Start report
                    ReportToFile(ref ds, ExportTargetString, ShowResult);

                }
                else
                    MessageBox.Show("No Files in Report!");
            }
        }

        /// <summary>
        /// Create dataset and XmlInfo files
        /// Update ListLabel and preview
        /// </summary>
        /// <param name="reportSettings">Report settings</param>
        public void PreviewReport(ReportSettings reportSettings)
        {
            DataSet ds = null;      // Dataset for list&label

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int NrOfFiles = 0;
            // Builds the data set the same way as the other three entry points.
            bool ok = CreateDatasetInfoFiles(ref NrOfFiles, ref ds, reportSettings);

            // Gives the form focus and lets it handle queued window messages, such as repaints,
            // before the preview starts.
            m_form.Focus();
            Application.DoEvents();

            Cursor.Current = Cursors.Default;

            if (ok)
            {
                if (NrOfFiles > 0)
                {
                    // "PRV" selects the preview target in ReportToPreviewOrPrinter.
                    ReportToPreviewOrPrinter(ref ds, "PRV");
                }
                else
                    MessageBox.Show("No Files in Report!");
            }
        }

        /// <summary>
        /// Create dataset and XmlInfo files and print the report
        /// Create dataset and XmlInfo files
        /// Update ListLabel and print
        /// </summary>
        /// <param name="reportSettings">Report settings</param>
        public void PrintReport(ReportSettings reportSettings)
        {
            DataSet ds = null;      // Dataset for list&label

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int NrOfFiles = 0;
            // Same collection and fill as SaveReport, followed by output to the printer.
            bool ok = CreateDatasetInfoFiles(ref NrOfFiles, ref ds, reportSettings);

            Cursor.Current = Cursors.Default;

            if (ok)
            {
                if (NrOfFiles > 0)
                {
                    // Start report
                    ReportToPreviewOrPrinter(ref ds, "PRN");
                }
                else
                    MessageBox.Show("No Files in Report!");
            }
        }

        /// <summary>
        /// Create dataset and XmlInfo files
        /// Update ListLabel and Design
        /// </summary>
        /// <param name="reportSettings">Report settings</param>
        public void DesignReport(ReportSettings reportSettings)
        {
            DataSet ds = null;		// Dataset for list&label

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int NrOfFiles = 0;
            // The designer also needs a successful run with at least one file, so a layout cannot
            // be designed against an empty data set.
            bool ok = CreateDatasetInfoFiles(ref NrOfFiles, ref ds, reportSettings);

            Cursor.Current = Cursors.Default;

            if (ok)
            {
                if (NrOfFiles > 0)
                {
                    // Start report
                    ReportToDesigner(ref ds);
                }
                else
                    MessageBox.Show("No Files in Report!");
            }
        }
    }
}
