namespace GallaTor.Objets.Core;

/// <summary>
/// Suivi des réponses d'un groupe de documents
/// </summary>
public enum SuiviBehaviour
{
    /// <summary>
    /// Réponses non suivies
    /// </summary>
    SansSuivi,

    /// <summary>
    /// Réponses suivies
    /// </summary>
    AvecSuivi
}
