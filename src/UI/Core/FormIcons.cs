namespace GallaTor.UI.Core;

/// <summary>
/// Icônes affichées avec les informations d'état de la fenêtre parente
/// </summary>
public enum FormIcons
{
    /// <summary>
    /// Opération en cours
    /// </summary>
    Sablier,

    /// <summary>
    /// Impression ou enregistrement en cours
    /// </summary>
    Imprime
}
