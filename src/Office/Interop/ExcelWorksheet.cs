using System.Runtime.InteropServices;
using NetOffice.ExcelApi;

namespace GallaTor.Office.Interop;

/// <summary>
/// Classe qui encapsule l'interface d'une feuille d'un classeur.
/// </summary>
public sealed class ExcelWorksheet : IDisposable
{
    internal ExcelWorksheet(Worksheet excelSheet)
    {
        _excelWorksheet = excelSheet ?? throw new ArgumentNullException(nameof(excelSheet));
    }
    /// <summary>
    /// Never cleared, so CheckDocument always holds once constructed.
    /// </summary>
    private readonly Worksheet _excelWorksheet;
    private bool _disposedValue;

    #region Interface publique

    /// <summary>Nom de la feuille.
    /// Valeurs. Valeur de chaîne.
    /// </summary>
    public string Name
    {
        get
        {
            if (CheckDocument())
            {
                return _excelWorksheet.Name;
            }
            else
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelWorksheet_ExcelSheetAccessFailed);
            }
        }
        set
        {
            if (CheckDocument() is false)
            {
                throw new InvalidOperationException(CB_Office_Interop.ExcelWorksheet_ExcelSheetAccessFailed);
            }
            try
            {
                // Excel rejects invalid or duplicate sheet names with a COM error, which is
                // rewrapped here.
                _excelWorksheet.Name = value;
            }
            catch (COMException Err)
            {
                throw new ComInteropException(CB_Office_Interop.ExcelWorksheet_Name_ComInteropException, Err);
            }
        }
    }

    /// <summary>
    /// Libère les resources non managées et Microsoft.Office.Excel.
    /// </summary>
    public void Dispose()
    {
        // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Cette méthode permet de retourner une cellule de la feuille en objet ExcelRange.
    /// </summary>
    /// <param name="l1">Ligne de la position l'élement à retourner</param>
    /// <param name="c1">Colonne de la position l'élement à retourner</param>
    public ExcelRange GetRange(int l1, int c1)
    {
        if (CheckDocument() is false)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorksheet_ExcelSheetAccessFailed);
        }
        try
        {
            // Row and column are 1-based, as Excel's Cells indexer expects.
            Range? oCell = _excelWorksheet.Cells[l1, c1];
            return oCell is null ? null : new ExcelRange(oCell);
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorksheet_Range_ComInteropException, Err);
        }
    }

    /// <summary>
    /// Cette méthode permet de retourner une plage de la feuille en objet ExcelRange.
    /// </summary>
    /// <param name="l1">Ligne de départ du retour de plage</param>
    /// <param name="c1">Colonne de départ du retour de plage</param>
    /// <param name="l2">Ligne de fin du retour de plage</param>
    /// <param name="c2">Colonne de fin du retour de plage</param>
    public ExcelRange GetRange(int l1, int c1, int l2, int c2)
    {
        if (CheckDocument() is false)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorksheet_ExcelSheetAccessFailed);
        }
        try
        {
            Range? oCell1 = _excelWorksheet.Cells[l1, c1];
            Range? oCell2 = _excelWorksheet.Cells[l2, c2];
            // The range spans the rectangle between the two corner cells, whatever their order.
            Range? oRange = oCell1 == null || oCell2 == null ? null : _excelWorksheet.Range(oCell1, oCell2);
            return oRange is null ? null : new ExcelRange(oRange);
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorksheet_Range_ComInteropException, Err);
        }
    }

    /// <summary>
    /// Cette méthode permet de retourner une cellule de la feuille en objet ExcelRange.
    /// </summary>
    /// <param name="cell1">Référence de zone de cellule</param>
    public ExcelRange GetRange(object cell1)
    {
        // A null second cell makes the overload below pass Type.Missing, so cell1 alone, such as
        // an address string, defines the range.
        return GetRange(cell1, null);
    }

    /// <summary>
    /// Cette méthode permet de retourner une plage de la feuille en objet ExcelRange.
    /// </summary>
    /// <param name="cell1">Référence de zone de cellule de départ du retour de plage</param>
    /// <param name="cell2">Référence de zone de cellule de fin du retour de plage</param>
    /// <returns></returns>
    public ExcelRange GetRange(object cell1, object cell2)
    {
        if (CheckDocument() is false)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorksheet_ExcelSheetAccessFailed);
        }
        try
        {
            Range? oRange = cell2 is null ? _excelWorksheet.Range(cell1, Type.Missing) : _excelWorksheet.Range(cell1, cell2);
            return oRange is null ? null : new ExcelRange(oRange);
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorksheet_Range_ComInteropException, Err);
        }
    }

    #endregion Interface publique

    #region Code auxiliaire

    private bool CheckDocument()
    {
        return _excelWorksheet is not null;
    }

    #region Dispose pattern

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
        }
        // Dispose releases nothing here; the worksheet COM object stays with its workbook.
        _disposedValue = true;
    }

    #endregion Dispose pattern

    #endregion Code auxiliaire
}
