namespace GallaTor.Office.Interop;

/// <summary>
/// Définie l'alignement du text vertical pour Excel
/// </summary>
/// <remarks>
/// Peut été réparti sur plusieurs lignes
/// </remarks>
public enum XlVerticalTextAlign

{
    /// <summary>
    /// Centré
    /// </summary>
    Center = -4108,

    /// <summary>
    /// Distribué
    /// </summary>
    Distributed = -4117,

    /// <summary>
    /// Justifié
    /// </summary>
    Justify = -4130,

    /// <summary>
    /// Aligné en haut
    /// </summary>
    Top = -4160,

    /// <summary>
    /// Aligné en bas
    /// </summary>
    Bottom = -4107
}
