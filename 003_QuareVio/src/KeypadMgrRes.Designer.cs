namespace QuareVio {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class KeypadMgrRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal KeypadMgrRes() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuareVio.KeypadMgrRes", typeof(KeypadMgrRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressource à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à Base détectée avec un autre numéro de série.
        ///Veuillez brancher qu&apos;un seul keypad Eldat.
        /// </summary>
        internal static string AutoDetectionProblem {
            get {
                return ResourceManager.GetString("AutoDetectionProblem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;adresse IP existe déjà.
        ///Veuillez changer l&apos;adresse IP..
        /// </summary>
        internal static string IPAlreadyExits {
            get {
                return ResourceManager.GetString("IPAlreadyExits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EPS SRSv2 Base + SRF User.
        /// </summary>
        internal static string KeypadG2 {
            get {
                return ResourceManager.GetString("KeypadG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EPS SRSv3 Base + SRF.
        /// </summary>
        internal static string KeypadG3 {
            get {
                return ResourceManager.GetString("KeypadG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EPS IQ Base + KPG3.
        /// </summary>
        internal static string KeypadIQ {
            get {
                return ResourceManager.GetString("KeypadIQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non defini.
        /// </summary>
        internal static string KeypadNotDefined {
            get {
                return ResourceManager.GetString("KeypadNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EPS SRSv2 Base + SRF MKI.
        /// </summary>
        internal static string KeypadSR {
            get {
                return ResourceManager.GetString("KeypadSR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec sur la modification.
        /// </summary>
        internal static string LeafModifyBaseNotOk {
            get {
                return ResourceManager.GetString("LeafModifyBaseNotOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de changement.
        /// </summary>
        internal static string LeafModifyNotOk {
            get {
                return ResourceManager.GetString("LeafModifyNotOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification réussie.
        /// </summary>
        internal static string LeafModifyOk {
            get {
                return ResourceManager.GetString("LeafModifyOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de numéro de série pour cette feuille.
        /// </summary>
        internal static string LeafNoSerial {
            get {
                return ResourceManager.GetString("LeafNoSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Méthode non implémentée.
        /// </summary>
        internal static string NotImplemented {
            get {
                return ResourceManager.GetString("NotImplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Method Not Possible.
        /// </summary>
        internal static string NotPossible {
            get {
                return ResourceManager.GetString("NotPossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le port n&apos;a pas été testé.
        /// </summary>
        internal static string PortNotChecked {
            get {
                return ResourceManager.GetString("PortNotChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port non fonctionnel.
        /// </summary>
        internal static string PortNotOK {
            get {
                return ResourceManager.GetString("PortNotOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port fonctionnel.
        /// </summary>
        internal static string PortOK {
            get {
                return ResourceManager.GetString("PortOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eldat EPSv3 or SRSv2 in SRSv2 mode.
        /// </summary>
        internal static string ProductG3 {
            get {
                return ResourceManager.GetString("ProductG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Brancher seulement le keypad avec lequel vous voulez pairer..
        /// </summary>
        internal static string SecurityByopad {
            get {
                return ResourceManager.GetString("SecurityByopad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le changement de canal est en cours.
        ///Veuillez patienter..
        /// </summary>
        internal static string SecurityChannel {
            get {
                return ResourceManager.GetString("SecurityChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre base pair en cours.
        ///Veuillez patienter..
        /// </summary>
        internal static string SecurityKeypad {
            get {
                return ResourceManager.GetString("SecurityKeypad", resourceCulture);
            }
        }
    }
}
