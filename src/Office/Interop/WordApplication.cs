using System.IO;
using System.Runtime.InteropServices;
using GallaTor.Extensions;
using NetOffice.WordApi;

namespace GallaTor.Office.Interop;

/// <summary>
/// Represents a word application.
/// </summary>
public sealed class WordApplication : IDisposable
{
    /// <summary>
    /// Lock object used to synchronize access to the singleton instance creation.
    /// </summary>
    private static readonly object s_Mylock = new();

    /// <summary>
    /// The singleton instance of WordApplication.
    /// </summary>
    private static WordApplication? s_Instance;

    /// <summary>
    /// Indicates whether the instance has been disposed.
    /// </summary>
    private bool _disposedValue;

    /// <summary>
    /// The initial active printer name before this instance modified it.
    /// </summary>
    private string? _initialPrinter;

    /// <summary>
    /// Dictionary of currently open Word documents, keyed by file name.
    /// </summary>
    private DocumentsDictionary? _openDocuments;

    /// <summary>
    /// The underlying Word COM application instance.
    /// </summary>
    private Application? _wordApp;

    /// <summary>
    /// Private so callers go through NewInstance and share one object.
    /// </summary>
    private WordApplication()
    {
        // Forcer à utiliser l'instance.
    }

    #region Interface publique

    /// <summary>
    /// Gets the count des documents actifs.
    /// </summary>
    public int ActiveDocumentsCount => _openDocuments != null ? _openDocuments.Count : 0;

    /// <summary>
    /// Gets the name de l'imprimante active.
    /// </summary>
    public string ActivePrinter => _wordApp != null ? _wordApp.ActivePrinter : string.Empty;

    /// <summary>
    /// Gets a value indicating whether whether l'application Word est en cours d'exécution.
    /// </summary>
    public bool IsRunning => CheckApplication();

