/*
 * Gathers the data that reports need for each dataset in the report tree and wires the form's
 * preview, print, save and design events to this controller. GetDatasetInfo drives an external
 * viewer through window messages in a fixed order: connect, password, bitmap export, then header
 * request. It reads the viewer's reply from the clipboard as one tab-separated line and copies its
 * columns into a DatasetXmlInfo, choosing a column layout by the application name in the first
 * column. GetDatasetXmlInfo reads the model, serial, site, comment, user and GPS fields through a
 * fresh FioLib instance. Both readers report a failure in a message box and return false rather
 * than throwing.
 */
namespace Report.Code.ModelViewController.Controller
{
	using System;
	using System.Windows.Forms;
	using System.IO;
	using System.Drawing.Printing;
	using Report.Code.FioLayer;
	using Report.Code.FioLayer.Interfaces;
	using Report.Code.ModelViewController.Model;
	using Report.Code.ModelViewController.View;
	using Report.Code.ModelViewController.View.Forms;

	/// <summary>
	/// Builds reports of the checked entries of the report tree.
	/// </summary>
	internal partial class ReportController
	{
		/// <summary>
		/// Form whose report events Connect subscribes to; assigned once in the constructor.
		/// </summary>
		private MeasReportGenForm m_form;
		/// <summary>
		/// Root of the report tree, handed in by the constructor and kept for the life of the
		/// controller.
		/// </summary>
		private TreeDirectory m_treeRoot;
		/// <summary>
		/// One message sender, created with the controller and reused for every dataset, so each
		/// GetDatasetInfo call sends through this same instance.
		/// </summary>
		private WindowMessageController wmc;

		/// <summary>
		/// Stores the form and tree root and creates the message sender; it does not subscribe to
		/// any form event, so Connect must be called before the form's report actions reach this
		/// controller.
		/// </summary>
		public ReportController(MeasReportGenForm form, TreeDirectory root)
		{
			m_form = form;
			m_treeRoot = root;
			wmc = new WindowMessageController();
		}

		/// <summary>
		/// Subscribes the handler methods of the same names to the form's four report events. Each
		/// += adds another delegate, so calling Connect twice makes every event run its handler
		/// twice.
		/// </summary>
		public void Connect()
		{
			m_form.PreviewReport += PreviewReport;
			m_form.PrintReport += PrintReport;
			m_form.SaveReport += SaveReport;
			m_form.DesignReport += DesignReport;
		}

