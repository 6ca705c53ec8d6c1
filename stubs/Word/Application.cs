// Stand-in for Word (NetOffice.WordApi): a plain in-memory Word whose documents are JSON files.
// Word can't run on this machine.
using System.Collections;
using System.Printing;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace NetOffice.WordApi;

/// <summary>
/// Application Word : ses documents ouverts, la sélection et l'imprimante active.
/// </summary>
public sealed class Application : IDisposable
{
    public Application()
    {
        Documents = new Documents(this);
        Selection = new Selection(this);
    }

    public bool Visible { get; set; }

    /// <summary>
    /// Imprimante qui reçoit les impressions ; au départ, l'imprimante par défaut du spouleur.
    /// </summary>
    public string ActivePrinter { get; set; } = LocalPrintServer.DefaultPrinterName;

    public Documents Documents { get; }

    /// <summary>
    /// Sélection du document actif (le dernier ouvert, ajouté ou sélectionné).
    /// </summary>
    public Selection Selection { get; }

    internal Document? ActiveDocument { get; set; }

    /// <summary>
    /// Ferme tous les documents.
    /// </summary>
    public void Quit(bool saveChanges)
    {
        foreach (var document in Documents.ToList())
        {
            document.Close(saveChanges);
        }
    }

    public void Dispose()
    {
        // Rien à libérer : aucun processus Word n'est lancé.
    }
}

/// <summary>
/// Documents ouverts dans l'application.
/// </summary>
public sealed class Documents : IEnumerable<Document>
{
    private readonly Application _application;
    private readonly List<Document> _documents = [];
    private int _addedCount;

    internal Documents(Application application)
    {
        _application = application;
    }

    /// <summary>
    /// Ajoute un document vide nommé Document1, Document2...
    /// </summary>
    public Document Add()
    {
        var name = "Document" + ++_addedCount;
        return Register(new Document(_application, name, name, new DocumentContent()));
    }

    /// <summary>
    /// Ouvre un document enregistré (JSON) ; COMException quand le fichier manque ou est illisible.
    /// </summary>
    public Document Open(string fileName)
    {
        var fullName = Path.GetFullPath(fileName);
        try
        {
            var content = JsonSerializer.Deserialize<DocumentContent>(File.ReadAllText(fullName), DocumentContent.JsonOptions)
                ?? throw new JsonException(fullName);
            return Register(new Document(_application, Path.GetFileName(fullName), fullName, content));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException)
        {
            throw new COMException("Word cannot open the document: " + fullName, ex);
        }
    }

    public IEnumerator<Document> GetEnumerator() => _documents.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    internal void Remove(Document document)
    {
        _documents.Remove(document);
        if (_application.ActiveDocument == document)
        {
            _application.ActiveDocument = _documents.LastOrDefault();
        }
    }

    private Document Register(Document document)
    {
        _documents.Add(document);
        _application.ActiveDocument = document;
        return document;
    }
}
