/*
 * Fills a report DataSet in three phases, driven by a tree of TreeDirectory and TreeFile nodes.
 * GetFileDatasetInfos walks the tree first, appending one DatasetXmlInfo per checked file to a
 * shared list and reading each dataset or image into it. AddFilePassFailInfos then walks the same
 * tree, looks each dataset up in that list by name and stamps FAIL, PASS or NA onto the nodes,
 * rolling failures up to folders. AddGeneralInfoToXmlFile adds one CommonInfo row of instrument
 * data and localized captions. AddFilePassFailInfosToXml and AddFileDatasetInfosToXmlFile hand
 * entries to AddFileDatasetInfoToXmlFile; the pass/fail rows read the PassFail values stamped in
 * the second walk, so that walk must run before them.
 */
using Report.Code.FioLayer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Report.Code.FioLayer.Interfaces;
using System.Text;
using Report.Code.Util;
using Report.Code.ModelViewController.Model;
using System.Data;

namespace Report.Code.ModelViewController.Controller
{
    partial class ReportController
    {
        /// <summary>
        /// Add the general information and the labels to the Dataset
        /// </summary>
        private void AddGeneralInfoToXmlFile(ref DataSet dataset, GeneralXmlInfo generalXmlInfo, bool ShowHeader, string Language)
        {
            // One FioLib instance serves every caption lookup below; each caption is fetched with
            // GetString from a fixed id plus the language offset.
            IFioLib x_fioLib = new FioLib();
            // GetOffset turns the language into a number that is added to every fixed id, so one
            // id list covers all languages; with an offset of 1000, for example, DateLabel would
            // read entry 4504.
            int x_languageOffset = GetOffset(Language);

            // The DataSet must already hold a CommonInfo table with every column named below; a
            // missing table makes NewRow throw on null, and the DataRow indexer throws on an
            // unknown column name. A new caption therefore also needs a matching column in the
            // table schema.
            DataTable x_commonInfo = dataset.Tables["CommonInfo"];

            // NewRow only creates a row with the table's schema; it is not part of the table until
            // Rows.Add at the end, so a throw partway through leaves the table unchanged.
            DataRow x_infoLine = x_commonInfo.NewRow();

            // The header flag is stored as an integer, 1 when shown and 0 when hidden, rather than
            // as a bool.
            x_infoLine["ShowHeader"] = ShowHeader ? 1 : 0;
            x_infoLine["ModelNumber"] = generalXmlInfo.ModelNumber;
            x_infoLine["SerialNumber"] = generalXmlInfo.SerialNumber;
            x_infoLine["Site"] = generalXmlInfo.SiteName;
            // Measurement and Comments both receive the same Comments value, and their captions
            // below share one id as well.
            x_infoLine["Measurement"] = generalXmlInfo.Comments;
            x_infoLine["User"] = generalXmlInfo.UserName;
            // GPS values go through helper formatters rather than being copied raw, so their text
            // form is decided in those helpers.
            x_infoLine["GpsLatitude"] = GetLatitudeStr(generalXmlInfo);
            x_infoLine["GpsLongitude"] = GetLongitudeStr(generalXmlInfo);
            x_infoLine["GpsAltitude"] = GetAltitudeStr(generalXmlInfo);
            x_infoLine["Comments"] = generalXmlInfo.Comments;
            // From here on every column holds a localized caption, not measurement data; the ids
            // are not in column order, so pair each column with its id individually when editing.
            x_infoLine["GeneralInformationLabel"] = x_fioLib.GetString(x_languageOffset + 3501);
            x_infoLine["DateLabel"] = x_fioLib.GetString(x_languageOffset + 3504);
            x_infoLine["InstrumentLabel"] = x_fioLib.GetString(x_languageOffset + 3505);
            x_infoLine["SiteLabel"] = x_fioLib.GetString(x_languageOffset + 3503);	// corresponding text: site name (as defined in file)
            x_infoLine["MeasurementLabel"] = x_fioLib.GetString(x_languageOffset + 3508); //  corresponding text: measurement name (as defined in file)
            x_infoLine["UserLabel"] = x_fioLib.GetString(x_languageOffset + 3502);
            x_infoLine["GpsLatitudeLabel"] = x_fioLib.GetString(x_languageOffset + 3506);
            x_infoLine["GpsLongitudeLabel"] = x_fioLib.GetString(x_languageOffset + 3507);
            x_infoLine["CommentsLabel"] = x_fioLib.GetString(x_languageOffset + 3508); // corresponding to Measurement
            x_infoLine["MeasSettingsLabel"] = x_fioLib.GetString(x_languageOffset + 3561);
            x_infoLine["MeasResultsLabel"] = x_fioLib.GetString(x_languageOffset + 3510);
            x_infoLine["MarkersLabel"] = x_fioLib.GetString(x_languageOffset + 3509);
            x_infoLine["InstrumentModeLabel"] = x_fioLib.GetString(x_languageOffset + 3532);
            x_infoLine["CalibrationStateLabel"] = x_fioLib.GetString(x_languageOffset + 3533);
            x_infoLine["RfAttenuationLabel"] = x_fioLib.GetString(x_languageOffset + 3534);
            x_infoLine["RfAttenuationModeLabel"] = x_fioLib.GetString(x_languageOffset + 3535);
            x_infoLine["PreAmpLabel"] = x_fioLib.GetString(x_languageOffset + 3536);
            x_infoLine["TgPowerLabel"] = x_fioLib.GetString(x_languageOffset + 3537);
            x_infoLine["RbwLabel"] = x_fioLib.GetString(x_languageOffset + 3540);
            x_infoLine["VbwLabel"] = x_fioLib.GetString(x_languageOffset + 3541);
            x_infoLine["CisprbwLabel"] = x_fioLib.GetString(x_languageOffset + 3580);
            x_infoLine["PointsLabel"] = x_fioLib.GetString(x_languageOffset + 3542);
            x_infoLine["SuppressionLabel"] = x_fioLib.GetString(x_languageOffset + 3543);
            x_infoLine["RfInputLabel"] = x_fioLib.GetString(x_languageOffset + 3544);
            x_infoLine["CenterFreqLabel"] = x_fioLib.GetString(x_languageOffset + 3545);
            x_infoLine["SpanLabel"] = x_fioLib.GetString(x_languageOffset + 3546);
            x_infoLine["StartFreqLabel"] = x_fioLib.GetString(x_languageOffset + 3547);
            x_infoLine["StopFreqLabel"] = x_fioLib.GetString(x_languageOffset + 3548);
            x_infoLine["MeasModeLabel"] = x_fioLib.GetString(x_languageOffset + 3549);
            x_infoLine["RefLevelLabel"] = x_fioLib.GetString(x_languageOffset + 3550);
            x_infoLine["RefOffsetLabel"] = x_fioLib.GetString(x_languageOffset + 3551);
            x_infoLine["YvalueRangeLabel"] = x_fioLib.GetString(x_languageOffset + 3552);
            x_infoLine["MeasFormatLabel"] = x_fioLib.GetString(x_languageOffset + 3553);
            x_infoLine["TraceModeLabel"] = x_fioLib.GetString(x_languageOffset + 3554);
            x_infoLine["TraceDetectorLabel"] = x_fioLib.GetString(x_languageOffset + 3555);
            x_infoLine["CableLoss1Label"] = x_fioLib.GetString(x_languageOffset + 3530);
            x_infoLine["CableLoss2Label"] = x_fioLib.GetString(x_languageOffset + 3531);
            x_infoLine["LimitLineResultsLabel"] = x_fioLib.GetString(x_languageOffset + 3556);
            x_infoLine["UpperLimitLabel"] = x_fioLib.GetString(x_languageOffset + 3557);
            x_infoLine["LowerLimitLabel"] = x_fioLib.GetString(x_languageOffset + 3558);
            x_infoLine["UpperLimitTraceLabel"] = x_fioLib.GetString(x_languageOffset + 3559);
            x_infoLine["LowerLimitTraceLabel"] = x_fioLib.GetString(x_languageOffset + 3560);
            x_infoLine["OccupiedBwLabel"] = x_fioLib.GetString(x_languageOffset + 3511);
            x_infoLine["TdmaPowerLabel"] = x_fioLib.GetString(x_languageOffset + 3512);
            x_infoLine["HarmonicDistortionPowerLabel"] = x_fioLib.GetString(x_languageOffset + 3528);
            x_infoLine["HarmonicDistortionPercentageLabel"] = x_fioLib.GetString(x_languageOffset + 3527);
            x_infoLine["AmModulationDepthLabel"] = x_fioLib.GetString(x_languageOffset + 3529);
            x_infoLine["AclrTotalPassFailResultLabel"] = x_fioLib.GetString(x_languageOffset + 3523);
            x_infoLine["AclrAdjLabelLabel"] = x_fioLib.GetString(x_languageOffset + 3524);
            x_infoLine["AclrLowerLabel"] = x_fioLib.GetString(x_languageOffset + 3525);
            x_infoLine["AclrUpperLabel"] = x_fioLib.GetString(x_languageOffset + 3526);
            x_infoLine["CarrierToNoiseLabel"] = x_fioLib.GetString(x_languageOffset + 3587);
            x_infoLine["CarrierToInterferenceLabel"] = x_fioLib.GetString(x_languageOffset + 3588);
            x_infoLine["SemTxPowerLabel"] = x_fioLib.GetString(x_languageOffset + 3513);
            x_infoLine["SemTxBwLabel"] = x_fioLib.GetString(x_languageOffset + 3514);
            x_infoLine["SemTotalPassFailResultLabel"] = x_fioLib.GetString(x_languageOffset + 3515);
            x_infoLine["SemTitleLowerLabel"] = x_fioLib.GetString(x_languageOffset + 3516);
            x_infoLine["SemTitleUpperLabel"] = x_fioLib.GetString(x_languageOffset + 3517);
            x_infoLine["SemTitleRbwLabel"] = x_fioLib.GetString(x_languageOffset + 3518);
            x_infoLine["SemTitleFrequencyLabel"] = x_fioLib.GetString(x_languageOffset + 3519);
            x_infoLine["SemTitlePowerAbsLabel"] = x_fioLib.GetString(x_languageOffset + 3520);
            x_infoLine["SemTitlePowerRelLabel"] = x_fioLib.GetString(x_languageOffset + 3521);
            x_infoLine["SemTitleDeltaLimitLabel"] = x_fioLib.GetString(x_languageOffset + 3522);
            x_infoLine["SweepLabel"] = x_fioLib.GetString(x_languageOffset + 3539);
            x_infoLine["DigmodAntennaLabel"] = x_fioLib.GetString(x_languageOffset + 3571);
            x_infoLine["DigmodPnOffsetLabel"] = x_fioLib.GetString(x_languageOffset + 3568);
            x_infoLine["LteUpDownlinkLabel"] = x_fioLib.GetString(x_languageOffset + 3572);
            x_infoLine["ChannelNrLabel"] = x_fioLib.GetString(x_languageOffset + 3566);
            x_infoLine["WcdmaScramblingCodeLabel"] = x_fioLib.GetString(x_languageOffset + 3567);
            x_infoLine["LteChanBwLabel"] = x_fioLib.GetString(x_languageOffset + 3569);
            x_infoLine["LteCellLabel"] = x_fioLib.GetString(x_languageOffset + 3570);
            x_infoLine["SweepTimeLabel"] = x_fioLib.GetString(x_languageOffset + 3538); // Corresponding to measurement settings
            x_infoLine["CableModelLabel"] = x_fioLib.GetString(x_languageOffset + 3562);
            // These three trace settings columns hold captions even though their names lack the
            // Label suffix.
            x_infoLine["TraceSettings"] = x_fioLib.GetString(x_languageOffset + 3563);
            x_infoLine["Trace1Settings"] = x_fioLib.GetString(x_languageOffset + 3564);
            x_infoLine["Trace2Settings"] = x_fioLib.GetString(x_languageOffset + 3565);
            x_infoLine["DisplayLineLabel"] = x_fioLib.GetString(x_languageOffset + 3573);
            x_infoLine["BiasTLabel"] = x_fioLib.GetString(x_languageOffset + 3574);
            x_infoLine["SwitchPointLabel"] = x_fioLib.GetString(x_languageOffset + 3575);
            x_infoLine["SlotNumberLabel"] = x_fioLib.GetString(x_languageOffset + 3576);
            x_infoLine["MaxUsersLabel"] = x_fioLib.GetString(x_languageOffset + 3577);
            x_infoLine["MeasureTimeLabel"] = x_fioLib.GetString(x_languageOffset + 3579);
            x_infoLine["FixedFreqLabel"] = x_fioLib.GetString(x_languageOffset + 3578);
            x_infoLine["FixedPowerLabel"] = x_fioLib.GetString(x_languageOffset + 3581);
            x_infoLine["ScanStepLabel"] = x_fioLib.GetString(x_languageOffset + 3582);
            x_infoLine["TraceStyleLabel"] = x_fioLib.GetString(x_languageOffset + 3583);
            x_infoLine["ChannelTableLabel"] = x_fioLib.GetString(x_languageOffset + 3584);
            x_infoLine["PeakPowerLabel"] = x_fioLib.GetString(x_languageOffset + 3585);
            x_infoLine["PeakFreqLabel"] = x_fioLib.GetString(x_languageOffset + 3586);
            x_infoLine["SubframesLabel"] = x_fioLib.GetString(x_languageOffset + 3589);
            x_infoLine["CyclicPrefixLabel"] = x_fioLib.GetString(x_languageOffset + 3590);
            x_infoLine["CellIDStatusLabel"] = x_fioLib.GetString(x_languageOffset + 3591);
            
            // Exactly one CommonInfo row is added per call, so calling this twice leaves two
            // CommonInfo rows in the table.
            x_commonInfo.Rows.Add(x_infoLine);
        }
        /// <summary>
        /// Add all Passfail informations to the Xml File
        /// </summary>
        /// <returns>The the Passfail for Directory file</returns>
        private TreeContent.PassFailType AddFilePassFailInfos(TreeContent treeContent, ref List<DatasetXmlInfo> datasetXmlInfoList)
        {
            // The folder result starts at PASS, and only a child's FAIL can lower it. A file that
            // is unchecked, missing or not a dataset also falls through to this PASS value.
            TreeContent.PassFailType x_passFail = TreeContent.PassFailType.PASS;
            // Holds each child's result in turn; its NA start value is never returned.
            TreeContent.PassFailType x_passFailFile = TreeContent.PassFailType.NA;

            /****************************************************************************************/
            /********************************* DATA COLLECT PHASE ***********************************/
            /******************************* Also used for PassFail *********************************/
            /******************* Only get datasetXmlInfo which are checked **************************/
            /**************************************** FIRST *****************************************/
            /****************************************************************************************/
            if (treeContent.GetType() == typeof(TreeDirectory))
            {
                // The exact-type test sends only TreeDirectory itself here, so a subclass of it
                // would take the file branch instead.
                TreeDirectory _tempTreeDirectory = (TreeDirectory)treeContent;

                for (int i = 0; i < _tempTreeDirectory.List.Count; i++)
                {
                    // Recursion visits every child, checked or not, so the whole subtree is
                    // stamped before the folder itself; an NA or PASS child leaves the folder
                    // result alone.
                    x_passFailFile = AddFilePassFailInfos(_tempTreeDirectory.List[i], ref datasetXmlInfoList);
                    if (x_passFailFile == TreeContent.PassFailType.FAIL)
                    {
                        x_passFail = TreeContent.PassFailType.FAIL;
                    }
                }
                // A folder whose children are empty, unchecked or NA is stamped PASS. For example,
                // children FAIL, PASS and NA give FAIL, while children PASS and NA give PASS.
                treeContent.PassFail = x_passFail;
            }
            else
            {
                // Unchecked files keep their stored PassFail and return PASS, which cannot change
                // their parent's result.
                if (treeContent.Checked == TreeContent.CheckStatus.Unchecked)
                {
                    // Not selected for report generation
                }
                else
                {
                    // A missing file shows a message but still returns PASS, so its folder is not
                    // marked FAIL because of it.
                    if (File.Exists(treeContent.Tag))
                    {
                        // Only dataset files take part; checked images and other files keep their
                        // PassFail and return PASS.
                        if (Util.Util.IsValidDatasetExtension(treeContent.Tag))
                        {
                            // This is a linear search on FileName, using exact, case-sensitive
                            // string equality with the node's Tag. The first match wins, so
                            // duplicate names resolve to the first entry. The list is the one
                            // GetFileDatasetInfos fills; with no matching entry, the file returns
                            // NA.
                            int _nrInDatasetXmlInfoList = -1;
                            for (int i = 0; i < datasetXmlInfoList.Count; i++)
                            {
                                if (datasetXmlInfoList[i].FileName == treeContent.Tag)
                                {
                                    _nrInDatasetXmlInfoList = i;
                                    break;
                                }
                            }
                            // Info is not available
                            if (_nrInDatasetXmlInfoList == -1)
                            {
                                // Returns NA without touching the node's PassFail, and the parent
                                // treats that like PASS.
                                return TreeContent.PassFailType.NA;
                            }

                            // Check if a limitLine or QpLimit is fail
                            if (datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[0].LimitLineLowerResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[0].LimitLineUpperResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[1].LimitLineLowerResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[1].LimitLineUpperResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[2].LimitLineLowerResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[2].LimitLineUpperResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[3].LimitLineLowerResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[3].LimitLineUpperResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].SemTotalPassFailResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].AclrTotalPassFailResult.ToUpper() == "FAIL" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].DigModLimitsResult.ToUpper() == "FAIL")
                            {
                                // Any FAIL among the four limit lines' lower and upper results,
                                // the SEM total, the ACLR total or the DigMod limits makes the
                                // file FAIL. This test runs before the PASS test, so one failure
                                // outweighs any number of passes, and ToUpper lets Fail and FAIL
                                // match alike. The entry needs at least four limit line items and
                                // non-null result strings, or the test throws.
                                treeContent.PassFail = TreeContent.PassFailType.FAIL;
                            }
                            else if (datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[0].LimitLineLowerResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[0].LimitLineUpperResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[1].LimitLineLowerResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[1].LimitLineUpperResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[2].LimitLineLowerResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[2].LimitLineUpperResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[3].LimitLineLowerResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].datasetXmlLimitLineInfo[3].LimitLineUpperResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].SemTotalPassFailResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].AclrTotalPassFailResult.ToUpper() == "PASS" ||
                                datasetXmlInfoList[_nrInDatasetXmlInfoList].DigModLimitsResult.ToUpper() == "PASS")
                            {
                                treeContent.PassFail = TreeContent.PassFailType.PASS;
                            }
                            // When neither word appears, PassFail is not assigned and keeps
                            // whatever value the node already held, and that value is what gets
                            // returned.
                            x_passFail = treeContent.PassFail;
                        }
                    }
                    else
                    {
                        // Shows a modal message for each missing checked file, which pauses the
                        // walk until it is closed.
                        MessageBox.Show("File not found: " + treeContent.Tag);
                    }
                }
            }

            // Folders return their rolled-up result; files return their own result or the PASS
            // default.
            return x_passFail;
        }

        /// <summary>
        /// Add all Passfail informations to the Xml File
        /// </summary>
        private void AddFilePassFailInfosToXml(ref DataSet dataset, TreeContent treeContent, string Language)
        {
            // One empty DatasetXmlInfo is shared by every row this call emits, always with index
            // -1, whereas AddFileDatasetInfosToXmlFile passes real list positions.
            DatasetXmlInfo x_DatasetXmlInfo = new DatasetXmlInfo();
            // These report settings carry only the language; every flag is false, both strings are
            // empty and both numbers are zero.
            ReportSettings x_ReportSettings = new ReportSettings(false, false, false, false, Language, false, false, "", false, "", 0, 0);

            if (treeContent.GetType() == typeof(TreeDirectory))
            {
                // An unchecked directory produces no rows at all, neither for itself nor for
                // anything beneath it.
                bool x_isMainDirectory = false;
                if (treeContent.Checked != TreeContent.CheckStatus.Unchecked)
                {
                    // This is a reference comparison, so m_treeRoot must be the same node object
                    // the walk started from; only that node gets the Overall Result header with
                    // code 1.
                    x_isMainDirectory = (treeContent == m_treeRoot);
                    if (x_isMainDirectory)
                    {
                        // The PassFail values passed here are the ones AddFilePassFailInfos
                        // stamped, so that walk has to run first or stale values are reported.
                        AddFileDatasetInfoToXmlFile(
                            "Overall Result",
                            ref dataset,
                            x_DatasetXmlInfo,
                            -1,
                            x_ReportSettings,
                            treeContent.PassFail,
                            1,
                            "");
                    }
                    else
                    {
                        // Every other folder is headed by its Tag followed by Result, with code 3
                        // where the root uses 1.
                        AddFileDatasetInfoToXmlFile(
                            treeContent.Tag + " Result",
                            ref dataset,
                            x_DatasetXmlInfo,
                            -1,
                            x_ReportSettings,
                            treeContent.PassFail,
                            3,
                            "");
                    }

                    // Children are emitted in two passes: first one row for each checked child
                    // file or folder on this level, then one block per checked subfolder. So a
                    // folder's summary lists its subfolders before their contents. For example, a
                    // root with file a and folder B holding c gives Overall Result (1), a (2), B
                    // (2), B Result (3), c (4).
                    TreeDirectory _tempTreeDirectory = (TreeDirectory)treeContent;
                    for (int i = 0; i < _tempTreeDirectory.List.Count; i++)
                    {
                        if (_tempTreeDirectory.List[i].Checked != TreeContent.CheckStatus.Unchecked)
                        {
                            // A child qualifies when its Tag is an existing directory or a dataset
                            // file name, so checked images never get a row here.
                            if (Directory.Exists(_tempTreeDirectory.List[i].Tag) || Util.Util.IsValidDatasetExtension(_tempTreeDirectory.List[i].Tag))
                            {
                                if (x_isMainDirectory)
                                {
                                    // Direct children of the root use code 2 and children of
                                    // deeper folders use code 4; the empty string means no
                                    // password is passed.
                                    AddFileDatasetInfoToXmlFile(
                                        _tempTreeDirectory.List[i].Tag,
                                        ref dataset,
                                        x_DatasetXmlInfo,
                                        -1,
                                        x_ReportSettings,
                                        _tempTreeDirectory.List[i].PassFail,
                                        2,
                                        "");
                                }
                                else
                                {
                                    AddFileDatasetInfoToXmlFile(
                                        _tempTreeDirectory.List[i].Tag,
                                        ref dataset,
                                        x_DatasetXmlInfo,
                                        -1,
                                        x_ReportSettings,
                                        _tempTreeDirectory.List[i].PassFail,
                                        4,
                                        "");
                                }
                            }
                        }
                    }

                    // DIRECTORY...
                    for (int i = 0; i < _tempTreeDirectory.List.Count; i++)
                    {
                        // Only subfolders recurse, because files were fully handled by the first
                        // pass.
                        if (_tempTreeDirectory.List[i].GetType() == typeof(TreeDirectory))
                        {
                            if (_tempTreeDirectory.List[i].Checked != TreeContent.CheckStatus.Unchecked)
                            {
                                // The recursion repeats the header-plus-children pattern for the
                                // subfolder with the same language.
                                AddFilePassFailInfosToXml(ref dataset, _tempTreeDirectory.List[i], Language);
                            }
                        }
                    }
                }
            }
            else
            {
                if (treeContent.Checked != TreeContent.CheckStatus.Unchecked)
                {
                    // The file is valid
                    if (Util.Util.IsValidDatasetExtension(treeContent.Tag))
                    {
                        // A file handed in directly rather than as a child gets a code 0 row; only
                        // a node whose exact type is TreeFile supplies its PassWord, and any other
                        // node gets an empty one.
                        if (treeContent.GetType() == typeof(TreeFile))
                        {
                            TreeFile x_TreeFile = (TreeFile)treeContent;
                            AddFileDatasetInfoToXmlFile(treeContent.Tag,
                                                        ref dataset,
                                                        x_DatasetXmlInfo,
                                                        -1,
                                                        x_ReportSettings,
                                                        treeContent.PassFail,
                                                        0,
                                                        x_TreeFile.PassWord);
                        }
                        else
                        {
                            AddFileDatasetInfoToXmlFile(treeContent.Tag,
                                             ref dataset,
                                             x_DatasetXmlInfo,
                                             -1,
                                             x_ReportSettings,
                                             treeContent.PassFail,
                                             0,
                                             "");
                        }
                    }
                }
            }
        }

        // If a treedirectory given, it search for the files in the directory
        // has to give back the searched for datasetXmlInfo List as output
        /// <summary>
        /// Get the Dataset information of the given file
        /// </summary>
        /// <returns>True when all infos of the checked files could be read</returns>
        private bool GetFileDatasetInfos( ref int nrOfFiles,
                                                  int FileNrInDirectory,
                                                  TreeContent treeContent,
                                                  bool ShowMeasSetup,
                                                  bool ShowMarkers,
                                                  ref List<DatasetXmlInfo> datasetXmlInfoList,
                                                  ref GeneralXmlInfo generalXmlInfo)

        {
            // Starts true and turns false at the first failure; after that, no more entries are
            // added and false propagates to every caller up the tree.
            bool x_returnValue = true;
            if (treeContent.GetType() == typeof(TreeDirectory))
            {
                // FileNrInDirectory is passed by value, so this reset affects only the current
                // folder's loop, and the parent's count carries on unchanged after the recursive
                // call returns.
                FileNrInDirectory = 1; // reset nr in directory when a new directory came

                // Real recursive search
                TreeDirectory _tempTreeDirectory = (TreeDirectory)treeContent;

                for (int i = 0; i < _tempTreeDirectory.List.Count; i++)
                {
                    if (x_returnValue)
                    {
                        // Every child is visited, including unchecked ones, since the file branch
                        // itself skips unchecked nodes.
                        x_returnValue = GetFileDatasetInfos(ref nrOfFiles, FileNrInDirectory, _tempTreeDirectory.List[i], ShowMeasSetup, ShowMarkers, ref datasetXmlInfoList, ref generalXmlInfo);
                    }

                    // Breaking here leaves later siblings unread, so the list then ends with the
                    // entry of the failing file.
                    if (x_returnValue == false)
                    {
                        break;
                    }

                    // Only checked TreeFile children advance the in-folder number. For example,
                    // children checked x, unchecked y and checked z receive 1, 2 and 2, and the
                    // counter ends at 3.
                    if (_tempTreeDirectory.List[i].GetType() == typeof(TreeFile) && // is a file
                        _tempTreeDirectory.List[i].Checked != TreeContent.CheckStatus.Unchecked) // is not unchecked
                    {
                        FileNrInDirectory++;
                    }
                }
            }
            else
            {
                // Unchecked files add no list entry and do not advance nrOfFiles.
                if (treeContent.Checked == TreeContent.CheckStatus.Unchecked)
                {
                    // Not selected for report generation
                }
                else
                {
                    // The entry is appended before the file is checked for existence, so a missing
                    // or unknown file still leaves an entry in the list, and the Count - 1 index
                    // below always addresses this new entry.
                    datasetXmlInfoList.Add(new DatasetXmlInfo());
                    if (File.Exists(treeContent.Tag))
                    {
                        if (Util.Util.IsValidDatasetExtension(treeContent.Tag))
                        {
                            // Get the dataset info
                            if (x_returnValue)
                            {
                                // The node is cast to TreeFile, so any other non-directory node
                                // reaching here throws. GetDatasetInfo fills the new entry first,
                                // and GetDatasetXmlInfo runs only if that succeeded, also
                                // receiving the shared generalXmlInfo. Because nrOfFiles is passed
                                // by ref, numbering continues across folders: with the caller
                                // starting at 0, three checked files in two folders get 0, 1 and
                                // 2.
                                x_returnValue = GetDatasetInfo((TreeFile)treeContent, (short)nrOfFiles, datasetXmlInfoList[datasetXmlInfoList.Count - 1]);
                            }

                            if (x_returnValue)
                            {
                                x_returnValue = GetDatasetXmlInfo((TreeFile)treeContent, (short)nrOfFiles, generalXmlInfo, datasetXmlInfoList[datasetXmlInfoList.Count - 1]);
                            }
                        }
                        else if (Path.GetExtension(treeContent.Tag).ToLower() == ".png" || Path.GetExtension(treeContent.Tag).ToLower() == ".jpg" || Path.GetExtension(treeContent.Tag).ToLower() == ".bmp")
                        {
                            if (x_returnValue)
                            {
                                // Files ending in .png, .jpg or .bmp, matched case-insensitively,
                                // are copied into the entry by CopyBitmap with the same running
                                // number that datasets use.
                                x_returnValue = CopyBitmap(treeContent.Tag,(short) nrOfFiles, datasetXmlInfoList[datasetXmlInfoList.Count - 1]);
                            }
                        }
                        else
                        {
                            // Any other existing checked file ends the walk with false, yet
                            // nrOfFiles is still advanced for it.
                            x_returnValue = false; // unknown filetype
                        }
                        // Increment the NrOfFiles after adding
                        nrOfFiles++;
                    }
                    else
                    {
                        // A missing file shows a message and fails the walk without advancing
                        // nrOfFiles, though its empty entry stays in the list.
                        MessageBox.Show("File not found: " + treeContent.Tag);
                        x_returnValue = false; // File not found
                    }
                }

            }
            return x_returnValue;
        }

        /// <summary>
        /// Add all Dataset information to the Xml File
        /// </summary>
        private void AddFileDatasetInfosToXmlFile( ref DataSet dataset,
                                                               ref List<DatasetXmlInfo> datasetXmlInfoList,
                                                               ReportSettings reportSettings)
        {
            // Passes every list entry on in list order, including one appended for a file whose
            // read failed. Each call uses the real position i as the index, NA as the result, code
            // 0, and the entry's own FileName and PassWord.
            for (int i = 0; i < datasetXmlInfoList.Count; i++)
            {
                AddFileDatasetInfoToXmlFile(datasetXmlInfoList[i].FileName,
                                            ref dataset,
                                            datasetXmlInfoList[i],
                                            i,
                                            reportSettings,
                                            TreeContent.PassFailType.NA,
                                            0,
                                            datasetXmlInfoList[i].PassWord);
            }
        }
    }
}
