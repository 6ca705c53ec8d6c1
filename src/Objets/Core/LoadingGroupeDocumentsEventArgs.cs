namespace GallaTor.Objets.Core;

/// <summary>
/// Argument de l'événement <b>LoadingGroupeDocuments</b> : les gestionnaires ajoutent les groupes à charger
/// </summary>
/// <typeparam name="TEntity">Type des objets métier</typeparam>
public sealed class LoadingGroupeDocumentsEventArgs<TEntity>(ModeEditionDocument modeEdition) : EventArgs
    where TEntity : BaseEntity
{
    /// <summary>
    /// Obtient le mode d'édition du chargement
    /// </summary>
    public ModeEditionDocument ModeEdition { get; } = modeEdition;

    /// <summary>
    /// Obtient les groupes à charger
    /// </summary>
    public List<BaseGroupeDocument<TEntity>> Groupes { get; } = [];
}
