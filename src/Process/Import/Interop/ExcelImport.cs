using System;
using System.Data;
using System.Globalization;
using System.IO.Abstractions;
using System.Runtime.InteropServices;

using GallaTor.Extensions;
using NetOffice.ExcelApi;
using NetOffice.ExcelApi.Enums;

namespace GallaTor.Process.Import.Interop;

/// <summary>
/// Wrapper pour importer les données d'un fichier Excel.
/// </summary>
public sealed class ExcelImport : IDisposable
{
    /// <summary>
    /// File access goes through IFileSystem so existence checks can be replaced; the parameterless
    /// constructor always binds the real disk.
    /// </summary>
    private readonly IFileSystem _fileSystem;

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="ExcelImport" />.
    /// </summary>
    public ExcelImport()
    {
        _fileSystem = new FileSystem();
    }

    /// <summary>
    /// Données importées contenues dans un <see cref="DataTable" />.
    /// </summary>
    public DataTable? Data { get; private set; }

    /// <summary>
    /// Importe un fichier Excel en spécifiant son chemin complet.
    /// </summary>
    /// <param name="fichierSource">Chemin complet du fichier Excel</param>
    /// <exception cref="COMException">Erreur lors de la lecture du fichier Excel.</exception>
    public void LoadFile(string fichierSource)
    {
        // A missing file is reported to the user and the method returns without starting the
        // spreadsheet program, leaving Data unchanged.
        if (!_fileSystem.File.Exists(fichierSource))
        {
            // When PromptUser is set it takes precedence over UserMessage for every error shown by
            // this method.
            if (UI.Core.PromptUser.IsSet)
            {
                UI.Core.PromptUser.MessageCritical(
                    CB_Process_Import_Interop.ExcelImport_LoadFile_FileNotFound_Titel,
                    CB_Process_Import_Interop.ExcelImport_LoadFile_FileNotFound_Message.ToFormatInvariant(fichierSource));
            }
            else
            {
                UI.Core.UserMessage.MessageCritical(
                    CB_Process_Import_Interop.ExcelImport_LoadFile_FileNotFound_Titel,
                    CB_Process_Import_Interop.ExcelImport_LoadFile_FileNotFound_Message.ToFormatInvariant(fichierSource));
            }

            return;
        }

        using var excelApp = new Application();
        Workbook? wbookapp = null;
        Worksheet? wsheet = null;
        var chargementEchoue = false;

        // Hidden and with alerts off, so opening the file raises no dialog that would block the
        // automation call.
        excelApp.Visible = false;
        excelApp.DisplayAlerts = false;

        try
        {
            // A COMException here is shown to the user and not rethrown; chargementEchoue then
            // skips every later step.
            wbookapp = excelApp.Workbooks.Open(fichierSource);
        }
        catch (COMException)
        {
            if (UI.Core.PromptUser.IsSet)
            {
                UI.Core.PromptUser.MessageCritical(
                    CB_Process_Import_Interop.ExcelImport_LoadFile_LoadingError_Titel,
                    CB_Process_Import_Interop.ExcelImport_LoadFile_WorkbookLoadingError_Message.ToFormatInvariant(
                        fichierSource));
            }
            else
            {
                UI.Core.UserMessage.MessageCritical(
                    CB_Process_Import_Interop.ExcelImport_LoadFile_LoadingError_Titel,
                    CB_Process_Import_Interop.ExcelImport_LoadFile_WorkbookLoadingError_Message.ToFormatInvariant(
                        fichierSource));
            }

            chargementEchoue = true;
        }

        if (!chargementEchoue)
        {
            try
            {
                // Only the first worksheet is read; the index is one-based.
                wsheet = (Worksheet)wbookapp!.Worksheets[1];
            }
            catch (COMException)
            {
                if (UI.Core.PromptUser.IsSet)
                {
                    UI.Core.PromptUser.MessageCritical(
                        CB_Process_Import_Interop.ExcelImport_LoadFile_LoadingError_Titel,
                        CB_Process_Import_Interop.ExcelImport_LoadFile_WorksheetLoadingError_Message.ToFormatInvariant(
                            fichierSource));
                }
                else
                {
                    UI.Core.UserMessage.MessageCritical(
                        CB_Process_Import_Interop.ExcelImport_LoadFile_LoadingError_Titel,
                        CB_Process_Import_Interop.ExcelImport_LoadFile_WorksheetLoadingError_Message.ToFormatInvariant(
                            fichierSource));
                }

                chargementEchoue = true;
            }
        }

        try
        {
            if (!chargementEchoue)
            {
                // The table bounds are found by jumping from A1 in each direction, so the header row
                // and the first column must be contiguous: a blank cell in row 1 or column A cuts the
                // import short there. End would jump past a blank B1 or A2 (to the next filled cell or
                // the sheet's edge), so these give one column or no row.
                var debColumn = wsheet!.Range("A1").End(XlDirection.xlToLeft).Column;
                var finColumn = wsheet.Range("B1").Value2 is null ? debColumn : wsheet.Range("A1").End(XlDirection.xlToRight).Column;
                var debLigne = wsheet.Range("A1").End(XlDirection.xlUp).Row;
                var finLigne = wsheet.Range("A2").Value2 is null ? debLigne : wsheet.Range("A1").End(XlDirection.xlDown).Row;

                // Invariant locale so the table's comparisons do not depend on the user's culture.
                Data = new DataTable { Locale = CultureInfo.InvariantCulture };
                for (var i = debColumn; i <= finColumn; i++)
                {
                    using var colonne = new DataColumn();
                    // Header cells must be non-empty: a null Value2 throws here, unlike the data cells
                    // below, which map null to an empty string.
                    colonne.ColumnName = wsheet.Cells[debLigne, i].Value2.ToString();
                    Data.Columns.Add(colonne);
                }

                // Starts one row below the header; with only a header row the table has columns but no
                // rows.
                for (var i = debLigne + 1; i <= finLigne; i++)
                {
                    var ligne = Data.NewRow();
                    ligne.BeginEdit();
                    for (var j = debColumn; j <= finColumn; j++)
                        ligne[j - 1] = wsheet.Cells[i, j].Value2?.ToString() ?? string.Empty;
                    ligne.EndEdit();
                    Data.Rows.Add(ligne);
                }
            }
        }
        finally
        {
            // Release order is sheet, then workbook without saving, then the application, so no
            // changes are written back to the file; it runs also when building the table throws.
            wsheet?.Dispose();
            wbookapp?.Close(false);
            excelApp?.Quit();
        }
    }

    private bool _disposedValue;

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                // Data is the only owned resource; the spreadsheet program is released within
                // LoadFile itself.
                Data?.Dispose();
            }
        }
        _disposedValue = true;
    }

    /// <summary>
    /// Disposer l'objet
    /// </summary>
    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }
}
