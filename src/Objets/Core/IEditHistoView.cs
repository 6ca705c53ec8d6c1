namespace GallaTor.Objets.Core;

/// <summary>
/// Vue complète d'une édition historisée, pour une réédition
/// </summary>
public interface IEditHistoView
{
    /// <summary>
    /// Obtient le rang de l'édition : 0 pour l'édition initiale, puis celui de la relance
    /// </summary>
    int Rang { get; }
}
