using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using GallaTor.Extensions;
using NetOffice.ExcelApi;
using NetOffice.ExcelApi.Enums;

namespace GallaTor.Office.Interop;

/// <summary>
/// Classe gérant le flux de travail d'un classeur.
/// </summary>
public sealed class ExcelWorkbook : IDisposable
{
    private bool _disposedValue;
    /// <summary>
    /// Nullable because Close clears it; after that, every member but Close and Dispose throws
    /// ComInteropException.
    /// </summary>
    private Workbook? _excelWorkbook;

    internal ExcelWorkbook(Workbook excelWorkbook)
    {
        _excelWorkbook = excelWorkbook ?? throw new ArgumentNullException(nameof(excelWorkbook));
    }

    #region Interface publique

    /// <summary>
    /// Feuilles du classeur.
    /// </summary>
    public Collection<ExcelWorksheet> Feuilles => GetFeuilles();

    /// <summary>
    /// Ferme le fichier du classeur en cours.
    /// </summary>
    public void Close()
    {
        if (CheckDocument() is false)
        {
            return;
        }
        try
        {
            // Closes without saving changes; callers must call SaveAs or SaveAsCurrent first to
            // keep edits.
            _excelWorkbook?.Close(false);
            // Clearing the field makes a second Close, or Dispose after Close, a no-op.
            _excelWorkbook = null;
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_Close_ComInteropException, Err);
        }
    }

    /// <summary>
    /// Libère les resources non managées et Microsoft.Office.Interop.Excel.
    /// </summary>
    public void Dispose()
    {
        // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Retourne le nombre de feuilles présentes dans un fichier MS-Excel.
    /// </summary>
    /// <returns></returns>
    public int DonneNombreFeuilles()
    {
        if (CheckDocument() is false)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_AccessFailed);
        }
        try
        {
            return _excelWorkbook!.Worksheets.Count;
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_DonneNombreFeuilles_ComInteropException, Err);
        }
    }

    /// <summary>
    /// Cette méthode permet de sauvegarder un fichier MS-Excel au format d'une version plus ancienne de MS-Excel
    /// </summary>
    /// <param name="fileName">Chemin menant au fichier qui sera sauvegardé</param>
    public void SaveAs(string fileName)
    {
        if (CheckDocument() is false)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_AccessFailed);
        }
        try
        {
            // Forces the older binary workbook format whatever the file name's extension is.
            _excelWorkbook!.SaveAs(fileName, (int)XlFileFormat.xlExcel8);
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_SaveAs_ComInteropException.ToFormatInvariant(fileName), Err);
        }
    }

    /// <summary>
    /// Cette méthode permet d'enregistrer un fichier MS-Excel.
    /// </summary>
    /// <param name="fileName">Chemin menant au fichier qui sera sauvegardé</param>
    public void SaveAsCurrent(string fileName)
    {
        if (CheckDocument() is false)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_AccessFailed);
        }
        try
        {
            // Keeps the workbook's current file format.
            _excelWorkbook!.SaveAs(fileName);
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_SaveAs_ComInteropException.ToFormatInvariant(fileName), Err);
        }
    }

    #endregion Interface publique

    #region Code auxiliaire

    private bool CheckDocument()
    {
        return _excelWorkbook is not null;
    }

    #region Dispose pattern

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            // Disposing closes the workbook without saving, discarding unsaved changes.
            Close();
        }
        _disposedValue = true;
    }

    #endregion Dispose pattern

    /// <summary>
    /// Builds a new wrapper list on every read of Feuilles, so repeated reads create new
    /// ExcelWorksheet instances.
    /// </summary>
    private Collection<ExcelWorksheet> GetFeuilles()
    {
        if (CheckDocument() is false)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_AccessFailed);
        }
        try
        {
            Collection<ExcelWorksheet> oFeuilles = [];
            // Worksheets holds the worksheets alone (Sheets also holds chart sheets, which are not
            // Worksheet), as DonneNombreFeuilles counts them.
            foreach (Worksheet oFeuille in _excelWorkbook!.Worksheets)
            {
                oFeuilles.Add(new ExcelWorksheet(oFeuille));
            }
            return oFeuilles;
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelWorkbook_GetFeuilles_ComInteropException, Err);
        }
    }

    #endregion Code auxiliaire
}
