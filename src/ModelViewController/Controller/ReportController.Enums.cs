using System;

namespace Report.Code.ModelViewController.Controller
{
    /// <summary>
    /// Panels controller has exactly one model and one View.
    /// This object is responsible for updating and display this View.
    /// </summary>
    partial class ReportController
    {
        #region enums
        private enum ErrorCode
        {
            NoError,            //no abort, preview possible
            ConnectError,       //device is not connected properly
            BitmapError,        //device is not previewed properly
            InfoError,          //measurment info is not handled correctly
            LengthError,        //measurement trace info are not the same lenght
            PasswordError,      //password is not correct
        };

        private enum DsInfoCat
        {
            InstrMode,                      // mode of the instrument, i.e. Spectrum Analyzer
            UnicodeMeasurementMode,         // unicode name of the measurement, i.e. Harmonic Distortion

            MeasMode,                       // measurement mode, i.e. Channel Power
            MeasFormat,                     // measurement format, i.e. dBm
            XValueRange,                    // x axis range, i.e. full or limited to window size
            CableModel,                     // cable model

            CenterFreq,                     // center frequency of the list
            Span,                           // span of the list
            StartFreq,                      // start frequency of the list
            StopFreq,                       // stop frequency of the list
            RBW,                            // resolution bandwidth of the list
            Points,                         // number of points of the trace
            Suppression,                    // suppression, i.e. EMI suppression
            CalState,                       // Calibration state, status of normalization

            TgPower,                        // tracking generator power
            RfAtt,                          // input attenuation
            RefLevel,                       // reference level
            Range,                          // range
            CableLoss,                      // cable loss
            BiasTMode,                      // Bias-T mode On/Off
            BiasTVoltage,                   // Bias-T voltage
            BiasTCurrent,                   // Bias-T current

            LimitLine1Enabled,              // limit line 1 activated
            LimitLine1Name,                 // limit line 1 name
            LimitLine1Result,               // limit line 1 result
            LimitLine2Enabled,              // limit line 2 activated
            LimitLine2Name,                 // limit line 2 name
            LimitLine2Result,               // limit line 2 result
            UpperThresholdLineEnabled,      // upper threshold line activated
            UpperThresholdLineValue,        // upper threshold line value
            LowerThresholdLineEnabled,      // lower threshold line activated
            LowerThresholdLineValue,        // lower threshold line value
            DisplayLineEnabled,             // display line activated
            DisplayLineValue,               // display line value

            Marker1Enabled,                 // marker 1 activated
            Marker1Label,                   // marker 1 label
            Marker1ValueX,                  // marker 1 value x
            Marker1ValueY,                  // marker 1 value y
            Marker2Enabled,                 // marker 2 activated
            Marker2Label,                   // marker 2 label
            Marker2ValueX,                  // marker 2 value x
            Marker2ValueY,                  // marker 2 value y
            Marker3Enabled,                 // marker 3 activated
            Marker3Label,                   // marker 3 label
            Marker3ValueX,                  // marker 3 value x
            Marker3ValueY,                  // marker 3 value y
            Marker4Enabled,                 // marker 4 activated
            Marker4Label,                   // marker 4 label
            Marker4ValueX,                  // marker 4 value x
            Marker4ValueY,                  // marker 4 value y
            Marker5Enabled,                 // marker 5 activated
            Marker5Label,                   // marker 5 label
            Marker5ValueX,                  // marker 5 value x
            Marker5ValueY,                  // marker 5 value y
            Marker6Enabled,                 // marker 6 activated
            Marker6Label,                   // marker 6 label
            Marker6ValueX,                  // marker 6 value x
            Marker6ValueY,                  // marker 6 value y

            MarkerSearchRangeEnabled,       // search range of the markers activated
            MarkerSearchRange1Start,        // start frequency of the 1st marker search range
            MarkerSearchRange1Stop,         // stop frequency of the 1st marker search range
            MarkerSearchRange2Start,        // start frequency of the 2nd marker search range
            MarkerSearchRange2Stop,          // stop frequency of the 2nd marker search range

            Max
        }

        private enum DsInfoDigmod
        {
            InstrMode,                      // mode of the instrument, i.e. Spectrum Analyzer
            UnicodeMeasurementMode,         // unicode name of the measurement, i.e. Modulation Analysis Over Time

            CenterFreq,                     // center frequency of the list
            RefLevel,                       // reference level
            RefOffset,                      // reference offset of the antenna/cable
            RfAttenuationMode,              // Mode of the attenuation, i.e. Auto
            Att,                            // input attenuation
            PreAmp,                         // preamplfier gain, i.e. 20 dB
            TraceMode,                      // trace mode, i.e. Single

            ChannelTable,                   // channel table
            ChannelNr,                      // Channel number

            Max
        }

        private enum DsInfoDigmodCdma2000
        {
            TrigMode = (int)DsInfoDigmod.Max,    // trigger mode, i.e. Free Run
            CDMA2000_SPREADFACTOR,          // spreadfactor
            DIGMOD_PNOFFSET,                // PN offset
            CDMA2000_CODE_ORDER,            // coding order
            CDMA2000_POWER_SETTING,         // power setting
            Sweep,                          // depends on measurement mode
            DIGMOD_SYNC_STATUS,             // sync status

            Max
        }

        private enum DsInfoDigmodEvdo
        {
            TrigMode = (int)DsInfoDigmod.Max,    // trigger mode, i.e. Free Run
            DIGMOD_PNOFFSET,                // PN offset
            Sweep,                          // depends on measurement mode
            DIGMOD_SYNC_STATUS,             // sync status

            Max
        }

