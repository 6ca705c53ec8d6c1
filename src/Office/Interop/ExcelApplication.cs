using System;
using System.Runtime.InteropServices;

using GallaTor.Extensions;
using NetOffice.ExcelApi;
using NetOffice.ExcelApi.Enums;

namespace GallaTor.Office.Interop;

/// <summary>
/// Application Excel
/// </summary>
public sealed class ExcelApplication : IDisposable
{
    /// <summary>
    /// Single shared wrapper for the whole process; every caller of NewInstance gets the same
    /// object and so the same spreadsheet program, until it is disposed.
    /// </summary>
    private static ExcelApplication? s_Instance;

    private static readonly object s_Mylock = new object();

    private ExcelApplication()
    {
    }

    private Application? _excelApplication;

    /// <summary>
    /// Imprimante en cours de configuration
    /// </summary>
    public string ActivePrinter
    {
        get
        {
            // Reading is harmless without a running program and returns an empty string, while
            // setting requires OpenApplication to have been called.
            return _excelApplication is not null ? _excelApplication.ActivePrinter : string.Empty;
        }
        set
        {
            if (_excelApplication is null)
                throw new ComInteropException(CB_Office_Interop.ExcelApplication_ActivePrinter_ComInteropException);

            _excelApplication.ActivePrinter = value;
        }
    }

    /// <summary>
    /// Indique si l'application est en cours d'exécution.
    /// <code>True</code> si l'application est active, dans le cas contraire, <code>False</code>.
    /// </summary>
    public bool IsRunning => _excelApplication is not null;

    /// <summary>
    /// Créer une nouvelle instance de l'application et conserver cette application comme instance courante.
    /// </summary>
    /// <returns>Instance courante de l'application.</returns>
    public static ExcelApplication NewInstance()
    {
        lock (s_Mylock)
        {
            // Creates the wrapper only, again once it was disposed (its Dispose runs only once); the
            // spreadsheet program itself is started later by OpenApplication.
            if (s_Instance is null || s_Instance._disposedValue)
                s_Instance = new ExcelApplication();

            return s_Instance;
        }
    }

    /// <summary>
    /// Créer un nouveau document.
    /// </summary>
    /// <returns>Instance du document courant.</returns>
    public ExcelWorkbook? NewWorkbook()
    {
        if (!CheckDocument())
            throw new ComInteropException(CB_Office_Interop.ExcelApplication_NewWorkbook_ComInteropException_CheckDocument);

        Workbook? workbook;

        try
        {
            // Adds a workbook holding a single worksheet.
            workbook = _excelApplication!.Workbooks.Add(XlWBATemplate.xlWBATWorksheet);
        }
        catch (COMException ex)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelApplication_NewWorkbook_ComInteropException_New, ex);
        }

        // A null result from the automation call yields null instead of an exception.
        return workbook != null ? new ExcelWorkbook(workbook) : null;
    }

    /// <summary>
    /// Ouvrir l'application si elle n'existe pas, dans le cas contraire, réutiliser l'instance courante.
    /// </summary>
    /// <param name="visibility"></param>
    public void OpenApplication(bool visibility)
    {
        try
        {
            // Reuses a running program so repeated calls do not start another process; only the
            // visibility is updated.
            if (_excelApplication is null)
                _excelApplication = new Application();

            _excelApplication.Visible = visibility;
        }
        catch (COMException ex)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelApplication_OpenApplication_ComInteropException, ex);
        }


    }

    /// <summary>
    /// Ouvrir un document situé dans le chemin <paramref name="fileName" />.
    /// </summary>
    /// <param name="fileName">Chemin complet du fichier.</param>
    /// <returns>Instance du document courant.</returns>
    public ExcelWorkbook? OpenWorkbook(string fileName)
    {
        if (!CheckDocument())
            throw new ComInteropException(CB_Office_Interop.ExcelApplication_OpenWorkbook_ComInteropException_CheckDocument);

        Workbook? workbook;

        try
        {
            workbook = _excelApplication!.Workbooks.Open(fileName);
        }
        catch (COMException ex)
        {
            // The file name is formatted into the message so the user can tell which document
            // failed.
            throw new ComInteropException(CB_Office_Interop.ExcelApplication_OpenWorkbook_ComInteropException_Open.ToFormatInvariant(fileName), ex);
        }

        return workbook != null ? new ExcelWorkbook(workbook) : null;

    }

    /// <summary>
    /// Fermer l'application.
    /// </summary>

    public void Quit()
    {
        try
        {
            if (_excelApplication is not null)
            {
                _excelApplication!.Quit();
                _excelApplication?.Dispose();
                // Cleared so IsRunning turns false and a later OpenApplication starts a fresh
                // program.
                _excelApplication = null;
            }
        }
        catch (COMException ex)
        {
            throw new ComInteropException(CB_Office_Interop.ExcelApplication_Quit_ComInteropException, ex);
        }
    }

    /// <summary>
    /// Vérifier l'instance de l'application Excel.
    /// </summary>
    /// <returns>True si true application existe, sinon false.</returns>
    private bool CheckDocument() => _excelApplication is null ? false : true;

    #region IDisposable Support
    // Pour détecter les appels redondants

    private bool _disposedValue = false;

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            // Runs on every first Dispose: Quit needs the program alive, then disposes and clears
            // it itself.
            Quit();

            // Set last so a second Dispose call does nothing.
            _disposedValue = true;
        }
    }

    /// <summary>
    /// Libère les ressources non managés.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }
    #endregion
}
