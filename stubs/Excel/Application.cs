// Stand-in for Excel (NetOffice.ExcelApi), which can't run on this machine: the workbook work is
// handed to ClosedXML, on real .xlsx files; the chart sheets of a file are read with the Open XML SDK.
using System.Collections;
using System.Printing;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using OpenXmlSheet = DocumentFormat.OpenXml.Spreadsheet.Sheet;

namespace NetOffice.ExcelApi;

/// <summary>
/// Application Excel : ses classeurs ouverts et l'imprimante active.
/// </summary>
public sealed class Application : IDisposable
{
    private readonly Workbooks _workbooks = new();
    private bool _running = true;
    private bool _released;

    public Application() => RunningInstances++;

    /// <summary>
    /// Excel démarrés et pas encore quittés : les processus qui tourneraient sur le poste.
    /// </summary>
    public static int RunningInstances { get; private set; }

    public bool Visible { get; set; }

    public bool DisplayAlerts { get; set; } = true;

    public string ActivePrinter { get; set; } = LocalPrintServer.DefaultPrinterName;

    public Workbooks Workbooks => _released ? throw new COMException("The automation object has been released.") : _workbooks;

    /// <summary>
    /// Ferme les classeurs encore ouverts, sans les enregistrer, et arrête Excel.
    /// </summary>
    public void Quit()
    {
        Workbooks.ToList().ForEach(workbook => workbook.Close(false));
        if (_running)
        {
            _running = false;
            RunningInstances--;
        }
    }

    /// <summary>
    /// Libère l'objet d'automatisation sans arrêter Excel ; un appel ensuite lève une COMException.
    /// </summary>
    public void Dispose() => _released = true;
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
            var bytes = File.ReadAllBytes(fileName);
            return Register(new XLWorkbook(new MemoryStream(bytes)), ChartSheets(bytes));
        }
        catch (Exception ex)
        {
            throw new COMException("Excel cannot open the file: " + fileName, ex);
        }
    }

    public IEnumerator<Workbook> GetEnumerator() => _workbooks.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    internal void Remove(Workbook workbook) => _workbooks.Remove(workbook);

    /// <summary>
    /// Feuilles graphiques du fichier, que ClosedXML ne lit pas, à leur rang parmi les feuilles.
    /// </summary>
    private static List<(int Position, Chart Chart)> ChartSheets(byte[] bytes)
    {
        using var document = SpreadsheetDocument.Open(new MemoryStream(bytes), false);
        var part = document.WorkbookPart!;
        return part.Workbook.Sheets!.Elements<OpenXmlSheet>()
            .Select((sheet, position) => (Position: position, Part: part.GetPartById(sheet.Id!)))
            .Where(sheet => sheet.Part is ChartsheetPart)
            .Select(sheet => (sheet.Position, new Chart()))
            .ToList();
    }

    private Workbook Register(XLWorkbook book, List<(int Position, Chart Chart)>? charts = null)
    {
        var workbook = new Workbook(this, book, charts ?? []);
        _workbooks.Add(workbook);
        return workbook;
    }
}

public sealed class Workbook
{
    private readonly Workbooks _workbooks;
    private readonly XLWorkbook _book;
    private readonly List<(int Position, Chart Chart)> _charts;

    internal Workbook(Workbooks workbooks, XLWorkbook book, List<(int Position, Chart Chart)> charts)
    {
        _workbooks = workbooks;
        _book = book;
        _charts = charts;
    }

    /// <summary>
    /// Les feuilles de calcul seules.
    /// </summary>
    public Sheets Worksheets => new(_book, []);

    /// <summary>
    /// Toutes les feuilles, graphiques compris, comme Excel.
    /// </summary>
    public Sheets Sheets => new(_book, _charts);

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
    private readonly List<(int Position, Chart Chart)> _charts;

    internal Sheets(XLWorkbook book, List<(int Position, Chart Chart)> charts)
    {
        _book = book;
        _charts = charts;
    }

    public int Count => _book.Worksheets.Count + _charts.Count;

    public object this[int index] => index >= 1 && index <= Count
        ? All()[index - 1]
        : throw new COMException($"Invalid index: {index}");

    public IEnumerator GetEnumerator() => All().GetEnumerator();

    private List<object> All()
    {
        var sheets = _book.Worksheets.Select(sheet => (object)new Worksheet(sheet)).ToList();
        _charts.ForEach(chart => sheets.Insert(chart.Position, chart.Chart));
        return sheets;
    }
}

/// <summary>
/// Feuille graphique ; src/ n'en appelle aucun membre.
/// </summary>
public sealed class Chart;
