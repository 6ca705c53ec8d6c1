namespace GallaTor.Objets.Core;

/// <summary>
/// Argument d'un événement concernant un objet métier
/// </summary>
/// <typeparam name="TEntity">Type de l'objet métier</typeparam>
public sealed class EntityEventArgs<TEntity>(TEntity entity) : EventArgs
{
    /// <summary>
    /// Obtient l'objet métier concerné
    /// </summary>
    public TEntity Entity { get; } = entity;
}
