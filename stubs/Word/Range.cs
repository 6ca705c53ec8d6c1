// Stand-in for Word (NetOffice.WordApi): ranges of the text and what is anchored in them.
using System.Text.Json.Serialization;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi;

/// <summary>
/// Plage du texte principal, entre deux positions.
/// </summary>
public sealed class Range
{
    private readonly Document _document;

    internal Range(Document document, int start, int end)
    {
        _document = document;
        SetRange(start, end);
    }

    internal int Start { get; private set; }

    internal int End { get; private set; }

    /// <summary>
    /// Texte de la plage ; l'écrire remplace ce texte et décale les positions suivantes.
    /// </summary>
    public string Text
    {
        get => _document.Content.Text[Start..End];
        set
        {
            var texte = value ?? string.Empty;
            _document.ReplaceText(Start, End, texte);
            End = Start + texte.Length;
        }
    }

    /// <summary>
    /// Tableaux placés dans la plage.
    /// </summary>
    public WordCollection<Table> Tables => new(_document.Content.Tables.Where(table => Contains(table.Position)).ToList());

    /// <summary>
    /// Formes ancrées dans la plage, ou null quand il n'y en a pas.
    /// </summary>
    public ShapeRange? ShapeRange
    {
        get
        {
            var shapes = _document.Content.Shapes.Where(shape => Contains(shape.Position)).ToList();
            return shapes.Count == 0 ? null : new ShapeRange(shapes);
        }
    }

    public void SetRange(int start, int end)
    {
        var length = _document.Content.Text.Length;
        Start = Math.Clamp(start, 0, length);
        End = Math.Clamp(end, Start, length);
    }

    private bool Contains(int position) => position >= Start && position <= End;
}

public sealed class Bookmark
{
    public string Name { get; set; } = string.Empty;

    public int Start { get; set; }

    public int End { get; set; }

    [JsonIgnore]
    public WdStoryType StoryType => WdStoryType.wdMainTextStory;

    [JsonIgnore]
    public Range Range => new(Document!, Start, End);

    internal Document? Document { get; set; }
}

public sealed class FormField
{
    public string Name { get; set; } = string.Empty;

    public string? Result { get; set; }
}

public sealed class Shape
{
    public int Position { get; set; }

    public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;

    public float Height { get; set; }

    /// <summary>
    /// Multiplie la hauteur actuelle par <paramref name="factor"/>.
    /// </summary>
    public void ScaleHeight(float factor, MsoTriState relativeToOriginalSize, MsoScaleFrom scale) => Height *= factor;
}

/// <summary>
/// Formes d'une plage, traitées ensemble.
/// </summary>
public sealed class ShapeRange
{
    private readonly List<Shape> _shapes;

    internal ShapeRange(List<Shape> shapes)
    {
        _shapes = shapes;
    }

    public MsoTriState Visible
    {
        set => _shapes.ForEach(shape => shape.Visible = value);
    }
}

public sealed class Style
{
    public string Name { get; set; } = string.Empty;

    public WordFont Font { get; set; } = new();
}

/// <summary>
/// Police d'un style (Font dans Word, renommée pour ne pas masquer System.Drawing.Font).
/// </summary>
public sealed class WordFont
{
    public string Name { get; set; } = string.Empty;

    public float Size { get; set; }

    public int Bold { get; set; }

    public int Italic { get; set; }

    public WdUnderline Underline { get; set; }
}

/// <summary>
/// Format d'un paragraphe : son style, son alignement et ses espacements.
/// </summary>
public sealed class ParagraphFormat
{
    public string StyleName { get; set; } = string.Empty;

    public WdParagraphAlignment Alignment { get; set; }

    public float SpaceBefore { get; set; }

    public float SpaceAfter { get; set; }
}
