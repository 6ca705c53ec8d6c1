namespace GallaTor.Objets.Core;

/// <summary>
/// Mode d'édition d'un document
/// </summary>
public enum ModeEditionDocument
{
    /// <summary>
    /// Aucune donnée écrite
    /// </summary>
    Aucun,

    /// <summary>
    /// Édition initiale
    /// </summary>
    EditionInitiale,

    /// <summary>
    /// Réédition de l'édition initiale
    /// </summary>
    ReeditionInitiale,

    /// <summary>
    /// Édition d'une relance
    /// </summary>
    RelanceEdition,

    /// <summary>
    /// Réédition d'une relance
    /// </summary>
    ReeditionRelance,

    /// <summary>
    /// Création de fichiers (publipostage)
    /// </summary>
    CreationFichier
}
