/*
 * Declares a single parameterless Connect method with no return value.
 */
namespace Report.Code.ModelViewController.Controller.Interfaces
{
    interface IController
    {
        void Connect();
    }
}
