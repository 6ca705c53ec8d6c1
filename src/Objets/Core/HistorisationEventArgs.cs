namespace GallaTor.Objets.Core;

/// <summary>
/// Argument de l'événement <b>Historisation</b> : l'édition à conserver par le programme appelant
/// </summary>
/// <typeparam name="TEntity">Type de l'objet métier</typeparam>
public sealed class HistorisationEventArgs<TEntity>(TEntity dataEntity, int codeModele, ModeEdition modeEdition, bool suiviReponse)
    : EventArgs
{
    /// <summary>
    /// Obtient l'objet métier édité
    /// </summary>
    public TEntity DataEntity { get; } = dataEntity;

    /// <summary>
    /// Obtient le code du modèle du groupe de documents
    /// </summary>
    public int CodeModele { get; } = codeModele;

    /// <summary>
    /// Obtient la manière dont les éléments ont été choisis
    /// </summary>
    public ModeEdition ModeEdition { get; } = modeEdition;

    /// <summary>
    /// Obtient une valeur indiquant si les réponses sont suivies
    /// </summary>
    public bool SuiviReponse { get; } = suiviReponse;

    /// <summary>
    /// Obtient ou définit une valeur indiquant que l'historisation a échoué
    /// </summary>
    public bool Echec { get; set; }
}