        private enum DsInfoDigmodLte
        {
            LTE_CHAN_BW = (int)DsInfoDigmod.Max, // channel bandwidth, i.e. 5MHz
            LTE_CELL,                       // cyclic cell identity, i.e. PCID = 0
            LTE_CYCLIC_PREFIX_SETTING,      // cyclic prefix, i.e. Normal
            DIGMOD_ANTENNA,                 // antenna, i.e. 1
            LTE_SUBFRAMES,                  // subframe range, i.e. 0 - 9
            LTE_SYNCSIG,                    // sync signal, i.e. Auto TDD
            Sweep,                          // depends on measurement mode
            DIGMOD_SYNC_STATUS,             // synchronization status, On, Off
            LTE_UP_DOWNLINK,                // Up or downlink, i.e. Downlink
            MeasMode1,                      // measurement mode 1 for L1,P1 and P2
            LIMITS_RESULT,                  // result of limits

            Max
        }

        private enum DsInfoDigmodTdscdma
        {
            NrOfTraces = (int)DsInfoDigmod.Max,          // Number of Traces that are calculated
            Trace1Marker1Enabled,                   // trace 1 marker 1 enabled/disabled
            Trace1Marker1Label,                     // trace 1 marker 1 label
            Trace1Marker1ValueX,                    // trace 1 marker 1 value X
            Trace1Marker1ValueY,                    // trace 1 marker 1 value Y
            Trace1Marker2Enabled,                   // trace 1 marker 2 enabled/disabled
            Trace1Marker2Label,                     // trace 1 marker 2 label
            Trace1Marker2ValueX,                    // trace 1 marker 2 value X
            Trace1Marker2ValueY,                    // trace 1 marker 2 value Y
            Trace1Marker3Enabled,                   // trace 1 marker 3 enabled/disabled
            Trace1Marker3Label,                     // trace 1 marker 3 label
            Trace1Marker3ValueX,                    // trace 1 marker 3 value X
            Trace1Marker3ValueY,                    // trace 1 marker 3 value Y
            Trace1Marker4Enabled,                   // trace 1 marker 4 enabled/disabled
            Trace1Marker4Label,                     // trace 1 marker 4 label
            Trace1Marker4ValueX,                    // trace 1 marker 4 value X
            Trace1Marker4ValueY,                    // trace 1 marker 4 value Y
            Trace1Marker5Enabled,                   // trace 1 marker 5 enabled/disabled
            Trace1Marker5Label,                     // trace 1 marker 5 label
            Trace1Marker5ValueX,                    // trace 1 marker 5 value X
            Trace1Marker5ValueY,                    // trace 1 marker 5 value Y
            Trace1Marker6Enabled,                   // trace 1 marker 6 enabled/disabled
            Trace1Marker6Label,                     // trace 1 marker 6 label
            Trace1Marker6ValueX,                    // trace 1 marker 6 value X
            Trace1Marker6ValueY,                    // trace 1 marker 6 value Y
            TDSCDMA_SWITCH_POINT,                   // switch point, i.e. 3 : 3 0.96MHz Mid1_2
            TDSCDMA_SLOT_NUMBER,                    // Number of slots to be displayed in graphic evaluation
            TDSCDMA_MAX_USERS,                      // maximum number of users to be displayed
            TDSCDMA_SCRAMBLING_CODE,                // alist containing scrambling codes
	        LIMITS_RESULT,                          // result of limits
            Max
        }

        private enum DsInfoDigmodWcdma
        {
            WCDMA_POWER_SETTING = (int)DsInfoDigmod.Max, // power control setting, i.e. 1dB
            DIGMOD_ANTENNA,                         // antenna, i.e. 1
            WCDMA_SCRAMBLING_CODE,                  // scrambling code, i.e. 0 - 511
	        Max
        }

        private enum DsInfoNa
        {
            InstrMode,                  // mode of the instrument, i.e. Spectrum Analyzer
            UnicodeMeasurementMode,     // unicode name of the measurement, i.e. INPUT or OUTPUT

            MeasMode1,                  // measurement mode 1, i.e. Gain versus Power
            MeasMode2,                  // measurement mode 2,  if available
            XValueRange,                // x axis range, i.e. full or limited to window size
            CableModel,                 // cable model

            CenterFreq,                 // center frequency of the list
            Span,                       // span of the list
            StartFreq,                  // start frequency of the list
            StopFreq,                   // stop frequency of the list
            SweepTime,                  // swee time of the list
            RBW,                        // resolution bandwidth of the list
            Points,                     // number of points of the trace
            Suppression,                // suppression, i.e. EMI suppression

            TgPower,                    // tracking generator power
            RfAtt,                      // input attenuation
            CalState,                   // Calibration state

            NrOfTraces,                 // number of traces to be displayed in graphical area
            SelectedTrace,              // trace that belongs to the table results

            RefLevel1,                  // reference level 1
            Range1,                     // range 1
            MeasFormat1,                // measurement format, i.e. dBm
            CableLoss1,                 // cable loss 1
            RefLevel2,                  // reference level 2
            Range2,                     // range 2
            MeasFormat2,                // measurement format 2, if set
            CableLoss2,                 // cable loss 2

            BiasTMode,                  // Bias-T mode On/Off
            BiasTVoltage,               // Bias-T voltage
            BiasTCurrent,               // Bias-T current

