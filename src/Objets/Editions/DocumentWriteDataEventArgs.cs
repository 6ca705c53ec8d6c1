using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions;

/// <summary>
/// Arguments des événements <b>DocumentBeginWriteData</b> et <b>DocumentResetWrittenData</b>
/// </summary>
/// <typeparam name="TEntity">Type de l'entité encapsulée dans le document d'édition</typeparam>
/// <typeparam name="TDocument">Type du document</typeparam>
public sealed class DocumentWriteDataEventArgs<TEntity, TDocument> : EventArgs
    where TEntity : BaseEntity
{

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="DocumentWriteDataEventArgs{TEntity, TDocument}"/>
    /// </summary>
    /// <param name="dataEntity">Objet métier</param>
    /// <param name="document">Document impliqué dans l'événement</param>
    /// <exception cref="ArgumentNullException"><paramref name="dataEntity"/> est null</exception>
    /// <exception cref="ArgumentNullException"><paramref name="document"/> est null</exception>
    public DocumentWriteDataEventArgs(TEntity dataEntity, TDocument document)
    {
        // dataEntity is checked after document, so when both are null the document error is the
        // one raised.
        ArgumentNullException.ThrowIfNull(document, nameof(document));

        ModeEdition = ModeEditionDocument.EditionInitiale;
        DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
        Document = document;
        EditHistoView = null;
        EditHisto = null;
        Handled = false;
        // Cancel is only read after Handled is true; it turns the write into DocumentReady instead
        // of DataWritten.
        Cancel = false;
    }

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="DocumentWriteDataEventArgs{TEntity, TDocument}"/>
    /// </summary>
    /// <param name="dataEntity">Objet métier</param>
    /// <param name="document">Document impliqué dans l'événement</param>
    /// <param name="histoView">Détails de l'édition <see cref="IEditHistoView"/></param>
    /// <exception cref="ArgumentNullException"><paramref name="dataEntity"/> est null</exception>
    /// <exception cref="ArgumentNullException"><paramref name="document"/> est null</exception>
    /// <exception cref="ArgumentNullException"><paramref name="histoView"/> est null</exception>
    public DocumentWriteDataEventArgs(TEntity dataEntity, TDocument document, IEditHistoView histoView)
    {
        ArgumentNullException.ThrowIfNull(document, nameof(document));
        ArgumentNullException.ThrowIfNull(histoView, nameof(histoView));

        // Rang 0 marks a reissue of the initial edition; any other rank is a reissue of a
        // reminder.
        ModeEdition = histoView.Rang == 0 ? ModeEditionDocument.ReeditionInitiale : ModeEditionDocument.ReeditionRelance;
        DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
        Document = document;
        EditHistoView = histoView;
        EditHisto = null;
        Handled = false;
        Cancel = false;
    }

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="DocumentWriteDataEventArgs{TEntity, TDocument}"/>
    /// </summary>
    /// <param name="dataEntity">Objet métier</param>
    /// <param name="document">Document impliqué dans l'événement</param>
    /// <param name="editHisto">Détails de l'édition <see cref="IEditHisto"/></param>
    /// <exception cref="ArgumentNullException"><paramref name="dataEntity"/> est null</exception>
    /// <exception cref="ArgumentNullException"><paramref name="document"/> est null</exception>
    /// <exception cref="ArgumentNullException"><paramref name="editHisto"/> est null</exception>
    public DocumentWriteDataEventArgs(TEntity dataEntity, TDocument document, IEditHisto editHisto)
    {
        ArgumentNullException.ThrowIfNull(document, nameof(document));

        ModeEdition = ModeEditionDocument.RelanceEdition;
        DataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
        Document = document;
        EditHistoView = null;
        // Unlike the other constructors, editHisto is checked last, after the mode is set.
        EditHisto = editHisto ?? throw new ArgumentNullException(nameof(editHisto));
        Handled = false;
        Cancel = false;
    }

    /// <summary>
    /// Obtient le mode d'édition du document
    /// </summary>
    public ModeEditionDocument ModeEdition { get; private set; }

    /// <summary>
    /// Obtient l'entité encapsulée dans le document d'édition
    /// </summary>
    public TEntity DataEntity { get; private set; }

    /// <summary>
    /// Obtient le document impliqué dans l'édition
    /// </summary>
    public TDocument Document { get; private set; }

    /// <summary>
    /// Obtient les informations <see cref="IEditHistoView"/> complètes en mode réedition sinon vaut <c>null</c>
    /// </summary>
    public IEditHistoView? EditHistoView { get; private set; }

    /// <summary>
    /// Obtient les informations <see cref="IEditHisto"/> concernant une relance en édition sinon vaut <c>null</c>
    /// </summary>
    public IEditHisto? EditHisto { get; private set; }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si l'événement a été géré
    /// </summary>
    public bool Handled { get; set; }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si l'édition du document est annulée (ne peut être utilisée qu'en édition initiale) 
    /// </summary>
    public bool Cancel { get; set; }

    /// <summary>
    /// Obtient une valeur indiquant si l'édition est une réedition du document
    /// </summary>
    public bool IsReedition => ModeEdition == ModeEditionDocument.ReeditionInitiale | ModeEdition == ModeEditionDocument.ReeditionRelance;

    /// <summary>
    /// Obtient une valeur indiquant si l'édition est une édition initiale
    /// </summary>
    public bool IsEditionInitiale => ModeEdition == ModeEditionDocument.EditionInitiale | ModeEdition == ModeEditionDocument.ReeditionInitiale;

    /// <summary>
    /// Obtient une valeur indiquant si l'édition est une réédition avec relance
    /// </summary>
    public bool IsRelance => ModeEdition == ModeEditionDocument.RelanceEdition | ModeEdition == ModeEditionDocument.ReeditionRelance;
}
