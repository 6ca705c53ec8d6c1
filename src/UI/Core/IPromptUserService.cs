namespace GallaTor.UI.Core;

/// <summary>
/// Service d'affichage des messages à l'utilisateur, fourni par le programme appelant
/// </summary>
public interface IPromptUserService
{
    /// <summary>
    /// Présente une erreur à l'utilisateur
    /// </summary>
    void MessageException(Exception exception);

    /// <summary>
    /// Présente un message critique à l'utilisateur
    /// </summary>
    void MessageCritical(string titre, string message);
}
