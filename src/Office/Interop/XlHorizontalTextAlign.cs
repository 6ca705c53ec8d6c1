namespace GallaTor.Office.Interop;

/// <summary>
/// Définie l'alignement du text horizontal pour Excel
/// </summary>
/// <remarks>
/// Peut été réparti sur plusieurs lignes
/// </remarks>
public enum XlHorizontalTextAlign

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
    /// Aligné à gauche
    /// </summary>
    Left = -4131,

    /// <summary>
    /// Aligné à droite
    /// </summary>
    Right = -4152
}
