/*
 * Exception type of the OpenXml namespace; its three constructors pass only a message and an inner
 * cause on to Exception.
 */
namespace GallaTor.Office.OpenXml;

public class OpenXmlException : Exception
{
    public OpenXmlException() : base()
    {
    }

    public OpenXmlException(string message)
    : base(message)
    {
    }

    public OpenXmlException(string message, Exception innerException)
    : base(message, innerException)
    {
    }
}
