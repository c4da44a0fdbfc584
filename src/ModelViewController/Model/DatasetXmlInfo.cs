/*
 * Plain data classes hold one dataset's settings and results as display strings, plus a few
 * numeric flags and counts. DatasetXmlInfo is the root object. Its array fields are sized and
 * filled when it is constructed: the shared New helper puts a fresh element object in every slot,
 * so callers can write into any slot without checking for null. Each trace slot in turn carries
 * its own fixed set of markers. The classes have no other behavior; they hold no links to each
 * other beyond these arrays.
 */
namespace Report.Code.ModelViewController.Model
{
    /// <summary>
    /// Settings and results of one dataset as the report shows them, parsed from the dataset's
    /// header by ReportController.GetDatasetInfo. Values are display texts; counts that are
    /// converted to numbers start as "0".
    /// </summary>
    public class DatasetXmlInfo
    {
        public string FileName = "";
        public string PassWord = "";
        public string BitmapFileName = "";
        public string ApplicationName = "";
        public string UnicodeMeasurementName = "";
        public bool HasMeasResults = false;

        // measurement setup
        public string XValueRange = "";
        public string CenterFreq = "";
        public string Span = "";
        public string StartFreq = "";
        public string StopFreq = "";
        public string SweepTime = "";
        public string MeasBw = "";
        public string Vbw = "";
        public string Points = "0";
        public string Suppression = "";
        public string CalState = "";
        public string TgPower = "";
        public string RfAtt = "";
        public string RfAttMode = "";
        public string RfInput = "";
        public string PreAmp = "";
        public string CableModelName = "";
        public string InternalBiasTMode = "";
        public string InternalBiasTVoltage = "";
        public string InternalBiasTCurrent = "";
        /// <summary>
        /// The trace count is stored apart from datasetXmlTraceInfo, which always has four slots.
        /// Nothing in this class ties the count to the array length.
        /// </summary>
        public short NrOfTraces = 0;
        public short SelectedTrace = 0;
        /// <summary>
        /// This is a short rather than a bool, so nothing here limits it to 0 and 1.
        /// </summary>
        public short MarkerSearchRangeEnabled = 0;
        public string MarkerSearchRange1Start = "";
        public string MarkerSearchRange1Stop = "";
        public string MarkerSearchRange2Start = "";
        public string MarkerSearchRange2Stop = "";

        // receiver
        public string RcvMTime = "";
        /// <summary>
        /// This is a short like the other enabled flags, not a bool.
        /// </summary>
        public short RcvCisprBWEnabled = 0;
        public string RcvCisprBW = "";
        public string RcvScanStep = "";
        public string RcvFixedFreq = "";
        public string RcvFixedPower = "";

        // measurement results
        public string ChannelPowerLabel = "";
        public string ChannelPower = "";
        public string OccupiedBw = "";
        public string TdmaPower = "";
        public string HarmonicDistortionPower = "";
        public string HarmonicDistortionPercentage = "";
        public string AmModulationDepth = "";
        public string CarrierToNoise = "";
        public string CarrierToInterference = "";
        /// <summary>
        /// These ACLR counts are strings that start at "0", while the channel arrays below keep
        /// their fixed sizes of 12 no matter what the counts say.
        /// </summary>
        public string AclrNrOfTxChannels = "0";
        public string AclrNrOfAdjChannels = "0";
        public string AclrTotalPassFailResult = "";
        public string SemTxPower = "";
        public string SemTxBw = "";
        public string SemTotalPassFailResult = "";

        // trigger, sweep and digital modulation
        public string TrigMode = "";
        public string Sweep = "";
        public string DigmodAntenna = "";
        public string DigmodPnOffset = "";
        public string DigmodSyncStatus = "";
        public string DigModLimitsResult = "";
        public string ChannelTable = "";
        public string ChannelNr = "";
        public string WcdmaPowerSetting = "";
        public string WcdmaScramblingCode = "";
        public string Cdma2000SpreadFactor = "";
        public string Cdma2000CodeOrder = "";
        public string Cdma2000PowerSettings = "";
        public string LteChanBw = "";
        public string LteCell = "";
        public string LteCyclicPrefixSetting = "";
        public string LteSubframes = "";
        public string LteSyncsig = "";
        public string LteUpDownlink = "";
        public string TdscdmaMaxUsers = "";
        public string TdscdmaScramblingCode = "";
        public string TdscdmaSlotNumber = "";
        public string TdscdmaSwitchPoint = "";

