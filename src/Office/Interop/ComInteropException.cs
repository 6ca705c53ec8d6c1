/*
 * Exception that ExcelApplication throws when no application is open, or that wraps the caught
 * COMException when a COM call fails.
 */
namespace GallaTor.Office.Interop;

public class ComInteropException : Exception
{
    public ComInteropException() : base()
    {
    }

    public ComInteropException(string message) : base(message)
    {
    }

    public ComInteropException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
