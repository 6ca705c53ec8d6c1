/*
 * Tests the life of a Word letter: opening its template, writing a client's data under each edit
 * mode, printing copies, saving to PDF or Word, resetting the written data and closing. Each test
 * drives a Lettre, or the derived LettreDirecte, and then checks its State and DocumentEditMode,
 * how often its events were raised, what PromptRecorder captured as messages, and which files or
 * print jobs were produced. Most tests run inside a WordStarted scope whose App is used to count
 * open documents and to reopen saved files. Ouverte builds and opens a Lettre, so the callers
 * start from the WaitingData state.
 */
using System.IO.Abstractions;
using GallaTor.Objets.Core;
using GallaTor.Objets.Editions;
using GallaTor.Office.Interop;

namespace GallaTor.Tests;

public class EditionDocumentTests
{
    /// <summary>
    /// Only Rang is given; the reedition test shows that Rang 0 yields ReeditionInitiale and Rang 2
    /// yields ReeditionRelance.
    /// </summary>
    private sealed class HistoView(int rang) : IEditHistoView
    {
        public int Rang => rang;
    }

    /// <summary>
    /// An empty history; WriteDataRelance still sets the RelanceEdition mode with it.
    /// </summary>
    private sealed class Histo : IEditHisto;

    /// <summary>
    /// Nom is written into the "Nom" bookmark, and Ville is read back from the "Ville" form field
    /// of the saved file.
    /// </summary>
    private static readonly Client Dupont = new() { Nom = "Dupont", Ville = "Nantes" };

    /// <summary>
    /// The real file system, used only to build the IFileInfo arguments of the save methods.
    /// </summary>
    private static readonly FileSystem Disque = new();

    /// <summary>
    /// Document dérivé qui pose lui-même le document de son Word (SetInteropWordDocument).
    /// </summary>
    private sealed class LettreDirecte : BaseWordDocument<Client, WordDocument>
    {
        /// <summary>
        /// Its handlers stand in for the usual opening: DocumentOpening installs the given document
        /// into a new Word instance and sets WaitingData itself, and DocumentBeginWriteData fills
        /// only the Nom bookmark and marks the write as handled.
        /// </summary>
        public LettreDirecte(IServiceProvider services, NetOffice.WordApi.Document document) : base(services, 1)
        {
            DocumentOpening += (_, _) =>
            {
                SetInteropWordDocument(document, WordApplication.NewInstance());
                SetState(DocumentState.WaitingData);
            };
            DocumentBeginWriteData += (_, e) =>
            {
                e.Document.BookmarkSetTexte("Nom", e.DataEntity.Nom);
                e.Handled = true;
            };
        }
    }

    /// <summary>
    /// Open runs right away, so every caller gets a letter that is waiting for data.
    /// </summary>
    private static Lettre Ouverte(IServiceProvider services, int nombreExemplaires = 1)
    {
        var lettre = new Lettre(services, TestFiles.Modele(), nombreExemplaires);
        lettre.Open();
        return lettre;
    }

    [Fact]
    public void Ouverture_du_modele()
    {
        using var word = new WordStarted();
        var lettre = Ouverte(TestFiles.Services());

        Assert.Equal(DocumentState.WaitingData, lettre.State);
        Assert.Equal(1, word.App.ActiveDocumentsCount);

        // Both template errors throw from Open instead of setting an Error state: a null path
        // gives a message that names the class, and an absent file gives one that also names the
        // path.
        var sansNom = Assert.Throws<InvalidOperationException>(() => new Lettre(TestFiles.Services(), null).Open());
        Assert.StartsWith("Impossible d'ouvrir le modèle de document (GallaTor.Tests.Lettre)", sansNom.Message);
        var absent = Path.Combine(TestFiles.NewFolder(), "absent.doc");
        var introuvable = Assert.Throws<InvalidOperationException>(() => new Lettre(TestFiles.Services(), absent).Open());
        Assert.Equal($"Le modèle de document {absent} (GallaTor.Tests.Lettre) n'a pas été trouvé", introuvable.Message);
    }

