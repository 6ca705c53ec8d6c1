namespace GallaTor.Objets.Core;

/// <summary>
/// Objet métier identifié et sélectionnable dans une liste
/// </summary>
public class DataEntity : BaseEntity
{
    /// <summary>
    /// Obtient l'identifiant unique de l'instance
    /// </summary>
    public Guid ObjectId { get; } = Guid.NewGuid();

    /// <summary>
    /// Obtient ou définit une valeur indiquant si l'objet est sélectionné
    /// </summary>
    public bool Selected { get; set; }
}
