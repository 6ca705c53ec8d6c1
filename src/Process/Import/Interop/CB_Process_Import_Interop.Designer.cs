namespace GallaTor.Process.Import.Interop {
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
    internal class CB_Process_Import_Interop {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CB_Process_Import_Interop() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GallaTor.Process.Import.Interop.CB_Process_Import_Interop", typeof(CB_Process_Import_Interop).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Le fichier est introuvable : {0}.
        /// </summary>
        internal static string ExcelImport_LoadFile_FileNotFound_Message {
            get {
                return ResourceManager.GetString("ExcelImport_LoadFile_FileNotFound_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier introuvable.
        /// </summary>
        internal static string ExcelImport_LoadFile_FileNotFound_Titel {
            get {
                return ResourceManager.GetString("ExcelImport_LoadFile_FileNotFound_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de chargement.
        /// </summary>
        internal static string ExcelImport_LoadFile_LoadingError_Titel {
            get {
                return ResourceManager.GetString("ExcelImport_LoadFile_LoadingError_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du chargement du classeur xlsx : {0}.
        /// </summary>
        internal static string ExcelImport_LoadFile_WorkbookLoadingError_Message {
            get {
                return ResourceManager.GetString("ExcelImport_LoadFile_WorkbookLoadingError_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du chargement de la feuille de calcul xlsx : {0}.
        /// </summary>
        internal static string ExcelImport_LoadFile_WorksheetLoadingError_Message {
            get {
                return ResourceManager.GetString("ExcelImport_LoadFile_WorksheetLoadingError_Message", resourceCulture);
            }
        }
    }
}
