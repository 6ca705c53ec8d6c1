using System.IO.Abstractions;

namespace GallaTor.Objets.Core;

/// <summary>
/// Classe de base des documents d'édition : état, mode d'édition, et points d'entrée qui lancent les
/// étapes (ouverture, écriture, effacement, fermeture) que les classes dérivées réalisent
/// </summary>
/// <typeparam name="TEntity">Type de l'objet métier écrit dans le document</typeparam>
public abstract class BaseDocument<TEntity>
    where TEntity : BaseEntity
{
    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="BaseDocument{TEntity}"/>
    /// </summary>
    /// <param name="services">Fournisseur de service (<see cref="IServiceProvider"/>)</param>
    /// <param name="nombreExemplaires">Nombre d'exemplaires à imprimer</param>
    protected BaseDocument(IServiceProvider services, int nombreExemplaires)
    {
        Services = services ?? throw new ArgumentNullException(nameof(services));
        NombreExemplaires = nombreExemplaires;
    }

    /// <summary>
    /// Se produit à l'ouverture du document
    /// </summary>
    public event EventHandler? DocumentOpening;

    /// <summary>
    /// Se produit une fois le document ouvert
    /// </summary>
    public event EventHandler? DocumentOpened;

    /// <summary>
    /// Se produit à la fermeture du document
    /// </summary>
    public event EventHandler? DocumentClosing;

    /// <summary>
    /// Se produit une fois le document fermé
    /// </summary>
    public event EventHandler? DocumentClosed;

    /// <summary>
    /// Obtient le fournisseur de service
    /// </summary>
    public IServiceProvider Services { get; }

    /// <summary>
    /// Obtient le nombre d'exemplaires à imprimer
    /// </summary>
    public int NombreExemplaires { get; }

    /// <summary>
    /// Obtient l'état du document
    /// </summary>
    public DocumentState State { get; private set; } = DocumentState.None;

    /// <summary>
    /// Obtient le mode d'édition des données écrites
    /// </summary>
    public ModeEditionDocument DocumentEditMode { get; private set; } = ModeEditionDocument.Aucun;

    /// <summary>
    /// Obtient le type de document
    /// </summary>
    public abstract DocumentType TypeDocument { get; }

    /// <summary>
    /// Ouvre le document
    /// </summary>
    public void Open() => OnDocumentOpening(EventArgs.Empty);

    /// <summary>
    /// Ferme le document
    /// </summary>
    public void Close() => OnDocumentClosing(EventArgs.Empty);

    /// <summary>
    /// Écrit les données de l'édition initiale de <paramref name="dataEntity"/>
    /// </summary>
    public void WriteDataEditInitiale(TEntity dataEntity) => ProcessWriteDataEditInitiale(dataEntity);

    /// <summary>
    /// Écrit les données d'une réédition de <paramref name="dataEntity"/>
    /// </summary>
    public void WriteDataReedition(TEntity dataEntity, IEditHistoView editHistoView) => ProcessWriteDataReedition(dataEntity, editHistoView);

    /// <summary>
    /// Écrit les données d'une relance de <paramref name="dataEntity"/>
    /// </summary>
    public void WriteDataRelance(TEntity dataEntity, IEditHisto editHisto) => ProcessWriteDataRelance(dataEntity, editHisto);

    /// <summary>
    /// Efface les données écrites de <paramref name="dataEntity"/>
    /// </summary>
    public void ResetWrittenData(TEntity dataEntity) => ProcessResetWrittenData(dataEntity);

    /// <summary>
    /// Imprime le document sur l'imprimante spécifiée
    /// </summary>
    /// <param name="imprimante">Nom de l'imprimante cible</param>
    public abstract void Print(string imprimante);

    /// <summary>
    /// Enregistre le document en PDF ; la base ne fait que refuser un fichier null
    /// </summary>
    /// <param name="file">Fichier de destination</param>
    public virtual void SaveAsPdfFile(IFileInfo file)
    {
        ArgumentNullException.ThrowIfNull(file);
    }

    /// <summary>
    /// Efface les données écrites
    /// </summary>
    protected abstract void ProcessResetWrittenData(TEntity dataEntity);

    /// <summary>
    /// Écrit les données de l'édition initiale
    /// </summary>
    protected abstract void ProcessWriteDataEditInitiale(TEntity dataEntity);

    /// <summary>
    /// Écrit les données d'une réédition
    /// </summary>
    protected abstract void ProcessWriteDataReedition(TEntity dataEntity, IEditHistoView editHistoView);

    /// <summary>
    /// Écrit les données d'une relance
    /// </summary>
    protected abstract void ProcessWriteDataRelance(TEntity dataEntity, IEditHisto editHisto);

    /// <summary>
    /// Déclenche l'événement <see cref="DocumentOpening"/>
    /// </summary>
    protected virtual void OnDocumentOpening(EventArgs e) => DocumentOpening?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="DocumentOpened"/>
    /// </summary>
    protected virtual void OnDocumentOpened(EventArgs e) => DocumentOpened?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="DocumentClosing"/>
    /// </summary>
    protected virtual void OnDocumentClosing(EventArgs e) => DocumentClosing?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="DocumentClosed"/>
    /// </summary>
    protected virtual void OnDocumentClosed(EventArgs e) => DocumentClosed?.Invoke(this, e);

    /// <summary>
    /// Définit l'état du document
    /// </summary>
    protected void SetState(DocumentState state) => State = state;

    /// <summary>
    /// Place le document en état d'erreur
    /// </summary>
    protected void SetDocumentErrorState() => State = DocumentState.Error;

    /// <summary>
    /// Définit le mode d'édition des données écrites
    /// </summary>
    protected void SetDocumentEditMode(ModeEditionDocument modeEdition) => DocumentEditMode = modeEdition;
}
