namespace GallaTor.Office.OpenXml {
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
    internal class CB_Office_OpenXml {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CB_Office_OpenXml() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GallaTor.Office.OpenXml.CB_Office_OpenXml", typeof(CB_Office_OpenXml).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Le fichier de données n&apos;est pas valide..
        /// </summary>
        internal static string WordDocument_AsssembleDocument_DataFileNotValid {
            get {
                return ResourceManager.GetString("WordDocument_AsssembleDocument_DataFileNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Microsoft Word n&apos;est pas installé..
        /// </summary>
        internal static string WordDocument_PrintOut_CannotOpenWord {
            get {
                return ResourceManager.GetString("WordDocument_PrintOut_CannotOpenWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;accès à Microsoft Word..
        /// </summary>
        internal static string WordDocument_PrintOut_ComInteropException {
            get {
                return ResourceManager.GetString("WordDocument_PrintOut_ComInteropException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;écriture du fichier sur le disque : {0}.
        /// </summary>
        internal static string WordDocument_PrintOut_ErrorAssemblingDocument {
            get {
                return ResourceManager.GetString("WordDocument_PrintOut_ErrorAssemblingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le modèle n&apos;est pas valide..
        /// </summary>
        internal static string WordDocument_PrintOut_TemplateNotValid {
            get {
                return ResourceManager.GetString("WordDocument_PrintOut_TemplateNotValid", resourceCulture);
            }
        }
    }
}
