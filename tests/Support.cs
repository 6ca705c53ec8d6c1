/*
 * Supplies what the tests run against: a Client entity, the Lettre document that fills the
 * template from a client, a Groupe holding letters, and three publipostage subclasses that name
 * each output after the client. PromptRecorder and WordStarted set process-wide state in their
 * constructors and undo it in Dispose, so tests create them in using blocks. TestFiles builds the
 * service provider holding the printing and historisation settings and gives each caller a fresh
 * temporary folder or template copy. It also reads saved documents as JSON and looks up print
 * queues.
 */
using System.Printing;
using System.Text.Json;
using GallaTor.Hosting;
using GallaTor.Objets.Core;
using GallaTor.Objets.Editions;
using GallaTor.Office.Interop;
using GallaTor.UI.Core;
using Microsoft.Extensions.DependencyInjection;

// Word, Excel and PromptUser are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GallaTor.Tests;

/// <summary>
/// Ce qu'un programme appelant fournit : ses objets métier, ses documents, groupes et publipostages.
/// </summary>
public sealed class Client : DataEntity
{
    public string Nom { get; init; } = string.Empty;

    public string Ville { get; init; } = string.Empty;
}

public sealed class Lettre : BaseWordInteropDocument<Client>
{
    public Lettre(IServiceProvider services, string? modele, int nombreExemplaires = 1) : base(services, nombreExemplaires)
    {
        // The template path is supplied each time documents load; a null template becomes an empty
        // string.
        LoadingDocuments += (_, e) => e.ModeleFileName = modele ?? string.Empty;
        // Fills the template for one client. The Nom bookmark produces the "Cher client ..." text
        // that the tests check, and the Ville form field holds the city. Handled is set once both
        // are written.
        DocumentBeginWriteData += (_, e) =>
        {
            e.Document.BookmarkSetTexte("Nom", e.DataEntity.Nom);
            e.Document.FormFieldSetValue("Ville", e.DataEntity.Ville);
            e.Handled = true;
        };
    }
}

public sealed class Groupe : BaseOfficeGroupeDocument<Client>
{
    public Groupe(params BaseDocument<Client>[] documents) : base(SuiviBehaviour.AvecSuivi)
    {
        // Documents are keyed Lettre0, Lettre1 and so on, in argument order. Passing no documents
        // gives the empty group that a publipostage reports as containing no document.
        for (var i = 0; i < documents.Length; i++)
        {
            Documents.Add("Lettre" + i, documents[i]);
        }
    }

    public override bool HasReedition => false;

    /// <summary>
    /// Every historisation event is expected to carry this value.
    /// </summary>
    public override int CodeModele => 12;

    public override bool ShowInList => true;

    /// <summary>
    /// This title appears in the message about a group with no document.
    /// </summary>
    public override string Titre => "Lettre client";
}

public sealed class InteropPublipostage(IServiceProvider services, BaseGroupeDocument<Client> groupe)
    : BaseOfficeInteropMonoGroupPublipostage<Client>(services, groupe)
{
    /// <summary>
    /// The client's Nom becomes the saved file name, so Dupont gives Dupont.doc.
    /// </summary>
    public override string SaveFileName(Client item) => item.Nom;
}

public sealed class OpenXmlPublipostage(IServiceProvider services, BaseGroupeDocument<Client> groupe)
    : BaseOfficeOpenXmlMonoGroupPublipostage<Client>(services, groupe)
{
    public override string SaveFileName(Client item) => item.Nom;
}

public sealed class SimplePublipostage(IServiceProvider services, BaseGroupeDocument<Client> groupe)
    : BaseOfficeMonoGroupPublipostage<Client>(services, groupe)
{
    public override string SaveFileName(Client item) => item.Nom;
}

/// <summary>
/// Service de messages qui garde ce qu'il reçoit ; défini le temps d'un test.
/// </summary>
public sealed class PromptRecorder : IPromptUserService, IDisposable
{
    public PromptRecorder()
    {
        // Installs itself as the process-wide message service. Dispose clears it again, so only
        // messages raised inside the using block are recorded.
        PromptUser.Service = this;
    }

    public List<string> Messages { get; } = [];

    public void MessageException(Exception exception) => Messages.Add(exception.Message);

    /// <summary>
    /// The " | " separator lets a test tell critical messages apart from exception messages.
    /// </summary>
    public void MessageCritical(string titre, string message) => Messages.Add(titre + " | " + message);

    public void Dispose() => PromptUser.Service = null;
}

/// <summary>
/// Fenêtre parente qui note les appels reçus.
/// </summary>
public sealed class ParentRecorder : IParentForm
{
    public List<string> Calls { get; } = [];

    public void StatusSetInfo(FormIcons icon, string texte) => Calls.Add("Status");

    public void CursorSetHourglass() => Calls.Add("Hourglass");

    public void CursorSetDefaut() => Calls.Add("Defaut");

    /// <summary>
    /// The maximum is kept in the entry, for example "Init 2", so tests can check the progress
    /// values.
    /// </summary>
    public void ProgressBarInitialize(int maximum) => Calls.Add("Init " + maximum);

    public void ProgressBarSetValue(int valeur) => Calls.Add("Value " + valeur);

    public void ResetAllStatusInfo() => Calls.Add("Reset");
}

/// <summary>
/// Word démarré le temps d'un test, quitté ensuite.
/// </summary>
public sealed class WordStarted : IDisposable
{
    public WordStarted()
    {
        // App is already set here, because property initializers run before the constructor body.
        App.OpenApplication(false);
    }

    public WordApplication App { get; } = WordApplication.NewInstance();

    public void Dispose() => WordApplication.NewInstance().Quit();
}

public static class TestFiles
{
    /// <summary>
    /// Both flags default to true; the historisation theory turns either one off.
    /// </summary>
    public static IServiceProvider Services(bool printing = true, bool historisation = true) =>
        new ServiceCollection()
            .AddSingleton<IBaseAppSettings>(new BaseAppSettings { PrintingEnabled = printing, HistorisationEnabled = historisation })
            .BuildServiceProvider();

    /// <summary>
    /// Each call creates a new, uniquely named folder under the temp directory, so tests never
    /// share output or template copies.
    /// </summary>
    public static string NewFolder() => Directory.CreateTempSubdirectory("gallator").FullName;

    /// <summary>
    /// Copie du modèle Word de test (document JSON du Word de remplacement) dans un dossier neuf.
    /// </summary>
    public static string Modele()
    {
        var path = Path.Combine(NewFolder(), "Modele.doc");
        // Each caller gets its own copy, so one test's changes to the file cannot reach another
        // test.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "Modele.doc"), path);
        return path;
    }

    /// <summary>
    /// Contenu d'un document Word enregistré.
    /// </summary>
    public static JsonElement Saved(string path) => JsonDocument.Parse(File.ReadAllText(path)).RootElement;

    /// <summary>
    /// Used to read back the jobs that PrintOut sent to a named local printer.
    /// </summary>
    public static PrintQueue Queue(string printer) => new LocalPrintServer().GetPrintQueue(printer);
}