            LimitLine1Trace1Enabled,    // limit line 1 trace 1 enabled/disabled
            LimitLine1Trace1Name,       // limit line 1 trace 1 name
            LimitLine1Trace1Result,     // limit line 1 trace 1 result
            LimitLine2Trace1Enabled,    // limit line 2 trace 1 enabled/disabled
            LimitLine2Trace1Name,       // limit line 2 trace 1 name
            LimitLine2Trace1Result,     // limit line 2 trace 1 result
            UpperThresholdLineTrace1Enabled,// upper threshold line trace 1 enabled/disabled
            UpperThresholdLineTrace1Value,  // upper threshold line trace 1 value
            LowerThresholdLineTrace1Enabled,// lower threshold line trace 1 enabled/disabled
            LowerThresholdLineTrace1Value,  // lower threshold line trace 1 value
            LimitLine1Trace2Enabled,    // limit line 1 trace 2 enabled/disabled
            LimitLine1Trace2Name,       // limit line 1 trace 2 name
            LimitLine1Trace2Result,     // limit line 1 trace 2 result
            LimitLine2Trace2Enabled,    // limit line 2 trace 2 enabled/disabled
            LimitLine2Trace2Name,       // limit line 2 trace 2 name
            LimitLine2Trace2Result,     // limit line 2 trace 2 result
            UpperThresholdLineTrace2Enabled,// upper threshold line trace 2 enabled/disabled
            UpperThresholdLineTrace2Value,  // upper threshold line trace 2 value
            LowerThresholdLineTrace2Enabled,// lower threshold line trace 2 enabled/disabled
            LowerThresholdLineTrace2Value,  // lower threshold line trace 2 value
            LimitLine1Trace3Enabled,    // limit line 1 trace 3 enabled/disabled
            LimitLine1Trace3Name,       // limit line 1 trace 3 name
            LimitLine1Trace3Result,     // limit line 1 trace 3 result
            LimitLine2Trace3Enabled,    // limit line 2 trace 3 enabled/disabled
            LimitLine2Trace3Name,       // limit line 2 trace 3 name
            LimitLine2Trace3Result,     // limit line 2 trace 3 result
            UpperThresholdLineTrace3Enabled,// upper threshold line trace 3 enabled/disabled
            UpperThresholdLineTrace3Value,  // upper threshold line trace 3 value
            LowerThresholdLineTrace3Enabled,// lower threshold line trace 3 enabled/disabled
            LowerThresholdLineTrace3Value,  // lower threshold line trace 3 value
            LimitLine1Trace4Enabled,    // limit line 1 trace 4 enabled/disabled
            LimitLine1Trace4Name,       // limit line 1 trace 4 name
            LimitLine1Trace4Result,     // limit line 1 trace 4 result
            LimitLine2Trace4Enabled,    // limit line 2 trace 4 enabled/disabled
            LimitLine2Trace4Name,       // limit line 2 trace 4 name
            LimitLine2Trace4Result,     // limit line 2 trace 4 result
            UpperThresholdLineTrace4Enabled,// upper threshold line trace 4 enabled/disabled
            UpperThresholdLineTrace4Value,  // upper threshold line trace 4 value
            LowerThresholdLineTrace4Enabled,// lower threshold line trace 4 enabled/disabled
            LowerThresholdLineTrace4Value,  // lower threshold line trace 4 value

            DisplayLineTrace1Enabled,   // display line trace 1 enabled/disabled
            DisplayLineTrace1Value,     // display line trace 1 value
            DisplayLineTrace2Enabled,   // display line trace 2 enabled/disabled
            DisplayLineTrace2Value,     // display line trace 2 value

            Trace1Marker1Enabled,       // trace 1 marker 1 enabled/disabled
            Trace1Marker1Label,         // trace 1 marker 1 label
            Trace1Marker1ValueX,        // trace 1 marker 1 value X
            Trace1Marker1ValueY,        // trace 1 marker 1 value Y
            Trace1Marker2Enabled,       // trace 1 marker 2 enabled/disabled
            Trace1Marker2Label,         // trace 1 marker 2 label
            Trace1Marker2ValueX,        // trace 1 marker 2 value X
            Trace1Marker2ValueY,        // trace 1 marker 2 value Y
            Trace1Marker3Enabled,       // trace 1 marker 3 enabled/disabled
            Trace1Marker3Label,         // trace 1 marker 3 label
            Trace1Marker3ValueX,        // trace 1 marker 3 value X
            Trace1Marker3ValueY,        // trace 1 marker 3 value Y
            Trace1Marker4Enabled,       // trace 1 marker 4 enabled/disabled
            Trace1Marker4Label,         // trace 1 marker 4 label
            Trace1Marker4ValueX,        // trace 1 marker 4 value X
            Trace1Marker4ValueY,        // trace 1 marker 4 value Y
            Trace1Marker5Enabled,       // trace 1 marker 5 enabled/disabled
            Trace1Marker5Label,         // trace 1 marker 5 label
            Trace1Marker5ValueX,        // trace 1 marker 5 value X
            Trace1Marker5ValueY,        // trace 1 marker 5 value Y
            Trace1Marker6Enabled,       // trace 1 marker 6 enabled/disabled
            Trace1Marker6Label,         // trace 1 marker 6 label
            Trace1Marker6ValueX,        // trace 1 marker 6 value X
            Trace1Marker6ValueY,        // trace 1 marker 6 value Y
        
            Trace2Marker1Enabled,       // trace 2 marker 1 enabled/disabled
            Trace2Marker1Label,         // trace 2 marker 1 label
            Trace2Marker1ValueX,        // trace 2 marker 1 value X
            Trace2Marker1ValueY,        // trace 2 marker 1 value Y
            Trace2Marker2Enabled,       // trace 2 marker 2 enabled/disabled
            Trace2Marker2Label,         // trace 2 marker 2 label
            Trace2Marker2ValueX,        // trace 2 marker 2 value X
            Trace2Marker2ValueY,        // trace 2 marker 2 value Y
            Trace2Marker3Enabled,       // trace 2 marker 3 enabled/disabled
            Trace2Marker3Label,         // trace 2 marker 3 label
            Trace2Marker3ValueX,        // trace 2 marker 3 value X
            Trace2Marker3ValueY,        // trace 2 marker 3 value Y
            Trace2Marker4Enabled,       // trace 2 marker 4 enabled/disabled
            Trace2Marker4Label,         // trace 2 marker 4 label
            Trace2Marker4ValueX,        // trace 2 marker 4 value X
            Trace2Marker4ValueY,        // trace 2 marker 4 value Y
            Trace2Marker5Enabled,       // trace 2 marker 5 enabled/disabled
            Trace2Marker5Label,         // trace 2 marker 5 label
            Trace2Marker5ValueX,        // trace 2 marker 5 value X
            Trace2Marker5ValueY,        // trace 2 marker 5 value Y
            Trace2Marker6Enabled,       // trace 2 marker 6 enabled/disabled
            Trace2Marker6Label,         // trace 2 marker 6 label
            Trace2Marker6ValueX,        // trace 2 marker 6 value X
            Trace2Marker6ValueY,        // trace 2 marker 6 value Y

