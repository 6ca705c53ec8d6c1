namespace GallaTor.UI.Core;

/// <summary>
/// Messages à l'utilisateur quand aucun service n'est défini : écrits sur la sortie d'erreur
/// (aucune boîte de message ne s'affiche sur cette plateforme)
/// </summary>
public static class UserMessage
{
    /// <summary>
    /// Écrit le message de l'erreur
    /// </summary>
    public static void MessageException(Exception exception)
    {
        ArgumentNullException.ThrowIfNull(exception);
        Console.Error.WriteLine(exception.Message);
    }

    /// <summary>
    /// Écrit le titre puis le message
    /// </summary>
    public static void MessageCritical(string titre, string message)
    {
        Console.Error.WriteLine(titre);
        Console.Error.WriteLine(message);
    }
}
