/*
 * Wraps a native dataset library behind IFioLib, so callers can load an XML dataset file, with or
 * without a password, and then read its header fields, GPS position, screenshot bytes and strings
 * by id. The first constructed instance loads the native library once for the whole process. The
 * getters take no file argument, so each one reads from whichever dataset the native side
 * currently holds. Nearly every native call is wrapped in try/catch, and a failure is rethrown as
 * a plain Exception whose message carries the base exception's details. The load and
 * password-check methods also turn a nonzero native status into an exception.
 */
#region Using Directives

using System;
using Report.Code.FioLayer.Interfaces;
using Report.Code.ModelViewController.Controller.Exceptions;

#endregion

namespace Report.Code.FioLayer
{
    internal class FioLib : IFioLib
    {
        /// <summary>
        /// Static, so it is shared by all instances. It is cleared only after VbLoad returns. If
        /// VbLoad throws, the flag stays true and the next construction tries the load again.
        /// </summary>
        private static bool s_firstInstance = true;
        /// <summary>
        /// Native status that the load routines return for a wrong password. Any other nonzero
        /// status is treated as a generic load failure.
        /// </summary>
        private static int ERROR_CODE_INVALID_PASSWORD = 79;
        
        /// Constructor
        public FioLib()
        {
            if (s_firstInstance)
            {
                try
                {
                    NativeFunctions.VbLoad();
                    s_firstInstance = false;
                }
                catch (Exception e)
                {
                    // Callers receive a plain Exception rather than the original exception type,
                    // with the base exception's details appended to the message.
                    throw new Exception("NativeFunctions.VbLoad() failed, stopping execution Program" + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
                }
            }
        }
        

        /// Loads a Dataset, previously saved as Xml XBD3 File.
        public void DatasetXmlLoadFile(string fileName, string password)
        {
            // The status is inspected after the try block, not inside it. That way
            // InvalidPasswordException reaches the caller unwrapped instead of being caught and
            // turned into a generic Exception by the catch below.
            short returnvalue = 0;

            try
            {
                // Only the exact empty string selects the unencrypted loader. A null password is
                // not equal to "" and therefore goes to the encrypted loader.
                if (password == "")
                {
                    returnvalue = NativeFunctions.DatasetXmlLoadFile(fileName);
                }
                else
                {
                    returnvalue = NativeFunctions.DatasetXmlLoadEncryptedFile(fileName, password);
                }
            }
            catch (Exception e)
            {
                throw new Exception("DatasetLoadFile failed; Filename: " + fileName + "; info: " + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
            //throw Exception if invalid password entered, so User can reenter password in GUI 
            if (returnvalue == ERROR_CODE_INVALID_PASSWORD)
            {
                throw new InvalidPasswordException("Invalid Password");
            }
            else if (returnvalue != 0)
            {
                // Reached for every nonzero status except 79. The message names the file but not
                // the status value.
                string message = "DatasetLoadFile failed; Filename: " + fileName + " failed";
                throw new Exception(message);
            }
        }

        
        /// <summary>
        /// Releases the dataset held on the native side. LoadDataSetFromFile calls the same native
        /// routine directly before each load.
        /// </summary>
        public void DatasetUnloadFile()
        {
            try
            {
                NativeFunctions.DatasetUnloadFile();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetUnloadFile failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        /// <summary>
        /// This and the other date and time getters differ only in the native function they call
        /// and the name in their error message. Each returns the native short unchanged.
        /// </summary>
        public short DatasetXmlGetDateDay()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetDateDay();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetDateDay failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        public short DatasetXmlGetDateMonth()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetDateMonth();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetDateMonth failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        public short DatasetXmlGetDateYear()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetDateYear();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetDateYear failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        public short DatasetXmlGetTimeHour()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetTimeHour();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetTimeHour failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public short DatasetXmlGetTimeMinute()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetTimeMinute();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetTimeMinute failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        public short DatasetXmlGetTimeSecond()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetTimeSecond();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetTimeSecond failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        public string DatasetXmlGetModelNumber()
        {
            try
            {
                // PtrToStringUni copies a null-terminated UTF-16 string from the returned pointer
                // into a managed string. A zero pointer yields null rather than an exception.
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeFunctions.DatasetXmlGetModelNumber());
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetModelNumber failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        public string DatasetXmlGetSerialNumber()
        {
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeFunctions.DatasetXmlGetSerialNumber());
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetSerialNumber failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        public string DatasetXmlGetSoftwareVersion()
        {
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeFunctions.DatasetXmlGetSoftwareVersion());
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetSoftwareVersion failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }
        

        /// <summary>
        /// The flag is passed through as a short rather than converted to bool, so callers compare
        /// it themselves.
        /// </summary>
        public short DatasetXmlGetGpsDataIsValid()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetGpsDataIsValid();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetGpsDataIsValid failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }
        

        /// <summary>
        /// A latitude is split across four getters: whole degrees and minutes as int, seconds as
        /// double, and the sign as a separate short flag. Longitude follows the same layout below.
        /// </summary>
        public int DatasetXmlGetLatitudeDegrees()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLatitudeDegrees();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLatitudeDegrees failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public int DatasetXmlGetLatitudeMinutes()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLatitudeMinutes();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLatitudeMinutes failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public double DatasetXmlGetLatitudeSeconds()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLatitudeSeconds();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLatitudeSeconds failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public short DatasetXmlGetLatitudeNegative()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLatitudeNegative();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLatitudeNegative failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public int DatasetXmlGetLongitudeDegrees()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLongitudeDegrees();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLongitudeDegrees failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public int DatasetXmlGetLongitudeMinutes()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLongitudeMinutes();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLongitudeMinutes failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public double DatasetXmlGetLongitudeSeconds()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLongitudeSeconds();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLongitudeSeconds failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public short DatasetXmlGetLongitudeNegative()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetLongitudeNegative();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetLongitudeNegative failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public Double DatasetXmlGetAltitudeInMeters()
        {
            try
            {
                return NativeFunctions.DatasetXmlGetAltitudeInMeters();
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetAltitudeInMeters failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        public string DatasetXmlGetSiteName()
        {
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeFunctions.DatasetXmlGetSiteName());
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetSiteName failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }        


        public string DatasetXmlGetComments()
        {
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeFunctions.DatasetXmlGetComments());
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetComments failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }        


        public string DatasetXmlGetUserName()
        {
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeFunctions.DatasetXmlGetUserName());
            }
            catch (Exception e)
            {
                throw new Exception("DatasetXmlGetUserName failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }        


        /// <summary>
        /// Unlike the loaders, this takes a file name and hands back the native short result
        /// unchanged. No value of it is turned into an exception here.
        /// </summary>
        public Int16 DatasetCheckModelNumber(String fileName)
        {
            try
            {
                return NativeFunctions.DatasetCheckModelNumber(fileName);
            }
            catch (System.Exception e)
            {
                throw new Exception("DatasetCheckModelNumber failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }

        }


        /// <summary>
        /// The native call reports the byte count through the ref argument and returns a pointer to
        /// the data. The bytes are then copied into a managed array, so the caller gets its own
        /// copy rather than the native pointer.
        /// </summary>
        public Byte[] DatasetGetScreenShotData()
        {
            try
            {
                UInt32 size = 0;
                IntPtr ptr = NativeFunctions.DatasetGetScreenShotData(ref size);
                if (size != 0)
                {
                    Byte[] buffer = new Byte[size];
                    // Example: a size of 1024 gives a 1024-byte array filled from the first 1024
                    // bytes at ptr. The cast is there because Marshal.Copy takes an int length.
                    System.Runtime.InteropServices.Marshal.Copy(ptr, buffer, 0, (int)size);
                    return buffer;
                }
                else
                {
                    // This throw is caught by the catch below and replaced. Callers therefore see
                    // the same "could not get ScreenShotData." message for a zero size and for a
                    // failing native call.
                    throw new Exception("no ScreenShotData");
                }
            }
            catch (Exception)
            {
                //this is not a bug this is a feature.
                throw new Exception("could not get ScreenShotData.");
            }
        }


        /// <summary>
        /// Unloads any current dataset first, then loads through DatasetXmlLoadFile.
        /// InvalidPasswordException and the status exceptions from that method reach the caller
        /// unchanged. The native unload call here is not wrapped, so its exception also propagates
        /// as thrown.
        /// </summary>
        public void LoadDataSetFromFile(string filename, string password)
        {
            try
            {
                NativeFunctions.DatasetUnloadFile();
                this.DatasetXmlLoadFile(filename, password);
            }
            catch (System.Exception)
            {
                // A bare throw rethrows the same exception object and keeps its original stack
                // trace.
                throw;
            }
        }


        /// <summary>
        /// Returns the native string registered under the numeric id, converted from UTF-16 like
        /// the other string getters.
        /// </summary>
        public String GetString(Int32 id)
        {
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeFunctions.GetString(id));
            }
            catch (Exception e)
            {
                throw new Exception("GetString failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
        }


        /// <summary>
        /// The native call reports two results: the bool and a status through the ref short. A
        /// nonzero status throws before the bool is used, so a returned false always comes with
        /// status 0.
        /// </summary>
        public Boolean DatasetContainsPassword(String fileName)
        {
            Boolean ret = false;
            short returnvalue = 0;
            try
            {
                // fileName is passed by ref as the native signature requires. Because it is this
                // method's own parameter, the caller's variable is never changed.
                ret = NativeFunctions.DatasetContainsPassword(ref returnvalue, ref fileName);
            }
            catch (System.Exception e)
            {
                throw new Exception("loading dataset failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
            if (returnvalue != 0)
            {
                throw new System.Exception("loading dataset failed");
            }
            else
            {
                return ret;
            }
        }

        
        /// <summary>
        /// Follows the same pattern as DatasetContainsPassword, with the password also passed by
        /// ref. Only a nonzero status becomes an exception; a false result with status 0 is
        /// returned as is.
        /// </summary>
        public Boolean DatasetVerifyPassword(String fileName, String password)
        {
            Boolean ret = false;
            short returnvalue = 0;
            try
            {
                ret = NativeFunctions.DatasetVerifyPassword(ref returnvalue, ref fileName, ref password);
            }
            catch (System.Exception e)
            {
                throw new Exception("loading dataset failed." + Report.Code.Util.ExceptionInformation.GetBaseExceptionInformation(e));
            }
            if (returnvalue != 0)
            {
                throw new System.Exception("loading dataset failed");

            }
            else
            {
                return ret;
            }
        }
    }
}
