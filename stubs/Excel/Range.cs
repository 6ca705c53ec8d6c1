// Stand-in for Excel (NetOffice.ExcelApi): a range of cells, handed to ClosedXML.
using System.Globalization;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using NetOffice.ExcelApi.Enums;

namespace NetOffice.ExcelApi;

/// <summary>
/// Plage de cellules. Les alignements sont les nombres d'Excel (Xl*TextAlign dans src/).
/// </summary>
public sealed class Range
{
    private static readonly Dictionary<int, XLAlignmentHorizontalValues> s_Horizontal = new()
    {
        [1] = XLAlignmentHorizontalValues.General,
        [5] = XLAlignmentHorizontalValues.Fill,
        [7] = XLAlignmentHorizontalValues.CenterContinuous,
        [-4108] = XLAlignmentHorizontalValues.Center,
        [-4117] = XLAlignmentHorizontalValues.Distributed,
        [-4130] = XLAlignmentHorizontalValues.Justify,
        [-4131] = XLAlignmentHorizontalValues.Left,
        [-4152] = XLAlignmentHorizontalValues.Right
    };

    private static readonly Dictionary<int, XLAlignmentVerticalValues> s_Vertical = new()
    {
        [-4107] = XLAlignmentVerticalValues.Bottom,
        [-4108] = XLAlignmentVerticalValues.Center,
        [-4117] = XLAlignmentVerticalValues.Distributed,
        [-4130] = XLAlignmentVerticalValues.Justify,
        [-4160] = XLAlignmentVerticalValues.Top
    };

    internal Range(IXLRange range)
    {
        XLRange = range;
    }

    /// <summary>
    /// Cellule de la plage ; COMException hors de la feuille, comme Excel.
    /// </summary>
    public Range this[int row, int column]
    {
        get
        {
            try
            {
                return new(XLRange.Cell(row, column).AsRange());
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new COMException($"Cell outside the sheet: ({row}, {column})", ex);
            }
        }
    }

