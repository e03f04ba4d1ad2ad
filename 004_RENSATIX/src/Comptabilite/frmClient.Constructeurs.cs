// Constructeurs de Comptabilite.frmClient (manquants), écrits d'après leurs appelants et les branches de frmClient_Shown (constructeurEnCours).
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient
    {
        /// <summary>
        /// Opens the form on an existing client number with no activity attached. The zero tag
        /// tells the Shown handler which path was used.
        /// </summary>
        public frmClient(Module module, string numero, ActionApresEnregistrement action = ActionApresEnregistrement.aucun)
        {
            Initialiser(module, action, Constructeur.zero);
            AfficherClient(numero);
        }

        // Fiche ouverte pour créer le client d'une commande en ligne : les coordonnées de l'acheteur sont préremplies.
        public frmClient(CommandeEnLigne commande, ActionApresEnregistrement action)
        {
            commandeEnLigne = commande;
            Initialiser(Module.client, action, Constructeur.deux);
            // Fields are filled after Initialiser because InitializeComponent inside it creates
            // txtNom and the other boxes. Writing them earlier would hit null controls.
            EnableStateOfFields(true);
            txtNom.Text = commande.Client;
            txtAdresse.Text = commande.Adresse;
            txtCourriel.Text = commande.Courriel;
            // Marks the form as changed and enables Enregistrer, so the prefilled buyer can be
            // saved without further typing.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        public frmClient(Module module, string numero, Client.Activite activite, ActionApresEnregistrement action)
        {
            // The activity fields are set before Initialiser, so they already hold their values
            // while the form loads.
            AssignerActivite(activite);
            Initialiser(module, action, Constructeur.un);
            AfficherClient(numero);
        }

        /// <summary>
        /// A call with exactly four arguments binds to the overload above, because C# prefers the
        /// candidate that needs no default values. This one is reached when action is omitted or
        /// more arguments are passed.
        /// </summary>
        public frmClient(Module module, string numero, Client.Activite activite, ActionApresEnregistrement action = ActionApresEnregistrement.aucun, Client.Note lstNotes = null, int currentRowIndex = -1)
        {
            AssignerActivite(activite);
            Initialiser(module, action, Constructeur.cinq);
            AfficherClient(numero);
        }

        // Activités liées à une transaction (numéro de référence de la transaction).
        public frmClient(Module module, string numero, string reference, Client.Activite.Category categorie, ActionApresEnregistrement action)
        {
            // Convert.ToInt32 throws on non-numeric or out-of-range text before the form is built,
            // and turns a null reference into 0.
            referenceTransaction = System.Convert.ToInt32(reference);
            currentType = (int)Client.Activite.TypeActivite.transaction;
            currentCategory = (int)categorie;
            currentIdType = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction).IdTransaction;
            Initialiser(module, action, Constructeur.trois);
            AfficherClient(numero);
        }

        // Activités générales d'une catégorie donnée.
        public frmClient(Module module, string numero, Client.Activite.Category categorie, ActionApresEnregistrement action)
        {
            currentCategory = (int)categorie;
            currentType = (int)Client.Activite.TypeActivite.activiteGenerales;
            Initialiser(module, action, Constructeur.quatre);
            AfficherClient(numero);
        }

        // Activités liées à un bon de commande (numéro de la commande).
        public frmClient(Module module, string numero, string noCommande, ActionApresEnregistrement action)
        {
            referenceCommande = noCommande;
            currentType = (int)Client.Activite.TypeActivite.boncommande;
            Initialiser(module, action, Constructeur.six);
            AfficherClient(numero);
        }

        private void AssignerActivite(Client.Activite activite)
        {
            ActiviteEnCours = activite;
            currentType = (int)activite.TypeAct;
            currentCategory = (int)activite.Categorie;
            currentIdType = activite.IdTypeActivite;
            currentStatut = -1;
        }

        /// <summary>
        /// Stores module, action and constructor tag before InitializeComponent so later steps can
        /// read them. Any step touching controls must come after InitializeComponent.
        /// </summary>
        private void Initialiser(Module module, ActionApresEnregistrement action, Constructeur constructeur)
        {
            moduleEnCours = module;
            actionApresEnregistrement = action;
            constructeurEnCours = constructeur;
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            BasculerDeModule(module);
        }

        private void AfficherClient(string numero)
        {
            if (string.IsNullOrWhiteSpace(numero)) return;
            txtNumero.Text = numero;
            // Setting Text in code leaves Modified false, so it is forced to true. The Validating
            // handler is then called directly with null sender and arguments, as if the user had
            // typed the number.
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }
    }
}