        /// <summary>
        /// Every array has a fixed length set here: 4 traces, 4 limit-line sets, 12 ACLR powers, 12
        /// adjacent powers, 20 SEM ranges and 4 spurious ranges. An index outside these sizes
        /// throws IndexOutOfRangeException.
        /// </summary>
        public DatasetXmlTraceInfo[] datasetXmlTraceInfo = New<DatasetXmlTraceInfo>(4);
        public DatasetXmlLimitLineInfo[] datasetXmlLimitLineInfo = New<DatasetXmlLimitLineInfo>(4);
        public DatasetXmlPowerInfo[] datasetXmlAclrPowerInfo = New<DatasetXmlPowerInfo>(12);
        /// <summary>
        /// The ACLR total is a single object kept outside the 12-entry channel array, so it does
        /// not use up one of those slots.
        /// </summary>
        public DatasetXmlPowerInfo datasetXmlAclrTotalPowerInfo = new DatasetXmlPowerInfo();
        public DatasetXmlAdjPowerInfo[] datasetXmlAdjPowerInfo = New<DatasetXmlAdjPowerInfo>(12);
        public DatasetXmlSemInfo[] datasetXmlSemInfo = New<DatasetXmlSemInfo>(20);
        public DatasetXmlSpurEmInfo[] datasetXmlSpurEmInfo = New<DatasetXmlSpurEmInfo>(4);

        /// <summary>
        /// new T[count] alone would leave reference-type slots null, so this helper fills each slot
        /// using the parameterless constructor that the new() constraint requires. A count of 0
        /// returns an empty array, and a negative count fails when the array is created. It is
        /// internal so DatasetXmlTraceInfo can size its marker array the same way.
        /// </summary>
        internal static T[] New<T>(int count) where T : new()
        {
            T[] items = new T[count];
            for (int i = 0; i < count; i++)
            {
                // Each slot gets its own instance, so a write to one element never shows up in
                // another.
                items[i] = new T();
            }
            return items;
        }
    }

    public class DatasetXmlTraceInfo
    {
        public string MeasMode = "";
        public string MeasFormat = "";
        public string RefLevel = "";
        public string RefOffset = "";
        public string Range = "";
        public string CableLoss = "";
        public string TraceMode = "";
        public string TraceDetector = "";
        public string TraceStyle = "";
        /// <summary>
        /// Each trace builds its own six markers. A DatasetXmlInfo therefore owns 4 × 6 = 24
        /// separate marker objects.
        /// </summary>
        public DatasetXmlMarkerInfo[] datasetXmlMarkerInfo = DatasetXmlInfo.New<DatasetXmlMarkerInfo>(6);
    }

    public class DatasetXmlMarkerInfo
    {
        /// <summary>
        /// This is a short flag like the others, and its range is not checked here.
        /// </summary>
        public short MarkerEnabled = 0;
        public string MarkerLabel = "";
        public string MarkerXValue = "";
        public string MarkerYValue = "";
    }

    public class DatasetXmlLimitLineInfo
    {
        /// <summary>
        /// Upper and lower limit lines each carry a name and a result. The threshold and display
        /// lines that follow carry only a value.
        /// </summary>
        public short LimitLineUpperEnabled = 0;
        public string LimitLineUpperName = "";
        public string LimitLineUpperResult = "";
        public short LimitLineLowerEnabled = 0;
        public string LimitLineLowerName = "";
        public string LimitLineLowerResult = "";
        public short UpperThresholdLineEnabled = 0;
        public string UpperThresholdLineValue = "";
        public short LowerThresholdLineEnabled = 0;
        public string LowerThresholdLineValue = "";
        public short DisplayLineEnabled = 0;
        public string DisplayLineValue = "";
    }

    /// <summary>
    /// An ACLR channel power, or the ACLR total power.
    /// </summary>
    public class DatasetXmlPowerInfo
    {
        public string Label = "";
        public string Power = "";
    }

    /// <summary>
    /// One label covers a pair of values, one for the lower side and one for the upper side.
    /// </summary>
    public class DatasetXmlAdjPowerInfo
    {
        public string Label = "";
        public string Lower = "";
        public string Upper = "";
    }

    public class DatasetXmlSemInfo
    {
        /// <summary>
        /// Each SEM entry describes one range, running from RangeLow to RangeUp. It holds both
        /// absolute and relative power next to the limit and its result.
        /// </summary>
        public string RangeLow = "";
        public string RangeUp = "";
        public string Rbw = "";
        public string Frequency = "";
        public string PowerAbs = "";
        public string PowerRel = "";
        public string Limit = "";
        public string LimitResult = "";
    }

    public class DatasetXmlSpurEmInfo
    {
        /// <summary>
        /// Spurious-emission ranges use the same range and RBW fields as SEM entries, but they have
        /// one power value and no limit.
        /// </summary>
        public string RangeLow = "";
        public string RangeUp = "";
        public string Rbw = "";
        public string Frequency = "";
        public string Power = "";
    }
}
