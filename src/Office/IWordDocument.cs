namespace GallaTor.Office;

/// <summary>
/// Interface commune pour les documents Word Interop et OpenXml
/// </summary>
public interface IWordDocument : IDisposable
{
    /// <summary>
    /// printerName is the target printer; the caller prints one copy per call.
    /// </summary>
    void PrintOut(string printerName);
    void SaveAs(string fileName);
    void ExportAsPdf(string fileName);
}
