namespace Report.Code.ModelViewController.Model
{
    /// <summary>
    /// Instrument, site and GPS data of the report, taken from its datasets.
    /// </summary>
    public class GeneralXmlInfo
    {
        public string ModelNumber = "";
        public string SerialNumber = "";
        public string SiteName = "";
        public string Comments = "";
        public string UserName = "";

        public short GpsDataIsValid = 0;
        public int LatitudeDegrees = 0;
        public int LatitudeMinutes = 0;
        public double LatitudeSeconds = 0;
        public short LatitudeNegative = 0;
        public int LongitudeDegrees = 0;
        public int LongitudeMinutes = 0;
        public double LongitudeSeconds = 0;
        public short LongitudeNegative = 0;
        public double AltitudeInMeters = 0;

        /// <summary>
        /// 0: metres, 1: feet.
        /// </summary>
        public int LengthUnit = 0;
    }
}
