/*
 * Exercises WordDocument editing on copies of the test template, opened in a Word instance that
 * each test starts and quits. The areas covered are bookmarks, form fields, table rows and cells,
 * shapes, styled paragraphs, margins, saving, PDF export, printing and closing. Results are
 * checked either by reading values back through the document or by saving to a new folder and
 * reading the saved JSON through TestFiles.Saved.
 */
using System.Drawing;
using GallaTor.Office.Interop;

namespace GallaTor.Tests;

public class WordDocumentTests
{
    private static WordDocument Open(WordStarted word) => word.App.OpenDocument(TestFiles.Modele())!;

    private static System.Text.Json.JsonElement Save(WordDocument document)
    {
        // A new folder for each save lets one test save several times without overwriting files.
        var path = Path.Combine(TestFiles.NewFolder(), "Sortie.doc");
        document.SaveAs(path);
        return TestFiles.Saved(path);
    }

    [Fact]
    public void Signets_remplaces_sans_deplacer_le_texte_voisin()
    {
        using var word = new WordStarted();
        var document = Open(word);

        document.BookmarkSetTexte("Nom", "Durandeau");
        // The longer value is replaced by a shorter one, and the neighbouring Signe and Logo
        // bookmarks must keep their text.
        document.BookmarkSetTexte("Nom", "Roy");

        Assert.Equal("Roy", document.BookmarkGetTexte("Nom"));
        Assert.Equal("SIGNE", document.BookmarkGetTexte("Signe"));
        Assert.Equal("[LOGO]", document.BookmarkGetTexte("Logo"));
        Assert.StartsWith("Cher client Roy, voici votre commande.\r", Save(document).GetProperty("Text").GetString());
    }

    [Fact]
    public void Signet_inconnu_ou_texte_vide_refuses()
    {
        using var word = new WordStarted();
        var document = Open(word);

        Assert.Throws<ComInteropException>(() => document.BookmarkGetTexte("Inconnu"));
        Assert.Throws<ComInteropException>(() => document.BookmarkSetTexte("Inconnu", "x"));
        // An empty text is refused with ArgumentNullException, not with a COM error.
        Assert.Throws<ArgumentNullException>(() => document.BookmarkSetTexte("Nom", string.Empty));
        Assert.Throws<ComInteropException>(() => document.FormFieldGetValue("Inconnu"));
        // Nom is a bookmark that holds no table, so asking for its row count fails.
        Assert.Throws<ComInteropException>(() => document.TableauNombreLignes("Nom"));
    }

    [Fact]
    public void Champ_de_formulaire_ecrit_puis_lu()
    {
        using var word = new WordStarted();
        var document = Open(word);

        document.FormFieldSetValue("Ville", "Nantes");

        Assert.Equal("Nantes", document.FormFieldGetValue("Ville"));
    }

    [Fact]
    public void Tableau_du_signet_modifie_ligne_par_ligne()
    {
        using var word = new WordStarted();
        var document = Open(word);
        Assert.Equal(3, document.TableauNombreLignes("Tableau"));

        // The template table is Article|Quantité, Stylo|2, Cahier|3. Adding one row below row 1
        // moves Stylo to row 3. Copying cell (3,2) into (2,2) then gives Gomme the quantity 2.
        document.TableauAjouterLignesDessous("Tableau", 1, 1);
        Assert.Equal(4, document.TableauNombreLignes("Tableau"));
        document.TableauSetValeurCellule("Tableau", 2, 1, "Gomme");
        document.TableauCopieCellule("Tableau", 3, 2, 2, 2);
        Assert.Equal("[[\"Article\",\"Quantité\"],[\"Gomme\",\"2\"],[\"Stylo\",\"2\"],[\"Cahier\",\"3\"]]", Cells(document));

        // Clearing row 3 empties Stylo, and clearing column 2 empties every quantity, header
        // included. Deleting row 3 then leaves three rows.
        document.TableauEffaceContenuLigne("Tableau", 3);
        document.TableauEffaceContenuColonne("Tableau", 2);
        document.TableauSupprimeLigne("Tableau", 3);

        Assert.Equal(3, document.TableauNombreLignes("Tableau"));
        Assert.Equal("[[\"Article\",\"\"],[\"Gomme\",\"\"],[\"Cahier\",\"\"]]", Cells(document));
    }

