// Stand-in for Excel (NetOffice.ExcelApi): a worksheet, handed to ClosedXML.
using System.Reflection;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace NetOffice.ExcelApi;

public sealed class Worksheet : IDisposable
{
    private readonly IXLWorksheet _sheet;

    internal Worksheet(IXLWorksheet sheet)
    {
        _sheet = sheet;
    }

    public string Name
    {
        get => _sheet.Name;
        set
        {
            try
            {
                _sheet.Name = value;
            }
            catch (ArgumentException ex)
            {
                throw new COMException("Invalid worksheet name: " + value, ex);
            }
        }
    }

    /// <summary>
    /// Toutes les cellules de la feuille : Cells[ligne, colonne] donne une cellule.
    /// </summary>
    public Range Cells => new(_sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));

    /// <summary>
    /// Plage donnée par une adresse ("A1", "A1:B2") ou une plage ; avec une seconde cellule, le rectangle
    /// qui couvre les deux.
    /// </summary>
    public Range Range(object cell1, object? cell2 = null)
    {
        var first = ToRange(cell1);
        if (cell2 is null or Missing)
        {
            return new Range(first);
        }
        var address1 = first.RangeAddress;
        var address2 = ToRange(cell2).RangeAddress;
        return new Range(_sheet.Range(
            Math.Min(address1.FirstAddress.RowNumber, address2.FirstAddress.RowNumber),
            Math.Min(address1.FirstAddress.ColumnNumber, address2.FirstAddress.ColumnNumber),
            Math.Max(address1.LastAddress.RowNumber, address2.LastAddress.RowNumber),
            Math.Max(address1.LastAddress.ColumnNumber, address2.LastAddress.ColumnNumber)));
    }

    public void Dispose()
    {
        // La feuille reste à son classeur.
    }

    private IXLRange ToRange(object cell)
    {
        try
        {
            return cell is Range range ? range.XLRange : _sheet.Range((string)cell);
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidCastException)
        {
            throw new COMException("Invalid range: " + cell, ex);
        }
    }
}
