/*
 * Exception signalling that a supplied dataset password failed verification; it carries only a
 * message.
 */
using System;

namespace Report.Code.ModelViewController.Controller.Exceptions
{
    class InvalidPasswordException : Exception
    {
        public InvalidPasswordException(string message)
            : base(message)
        {
        }
    }
}
