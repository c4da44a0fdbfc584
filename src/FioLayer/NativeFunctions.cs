/*
 * Raw imports from the native dataset library, one extern method per export, each with the same
 * name. Numeric getters return their values directly, while text getters return pointers that the
 * managed side must convert.
 */
using System;
using System.Runtime.InteropServices;

namespace Report.Code.FioLayer
{
    /// <summary>
    /// P/Invoke declarations of the native dataset library.
    /// </summary>
    internal static class NativeFunctions
    {
        /// <summary>
        /// Only a file name is given, so the normal DLL search finds the library when the first
        /// import is called. A missing library therefore throws DllNotFoundException at that point
        /// rather than at startup.
        /// </summary>
        private const string FioLibDll = "FioLib.dll";

        [DllImport(FioLibDll)]
        public static extern void VbLoad();

        /// <summary>
        /// There are two load entry points, one without a password and one with. Both report a
        /// short status instead of throwing.
        /// </summary>
        [DllImport(FioLibDll)]
        public static extern short DatasetXmlLoadFile(string fileName);

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlLoadEncryptedFile(string fileName, string password);

        [DllImport(FioLibDll)]
        public static extern void DatasetUnloadFile();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetDateDay();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetDateMonth();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetDateYear();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetTimeHour();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetTimeMinute();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetTimeSecond();

        /// <summary>
        /// Returning IntPtr instead of string stops the marshaller from freeing the native buffer
        /// after the call. The caller must copy the text out itself.
        /// </summary>
        [DllImport(FioLibDll)]
        public static extern IntPtr DatasetXmlGetModelNumber();

        [DllImport(FioLibDll)]
        public static extern IntPtr DatasetXmlGetSerialNumber();

        [DllImport(FioLibDll)]
        public static extern IntPtr DatasetXmlGetSoftwareVersion();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetGpsDataIsValid();

        [DllImport(FioLibDll)]
        public static extern int DatasetXmlGetLatitudeDegrees();

        [DllImport(FioLibDll)]
        public static extern int DatasetXmlGetLatitudeMinutes();

        [DllImport(FioLibDll)]
        public static extern double DatasetXmlGetLatitudeSeconds();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetLatitudeNegative();

        [DllImport(FioLibDll)]
        public static extern int DatasetXmlGetLongitudeDegrees();

        [DllImport(FioLibDll)]
        public static extern int DatasetXmlGetLongitudeMinutes();

        [DllImport(FioLibDll)]
        public static extern double DatasetXmlGetLongitudeSeconds();

        [DllImport(FioLibDll)]
        public static extern short DatasetXmlGetLongitudeNegative();

        [DllImport(FioLibDll)]
        public static extern double DatasetXmlGetAltitudeInMeters();

        [DllImport(FioLibDll)]
        public static extern IntPtr DatasetXmlGetSiteName();

        [DllImport(FioLibDll)]
        public static extern IntPtr DatasetXmlGetComments();

        [DllImport(FioLibDll)]
        public static extern IntPtr DatasetXmlGetUserName();

        [DllImport(FioLibDll)]
        public static extern short DatasetCheckModelNumber(string fileName);

        /// <summary>
        /// size is passed by reference so the native side can report how many bytes the returned
        /// pointer covers.
        /// </summary>
        [DllImport(FioLibDll)]
        public static extern IntPtr DatasetGetScreenShotData(ref UInt32 size);

        [DllImport(FioLibDll)]
        public static extern IntPtr GetString(Int32 id);

        /// <summary>
        /// No CharSet is set, so string arguments use the default ANSI marshalling. The bool return
        /// is marshalled as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport(FioLibDll)]
        public static extern bool DatasetContainsPassword(ref short returnValue, ref string fileName);

        [DllImport(FioLibDll)]
        public static extern bool DatasetVerifyPassword(ref short returnValue, ref string fileName, ref string password);
    }
}