    /// <summary>
    /// Gets an instance de WordApplication en mode singleton.
    /// </summary>
    /// <returns></returns>
    public static WordApplication NewInstance()
    {
        // The lock ensures concurrent callers get the same instance; a disposed instance is
        // replaced by a fresh one.
        lock (s_Mylock)
        {
            if (s_Instance is null || s_Instance._disposedValue)
            {
                s_Instance = new WordApplication();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Méthode pour changer l'imprimante active dans l'application Word.
    /// </summary>
    /// <param name="sPrinterName">Nom de l'imprimante à utiliser</param>
    /// <exception cref="ComInteropException">Levée quand l'application Word n'est pas démarrée ou qu'une erreur COM survient.</exception>
    public void ChangeActivePrinter(string sPrinterName)
    {
        if (CheckApplication() is false)
        {
            throw new ComInteropException(CB_Office_Interop.WordApplication_ChangeActivePrinter_ComInteropException);
        }
        // A null name is treated as empty and compared with the current printer, so no assignment
        // happens when they already match.
        string sLocalPrinterName = sPrinterName ?? string.Empty;
        string sCurActivPrinter = _wordApp!.ActivePrinter ?? string.Empty;
        if (sCurActivPrinter != sLocalPrinterName)
        {
            try
            {
                _wordApp.ActivePrinter = sLocalPrinterName;
            }
            catch
            {
                throw new ComInteropException(
                    CB_Office_Interop.WordApplication_ChangeActivePrinter_ErrorOccured.ToFormatInvariant(sLocalPrinterName));
            }
        }
    }

    /// <summary>
    /// Libère les resources non managées et Microsoft.Office.Word.
    /// </summary>
    public void Dispose()
    {
        // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Cette méthode permet de créer un nouveau document Word.
    /// </summary>
    /// <exception cref="ComInteropException">Lever quand l'application Word n'est pas demarré ou s'il a une erreur COM.</exception>
    public WordDocument? NewDocument()
    {
        if (CheckApplication() is false)
        {
            throw new ComInteropException(CB_Office_Interop.WordApplication_ComInteropException_CheckApplication);
        }
        Document? oDocument;
        try
        {
            // Documents are keyed by Name here but by full path in OpenDocument, so a new document
            // cannot be found later through OpenDocument by path.
            oDocument = _wordApp!.Documents.Add();
            if (oDocument is not null && _openDocuments is not null)
            {
                _openDocuments.Add(oDocument.Name, new WordDocument(oDocument, this));
            }
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.WordApplication_NewDocument_ComInteropException, Err);
        }
        // Returns null when Word returns no document or the application was never opened through
        // OpenApplication.
        return oDocument is not null && _openDocuments is not null ? _openDocuments[oDocument.Name] : null;
    }

    /// <summary>
    /// Cette méthode permet d'activer le lancement de l'application Word.
    /// </summary>
    /// <exception cref="ComInteropException">Lever quand une erreur COM survient durant l'ouverture de l'application</exception>
    public void OpenApplication(bool visibility)
    {
        try
        {
            if (_wordApp is null)
            {
                // Reuses an existing Word instance on a second call, but the document dictionary
                // below is reset, losing track of earlier documents.
                _wordApp = new Application();
            }
            _wordApp.Visible = visibility;
            // Recorded so Quit can restore the printer ChangeActivePrinter may have changed.
            _initialPrinter = _wordApp.ActivePrinter;
            _openDocuments = [];
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.WordApplication_OpenApplication_ComInteropException, Err);
        }
    }

    /// <summary>
    /// Ouvre un fichier Word et stocke les informations nécessaires.
    /// </summary>
    /// <param name="file">Information liés au fichier</param>
    public WordDocument? OpenDocument(FileInfo file)
    {
        ArgumentNullException.ThrowIfNull(file);
        return OpenDocument(file.FullName);
    }

    /// <summary>
    /// Cette méthode permet d'ouvrir un fichier Word ou d'aller chercher l'information d'un fichier Word déjà ouvert.
    /// </summary>
    /// <param name="fileName">Chemin du fichier</param>
    public WordDocument? OpenDocument(string fileName)
    {
        ArgumentException.ThrowIfNullOrEmpty(fileName);
        if (CheckApplication() is false)
        {
            throw new ComInteropException(CB_Office_Interop.WordApplication_ComInteropException_CheckApplication);
        }
        if (_openDocuments is null)
        {
            return null;
        }
        // on cherche le document dans le tableau local (si ouvert avec Microsoft.Office.Interop.Word)
        if (_openDocuments.TryGetValue(fileName, out WordDocument wordDocument))
        {
            return wordDocument;
        }
        try
        {
            Document? oDocument = _wordApp!.Documents.Open(fileName); // on a pas trouvé le document donc on l'ouvre (s'il est déjà ouvert avec un autre Microsoft.Office.Interop.Word on aura pas de problème)
            // When Open returns null, the file is searched among Word's open documents by exact
            // full name.
            if (oDocument is null) // si le retour est null on le cherche dans les Microsoft.Office.Interop.Word ouvert
            {
                foreach (Document oTmpDocument in _wordApp.Documents) // on recherche parmis les fichier Word si le document existe
                {
                    if ((oTmpDocument.FullName ?? string.Empty) == fileName)
                    {
                        oDocument = oTmpDocument;
                        break;
                    }
                }
            }
            if (oDocument is not null)
            {
                // Add throws if the key is already present; the TryGetValue above prevents that
                // for this key.
                _openDocuments.Add(fileName, new WordDocument(oDocument, this)); // on hooke le Microsoft.Office.Interop.Word
                return _openDocuments[fileName];
            }
            else
            {
                throw new ComInteropException(
                    CB_Office_Interop.WordApplication_OpenDocument_Aborted.ToFormatInvariant(fileName));
            }
        }
        catch (COMException Err)
        {
            throw new ComInteropException(
                CB_Office_Interop.WordApplication_OpenDocument_ComExceptionOccured.ToFormatInvariant(fileName), Err);
        }
    }

    /// <summary>
    /// Quitte le mode d'édition actif
    /// </summary>
    /// <exception cref="ComInteropException">Lever quand une erreur COM survient durant la fermeture</exception>
    public void Quit()
    {
        try
        {
            if (_wordApp is not null)
            {
                // The printer is restored before quitting; if OpenApplication was never called,
                // _wordApp is null and this block is skipped.
                _wordApp.ActivePrinter = _initialPrinter;
                if (_openDocuments is not null)
                {
                    // Document wrappers are disposed before Word quits, while their documents can
                    // still be closed.
                    _openDocuments.Dispose();
                    _openDocuments = null;
                }
                // Quits without saving open documents.
                _wordApp.Quit(false);
                _wordApp.Dispose();
                _wordApp = null;
            }
        }
        catch (COMException Err)
        {
            throw new ComInteropException(CB_Office_Interop.WordApplication_Quit_ComInteropException, Err);
        }
    }

    #endregion Interface publique

    #region Code auxiliaire

    private bool CheckApplication()
    {
        return _wordApp is not null;
    }

    #region Dispose pattern

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            // Quit runs only on an explicit Dispose; this type has no finalizer calling with
            // false.
            if (disposing)
            {
                Quit();
            }
        }
        // Once set, NewInstance creates a new instance instead of returning this one.
        _disposedValue = true;
    }