            Trace3Marker1Enabled,       // trace 3 marker 1 enabled/disabled
            Trace3Marker1Label,         // trace 3 marker 1 label
            Trace3Marker1ValueX,        // trace 3 marker 1 value X
            Trace3Marker1ValueY,        // trace 3 marker 1 value Y
            Trace3Marker2Enabled,       // trace 3 marker 2 enabled/disabled
            Trace3Marker2Label,         // trace 3 marker 2 label
            Trace3Marker2ValueX,        // trace 3 marker 2 value X
            Trace3Marker2ValueY,        // trace 3 marker 2 value Y
            Trace3Marker3Enabled,       // trace 3 marker 3 enabled/disabled
            Trace3Marker3Label,         // trace 3 marker 3 label
            Trace3Marker3ValueX,        // trace 3 marker 3 value X
            Trace3Marker3ValueY,        // trace 3 marker 3 value Y
            Trace3Marker4Enabled,       // trace 3 marker 4 enabled/disabled
            Trace3Marker4Label,         // trace 3 marker 4 label
            Trace3Marker4ValueX,        // trace 3 marker 4 value X
            Trace3Marker4ValueY,        // trace 3 marker 4 value Y
            Trace3Marker5Enabled,       // trace 3 marker 5 enabled/disabled
            Trace3Marker5Label,         // trace 3 marker 5 label
            Trace3Marker5ValueX,        // trace 3 marker 5 value X
            Trace3Marker5ValueY,        // trace 3 marker 5 value Y
            Trace3Marker6Enabled,       // trace 3 marker 6 enabled/disabled
            Trace3Marker6Label,         // trace 3 marker 6 label
            Trace3Marker6ValueX,        // trace 3 marker 6 value X
            Trace3Marker6ValueY,        // trace 3 marker 6 value Y

            Trace4Marker1Enabled,       // trace 4 marker 1 enabled/disabled
            Trace4Marker1Label,         // trace 4 marker 1 label
            Trace4Marker1ValueX,        // trace 4 marker 1 value X
            Trace4Marker1ValueY,        // trace 4 marker 1 value Y
            Trace4Marker2Enabled,       // trace 4 marker 2 enabled/disabled
            Trace4Marker2Label,         // trace 4 marker 2 label
            Trace4Marker2ValueX,        // trace 4 marker 2 value X
            Trace4Marker2ValueY,        // trace 4 marker 2 value Y
            Trace4Marker3Enabled,       // trace 4 marker 3 enabled/disabled
            Trace4Marker3Label,         // trace 4 marker 3 label
            Trace4Marker3ValueX,        // trace 4 marker 3 value X
            Trace4Marker3ValueY,        // trace 4 marker 3 value Y
            Trace4Marker4Enabled,       // trace 4 marker 4 enabled/disabled
            Trace4Marker4Label,         // trace 4 marker 4 label
            Trace4Marker4ValueX,        // trace 4 marker 4 value X
            Trace4Marker4ValueY,        // trace 4 marker 4 value Y
            Trace4Marker5Enabled,       // trace 4 marker 5 enabled/disabled
            Trace4Marker5Label,         // trace 4 marker 5 label
            Trace4Marker5ValueX,        // trace 4 marker 5 value X
            Trace4Marker5ValueY,        // trace 4 marker 5 value Y
            Trace4Marker6Enabled,       // trace 4 marker 6 enabled/disabled
            Trace4Marker6Label,         // trace 4 marker 6 label
            Trace4Marker6ValueX,        // trace 4 marker 6 value X
            Trace4Marker6ValueY,        // trace 4 marker 6 value Y

            MarkerSearchRangeEnabled,   // search range of the markers activated
            MarkerSearchRange1Start,    // start frequency of the 1st marker search range
            MarkerSearchRange1Stop,     // stop frequency of the 1st marker search range
            MarkerSearchRange2Start,    // start frequency of the 2nd marker search range
            MarkerSearchRange2Stop,     // stop frequency of the 2nd marker search range
    
            Max
        }
        
        private enum DsInfoPm
        {
            InstrMode,                  // mode of the instrument, i.e. Spectrum Analyzer
            UnicodeMeasurementMode,     // unicode name of the measurement, i.e. Burst Average Power
            PowerMeterModel,            // power meter model
            PowerMeterFrequency,        // power meter frequnecy
            LimitLine1Enabled,          // limit line 1 activated
            LimitLine1Name,             // limit line 1 name
            LimitLine1Result,           // limit line 1 result
            LimitLine2Enabled,          // limit line 2 activated
            LimitLine2Name,             // limit line 2 name
            LimitLine2Result,           // limit line 2 result
            UpperThresholdLineEnabled,  // upper threshold line activated
            UpperThresholdLineValue,    // upper threshold line value
            LowerThresholdLineEnabled,  // lower threshold line activated
            LowerThresholdLineValue,    // lower threshold line value

            Max
        }

        private enum DsInfoRcv
        {
            InstrMode,                      // mode of the instrument, i.e. Spectrum Analyzer
            UnicodeMeasurementMode,         // unicode name of the measurement, i.e. Channel Scan

            MeasMode,                      // Measurement mode, i.e. Channel Scan
            XValueRange,                   // x axis range, i.e. full or limited to window size
            MTime,                         // measurement time, i.e. 20ms
            RBW,                           // resolution bandwidth of the list
            CISPRBWEnabled,                // CISPR bandwidth enabled
            CISPRBW,                       // CISPR Bandwidth
            Points,                        // number of points of the trace
            RfInput,                       // rf input, i.e. Input 1
            RfAtt,                         // input attenuation
            TraceMode,                     // trace mode, i.e. single
            TraceDetector,                 // trace detector, i.e. sample    
            NrOfTraces,                    // numer of traces, displayed

