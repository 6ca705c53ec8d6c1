// Stand-in for Excel (NetOffice.ExcelApi), which can't run on this machine: the workbook work is
// handed to ClosedXML, on real .xlsx files.
using System.Collections;
using System.Printing;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace NetOffice.ExcelApi;

/// <summary>
/// Application Excel : ses classeurs ouverts et l'imprimante active.
/// </summary>
public sealed class Application : IDisposable
{
    public bool Visible { get; set; }

    public bool DisplayAlerts { get; set; } = true;

    public string ActivePrinter { get; set; } = LocalPrintServer.DefaultPrinterName;

    public Workbooks Workbooks { get; } = new();

    /// <summary>
    /// Ferme les classeurs encore ouverts, sans les enregistrer.
    /// </summary>
    public void Quit() => Workbooks.ToList().ForEach(workbook => workbook.Close(false));

    public void Dispose()
    {
        // Rien à libérer : aucun processus Excel n'est lancé.
    }
}

public sealed class Workbooks : IEnumerable<Workbook>
{
    private readonly List<Workbook> _workbooks = [];

    /// <summary>
    /// Crée un classeur d'une feuille.
    /// </summary>
    public Workbook Add(object template)
    {
        var book = new XLWorkbook();
        book.AddWorksheet("Feuil1");
        return Register(book);
    }

    /// <summary>
    /// Ouvre un classeur .xlsx ; COMException quand le fichier manque ou est illisible.
    /// </summary>
    public Workbook Open(string fileName)
    {
        try
        {
            // ClosedXML relit ce flux à chaque enregistrement : il reste ouvert, en mémoire.
            return Register(new XLWorkbook(new MemoryStream(File.ReadAllBytes(fileName))));
        }
        catch (Exception ex)
        {
            throw new COMException("Excel cannot open the file: " + fileName, ex);
        }
    }

    public IEnumerator<Workbook> GetEnumerator() => _workbooks.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    internal void Remove(Workbook workbook) => _workbooks.Remove(workbook);

    private Workbook Register(XLWorkbook book)
    {
        var workbook = new Workbook(this, book);
        _workbooks.Add(workbook);
        return workbook;
    }
}

public sealed class Workbook
{
    private readonly Workbooks _workbooks;
    private readonly XLWorkbook _book;

    internal Workbook(Workbooks workbooks, XLWorkbook book)
    {
        _workbooks = workbooks;
        _book = book;
    }

    public Sheets Worksheets => new(_book);

    public Sheets Sheets => new(_book);

    /// <summary>
    /// Enregistre le classeur au format .xlsx, quel que soit le format demandé.
    /// </summary>
    public void SaveAs(string fileName, object? fileFormat = null)
    {
        try
        {
            // ClosedXML relit le flux de l'enregistrement précédent : il reste ouvert, en mémoire.
            var memory = new MemoryStream();
            _book.SaveAs(memory);
            File.WriteAllBytes(fileName, memory.ToArray());
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
        {
            throw new COMException("Excel cannot save the file: " + fileName, ex);
        }
    }

    public void Close(bool saveChanges)
    {
        _workbooks.Remove(this);
        _book.Dispose();
    }
}

/// <summary>
/// Feuilles d'un classeur (index à partir de 1).
/// </summary>
public sealed class Sheets : IEnumerable
{
    private readonly XLWorkbook _book;

    internal Sheets(XLWorkbook book)
    {
        _book = book;
    }

    public int Count => _book.Worksheets.Count;

    public object this[int index] => index >= 1 && index <= Count
        ? new Worksheet(_book.Worksheet(index))
        : throw new COMException($"Invalid index: {index}");

    public IEnumerator GetEnumerator() => _book.Worksheets.Select(sheet => new Worksheet(sheet)).GetEnumerator();
}
