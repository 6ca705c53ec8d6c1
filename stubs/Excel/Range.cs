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

    public Range this[int row, int column] => new(XLRange.Cell(row, column).AsRange());

    /// <summary>
    /// Valeur : nombre (double), texte, booléen, date (DateTime), vide (null) ; un tableau pour plusieurs cellules.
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
        get => NumberFormat;
        set => NumberFormat = value;
    }

    public object HorizontalAlignment
    {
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

    public object Font => FirstCell.Style.Font;

    public int Row => XLRange.RangeAddress.FirstAddress.RowNumber;

    public int Column => XLRange.RangeAddress.FirstAddress.ColumnNumber;

    internal IXLRange XLRange { get; }

    private IXLCell FirstCell => XLRange.FirstCell();

    /// <summary>
    /// Part de la première cellule et avance, dans la direction, sur les cellules non vides contiguës ;
    /// s'arrête sur la dernière (reste sur place quand la voisine est vide).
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
        while (true)
        {
            var row = cell.Address.RowNumber + rowStep;
            var column = cell.Address.ColumnNumber + columnStep;
            var next = row < 1 || column < 1 || row > XLHelper.MaxRowNumber || column > XLHelper.MaxColumnNumber
                ? null
                : cell.Worksheet.Cell(row, column);
            if (next is null || next.Value.IsBlank)
            {
                return new Range(cell.AsRange());
            }
            cell = next;
        }
    }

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
        var values = new object?[XLRange.RowCount(), XLRange.ColumnCount()];
        for (var row = 0; row < values.GetLength(0); row++)
        {
            for (var column = 0; column < values.GetLength(1); column++)
            {
                values[row, column] = ToObject(XLRange.Cell(row + 1, column + 1).Value, value2);
            }
        }
        return values;
    }
}