    /// <summary>
    /// Relaxed escaping keeps accented text such as Quantité literal, so it can match the expected
    /// strings.
    /// </summary>
    private static string Cells(WordDocument document) =>
        System.Text.Json.JsonSerializer.Serialize(Save(document).GetProperty("Tables")[0].GetProperty("Cells"),
            new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });

    [Fact]
    public void Formes_masquees_affichees_et_agrandies()
    {
        using var word = new WordStarted();
        var document = Open(word);

        document.ShapeSetVisible("Logo", false);
        Assert.Equal("msoFalse", Save(document).GetProperty("Shapes")[0].GetProperty("Visible").GetString());
        // Index 1 addresses the same logo that was hidden by name, so shape indexes start at 1.
        document.ShapeSetVisible(1, true);
        document.ShapeScaleHeight(1, 1.5f);

        var shape = Save(document).GetProperty("Shapes")[0];
        Assert.Equal("msoTrue", shape.GetProperty("Visible").GetString());
        // A height of 75 after scaling by 1.5 means the logo was 50 high.
        Assert.Equal(75f, shape.GetProperty("Height").GetSingle());
        // Nom is a bookmark, not a shape, so looking up a shape by that name fails.
        var ex = Assert.Throws<ComInteropException>(() => document.ShapeSetVisible("Nom", true));
        Assert.Equal("Erreur COM lors de la récupération du nom de l'image : Culture invalide.", ex.Message);
        Assert.Throws<ComInteropException>(() => document.ShapeSetVisible(2, true));
    }

    [Fact]
    public void Paragraphe_ecrit_avec_son_style_et_marges()
    {
        using var word = new WordStarted();
        var document = Open(word);
        using var font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold | FontStyle.Underline);

        // The numeric arguments are the space before (6) and after (12) the paragraph, matching
        // SpaceBefore and SpaceAfter below.
        document.WriteParagraph("Objet : commande", "Titre", font, TextAlign.Center, 6, 12);
        document.WriteParagraph("Suite", "Titre", font, TextAlign.Justify, 0, 3);
        document.LeftMargin = 50;
        document.RightMargin = 51;
        document.TopMargin = 52;
        document.BottomMargin = 53;
        document.HeaderDistance = 20;
        document.FooterDistance = 21;

        var saved = Save(document);
        // Written paragraphs are appended after the template's last text, SIGNE.
        Assert.EndsWith("SIGNE\rObjet : commande\rSuite\r", saved.GetProperty("Text").GetString());
        // Both paragraphs use Titre, yet only one style exists; its font reflects Bold | Underline
        // as Bold 1, Italic 0 and single underline.
        var style = Assert.Single(saved.GetProperty("Styles").EnumerateArray());
        Assert.Equal("Titre", style.GetProperty("Name").GetString());
        var wordFont = style.GetProperty("Font");
        Assert.Equal(font.Name, wordFont.GetProperty("Name").GetString());
        Assert.Equal(14f, wordFont.GetProperty("Size").GetSingle());
        Assert.Equal(1, wordFont.GetProperty("Bold").GetInt32());
        Assert.Equal(0, wordFont.GetProperty("Italic").GetInt32());
        Assert.Equal("wdUnderlineSingle", wordFont.GetProperty("Underline").GetString());
        var paragraph = saved.GetProperty("Paragraphs")[0];
        Assert.Equal("Titre", paragraph.GetProperty("StyleName").GetString());
        Assert.Equal("wdAlignParagraphCenter", paragraph.GetProperty("Alignment").GetString());
        Assert.Equal(6f, paragraph.GetProperty("SpaceBefore").GetSingle());
        Assert.Equal(12f, paragraph.GetProperty("SpaceAfter").GetSingle());
        Assert.Equal("wdAlignParagraphJustify", saved.GetProperty("Paragraphs")[1].GetProperty("Alignment").GetString());
        Assert.Equal([50f, 51f, 52f, 53f, 20f, 21f],
            [document.LeftMargin, document.RightMargin, document.TopMargin, document.BottomMargin, document.HeaderDistance, document.FooterDistance]);

        document.Close();
        // Once the document is closed, the margin reads 0.
        Assert.Equal(0f, document.LeftMargin);
    }

    [Fact]
    public void Enregistre_exporte_imprime_et_ferme()
    {
        using var word = new WordStarted();
        var document = Open(word);
        document.BookmarkSetTexte("Nom", "Durand");
        var folder = TestFiles.NewFolder();

        var copie = Path.Combine(folder, "Copie.doc");
        document.SaveAs(copie);
        var pdf = Path.Combine(folder, "Copie.pdf");
        document.ExportAsPdf(pdf);
        document.PrintOut("Imprimante-WordDocument");

        var relue = word.App.OpenDocument(copie)!;
        Assert.Equal("Durand", relue.BookmarkGetTexte("Nom"));
        relue.Close();
        Assert.StartsWith("Cher client Durand,", File.ReadAllText(pdf));
        var queue = TestFiles.Queue("Imprimante-WordDocument");
        // PrintOut queued exactly one job on the named printer.
        Assert.Equal(1, queue.NumberOfJobs);
        queue.Refresh();
        Assert.StartsWith("Cher client Durand,", Assert.Single(queue.PrintedJobs));

        string? closedName = null;
        document.DocumentClosed += (_, e) => closedName = e.FileName;
        document.Close();
        // After SaveAs, the closed document's FileName is the copy's path.
        Assert.Equal(copie, closedName);
        Assert.Equal(0, word.App.ActiveDocumentsCount);
        var ex = Assert.Throws<ComInteropException>(() => document.BookmarkGetTexte("Nom"));
        // Any access after closing fails with this message.
        Assert.Equal("Échec d'accès au document.", ex.Message);
    }
}
