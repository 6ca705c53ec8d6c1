/*
 * Tests how the publipostage classes defined in Support.cs turn three Client items into one saved
 * Word file per selected client. Each test builds a Groupe of Lettre documents, adds the clients
 * and calls SaveAsWordFile on a fresh temporary folder. The tests check the saved files, the order
 * of events and progress calls, the removal of printed items, when historisation happens, and how
 * the run stops on a cancelled choice, an empty or null group, a failing document or a missing
 * template. Several tests also assert that no Word instance is left running once the run ends.
 */
using System.IO.Abstractions;
using GallaTor.Objets.Core;
using GallaTor.Objets.Editions;
using GallaTor.Office.Interop;

namespace GallaTor.Tests;

public class PublipostageTests
{
    /// <summary>
    /// Only used to wrap temporary folder paths as the IDirectoryInfo values that SaveAsWordFile
    /// receives.
    /// </summary>
    private static readonly FileSystem Disque = new();

    /// <summary>
    /// Only Dupont and Roy are selected. The tests therefore expect two output files, two printed
    /// items and Martin left behind in Items.
    /// </summary>
    private static void AjouterClients<T>(T publipostage) where T : BasePublipostage<Client>
    {
        publipostage.Items.Add(new Client { Nom = "Dupont", Ville = "Nantes", Selected = true });
        publipostage.Items.Add(new Client { Nom = "Martin", Ville = "Lyon" });
        publipostage.Items.Add(new Client { Nom = "Roy", Ville = "Brest", Selected = true });
    }

    /// <summary>
    /// Expects exactly one file per selected client, named after the client's Nom. It also checks
    /// that the Lettre handlers put the Nom into the text and Dupont's Ville, Nantes, into the form
    /// field.
    /// </summary>
    private static void AssertFichiers(string folder)
    {
        // Order() makes the comparison independent of the order in which Directory.GetFiles
        // returns names.
        Assert.Equal(["Dupont.doc", "Roy.doc"], Directory.GetFiles(folder).Select(Path.GetFileName).Order());
        var dupont = TestFiles.Saved(Path.Combine(folder, "Dupont.doc"));
        Assert.StartsWith("Cher client Dupont,", dupont.GetProperty("Text").GetString());
        Assert.Equal("Nantes", dupont.GetProperty("FormFields")[0].GetProperty("Result").GetString());
        Assert.StartsWith("Cher client Roy,", TestFiles.Saved(Path.Combine(folder, "Roy.doc")).GetProperty("Text").GetString());
    }

    [Fact]
    public void Publipostage_Interop_un_fichier_par_client_selectionne()
    {
        var services = TestFiles.Services();
        // The template is passed as a path relative to the current directory, so this run also
        // covers relative template names.
        var modeleRelatif = Path.GetRelativePath(Environment.CurrentDirectory, TestFiles.Modele());
        using var publipostage = new InteropPublipostage(services, new Groupe(new Lettre(services, modeleRelatif)));
        AjouterClients(publipostage);
        var parent = new ParentRecorder();
        // Recording the parent's calls lets the last assertion check the progress bar sequence.
        publipostage.Parent = parent;
        var evenements = new List<string>();
        publipostage.PrintStarted += (_, _) => evenements.Add("Started");
        publipostage.PrintFinished += (_, _) => evenements.Add("Finished");
        publipostage.RecordPrinted += (_, e) => evenements.Add(e.Entity.Nom);
        var folder = TestFiles.NewFolder();

        // False for the second argument: historisation is not requested here.
        publipostage.SaveAsWordFile(Disque.DirectoryInfo.New(folder), false);

        AssertFichiers(folder);
        Assert.Equal(2, publipostage.NombreElementPrinted);
        Assert.Equal(2, publipostage.NombreElementProcessed);
        // Printed items are removed from Items, so only the unselected Martin remains.
        Assert.Equal("Martin", Assert.Single(publipostage.Items).Nom);
        // Started comes first, then one RecordPrinted per printed client in item order, then
        // Finished.
        Assert.Equal(["Started", "Dupont", "Roy", "Finished"], evenements);
        Assert.False(publipostage.IsPrinting);
        Assert.False(WordApplication.NewInstance().IsRunning);
        // Status and cursor calls are filtered out. The progress bar is set up for the two
        // selected items, advanced to 1 and then 2, and finally reset.
        Assert.Equal(["Init 2", "Value 1", "Value 2", "Reset"], parent.Calls.Where(c => c.StartsWith("Init") || c.StartsWith("Value") || c == "Reset"));
    }

