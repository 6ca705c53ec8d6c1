using System;

namespace GallaTor.Office.Interop;

/// <summary>
/// Argument d'un évènement pour un document
/// </summary>
public sealed class DocumentEventArgs : EventArgs
{
    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="DocumentEventArgs" />.
    /// </summary>
    /// <param name="fileName">Chemin complet du document</param>
    public DocumentEventArgs(string fileName)
    {
        // Stored as given; the value is not checked or normalised.
        FileName = fileName;
    }

    /// <summary>
    /// Chemin complet du document
    /// </summary>
    public string FileName { get; private set; }
}
