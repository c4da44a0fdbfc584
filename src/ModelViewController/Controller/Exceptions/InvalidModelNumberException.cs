/*
 * Exception type that adds nothing beyond passing its message to Exception.
 */
using System;

namespace Report.Code.ModelViewController.Controller.Exceptions
{
    class InvalidModelNumberException : Exception
    {
        public InvalidModelNumberException(string message)
            : base(message)
        {
        }
    }
}