    /// <summary>
    /// Valeur : nombre (double), texte, booléen, date (DateTime), vide (null) ; pour plusieurs cellules, un
    /// tableau à partir de 1, comme Excel.
    /// </summary>
    public object? Value
    {
        get => Read(value2: false);
        set => XLRange.Value = XLCellValue.FromObject(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Comme Value, une date y étant son nombre OLE.
    /// </summary>
    public object? Value2
    {
        get => Read(value2: true);
        set => Value = value;
    }

    public object FormulaR1C1
    {
        get => FirstCell.HasFormula
            ? "=" + FirstCell.FormulaR1C1
            : Convert.ToString(ToObject(FirstCell.Value, value2: true), CultureInfo.InvariantCulture) ?? string.Empty;
        set
        {
            if (value is string formula && formula.StartsWith('='))
            {
                XLRange.FormulaR1C1 = formula;
            }
            else
            {
                Value = value;
            }
        }
    }

    public object Text => FirstCell.GetFormattedString();

    public object NumberFormat
    {
        get => FirstCell.Style.NumberFormat.Format is { Length: > 0 } format ? format : "General";
        set => XLRange.Style.NumberFormat.Format = Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public object NumberFormatLocal
    {
        // The stub gives back the same format code as NumberFormat, unlike Excel, whose
        // NumberFormatLocal writes the format in the user's language.
        get => NumberFormat;
        set => NumberFormat = value;
    }

    public object HorizontalAlignment
    {
        // The stub reads the first cell only, unlike Excel, which gives null when the cells of the
        // range are aligned differently.
        get => s_Horizontal.First(pair => pair.Value == FirstCell.Style.Alignment.Horizontal).Key;
        set => XLRange.Style.Alignment.Horizontal = s_Horizontal.TryGetValue(Convert.ToInt32(value, CultureInfo.InvariantCulture), out var alignment)
            ? alignment
            : throw new COMException("Invalid horizontal alignment: " + value);
    }

    public object VerticalAlignment
    {
        get => s_Vertical.First(pair => pair.Value == FirstCell.Style.Alignment.Vertical).Key;
        set => XLRange.Style.Alignment.Vertical = s_Vertical.TryGetValue(Convert.ToInt32(value, CultureInfo.InvariantCulture), out var alignment)
            ? alignment
            : throw new COMException("Invalid vertical alignment: " + value);
    }

    public Font Font => new(XLRange);

    public int Row => XLRange.RangeAddress.FirstAddress.RowNumber;

    public int Column => XLRange.RangeAddress.FirstAddress.ColumnNumber;

    internal IXLRange XLRange { get; }

    private IXLCell FirstCell => XLRange.FirstCell();

    /// <summary>
    /// Comme Excel : de la première cellule, sur les cellules non vides contiguës jusqu'à la dernière ; quand
    /// la voisine est vide, jusqu'à la prochaine cellule non vide dans la direction, ou au bord de la feuille.
    /// </summary>
    public Range End(XlDirection direction)
    {
        var (rowStep, columnStep) = direction switch
        {
            XlDirection.xlUp => (-1, 0),
            XlDirection.xlDown => (1, 0),
            XlDirection.xlToLeft => (0, -1),
            _ => (0, 1)
        };
        var cell = FirstCell;
        var next = Next(cell, rowStep, columnStep);
        if (next is not null && !cell.Value.IsBlank && !next.Value.IsBlank)
        {
            while (next is not null && !next.Value.IsBlank)
            {
                cell = next;
                next = Next(cell, rowStep, columnStep);
            }
            return new Range(cell.AsRange());
        }
        var (row, column) = (cell.Address.RowNumber, cell.Address.ColumnNumber);
        var ahead = cell.Worksheet.CellsUsed(used => !used.Value.IsBlank
                && (rowStep == 0
                    ? used.Address.RowNumber == row && (used.Address.ColumnNumber - column) * columnStep > 0
                    : used.Address.ColumnNumber == column && (used.Address.RowNumber - row) * rowStep > 0))
            .MinBy(used => Math.Abs(used.Address.RowNumber - row) + Math.Abs(used.Address.ColumnNumber - column));
        return new Range(ahead?.AsRange() ?? cell.Worksheet.Cell(
            rowStep == 0 ? row : rowStep > 0 ? XLHelper.MaxRowNumber : 1,
            columnStep == 0 ? column : columnStep > 0 ? XLHelper.MaxColumnNumber : 1).AsRange());
    }

    private static IXLCell? Next(IXLCell cell, int rowStep, int columnStep)
    {
        var row = cell.Address.RowNumber + rowStep;
        var column = cell.Address.ColumnNumber + columnStep;
        return row < 1 || column < 1 || row > XLHelper.MaxRowNumber || column > XLHelper.MaxColumnNumber
            ? null
            : cell.Worksheet.Cell(row, column);
    }

    /// <summary>
    /// An error cell comes back as the error's name in a string in this stub, unlike Excel, which
    /// gives an Int32 error code.
    /// </summary>
    private static object? ToObject(XLCellValue value, bool value2) => value.Type switch
    {
        XLDataType.Blank => null,
        XLDataType.Boolean => value.GetBoolean(),
        XLDataType.Number => value.GetNumber(),
        XLDataType.Text => value.GetText(),
        XLDataType.DateTime => value2 ? value.GetDateTime().ToOADate() : value.GetDateTime(),
        XLDataType.TimeSpan => value2 ? value.GetTimeSpan().TotalDays : value.GetTimeSpan(),
        _ => value.GetError().ToString()
    };

    private object? Read(bool value2)
    {
        if (XLRange.RowCount() == 1 && XLRange.ColumnCount() == 1)
        {
            return ToObject(FirstCell.Value, value2);
        }
        var values = (object?[,])Array.CreateInstance(typeof(object), [XLRange.RowCount(), XLRange.ColumnCount()], [1, 1]);
        for (var row = 1; row <= values.GetLength(0); row++)
        {
            for (var column = 1; column <= values.GetLength(1); column++)
            {
                values[row, column] = ToObject(XLRange.Cell(row, column).Value, value2);
            }
        }
        return values;
    }
}

/// <summary>
/// Police d'Excel sur toute la plage ; la lecture donne celle de la première cellule.
/// </summary>
public sealed class Font
{
    private readonly IXLRange _range;

    internal Font(IXLRange range)
    {
        _range = range;
    }

    public string Name
    {
        // Reading a font property here takes the first cell, unlike Excel, which gives null when
        // the cells of the range differ.
        get => _range.FirstCell().Style.Font.FontName;
        set => _range.Style.Font.FontName = value;
    }

    public double Size
    {
        get => _range.FirstCell().Style.Font.FontSize;
        set => _range.Style.Font.FontSize = value;
    }

    public bool Bold
    {
        get => _range.FirstCell().Style.Font.Bold;
        set => _range.Style.Font.Bold = value;
    }

    public bool Italic
    {
        get => _range.FirstCell().Style.Font.Italic;
        set => _range.Style.Font.Italic = value;
    }
}
