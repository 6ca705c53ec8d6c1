namespace GallaTor.Objets.Core;

/// <summary>
/// Manière dont les éléments d'un publipostage ont été choisis, transmise à l'historique
/// </summary>
public enum ModeEdition
{
    /// <summary>
    /// Éléments choisis par l'utilisateur
    /// </summary>
    Manuelle,

    /// <summary>
    /// Éléments choisis par un traitement
    /// </summary>
    Automatique
}
