/*
 * Tests ExcelImport.LoadFile, which reads the first sheet of an xlsx file into Data: the first row
 * gives the column names, and the following rows give values read as text. Classeur builds each
 * input workbook through ExcelApplication and quits that Excel before the import runs. A duplicate
 * header throws while the number of running Excel instances is kept unchanged. A missing or
 * unreadable file is not thrown: it is reported as one message, to PromptRecorder when one is
 * active or otherwise to Console.Error, and Data stays null.
 */
using GallaTor.Office.Interop;
using GallaTor.Process.Import.Interop;

namespace GallaTor.Tests;

public class ExcelImportTests
{
    /// <summary>
    /// Each inner array is written as one row starting at A1, so lignes[1] = ["Dupont", "Nantes",
    /// 42] fills A2:C2; Excel is quit in finally even if the save fails.
    /// </summary>
    private static string Classeur(params object[][] lignes)
    {
        var excel = ExcelApplication.NewInstance();
        excel.OpenApplication(false);
        try
        {
            var workbook = excel.NewWorkbook()!;
            var sheet = workbook.Feuilles[0];
            for (var i = 0; i < lignes.Length; i++)
            {
                for (var j = 0; j < lignes[i].Length; j++)
                {
                    sheet.GetRange(i + 1, j + 1).Value = lignes[i][j];
                }
            }
            var path = Path.Combine(TestFiles.NewFolder(), "Import.xlsx");
            workbook.SaveAsCurrent(path);
            return path;
        }
        finally
        {
            excel.Quit();
        }
    }

    [Fact]
    public void Premiere_feuille_importee_avec_son_entete()
    {
        var path = Classeur(
            ["Nom", "Ville", "Age"],
            ["Dupont", "Nantes", 42],
            ["Martin", "Lyon", 35],
            ["Roy", "Brest", 28]);
        using var import = new ExcelImport();

        import.LoadFile(path);

        var data = import.Data!;
        // The header row becomes the column names and is not counted as a data row, so four sheet
        // rows give three data rows.
        Assert.Equal(["Nom", "Ville", "Age"], data.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(3, data.Rows.Count);
        // Numbers come back as text: the 42 written into C2 reads as "42".
        Assert.Equal(["Dupont", "Nantes", "42"], data.Rows[0].ItemArray);
        Assert.Equal(["Roy", "Brest", "28"], data.Rows[2].ItemArray);
    }

    [Fact]
    public void Entete_seule_donne_les_colonnes_sans_ligne()
    {
        using var import = new ExcelImport();

        import.LoadFile(Classeur(["Nom", "Ville"]));

        // A sheet that holds only a header still gives its columns, with no rows.
        Assert.Equal(2, import.Data!.Columns.Count);
        Assert.Empty(import.Data.Rows);
    }

    [Fact]
    public void Colonne_seule_importee()
    {
        using var import = new ExcelImport();

        import.LoadFile(Classeur(["Nom"], ["Dupont"], ["Roy"]));

        Assert.Equal("Nom", Assert.Single(import.Data!.Columns.Cast<System.Data.DataColumn>()).ColumnName);
        Assert.Equal(["Dupont", "Roy"], import.Data.Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
    }

    [Fact]
    public void Entete_en_double_leve_et_Excel_est_quitte()
    {
        var path = Classeur(["Nom", "Nom"]);
        // The instance count is taken before the import so the test can show that the failing
        // import quit the Excel it started.
        var demarres = NetOffice.ExcelApi.Application.RunningInstances;
        using var import = new ExcelImport();

        Assert.Throws<System.Data.DuplicateNameException>(() => import.LoadFile(path));

        Assert.Equal(demarres, NetOffice.ExcelApi.Application.RunningInstances);
    }

    [Fact]
    public void Fichier_absent_signale_a_l_utilisateur()
    {
        var missing = Path.Combine(TestFiles.NewFolder(), "absent.xlsx");
        using var import = new ExcelImport();
        using (var prompt = new PromptRecorder())
        {
            import.LoadFile(missing);
            // The prompted message is a title and a text joined by " | ", with the missing path at
            // the end.
            Assert.Equal("Fichier introuvable | Le fichier est introuvable : " + missing, Assert.Single(prompt.Messages));
        }
        Assert.Null(import.Data);

        // With no PromptRecorder active, the same report goes to Console.Error; the stream is
        // swapped and restored in finally so later tests write to the real one.
        var erreur = new StringWriter();
        var console = Console.Error;
        Console.SetError(erreur);
        try
        {
            import.LoadFile(missing);
        }
        finally
        {
            Console.SetError(console);
        }
        Assert.StartsWith("Fichier introuvable", erreur.ToString());
        Assert.Null(import.Data);
    }

    [Fact]
    public void Classeur_illisible_signale_a_l_utilisateur()
    {
        var path = Path.Combine(TestFiles.NewFolder(), "abime.xlsx");
        // A plain text file with an xlsx extension, which gives the loading-error message rather
        // than the not-found one.
        File.WriteAllText(path, "pas un classeur");
        using var import = new ExcelImport();
        using var prompt = new PromptRecorder();

        import.LoadFile(path);

        Assert.Equal("Erreur de chargement | Erreur lors du chargement du classeur xlsx : " + path, Assert.Single(prompt.Messages));
        Assert.Null(import.Data);
    }
}
