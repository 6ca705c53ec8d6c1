// Stand-in for Word (NetOffice.WordApi): tables, their rows, cells and columns (indexes from 1).
using System.Text.Json.Serialization;

namespace NetOffice.WordApi;

public sealed class Table
{
    /// <summary>
    /// Position du tableau dans le texte.
    /// </summary>
    public int Position { get; set; }

    /// <summary>
    /// Textes des cellules, ligne par ligne.
    /// </summary>
    public List<List<string>> Cells { get; set; } = [];

    [JsonIgnore]
    public WordCollection<Row> Rows => new(Enumerable.Range(1, Cells.Count).Select(row => new Row(this, row)).ToList());

    [JsonIgnore]
    public WordCollection<Column> Columns =>
        new(Enumerable.Range(1, Cells.Count == 0 ? 0 : Cells.Max(row => row.Count)).Select(column => new Column(this, column)).ToList());

    internal Document? Document { get; set; }

    internal void Select(IEnumerable<(int Row, int Column)> cells) => Document!.Application.Selection.SelectCells(this, cells);
}

public sealed class Row
{
    private readonly Table _table;
    private readonly int _row;

    internal Row(Table table, int row)
    {
        _table = table;
        _row = row;
    }

    public WordCollection<Cell> Cells =>
        new(Enumerable.Range(1, _table.Cells[_row - 1].Count).Select(column => new Cell(_table, _row, column)).ToList());

    public void Select() => _table.Select(Enumerable.Range(1, _table.Cells[_row - 1].Count).Select(column => (_row, column)));

    public void Delete() => _table.Cells.RemoveAt(_row - 1);
}

public sealed class Cell
{
    private readonly Table _table;
    private readonly int _row;
    private readonly int _column;

    internal Cell(Table table, int row, int column)
    {
        _table = table;
        _row = row;
        _column = column;
    }

    public void Select() => _table.Select([(_row, _column)]);
}

public sealed class Column
{
    private readonly Table _table;
    private readonly int _column;

    internal Column(Table table, int column)
    {
        _table = table;
        _column = column;
    }

    public void Select() => _table.Select(
        Enumerable.Range(1, _table.Cells.Count).Where(row => _table.Cells[row - 1].Count >= _column).Select(row => (row, _column)));
}
