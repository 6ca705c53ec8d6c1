// Stand-in for Word (NetOffice.WordApi): a document held in memory and stored as JSON.
using System.Printing;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi;

/// <summary>
/// Document ouvert dans l'application Word.
/// </summary>
public sealed class Document
{
    private string _fullName;
    private bool _released;

    internal Document(Application application, string name, string fullName, DocumentContent content)
    {
        Application = application;
        Name = name;
        _fullName = fullName;
        Content = content;
        content.Bookmarks.ForEach(bookmark => bookmark.Document = this);
        content.Tables.ForEach(table => table.Document = this);
    }

    public Application Application { get; }

    public string Name { get; private set; }

    /// <summary>
    /// Chemin complet du fichier ouvert ou enregistré, ou le nom d'un document ajouté ; COMException une
    /// fois le document fermé, comme un objet libéré par Word.
    /// </summary>
    public string FullName => _released ? throw Released() : _fullName;

    public Bookmarks Bookmarks => new(this);

    public WordCollection<FormField> FormFields => new(Content.FormFields, formField => formField.Name);

    public WordCollection<Shape> Shapes => new(Content.Shapes);

    public Styles Styles => new(Content.Styles);

    public StoryRanges StoryRanges => new(this);

    public PageSetup PageSetup => Content.PageSetup;

    internal DocumentContent Content { get; }

    public void Select() => Application.ActiveDocument = this;

    public void Close(bool saveChanges)
    {
        if (_released)
        {
            throw Released();
        }
        _released = true;
        Application.Documents.Remove(this);
    }

    /// <summary>
    /// Enregistre le document, qui devient ce fichier (FullName, Name), comme dans Word.
    /// </summary>
    public void SaveAs(string fileName)
    {
        Write(fileName, JsonSerializer.Serialize(Content, DocumentContent.JsonOptions));
        _fullName = Path.GetFullPath(fileName);
        Name = Path.GetFileName(_fullName);
    }

    /// <summary>
    /// Tient lieu du moteur PDF : le fichier reçoit le texte du document.
    /// </summary>
    public void ExportAsFixedFormat(string outputFileName, WdExportFormat exportFormat, bool openAfterExport, WdExportOptimizeFor optimizeFor)
        => Write(outputFileName, Content.Text);

    /// <summary>
    /// Envoie le texte du document, en un travail, à la file de l'imprimante active.
    /// </summary>
    public void PrintOut(bool background) => PrintQueue.Get(Application.ActivePrinter).AddJob(Content.Text);

    /// <summary>
    /// Remplace le texte entre <paramref name="start"/> et <paramref name="end"/> et décale les positions suivantes.
    /// </summary>
    internal void ReplaceText(int start, int end, string texte)
    {
        var delta = texte.Length - (end - start);
        Content.Text = string.Concat(Content.Text.AsSpan(0, start), texte, Content.Text.AsSpan(end));
        int Shift(int position) => position >= end && position > start
            ? position + delta
            : position > start ? Math.Min(position, start + texte.Length) : position;
        foreach (var bookmark in Content.Bookmarks)
        {
            bookmark.Start = Shift(bookmark.Start);
            bookmark.End = Shift(bookmark.End);
        }
        Content.Tables.ForEach(table => table.Position = Shift(table.Position));
        Content.Shapes.ForEach(shape => shape.Position = Shift(shape.Position));
    }

    private static COMException Released() => new("The object invoked has disconnected from its clients.");

    private static void Write(string fileName, string contents)
    {
        try
        {
            File.WriteAllText(fileName, contents);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
        {
            throw new COMException("Word cannot write the file: " + fileName, ex);
        }
    }
}

/// <summary>
/// Contenu d'un document, tel qu'il est enregistré en JSON.
/// </summary>
internal sealed class DocumentContent
{
    internal static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true,
        Converters = { new JsonStringEnumConverter() }
    };

    public string Text { get; set; } = string.Empty;

    public List<Bookmark> Bookmarks { get; set; } = [];

    public List<FormField> FormFields { get; set; } = [];

    public List<Table> Tables { get; set; } = [];

    public List<Shape> Shapes { get; set; } = [];

    public List<Style> Styles { get; set; } = [];

    public List<ParagraphFormat> Paragraphs { get; set; } = [];

    public PageSetup PageSetup { get; set; } = new();
}

/// <summary>
/// Mise en page du document (en points).
/// </summary>
public sealed class PageSetup
{
    public float TopMargin { get; set; }

    public float BottomMargin { get; set; }

    public float LeftMargin { get; set; }

    public float RightMargin { get; set; }

    public float HeaderDistance { get; set; }

    public float FooterDistance { get; set; }
}

/// <summary>
/// Parties du document : ici, le texte principal seul.
/// </summary>
public sealed class StoryRanges
{
    private readonly Document _document;

    internal StoryRanges(Document document)
    {
        _document = document;
    }

    public Range this[WdStoryType storyType] => new(_document, 0, _document.Content.Text.Length);
}

/// <summary>
/// Collection Word : index à partir de 1, ou nom ; ce qui n'existe pas lève une COMException, comme Word.
/// </summary>
public class WordCollection<T> : IEnumerable<T>
{
    private readonly Func<T, string>? _nameOf;

    internal WordCollection(IList<T> items, Func<T, string>? nameOf = null)
    {
        Items = items;
        _nameOf = nameOf;
    }

    public int Count => Items.Count;

    internal IList<T> Items { get; }

    public T this[int index] => index >= 1 && index <= Items.Count
        ? Items[index - 1]
        : throw new COMException($"The requested member of the collection does not exist: {index}");

    public T this[string name] => Items.FirstOrDefault(item => _nameOf?.Invoke(item) == name)
        ?? throw new COMException($"The requested member of the collection does not exist: {name}");

    public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}

public sealed class Bookmarks : WordCollection<Bookmark>
{
    private readonly Document _document;

    internal Bookmarks(Document document) : base(document.Content.Bookmarks, bookmark => bookmark.Name)
    {
        _document = document;
    }

    /// <summary>
    /// Ajoute le signet sur la plage, ou l'y déplace s'il existe.
    /// </summary>
    public Bookmark Add(string name, Range range)
    {
        _document.Content.Bookmarks.RemoveAll(bookmark => bookmark.Name == name);
        var added = new Bookmark { Name = name, Start = range.Start, End = range.End, Document = _document };
        Items.Add(added);
        return added;
    }
}

public sealed class Styles : WordCollection<Style>
{
    internal Styles(List<Style> styles) : base(styles, style => style.Name)
    {
    }

    public Style Add(string name)
    {
        var style = new Style { Name = name };
        Items.Add(style);
        return style;
    }
}
