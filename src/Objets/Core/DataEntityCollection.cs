using System.Collections.ObjectModel;

namespace GallaTor.Objets.Core;

/// <summary>
/// Collection d'objets métier <see cref="DataEntity"/>
/// </summary>
/// <typeparam name="TEntity">Type des objets métier</typeparam>
public class DataEntityCollection<TEntity> : Collection<TEntity>
    where TEntity : DataEntity
{
    /// <summary>
    /// Obtient les objets sélectionnés, dans l'ordre de la collection
    /// </summary>
    public IReadOnlyList<TEntity> SelectedItems => this.Where(item => item.Selected).ToList();

    /// <summary>
    /// Retourne l'index de l'objet d'identifiant <paramref name="objectId"/>, -1 s'il est absent
    /// </summary>
    public int FindObjectIndexByGuid(Guid objectId)
    {
        for (var i = 0; i < Count; i++)
        {
            if (this[i].ObjectId == objectId)
            {
                return i;
            }
        }
        return -1;
    }
}
