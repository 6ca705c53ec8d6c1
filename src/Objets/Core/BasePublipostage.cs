using System.ComponentModel;
using GallaTor.Extensions;
using GallaTor.UI.Core;

namespace GallaTor.Objets.Core;

/// <summary>
/// Classe de base des publipostages : les objets métier, les groupes de documents chargés pour eux,
/// l'ouverture et la fermeture des documents, les compteurs et la fenêtre parente
/// </summary>
/// <typeparam name="TEntity">Type des objets métier</typeparam>
public abstract class BasePublipostage<TEntity>
    where TEntity : DataEntity
{
    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="BasePublipostage{TEntity}"/>
    /// </summary>
    /// <param name="services">Fournisseur de service (<see cref="IServiceProvider"/>)</param>
    protected BasePublipostage(IServiceProvider services)
    {
        Services = services ?? throw new ArgumentNullException(nameof(services));
    }

    /// <summary>
    /// Se produit au chargement des groupes : les gestionnaires ajoutent les groupes à traiter
    /// </summary>
    public event EventHandler<LoadingGroupeDocumentsEventArgs<TEntity>>? LoadingGroupeDocuments;

    /// <summary>
    /// Se produit quand l'utilisateur peut choisir les documents : le gestionnaire retire des groupes ou annule
    /// </summary>
    public event EventHandler<CancelEventArgs>? ChoosingDocuments;

    /// <summary>
    /// Se produit à l'initialisation de l'impression
    /// </summary>
    public event EventHandler? PrintInitializing;

    /// <summary>
    /// Se produit au début de l'impression des éléments
    /// </summary>
    public event EventHandler? PrintStarted;

    /// <summary>
    /// Se produit à la fin de l'impression
    /// </summary>
    public event EventHandler? PrintFinished;

    /// <summary>
    /// Se produit après le traitement de chaque élément
    /// </summary>
    public event EventHandler<EntityEventArgs<TEntity>>? RecordPrinted;

    /// <summary>
    /// Obtient le fournisseur de service
    /// </summary>
    public IServiceProvider Services { get; }

    /// <summary>
    /// Obtient les objets métier du publipostage ; les éléments traités en sont retirés
    /// </summary>
    public DataEntityCollection<TEntity> Items { get; } = [];

    /// <summary>
    /// Obtient les groupes chargés, par ordre de chargement
    /// </summary>
    public Dictionary<int, BaseGroupeDocument<TEntity>> Groups { get; } = [];

    /// <summary>
    /// Obtient le nombre de documents des groupes chargés
    /// </summary>
    public int NombreDocuments => Groups.Values.Sum(groupe => groupe.Documents.Count);

    /// <summary>
    /// Obtient ou définit une valeur indiquant si l'utilisateur peut choisir les documents
    /// </summary>
    public bool AllowChooseDocuments { get; set; } = true;

    /// <summary>
    /// Obtient ou définit une valeur indiquant si le publipostage est archivé (il ne produit plus rien)
    /// </summary>
    public bool EstArchive { get; set; }

    /// <summary>
    /// Obtient ou définit la manière dont les éléments ont été choisis
    /// </summary>
    public ModeEdition ItemSelectionMode { get; set; }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si les réponses sont suivies
    /// </summary>
    public bool AvecSuiviReponse { get; set; }

    /// <summary>
    /// Obtient ou définit l'attente entre deux éléments, en millisecondes
    /// </summary>
    public int DureeAttenteEntreElements { get; set; }

    /// <summary>
    /// Obtient ou définit la fenêtre parente (<see langword="null"/> : aucune)
    /// </summary>
    public IParentForm? Parent { get; set; }

    /// <summary>
    /// Obtient une valeur indiquant si une impression est en cours
    /// </summary>
    public bool IsPrinting { get; private set; }

    /// <summary>
    /// Obtient le nombre d'éléments imprimés
    /// </summary>
    public int NombreElementPrinted { get; private set; }

    /// <summary>
    /// Obtient le nombre d'éléments traités
    /// </summary>
    public int NombreElementProcessed { get; private set; }

    /// <summary>
    /// Obtient une valeur indiquant si le modèle accepte la réédition
    /// </summary>
    public abstract bool HasReedition { get; }

    /// <summary>
    /// Obtient le code du modèle
    /// </summary>
    public abstract int CodeModele { get; }

    /// <summary>
    /// Obtient une valeur indiquant si le modèle est affiché dans les listes
    /// </summary>
    public abstract bool ShowInList { get; }

    /// <summary>
    /// Obtient le titre du modèle
    /// </summary>
    public abstract string Titre { get; }

    /// <summary>
    /// Retourne le nom du fichier de l'élément, sans extension (par exemple "Dupont")
    /// </summary>
    public abstract string SaveFileName(TEntity item);

    /// <summary>
    /// Charge les groupes que les gestionnaires de <see cref="LoadingGroupeDocuments"/> ajoutent
    /// </summary>
    /// <exception cref="ArgumentException">Un groupe ajouté est null</exception>
    /// <exception cref="InvalidOperationException">Un groupe ajouté n'a aucun document</exception>
    public void LoadGroups(ModeEditionDocument modeEdition)
    {
        var e = new LoadingGroupeDocumentsEventArgs<TEntity>(modeEdition);
        OnLoadingGroupeDocuments(e);

        Groups.Clear();
        foreach (var groupe in e.Groupes)
        {
            if (groupe is null)
            {
                throw new ArgumentException(CB_Objets_Core.BasePublipostage_LoadGroups_GroupeNull);
            }
            if (groupe.Documents.Count == 0)
            {
                throw new InvalidOperationException(CB_Objets_Core.BasePublipostage_LoadGroups_GroupeSansDocument.ToFormatInvariant(groupe.Titre));
            }
            Groups.Add(Groups.Count, groupe);
        }
    }

    /// <summary>
    /// Propose le choix des documents
    /// </summary>
    /// <returns><see langword="false"/> quand le choix est annulé</returns>
    public bool ChooseDocuments()
    {
        var e = new CancelEventArgs();
        OnChoosingDocuments(e);
        return !e.Cancel;
    }

    /// <summary>
    /// Démarre l'application externe avant l'impression ; la base n'en a aucune et réussit toujours
    /// </summary>
    protected virtual bool OpenExternalApplicationBeforePrint(ChoosePrinterEventArgs e, bool bWithStatusText) => true;

    /// <summary>
    /// Ferme l'application externe après l'impression ; la base n'a rien à fermer
    /// </summary>
    protected virtual void CloseExternalApplicationAfterPrint()
    {
    }

    /// <summary>
    /// Ouvre tous les documents des groupes
    /// </summary>
    /// <returns><see langword="false"/> quand un document finit en erreur</returns>
    protected bool OpenDocuments(bool bWithStatusText)
    {
        if (bWithStatusText)
        {
            ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Core.BasePublipostage_OpenDocuments_Ouverture);
        }
        var documents = AllDocuments().ToList();
        documents.ForEach(document => document.Open());
        return documents.TrueForAll(document => document.State != DocumentState.Error);
    }

    /// <summary>
    /// Ferme tous les documents des groupes
    /// </summary>
    protected void CloseDocuments(bool bWithStatusText)
    {
        if (bWithStatusText)
        {
            ParentStatusSetInfo(FormIcons.Sablier, CB_Objets_Core.BasePublipostage_CloseDocuments_Fermeture);
        }
        foreach (var document in AllDocuments())
        {
            document.Close();
        }
    }

    /// <summary>
    /// Ferme puis rouvre tous les documents, pour repartir des modèles
    /// </summary>
    protected void ReopenDocuments(ChoosePrinterEventArgs e)
    {
        CloseDocuments(bWithStatusText: false);
        OpenDocuments(bWithStatusText: false);
    }

    protected void SetIsPrinting(bool value) => IsPrinting = value;

    protected void SetNombreElementPrinted(int value) => NombreElementPrinted = value;

    protected void SetNombreElementProcessed(int value) => NombreElementProcessed = value;

    /// <summary>
    /// Déclenche l'événement <see cref="LoadingGroupeDocuments"/>
    /// </summary>
    protected virtual void OnLoadingGroupeDocuments(LoadingGroupeDocumentsEventArgs<TEntity> e) => LoadingGroupeDocuments?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="ChoosingDocuments"/>
    /// </summary>
    protected virtual void OnChoosingDocuments(CancelEventArgs e) => ChoosingDocuments?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="PrintInitializing"/>
    /// </summary>
    protected virtual void OnPrintInitializing(EventArgs e) => PrintInitializing?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="PrintStarted"/>
    /// </summary>
    protected virtual void OnPrintStarted(EventArgs e) => PrintStarted?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="PrintFinished"/>
    /// </summary>
    protected virtual void OnPrintFinished(EventArgs e) => PrintFinished?.Invoke(this, e);

    /// <summary>
    /// Déclenche l'événement <see cref="RecordPrinted"/>
    /// </summary>
    protected virtual void OnRecordPrinted(EntityEventArgs<TEntity> e) => RecordPrinted?.Invoke(this, e);

    protected void ParentStatusSetInfo(FormIcons icon, string texte) => Parent?.StatusSetInfo(icon, texte);

    protected void ParentCursorSetHourglass() => Parent?.CursorSetHourglass();

    protected void ParentCursorSetDefaut() => Parent?.CursorSetDefaut();

    protected void ParentProgressBarInitialize(int maximum) => Parent?.ProgressBarInitialize(maximum);

    protected void ParentProgressBarSetValue(int valeur) => Parent?.ProgressBarSetValue(valeur);

    protected void ParentResetAllStatusInfo() => Parent?.ResetAllStatusInfo();

    private IEnumerable<BaseDocument<TEntity>> AllDocuments() => Groups.Values.SelectMany(groupe => groupe.Documents.Values);
}
