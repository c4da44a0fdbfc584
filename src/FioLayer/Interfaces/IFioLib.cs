/*
 * Managed contract for reading one instrument dataset at a time. A file is loaded, the getters
 * read its fields, and DatasetUnloadFile releases it. The report controller follows this order for
 * each row.
 */
using System;

namespace Report.Code.FioLayer.Interfaces
{
    /// <summary>
    /// Access to instrument datasets through the native dataset library.
    /// </summary>
    internal interface IFioLib
    {
        void DatasetXmlLoadFile(string fileName, string password);
        void DatasetUnloadFile();
        /// <summary>
        /// Date and time come as separate short parts. The report controller builds a DateTime from
        /// them, which throws on impossible values.
        /// </summary>
        short DatasetXmlGetDateDay();
        short DatasetXmlGetDateMonth();
        short DatasetXmlGetDateYear();
        short DatasetXmlGetTimeHour();
        short DatasetXmlGetTimeMinute();
        short DatasetXmlGetTimeSecond();
        string DatasetXmlGetModelNumber();
        string DatasetXmlGetSerialNumber();
        string DatasetXmlGetSoftwareVersion();
        /// <summary>
        /// This is a short flag, not a bool. The report treats any nonzero value as valid GPS data.
        /// </summary>
        short DatasetXmlGetGpsDataIsValid();
        int DatasetXmlGetLatitudeDegrees();
        int DatasetXmlGetLatitudeMinutes();
        double DatasetXmlGetLatitudeSeconds();
        short DatasetXmlGetLatitudeNegative();
        int DatasetXmlGetLongitudeDegrees();
        int DatasetXmlGetLongitudeMinutes();
        double DatasetXmlGetLongitudeSeconds();
        short DatasetXmlGetLongitudeNegative();
        Double DatasetXmlGetAltitudeInMeters();
        string DatasetXmlGetSiteName();
        string DatasetXmlGetComments();
        string DatasetXmlGetUserName();
        Int16 DatasetCheckModelNumber(String fileName);
        Byte[] DatasetGetScreenShotData();
        void LoadDataSetFromFile(string filename, string password);
        String GetString(Int32 id);
        Boolean DatasetContainsPassword(String fileName);
        Boolean DatasetVerifyPassword(String fileName, String password);
    }
}
