using System.IO.Abstractions;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Définie une interface d'édition de document Word
/// </summary>
public interface IWordEditionDocument
{
    /// <summary>
    /// Sauvegarde le document en tant que document Word
    /// </summary>
    /// <param name="file">Fichier de destination <see cref="IFileInfo"/> (<see langword="null"/> Non valide)</param>    
    void SaveAsWordFile(IFileInfo file);
}
