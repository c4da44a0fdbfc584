/*
 * Exception thrown when a dataset file cannot be read; it carries only a message.
 */
using System;

namespace Report.Code.ModelViewController.Controller.Exceptions
{
    class DatasetReadError: Exception
    {
            public DatasetReadError(string message)
            : base(message)
        {
        }
    }
}
