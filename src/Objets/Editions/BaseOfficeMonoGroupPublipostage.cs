/*
 * Publishing base built around exactly one document group, given at construction and required
 * non-null. Its reedition flag, model code, list visibility and title all come from that group,
 * and the group is added to the list on every load.
 */
using System;
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions;

public abstract class BaseOfficeMonoGroupPublipostage<TEntity> : BaseOfficePublipostage<TEntity>
    where TEntity : DataEntity
{
    private readonly BaseGroupeDocument<TEntity> _uniqueGroup;

    protected BaseOfficeMonoGroupPublipostage(IServiceProvider services, BaseGroupeDocument<TEntity> uniqueGroup) : base(services)
    {
        _uniqueGroup = uniqueGroup ?? throw new ArgumentNullException(nameof(uniqueGroup));
    }

    public override bool HasReedition => _uniqueGroup.HasReedition;

    public override int CodeModele => _uniqueGroup.CodeModele;

    public override bool ShowInList => _uniqueGroup.ShowInList;

    public override string Titre => _uniqueGroup.Titre;

    protected override void OnLoadingGroupeDocuments(LoadingGroupeDocumentsEventArgs<TEntity> e)
    {
        ArgumentNullException.ThrowIfNull(e);
        base.OnLoadingGroupeDocuments(e);
        // The base handler runs first, so any groups it adds come before this one.
        e.Groupes.Add(_uniqueGroup);
    }
}
