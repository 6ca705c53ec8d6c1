// Stand-in for the print spooler (System.Printing): no printer can run on this machine.
// One in-memory queue per printer name, shared by the whole process.
namespace System.Printing;

/// <summary>
/// Serveur d'impression local : donne la file de l'imprimante par défaut ou celle d'une imprimante nommée.
/// </summary>
public sealed class LocalPrintServer : IDisposable
{
    /// <summary>
    /// Nom de l'imprimante par défaut de ce poste.
    /// </summary>
    public const string DefaultPrinterName = "Imprimante";

    public PrintQueue DefaultPrintQueue => GetPrintQueue(DefaultPrinterName);

    /// <summary>
    /// File de l'imprimante <paramref name="printerName"/>, créée à la première demande.
    /// </summary>
    public PrintQueue GetPrintQueue(string printerName) => PrintQueue.Get(printerName);

    public void Dispose()
    {
        // Le serveur ne garde rien : les files appartiennent au processus.
    }
}