		/// <summary>
		/// Fills datasetXmlInfo for one tree file and returns true only when every step succeeded.
		/// The file path and password come from the TreeFile, the bitmap path comes from FileNr,
		/// and all other fields come from the tab-separated header that the viewer places on the
		/// clipboard. Fields are only ever set, never cleared, so any value the caller left in
		/// datasetXmlInfo survives unless the chosen layout overwrites it. On failure the object
		/// may be partly filled, because values are stored column by column before an error can
		/// stop the parse.
		/// </summary>
		private bool GetDatasetInfo(TreeFile file, short FileNr, DatasetXmlInfo datasetXmlInfo)
		{
			// ec works as a gate: each later step runs only while it is still NoError, so the
			// first failing step decides the reported code and skips every step after it.
			ErrorCode ec = ErrorCode.NoError;

			// The path, password and bitmap name are stored before any message is sent, so they
			// are set even when a later step fails. The bitmap name is built as the temp folder, a
			// backslash, "File", FileNr and ".bmp". For example, FileNr 3 gives a name ending in
			// File3.bmp. Different file numbers keep their images apart, and reusing a number
			// reuses the same path.
			try
			{

				// store filepath in datasetInfo
				datasetXmlInfo.FileName = file.Tag;

				// store dataset password in datasetInfo
				datasetXmlInfo.PassWord = file.PassWord;

				// store bitmapfilename in datasetInfo
				datasetXmlInfo.BitmapFileName = Path.GetTempPath() + "\\" + "File" + FileNr.ToString() + ".bmp";

				// connect to ORION App *.dll
				if (ec == ErrorCode.NoError && wmc.SendWindowMessageToOrionView("Connect", 1000) == false)
				{
					// A false return from the first message stops everything that follows. The
					// password, bitmap and header requests are never sent, and the method reports
					// ConnectError.
					ec = ErrorCode.ConnectError;
				}

				// send password, the ORION App *.dll will use it for possible access to the file
				if (ec == ErrorCode.NoError && wmc.SendWindowMessageToOrionView("Password" + '\t' + file.PassWord, 1000) == false)
				{
					// The password travels in the same message as its tag, separated by a tab, and
					// it is sent before the bitmap and header requests that access the file.
					ec = ErrorCode.PasswordError;
				}

				// handle screenshot from ORION App *.dll
				if (ec == ErrorCode.NoError && wmc.SendWindowMessageToOrionView("DsToBmp" + '\t' + file.Tag + '\t' + datasetXmlInfo.BitmapFileName, 5000) == false)
				{
					// The bitmap request carries the dataset path and the target bitmap path as
					// two tab-separated fields. It is given a larger second argument, 5000, than
					// the other requests.
					ec = ErrorCode.BitmapError;
				}

				// receive preparsed header tab data from ORION App *.dll
				if (ec == ErrorCode.NoError && wmc.SendWindowMessageToOrionView("DsInfo", 2000) == false)
				{
					// A true return only means the request was sent without failure. The header
					// itself is not returned by the call; it is read from the clipboard in the
					// next block.
					ec = ErrorCode.InfoError;
				}

				// parse received data
				if (ec == ErrorCode.NoError)
				{

					// receive clipboard data
					string header = Clipboard.GetText();

					// clear content of clipboard
					Clipboard.Clear();

					// The clipboard is read and then cleared, so this header is not left behind
					// for the next dataset's read. Split on tabs keeps empty fields, so two
					// adjacent tabs still count as a column and the index positions below stay
					// fixed. Clipboard access in Windows Forms needs an STA thread; if it throws
					// here, the catch below reports LengthError.
					string[] columns = header.Split('\t');
					// The first column names the application and selects one column layout. Within
					// each layout, a length check marks a header the code understands, and a
					// mismatch becomes LengthError.
					switch (columns[0])
					{
						// This layout requires exactly 63 columns, so index 62, the last marker
						// search value read, is always present.
						case "Antenna & Cable Test":

							// is it an up-to-date parsed header?
							if (columns.Length == 63)
							{

								// store parsed header in datasetInfo
								datasetXmlInfo.ApplicationName = columns[0];
								// Columns 0 to 4 hold the application name, measurement name,
								// trace mode, format and x range. Column 5, the cable model, sits
								// between the x range and the center frequency, and columns 6 to
								// 15 hold the sweep settings.
								datasetXmlInfo.UnicodeMeasurementName = columns[1];
								datasetXmlInfo.datasetXmlTraceInfo[0].MeasMode = columns[2];
								datasetXmlInfo.datasetXmlTraceInfo[0].MeasFormat = columns[3];
								datasetXmlInfo.XValueRange = columns[4];
								datasetXmlInfo.CenterFreq = columns[6];
								datasetXmlInfo.Span = columns[7];
								datasetXmlInfo.StartFreq = columns[8];
								datasetXmlInfo.StopFreq = columns[9];
								datasetXmlInfo.MeasBw = columns[10];
								datasetXmlInfo.Points = columns[11];
								datasetXmlInfo.Suppression = columns[12];
								datasetXmlInfo.CalState = columns[13];
								datasetXmlInfo.TgPower = columns[14];
								datasetXmlInfo.RfAtt = columns[15];
								datasetXmlInfo.CableModelName = columns[5];
								datasetXmlInfo.InternalBiasTMode = columns[19];
								datasetXmlInfo.InternalBiasTVoltage = columns[20];
								datasetXmlInfo.InternalBiasTCurrent = columns[21];
								// This layout carries only one trace, so the trace count and
								// selected trace are fixed here instead of being read from the
								// header.
								datasetXmlInfo.NrOfTraces = 1;
								datasetXmlInfo.SelectedTrace = 0;
								// Limit lines use triplets of enabled, name and result: upper at
								// 22 to 24 and lower at 25 to 27. Then come the threshold pairs at
								// 28 to 31 and the display line at 32 and 33. Convert.ToInt16
								// throws on text that is not a number and on values outside the
								// short range, and the catch turns that into LengthError.
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperEnabled = Convert.ToInt16(columns[22]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerEnabled = Convert.ToInt16(columns[25]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperName = columns[23];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerName = columns[26];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperResult = columns[24];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerResult = columns[27];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineEnabled = Convert.ToInt16(columns[28]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineValue = columns[29];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineEnabled = Convert.ToInt16(columns[30]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineValue = columns[31];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineEnabled = Convert.ToInt16(columns[32]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineValue = columns[33];
								// The marker search range is the last group in this layout, at
								// columns 58 to 62.
								datasetXmlInfo.MarkerSearchRangeEnabled = Convert.ToInt16(columns[58]);
								datasetXmlInfo.MarkerSearchRange1Start = columns[59];
								datasetXmlInfo.MarkerSearchRange1Stop = columns[60];
								datasetXmlInfo.MarkerSearchRange2Start = columns[61];
								datasetXmlInfo.MarkerSearchRange2Stop = columns[62];
								// Trace 0's reference level, range and cable loss sit at 16 to 18,
								// between the sweep settings and the bias-tee fields at 19 to 21.
								datasetXmlInfo.datasetXmlTraceInfo[0].RefLevel = columns[16];
								datasetXmlInfo.datasetXmlTraceInfo[0].Range = columns[17];
								datasetXmlInfo.datasetXmlTraceInfo[0].CableLoss = columns[18];
								// The six markers use blocks of four columns (enabled, label, x,
								// y) starting at 34, so marker k begins at 34 + 4k. For example,
								// marker 5 uses columns 54, 55, 56 and 57.
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[34]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[38]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[42]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[46]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[50]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[54]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerLabel = columns[35];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerLabel = columns[39];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerLabel = columns[43];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerLabel = columns[47];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerLabel = columns[51];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerLabel = columns[55];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerXValue = columns[36];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerXValue = columns[40];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerXValue = columns[44];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerXValue = columns[48];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerXValue = columns[52];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerXValue = columns[56];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerYValue = columns[37];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerYValue = columns[41];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerYValue = columns[45];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerYValue = columns[49];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerYValue = columns[53];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerYValue = columns[57];

								// do this for cable loss measurements only..
								if (datasetXmlInfo.datasetXmlTraceInfo[0].MeasFormat == "Cable Loss")
								{
									datasetXmlInfo.HasMeasResults = true;
								}
							}
							else
							{
								// With any other column count, nothing from this layout is stored,
								// not even the application name.
								ec = ErrorCode.LengthError;
							}
							break;

						// Spectrum and Interference Analyzer share one layout. The length check
						// only asks for at least 90 columns, because extra result columns from 90
						// onward depend on the measurement mode.
						case "Spectrum":
						case "Interference Analyzer":
							// is it an up-to-date parsed header?
							if (columns.Length >= 90)
							{

								// Columns[2] selects which result columns to read. Each case reads
								// beyond index 89, so a header with too few columns for its mode
								// throws here, and the catch reports LengthError. The results are
								// stored before the common header fields, so a throw here leaves
								// the header fields unset. A mode not listed stores no results and
								// does not set HasMeasResults.
								switch (columns[2])
								{
									case "Channel Power":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.ChannelPowerLabel = columns[90];
										// Channel Power needs at least 92 columns: the label at 90
										// and the value at 91.
										datasetXmlInfo.ChannelPower = columns[91];
										datasetXmlInfo.HasMeasResults = true;
										break;

									case "Occupied Bandwidth":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.OccupiedBw = columns[90];
										datasetXmlInfo.HasMeasResults = true;
										break;

									case "TDMA Power":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.TdmaPower = columns[90];
										datasetXmlInfo.HasMeasResults = true;
										break;

									// ACLR reads up to column 154, so it needs at least 155
									// columns. The numbers of transmit and adjacent channels at 90
									// and 91 are stored as text, and all twelve power and adjacent
									// slots are filled whatever those counts say.
									case "ACLR":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.AclrNrOfTxChannels = columns[90];
										datasetXmlInfo.AclrNrOfAdjChannels = columns[91];
										// Power entries are label and power pairs starting at 92,
										// so entry i uses columns 92 + 2i and 93 + 2i. For
										// example, entry 11 uses 114 and 115.
										datasetXmlInfo.datasetXmlAclrPowerInfo[0].Label = columns[92];
										datasetXmlInfo.datasetXmlAclrPowerInfo[0].Power = columns[93];
										datasetXmlInfo.datasetXmlAclrPowerInfo[1].Label = columns[94];
										datasetXmlInfo.datasetXmlAclrPowerInfo[1].Power = columns[95];
										datasetXmlInfo.datasetXmlAclrPowerInfo[2].Label = columns[96];
										datasetXmlInfo.datasetXmlAclrPowerInfo[2].Power = columns[97];
										datasetXmlInfo.datasetXmlAclrPowerInfo[3].Label = columns[98];
										datasetXmlInfo.datasetXmlAclrPowerInfo[3].Power = columns[99];
										datasetXmlInfo.datasetXmlAclrPowerInfo[4].Label = columns[100];
										datasetXmlInfo.datasetXmlAclrPowerInfo[4].Power = columns[101];
										datasetXmlInfo.datasetXmlAclrPowerInfo[5].Label = columns[102];
										datasetXmlInfo.datasetXmlAclrPowerInfo[5].Power = columns[103];
										datasetXmlInfo.datasetXmlAclrPowerInfo[6].Label = columns[104];
										datasetXmlInfo.datasetXmlAclrPowerInfo[6].Power = columns[105];
										datasetXmlInfo.datasetXmlAclrPowerInfo[7].Label = columns[106];
										datasetXmlInfo.datasetXmlAclrPowerInfo[7].Power = columns[107];
										datasetXmlInfo.datasetXmlAclrPowerInfo[8].Label = columns[108];
										datasetXmlInfo.datasetXmlAclrPowerInfo[8].Power = columns[109];
										datasetXmlInfo.datasetXmlAclrPowerInfo[9].Label = columns[110];
										datasetXmlInfo.datasetXmlAclrPowerInfo[9].Power = columns[111];
										datasetXmlInfo.datasetXmlAclrPowerInfo[10].Label = columns[112];
										datasetXmlInfo.datasetXmlAclrPowerInfo[10].Power = columns[113];
										datasetXmlInfo.datasetXmlAclrPowerInfo[11].Label = columns[114];
										datasetXmlInfo.datasetXmlAclrPowerInfo[11].Power = columns[115];
										// After the twelve pairs come the total power label and
										// value at 116 and 117, then the overall pass or fail text
										// at 118.
										datasetXmlInfo.datasetXmlAclrTotalPowerInfo.Label = columns[116];
										datasetXmlInfo.datasetXmlAclrTotalPowerInfo.Power = columns[117];
										datasetXmlInfo.AclrTotalPassFailResult = columns[118];
										// Adjacent entries are triplets of label, lower and upper
										// starting at 119, so entry j begins at 119 + 3j. For
										// example, entry 11 uses 152, 153 and 154.
										datasetXmlInfo.datasetXmlAdjPowerInfo[0].Label = columns[119];
										datasetXmlInfo.datasetXmlAdjPowerInfo[0].Lower = columns[120];
										datasetXmlInfo.datasetXmlAdjPowerInfo[0].Upper = columns[121];
										datasetXmlInfo.datasetXmlAdjPowerInfo[1].Label = columns[122];
										datasetXmlInfo.datasetXmlAdjPowerInfo[1].Lower = columns[123];
										datasetXmlInfo.datasetXmlAdjPowerInfo[1].Upper = columns[124];
										datasetXmlInfo.datasetXmlAdjPowerInfo[2].Label = columns[125];
										datasetXmlInfo.datasetXmlAdjPowerInfo[2].Lower = columns[126];
										datasetXmlInfo.datasetXmlAdjPowerInfo[2].Upper = columns[127];
										datasetXmlInfo.datasetXmlAdjPowerInfo[3].Label = columns[128];
										datasetXmlInfo.datasetXmlAdjPowerInfo[3].Lower = columns[129];
										datasetXmlInfo.datasetXmlAdjPowerInfo[3].Upper = columns[130];
										datasetXmlInfo.datasetXmlAdjPowerInfo[4].Label = columns[131];
										datasetXmlInfo.datasetXmlAdjPowerInfo[4].Lower = columns[132];
										datasetXmlInfo.datasetXmlAdjPowerInfo[4].Upper = columns[133];
										datasetXmlInfo.datasetXmlAdjPowerInfo[5].Label = columns[134];
										datasetXmlInfo.datasetXmlAdjPowerInfo[5].Lower = columns[135];
										datasetXmlInfo.datasetXmlAdjPowerInfo[5].Upper = columns[136];
										datasetXmlInfo.datasetXmlAdjPowerInfo[6].Label = columns[137];
										datasetXmlInfo.datasetXmlAdjPowerInfo[6].Lower = columns[138];
										datasetXmlInfo.datasetXmlAdjPowerInfo[6].Upper = columns[139];
										datasetXmlInfo.datasetXmlAdjPowerInfo[7].Label = columns[140];
										datasetXmlInfo.datasetXmlAdjPowerInfo[7].Lower = columns[141];
										datasetXmlInfo.datasetXmlAdjPowerInfo[7].Upper = columns[142];
										datasetXmlInfo.datasetXmlAdjPowerInfo[8].Label = columns[143];
										datasetXmlInfo.datasetXmlAdjPowerInfo[8].Lower = columns[144];
										datasetXmlInfo.datasetXmlAdjPowerInfo[8].Upper = columns[145];
										datasetXmlInfo.datasetXmlAdjPowerInfo[9].Label = columns[146];
										datasetXmlInfo.datasetXmlAdjPowerInfo[9].Lower = columns[147];
										datasetXmlInfo.datasetXmlAdjPowerInfo[9].Upper = columns[148];
										datasetXmlInfo.datasetXmlAdjPowerInfo[10].Label = columns[149];
										datasetXmlInfo.datasetXmlAdjPowerInfo[10].Lower = columns[150];
										datasetXmlInfo.datasetXmlAdjPowerInfo[10].Upper = columns[151];
										datasetXmlInfo.datasetXmlAdjPowerInfo[11].Label = columns[152];
										datasetXmlInfo.datasetXmlAdjPowerInfo[11].Lower = columns[153];
										datasetXmlInfo.datasetXmlAdjPowerInfo[11].Upper = columns[154];
										datasetXmlInfo.HasMeasResults = true;
										break;

									// Carrier-to-Noise and Carrier-to-Interference each read a
									// single result column, 90.
									case "Carrier-to-Noise":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.CarrierToNoise = columns[90];
										datasetXmlInfo.HasMeasResults = true;
										break;

									case "Carrier-to-Interference":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.CarrierToInterference = columns[90];
										datasetXmlInfo.HasMeasResults = true;
										break;

									// The spectrum emission mask stores transmit power, bandwidth
									// and overall result at 90 to 92, followed by twenty rows of
									// eight columns. It reads up to index 252, so it needs at
									// least 253 columns.
									case "Spectrum Emission Mask":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.SemTxPower = columns[90];
										datasetXmlInfo.SemTxBw = columns[91];
										datasetXmlInfo.SemTotalPassFailResult = columns[92];

										// Row r begins at 93 + 8r, in the order range low, range
										// up, RBW, frequency, absolute power, relative power,
										// limit and limit result. For example, row 19 spans 245 to
										// 252.
										datasetXmlInfo.datasetXmlSemInfo[0].RangeLow = columns[93];
										datasetXmlInfo.datasetXmlSemInfo[0].RangeUp = columns[94];
										datasetXmlInfo.datasetXmlSemInfo[0].Rbw = columns[95];
										datasetXmlInfo.datasetXmlSemInfo[0].Frequency = columns[96];
										datasetXmlInfo.datasetXmlSemInfo[0].PowerAbs = columns[97];
										datasetXmlInfo.datasetXmlSemInfo[0].PowerRel = columns[98];
										datasetXmlInfo.datasetXmlSemInfo[0].Limit = columns[99];
										datasetXmlInfo.datasetXmlSemInfo[0].LimitResult = columns[100];

										datasetXmlInfo.datasetXmlSemInfo[1].RangeLow = columns[101];
										datasetXmlInfo.datasetXmlSemInfo[1].RangeUp = columns[102];
										datasetXmlInfo.datasetXmlSemInfo[1].Rbw = columns[103];
										datasetXmlInfo.datasetXmlSemInfo[1].Frequency = columns[104];
										datasetXmlInfo.datasetXmlSemInfo[1].PowerAbs = columns[105];
										datasetXmlInfo.datasetXmlSemInfo[1].PowerRel = columns[106];
										datasetXmlInfo.datasetXmlSemInfo[1].Limit = columns[107];
										datasetXmlInfo.datasetXmlSemInfo[1].LimitResult = columns[108];

										datasetXmlInfo.datasetXmlSemInfo[2].RangeLow = columns[109];
										datasetXmlInfo.datasetXmlSemInfo[2].RangeUp = columns[110];
										datasetXmlInfo.datasetXmlSemInfo[2].Rbw = columns[111];
										datasetXmlInfo.datasetXmlSemInfo[2].Frequency = columns[112];
										datasetXmlInfo.datasetXmlSemInfo[2].PowerAbs = columns[113];
										datasetXmlInfo.datasetXmlSemInfo[2].PowerRel = columns[114];
										datasetXmlInfo.datasetXmlSemInfo[2].Limit = columns[115];
										datasetXmlInfo.datasetXmlSemInfo[2].LimitResult = columns[116];

										datasetXmlInfo.datasetXmlSemInfo[3].RangeLow = columns[117];
										datasetXmlInfo.datasetXmlSemInfo[3].RangeUp = columns[118];
										datasetXmlInfo.datasetXmlSemInfo[3].Rbw = columns[119];
										datasetXmlInfo.datasetXmlSemInfo[3].Frequency = columns[120];
										datasetXmlInfo.datasetXmlSemInfo[3].PowerAbs = columns[121];
										datasetXmlInfo.datasetXmlSemInfo[3].PowerRel = columns[122];
										datasetXmlInfo.datasetXmlSemInfo[3].Limit = columns[123];
										datasetXmlInfo.datasetXmlSemInfo[3].LimitResult = columns[124];

										datasetXmlInfo.datasetXmlSemInfo[4].RangeLow = columns[125];
										datasetXmlInfo.datasetXmlSemInfo[4].RangeUp = columns[126];
										datasetXmlInfo.datasetXmlSemInfo[4].Rbw = columns[127];
										datasetXmlInfo.datasetXmlSemInfo[4].Frequency = columns[128];
										datasetXmlInfo.datasetXmlSemInfo[4].PowerAbs = columns[129];
										datasetXmlInfo.datasetXmlSemInfo[4].PowerRel = columns[130];
										datasetXmlInfo.datasetXmlSemInfo[4].Limit = columns[131];
										datasetXmlInfo.datasetXmlSemInfo[4].LimitResult = columns[132];

										datasetXmlInfo.datasetXmlSemInfo[5].RangeLow = columns[133];
										datasetXmlInfo.datasetXmlSemInfo[5].RangeUp = columns[134];
										datasetXmlInfo.datasetXmlSemInfo[5].Rbw = columns[135];
										datasetXmlInfo.datasetXmlSemInfo[5].Frequency = columns[136];
										datasetXmlInfo.datasetXmlSemInfo[5].PowerAbs = columns[137];
										datasetXmlInfo.datasetXmlSemInfo[5].PowerRel = columns[138];
										datasetXmlInfo.datasetXmlSemInfo[5].Limit = columns[139];
										datasetXmlInfo.datasetXmlSemInfo[5].LimitResult = columns[140];

										datasetXmlInfo.datasetXmlSemInfo[6].RangeLow = columns[141];
										datasetXmlInfo.datasetXmlSemInfo[6].RangeUp = columns[142];
										datasetXmlInfo.datasetXmlSemInfo[6].Rbw = columns[143];
										datasetXmlInfo.datasetXmlSemInfo[6].Frequency = columns[144];
										datasetXmlInfo.datasetXmlSemInfo[6].PowerAbs = columns[145];
										datasetXmlInfo.datasetXmlSemInfo[6].PowerRel = columns[146];
										datasetXmlInfo.datasetXmlSemInfo[6].Limit = columns[147];
										datasetXmlInfo.datasetXmlSemInfo[6].LimitResult = columns[148];

										datasetXmlInfo.datasetXmlSemInfo[7].RangeLow = columns[149];
										datasetXmlInfo.datasetXmlSemInfo[7].RangeUp = columns[150];
										datasetXmlInfo.datasetXmlSemInfo[7].Rbw = columns[151];
										datasetXmlInfo.datasetXmlSemInfo[7].Frequency = columns[152];
										datasetXmlInfo.datasetXmlSemInfo[7].PowerAbs = columns[153];
										datasetXmlInfo.datasetXmlSemInfo[7].PowerRel = columns[154];
										datasetXmlInfo.datasetXmlSemInfo[7].Limit = columns[155];
										datasetXmlInfo.datasetXmlSemInfo[7].LimitResult = columns[156];

										datasetXmlInfo.datasetXmlSemInfo[8].RangeLow = columns[157];
										datasetXmlInfo.datasetXmlSemInfo[8].RangeUp = columns[158];
										datasetXmlInfo.datasetXmlSemInfo[8].Rbw = columns[159];
										datasetXmlInfo.datasetXmlSemInfo[8].Frequency = columns[160];
										datasetXmlInfo.datasetXmlSemInfo[8].PowerAbs = columns[161];
										datasetXmlInfo.datasetXmlSemInfo[8].PowerRel = columns[162];
										datasetXmlInfo.datasetXmlSemInfo[8].Limit = columns[163];
										datasetXmlInfo.datasetXmlSemInfo[8].LimitResult = columns[164];

										datasetXmlInfo.datasetXmlSemInfo[9].RangeLow = columns[165];
										datasetXmlInfo.datasetXmlSemInfo[9].RangeUp = columns[166];
										datasetXmlInfo.datasetXmlSemInfo[9].Rbw = columns[167];
										datasetXmlInfo.datasetXmlSemInfo[9].Frequency = columns[168];
										datasetXmlInfo.datasetXmlSemInfo[9].PowerAbs = columns[169];
										datasetXmlInfo.datasetXmlSemInfo[9].PowerRel = columns[170];
										datasetXmlInfo.datasetXmlSemInfo[9].Limit = columns[171];
										datasetXmlInfo.datasetXmlSemInfo[9].LimitResult = columns[172];

										datasetXmlInfo.datasetXmlSemInfo[10].RangeLow = columns[173];
										datasetXmlInfo.datasetXmlSemInfo[10].RangeUp = columns[174];
										datasetXmlInfo.datasetXmlSemInfo[10].Rbw = columns[175];
										datasetXmlInfo.datasetXmlSemInfo[10].Frequency = columns[176];
										datasetXmlInfo.datasetXmlSemInfo[10].PowerAbs = columns[177];
										datasetXmlInfo.datasetXmlSemInfo[10].PowerRel = columns[178];
										datasetXmlInfo.datasetXmlSemInfo[10].Limit = columns[179];
										datasetXmlInfo.datasetXmlSemInfo[10].LimitResult = columns[180];

										datasetXmlInfo.datasetXmlSemInfo[11].RangeLow = columns[181];
										datasetXmlInfo.datasetXmlSemInfo[11].RangeUp = columns[182];
										datasetXmlInfo.datasetXmlSemInfo[11].Rbw = columns[183];
										datasetXmlInfo.datasetXmlSemInfo[11].Frequency = columns[184];
										datasetXmlInfo.datasetXmlSemInfo[11].PowerAbs = columns[185];
										datasetXmlInfo.datasetXmlSemInfo[11].PowerRel = columns[186];
										datasetXmlInfo.datasetXmlSemInfo[11].Limit = columns[187];
										datasetXmlInfo.datasetXmlSemInfo[11].LimitResult = columns[188];

										datasetXmlInfo.datasetXmlSemInfo[12].RangeLow = columns[189];
										datasetXmlInfo.datasetXmlSemInfo[12].RangeUp = columns[190];
										datasetXmlInfo.datasetXmlSemInfo[12].Rbw = columns[191];
										datasetXmlInfo.datasetXmlSemInfo[12].Frequency = columns[192];
										datasetXmlInfo.datasetXmlSemInfo[12].PowerAbs = columns[193];
										datasetXmlInfo.datasetXmlSemInfo[12].PowerRel = columns[194];
										datasetXmlInfo.datasetXmlSemInfo[12].Limit = columns[195];
										datasetXmlInfo.datasetXmlSemInfo[12].LimitResult = columns[196];

										datasetXmlInfo.datasetXmlSemInfo[13].RangeLow = columns[197];
										datasetXmlInfo.datasetXmlSemInfo[13].RangeUp = columns[198];
										datasetXmlInfo.datasetXmlSemInfo[13].Rbw = columns[199];
										datasetXmlInfo.datasetXmlSemInfo[13].Frequency = columns[200];
										datasetXmlInfo.datasetXmlSemInfo[13].PowerAbs = columns[201];
										datasetXmlInfo.datasetXmlSemInfo[13].PowerRel = columns[202];
										datasetXmlInfo.datasetXmlSemInfo[13].Limit = columns[203];
										datasetXmlInfo.datasetXmlSemInfo[13].LimitResult = columns[204];

										datasetXmlInfo.datasetXmlSemInfo[14].RangeLow = columns[205];
										datasetXmlInfo.datasetXmlSemInfo[14].RangeUp = columns[206];
										datasetXmlInfo.datasetXmlSemInfo[14].Rbw = columns[207];
										datasetXmlInfo.datasetXmlSemInfo[14].Frequency = columns[208];
										datasetXmlInfo.datasetXmlSemInfo[14].PowerAbs = columns[209];
										datasetXmlInfo.datasetXmlSemInfo[14].PowerRel = columns[210];
										datasetXmlInfo.datasetXmlSemInfo[14].Limit = columns[211];
										datasetXmlInfo.datasetXmlSemInfo[14].LimitResult = columns[212];

										datasetXmlInfo.datasetXmlSemInfo[15].RangeLow = columns[213];
										datasetXmlInfo.datasetXmlSemInfo[15].RangeUp = columns[214];
										datasetXmlInfo.datasetXmlSemInfo[15].Rbw = columns[215];
										datasetXmlInfo.datasetXmlSemInfo[15].Frequency = columns[216];
										datasetXmlInfo.datasetXmlSemInfo[15].PowerAbs = columns[217];
										datasetXmlInfo.datasetXmlSemInfo[15].PowerRel = columns[218];
										datasetXmlInfo.datasetXmlSemInfo[15].Limit = columns[219];
										datasetXmlInfo.datasetXmlSemInfo[15].LimitResult = columns[220];

										datasetXmlInfo.datasetXmlSemInfo[16].RangeLow = columns[221];
										datasetXmlInfo.datasetXmlSemInfo[16].RangeUp = columns[222];
										datasetXmlInfo.datasetXmlSemInfo[16].Rbw = columns[223];
										datasetXmlInfo.datasetXmlSemInfo[16].Frequency = columns[224];
										datasetXmlInfo.datasetXmlSemInfo[16].PowerAbs = columns[225];
										datasetXmlInfo.datasetXmlSemInfo[16].PowerRel = columns[226];
										datasetXmlInfo.datasetXmlSemInfo[16].Limit = columns[227];
										datasetXmlInfo.datasetXmlSemInfo[16].LimitResult = columns[228];

										datasetXmlInfo.datasetXmlSemInfo[17].RangeLow = columns[229];
										datasetXmlInfo.datasetXmlSemInfo[17].RangeUp = columns[230];
										datasetXmlInfo.datasetXmlSemInfo[17].Rbw = columns[231];
										datasetXmlInfo.datasetXmlSemInfo[17].Frequency = columns[232];
										datasetXmlInfo.datasetXmlSemInfo[17].PowerAbs = columns[233];
										datasetXmlInfo.datasetXmlSemInfo[17].PowerRel = columns[234];
										datasetXmlInfo.datasetXmlSemInfo[17].Limit = columns[235];
										datasetXmlInfo.datasetXmlSemInfo[17].LimitResult = columns[236];

										datasetXmlInfo.datasetXmlSemInfo[18].RangeLow = columns[237];
										datasetXmlInfo.datasetXmlSemInfo[18].RangeUp = columns[238];
										datasetXmlInfo.datasetXmlSemInfo[18].Rbw = columns[239];
										datasetXmlInfo.datasetXmlSemInfo[18].Frequency = columns[240];
										datasetXmlInfo.datasetXmlSemInfo[18].PowerAbs = columns[241];
										datasetXmlInfo.datasetXmlSemInfo[18].PowerRel = columns[242];
										datasetXmlInfo.datasetXmlSemInfo[18].Limit = columns[243];
										datasetXmlInfo.datasetXmlSemInfo[18].LimitResult = columns[244];

										datasetXmlInfo.datasetXmlSemInfo[19].RangeLow = columns[245];
										datasetXmlInfo.datasetXmlSemInfo[19].RangeUp = columns[246];
										datasetXmlInfo.datasetXmlSemInfo[19].Rbw = columns[247];
										datasetXmlInfo.datasetXmlSemInfo[19].Frequency = columns[248];
										datasetXmlInfo.datasetXmlSemInfo[19].PowerAbs = columns[249];
										datasetXmlInfo.datasetXmlSemInfo[19].PowerRel = columns[250];
										datasetXmlInfo.datasetXmlSemInfo[19].Limit = columns[251];
										datasetXmlInfo.datasetXmlSemInfo[19].LimitResult = columns[252];
										datasetXmlInfo.HasMeasResults = true;
										break;

									// Harmonic distortion reads two columns: power at 90 and
									// percentage at 91.
									case "Harmonic Distortion":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.HarmonicDistortionPower = columns[90];
										datasetXmlInfo.HarmonicDistortionPercentage = columns[91];
										datasetXmlInfo.HasMeasResults = true;
										break;

									case "AM Modulation Depth":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.AmModulationDepth = columns[90];
										datasetXmlInfo.HasMeasResults = true;
										break;

									// Spurious emission uses four rows of five columns (range low,
									// range up, RBW, frequency, power) from 90, so row r begins at
									// 90 + 5r. Row 3 ends at column 109, so at least 110 columns
									// are needed.
									case "3GPP BTS Spurious Emission":

										// store parsed measurement results in datasetInfo
										datasetXmlInfo.datasetXmlSpurEmInfo[0].RangeLow = columns[90];
										datasetXmlInfo.datasetXmlSpurEmInfo[0].RangeUp = columns[91];
										datasetXmlInfo.datasetXmlSpurEmInfo[0].Rbw = columns[92];
										datasetXmlInfo.datasetXmlSpurEmInfo[0].Frequency = columns[93];
										datasetXmlInfo.datasetXmlSpurEmInfo[0].Power = columns[94];

										datasetXmlInfo.datasetXmlSpurEmInfo[1].RangeLow = columns[95];
										datasetXmlInfo.datasetXmlSpurEmInfo[1].RangeUp = columns[96];
										datasetXmlInfo.datasetXmlSpurEmInfo[1].Rbw = columns[97];
										datasetXmlInfo.datasetXmlSpurEmInfo[1].Frequency = columns[98];
										datasetXmlInfo.datasetXmlSpurEmInfo[1].Power = columns[99];

										datasetXmlInfo.datasetXmlSpurEmInfo[2].RangeLow = columns[100];
										datasetXmlInfo.datasetXmlSpurEmInfo[2].RangeUp = columns[101];
										datasetXmlInfo.datasetXmlSpurEmInfo[2].Rbw = columns[102];
										datasetXmlInfo.datasetXmlSpurEmInfo[2].Frequency = columns[103];
										datasetXmlInfo.datasetXmlSpurEmInfo[2].Power = columns[104];

										datasetXmlInfo.datasetXmlSpurEmInfo[3].RangeLow = columns[105];
										datasetXmlInfo.datasetXmlSpurEmInfo[3].RangeUp = columns[106];
										datasetXmlInfo.datasetXmlSpurEmInfo[3].Rbw = columns[107];
										datasetXmlInfo.datasetXmlSpurEmInfo[3].Frequency = columns[108];
										datasetXmlInfo.datasetXmlSpurEmInfo[3].Power = columns[109];
										datasetXmlInfo.HasMeasResults = true;
										break;

								}

								// store parsed header in datasetInfo
								datasetXmlInfo.ApplicationName = columns[0];
								// The common header runs after the mode-specific results for every
								// mode, including unlisted ones. Unlike the Antenna & Cable Test
								// layout, there is no cable model column here, so the center
								// frequency moves to column 4.
								datasetXmlInfo.UnicodeMeasurementName = columns[1];
								datasetXmlInfo.datasetXmlTraceInfo[0].MeasMode = columns[2];
								datasetXmlInfo.XValueRange = columns[3];
								datasetXmlInfo.CenterFreq = columns[4];
								datasetXmlInfo.Span = columns[5];
								datasetXmlInfo.StartFreq = columns[6];
								datasetXmlInfo.StopFreq = columns[7];
								// Sweep time at 8 and video bandwidth at 10 appear in this layout,
								// and columns 12 and 13 hold the RF input and attenuation.
								datasetXmlInfo.SweepTime = columns[8];
								datasetXmlInfo.MeasBw = columns[9];
								datasetXmlInfo.Vbw = columns[10];
								datasetXmlInfo.Points = columns[11];
								datasetXmlInfo.RfInput = columns[12];
								datasetXmlInfo.RfAtt = columns[13];
								datasetXmlInfo.InternalBiasTMode = columns[22];
								datasetXmlInfo.InternalBiasTVoltage = columns[23];
								datasetXmlInfo.InternalBiasTCurrent = columns[24];
								// The trace count and selected trace come from columns 18 and 19.
								// A non-numeric value there throws, and the catch reports
								// LengthError.
								datasetXmlInfo.NrOfTraces = Convert.ToInt16(columns[18]);
								datasetXmlInfo.SelectedTrace = Convert.ToInt16(columns[19]);
								// Limit lines use the same triplet order as elsewhere, shifted:
								// upper at 25 to 27, lower at 28 to 30, thresholds at 31 to 34 and
								// the display line at 35 and 36.
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperEnabled = Convert.ToInt16(columns[25]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerEnabled = Convert.ToInt16(columns[28]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperName = columns[26];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerName = columns[29];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperResult = columns[27];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerResult = columns[30];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineEnabled = Convert.ToInt16(columns[31]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineValue = columns[32];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineEnabled = Convert.ToInt16(columns[33]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineValue = columns[34];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineEnabled = Convert.ToInt16(columns[35]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineValue = columns[36];
								// The marker search range sits at 85 to 89, the last columns
								// before the mode-specific results start at 90.
								datasetXmlInfo.MarkerSearchRangeEnabled = Convert.ToInt16(columns[85]);
								datasetXmlInfo.MarkerSearchRange1Start = columns[86];
								datasetXmlInfo.MarkerSearchRange1Stop = columns[87];
								datasetXmlInfo.MarkerSearchRange2Start = columns[88];
								datasetXmlInfo.MarkerSearchRange2Stop = columns[89];
								datasetXmlInfo.datasetXmlTraceInfo[0].RefLevel = columns[20];
								datasetXmlInfo.datasetXmlTraceInfo[0].Range = columns[21];
								// Trace mode and detector come in pairs: trace 0 at 14 and 15,
								// trace 1 at 16 and 17.
								datasetXmlInfo.datasetXmlTraceInfo[0].TraceMode = columns[14];
								datasetXmlInfo.datasetXmlTraceInfo[0].TraceDetector = columns[15];
								datasetXmlInfo.datasetXmlTraceInfo[1].TraceMode = columns[16];
								datasetXmlInfo.datasetXmlTraceInfo[1].TraceDetector = columns[17];
								// Trace 0 markers use blocks of four columns (enabled, label, x,
								// y) from 37, so marker k starts at 37 + 4k; marker 5 uses 57 to
								// 60.
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[37]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[41]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[45]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[49]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[53]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[57]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerLabel = columns[38];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerLabel = columns[42];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerLabel = columns[46];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerLabel = columns[50];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerLabel = columns[54];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerLabel = columns[58];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerXValue = columns[39];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerXValue = columns[43];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerXValue = columns[47];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerXValue = columns[51];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerXValue = columns[55];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerXValue = columns[59];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerYValue = columns[40];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerYValue = columns[44];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerYValue = columns[48];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerYValue = columns[52];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerYValue = columns[56];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerYValue = columns[60];
								// Trace 1 markers continue directly after trace 0's, from 61, so
								// marker k starts at 61 + 4k. Marker 5 uses 81 to 84, which ends
								// just before the search range at 85.
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[61]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[65]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[69]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[73]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[77]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[81]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerLabel = columns[62];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerLabel = columns[66];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerLabel = columns[70];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerLabel = columns[74];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerLabel = columns[78];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerLabel = columns[82];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerXValue = columns[63];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerXValue = columns[67];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerXValue = columns[71];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerXValue = columns[75];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerXValue = columns[79];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerXValue = columns[83];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerYValue = columns[64];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerYValue = columns[68];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerYValue = columns[72];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerYValue = columns[76];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerYValue = columns[80];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerYValue = columns[84];

							}
							else
							{
								// Fewer than 90 columns means nothing from this layout is stored.
								ec = ErrorCode.LengthError;
							}
							break;

						// These three applications share one layout of exactly 175 columns, so the
						// highest index read, 174, is always present.
						case "Network Analyzer":
						case "Vector Voltmeter":
						case "Distance to Fault":
							// is it an up-to-date parsed header?
							if (columns.Length == 175)
							{

								// store parsed header in datasetInfo
								datasetXmlInfo.ApplicationName = columns[0];
								datasetXmlInfo.UnicodeMeasurementName = columns[1];
								datasetXmlInfo.datasetXmlTraceInfo[0].MeasMode = columns[2];
								// This layout has a measurement mode per trace: trace 0 at column
								// 2 and trace 1 at column 3. Every index after that is shifted by
								// one compared with the Antenna & Cable Test layout.
								datasetXmlInfo.datasetXmlTraceInfo[1].MeasMode = columns[3];
								datasetXmlInfo.XValueRange = columns[4];
								datasetXmlInfo.CenterFreq = columns[6];
								datasetXmlInfo.Span = columns[7];
								datasetXmlInfo.StartFreq = columns[8];
								datasetXmlInfo.StopFreq = columns[9];
								datasetXmlInfo.SweepTime = columns[10];
								datasetXmlInfo.MeasBw = columns[11];
								datasetXmlInfo.Points = columns[12];
								datasetXmlInfo.Suppression = columns[13];
								datasetXmlInfo.TgPower = columns[14];
								datasetXmlInfo.RfAtt = columns[15];
								datasetXmlInfo.CalState = columns[16];
								datasetXmlInfo.CableModelName = columns[5];
								datasetXmlInfo.InternalBiasTMode = columns[27];
								datasetXmlInfo.InternalBiasTVoltage = columns[28];
								datasetXmlInfo.InternalBiasTCurrent = columns[29];
								// Unlike the Antenna & Cable Test layout, the trace count and
								// selected trace come from the header, at columns 17 and 18.
								datasetXmlInfo.NrOfTraces = Convert.ToInt16(columns[17]);
								datasetXmlInfo.SelectedTrace = Convert.ToInt16(columns[18]);
								// Four limit line blocks of ten columns start at 30, so block t
								// begins at 30 + 10t. For example, block 3 has its upper enabled
								// flag at 60 and its lower enabled flag at 63.
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperEnabled = Convert.ToInt16(columns[30]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerEnabled = Convert.ToInt16(columns[33]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperName = columns[31];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerName = columns[34];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperResult = columns[32];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerResult = columns[35];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineEnabled = Convert.ToInt16(columns[36]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineValue = columns[37];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineEnabled = Convert.ToInt16(columns[38]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineValue = columns[39];
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LimitLineUpperEnabled = Convert.ToInt16(columns[40]);
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LimitLineLowerEnabled = Convert.ToInt16(columns[43]);
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LimitLineUpperName = columns[41];
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LimitLineLowerName = columns[44];
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LimitLineUpperResult = columns[42];
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LimitLineLowerResult = columns[45];
								datasetXmlInfo.datasetXmlLimitLineInfo[1].UpperThresholdLineEnabled = Convert.ToInt16(columns[46]);
								datasetXmlInfo.datasetXmlLimitLineInfo[1].UpperThresholdLineValue = columns[47];
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LowerThresholdLineEnabled = Convert.ToInt16(columns[48]);
								datasetXmlInfo.datasetXmlLimitLineInfo[1].LowerThresholdLineValue = columns[49];
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LimitLineUpperEnabled = Convert.ToInt16(columns[50]);
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LimitLineLowerEnabled = Convert.ToInt16(columns[53]);
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LimitLineUpperName = columns[51];
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LimitLineLowerName = columns[54];
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LimitLineUpperResult = columns[52];
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LimitLineLowerResult = columns[55];
								datasetXmlInfo.datasetXmlLimitLineInfo[2].UpperThresholdLineEnabled = Convert.ToInt16(columns[56]);
								datasetXmlInfo.datasetXmlLimitLineInfo[2].UpperThresholdLineValue = columns[57];
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LowerThresholdLineEnabled = Convert.ToInt16(columns[58]);
								datasetXmlInfo.datasetXmlLimitLineInfo[2].LowerThresholdLineValue = columns[59];
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LimitLineUpperEnabled = Convert.ToInt16(columns[60]);
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LimitLineLowerEnabled = Convert.ToInt16(columns[63]);
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LimitLineUpperName = columns[61];
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LimitLineLowerName = columns[64];
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LimitLineUpperResult = columns[62];
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LimitLineLowerResult = columns[65];
								datasetXmlInfo.datasetXmlLimitLineInfo[3].UpperThresholdLineEnabled = Convert.ToInt16(columns[66]);
								datasetXmlInfo.datasetXmlLimitLineInfo[3].UpperThresholdLineValue = columns[67];
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LowerThresholdLineEnabled = Convert.ToInt16(columns[68]);
								datasetXmlInfo.datasetXmlLimitLineInfo[3].LowerThresholdLineValue = columns[69];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineEnabled = Convert.ToInt16(columns[70]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineValue = columns[71];
								datasetXmlInfo.datasetXmlLimitLineInfo[1].DisplayLineEnabled = Convert.ToInt16(columns[72]);
								datasetXmlInfo.datasetXmlLimitLineInfo[1].DisplayLineValue = columns[73];
								// The marker search range is the last group, at 170 to 174.
								datasetXmlInfo.MarkerSearchRangeEnabled = Convert.ToInt16(columns[170]);
								datasetXmlInfo.MarkerSearchRange1Start = columns[171];
								datasetXmlInfo.MarkerSearchRange1Stop = columns[172];
								datasetXmlInfo.MarkerSearchRange2Start = columns[173];
								datasetXmlInfo.MarkerSearchRange2Stop = columns[174];
								// Reference level, range, format and cable loss are read for
								// traces 0 and 1 only, from 19 to 22 and 23 to 26.
								datasetXmlInfo.datasetXmlTraceInfo[0].RefLevel = columns[19];
								datasetXmlInfo.datasetXmlTraceInfo[0].Range = columns[20];
								datasetXmlInfo.datasetXmlTraceInfo[0].MeasFormat = columns[21];
								datasetXmlInfo.datasetXmlTraceInfo[0].CableLoss = columns[22];
								datasetXmlInfo.datasetXmlTraceInfo[1].RefLevel = columns[23];
								datasetXmlInfo.datasetXmlTraceInfo[1].Range = columns[24];
								datasetXmlInfo.datasetXmlTraceInfo[1].MeasFormat = columns[25];
								datasetXmlInfo.datasetXmlTraceInfo[1].CableLoss = columns[26];

								// This test must follow the MeasFormat assignments on the two
								// lines above. If either trace reports cable loss, the dataset is
								// marked as having results.
								if ((datasetXmlInfo.datasetXmlTraceInfo[0].MeasFormat == "Cable Loss") || (datasetXmlInfo.datasetXmlTraceInfo[1].MeasFormat == "Cable Loss"))
								{
									datasetXmlInfo.HasMeasResults = true;
								}

								// Markers for four traces follow from column 74, 24 columns per
								// trace and 4 per marker, so trace t marker k begins at 74 + 24t +
								// 4k. For example, trace 3 marker 5 begins at 166 and its y value
								// is at 169.
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[74]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[78]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[82]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[86]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[90]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[94]);
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerLabel = columns[75];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerLabel = columns[79];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerLabel = columns[83];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerLabel = columns[87];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerLabel = columns[91];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerLabel = columns[95];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerXValue = columns[76];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerXValue = columns[80];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerXValue = columns[84];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerXValue = columns[88];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerXValue = columns[92];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerXValue = columns[96];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerYValue = columns[77];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerYValue = columns[81];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerYValue = columns[85];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerYValue = columns[89];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerYValue = columns[93];
								datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerYValue = columns[97];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[98]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[102]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[106]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[110]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[114]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[118]);
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerLabel = columns[99];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerLabel = columns[103];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerLabel = columns[107];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerLabel = columns[111];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerLabel = columns[115];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerLabel = columns[119];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerXValue = columns[100];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerXValue = columns[104];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerXValue = columns[108];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerXValue = columns[112];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerXValue = columns[116];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerXValue = columns[120];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[0].MarkerYValue = columns[101];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[1].MarkerYValue = columns[105];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[2].MarkerYValue = columns[109];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[3].MarkerYValue = columns[113];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[4].MarkerYValue = columns[117];
								datasetXmlInfo.datasetXmlTraceInfo[1].datasetXmlMarkerInfo[5].MarkerYValue = columns[121];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[122]);
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[126]);
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[130]);
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[134]);
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[138]);
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[142]);
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[0].MarkerLabel = columns[123];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[1].MarkerLabel = columns[127];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[2].MarkerLabel = columns[131];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[3].MarkerLabel = columns[135];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[4].MarkerLabel = columns[139];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[5].MarkerLabel = columns[143];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[0].MarkerXValue = columns[124];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[1].MarkerXValue = columns[128];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[2].MarkerXValue = columns[132];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[3].MarkerXValue = columns[136];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[4].MarkerXValue = columns[140];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[5].MarkerXValue = columns[144];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[0].MarkerYValue = columns[125];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[1].MarkerYValue = columns[129];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[2].MarkerYValue = columns[133];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[3].MarkerYValue = columns[137];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[4].MarkerYValue = columns[141];
								datasetXmlInfo.datasetXmlTraceInfo[2].datasetXmlMarkerInfo[5].MarkerYValue = columns[145];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[146]);
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[150]);
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[154]);
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[158]);
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[162]);
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[166]);
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[0].MarkerLabel = columns[147];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[1].MarkerLabel = columns[151];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[2].MarkerLabel = columns[155];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[3].MarkerLabel = columns[159];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[4].MarkerLabel = columns[163];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[5].MarkerLabel = columns[167];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[0].MarkerXValue = columns[148];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[1].MarkerXValue = columns[152];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[2].MarkerXValue = columns[156];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[3].MarkerXValue = columns[160];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[4].MarkerXValue = columns[164];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[5].MarkerXValue = columns[168];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[0].MarkerYValue = columns[149];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[1].MarkerYValue = columns[153];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[2].MarkerYValue = columns[157];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[3].MarkerYValue = columns[161];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[4].MarkerYValue = columns[165];
								datasetXmlInfo.datasetXmlTraceInfo[3].datasetXmlMarkerInfo[5].MarkerYValue = columns[169];

							}
							else
							{
								// Any column count other than 175 leaves this layout unstored.
								ec = ErrorCode.LengthError;
							}
							break;

						// The power meter layout has exactly 14 columns: names and mode at 0 to 2,
						// frequency at 3, then limit settings.
						case "Power Meter":
							// is it an up-to-date parsed header?
							if (columns.Length == 14)
							{

								// store parsed header in datasetInfo
								datasetXmlInfo.ApplicationName = columns[0];
								datasetXmlInfo.UnicodeMeasurementName = columns[1];
								datasetXmlInfo.datasetXmlTraceInfo[0].MeasMode = columns[2];
								datasetXmlInfo.CenterFreq = columns[3];
								// Limit triplets (enabled, name, result) sit at 4 to 6 and 7 to 9,
								// followed by the threshold pairs at 10 to 13. This layout has no
								// display line.
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperEnabled = Convert.ToInt16(columns[4]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerEnabled = Convert.ToInt16(columns[7]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperName = columns[5];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerName = columns[8];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperResult = columns[6];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerResult = columns[9];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineEnabled = Convert.ToInt16(columns[10]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineValue = columns[11];
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineEnabled = Convert.ToInt16(columns[12]);
								datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineValue = columns[13];

							}
							else
							{
								ec = ErrorCode.LengthError;
							}
							break;

						// The base-station applications share columns 0 to 10 and differ from
						// column 11 onward, so each standard checks its own exact length.
						case "3GPP WCDMA BTS":
						case "CDMA2000 BTS":
						case "1xEVDO BTS":
						case "LTE-FDD BTS":
						case "TD-LTE BTS":
						case "TD SCDMA BTS":

							// The inner switch tests the same first column again, to apply a
							// length check per standard. Only names listed in the outer case can
							// reach it, so one inner case always runs.
							switch (columns[0])
							{
								case "3GPP WCDMA BTS":

									// do we have the right format?
									if (columns.Length == 14)
									{
										// WCDMA needs exactly 14 columns and stores power setting,
										// antenna and scrambling code from 11 to 13.
										datasetXmlInfo.WcdmaPowerSetting = columns[11];
										datasetXmlInfo.DigmodAntenna = columns[12];
										datasetXmlInfo.WcdmaScramblingCode = columns[13];
									}
									else
									{
										ec = ErrorCode.LengthError;
									}
									break;

								case "CDMA2000 BTS":

									// do we have the right format?
									if (columns.Length == 18)
									{
										// CDMA2000 needs exactly 18 columns and reads columns 11
										// to 17.
										datasetXmlInfo.TrigMode = columns[11];
										datasetXmlInfo.Cdma2000SpreadFactor = columns[12];
										datasetXmlInfo.DigmodPnOffset = columns[13];
										datasetXmlInfo.Cdma2000CodeOrder = columns[14];
										datasetXmlInfo.Cdma2000PowerSettings = columns[15];
										datasetXmlInfo.Sweep = columns[16];
										datasetXmlInfo.DigmodSyncStatus = columns[17];
									}
									else
									{
										ec = ErrorCode.LengthError;
									}
									break;

								case "1xEVDO BTS":

									// do we have the right format?
									if (columns.Length == 15)
									{
										// 1xEVDO needs exactly 15 columns, and its layout has no
										// spread factor or code order.
										datasetXmlInfo.TrigMode = columns[11];
										datasetXmlInfo.DigmodPnOffset = columns[12];
										datasetXmlInfo.Sweep = columns[13];
										datasetXmlInfo.DigmodSyncStatus = columns[14];
									}
									else
									{
										ec = ErrorCode.LengthError;
									}
									break;

								case "LTE-FDD BTS":
								case "TD-LTE BTS":

									// do we have the right format?
									if (columns.Length == 22)
									{
										// LTE-FDD and TD-LTE share one 22-column layout. It is the
										// only base-station layout that sets a trace measurement
										// mode, from column 20.
										datasetXmlInfo.LteChanBw = columns[11];
										datasetXmlInfo.LteCell = columns[12];
										datasetXmlInfo.LteCyclicPrefixSetting = columns[13];
										datasetXmlInfo.DigmodAntenna = columns[14];
										datasetXmlInfo.LteSubframes = columns[15];
										datasetXmlInfo.LteSyncsig = columns[16];
										datasetXmlInfo.Sweep = columns[17];
										datasetXmlInfo.DigmodSyncStatus = columns[18];
										datasetXmlInfo.LteUpDownlink = columns[19];
										datasetXmlInfo.datasetXmlTraceInfo[0].MeasMode = columns[20];
										datasetXmlInfo.DigModLimitsResult = columns[21];
									}
									else
									{
										ec = ErrorCode.LengthError;
									}
									break;

								case "TD SCDMA BTS":

									// do we have the right format?
									if (columns.Length == 41)
									{
										// TD-SCDMA needs exactly 41 columns. The trace count is at
										// 11, then six markers in blocks of four from 12, so
										// marker k begins at 12 + 4k; marker 5 uses 32 to 35.
										datasetXmlInfo.NrOfTraces = Convert.ToInt16(columns[11]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[12]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[16]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[20]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[24]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[28]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[32]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerLabel = columns[13];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerLabel = columns[17];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerLabel = columns[21];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerLabel = columns[25];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerLabel = columns[29];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerLabel = columns[33];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerXValue = columns[14];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerXValue = columns[18];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerXValue = columns[22];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerXValue = columns[26];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerXValue = columns[30];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerXValue = columns[34];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerYValue = columns[15];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerYValue = columns[19];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerYValue = columns[23];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerYValue = columns[27];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerYValue = columns[31];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerYValue = columns[35];
										// The trailing columns are switch point at 36, slot number
										// at 37, maximum users at 38, scrambling code at 39 and
										// limits result at 40.
										datasetXmlInfo.TdscdmaMaxUsers = columns[38];
										datasetXmlInfo.TdscdmaScramblingCode = columns[39];
										datasetXmlInfo.TdscdmaSlotNumber = columns[37];
										datasetXmlInfo.TdscdmaSwitchPoint = columns[36];
										datasetXmlInfo.DigModLimitsResult = columns[40];
									}
									else
									{
										ec = ErrorCode.LengthError;
									}
									break;

							}

							// The names are stored even after a LengthError from the inner switch,
							// so a failed base-station dataset still carries its application and
							// measurement name.
							datasetXmlInfo.ApplicationName = columns[0];
							datasetXmlInfo.UnicodeMeasurementName = columns[1];

							// The shared columns 2 to 10 are stored only when the length check
							// passed. Every accepted length is at least 14, so these indices
							// exist.
							if (ec == ErrorCode.NoError)
							{

								// store parsed header in datasetInfo
								datasetXmlInfo.CenterFreq = columns[2];
								datasetXmlInfo.datasetXmlTraceInfo[0].RefLevel = columns[3];
								datasetXmlInfo.datasetXmlTraceInfo[0].RefOffset = columns[4];
								datasetXmlInfo.RfAttMode = columns[5];
								datasetXmlInfo.RfAtt = columns[6];
								datasetXmlInfo.PreAmp = columns[7];
								datasetXmlInfo.datasetXmlTraceInfo[0].TraceMode = columns[8];
								datasetXmlInfo.ChannelTable = columns[9];
								datasetXmlInfo.ChannelNr = columns[10];
							}
							break;

						// The receiver check asks for at least 19 columns, covering the common
						// header at 0 to 18. Each listed mode then reads further columns.
						case "Receiver":
							// is it an up-to-date parsed header?
							if (columns.Length >= 19)
							{
								// Columns[2] selects the receiver mode. A mode not listed stores
								// only the common header below and does not set HasMeasResults.
								switch (columns[2])
								{
									case "Fixed Frequency":

										// store parsed header in datasetInfo
										datasetXmlInfo.RcvFixedFreq = columns[19];
										// Fixed Frequency reads columns 19 and 20, so it needs at
										// least 21 columns. With exactly 19, the read throws and
										// the catch reports LengthError.
										datasetXmlInfo.RcvFixedPower = columns[20];
										datasetXmlInfo.HasMeasResults = true;
										break;

									case "Fixed Channel":

										// store parsed header in datasetInfo
										datasetXmlInfo.RcvFixedFreq = columns[19];
										datasetXmlInfo.RcvFixedPower = columns[20];
										// Fixed Channel extends Fixed Frequency with the channel
										// table and number at 21 and 22.
										datasetXmlInfo.ChannelTable = columns[21];
										datasetXmlInfo.ChannelNr = columns[22];
										datasetXmlInfo.HasMeasResults = true;
										break;

									case "Frequency Scan":
									case "Channel Scan":

										// store parsed header in datasetInfo
										datasetXmlInfo.StartFreq = columns[19];
										// Both scan modes share this layout and do not set
										// HasMeasResults. Start and stop frequency are at 19 and
										// 20, trace style at 21, and the limit triplets,
										// thresholds and display line at 22 to 33.
										datasetXmlInfo.StopFreq = columns[20];
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperEnabled = Convert.ToInt16(columns[22]);
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerEnabled = Convert.ToInt16(columns[25]);
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperName = columns[23];
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerName = columns[26];
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineUpperResult = columns[24];
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LimitLineLowerResult = columns[27];
										datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineEnabled = Convert.ToInt16(columns[28]);
										datasetXmlInfo.datasetXmlLimitLineInfo[0].UpperThresholdLineValue = columns[29];
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineEnabled = Convert.ToInt16(columns[30]);
										datasetXmlInfo.datasetXmlLimitLineInfo[0].LowerThresholdLineValue = columns[31];
										datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineEnabled = Convert.ToInt16(columns[32]);
										datasetXmlInfo.datasetXmlLimitLineInfo[0].DisplayLineValue = columns[33];
										datasetXmlInfo.MarkerSearchRangeEnabled = Convert.ToInt16(columns[58]);
										datasetXmlInfo.MarkerSearchRange1Start = columns[59];
										datasetXmlInfo.MarkerSearchRange1Stop = columns[60];
										datasetXmlInfo.MarkerSearchRange2Start = columns[61];
										datasetXmlInfo.MarkerSearchRange2Stop = columns[62];
										datasetXmlInfo.datasetXmlTraceInfo[0].TraceStyle = columns[21];
										// Scan markers use blocks of four columns from 34, so
										// marker k begins at 34 + 4k. Marker 5 uses 54 to 57,
										// followed by the search range at 58 to 62.
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerEnabled = Convert.ToInt16(columns[34]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerEnabled = Convert.ToInt16(columns[38]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerEnabled = Convert.ToInt16(columns[42]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerEnabled = Convert.ToInt16(columns[46]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerEnabled = Convert.ToInt16(columns[50]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerEnabled = Convert.ToInt16(columns[54]);
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerLabel = columns[35];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerLabel = columns[39];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerLabel = columns[43];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerLabel = columns[47];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerLabel = columns[51];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerLabel = columns[55];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerXValue = columns[36];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerXValue = columns[40];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerXValue = columns[44];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerXValue = columns[48];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerXValue = columns[52];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerXValue = columns[56];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[0].MarkerYValue = columns[37];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[1].MarkerYValue = columns[41];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[2].MarkerYValue = columns[45];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[3].MarkerYValue = columns[49];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[4].MarkerYValue = columns[53];
										datasetXmlInfo.datasetXmlTraceInfo[0].datasetXmlMarkerInfo[5].MarkerYValue = columns[57];
										// Column 63 holds a different value per scan kind, so a
										// scan header needs at least 64 columns. The prefix test
										// on the mode text picks the field: a scan step for
										// "Frequency Scan" and a channel table for "Channel Scan".
										if (columns[2].StartsWith("Frequency"))
										{
											datasetXmlInfo.RcvScanStep = columns[63];
										}
										else if (columns[2].StartsWith("Channel"))
										{
											datasetXmlInfo.ChannelTable = columns[63];
										}
										break;
								}

								// store parsed header in datasetInfo
								datasetXmlInfo.ApplicationName = columns[0];
								// The common receiver header is stored after the mode block. If a
								// mode read throws, these fields stay unset.
								datasetXmlInfo.UnicodeMeasurementName = columns[1];
								datasetXmlInfo.datasetXmlTraceInfo[0].MeasMode = columns[2];
								datasetXmlInfo.XValueRange = columns[3];
								datasetXmlInfo.RcvMTime = columns[4];
								datasetXmlInfo.MeasBw = columns[5];
								// The CISPR bandwidth flag at 6 is converted to a number, and the
								// bandwidth itself at 7 is stored as text.
								datasetXmlInfo.RcvCisprBWEnabled = Convert.ToInt16(columns[6]);
								datasetXmlInfo.RcvCisprBW = columns[7];
								datasetXmlInfo.Points = columns[8];
								datasetXmlInfo.RfInput = columns[9];
								datasetXmlInfo.RfAtt = columns[10];
								datasetXmlInfo.datasetXmlTraceInfo[0].RefLevel = columns[14];
								datasetXmlInfo.datasetXmlTraceInfo[0].Range = columns[15];
								datasetXmlInfo.datasetXmlTraceInfo[0].TraceMode = columns[11];
								datasetXmlInfo.datasetXmlTraceInfo[0].TraceDetector = columns[12];
								// The trace count comes from column 13, between the trace detector
								// at 12 and the reference level at 14.
								datasetXmlInfo.NrOfTraces = Convert.ToInt16(columns[13]);
								datasetXmlInfo.InternalBiasTMode = columns[16];
								datasetXmlInfo.InternalBiasTVoltage = columns[17];
								datasetXmlInfo.InternalBiasTCurrent = columns[18];
							}
							else
							{
								// Fewer than 19 columns means nothing from the receiver layout is
								// stored.
								ec = ErrorCode.LengthError;
							}
							break;

						// Unknown applications keep only their two names, so the header needs at
						// least one tab. An empty clipboard, for example, splits into a single
						// empty column, lands here, and columns[1] throws, which the catch reports
						// as LengthError.
						default:

							// just store the basic info
							datasetXmlInfo.ApplicationName = columns[0];
							datasetXmlInfo.UnicodeMeasurementName = columns[1];
							break;

					}
				}
			}
			catch
			{
				// Every exception in the try block lands here, whether it comes from a short
				// array, a failed number conversion, the clipboard or the message sender, and each
				// is reported as LengthError.
				ec = ErrorCode.LengthError;
			}

			if (ec != ErrorCode.NoError)
			{
				// The message names the dataset path and the failing code, so the user sees which
				// step failed for which file.
				MessageBox.Show("Dataset \"" + file.Tag + "\" failed to load! (" + ec + ")");
			}

			// The result is true only when no step set an error code.
			return ec == ErrorCode.NoError;

		}

		/// <summary>
		/// Reads the general information of the dataset into generalXmlInfo.
		/// </summary>
		private bool GetDatasetXmlInfo(TreeFile file, short fileNr, GeneralXmlInfo generalXmlInfo, DatasetXmlInfo datasetXmlInfo)
		{
			// Reads the general and GPS fields of one dataset through a FioLib created for this
			// call alone. It returns false and shows the exception message if loading or any read
			// throws. The file number and the DatasetXmlInfo argument are not touched here.
			try
			{
				IFioLib fioLib = new FioLib();
				// The dataset must be loaded with its password before any read below, because
				// every read takes its value from the loaded dataset.
				fioLib.LoadDataSetFromFile(file.Tag, file.PassWord);

				generalXmlInfo.ModelNumber = fioLib.DatasetXmlGetModelNumber();
				generalXmlInfo.SerialNumber = fioLib.DatasetXmlGetSerialNumber();
				generalXmlInfo.SiteName = fioLib.DatasetXmlGetSiteName();
				generalXmlInfo.Comments = fioLib.DatasetXmlGetComments();
				generalXmlInfo.UserName = fioLib.DatasetXmlGetUserName();
				// GPS fields are read in the same loaded state, before the unload on the next
				// line.
				GetGpsInfo(fioLib, generalXmlInfo);

				// Unloading comes after every read, so moving it up would make the later reads run
				// without a loaded dataset.
				fioLib.DatasetUnloadFile();
			}
			catch (Exception e)
			{
				// Any exception from loading, reading or unloading ends here, and generalXmlInfo
				// keeps whatever fields were set before the throw.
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
			// Copies the validity flag, the latitude and longitude in degrees, minutes, seconds
			// and sign, and the altitude from fioLib. It is called between LoadDataSetFromFile and
			// DatasetUnloadFile, so the values come from the dataset loaded there. Exceptions are
			// not caught here and pass to the caller's catch.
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
