using System.Drawing;

namespace Report.Code.ModelViewController.Model.Interfaces
{
    /// <summary>
    /// One row of the file view: a folder (Size "") or a supported file.
    /// </summary>
    public interface IFileEntry
    {
        Image Icon { get; }
        string Name { get; }
        string Size { get; }
        string LastModified { get; }
    }
}
