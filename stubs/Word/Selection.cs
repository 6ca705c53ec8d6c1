// Stand-in for Word (NetOffice.WordApi): the selection of the active document.
using System.Runtime.InteropServices;

namespace NetOffice.WordApi;

/// <summary>
/// Sélection : des cellules d'un tableau, et le point d'insertion du texte à la fin du document actif.
/// </summary>
public sealed class Selection
{
    private readonly Application _application;
    private Table? _table;
    private List<(int Row, int Column)> _cells = [];
    private string _clipboard = string.Empty;

    internal Selection(Application application)
    {
        _application = application;
    }

    /// <summary>
    /// Texte de la cellule sélectionnée.
    /// </summary>
    public string Text
    {
        set => SetCells(SelectedCells().Take(1), value);
    }

    /// <summary>
    /// Style du paragraphe en cours de saisie.
    /// </summary>
    public Style Style
    {
        set => CurrentParagraph().StyleName = value.Name;
    }

    /// <summary>
    /// Format du paragraphe en cours de saisie.
    /// </summary>
    public ParagraphFormat ParagraphFormat => CurrentParagraph();

    /// <summary>
    /// Ajoute <paramref name="numRows"/> lignes vides sous la ligne sélectionnée.
    /// </summary>
    public void InsertRowsBelow(int numRows)
    {
        var row = SelectedCells().Max(cell => cell.Row);
        var width = _table!.Cells[row - 1].Count;
        for (var i = 0; i < numRows; i++)
        {
            _table.Cells.Insert(row, Enumerable.Repeat(string.Empty, width).ToList());
        }
    }

    public void Copy() => _clipboard = CellText(SelectedCells()[0]);

    public void Paste() => SetCells(SelectedCells(), _clipboard);

    /// <summary>
    /// Efface le texte des cellules sélectionnées.
    /// </summary>
    public void Delete() => SetCells(SelectedCells(), string.Empty);

    /// <summary>
    /// Insère le texte au point d'insertion, la fin du texte du document actif.
    /// </summary>
    public void TypeText(string text) => ActiveDocument().Content.Text += text;

    /// <summary>
    /// Ajoute une marque de paragraphe ; le paragraphe suivant reprend le format du précédent.
    /// </summary>
    public void TypeParagraph()
    {
        var current = CurrentParagraph();
        var content = ActiveDocument().Content;
        content.Text += "\r";
        content.Paragraphs.Add(new ParagraphFormat
        {
            StyleName = current.StyleName,
            Alignment = current.Alignment,
            SpaceBefore = current.SpaceBefore,
            SpaceAfter = current.SpaceAfter
        });
    }

    internal void SelectCells(Table table, IEnumerable<(int Row, int Column)> cells)
    {
        _table = table;
        _cells = cells.ToList();
        _application.ActiveDocument = table.Document;
    }

    private Document ActiveDocument() => _application.ActiveDocument ?? throw new COMException("No document is open.");

    private ParagraphFormat CurrentParagraph()
    {
        var paragraphs = ActiveDocument().Content.Paragraphs;
        if (paragraphs.Count == 0)
        {
            paragraphs.Add(new ParagraphFormat());
        }
        return paragraphs[^1];
    }

    private List<(int Row, int Column)> SelectedCells() =>
        _table is not null && _cells.Count > 0 ? _cells : throw new COMException("No table cell is selected.");

    private string CellText((int Row, int Column) cell) => _table!.Cells[cell.Row - 1][cell.Column - 1];

    private void SetCells(IEnumerable<(int Row, int Column)> cells, string text)
    {
        foreach (var (row, column) in cells)
        {
            _table!.Cells[row - 1][column - 1] = text;
        }
    }
}
