namespace GallaTor.UI.Core;

/// <summary>
/// Fenêtre parente d'un traitement : barre d'état, curseur et barre de progression
/// </summary>
public interface IParentForm
{
    /// <summary>
    /// Affiche une information d'état avec son icône
    /// </summary>
    void StatusSetInfo(FormIcons icon, string texte);

    /// <summary>
    /// Affiche le curseur d'attente
    /// </summary>
    void CursorSetHourglass();

    /// <summary>
    /// Rétablit le curseur par défaut
    /// </summary>
    void CursorSetDefaut();

    /// <summary>
    /// Initialise la barre de progression à <paramref name="maximum"/> éléments
    /// </summary>
    void ProgressBarInitialize(int maximum);

    /// <summary>
    /// Positionne la barre de progression
    /// </summary>
    void ProgressBarSetValue(int valeur);

    /// <summary>
    /// Efface les informations d'état et la barre de progression
    /// </summary>
    void ResetAllStatusInfo();
}
