namespace GallaTor.Objets.Core;

/// <summary>
/// Historique d'une édition, fourni par l'appelant pour une relance
/// </summary>
public interface IEditHisto
{
}