            RefLevel,                  // reference level
            Range,                     // range
            BiasTMode,                      // Bias-T mode On/Off
            BiasTVoltage,                   // Bias-T voltage
            BiasTCurrent,                   // Bias-T current

            Max
        }

        private enum DsInfoRcvChannelScan
        {
            ChannelTable = (int)DsInfoRcvScan.Max,   // channel table, i.e. EUTelsatBroadcast

            Max
        }

        private enum DsInfoRcvFixChannel
        {
            ChannelTable = (int)DsInfoRcvFixFreq.Max,   // channel table
            Channel,                        // channel within the table 

            Max
        }

        private enum DsInfoRcvFixFreq
        {
            FixedFrequency = (int)DsInfoRcv.Max, // frequency to be evaluated
            FixedPowerLevel,                // power level to be evaluated

            Max
        }

        private enum DsInfoRcvFreqScan
        {
            ScanStep = (int)DsInfoRcvScan.Max,       // width of the frequency scan, i.e. 100kHz

            Max
        }

        private enum DsInfoRcvScan
        {
            StartFreq = (int)DsInfoRcv.Max,      // start frequency of the list
            StopFreq,                       // stop frequency of the list
            TraceStyle,                     // Trace style, i.e Bars

            LimitLine1Enabled,              // limit line 1 activated
            LimitLine1Name,                 // limit line 1 name
            LimitLine1Result,               // limit line 1 result
            LimitLine2Enabled,              // limit line 2 activated
            LimitLine2Name,                 // limit line 2 name
            LimitLine2Result,               // limit line 2 result
            UpperThresholdLineEnabled,      // upper threshold line activated
            UpperThresholdLineValue,        // upper threshold line value
            LowerThresholdLineEnabled,      // lower threshold line activated
            LowerThresholdLineValue,        // lower threshold line value
            DisplayLineEnabled,             // display line activated
            DisplayLineValue,               // display line value

            Marker1Enabled,                 // marker 1 activated
            Marker1Label,                   // marker 1 label
            Marker1ValueX,                  // marker 1 value x
            Marker1ValueY,                  // marker 1 value y
            Marker2Enabled,                 // marker 2 activated
            Marker2Label,                   // marker 2 label
            Marker2ValueX,                  // marker 2 value x
            Marker2ValueY,                  // marker 2 value y
            Marker3Enabled,                 // marker 3 activated
            Marker3Label,                   // marker 3 label
            Marker3ValueX,                  // marker 3 value x
            Marker3ValueY,                  // marker 3 value y
            Marker4Enabled,                 // marker 4 activated
            Marker4Label,                   // marker 4 label
            Marker4ValueX,                  // marker 4 value x
            Marker4ValueY,                  // marker 4 value y
            Marker5Enabled,                 // marker 5 activated
            Marker5Label,                   // marker 5 label
            Marker5ValueX,                  // marker 5 value x
            Marker5ValueY,                  // marker 5 value y
            Marker6Enabled,                 // marker 6 activated
            Marker6Label,                   // marker 6 label
            Marker6ValueX,                  // marker 6 value x
            Marker6ValueY,                  // marker 6 value y

            MarkerSearchRangeEnabled,       // search range of the markers activated
            MarkerSearchRange1Start,        // start frequency of the 1st marker search range
            MarkerSearchRange1Stop,         // stop frequency of the 1st marker search range
            MarkerSearchRange2Start,        // start frequency of the 2nd marker search range
            MarkerSearchRange2Stop,         // stop frequency of the 2nd marker search range

            Max
        }

        private enum DsInfoSa
        {
            InstrMode,                  // mode of the instrument, i.e. Spectrum Analyzer
            UnicodeMeasurementMode,     // unicode name of the measurement, i.e. Harmonic Distortion

            MeasMode,                   // measurement mode, i.e. TX Carrier Level
            XValueRange,                // x axis range, i.e. full or limited to window size

            CenterFreq,                 // center frequency of the list
            Span,                       // span of the list
            StartFreq,                  // start frequency of the list
            StopFreq,                   // stop frequency of the list
            SweepTime,                  // swee time of the list
            RBW,                        // resolution bandwidth of the list
            VBW,                        // video bandwidth
            Points,                     // number of points of the trace
            RfInput,                    // rf input, i.e. Input 1
            RfAtt,                      // input attenuation
            TraceMode1,                 // trace mode, i.e. single
            TraceDetector1,             // trace detector, i.e. sample
            TraceMode2,                 // trace mode, i.e. single
            TraceDetector2,             // trace detector, i.e. sample
            NrOfTraces,                 // numer of traces, displayed
            SelectedTrace,              // selected trace, i.e. trace 1

            RefLevel,                  // reference level
            Range,                     // range
            BiasTMode,                      // Bias-T mode On/Off
            BiasTVoltage,                   // Bias-T voltage
            BiasTCurrent,                   // Bias-T current

            LimitLine1Enabled,          // limit line 1 activated
            LimitLine1Name,             // limit line 1 name
            LimitLine1Result,           // limit line 1 result
            LimitLine2Enabled,          // limit line 2 activated
            LimitLine2Name,             // limit line 2 name
            LimitLine2Result,           // limit line 2 result
            UpperThresholdLineEnabled,  // upper threshold line activated
            UpperThresholdLineValue,    // upper threshold line value
            LowerThresholdLineEnabled,  // lower threshold line activated
            LowerThresholdLineValue,    // lower threshold line value
            DisplayLineEnabled,         // display line activated
            DisplayLineValue,           // display line value