    #endregion Dispose pattern

    #endregion Code auxiliaire

    /// <summary>
    /// Represents a dictionary of open Word documents, keyed by the path or name they were opened under.
    /// </summary>
    /// <remarks>
    /// Initializes a new instance of the <see cref="DocumentsDictionary"/> class.
    /// </remarks>
    private sealed class DocumentsDictionary : Dictionary<string, WordDocument>, IDisposable
    {
        /// <summary>
        /// Indicates whether this instance has been disposed.
        /// </summary>
        private bool _disposedValue;

        /// <summary>
        /// Adds an element with the specified key and value.
        /// </summary>
        /// <remarks>This method subscribes to the DocumentClosed event of the specified WordDocument
        /// before adding it to the collection.</remarks>
        /// <param name="key">The key of the element to add. Cannot be null.</param>
        /// <param name="value">The WordDocument to associate with the specified key. Cannot be null.</param>
        public new void Add(string key, WordDocument value)
        {
            // Subscribing lets a closed document remove itself from this dictionary; the handler
            // is never unsubscribed.
            value.DocumentClosed += HandleDocumentClosed;
            base.Add(key, value);
        }

        /// <summary>
        /// Releases all resources used by the current instance of the class.
        /// </summary>
        /// <remarks>Call this method when you are finished using the instance to free unmanaged resources
        /// and perform other cleanup operations. After calling Dispose, the instance should not be used; any further
        /// method calls may result in exceptions. This method can be called multiple times without side effects. The
        /// object is also suppressed from finalization to improve performance.</remarks>
        public void Dispose()
        {
            // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles the closure of a document by removing it from the current collection.
        /// </summary>
        /// <remarks>If the specified document is present in the collection, it will be removed after
        /// closure events. This method is typically used to ensure that only open documents are tracked by the
        /// application.</remarks>
        /// <param name="sender">The source of the event, typically the document instance that was closed.</param>
        /// <param name="e">An object containing data about the document closure event, including the file name of the document.</param>
        private void HandleDocumentClosed(object? sender, DocumentEventArgs e)
        {
            // Removal looks for the closed wrapper itself, whatever key it was stored under (the
            // path given, a document's name), since Word's full name may differ from it.
            string? key = this.FirstOrDefault(pair => ReferenceEquals(pair.Value, sender)).Key;
            if (key is not null)
            {
                _ = Remove(key);
            }
        }

        /// <summary>
        /// Disposes of unmanaged and, optionally, managed resources used by the current instance.
        /// </summary>
        /// <remarks>This method is typically called by the public Dispose method to release both managed
        /// and unmanaged resources. If called with disposing set to true, all disposable managed objects held by this
        /// instance are also disposed. This method must be called only once to avoid redundant calls during object
        /// finalization or disposal.</remarks>
        /// <param name="disposing">A Boolean value indicating whether to release both managed and unmanaged resources. Set to true when called from
        /// the Dispose method; set to false when called by a finalizer.</param>
        private void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Values are iterated while documents are disposed; if disposing raises
                    // DocumentClosed and removes entries, enumeration fails.
                    foreach (WordDocument? oDocument in Values)
                    {
                        oDocument?.Dispose();
                    }
                }
            }
            // Entries stay in the dictionary after disposal; only the flag prevents a second pass.
            _disposedValue = true;
        }
    }
}
