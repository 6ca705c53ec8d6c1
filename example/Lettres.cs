using GallaTor.Objets.Core;
using GallaTor.Objets.Editions;

namespace GallaTor.Exemple;

/// <summary>
/// Client lu dans la feuille Excel
/// </summary>
public sealed class Client : DataEntity
{
    public required string Nom { get; init; }

    public required string Ville { get; init; }
}

/// <summary>
/// Lettre au client : le modèle Lettre.doc, son signet Nom et son champ Ville remplis
/// </summary>
public sealed class LettreClient : BaseWordInteropDocument<Client>
{
    public LettreClient(IServiceProvider services) : base(services, 1)
    {
        LoadingDocuments += (_, e) => e.ModeleFileName = Path.Combine(AppContext.BaseDirectory, "Lettre.doc");
        DocumentBeginWriteData += (_, e) =>
        {
            e.Document.BookmarkSetTexte("Nom", e.DataEntity.Nom);
            e.Document.FormFieldSetValue("Ville", e.DataEntity.Ville);
            e.Handled = true;
        };
    }
}

/// <summary>
/// Groupe d'une seule lettre
/// </summary>
public sealed class GroupeLettre : BaseOfficeGroupeDocument<Client>
{
    public GroupeLettre(LettreClient lettre) : base(SuiviBehaviour.SansSuivi)
    {
        Documents.Add("Lettre", lettre);
    }

    public override bool HasReedition => false;

    public override int CodeModele => 1;

    public override bool ShowInList => true;

    public override string Titre => "Lettre de confirmation";
}

/// <summary>
/// Publipostage des lettres : un fichier Word par client sélectionné, nommé d'après lui
/// </summary>
public sealed class PublipostageLettres(IServiceProvider services, GroupeLettre groupe)
    : BaseOfficeInteropMonoGroupPublipostage<Client>(services, groupe)
{
    public override string SaveFileName(Client item) => item.Nom;
}
