namespace GallaTor.Objets.Editions;

/// <summary>
/// Définie les informations de l'événement <b>LoadingDocuments</b>
/// </summary>
public sealed class LoadingDocumentsInteropEventArgs : EventArgs
{
    public LoadingDocumentsInteropEventArgs()
    {
        // Starts empty; left empty, opening the template throws.
        ModeleFileName = string.Empty;
    }

    /// <summary>
    /// Obtient ou définit le nom du fichier modèle de document
    /// </summary>
    public string ModeleFileName { get; set; }
}
