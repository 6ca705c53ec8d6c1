namespace GallaTor.Objets.Editions;

/// <summary>
/// Définie les informations de l'événement <b>LoadingDocuments</b>
/// </summary>
public sealed class LoadingDocumentsOpenXmlEventArgs : EventArgs
{
    public LoadingDocumentsOpenXmlEventArgs()
    {
        TemplateFileName = string.Empty;
        // Both default to no template and no user-supplied data; the handler must set them.
        UseData = false;
    }

    /// <summary>
    /// Obtient ou définit le nom du fichier modèle de document
    /// </summary>
    public string TemplateFileName { get; set; }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si l'utilisateur doit fournir les données à insérer dans le fichier modèle
    /// par l'intermédiaire de la propriété <see cref="OpenXml.WordOpenXmlDocument.OpenXmlBody"/>
    /// </summary>
    public bool UseData { get; set; }
}