    /// <summary>
    /// Historisation events appear only when both the setting and the argument are true, one per
    /// printed client. Each event carries the group's CodeModele and the publipostage's edition
    /// mode and response tracking.
    /// </summary>
    [Theory]
    [InlineData(true, true, 2)]
    [InlineData(false, true, 0)]
    [InlineData(true, false, 0)]
    public void Historisation_selon_parametres_et_argument(bool historisationEnabled, bool historiser, int attendues)
    {
        var services = TestFiles.Services(historisation: historisationEnabled);
        var groupe = new Groupe(new Lettre(services, TestFiles.Modele()));
        var historique = new List<HistorisationEventArgs<Client>>();
        groupe.Historisation += (_, e) => historique.Add(e);
        using var publipostage = new InteropPublipostage(services, groupe)
        {
            ItemSelectionMode = ModeEdition.Automatique,
            AvecSuiviReponse = true
        };
        AjouterClients(publipostage);

        publipostage.SaveAsWordFile(Disque.DirectoryInfo.New(TestFiles.NewFolder()), historiser);

        Assert.Equal(attendues, historique.Count);
        Assert.All(historique, e => Assert.Equal((12, ModeEdition.Automatique, true), (e.CodeModele, e.ModeEdition, e.SuiviReponse)));
        // Take(attendues) gives an empty sequence in the two disabled cases, and Dupont then Roy
        // when attendues is 2.
        Assert.Equal(new[] { "Dupont", "Roy" }.Take(attendues), historique.Select(e => e.DataEntity.Nom));
    }

    [Fact]
    public void Historisation_en_echec_arrete_le_publipostage()
    {
        var services = TestFiles.Services();
        var groupe = new Groupe(new Lettre(services, TestFiles.Modele()));
        // Marking every historisation as failed should stop the run before anything is printed.
        groupe.Historisation += (_, e) => e.Echec = true;
        using var publipostage = new InteropPublipostage(services, groupe);
        AjouterClients(publipostage);
        using var prompt = new PromptRecorder();

        // No historisation argument is passed; the expected failure shows that the default value
        // lets the handler run.
        publipostage.SaveAsWordFile(Disque.DirectoryInfo.New(TestFiles.NewFolder()));

        // The single message contains the " | " separator, so it arrived through MessageCritical.
        Assert.StartsWith("Impossible de publier l'impression demandée | ", Assert.Single(prompt.Messages));
        Assert.Equal(0, publipostage.NombreElementPrinted);
        // Nothing was printed, so all three items are kept.
        Assert.Equal(3, publipostage.Items.Count);
        Assert.False(WordApplication.NewInstance().IsRunning);
    }

    [Fact]
    public void Publipostage_OpenXml_un_fichier_par_client_selectionne()
    {
        var services = TestFiles.Services();
        using var publipostage = new OpenXmlPublipostage(services, new Groupe(new Lettre(services, TestFiles.Modele())));
        AjouterClients(publipostage);
        var folder = TestFiles.NewFolder();

        // The OpenXml variant must produce the same two files as the interop one and must leave no
        // Word instance running.
        publipostage.SaveAsWordFile(Disque.DirectoryInfo.New(folder));

        AssertFichiers(folder);
        Assert.False(WordApplication.NewInstance().IsRunning);
    }

    [Fact]
    public void Publipostage_simple_avec_Word_demarre_par_l_appelant()
    {
        // Word is started by the test itself and quit when the using block ends.
        using var word = new WordStarted();
        var services = TestFiles.Services();
        var publipostage = new SimplePublipostage(services, new Groupe(new Lettre(services, TestFiles.Modele())));
        AjouterClients(publipostage);
        var folder = TestFiles.NewFolder();

        publipostage.SaveAsWordFile(Disque.DirectoryInfo.New(folder), false, false);

        AssertFichiers(folder);
        Assert.Equal(2, publipostage.NombreElementPrinted);
    }

