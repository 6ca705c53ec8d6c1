namespace GallaTor.Objets.Core;

/// <summary>
/// État d'un document d'édition
/// </summary>
public enum DocumentState
{
    /// <summary>
    /// Document non ouvert
    /// </summary>
    None,

    /// <summary>
    /// Document ouvert, en attente des données
    /// </summary>
    WaitingData,

    /// <summary>
    /// Données écrites
    /// </summary>
    DataWritten,

    /// <summary>
    /// Écriture annulée : le document est prêt sans données
    /// </summary>
    DocumentReady,

    /// <summary>
    /// Document imprimé ou exporté
    /// </summary>
    DocumentPrintEnabled,

    /// <summary>
    /// Document marqué imprimé sans sortie
    /// </summary>
    DocumentPrinted,

    /// <summary>
    /// Document enregistré
    /// </summary>
    Saved,

    /// <summary>
    /// Document fermé
    /// </summary>
    Closed,

    /// <summary>
    /// Une opération a échoué
    /// </summary>
    Error
}
