using System.IO.Abstractions;
using System.Printing;
using GallaTor.Extensions;
using GallaTor.Hosting;
using GallaTor.Objets.Core;
using GallaTor.Office;
using GallaTor.UI.Core;
using Microsoft.Extensions.DependencyInjection;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Base for editions that fill a Word document with one entity's data; the template is opened
/// elsewhere and set through SetWordDocument or SetInteropWordDocument, and every public operation
/// checks State before touching the document.
/// </summary>
public abstract class BaseWordDocument<TEntity, TDocument>
    : BaseDocument<TEntity>, IWordEditionDocument, IDisposable
    where TEntity : BaseEntity
    where TDocument : IWordDocument
{
    /// <summary>
    /// Set once the first Dispose runs, so a second call does not dispose WordDocument again.
    /// </summary>
    private bool _disposedValue;

    /// <summary>
    /// Template path, empty until a derived class sets it when the document opens.
    /// </summary>
    protected string DocumentFileName { get; set; } = string.Empty;

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="BaseWordDocument{TEntity, TDocument}"/>
    /// </summary>
    /// <param name="services">Fournisseur de service (<see cref="IServiceProvider"/>)</param>
    /// <param name="nombreExemplaires">Nombre d'exemplaires à imprimer</param>
    protected BaseWordDocument(IServiceProvider services, int nombreExemplaires)
        : base(services, nombreExemplaires)
    {
        /* Vide */
    }

    /// <summary>
    /// Se produit lors de la demande d'écriture initiale ou d'une réédition des données de l'entité
    /// </summary>
    /// <remarks> Appelé juste avant <b>ProcessWriteDataEditInitiale</b>,<b>ProcessWriteDataReedition</b> ou<b>ProcessWriteDataRelance</b></remarks>
    public event EventHandler<DocumentWriteDataEventArgs<TEntity, TDocument>>? DocumentBeginWriteData;

    /// <summary>
    /// Se produit après l'impression du document
    /// </summary>
    public event EventHandler<DocumentEventArgs<TDocument>>? DocumentPrint;

    /// <summary>
    /// Se produit lors d'une demande d'effacement des données de l'entité
    /// </summary>
    /// <remarks> Appelé juste avant <b>InternalResetWrittenData</b></remarks>
    public event EventHandler<DocumentWriteDataEventArgs<TEntity, TDocument>>? DocumentResetWrittenData;

    /// <summary>
    /// Obtient une valeur indiquant si l'objet supporte l'enregistrement du document sous Word
    /// </summary>
    public virtual bool SupportsSaveAsWordFile => true;

    /// <summary>
    /// Obtient le type de document
    /// </summary>
    public override DocumentType TypeDocument => DocumentType.TypeEdition;

    /// <summary>
    /// Upper bound in milliseconds on waiting for the print queue to empty after each copy: 10000 *
    /// 2 * 3 = 60000, one minute.
    /// </summary>
    protected virtual int MaxWaitDuration => 10000 * 2 * 3;
    /// <summary>
    /// Polling step in milliseconds while the queue is checked; with the default maximum that is at
    /// most about 120 polls per copy.
    /// </summary>
    protected virtual int WaitDuration => 500; // 1 seconde = 1000;
    /// <summary>
    /// When true, each copy waits on the default print queue; when false, a fixed WaitDuration
    /// pause is used instead.
    /// </summary>
    protected virtual bool WaitOnEmptyPrintPool => true;

    /// <summary>
    /// Null until set, and reset to null when the document is closed; every operation rejects a
    /// null document before using it.
    /// </summary>
    protected TDocument? WordDocument { get; private set; }

    /// <summary>
    /// Libère les ressources non managées et libère éventuellement les ressources managées
    /// </summary>
    public void Dispose()
    {
        // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
        Dispose(disposing: true);
        // The class declares no finalizer, so this keeps a derived finalizer from running after an
        // explicit Dispose.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Imprime le document sur l'imprimante spécifiée
    /// </summary>
    /// <param name="imprimante">Nom de l'imprimante cible</param>
    public override void Print(string imprimante)
    {
        // Resolved before the try block, so a missing IBaseAppSettings registration throws to the
        // caller rather than being reported to the user.
        IBaseAppSettings appSettings = Services.GetRequiredService<IBaseAppSettings>();

        try
        {
            if (WordDocument is null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_Print_InvalidOperationException_DocNull);
            }
            // Non-short-circuit | is harmless here because both sides are plain comparisons on
            // State.
            if (State == DocumentState.Closed | State == DocumentState.None)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_Print_InvalidOperationException_DocClosedError);
            }
            // A document can be output only once; the next data write resets it, but
            // InternalWriteData also rejects these states, so output ends the document's cycle.
            if (State == DocumentState.DocumentPrinted | State == DocumentState.DocumentPrintEnabled)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_Print_InvalidOperationException_DocPrinted);
            }
            if (State == DocumentState.WaitingData)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_Print_InvalidOperationException_DocWaitingData);
            }

            // Préparation des données pour l'événement
            var e = new DocumentEventArgs<TDocument>(WordDocument);
            // Déclenchement de l'événement
            if (State == DocumentState.DataWritten)
            {
                // Copies are numbered from 1 to NombreExemplaires inclusive; zero or a negative
                // count prints nothing yet still raises DocumentPrint and marks the document as
                // output.
                for (int i = 1; i <= NombreExemplaires; i++)
                {
                    // With printing disabled the copy loop still runs but sends nothing, so the
                    // state moves on as if printed.
                    if (appSettings.PrintingEnabled)
                    {
                        WordDocument.PrintOut(imprimante);

                        // Attend que le document soit imprimé
                        if (WaitOnEmptyPrintPool)
                        {
                            // The wait watches the default print queue, not the queue named by
                            // imprimante, so printing to another printer only waits if the default
                            // queue has jobs.
                            using var myLocalPrintServer = new LocalPrintServer();

                            PrintQueue myPrintQueue = myLocalPrintServer.DefaultPrintQueue;

                            if (myPrintQueue is not null)
                            {
                                myPrintQueue.Refresh();
                                int myWaitDuration = 0;

                                // Counts every job in the queue, including jobs from other
                                // applications, so the wait can last the full MaxWaitDuration.
                                while (myPrintQueue.NumberOfJobs > 0)
                                {
                                    // Attend que la file d'impression soit vide
                                    Thread.Sleep(WaitDuration);

                                    // Rechargement des informations sur la file d'impression
                                    myPrintQueue.Refresh();

                                    // Vérification si l'on doit poursuivre l'attente
                                    myWaitDuration += WaitDuration;
                                    // Exceeding the cap stops the wait silently; the next copy is
                                    // sent even if the queue is not empty.
                                    if (myWaitDuration > MaxWaitDuration) { break; }
                                }
                            }
                        }
                        else
                        {
                            // Utilisation de l'ancien système avec l'attente d'un temps déterminé
                            Thread.Sleep(WaitDuration);
                        }
                    }
                }

                // Raised once after all copies, not per copy.
                OnDocumentPrint(e);

                // Définition de l'enregistrement d'impression du document
                SetState(DocumentState.DocumentPrintEnabled);
            }
            else
            {
                // Any state other than DataWritten (for example DocumentReady after a cancelled
                // write) prints nothing and is still marked as printed.
                SetState(DocumentState.DocumentPrinted);
            }
        }
        catch (InvalidOperationException ex)
        {
            // Only InvalidOperationException is reported and turned into the error state; COM or
            // print-server exceptions propagate to the caller.
            if (PromptUser.IsSet)
                PromptUser.MessageException(ex);
            else
                UserMessage.MessageException(ex);

            SetDocumentErrorState();
        }
    }

    /// <summary>
    /// Same state rules as Print; the base implementation runs first, before any state check here.
    /// </summary>
    public override void SaveAsPdfFile(IFileInfo file)
    {
        ArgumentNullException.ThrowIfNull(file, nameof(file));
        IBaseAppSettings appSettings = Services.GetRequiredService<IBaseAppSettings>();
        base.SaveAsPdfFile(file);

        try
        {
            if (WordDocument is null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocNull);
            }
            if (State == DocumentState.Closed | State == DocumentState.None)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocClosedError);
            }
            if (State == DocumentState.DocumentPrinted | State == DocumentState.DocumentPrintEnabled)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocPrinted);
            }
            if (State == DocumentState.WaitingData)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocWaitingData);
            }

            // Préparation des données pour l'événement
            var e = new DocumentEventArgs<TDocument>(WordDocument);

            // Déclenchement de l'événement
            if (State == DocumentState.DataWritten)
            {
                // Lancement de l'enregistrement en PDF
                if (appSettings.PrintingEnabled)
                {
                    // Skipped when printing is disabled, so no PDF file is written while the state
                    // still becomes DocumentPrintEnabled.
                    WordDocument.ExportAsPdf(file.FullName);
                }
                OnDocumentPrint(e);

                // Définition de l'enregistrement d'impression du document
                SetState(DocumentState.DocumentPrintEnabled);
            }
            else
            {
                SetState(DocumentState.DocumentPrinted);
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

    /// <summary>
    /// Same refusals as Print, but a written document ends Saved; when SupportsSaveAsWordFile is false
    /// the call returns without any effect or state change.
    /// </summary>
    public void SaveAsWordFile(IFileInfo file)
    {
        ArgumentNullException.ThrowIfNull(file, nameof(file));
        // Resolved before the support check, so a missing registration throws even for types that
        // do not support saving.
        IBaseAppSettings appSettings = Services.GetRequiredService<IBaseAppSettings>();

        if (!SupportsSaveAsWordFile)
        {
            return;
        }

        try
        {
            if (WordDocument is null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocNull);
            }
            if (State == DocumentState.Closed | State == DocumentState.None)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocClosedError);
            }
            if (State == DocumentState.DocumentPrinted | State == DocumentState.DocumentPrintEnabled)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocPrinted);
            }
            if (State == DocumentState.WaitingData)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocWaitingData);
            }

            // Préparation des données pour l'événement
            var e = new DocumentEventArgs<TDocument>(WordDocument);

            // Déclenchement de l'événement
            if (State == DocumentState.DataWritten)
            {
                // Enregistrement en document Word
                if (appSettings.PrintingEnabled)
                {
                    // Skipped when printing is disabled, so no file is written although
                    // DocumentPrint is raised.
                    WordDocument.SaveAs(file.FullName);
                }
                OnDocumentPrint(e);

                // Le document est enregistré : état attendu par le groupe (BaseOfficeGroupeDocument)
                SetState(DocumentState.Saved);
            }
            else
            {
                SetState(DocumentState.DocumentPrinted);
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

    /// <summary>
    /// Libère les ressources non managées et éventuellement les ressources managées.
    /// </summary>
    /// <param name="disposing">
    /// <see langword="true"/> pour libérer les ressources managées et non managées ;
    /// <see langword="false"/> pour libérer uniquement les ressources non managées.
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                WordDocument?.Dispose();
            }
        }
        // Set outside the check so any later call is a no-op; with disposing false WordDocument is
        // left untouched.
        _disposedValue = true;
    }

    /// <summary>
    /// Déclenche l'événement <see cref="DocumentBeginWriteData"/>
    /// </summary>
    /// <param name="e">Données pour l'événement</param>
    protected virtual void OnDocumentBeginWriteData(DocumentWriteDataEventArgs<TEntity, TDocument> e)
    {
        DocumentBeginWriteData?.Invoke(this, e);
    }

    /// <summary>
    /// Déclenche l'événement <see cref="DocumentPrint"/>
    /// </summary>
    /// <param name="e">Données pour l'événement</param>
    protected virtual void OnDocumentPrint(DocumentEventArgs<TDocument> e)
    {
        DocumentPrint?.Invoke(this, e);
    }

    /// <summary>
    /// Déclenche l'événement <see cref="DocumentResetWrittenData"/>
    /// </summary>
    /// <param name="e">Données pour l'événement</param>
    protected virtual void OnDocumentResetWrittenData(DocumentWriteDataEventArgs<TEntity, TDocument> e)
    {
        DocumentResetWrittenData?.Invoke(this, e);
    }


    #region Events procedures

    /// <inheritdoc/>
    protected override void ProcessResetWrittenData(TEntity dataEntity)
    {
        // Runs both on an explicit reset and from InternalWriteData before a rewrite; errors are
        // reported and leave the document in the error state.
        try
        {
            if (WordDocument is null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_ProcessResetWrittenData_ResetDenied_DocNull);
            }
            if (State == DocumentState.Closed | State == DocumentState.None)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_ProcessResetWrittenData_ResetDenied);
            }

            // Enregistre les informations dans le document.
            // Préparation des données pour l'événement
            var e = new DocumentWriteDataEventArgs<TEntity, TDocument>(dataEntity, WordDocument);

            // Déclenchement de l'événement
            OnDocumentResetWrittenData(e);

            // Only a handler that sets Handled moves the document back to WaitingData; with no
            // handler the state and edit mode stay as they were.
            if (e.Handled)
            {
                SetState(DocumentState.WaitingData);
                SetDocumentEditMode(ModeEditionDocument.Aucun);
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
    protected override void ProcessWriteDataEditInitiale(TEntity dataEntity)
    {
        // The three write paths differ only in the event arguments built, which set ModeEdition;
        // state checks live in InternalWriteData.
        try
        {
            if (WordDocument is null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_DocNull);
            }

            // Préparation des données pour l'événement
            var e = new DocumentWriteDataEventArgs<TEntity, TDocument>(dataEntity, WordDocument);

            // Déclenchement de l'événement
            InternalWriteData(e);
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
    protected override void ProcessWriteDataReedition(TEntity dataEntity, IEditHistoView editHistoView)
    {
        try
        {
            if (WordDocument is null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_DocNull);
            }

            // Préparation des données pour l'événement
            var e = new DocumentWriteDataEventArgs<TEntity, TDocument>(dataEntity, WordDocument, editHistoView);

            // Déclenchement de l'événement
            InternalWriteData(e);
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
    protected override void ProcessWriteDataRelance(TEntity dataEntity, IEditHisto editHisto)
    {
        try
        {
            if (WordDocument is null)
            {
                throw new InvalidOperationException(CB_Objets_Editions.BaseWordDocument_DocNull);
            }

            // Préparation des données pour l'événement
            var e = new DocumentWriteDataEventArgs<TEntity, TDocument>(dataEntity, WordDocument, editHisto);

            // Déclenchement de l'événement
            InternalWriteData(e);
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

    #endregion

    #region Interop Procedures

    [System.CLSCompliant(false)]
    protected void SetInteropWordDocument(NetOffice.WordApi.Document wordDocument, Office.Interop.WordApplication wordApplication)
    {
        // The wrapper is kept open: it is disposed with this document (Dispose).
        var doc = new Office.Interop.WordDocument(wordDocument, wordApplication);
        WordDocument = (TDocument)(IWordDocument)doc;
    }

    #endregion

    #region Open XML Procedures

    /// <summary>
    /// Body is empty: calling it sets no document.
    /// </summary>
    [Obsolete("Ne pas utiliser : développement non terminé")]
    protected void SetOpenXmlWordDocument(FileInfo templateFile, bool useData)
    {
    }

    #endregion

    #region Generic Procedures

    /// <summary>
    /// Replaces the reference without disposing any previous document; the caller owns that
    /// cleanup.
    /// </summary>
    protected void SetWordDocument(TDocument doc)
    {
        WordDocument = doc;
    }

    #endregion

    #region Private Procedures

    /// <summary>
    /// Order matters: existing data is reset first so the new write starts from a clean document,
    /// then handlers write.
    /// </summary>
    private void InternalWriteData(DocumentWriteDataEventArgs<TEntity, TDocument> e)
    {
        if (State == DocumentState.Closed | State == DocumentState.None)
        {
            throw new InvalidOperationException(CB_Objets_Editions.BaseWordInteropDocument_InternalWriteData_InvalidOperationException_DocClosedError);
        }
        if (State == DocumentState.DocumentPrinted | State == DocumentState.DocumentPrintEnabled)
        {
            throw new InvalidOperationException(CB_Objets_Editions.BaseWordInteropDocument_InternalWriteData_InvalidOperationException_DocPrinted);
        }

        if (State == DocumentState.DataWritten | State == DocumentState.DocumentReady)
        {
            // If the reset fails it sets the error state and does not throw, so the write below
            // still runs.
            ProcessResetWrittenData(e.DataEntity);
        }

        OnDocumentBeginWriteData(e);

        // Without a handler setting Handled the state stays unchanged, typically WaitingData, and
        // output stays refused.
        if (e.Handled)
        {
            SetDocumentEditMode(e.ModeEdition);
            // A cancelled write leaves DocumentReady, from which Print and the saves only mark the
            // document as printed without output.
            if (e.Cancel)
            {
                SetState(DocumentState.DocumentReady);
            }
            else
            {
                SetState(DocumentState.DataWritten);
            }
        }
    }

    #endregion

}