    [Fact]
    public void Choix_annule_archive_sans_element_ou_groupe_vide_ne_produisent_rien()
    {
        var services = TestFiles.Services();
        var folder = TestFiles.NewFolder();
        var dossier = Disque.DirectoryInfo.New(folder);

        // The group holds two letters, and the ChoosingDocuments handler cancels the choice. Even
        // so, PrintFinished is still raised once.
        using var annule = new InteropPublipostage(services,
            new Groupe(new Lettre(services, TestFiles.Modele()), new Lettre(services, TestFiles.Modele())));
        AjouterClients(annule);
        var fini = 0;
        annule.PrintFinished += (_, _) => fini++;
        annule.ChoosingDocuments += (_, e) => e.Cancel = true;
        annule.SaveAsWordFile(dossier);
        Assert.Equal(1, fini);

        var initialisations = 0;
        // An archived publipostage must not start at all, even with a null folder.
        using var archive = new InteropPublipostage(services, new Groupe(new Lettre(services, TestFiles.Modele()))) { EstArchive = true };
        AjouterClients(archive);
        archive.PrintInitializing += (_, _) => initialisations++;
        archive.SaveAsWordFile(null!);
        // No clients are added to vide, so it must not initialise printing either.
        using var vide = new InteropPublipostage(services, new Groupe(new Lettre(services, TestFiles.Modele())));
        vide.PrintInitializing += (_, _) => initialisations++;
        vide.SaveAsWordFile(dossier);
        Assert.Equal(0, initialisations);

        using var prompt = new PromptRecorder();
        // These two cases report their problem through MessageException: neither message contains
        // the " | " separator that MessageCritical adds. The first message names the empty group
        // by its Titre.
        using var sansDocument = new InteropPublipostage(services, new Groupe());
        AjouterClients(sansDocument);
        sansDocument.SaveAsWordFile(dossier);
        using var groupeNull = new InteropPublipostage(services, new Groupe(new Lettre(services, TestFiles.Modele())));
        AjouterClients(groupeNull);
        groupeNull.LoadingGroupeDocuments += (_, e) => e.Groupes.Add(null!);
        groupeNull.SaveAsWordFile(dossier);
        Assert.Equal(["Le groupe de documents Lettre client ne contient aucun document.", "Un groupe de documents chargé est null."],
            prompt.Messages);

        // None of the five runs above may write a file into the shared folder.
        Assert.Empty(Directory.GetFiles(folder));
        // The cancelled run printed nothing, so it keeps all three clients.
        Assert.Equal(3, annule.Items.Count);
    }

    [Fact]
    public void Document_en_erreur_a_l_ouverture_et_Word_est_quitte()
    {
        var services = TestFiles.Services();
        var refusee = new Lettre(services, TestFiles.Modele());
        // The exception thrown while opening the document ends up as a user message, and the run
        // then saves nothing and quits Word.
        refusee.DocumentOpening += (_, _) => throw new InvalidOperationException("Lettre refusée");
        using var publipostage = new InteropPublipostage(services, new Groupe(refusee));
        AjouterClients(publipostage);
        using var prompt = new PromptRecorder();
        var folder = TestFiles.NewFolder();

        publipostage.SaveAsWordFile(Disque.DirectoryInfo.New(folder));

        Assert.Equal(["Lettre refusée"], prompt.Messages);
        Assert.Empty(Directory.GetFiles(folder));
        Assert.False(WordApplication.NewInstance().IsRunning);
    }

    [Fact]
    public void Modele_absent_arrete_le_publipostage_par_une_exception()
    {
        var services = TestFiles.Services();
        var absent = Path.Combine(TestFiles.NewFolder(), "absent.doc");
        var folder = TestFiles.NewFolder();
        // A missing template, unlike a failing document, escapes to the caller as an
        // InvalidOperationException that names the path.
        using (var publipostage = new InteropPublipostage(services, new Groupe(new Lettre(services, absent))))
        {
            AjouterClients(publipostage);

            var ex = Assert.Throws<InvalidOperationException>(() => publipostage.SaveAsWordFile(Disque.DirectoryInfo.New(folder)));

            Assert.Contains(absent, ex.Message);
        }
        // These checks come after the using block, so they hold once the publipostage has been
        // disposed.
        Assert.Empty(Directory.GetFiles(folder));
        Assert.False(WordApplication.NewInstance().IsRunning);
    }
}
