namespace GallaTor.Objets.Core;

/// <summary>
/// Classe de base des objets métier
/// </summary>
public abstract class BaseEntity
{
}