            Trace1Marker1Enabled,       // trace 1 marker 1 enabled/disabled
            Trace1Marker1Label,         // trace 1 marker 1 label
            Trace1Marker1ValueX,        // trace 1 marker 1 value X
            Trace1Marker1ValueY,        // trace 1 marker 1 value Y
            Trace1Marker2Enabled,       // trace 1 marker 2 enabled/disabled
            Trace1Marker2Label,         // trace 1 marker 2 label
            Trace1Marker2ValueX,        // trace 1 marker 2 value X
            Trace1Marker2ValueY,        // trace 1 marker 2 value Y
            Trace1Marker3Enabled,       // trace 1 marker 3 enabled/disabled
            Trace1Marker3Label,         // trace 1 marker 3 label
            Trace1Marker3ValueX,        // trace 1 marker 3 value X
            Trace1Marker3ValueY,        // trace 1 marker 3 value Y
            Trace1Marker4Enabled,       // trace 1 marker 4 enabled/disabled
            Trace1Marker4Label,         // trace 1 marker 4 label
            Trace1Marker4ValueX,        // trace 1 marker 4 value X
            Trace1Marker4ValueY,        // trace 1 marker 4 value Y
            Trace1Marker5Enabled,       // trace 1 marker 5 enabled/disabled
            Trace1Marker5Label,         // trace 1 marker 5 label
            Trace1Marker5ValueX,        // trace 1 marker 5 value X
            Trace1Marker5ValueY,        // trace 1 marker 5 value Y
            Trace1Marker6Enabled,       // trace 1 marker 6 enabled/disabled
            Trace1Marker6Label,         // trace 1 marker 6 label
            Trace1Marker6ValueX,        // trace 1 marker 6 value X
            Trace1Marker6ValueY,        // trace 1 marker 6 value Y

            Trace2Marker1Enabled,       // trace 2 marker 1 enabled/disabled
            Trace2Marker1Label,         // trace 2 marker 1 label
            Trace2Marker1ValueX,        // trace 2 marker 1 value X
            Trace2Marker1ValueY,        // trace 2 marker 1 value Y
            Trace2Marker2Enabled,       // trace 2 marker 2 enabled/disabled
            Trace2Marker2Label,         // trace 2 marker 2 label
            Trace2Marker2ValueX,        // trace 2 marker 2 value X
            Trace2Marker2ValueY,        // trace 2 marker 2 value Y
            Trace2Marker3Enabled,       // trace 2 marker 3 enabled/disabled
            Trace2Marker3Label,         // trace 2 marker 3 label
            Trace2Marker3ValueX,        // trace 2 marker 3 value X
            Trace2Marker3ValueY,        // trace 2 marker 3 value Y
            Trace2Marker4Enabled,       // trace 2 marker 4 enabled/disabled
            Trace2Marker4Label,         // trace 2 marker 4 label
            Trace2Marker4ValueX,        // trace 2 marker 4 value X
            Trace2Marker4ValueY,        // trace 2 marker 4 value Y
            Trace2Marker5Enabled,       // trace 2 marker 5 enabled/disabled
            Trace2Marker5Label,         // trace 2 marker 5 label
            Trace2Marker5ValueX,        // trace 2 marker 5 value X
            Trace2Marker5ValueY,        // trace 2 marker 5 value Y
            Trace2Marker6Enabled,       // trace 2 marker 6 enabled/disabled
            Trace2Marker6Label,         // trace 2 marker 6 label
            Trace2Marker6ValueX,        // trace 2 marker 6 value X
            Trace2Marker6ValueY,        // trace 2 marker 6 value Y

            MarkerSearchRangeEnabled,   // search range of the markers activated
            MarkerSearchRange1Start,    // start frequency of the 1st marker search range
            MarkerSearchRange1Stop,     // stop frequency of the 1st marker search range
            MarkerSearchRange2Start,    // start frequency of the 2nd marker search range
            MarkerSearchRange2Stop,     // stop frequency of the 2nd marker search range

            Max
        }

        private enum DsInfoSaAclr
        {
            NrOfTxChannels = (int)DsInfoSa.Max,  // number of Tx/frequency channels
            NrOfAdjChannels,                // number of adjacent channels

            AclrLabel1,                     // label channel 1 lower offset 2
            AclrPower1,                     // power channel 1 lower offset 2
            AclrLabel2,                     // label channel 1 lower offset 1
            AclrPower2,                     // power channel 1 lower offset 1
            AclrLabel3,                     // label channel 1 upper offset 1
            AclrPower3,                     // power channel 1 upper offset 1
            AclrLabel4,                     // label channel 1 upper offset 2
            AclrPower4,                     // power channel 1 upper offset 2
            AclrLabel5,                     // label channel 1 upper offset 3 
            AclrPower5,                     // power channel 1 upper offset 3
            AclrLabel6,                     // label channel 1 upper offset 4a
            AclrPower6,                     // power channel 1 upper offset 4a
            AclrLabel7,                     // label channel 1 upper offset 4b
            AclrPower7,                     // power channel 1 upper offset 4b
            AclrLabel8,                     // label channel 1 upper offset 4c
            AclrPower8,                     // power channel 1 upper offset 4c
            AclrLabel9,                     // label channel 1 upper offset 5a
            AclrPower9,                     // power channel 1 upper offset 5a
            AclrLabel10,                    // label channel 1 upper offset 5b
            AclrPower10,                    // power channel 1 upper offset 5b
            AclrLabel11,                    // label channel 1 upper offset 5c
            AclrPower11,                    // power channel 1 upper offset 5c
            AclrLabel12,                    // label channel 1 total
            AclrPower12,                    // power channel 1 total

            AclrLabelTotal,                 // label total summary for all channels
            AclrPowerTotal,                 // power for reference channel
            AclrTotalPassFailResult,        // pass/fail result

