/*
 * Writes a three-client sheet with Excel, reads it back through ExcelImport into Client objects,
 * and runs the letter mail merge, which saves Word files into a new temporary folder. It then
 * reopens each saved letter with Word and prints its fields. Excel is closed before the import
 * reads the saved workbook.
 */
using System.Data;
using System.IO.Abstractions;
using GallaTor.Exemple;
using GallaTor.Hosting;
using GallaTor.Office.Interop;
using GallaTor.Process.Import.Interop;
using Microsoft.Extensions.DependencyInjection;

var services = new ServiceCollection()
    .AddSingleton<IBaseAppSettings, BaseAppSettings>()
    .BuildServiceProvider();
var dossier = Directory.CreateTempSubdirectory("gallator-exemple").FullName;

// 1. La feuille des clients, écrite avec Excel
var classeur = Path.Combine(dossier, "Clients.xlsx");
var excel = ExcelApplication.NewInstance();
excel.OpenApplication(false);
var workbook = excel.NewWorkbook()!;
string[][] lignes = [["Nom", "Ville", "Courrier"], ["Dupont", "Nantes", "oui"], ["Martin", "Lyon", "non"], ["Roy", "Brest", "oui"]];
for (var i = 0; i < lignes.Length; i++)
{
    for (var j = 0; j < lignes[i].Length; j++)
    {
        // The +1 shifts the zero-based array indexes to one-based cells, so lignes[1][0],
        // "Dupont", lands in row 2, column 1.
        workbook.Feuilles[0].GetRange(i + 1, j + 1).Value = lignes[i][j];
    }
}
workbook.SaveAsCurrent(classeur);
workbook.Close();
excel.Quit();

// 2. Relue par l'import Excel, en clients
using var import = new ExcelImport();
import.LoadFile(classeur);
Console.WriteLine("Lignes importées :");
var clients = new List<Client>();
foreach (DataRow ligne in import.Data!.Rows)
{
    Console.WriteLine("  " + string.Join(" | ", ligne.ItemArray));
    // The header row supplies the column names used here; only "oui" selects a client, so Dupont
    // and Roy are selected and Martin is not.
    clients.Add(new Client { Nom = (string)ligne["Nom"], Ville = (string)ligne["Ville"], Selected = (string)ligne["Courrier"] == "oui" });
}

// 3. Le publipostage des lettres, historisé
var groupe = new GroupeLettre(new LettreClient(services));
// The handler is attached before the merge runs, so it sees each historized edit.
groupe.Historisation += (_, e) =>
    Console.WriteLine($"Historique : {e.DataEntity.Nom}, modèle {e.CodeModele}, mode {e.ModeEdition}, suivi {e.SuiviReponse}");
using var publipostage = new PublipostageLettres(services, groupe);
clients.ForEach(publipostage.Items.Add);
var sortie = Path.Combine(dossier, "Lettres");
var fileSystem = new FileSystem();
fileSystem.Directory.CreateDirectory(sortie);
publipostage.SaveAsWordFile(fileSystem.DirectoryInfo.New(sortie));
Console.WriteLine($"Lettres enregistrées : {publipostage.NombreElementPrinted}, clients traités : {publipostage.NombreElementProcessed}, restant : {publipostage.Items.Count}");

// 4. Les lettres écrites, relues avec Word
var word = WordApplication.NewInstance();
word.OpenApplication(false);
// Sorting by name keeps the output order stable.
foreach (var fichier in Directory.GetFiles(sortie).Order())
{
    var lettre = word.OpenDocument(fichier)!;
    Console.WriteLine($"{fichier} (agence {lettre.FormFieldGetValue("Ville")}) :");
    // Word ends paragraphs with \r; the last one is trimmed and the others become indented new
    // lines.
    Console.WriteLine("  " + lettre.BookmarkGetTexte("Corps").TrimEnd('\r').Replace("\r", Environment.NewLine + "  "));
}
word.Quit();
