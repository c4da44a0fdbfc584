using System;

namespace Report.Code.Util
{
    public static class ExceptionInformation
    {
        /// <summary>
        /// Type and message of the innermost exception, for error texts.
        /// </summary>
        public static string GetBaseExceptionInformation(Exception e)
        {
            Exception baseException = e.GetBaseException();
            return " " + baseException.GetType().FullName + ": " + baseException.Message;
        }
    }
}
