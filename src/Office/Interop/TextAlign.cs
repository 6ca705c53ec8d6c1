/*
 * Declares four text alignment values, numbered from zero to three.
 */
namespace GallaTor.Office.Interop;

public enum TextAlign

{
    Left = 0,
    Center = 1,
    Right = 2,
    Justify = 3
}
