namespace GallaTor.Objets.Core;

/// <summary>
/// Type d'un document d'édition
/// </summary>
public enum DocumentType
{
    /// <summary>
    /// Document d'édition
    /// </summary>
    TypeEdition,

    /// <summary>
    /// Document produit par l'application Office
    /// </summary>
    OfficeDocument,

    /// <summary>
    /// Document Open XML
    /// </summary>
    OpenXmlDocument,

    /// <summary>
    /// Document RTF
    /// </summary>
    RTFDocument
}
