namespace GallaTor.Objets.Core;

/// <summary>
/// Informations d'impression d'un publipostage : imprimante choisie et progression
/// </summary>
public sealed class ChoosePrinterEventArgs : EventArgs
{
    /// <summary>
    /// Obtient ou définit l'imprimante choisie (vide : imprimante active)
    /// </summary>
    public string NewPrinter { get; set; } = string.Empty;

    /// <summary>
    /// Obtient ou définit une valeur indiquant si la progression porte sur <see cref="NombreTotal"/>
    /// (plusieurs publipostages) plutôt que sur les seuls éléments du publipostage
    /// </summary>
    public bool IsHandlingPrintProgressCount { get; set; }

    /// <summary>
    /// Obtient ou définit le nombre total d'éléments à traiter
    /// </summary>
    public int NombreTotal { get; set; }

    /// <summary>
    /// Obtient ou définit le nombre d'éléments traités
    /// </summary>
    public int NombreProcessed { get; set; }
}
