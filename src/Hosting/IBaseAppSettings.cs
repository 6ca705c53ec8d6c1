namespace GallaTor.Hosting;

/// <summary>
/// Paramètres de l'application lus par les éditions et les publipostages
/// </summary>
public interface IBaseAppSettings
{
    /// <summary>
    /// Obtient une valeur indiquant si les impressions et enregistrements de documents sont effectués
    /// </summary>
    bool PrintingEnabled { get; }

    /// <summary>
    /// Obtient une valeur indiquant si les éditions sont historisées
    /// </summary>
    bool HistorisationEnabled { get; }
}