    [Fact]
    public void Ouverture_sans_Word_en_erreur()
    {
        // No WordStarted scope here, so Open cannot reach Word; it reports the failure through a
        // single prompt message and sets the Error state instead of throwing.
        using var prompt = new PromptRecorder();
        var lettre = new Lettre(TestFiles.Services(), TestFiles.Modele());

        lettre.Open();

        Assert.Equal(DocumentState.Error, lettre.State);
        Assert.StartsWith("Impossible d'ouvrir l'application Word", Assert.Single(prompt.Messages));
    }

    [Fact]
    public void Ecriture_selon_le_mode_d_edition()
    {
        using var word = new WordStarted();
        var lettre = Ouverte(TestFiles.Services());
        // Counts DocumentResetWrittenData calls: the initial write raises none, and each reedition
        // or relance raises one, giving 0, then 1, then 3 after two more writes.
        var resets = 0;
        lettre.DocumentResetWrittenData += (_, e) => { resets++; e.Handled = true; };

        lettre.WriteDataEditInitiale(Dupont);
        Assert.Equal((DocumentState.DataWritten, ModeEditionDocument.EditionInitiale), (lettre.State, lettre.DocumentEditMode));
        Assert.Equal(0, resets);

        lettre.WriteDataReedition(Dupont, new HistoView(0));
        Assert.Equal((DocumentState.DataWritten, ModeEditionDocument.ReeditionInitiale), (lettre.State, lettre.DocumentEditMode));
        Assert.Equal(1, resets);
        lettre.WriteDataReedition(Dupont, new HistoView(2));
        Assert.Equal(ModeEditionDocument.ReeditionRelance, lettre.DocumentEditMode);
        lettre.WriteDataRelance(Dupont, new Histo());
        Assert.Equal(ModeEditionDocument.RelanceEdition, lettre.DocumentEditMode);
        Assert.Equal(3, resets);

        // This handler is added after the earlier ones; cancelling the write leaves the letter in
        // DocumentReady instead of DataWritten.
        lettre.DocumentBeginWriteData += (_, e) => e.Cancel = true;
        lettre.WriteDataEditInitiale(Dupont);
        Assert.Equal(DocumentState.DocumentReady, lettre.State);
    }

    [Fact]
    public void Impression_des_exemplaires()
    {
        using var word = new WordStarted();
        using var prompt = new PromptRecorder();
        // With two copies, one Print call raises DocumentPrint once, yet the queue receives two
        // jobs.
        var lettre = Ouverte(TestFiles.Services(), nombreExemplaires: 2);
        var impressions = 0;
        lettre.DocumentPrint += (_, _) => impressions++;
        lettre.WriteDataEditInitiale(Dupont);

        lettre.Print("Imprimante-Edition");

        Assert.Equal(DocumentState.DocumentPrintEnabled, lettre.State);
        Assert.Equal(1, impressions);
        var queue = TestFiles.Queue("Imprimante-Edition");
        // The queue is refreshed before its printed jobs are read.
        queue.Refresh();
        Assert.Equal(2, queue.PrintedJobs.Count);
        Assert.All(queue.PrintedJobs, job => Assert.StartsWith("Cher client Dupont,", job));

        // A letter that is already printed cannot be printed again: its state turns to Error and
        // one message is prompted.
        lettre.Print("Imprimante-Edition");
        Assert.Equal(DocumentState.Error, lettre.State);
        Assert.Equal("Impossible d'exécuter l'opération, le document Word est déjà imprimé", Assert.Single(prompt.Messages));
    }

    [Fact]
    public void Impression_refusee_ou_desactivee()
    {
        using var word = new WordStarted();
        using var prompt = new PromptRecorder();
        var enAttente = Ouverte(TestFiles.Services());
        // Printing before any data is written fails with the "waiting for writing" message.
        enAttente.Print("Imprimante-Refus");
        Assert.Equal(DocumentState.Error, enAttente.State);
        Assert.Equal("Impossible d'exécuter l'opération, le document Word est en attente d'écriture", Assert.Single(prompt.Messages));

        // With printing turned off in the services, Print still reports DocumentPrintEnabled but
        // sends no job to the queue.
        var desactivee = Ouverte(TestFiles.Services(printing: false));
        desactivee.WriteDataEditInitiale(Dupont);
        desactivee.Print("Imprimante-Refus");
        Assert.Equal(DocumentState.DocumentPrintEnabled, desactivee.State);
        TestFiles.Queue("Imprimante-Refus").Refresh();
        Assert.Empty(TestFiles.Queue("Imprimante-Refus").PrintedJobs);
    }

