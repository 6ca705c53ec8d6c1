using System;
using System.IO.Abstractions;
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Permet de créer un groupe de documents pour un modèle de document.
/// Cette version permet de gérer une méthode de sauvegarde des documents BaseWordDocument.
/// </summary>
/// <typeparam name="TEntity">Type du paramètre de la fonction de lecture des données.</typeparam>
public abstract class BaseOfficeGroupeDocument<TEntity> : BaseGroupeDocument<TEntity>
    where TEntity : BaseEntity
{
    protected BaseOfficeGroupeDocument(SuiviBehaviour comportementSuivi)
        : base(comportementSuivi)
    {
    }

    /// <summary>
    /// Returns the number of documents saved, or -1 as soon as one ends neither Saved nor Closed;
    /// the remaining documents are then not attempted.
    /// </summary>
    internal int SaveAsWordFile(IFileInfo file)
    {
        var saved = 0;
        foreach (var document in Documents.Values)
        {
            (document as IWordEditionDocument)?.SaveAsWordFile(file);
            if (document.State is not DocumentState.Saved and not DocumentState.Closed)
            {
                return -1;
            }
            // Closed documents count as success but are not included in the total.
            if (document.State == DocumentState.Saved)
            {
                saved++;
            }
        }
        return saved;
    }

    internal bool WriteDataEditInitiale(TEntity dataEntity)
    {
        return InternalWriteDataEditInitiale(dataEntity);
    }

    internal bool ResetWrittenData(TEntity dataEntity)
    {
        return InternalResetWrittenData(dataEntity);
    }

    internal bool HistoriserEditionInitiale(TEntity entity, ModeEdition modeEdition, bool suiviReponse)
    {
        return InternalHistoriserEditionInitiale(entity, modeEdition, suiviReponse);
    }
}

/// <summary>
/// Version des objets BaseInitPublipostage, BaseDocument, BaseGroupeDocument, BaseOfficeInteropPublipostage et BaseOfficeInteropWorkerPublipostage prenant en compte un seul groupe de
/// document et ainsi permettant de ne fournir que les méthodes gérant le document du groupe. Ceci permet de simplifier la classe
/// héritant de BaseOfficeInteropMonoGroupPublipostage dans lequel un seul groupe est géré.
/// </summary>
public abstract class BaseOfficeInteropMonoGroupPublipostage<TEntity> : BaseOfficeInteropPublipostage<TEntity>
    where TEntity : DataEntity
{
    #region Membres privés

    private readonly BaseGroupeDocument<TEntity> _uniqueGroup;

    #endregion
    #region Constructeurs

    protected BaseOfficeInteropMonoGroupPublipostage(IServiceProvider services, BaseGroupeDocument<TEntity> uniqueGroup)
        : base(services)
    {
        _uniqueGroup = uniqueGroup ?? throw new ArgumentNullException(nameof(uniqueGroup));
    }

    #endregion

    #region Propriétés

    public override bool HasReedition => _uniqueGroup.HasReedition;

    public override int CodeModele => _uniqueGroup.CodeModele;

    public override bool ShowInList => _uniqueGroup.ShowInList;

    public override string Titre => _uniqueGroup.Titre;

    #endregion

    #region Méthodes protégées

    /// <summary>
    /// The single group is added after the base handler, so it follows any groups the base adds.
    /// </summary>
    protected override void OnLoadingGroupeDocuments(LoadingGroupeDocumentsEventArgs<TEntity> e)
    {
        ArgumentNullException.ThrowIfNull(e);
        base.OnLoadingGroupeDocuments(e);
        e.Groupes.Add(_uniqueGroup);
    }

    #endregion
}
