namespace GallaTor.UI.Core;

/// <summary>
/// Messages à l'utilisateur, transmis au service que le programme appelant définit
/// </summary>
public static class PromptUser
{
    /// <summary>
    /// Obtient ou définit le service d'affichage des messages
    /// </summary>
    public static IPromptUserService? Service { get; set; }

    /// <summary>
    /// Obtient une valeur indiquant si un service est défini
    /// </summary>
    public static bool IsSet => Service is not null;

    /// <summary>
    /// Présente une erreur ; sans service, par <see cref="UserMessage"/>
    /// </summary>
    public static void MessageException(Exception exception)
    {
        if (Service is null)
        {
            UserMessage.MessageException(exception);
        }
        else
        {
            Service.MessageException(exception);
        }
    }

    /// <summary>
    /// Présente un message critique ; sans service, par <see cref="UserMessage"/>
    /// </summary>
    public static void MessageCritical(string titre, string message)
    {
        if (Service is null)
        {
            UserMessage.MessageCritical(titre, message);
        }
        else
        {
            Service.MessageCritical(titre, message);
        }
    }
}
