/*
 * Turns stored instrument datasets into report input. CopyBitmap puts a dataset's trace screenshot
 * into the temporary folder under a numbered name and records both the source and the new path on
 * the DatasetXmlInfo. AddFileDatasetInfoToXmlFile then writes one row of the "Dataset" table from
 * that same DatasetXmlInfo, plus date, site, device and GPS values read back from the dataset file
 * through FioLib. For the row to carry the copied path, CopyBitmap must run first on the same
 * DatasetXmlInfo. The GPS helpers turn raw degree, minute, second and altitude fields into display
 * text, and give empty text when the GPS data is flagged invalid. GetOffset maps a language name
 * to a fixed numeric offset.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;

using Report.Code.ModelViewController.Model;
using Report.Code.FioLayer.Interfaces;
using Report.Code.FioLayer;
using Report.Code.ModelViewController.View;

namespace Report.Code.ModelViewController.Controller
{
    partial class ReportController
    {

        /// <summary>
        /// Copies the screenshot file and returns true on success or false on failure, so callers
        /// must check the return value.
        /// </summary>
        private bool CopyBitmap(string FileName, Int16 FileNr,
            DatasetXmlInfo datasetXmlInfo)
        {
            // Starts as true and is only cleared inside the catch block, so any path that reaches
            // the end reports success.
            bool ok = true;
            #region Copy bitmap file to temp path
            try
            {
                String NewFileName;

                // Both paths are stored before the copy is tried, so they stay set on the
                // DatasetXmlInfo even when the copy throws and false is returned.
                datasetXmlInfo.FileName = FileName;
                // The target name depends only on FileNr, so FileNr 3 always gives File3.bmp in
                // the temporary folder. Two datasets given the same number share one target file.
                NewFileName = Path.GetTempPath() + "\\File" + FileNr.ToString() + ".bmp";
                datasetXmlInfo.BitmapFileName = NewFileName;
                // The overwrite flag is true, so a file left over from an earlier report with the
                // same number is replaced rather than raising an exception.
                File.Copy(FileName, NewFileName, true);
            }
            catch (Exception ex)
            {
                // A missing source file, a locked target or a bad path all end up here. The user
                // sees the exception text in a message box and the method returns false instead of
                // rethrowing.
                ok = false;
                MessageBox.Show("Copy bitmap failed: " + ex.Message);
                return ok;
            }
            #endregion
            return ok;
        }

        //------------------------------------------------------------------------------------------
        // Convert general info data to string 
        // ----------------------------------------------------------------------------------------
        private string GetAltitudeStr(GeneralXmlInfo generalXmlInfo)
        {
            // Empty text is returned when the GPS data is invalid and also for any LengthUnit
            // other than 0 or 1.
            string result = "";
            // Any nonzero flag counts as valid GPS data. Only zero suppresses the output.
            if (generalXmlInfo.GpsDataIsValid != 0)
            {
                switch (generalXmlInfo.LengthUnit)
                {
                    case 0:
                        // Unit 0 prints the stored metre value unchanged, followed by " m".
                        result = generalXmlInfo.AltitudeInMeters + " m";
                        break;
                    case 1:
                        // Unit 1 divides by 0.3048, the number of metres in one foot. The result
                        // is not rounded, so 100 m becomes about 328.084 followed by further
                        // digits and then " ft".
                        result = (generalXmlInfo.AltitudeInMeters / 0.3048) + " ft";
                        break;
                }
            }
            return result;
        }
        //------------------------------------------------------------------------------------------
        private string GetLatitudeStr(GeneralXmlInfo generalXmlInfo)
        {
            // GPS latitude
            string Latitude = "";
            // Invalid GPS data leaves the result empty, so the report cell stays blank instead of
            // showing zeros.
            if (generalXmlInfo.GpsDataIsValid != 0)
            {
                // A zero sign flag means northern hemisphere and any other value means southern.
                // The digits are the same in both branches, so degrees are never printed with a
                // minus sign. The "0.###" format keeps at most three decimals and drops trailing
                // zeros, and it uses the current culture's decimal separator. For example, 48, 8
                // and 12.34567 give 48°8'12.346" N, and 12.5 seconds gives 12.5".
                if (generalXmlInfo.LatitudeNegative == 0)
                    Latitude =
                        generalXmlInfo.LatitudeDegrees + "°" +
                        generalXmlInfo.LatitudeMinutes + "'" +
                        String.Format("{0:0.###}", generalXmlInfo.LatitudeSeconds) + "\" N";
                else
                    Latitude =
                        generalXmlInfo.LatitudeDegrees + "°" +
                        generalXmlInfo.LatitudeMinutes + "'" +
                        String.Format("{0:0.###}", generalXmlInfo.LatitudeSeconds) + "\" S";
            }
            // Returns an empty string when the GPS flag is zero.
            return Latitude;
        }

        //------------------------------------------------------------------------------------------
        private string GetLongitudeStr(GeneralXmlInfo generalXmlInfo)
        {
            // GPS Longitude
            string Longitude = "";
            // Follows the same rule as the latitude: zero GPS validity gives empty text.
            if (generalXmlInfo.GpsDataIsValid != 0)
            {
                // A zero sign flag gives E and anything else gives W. Seconds are again shown with
                // at most three decimals, so 2, 20 and 7.0 seconds format as 2°20'7" E.
                if (generalXmlInfo.LongitudeNegative == 0)
                    Longitude =
                        generalXmlInfo.LongitudeDegrees + "°" +
                        generalXmlInfo.LongitudeMinutes + "'" +
                        String.Format("{0:0.###}", generalXmlInfo.LongitudeSeconds) + "\" E";
                else
                    Longitude =
                        generalXmlInfo.LongitudeDegrees + "°" +
                        generalXmlInfo.LongitudeMinutes + "'" +
                        String.Format("{0:0.###}", generalXmlInfo.LongitudeSeconds) + "\" W";
            }
            // Returns an empty string when the GPS flag is zero.
            return Longitude;
        }

        //------------------------------------------------------------------------------------------
        private int GetOffset(String Language)
        {
            // Any name not listed below, including null, keeps the offset at 0.
            int Offset = 0;
            // The match is exact and case sensitive, so "german" or "Portuguese" fall through to
            // 0. Only the spellings written here, such as "Portugees", are recognised.
            switch (Language)
            {
                case "French":
                    // The listed languages are spaced 4000 apart, from 4000 for "French" up to
                    // 44000 for "Traditional Chinese".
                    Offset = 4000;
                    break;
                case "German":
                    Offset = 8000;
                    break;
                case "Spanish":
                    Offset = 12000;
                    break;
                case "Italian":
                    Offset = 16000;
                    break;
                case "Portugees":
                    Offset = 20000;
                    break;
                case "Japanese":
                    Offset = 24000;
                    break;
                case "Simplified Chinese":
                    Offset = 28000;
                    break;
                case "Korean":
                    Offset = 32000;
                    break;
                case "Russian":
                    Offset = 36000;
                    break;
                case "Hungarian":
                    Offset = 40000;
                    break;
                case "Traditional Chinese":
                    Offset = 44000;
                    break;
            }
            // Returns 0 or one of the fixed multiples of 4000 set above.
            return Offset;
        }

        //------------------------------------------------------------------------------------------
        private void AddFileDatasetInfoToXmlFile(String datasetFileName, ref DataSet dataset,
            DatasetXmlInfo datasetXmlInfo, Int32 DatasetNr, ReportSettings reportSettings, 
            TreeContent.PassFailType PassFail, Int32 PassFailLevel, String PassWord)
        {
            // A fresh FioLib instance is created for every dataset file, so no loaded state
            // carries over from the row built before.
            IFioLib fioLib;
            DataRow row;
            DateTime dt;
            Int32 Index;
            GeneralXmlInfo generalXmlInfo;

            // The DataSet must already contain a table named "Dataset" whose columns match every
            // string key used below. The table indexer returns null for an unknown name, which
            // would make NewRow fail. A key with no matching column makes the row indexer throw,
            // and the row is then never added.
            DataTable workTable = dataset.Tables["Dataset"];

            // new work row
            row = workTable.NewRow();

            // name
            if (datasetXmlInfo.UnicodeMeasurementName == "")
                row["Name"] = Path.GetFileName(datasetFileName);
            else
                row["Name"] = datasetXmlInfo.UnicodeMeasurementName;
            // reference independent measurement parameters
            if (System.IO.File.Exists(datasetFileName))
            {
                // Any failure while loading or reading the file is caught below, so a corrupt file
                // or a wrong password still produces a report row.
                try
                {
                    // The file is loaded with the caller's password. If the load fails, the catch
                    // block blanks the date and site columns.
                    fioLib = new FioLib();
                    fioLib.DatasetXmlLoadFile(datasetFileName, PassWord);
                    // The DateTime constructor throws for impossible parts such as month 0 or hour
                    // 24. That sends control to the catch block, which blanks Date, Time and Site.
                    dt = new DateTime(
                        fioLib.DatasetXmlGetDateYear(),
                        fioLib.DatasetXmlGetDateMonth(),
                        fioLib.DatasetXmlGetDateDay(),
                        fioLib.DatasetXmlGetTimeHour(),
                        fioLib.DatasetXmlGetTimeMinute(),
                        fioLib.DatasetXmlGetTimeSecond());
                    // The date is written day first without leading zeros, as in 5/3/yyyy. The "/"
                    // in a custom format is replaced by the current culture's date separator.
                    row["Date"] = string.Format("{0:d/M/yyyy}", dt);
                    // Uses a 24-hour clock with minutes and seconds padded to two digits, and
                    // prefixes the text with "Time ".
                    row["Time"] = "Time " + string.Format("{0:H:mm:ss}", dt);
                    row["Site"] = fioLib.DatasetXmlGetSiteName();
                    row["ModelNumber"] = fioLib.DatasetXmlGetModelNumber();
                    row["SerialNumber"] = fioLib.DatasetXmlGetSerialNumber();
                    row["User"] = fioLib.DatasetXmlGetUserName();
                    // GPS data
                    generalXmlInfo = new GeneralXmlInfo();
                    // The validity flag is copied along with the raw fields because each Get*Str
                    // helper checks it first and returns empty text when it is zero.
                    GetGpsInfo(fioLib, generalXmlInfo);
                    // The three GPS columns are only filled when the file loads. On failure they
                    // keep the table's column default.
                    row["GpsLatitude"] = GetLatitudeStr(generalXmlInfo);
                    row["GpsLongitude"] = GetLongitudeStr(generalXmlInfo);
                    row["GpsAltitude"] = GetAltitudeStr(generalXmlInfo);

                    // The file is unloaded only after all values have been read into the row and
                    // the GeneralXmlInfo.
                    fioLib.DatasetUnloadFile();
                }
                catch
                {
                    // Only Date, Time and Site are reset here. Columns already written before the
                    // exception, such as ModelNumber, keep those values.
                    row["Date"] = "";
                    row["Time"] = "";
                    row["Site"] = "";
                }
            }
            else
            {
                // If the dataset file no longer exists, the row is still built from the cached
                // DatasetXmlInfo, with empty date, time and site.
                row["Date"] = "";
                row["Time"] = "";
                row["Site"] = "";
            }

            // pass/fail
            row["PassFail"] = TreeContent.PassFailTypeToString(PassFail);
            // The level is stored as given, next to the text form of the pass/fail state above.
            row["PassFailLevel"] = PassFailLevel;

            // file nr. for mapping with canvas
            row["DatasetNr"] = DatasetNr;
            // file bitmap name
            row["BitmapFileName"] = datasetXmlInfo.BitmapFileName;

            //------------------------------
            row["ReportWidthInInch"] = 8.0;

            // instrument parameter booleans
            row["ShowMeasSetup"] = (reportSettings.ShowMeasSetup == true) ? 1 : 0;
            // These flags are stored as integers 1 or 0 rather than booleans.
            row["HasMeasResults"] = (datasetXmlInfo.HasMeasResults == true) ? 1 : 0;
            row["ShowMeasResults"] = (reportSettings.ShowMeasResults == true) ? 1 : 0;
            row["ShowMarkers"] = (reportSettings.ShowMarkers == true) ? 1 : 0;

            // instrument parameters
            row["InstrumentMode"] = datasetXmlInfo.ApplicationName;
            // The instrument settings from here on come from the DatasetXmlInfo that was already
            // filled, not from the file reopened above.
            row["CalibrationState"] = datasetXmlInfo.CalState;
            row["RfAttenuation"] = datasetXmlInfo.RfAtt;
            row["RfAttenuationMode"] = datasetXmlInfo.RfAttMode;
            row["PreAmp"] = datasetXmlInfo.PreAmp;
            row["TgPower"] = datasetXmlInfo.TgPower;
            row["SweepTime"] = datasetXmlInfo.SweepTime;
            row["MeasureTime"] = datasetXmlInfo.RcvMTime;
            row["Vbw"] = datasetXmlInfo.Vbw;
            // RBW and CISPR bandwidth are mutually exclusive. Exactly one of the two columns
            // receives a value and the other gets empty text.
            if (datasetXmlInfo.RcvCisprBWEnabled == 0)
            {
                row["Rbw"] = datasetXmlInfo.MeasBw;
                row["Cisprbw"] = "";
            }
            else
            {
                row["Rbw"] = "";
                row["Cisprbw"] = datasetXmlInfo.RcvCisprBW;

            }
            // Plain settings are copied as they are, with no unit conversion or formatting.
            row["Points"] = datasetXmlInfo.Points;
            row["Suppression"] = datasetXmlInfo.Suppression;
            row["RfInput"] = datasetXmlInfo.RfInput;
            row["CenterFreq"] = datasetXmlInfo.CenterFreq;
            row["Span"] = datasetXmlInfo.Span;
            row["StartFreq"] = datasetXmlInfo.StartFreq;
            row["StopFreq"] = datasetXmlInfo.StopFreq;
            row["ScanStep"] = datasetXmlInfo.RcvScanStep;
            row["FixedFreq"] = datasetXmlInfo.RcvFixedFreq;
            row["FixedFreqPower"] = datasetXmlInfo.RcvFixedPower;
            row["NrOfTraces"] = datasetXmlInfo.NrOfTraces;
            row["SelectedTrace"] = datasetXmlInfo.SelectedTrace;
            // Per-trace settings are copied for two traces only, into columns numbered 1 and 2,
            // such as RefLevel1 and RefLevel2.
            for (Index = 0; Index < 2; Index++)
            {
                row["MeasMode" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].MeasMode;
                row["RefLevel" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].RefLevel;
                row["RefOffset" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].RefOffset;
                row["YvalueRange" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].Range;
                row["MeasFormat" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].MeasFormat;
                row["TraceMode" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].TraceMode;
                row["TraceDetector" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].TraceDetector;
                row["CableLoss" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].CableLoss;
                row["TraceStyle" + (Index + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Index].TraceStyle;
            }

            Int32 Trace, Marker;
            // Markers are read for four traces, not two as above, so datasetXmlTraceInfo must hold
            // at least four entries. Each entry needs at least six marker entries, or the array
            // access throws before the row is added.
            for (Trace = 0; Trace < 4; Trace++)
            {
                // is marker enabled for given trace
                for (Marker = 0; Marker < 6; Marker++)
                {
                    // A disabled marker writes empty text into all three of its columns. This
                    // keeps stale values out of the fixed report layout.
                    if (datasetXmlInfo.datasetXmlTraceInfo[Trace].datasetXmlMarkerInfo[Marker].MarkerEnabled == 0)
                    {
                        row["Trace" + (Trace + 1) + "MarkerLabel" + (Marker + 1)] = "";
                        row["Trace" + (Trace + 1) + "MarkerXValue" + (Marker + 1)] = "";
                        row["Trace" + (Trace + 1) + "MarkerYValue" + (Marker + 1)] = "";
                    }
                    else
                    {
                        // Column names join the trace and marker numbers, both counted from 1.
                        // Trace index 2 with marker index 4 writes Trace3MarkerLabel5.
                        row["Trace" + (Trace + 1) + "MarkerLabel" + (Marker + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Trace].datasetXmlMarkerInfo[Marker].MarkerLabel;
                        row["Trace" + (Trace + 1) + "MarkerXValue" + (Marker + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Trace].datasetXmlMarkerInfo[Marker].MarkerXValue;
                        row["Trace" + (Trace + 1) + "MarkerYValue" + (Marker + 1)] = datasetXmlInfo.datasetXmlTraceInfo[Trace].datasetXmlMarkerInfo[Marker].MarkerYValue;
                    }
                }
            }

            // The bias-T settings are copied as they are.
            row["BiasTMode"] = datasetXmlInfo.InternalBiasTMode;
            row["BiasTVoltage"] = datasetXmlInfo.InternalBiasTVoltage;
            row["BiasTCurrent"] = datasetXmlInfo.InternalBiasTCurrent;

            // Any nonzero value is normalised to 1, matching the 0/1 convention of the other flag
            // columns.
            if (datasetXmlInfo.MarkerSearchRangeEnabled != 0)
                row["MarkerSearchRangeEnabled"] = 1;
            else
                row["MarkerSearchRangeEnabled"] = 0;

            // Both search ranges are copied even when searching is disabled. The flag above
            // decides whether the report uses them.
            row["MarkerSearchRange1Start"] = datasetXmlInfo.MarkerSearchRange1Start;
            row["MarkerSearchRange1Stop"] = datasetXmlInfo.MarkerSearchRange1Stop;
            row["MarkerSearchRange2Start"] = datasetXmlInfo.MarkerSearchRange2Start;
            row["MarkerSearchRange2Stop"] = datasetXmlInfo.MarkerSearchRange2Stop;
            row["XValueRange"] = datasetXmlInfo.XValueRange;

            // The cable model name is copied as is.
            row["CableModelName"] = datasetXmlInfo.CableModelName;
            // line limit 1
            row["LimitLineUpperEnabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperEnabled == 0) ? 0 : 1;
            row["LimitLineUpperName"] = datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperName;
            row["LimitLineUpperResult"] = datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperResult;
            row["UpperThresholdLineEnabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineEnabled == 0) ? 0 : 1;
            row["UpperThresholdLineValue"] = datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineValue;
            row["LimitLineLowerEnabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerEnabled == 0) ? 0 : 1;
            row["LimitLineLowerName"] = datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerName;
            row["LimitLineLowerResult"] = datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerResult;
            row["LowerThresholdLineEnabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineEnabled == 0) ? 0 : 1;
            row["LowerThresholdLineValue"] = datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineValue;

            // line limit 2,3,4
            for (Index = 1; Index <= 3; Index++)
            {
                // Entries 1 to 3 fill columns numbered 2 to 4, so Index 1 writes
                // LimitLineUpper2Enabled. datasetXmlLimitLineInfo therefore needs at least four
                // entries.
                row["LimitLineUpper" + (Index + 1) + "Enabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[Index].LimitLineUpperEnabled == 0) ? 0 : 1;
                row["LimitLineUpper" + (Index + 1) + "Name"] = datasetXmlInfo.datasetXmlLimitLineInfo[Index].LimitLineUpperName;
                row["LimitLineUpper" + (Index + 1) + "Result"] = datasetXmlInfo.datasetXmlLimitLineInfo[Index].LimitLineUpperResult;
                row["UpperThresholdLine" + (Index + 1) + "Enabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[Index].UpperThresholdLineEnabled == 0) ? 0 : 1;
                row["UpperThresholdLine" + (Index + 1) + "Value"] = datasetXmlInfo.datasetXmlLimitLineInfo[Index].UpperThresholdLineValue;
                row["LimitLineLower" + (Index + 1) + "Enabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[Index].LimitLineLowerEnabled == 0) ? 0 : 1;
                row["LimitLineLower" + (Index + 1) + "Name"] = datasetXmlInfo.datasetXmlLimitLineInfo[Index].LimitLineLowerName;
                row["LimitLineLower" + (Index + 1) + "Result"] = datasetXmlInfo.datasetXmlLimitLineInfo[Index].LimitLineLowerResult;
                row["LowerThresholdLine" + (Index + 1) + "Enabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[Index].LowerThresholdLineEnabled == 0) ? 0 : 1;
                row["LowerThresholdLine" + (Index + 1) + "Value"] = datasetXmlInfo.datasetXmlLimitLineInfo[Index].LowerThresholdLineValue;
            }

            // display line 1
            row["DisplayLineEnabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineEnabled == 0) ? 0 : 1;
            row["DisplayLineValue"] = datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineValue;
            row["DisplayLine2Enabled"] = (datasetXmlInfo.datasetXmlLimitLineInfo[1].DisplayLineEnabled == 0) ? 0 : 1;
            row["DisplayLine2Value"] = datasetXmlInfo.datasetXmlLimitLineInfo[1].DisplayLineValue;

            // The single-value measurement results are copied as they are.
            row["ChannelPowerLabel"] = datasetXmlInfo.ChannelPowerLabel;
            row["ChannelPower"] = datasetXmlInfo.ChannelPower;
            row["OccupiedBw"] = datasetXmlInfo.OccupiedBw;
            row["TdmaPower"] = datasetXmlInfo.TdmaPower;
            row["HarmonicDistortionPower"] = datasetXmlInfo.HarmonicDistortionPower;
            row["HarmonicDistortionPercentage"] = datasetXmlInfo.HarmonicDistortionPercentage;
            row["AmModulationDepth"] = datasetXmlInfo.AmModulationDepth;
            //---------------------------------------------
            Int16 NrAclrCh;
            // Convert.ToInt16 throws for a count outside the Int16 range, and the row is then not
            // added.
            NrAclrCh = Convert.ToInt16(datasetXmlInfo.AclrNrOfTxChannels);
            // Twelve label and power column pairs are always written. Slots at or beyond the
            // channel count get empty text, so a count of 3 fills AclrLabel1 to AclrLabel3 and
            // blanks 4 to 12. A count above 12 is cut off at twelve, and a count of zero or less
            // blanks all of them.
            for (Index = 0; Index < 12; Index++)
            {
                if (Index < NrAclrCh)
                {
                    // Only indexes below the count are read, so datasetXmlAclrPowerInfo needs at
                    // least min(count, 12) entries.
                    row["AclrLabel" + (Index + 1)] = datasetXmlInfo.datasetXmlAclrPowerInfo[Index].Label;
                    row["AclrPower" + (Index + 1)] = datasetXmlInfo.datasetXmlAclrPowerInfo[Index].Power;
                }
                else
                {
                    row["AclrLabel" + (Index + 1)] = "";
                    row["AclrPower" + (Index + 1)] = "";
                }
            }
            // The total label, total power and overall result are written whatever the channel
            // count is.
            row["AclrTotalLabel"] = datasetXmlInfo.datasetXmlAclrTotalPowerInfo.Label;
            row["AclrTotalPower"] = datasetXmlInfo.datasetXmlAclrTotalPowerInfo.Power;
            row["AclrTotalPassFailResult"] = datasetXmlInfo.AclrTotalPassFailResult;

            //---------------------------------------------
            Int16 NrAclrAdjCh;
            // The adjacent-channel count is converted the same way as the transmit-channel count
            // and limits the loop below.
            NrAclrAdjCh = Convert.ToInt16(datasetXmlInfo.AclrNrOfAdjChannels);

            // Works like the ACLR loop: twelve fixed slots, with label, lower and upper filled
            // only below the adjacent-channel count and empty text after it.
            for (Index = 0; Index < 12; Index++)
            {
                if (Index < NrAclrAdjCh)
                {
                    row["AdjLabel" + (Index + 1)] = datasetXmlInfo.datasetXmlAdjPowerInfo[Index].Label;
                    row["AdjLower" + (Index + 1)] = datasetXmlInfo.datasetXmlAdjPowerInfo[Index].Lower;
                    row["AdjUpper" + (Index + 1)] = datasetXmlInfo.datasetXmlAdjPowerInfo[Index].Upper;
                }
                else
                {
                    row["AdjLabel" + (Index + 1)] = "";
                    row["AdjLower" + (Index + 1)] = "";
                    row["AdjUpper" + (Index + 1)] = "";
                }
            }
            // Carrier-to-noise and carrier-to-interference values are copied as they are.
            row["CarrierToNoise"] = datasetXmlInfo.CarrierToNoise;
            row["CarrierToInterference"] = datasetXmlInfo.CarrierToInterference;
            //---------------------------------------------
            row["SemTxPower"] = datasetXmlInfo.SemTxPower;
            row["SemTxBw"] = datasetXmlInfo.SemTxBw;
            row["SemTotalPassFailResult"] = datasetXmlInfo.SemTotalPassFailResult;
            // Unlike ACLR, all twenty SEM ranges are copied with no count check, so
            // datasetXmlSemInfo needs at least twenty entries.
            for (Index = 0; Index < 20; Index++)
            {
                row["SemRangeLow" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].RangeLow;
                row["SemRangeUp" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].RangeUp;
                row["SemRbw" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].Rbw;
                row["SemFrequency" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].Frequency;
                row["SemPowerAbs" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].PowerAbs;
                row["SemPowerRel" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].PowerRel;
                row["SemLimit" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].Limit;
                row["SemLimitResult" + (Index + 1)] = datasetXmlInfo.datasetXmlSemInfo[Index].LimitResult;
            }

            //---------------------------------------------
            // Spurious emission
            for (Index = 0; Index < 4; Index++)
            {
                // Four spurious-emission ranges are always copied into columns numbered 1 to 4,
                // with no enabled check.
                row["SpurEmRangeLow" + (Index + 1)] = datasetXmlInfo.datasetXmlSpurEmInfo[Index].RangeLow;
                row["SpurEmRangeUp" + (Index + 1)] = datasetXmlInfo.datasetXmlSpurEmInfo[Index].RangeUp;
                row["SpurEmRbw" + (Index + 1)] = datasetXmlInfo.datasetXmlSpurEmInfo[Index].Rbw;
                row["SpurEmFrequency" + (Index + 1)] = datasetXmlInfo.datasetXmlSpurEmInfo[Index].Frequency;
                row["SpurEmPower" + (Index + 1)] = datasetXmlInfo.datasetXmlSpurEmInfo[Index].Power;
            }

            //---------------------------------------------
            // general instrument parameter
            row["TrigMode"] = datasetXmlInfo.TrigMode;
            // The trigger mode and sweep setting are copied as they are.
            row["Sweep"] = datasetXmlInfo.Sweep;

            //---------------------------------------------
            // Digital demodulation
            row["DigmodAntenna"] = datasetXmlInfo.DigmodAntenna;
            // The demodulation values are copied as they are, with no check of which standard is
            // active.
            row["DigmodPnOffset"] = datasetXmlInfo.DigmodPnOffset;
            row["DigmodSyncStatus"] = datasetXmlInfo.DigmodSyncStatus;
            row["LteUpDownlink"] = datasetXmlInfo.LteUpDownlink;
            row["ChannelTable"] = datasetXmlInfo.ChannelTable;
            row["ChannelNr"] = datasetXmlInfo.ChannelNr;
            row["WcdmaPowerSetting"] = datasetXmlInfo.WcdmaPowerSetting;
            row["WcdmaScramblingCode"] = datasetXmlInfo.WcdmaScramblingCode;
            row["Cdma2000SpreadFactor"] = datasetXmlInfo.Cdma2000SpreadFactor;
            row["Cdma2000CodeOrder"] = datasetXmlInfo.Cdma2000CodeOrder;
            row["Cdma2000PowerSettings"] = datasetXmlInfo.Cdma2000PowerSettings;
            row["LteChanBw"] = datasetXmlInfo.LteChanBw;
            row["LteCell"] = datasetXmlInfo.LteCell;
            row["LteCyclicPrefixSetting"] = datasetXmlInfo.LteCyclicPrefixSetting;
            row["LteSubframes"] = datasetXmlInfo.LteSubframes;
            row["LteSyncsig"] = datasetXmlInfo.LteSyncsig;
            // The LteCellIDStatus column is filled from DigModLimitsResult.
            row["LteCellIDStatus"] = datasetXmlInfo.DigModLimitsResult;
            row["TdscdmaMaxUsers"] = datasetXmlInfo.TdscdmaMaxUsers;
            row["TdscdmaScramblingCode"] = datasetXmlInfo.TdscdmaScramblingCode;
            row["TdscdmaSlotNumber"] = datasetXmlInfo.TdscdmaSlotNumber;
            row["TdscdmaSwitchPoint"] = datasetXmlInfo.TdscdmaSwitchPoint;
            // add row
            workTable.Rows.Add(row);
        }
    }
}
