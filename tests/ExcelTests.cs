/*
 * Tests the ExcelApplication wrapper and the workbooks, sheets and ranges it returns. Calls made
 * before OpenApplication or after Close throw ComInteropException, and Quit or Dispose ends the
 * instance. Workbooks are saved in xls and xlsx form, reopened, and their names, values and arrays
 * of ranges are read back. Ranges are also checked for formulas, number formats, alignments and
 * font. Each test opens Excel and quits it in finally.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GallaTor.Office.Interop;

namespace GallaTor.Tests;

public class ExcelTests
{
    /// <summary>
    /// Ajoute au fichier une feuille graphique, comme Excel en enregistre.
    /// </summary>
    private static void AjouterFeuilleGraphique(string path)
    {
        using var document = SpreadsheetDocument.Open(path, true);
        var part = document.WorkbookPart!;
        var graphique = part.AddNewPart<ChartsheetPart>();
        graphique.Chartsheet = new Chartsheet(new ChartSheetViews(new ChartSheetView { WorkbookViewId = 0U }));
        part.Workbook.Sheets!.Append(new Sheet { Name = "Graphique1", SheetId = 2U, Id = part.GetIdOfPart(graphique) });
    }

    [Fact]
    public void Application_ouvre_cree_ouvre_et_quitte()
    {
        var excel = ExcelApplication.NewInstance();
        // Before OpenApplication, both setting the printer and creating a workbook throw.
        Assert.Throws<ComInteropException>(() => excel.ActivePrinter = "Atelier");
        Assert.Throws<ComInteropException>(() => excel.NewWorkbook());

        excel.OpenApplication(false);
        try
        {
            Assert.True(excel.IsRunning);
            excel.ActivePrinter = "Atelier";
            Assert.Equal("Atelier", excel.ActivePrinter);
            Assert.NotNull(excel.NewWorkbook());
            var missing = Path.Combine(TestFiles.NewFolder(), "absent.xlsx");
            // An absent workbook throws instead of giving null.
            Assert.Throws<ComInteropException>(() => excel.OpenWorkbook(missing));
        }
        finally
        {
            excel.Quit();
        }
        Assert.False(excel.IsRunning);
        // After Quit, the wrapper reports that it is not running and reads an empty printer name.
        Assert.Equal(string.Empty, excel.ActivePrinter);

        // Dispose without Quit must also end the instance: after opening and disposing two
        // instances, the running count is back to its start.
        var demarres = NetOffice.ExcelApi.Application.RunningInstances;
        excel.OpenApplication(false);
        excel.Dispose();
        var suivante = ExcelApplication.NewInstance();
        suivante.OpenApplication(false);
        suivante.Dispose();
        Assert.Equal(demarres, NetOffice.ExcelApi.Application.RunningInstances);
    }

    [Fact]
    public void Classeur_et_feuilles_enregistres_puis_relus()
    {
        var excel = ExcelApplication.NewInstance();
        excel.OpenApplication(false);
        try
        {
            var workbook = excel.NewWorkbook()!;
            Assert.Equal(1, workbook.DonneNombreFeuilles());
            var sheet = Assert.Single(workbook.Feuilles);
            sheet.Name = "Clients";
            sheet.GetRange(1, 1).Value = "Nom";
            sheet.GetRange("B1").Value = 42;
            // GetRange(2, 1, 3, 2) covers A2:B3, and "A4", "B4" fills row 4, so A2:B4 holds x, x /
            // x, x / y, y.
            sheet.GetRange(2, 1, 3, 2).Value = "x";
            sheet.GetRange("A4", "B4").Value = "y";
            var folder = TestFiles.NewFolder();
            var ancien = Path.Combine(folder, "Clients.xls");
            var courant = Path.Combine(folder, "Clients.xlsx");
            workbook.SaveAs(ancien);
            workbook.SaveAsCurrent(courant);
            workbook.Close();
            AjouterFeuilleGraphique(ancien);
            // Once the workbook is closed, counting or listing its sheets throws.
            Assert.Throws<ComInteropException>(() => workbook.DonneNombreFeuilles());
            Assert.Throws<ComInteropException>(() => workbook.Feuilles);

            foreach (var path in new[] { ancien, courant })
            {
                var relu = Assert.Single(excel.OpenWorkbook(path)!.Feuilles);
                Assert.Equal("Clients", relu.Name);
                Assert.Equal("Nom", relu.GetRange("A1").Value);
                // The int 42 comes back as the double 42.
                Assert.Equal(42d, relu.GetRange(1, 2).Value);
                // The array is indexed from 1 and has 3 rows by 2 columns; cast in row order it
                // gives x, x, x, x, y, y, with [1, 1] = "x" and [3, 2] = "y".
                var valeurs = (object[,])relu.GetRange(2, 1, 4, 2).Value;
                Assert.Equal(["x", "x", "x", "x", "y", "y"], valeurs.Cast<object>());
                Assert.Equal(("x", "y", 3), (valeurs[1, 1], valeurs[3, 2], valeurs.GetLength(0)));
                // An empty cell reads as null.
                Assert.Null(relu.GetRange("C1").Value);
                Assert.Throws<ComInteropException>(() => relu.Name = "Nom/invalide");
                Assert.Throws<ComInteropException>(() => relu.GetRange("pas une adresse"));
                // Row 0 lies outside the sheet and gives the fixed range-creation message.
                var horsFeuille = Assert.Throws<ComInteropException>(() => relu.GetRange(0, 1));
                Assert.Equal("Erreur COM lors de la création du range dans la feuille Excel.", horsFeuille.Message);
            }

            var ouvert = excel.OpenWorkbook(courant)!;
            ouvert.Feuilles[0].GetRange("A1").Value = "Client";
            var modifie = Path.Combine(folder, "Modifie.xlsx");
            // Only the new file gets the change: reopening courant still shows "Nom" in A1.
            ouvert.SaveAs(modifie);
            Assert.Equal("Client", excel.OpenWorkbook(modifie)!.Feuilles[0].GetRange("A1").Value);
            Assert.Equal("Nom", excel.OpenWorkbook(courant)!.Feuilles[0].GetRange("A1").Value);
        }
        finally
        {
            excel.Quit();
        }
    }

    [Fact]
    public void Plage_valeurs_formules_formats_et_alignements()
    {
        var excel = ExcelApplication.NewInstance();
        excel.OpenApplication(false);
        try
        {
            var sheet = excel.NewWorkbook()!.Feuilles[0];
            var nombre = sheet.GetRange(1, 1);
            nombre.Value2 = 21;
            var formule = sheet.GetRange(1, 2);
            // R1C1 notation: RC[-1] is the cell one column to the left on the same row, so B1 = 21
            // × 2 = 42.
            formule.FormulaR1C1 = "=RC[-1]*2";
            var date = sheet.GetRange(1, 3);
            date.Value = new DateTime(2024, 3, 15);
            nombre.NumberFormat = "0.00";
            sheet.GetRange(1, 4).NumberFormatLocal = "0%";
            nombre.HorizontalAlignment = XlHorizontalTextAlign.Right;
            nombre.VerticalAlignment = XlVerticalTextAlign.Top;

            Assert.Equal(42d, formule.Value);
            Assert.Equal("=RC[-1]*2", formule.FormulaR1C1);
            // On a constant cell, FormulaR1C1 gives its value as text, "21".
            Assert.Equal("21", nombre.FormulaR1C1);
            Assert.Equal(new DateTime(2024, 3, 15), date.Value);
            // Value gives the DateTime, while Value2 gives its OLE Automation date number.
            Assert.Equal(new DateTime(2024, 3, 15).ToOADate(), date.Value2);
            // Text shows the value as formatted with "0.00", so 21 reads as "21.00".
            Assert.Equal("21.00", nombre.Text);
            Assert.Equal("0.00", nombre.NumberFormat);
            Assert.Equal("0%", sheet.GetRange(1, 4).NumberFormatLocal);
            Assert.Equal(XlHorizontalTextAlign.Right, nombre.HorizontalAlignment);
            Assert.Equal(XlVerticalTextAlign.Top, nombre.VerticalAlignment);
            // The assignment expression yields the assigned alignment, and the getter then reads
            // it back from a new range.
            Assert.Equal(XlHorizontalTextAlign.Center, (sheet.GetRange(2, 1).HorizontalAlignment = XlHorizontalTextAlign.Center));
            Assert.Equal(XlHorizontalTextAlign.Center, sheet.GetRange(2, 1).HorizontalAlignment);
            ((NetOffice.ExcelApi.Font)sheet.GetRange(1, 1, 1, 2).Font).Bold = true;
            // Bold set on the font of A1:B1 also shows on B1, read through the formula cell.
            Assert.True(((NetOffice.ExcelApi.Font)formule.Font).Bold);
        }
        finally
        {
            excel.Quit();
        }
    }
}
