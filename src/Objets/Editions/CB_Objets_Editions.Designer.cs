namespace GallaTor.Objets.Editions {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CB_Objets_Editions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CB_Objets_Editions() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GallaTor.Objets.Editions.CB_Objets_Editions", typeof(CB_Objets_Editions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Look up a localized string similar to Vous utilisez une application basée sur la technologie Interop pour traiter les documents Word. 
        ///Les documents Word sont plus volumineux en taille que les documents basés sur la technologie Open XML (fichiers docx).
        ///Il est possible tout comme cette application que vous accédiez à Microsoft Word pour réaliser d&apos;autres tâches bureautique.
        ///
        ///Veuillez patienter pendant l&apos;opération, Word est en cours de démarrage ...
        /// </summary>
        internal static string BaseOfficeInteropPublipostage_OpenOfficeProgs_StartingApp {
            get {
                return ResourceManager.GetString("BaseOfficeInteropPublipostage_OpenOfficeProgs_StartingApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Vous utiliser une application basée sur la technologie Open XML pour traiter les documents Word. 
        ///Les documents Word sont plus légers en taille que les documents basés sur la technologie Interop (fichiers docm).
        ///Il n&apos;est plus possible comme précédemment  d&apos;accéder à Microsoft Word pour réaliser une autre tâche bureautique.
        ///
        ///Veuillez patienter pendant l&apos;opération, cela peux être long en fonction du nombre d&apos;enregistrements à publipostées...
        /// </summary>
        internal static string BaseOfficeOpenXmlPublipostage_OpenOfficeProgs_StartingApp {
            get {
                return ResourceManager.GetString("BaseOfficeOpenXmlPublipostage_OpenOfficeProgs_StartingApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Clôture du publipostage en cours ... .
        /// </summary>
        internal static string BaseOfficePublipostage_InternalSaveAsWordFile_CloturePublipostage {
            get {
                return ResourceManager.GetString("BaseOfficePublipostage_InternalSaveAsWordFile_CloturePublipostage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Enregistrement en cours ...
        ///
        ///Veuillez patientez quelques instants.
        ///.
        /// </summary>
        internal static string BaseOfficePublipostage_InternalSaveAsWordFile_EnregistrementEnCours {
            get {
                return ResourceManager.GetString("BaseOfficePublipostage_InternalSaveAsWordFile_EnregistrementEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Initialisation du publipostage de publication en cours ... .
        /// </summary>
        internal static string BaseOfficePublipostage_InternalSaveAsWordFile_InitialisationPublipostage {
            get {
                return ResourceManager.GetString("BaseOfficePublipostage_InternalSaveAsWordFile_InitialisationPublipostage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible de publier l&apos;impression demandée.
        ///Motif : L&apos;opération d&apos;enregistrement a échoué pendant l&apos;opération.
        ///Veuillez consulter le cas échéant vos journaux d&apos;erreurs.
        /// </summary>
        internal static string BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Message {
            get {
                return ResourceManager.GetString("BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible de publier l&apos;impression demandée.
        /// </summary>
        internal static string BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Titel {
            get {
                return ResourceManager.GetString("BaseOfficePublipostage_InternalSaveAsWordFile_PrintError_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Sauvegarde des données en cours ...
        ///
        ///Veuillez patientez quelques instants.
        ///.
        /// </summary>
        internal static string BaseOfficePublipostage_InternalSaveAsWordFile_SauvegardeEnCours {
            get {
                return ResourceManager.GetString("BaseOfficePublipostage_InternalSaveAsWordFile_SauvegardeEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Le document sélectionné est null (Use SetWordDocument).
        /// </summary>
        internal static string BaseWordDocument_DocNull {
            get {
                return ResourceManager.GetString("BaseWordDocument_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word n&apos;existe plus. État du document erreur.
        /// </summary>
        internal static string BaseWordDocument_Print_InvalidOperationException_DocClosedError {
            get {
                return ResourceManager.GetString("BaseWordDocument_Print_InvalidOperationException_DocClosedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est null.
        /// </summary>
        internal static string BaseWordDocument_Print_InvalidOperationException_DocNull {
            get {
                return ResourceManager.GetString("BaseWordDocument_Print_InvalidOperationException_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est déjà imprimé.
        /// </summary>
        internal static string BaseWordDocument_Print_InvalidOperationException_DocPrinted {
            get {
                return ResourceManager.GetString("BaseWordDocument_Print_InvalidOperationException_DocPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est en attente d&apos;écriture.
        /// </summary>
        internal static string BaseWordDocument_Print_InvalidOperationException_DocWaitingData {
            get {
                return ResourceManager.GetString("BaseWordDocument_Print_InvalidOperationException_DocWaitingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, la création du document a été interrompue. État du document erreur.
        /// </summary>
        internal static string BaseWordDocument_ProcessResetWrittenData_ResetDenied {
            get {
                return ResourceManager.GetString("BaseWordDocument_ProcessResetWrittenData_ResetDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est null. État du document erreur.
        /// </summary>
        internal static string BaseWordDocument_ProcessResetWrittenData_ResetDenied_DocNull {
            get {
                return ResourceManager.GetString("BaseWordDocument_ProcessResetWrittenData_ResetDenied_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word n&apos;existe plus. État du document erreur.
        /// </summary>
        internal static string BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocClosedError {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocClosedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est null.
        /// </summary>
        internal static string BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocNull {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est déjà imprimé.
        /// </summary>
        internal static string BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocPrinted {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est en attente d&apos;écriture.
        /// </summary>
        internal static string BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocWaitingData {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsPdfFile_InvalidOperationException_DocWaitingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word n&apos;existe plus. État du document erreur.
        /// </summary>
        internal static string BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocClosedError {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocClosedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est null.
        /// </summary>
        internal static string BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocNull {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est déjà imprimé.
        /// </summary>
        internal static string BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocPrinted {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est en attente d&apos;écriture.
        /// </summary>
        internal static string BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocWaitingData {
            get {
                return ResourceManager.GetString("BaseWordDocument_SaveAsWordFile_InvalidOperationException_DocWaitingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word n&apos;existe plus. État du document erreur.
        /// </summary>
        internal static string BaseWordInteropDocument_InternalWriteData_InvalidOperationException_DocClosedError {
            get {
                return ResourceManager.GetString("BaseWordInteropDocument_InternalWriteData_InvalidOperationException_DocClosedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;exécuter l&apos;opération, le document Word est déjà imprimé.
        /// </summary>
        internal static string BaseWordInteropDocument_InternalWriteData_InvalidOperationException_DocPrinted {
            get {
                return ResourceManager.GetString("BaseWordInteropDocument_InternalWriteData_InvalidOperationException_DocPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Le modèle de document {0} ({1}) n&apos;a pas été trouvé.
        /// </summary>
        internal static string BaseWordInteropDocument_OnDocumentOpening_FileNotFound {
            get {
                return ResourceManager.GetString("BaseWordInteropDocument_OnDocumentOpening_FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;ouvrir le modèle de document ({0}). Vous devez définir le nom du fichier modèle de document via l&apos;événement (LoadingDocuments).
        /// </summary>
        internal static string BaseWordInteropDocument_OnDocumentOpening_NoFileFoundForModel {
            get {
                return ResourceManager.GetString("BaseWordInteropDocument_OnDocumentOpening_NoFileFoundForModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;ouvrir l&apos;application Word (État déclaré : &quot;Non initialisé&quot;).
        /// </summary>
        internal static string BaseWordInteropDocument_OpenDocument_WordAppNotLoaded {
            get {
                return ResourceManager.GetString("BaseWordInteropDocument_OpenDocument_WordAppNotLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Le modèle de document {0} ({1}) n&apos;a pas été trouvé.
        /// </summary>
        internal static string BaseWordOpenXmlDocument_OnDocumentOpening_FileNotFound {
            get {
                return ResourceManager.GetString("BaseWordOpenXmlDocument_OnDocumentOpening_FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Look up a localized string similar to Impossible d&apos;ouvrir le modèle de document ({0}). Vous devez définir le nom du fichier modèle de document via l&apos;événement (LoadingDocuments).
        /// </summary>
        internal static string BaseWordOpenXmlDocument_OnDocumentOpening_NoFileFoundForModel {
            get {
                return ResourceManager.GetString("BaseWordOpenXmlDocument_OnDocumentOpening_NoFileFoundForModel", resourceCulture);
            }
        }
    }
}
