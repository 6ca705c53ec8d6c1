namespace GallaTor.Office.Interop {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CB_Office_Interop {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CB_Office_Interop() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GallaTor.Office.Interop.CB_Office_Interop", typeof(CB_Office_Interop).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour
        ///   toutes les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors du changement d&apos;imprimente par défaut d&apos;Excel..
        /// </summary>
        internal static string ExcelApplication_ActivePrinter_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelApplication_ActivePrinter_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la validation de l&apos;application Excel..
        /// </summary>
        internal static string ExcelApplication_NewWorkbook_ComInteropException_CheckDocument {
            get {
                return ResourceManager.GetString("ExcelApplication_NewWorkbook_ComInteropException_CheckDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la création d&apos;un nouveau document Excel..
        /// </summary>
        internal static string ExcelApplication_NewWorkbook_ComInteropException_New {
            get {
                return ResourceManager.GetString("ExcelApplication_NewWorkbook_ComInteropException_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;ouverture d&apos;Excel..
        /// </summary>
        internal static string ExcelApplication_OpenApplication_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelApplication_OpenApplication_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la validation de l&apos;application Excel..
        /// </summary>
        internal static string ExcelApplication_OpenWorkbook_ComInteropException_CheckDocument {
            get {
                return ResourceManager.GetString("ExcelApplication_OpenWorkbook_ComInteropException_CheckDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;ouverture du document {0}..
        /// </summary>
        internal static string ExcelApplication_OpenWorkbook_ComInteropException_Open {
            get {
                return ResourceManager.GetString("ExcelApplication_OpenWorkbook_ComInteropException_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la fermeture d&apos;Excel..
        /// </summary>
        internal static string ExcelApplication_Quit_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelApplication_Quit_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la modification de l&apos;alignement horizontal de la cellule..
        /// </summary>
        internal static string ExcelRange_HorizontalAlignment_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelRange_HorizontalAlignment_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors du formatage de la cellule..
        /// </summary>
        internal static string ExcelRange_NumberFormat_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelRange_NumberFormat_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec d&apos;accès au range..
        /// </summary>
        internal static string ExcelRange_RangeAccessFailed {
            get {
                return ResourceManager.GetString("ExcelRange_RangeAccessFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de lecture de la valeur de la cellule..
        /// </summary>
        internal static string ExcelRange_Value_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelRange_Value_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la modification de l&apos;alignement vertical de la cellule..
        /// </summary>
        internal static string ExcelRange_VerticalAlignment_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelRange_VerticalAlignment_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec d&apos;accès au classeur..
        /// </summary>
        internal static string ExcelWorkbook_AccessFailed {
            get {
                return ResourceManager.GetString("ExcelWorkbook_AccessFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la fermeture du classeur..
        /// </summary>
        internal static string ExcelWorkbook_Close_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelWorkbook_Close_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors du dénombrement des feuilles du document Excel..
        /// </summary>
        internal static string ExcelWorkbook_DonneNombreFeuilles_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelWorkbook_DonneNombreFeuilles_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la récupération des feuilles..
        /// </summary>
        internal static string ExcelWorkbook_GetFeuilles_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelWorkbook_GetFeuilles_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;enregistrement du document Excel..
        /// </summary>
        internal static string ExcelWorkbook_SaveAs_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelWorkbook_SaveAs_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec d&apos;accès à la feuille..
        /// </summary>
        internal static string ExcelWorksheet_ExcelSheetAccessFailed {
            get {
                return ResourceManager.GetString("ExcelWorksheet_ExcelSheetAccessFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la modification du nom de la feuille Excel..
        /// </summary>
        internal static string ExcelWorksheet_Name_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelWorksheet_Name_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la création du range dans la feuille Excel..
        /// </summary>
        internal static string ExcelWorksheet_Range_ComInteropException {
            get {
                return ResourceManager.GetString("ExcelWorksheet_Range_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors du changement d&apos;imprimente par défaut de Word..
        /// </summary>
        internal static string WordApplication_ChangeActivePrinter_ComInteropException {
            get {
                return ResourceManager.GetString("WordApplication_ChangeActivePrinter_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue lors du changement d&apos;imprimante par défaut..
        /// </summary>
        internal static string WordApplication_ChangeActivePrinter_ErrorOccured {
            get {
                return ResourceManager.GetString("WordApplication_ChangeActivePrinter_ErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la validation de l&apos;application Word..
        /// </summary>
        internal static string WordApplication_ComInteropException_CheckApplication {
            get {
                return ResourceManager.GetString("WordApplication_ComInteropException_CheckApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la création d&apos;un nouveau document Word..
        /// </summary>
        internal static string WordApplication_NewDocument_ComInteropException {
            get {
                return ResourceManager.GetString("WordApplication_NewDocument_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;ouverture de Word..
        /// </summary>
        internal static string WordApplication_OpenApplication_ComInteropException {
            get {
                return ResourceManager.GetString("WordApplication_OpenApplication_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le document est introuvable..
        /// </summary>
        internal static string WordApplication_OpenDocument_Aborted {
            get {
                return ResourceManager.GetString("WordApplication_OpenDocument_Aborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de l&apos;interop COM lors de l&apos;ouverture du document Word..
        /// </summary>
        internal static string WordApplication_OpenDocument_ComExceptionOccured {
            get {
                return ResourceManager.GetString("WordApplication_OpenDocument_ComExceptionOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la fermeture de Word..
        /// </summary>
        internal static string WordApplication_Quit_ComInteropException {
            get {
                return ResourceManager.GetString("WordApplication_Quit_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la récupération du texte associé au signet..
        /// </summary>
        internal static string WordDocument_BookmarkGetTexte_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_BookmarkGetTexte_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la modification du texte associé au signet..
        /// </summary>
        internal static string WordDocument_BookmarkSetTexte_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_BookmarkSetTexte_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la fermeture du document Word..
        /// </summary>
        internal static string WordDocument_Close_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_Close_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;exportation du document en PDF..
        /// </summary>
        internal static string WordDocument_ExportAsPdf_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_ExportAsPdf_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la récupération de la valeur du formulaire..
        /// </summary>
        internal static string WordDocument_FormFieldGetValue_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_FormFieldGetValue_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la modification de la valeur du formulaire..
        /// </summary>
        internal static string WordDocument_FormFieldSetValue_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_FormFieldSetValue_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;impression du document Word..
        /// </summary>
        internal static string WordDocument_PrintOut_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_PrintOut_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;enregistrement du document Word..
        /// </summary>
        internal static string WordDocument_SaveAs_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_SaveAs_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la sélection du document Word..
        /// </summary>
        internal static string WordDocument_Select_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_Select_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la sélection du tableau..
        /// </summary>
        internal static string WordDocument_SelectTableau_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_SelectTableau_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la modification de la dimension de la forme..
        /// </summary>
        internal static string WordDocument_ShapeScaleHeight_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_ShapeScaleHeight_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la manipulation d&apos;une forme contenue dans le document Word..
        /// </summary>
        internal static string WordDocument_ShapeSetVisible_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_ShapeSetVisible_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la récupération du nom de l&apos;image : Culture invalide..
        /// </summary>
        internal static string WordDocument_ShapeSetVisible_ComInteropException_Localization {
            get {
                return ResourceManager.GetString("WordDocument_ShapeSetVisible_ComInteropException_Localization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la récupération du nom de l&apos;image..
        /// </summary>
        internal static string WordDocument_ShapeSetVisible_ComInteropException_Shape {
            get {
                return ResourceManager.GetString("WordDocument_ShapeSetVisible_ComInteropException_Shape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;ajout des lignes sous la couleur..
        /// </summary>
        internal static string WordDocument_TableauAjouterLignesDessous_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_TableauAjouterLignesDessous_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la copie d&apos;une cellule du tableau..
        /// </summary>
        internal static string WordDocument_TableauCopieCellule_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_TableauCopieCellule_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la suppression du contenu de la colonne..
        /// </summary>
        internal static string WordDocument_TableauEffaceContenuColonne_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_TableauEffaceContenuColonne_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la suppression du contenu de la ligne..
        /// </summary>
        internal static string WordDocument_TableauEffaceContenuLigne_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_TableauEffaceContenuLigne_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors du dénombrement des lignes du tableau..
        /// </summary>
        internal static string WordDocument_TableauNombreLignes_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_TableauNombreLignes_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la modification de la valeur d&apos;une cellule du tableau..
        /// </summary>
        internal static string WordDocument_TableauSetValeurCellule_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_TableauSetValeurCellule_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de la suppression de la ligne du tableau..
        /// </summary>
        internal static string WordDocument_TableauSupprimeLigne_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_TableauSupprimeLigne_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec d&apos;accès à l&apos;application Word..
        /// </summary>
        internal static string WordDocument_WordAppAccessFailed {
            get {
                return ResourceManager.GetString("WordDocument_WordAppAccessFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec d&apos;accès au document..
        /// </summary>
        internal static string WordDocument_WordDocAccessFailed {
            get {
                return ResourceManager.GetString("WordDocument_WordDocAccessFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur COM lors de l&apos;écriture d&apos;un paragraphe dans le document Word..
        /// </summary>
        internal static string WordDocument_WriteParagraph_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_WriteParagraph_ComInteropException", resourceCulture);
            }
        }
    }
}
