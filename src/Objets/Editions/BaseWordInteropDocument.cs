using System.IO.Abstractions;
using GallaTor.Extensions;
using GallaTor.Objets.Core;
using GallaTor.Office.Interop;
using GallaTor.UI.Core;

namespace GallaTor.Objets.Editions;


/// <summary>
/// Définie la classe de base pour les documents d'éditions <b>Word</b> basés sur la technologie <b>Interop</b>
/// </summary>
/// <typeparam name="TEntity">Type du <b>modèle</b></typeparam>
/// <remarks> Classe pour les documents basés sur des fichiers Word</remarks>
public abstract class BaseWordInteropDocument<TEntity>
    : BaseWordDocument<TEntity, WordDocument>
where TEntity : BaseEntity
{
    /// <summary>
    /// The process-wide Word (WordApplication is a singleton), read at each opening and disposed
    /// only in Dispose; opening again reads the same instance, or a new one once it was disposed.
    /// </summary>
    private WordApplication? _wordApp;

    private readonly FileSystem _fileSystem = new();

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="BaseWordInteropDocument{TEntity}"/>
    /// </summary>
    /// <param name="services">Service fournisseur (<see cref="IServiceProvider"/>)</param>
    /// <param name="nombreExemplaires">Nombre d'exemplaires à imprimer</param>
    protected BaseWordInteropDocument(IServiceProvider services, int nombreExemplaires)
        : base(services, nombreExemplaires)
    {
        /* Vide */
    }

    /// <summary>
    /// Obtient le type de document : un document de l'application Word, que les publipostages démarrent
    /// </summary>
    public override DocumentType TypeDocument => DocumentType.OfficeDocument;

    /// <summary>
    /// Se produit lors du chargement du document 
    /// </summary>
    public event EventHandler<LoadingDocumentsInteropEventArgs>? LoadingDocuments;

    /// <summary>
    /// Déclenche l'événement <see cref="LoadingDocuments"/>
    /// </summary>
    /// <param name="e">Arguments de l'événement</param>
    protected virtual void OnLoadingDocuments(LoadingDocumentsInteropEventArgs e)
    {
        LoadingDocuments?.Invoke(this, e);
    }

    /// <inheritdoc/>
    protected override void OnDocumentOpening(EventArgs e)
    {
        // Préparation des données pour l'événement
        var loadingDocumentEventArgs = new LoadingDocumentsInteropEventArgs();
        // A handler must set ModeleFileName; the two checks below throw outside the try block, so
        // these errors reach the caller unreported.
        OnLoadingDocuments(loadingDocumentEventArgs);

        if (string.IsNullOrEmpty(loadingDocumentEventArgs.ModeleFileName))
        {
            string errorMsg = GallaTor.Extensions.StringExtensions.ToFormatInvariant(CB_Objets_Editions.BaseWordInteropDocument_OnDocumentOpening_NoFileFoundForModel, GetType().ToString());
            throw new InvalidOperationException(errorMsg);
        }
        else
        {
            if (_fileSystem.File.Exists(loadingDocumentEventArgs.ModeleFileName))
            {
                DocumentFileName = loadingDocumentEventArgs.ModeleFileName;
            }
            else
            {
                string errorMsg = GallaTor.Extensions.StringExtensions.ToFormatInvariant(CB_Objets_Editions.BaseWordInteropDocument_OnDocumentOpening_FileNotFound,loadingDocumentEventArgs.ModeleFileName, GetType().ToString());
                throw new InvalidOperationException(errorMsg);
            }
        }

        try
        { 
            // The shared Word instance, which the mailing or the caller has started.
            _wordApp = WordApplication.NewInstance();

            if (_wordApp is null || !_wordApp.IsRunning)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordInteropDocument_OpenDocument_WordAppNotLoaded);
            }

            // Runs only after Word is confirmed running, so a failed start never raises the base
            // opening logic.
            base.OnDocumentOpening(e);
            SetWordDocument(_wordApp.OpenDocument(DocumentFileName));

            if (WordDocument is null)
            {
                SetDocumentErrorState();
            }
            else
            {
                // WaitingData means opened but empty; Print and the saves refuse this state until
                // data is written.
                SetState(DocumentState.WaitingData);
                OnDocumentOpened(EventArgs.Empty);
            }
        }
        catch (InvalidOperationException ex)
        {
            if (PromptUser.IsSet)
                PromptUser.MessageException(ex);
            else
                UserMessage.MessageException(ex);

            SetDocumentErrorState();
        }
    }

    /// <inheritdoc/>
    protected override void OnDocumentClosing(EventArgs e)
    {
        // Définition du chargement
        base.OnDocumentClosing(EventArgs.Empty);

        // Only ComInteropException is caught; the Closed state is not reached if Close or Dispose
        // throws it.
        try
        {
            if (WordDocument is not null)
            {
                WordDocument.Close();
                WordDocument.Dispose();
                // Cleared so Dispose does not dispose the document a second time.
                SetWordDocument(null);
            }
            SetState(DocumentState.Closed);
            OnDocumentClosed(EventArgs.Empty);
        }
        catch (ComInteropException ex)
        {
            if (PromptUser.IsSet)
                PromptUser.MessageException(ex);
            else
                UserMessage.MessageException(ex);
        }
    }

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The Word application is released before the base disposes WordDocument.
            _wordApp?.Dispose();
        }

        base.Dispose(disposing);
    }
}