            AdjLabel1,                      // label adjacent channel 1 lower
            AdjLower1,                      // value adjacent channel 1 lower
            AdjUpper1,                      // value adjacent channel 1 upper
            AdjLabel2,                      // label adjacent channel 2 lower
            AdjLower2,                      // value adjacent channel 2 lower
            AdjUpper2,                      // value adjacent channel 2 upper
            AdjLabel3,                      // label adjacent channel 3 lower
            AdjLower3,                      // value adjacent channel 3 lower
            AdjUpper3,                      // value adjacent channel 3 upper
            AdjLabel4,                      // label adjacent channel 4 lower
            AdjLower4,                      // value adjacent channel 4 lower
            AdjUpper4,                      // value adjacent channel 4 upper
            AdjLabel5,                      // label adjacent channel 5 lower
            AdjLower5,                      // value adjacent channel 5 lower
            AdjUpper5,                      // value adjacent channel 5 upper
            AdjLabel6,                      // label adjacent channel 6 lower
            AdjLower6,                      // value adjacent channel 6 lower
            AdjUpper6,                      // value adjacent channel 6 upper
            AdjLabel7,                      // label adjacent channel 7 lower
            AdjLower7,                      // value adjacent channel 7 lower
            AdjUpper7,                      // value adjacent channel 7 upper
            AdjLabel8,                      // label adjacent channel 8 lower
            AdjLower8,                      // value adjacent channel 8 lower
            AdjUpper8,                      // value adjacent channel 8 upper
            AdjLabel9,                      // label adjacent channel 9 lower
            AdjLower9,                      // value adjacent channel 9 lower
            AdjUpper9,                      // value adjacent channel 9 upper
            AdjLabel10,                     // label adjacent channel 10 lower
            AdjLower10,                     // value adjacent channel 10 lower
            AdjUpper10,                     // value adjacent channel 10 upper
            AdjLabel11,                     // label adjacent channel 11 lower
            AdjLower11,                     // value adjacent channel 11 lower
            AdjUpper11,                     // value adjacent channel 11 upper
            AdjLabel12,                     // label adjacent channel 12 lower
            AdjLower12,                     // value adjacent channel 12 lower
            AdjUpper12,                     // value adjacent channel 12 upper

            Max
        }

        private enum DsInfoSaAmModulationDepth
        {
            AmModulationDepth = (int)DsInfoSa.Max,   // AM Modulation depth
        
            Max
        }

        private enum DsInfoSaCarrierToInterference
        {
            CarrierToInterference = (int)DsInfoSa.Max,// Carrier To Interference result

            Max
        }

        private enum DsInfoSaCarrierToNoise
        {
            CarrierToNoise = (int)DsInfoSa.Max,  // Carrier To Noise result

            Max
        }

        private enum DsInfoSaChannelPower
        {
            ChannelPowerLabel = (int)DsInfoSa.Max,// label of the channel power
            ChannelPower,                    // channel power

            Max
        }

        private enum DsInfoSaHarmonicDistortion
        {
            HarmonicDistortionPower = (int)DsInfoSa.Max,         // Harmonic Distortion power result
            HarmonicDistortionPercentage,                   // Harmonic Distortion percentage result

            Max
        }

        private enum DsInfoSaOccupiedBw
        {
            OccupiedBw = (int)DsInfoSa.Max,      // Occupied bandwidth (OBW) result

            Max
        }

        private enum DsInfoSaSem
        {
            SemTxPower = (int)DsInfoSa.Max,      // Tx power of the SEM result
            SemTxBw,                        // Tx bandwidth of the SEM result
            SemTotalPassFailResult,         // pass/fail result of the total SEM result

            RangeLow1,                      // range low limit 1
            RangeUp1,                       // range upper limit 1
            Rbw1,                           // resolution bandwidth 1
            Frequency1,                     // frequency limit 1
            PowerAbs1,                      // absolute power level 1
            PowerRel1,                      // relative power level 1
            Limit1,                         // limit 1
            LimitResult1,                   // limit result 1

            RangeLow2,                      // range low limit 2
            RangeUp2,                       // range upper limit 2
            Rbw2,                           // resolution bandwidth 2
            Frequency2,                     // frequency limit 2
            PowerAbs2,                      // absolute power level 2
            PowerRel2,                      // relative power level 2
            Limit2,                         // limit 2
            LimitResult2,                   // limit result 2

            RangeLow3,                      // range low limit 3
            RangeUp3,                       // range upper limit 3
            Rbw3,                           // resolution bandwidth 3
            Frequency3,                     // frequency limit 3
            PowerAbs3,                      // absolute power level 3
            PowerRel3,                      // relative power level 3
            Limit3,                         // limit 3
            LimitResult3,                   // limit result 3

            RangeLow4,                      // range low limit 4
            RangeUp4,                       // range upper limit 4
            Rbw4,                           // resolution bandwidth 4
            Frequency4,                     // frequency limit 4
            PowerAbs4,                      // absolute power level 4
            PowerRel4,                      // relative power level 4
            Limit4,                         // limit 4
            LimitResult4,                   // limit result 4

            RangeLow5,                      // range low limit 5
            RangeUp5,                       // range upper limit 5
            Rbw5,                           // resolution bandwidth 5
            Frequency5,                     // frequency limit 5
            PowerAbs5,                      // absolute power level 5
            PowerRel5,                      // relative power level 5
            Limit5,                         // limit 5
            LimitResult5,                   // limit result 5

            RangeLow6,                      // range low limit 6
            RangeUp6,                       // range upper limit 6
            Rbw6,                           // resolution bandwidth 6
            Frequency6,                     // frequency limit 6
            PowerAbs6,                      // absolute power level 6
            PowerRel6,                      // relative power level 6
            Limit6,                         // limit 6
            LimitResult6,                   // limit result 6

            RangeLow7,                      // range low limit 7
            RangeUp7,                       // range upper limit 7
            Rbw7,                           // resolution bandwidth 7
            Frequency7,                     // frequency limit 7
            PowerAbs7,                      // absolute power level 7
            PowerRel7,                      // relative power level 7
            Limit7,                         // limit 7
            LimitResult7,                   // limit result 7

