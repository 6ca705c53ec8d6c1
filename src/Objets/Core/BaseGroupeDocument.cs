namespace GallaTor.Objets.Core;

/// <summary>
/// Groupe de documents d'un modèle, traités ensemble pour chaque objet métier
/// </summary>
/// <typeparam name="TEntity">Type de l'objet métier</typeparam>
public abstract class BaseGroupeDocument<TEntity>
    where TEntity : BaseEntity
{
    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="BaseGroupeDocument{TEntity}"/>
    /// </summary>
    /// <param name="comportementSuivi">Suivi des réponses du groupe</param>
    protected BaseGroupeDocument(SuiviBehaviour comportementSuivi)
    {
        ComportementSuivi = comportementSuivi;
    }

    /// <summary>
    /// Se produit quand une édition est à historiser
    /// </summary>
    public event EventHandler<HistorisationEventArgs<TEntity>>? Historisation;

    /// <summary>
    /// Obtient le suivi des réponses du groupe
    /// </summary>
    public SuiviBehaviour ComportementSuivi { get; }

    /// <summary>
    /// Obtient les documents du groupe, que le groupe concret remplit
    /// </summary>
    public Dictionary<string, BaseDocument<TEntity>> Documents { get; } = [];

    /// <summary>
    /// Obtient une valeur indiquant si le modèle accepte la réédition
    /// </summary>
    public abstract bool HasReedition { get; }

    /// <summary>
    /// Obtient le code du modèle
    /// </summary>
    public abstract int CodeModele { get; }

    /// <summary>
    /// Obtient une valeur indiquant si le modèle est affiché dans les listes
    /// </summary>
    public abstract bool ShowInList { get; }

    /// <summary>
    /// Obtient le titre du modèle
    /// </summary>
    public abstract string Titre { get; }

    /// <summary>
    /// Écrit les données de l'édition initiale dans chaque document
    /// </summary>
    /// <returns><see langword="false"/> quand un document finit en erreur</returns>
    protected bool InternalWriteDataEditInitiale(TEntity dataEntity)
    {
        foreach (var document in Documents.Values)
        {
            document.WriteDataEditInitiale(dataEntity);
        }
        return !HasDocumentInError();
    }

    /// <summary>
    /// Efface les données écrites de chaque document
    /// </summary>
    /// <returns><see langword="false"/> quand un document finit en erreur</returns>
    protected bool InternalResetWrittenData(TEntity dataEntity)
    {
        foreach (var document in Documents.Values)
        {
            document.ResetWrittenData(dataEntity);
        }
        return !HasDocumentInError();
    }

    /// <summary>
    /// Déclenche l'historisation de l'édition initiale de <paramref name="entity"/>
    /// </summary>
    /// <returns><see langword="false"/> quand un gestionnaire signale l'échec</returns>
    protected bool InternalHistoriserEditionInitiale(TEntity entity, ModeEdition modeEdition, bool suiviReponse)
    {
        var e = new HistorisationEventArgs<TEntity>(entity, CodeModele, modeEdition, suiviReponse);
        OnHistorisation(e);
        return !e.Echec;
    }

    /// <summary>
    /// Déclenche l'événement <see cref="Historisation"/>
    /// </summary>
    protected virtual void OnHistorisation(HistorisationEventArgs<TEntity> e) => Historisation?.Invoke(this, e);

    private bool HasDocumentInError() => Documents.Values.Any(document => document.State == DocumentState.Error);
}