    [Fact]
    public void Enregistrement_en_PDF_et_en_Word()
    {
        using var word = new WordStarted();
        using var prompt = new PromptRecorder();
        var folder = TestFiles.NewFolder();
        var pdf = Ouverte(TestFiles.Services());
        pdf.WriteDataEditInitiale(Dupont);
        pdf.SaveAsPdfFile(Disque.FileInfo.New(Path.Combine(folder, "Dupont.pdf")));
        var doc = Ouverte(TestFiles.Services());
        doc.WriteDataEditInitiale(Dupont);
        doc.SaveAsWordFile(Disque.FileInfo.New(Path.Combine(folder, "Dupont.doc")));

        // A PDF export leaves the letter printable, while a Word save moves it to Saved; the
        // reopened Word file holds both the bookmark and the form field.
        Assert.Equal(DocumentState.DocumentPrintEnabled, pdf.State);
        Assert.StartsWith("Cher client Dupont,", File.ReadAllText(Path.Combine(folder, "Dupont.pdf")));
        Assert.Equal(DocumentState.Saved, doc.State);
        var saved = word.App.OpenDocument(Path.Combine(folder, "Dupont.doc"))!;
        Assert.Equal(("Dupont", "Nantes"), (saved.BookmarkGetTexte("Nom"), saved.FormFieldGetValue("Ville")));
        Assert.Empty(prompt.Messages);

        var enAttente = Ouverte(TestFiles.Services());
        // Saving a letter that is still waiting for data sets Error and writes no file, whereas a
        // null file argument throws ArgumentNullException rather than prompting.
        enAttente.SaveAsWordFile(Disque.FileInfo.New(Path.Combine(folder, "Vide.doc")));
        Assert.Equal(DocumentState.Error, enAttente.State);
        Assert.Equal("Impossible d'exécuter l'opération, le document Word est en attente d'écriture", Assert.Single(prompt.Messages));
        Assert.False(File.Exists(Path.Combine(folder, "Vide.doc")));
        Assert.Throws<ArgumentNullException>(() => pdf.SaveAsPdfFile(null!));
    }

    [Fact]
    public void Document_pose_par_SetInteropWordDocument_ecrit_et_enregistre()
    {
        // No WordStarted scope: the Application is created directly, and its opened template is
        // handed to LettreDirecte, which wires it up on Open.
        var word = new NetOffice.WordApi.Application();
        using var lettre = new LettreDirecte(TestFiles.Services(), word.Documents.Open(TestFiles.Modele()));
        var fichier = Path.Combine(TestFiles.NewFolder(), "Dupont.doc");

        lettre.Open();
        lettre.WriteDataEditInitiale(Dupont);
        lettre.SaveAsWordFile(Disque.FileInfo.New(fichier));

        Assert.Equal(DocumentState.Saved, lettre.State);
        // TestFiles.Saved reads the saved file back as JSON, and its Text must begin with the
        // written name.
        Assert.StartsWith("Cher client Dupont,", TestFiles.Saved(fichier).GetProperty("Text").GetString());
    }

    [Fact]
    public void Effacement_des_donnees_ecrites()
    {
        using var word = new WordStarted();
        var lettre = Ouverte(TestFiles.Services());
        lettre.DocumentResetWrittenData += (_, e) => e.Handled = true;
        lettre.WriteDataEditInitiale(Dupont);

        // Resetting after a write returns the letter to WaitingData and clears its edit mode to
        // Aucun.
        lettre.ResetWrittenData(Dupont);

        Assert.Equal((DocumentState.WaitingData, ModeEditionDocument.Aucun), (lettre.State, lettre.DocumentEditMode));
    }

    [Fact]
    public void Fermeture_du_document()
    {
        using var word = new WordStarted();
        var lettre = Ouverte(TestFiles.Services());
        var fermetures = 0;
        lettre.DocumentClosed += (_, _) => fermetures++;

        // Close raises DocumentClosed once and leaves Word with no active document.
        lettre.Close();

        Assert.Equal(DocumentState.Closed, lettre.State);
        Assert.Equal(1, fermetures);
        Assert.Equal(0, word.App.ActiveDocumentsCount);
    }
}