            RangeLow8,                      // range low limit 8
            RangeUp8,                       // range upper limit 8
            Rbw8,                           // resolution bandwidth 8
            Frequency8,                     // frequency limit 8
            PowerAbs8,                      // absolute power level 8
            PowerRel8,                      // relative power level 8
            Limit8,                         // limit 8
            LimitResult8,                   // limit result 8

            RangeLow9,                      // range low limit 9
            RangeUp9,                       // range upper limit 9
            Rbw9,                           // resolution bandwidth 9
            Frequency9,                     // frequency limit 9
            PowerAbs9,                      // absolute power level 9
            PowerRel9,                      // relative power level 9
            Limit9,                         // limit 9
            LimitResult9,                   // limit result 9

            RangeLow10,                     // range low limit 10
            RangeUp10,                      // range upper limit 10
            Rbw10,                          // resolution bandwidth 10
            Frequency10,                    // frequency limit 10
            PowerAbs10,                     // absolute power level 10
            PowerRel10,                     // relative power level 10
            Limit10,                        // limit 10
            LimitResult10,                  // limit result 10

            RangeLow11,                     // range low limit 11
            RangeUp11,                      // range upper limit 11
            Rbw11,                          // resolution bandwidth 11
            Frequency11,                    // frequency limit 11
            PowerAbs11,                     // absolute power level 11
            PowerRel11,                     // relative power level 11
            Limit11,                        // limit 11
            LimitResult11,                  // limit result 11

            RangeLow12,                     // range low limit 12
            RangeUp12,                      // range upper limit 12
            Rbw12,                          // resolution bandwidth 12
            Frequency12,                    // frequency limit 12
            PowerAbs12,                     // absolute power level 12
            PowerRel12,                     // relative power level 12
            Limit12,                        // limit 12
            LimitResult12,                  // limit result 12

            RangeLow13,                      // range low limit 13
            RangeUp13,                       // range upper limit 13
            Rbw13,                           // resolution bandwidth 13
            Frequency13,                     // frequency limit 13
            PowerAbs13,                      // absolute power level 13
            PowerRel13,                      // relative power level 13
            Limit13,                         // limit 13
            LimitResult13,                   // limit result 13

            RangeLow14,                      // range low limit 14
            RangeUp14,                       // range upper limit 14
            Rbw14,                           // resolution bandwidth 14
            Frequency14,                     // frequency limit 14
            PowerAbs14,                      // absolute power level 14
            PowerRel14,                      // relative power level 14
            Limit14,                         // limit 14
            LimitResult14,                   // limit result 14

            RangeLow15,                      // range low limit 15
            RangeUp15,                       // range upper limit 15
            Rbw15,                           // resolution bandwidth 15
            Frequency15,                     // frequency limit 15
            PowerAbs15,                      // absolute power level 15
            PowerRel15,                      // relative power level 15
            Limit15,                         // limit 15
            LimitResult15,                   // limit result 15

            RangeLow16,                      // range low limit 16
            RangeUp16,                       // range upper limit 16
            Rbw16,                           // resolution bandwidth 16
            Frequency16,                     // frequency limit 16
            PowerAbs16,                      // absolute power level 16
            PowerRel16,                      // relative power level 16
            Limit16,                         // limit 16
            LimitResult16,                   // limit result 16

            RangeLow17,                      // range low limit 17
            RangeUp17,                       // range upper limit 17
            Rbw17,                           // resolution bandwidth 17
            Frequency17,                     // frequency limit 17
            PowerAbs17,                      // absolute power level 17
            PowerRel17,                      // relative power level 17
            Limit17,                         // limit 17
            LimitResult17,                   // limit result 17

            RangeLow18,                      // range low limit 18
            RangeUp18,                       // range upper limit 18
            Rbw18,                           // resolution bandwidth 18
            Frequency18,                     // frequency limit 18
            PowerAbs18,                      // absolute power level 18
            PowerRel18,                      // relative power level 18
            Limit18,                         // limit 18
            LimitResult18,                   // limit result 18

            RangeLow19,                      // range low limit 19
            RangeUp19,                       // range upper limit 19
            Rbw19,                           // resolution bandwidth 19
            Frequency19,                     // frequency limit 19
            PowerAbs19,                      // absolute power level 19
            PowerRel19,                      // relative power level 19
            Limit19,                         // limit 19
            LimitResult19,                   // limit result 19

            RangeLow20,                      // range low limit 20
            RangeUp20,                       // range upper limit 20
            Rbw20,                           // resolution bandwidth 20
            Frequency20,                     // frequency limit 20
            PowerAbs20,                      // absolute power level 20
            PowerRel20,                      // relative power level 20
            Limit20,                         // limit 20
            LimitResult20,                   // limit result 20

            Max
        }

        private enum DsInfoSaSpurEm
        {
            RangeLow1= (int)DsInfoSa.Max,      // range low limit 1
            RangeUp1,                       // range upper limit 1
            Rbw1,                           // resolution bandwidth 1
            Frequency1,                     // frequency limit 1
            Power1,                         // absolute power level 1

            RangeLow2,                      // range low limit 2
            RangeUp2,                       // range upper limit 2
            Rbw2,                           // resolution bandwidth 2
            Frequency2,                     // frequency limit 2
            Power2,                         // absolute power level 2

            RangeLow3,                      // range low limit 3
            RangeUp3,                       // range upper limit 3
            Rbw3,                           // resolution bandwidth 3
            Frequency3,                     // frequency limit 3
            Power3,                         // absolute power level 3

            RangeLow4,                      // range low limit 4
            RangeUp4,                       // range upper limit 4
            Rbw4,                           // resolution bandwidth 4
            Frequency4,                     // frequency limit 4
            Power4,                         // absolute power level 4

            Max
        }

        private enum DsInfoSaTdmaPower
        {
            TdmaPower = (int)DsInfoSa.Max,       // TDMA Power result
            Max
        }

        #endregion
    }
}
