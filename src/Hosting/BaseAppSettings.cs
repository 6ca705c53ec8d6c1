namespace GallaTor.Hosting;

/// <summary>
/// Paramètres de l'application, à enregistrer comme <see cref="IBaseAppSettings"/> auprès des services
/// </summary>
public class BaseAppSettings : IBaseAppSettings
{
    /// <inheritdoc/>
    public bool PrintingEnabled { get; set; } = true;

    /// <inheritdoc/>
    public bool HistorisationEnabled { get; set; } = true;
}
