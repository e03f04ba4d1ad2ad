/*
 * Models one inventory movement: the product, stock, branch, location, user and transaction it
 * concerns, the quantity change it records, its origin (Provenance) and the action taken
 * (ActionPosee). Some constructors write the row at once, either on a connection they open
 * themselves (Insert) or on a command the caller supplies (Insert2, InsertDuMobile2); one only
 * fills fields and leaves writing to a later call. Every insert first reads the current in-hand,
 * reserved and on-order quantities and the unit cost for the stock through the same command, then
 * stores them beside the movement. The other members turn the two enums into letters or
 * French/English labels, chosen by Langue.IsAnglais, and parse those labels back into enum values.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Représente les actions étant posés sur l'inventaire.
    /// </summary>
    public class MouvementInv
    {
        /// <summary>
        /// Backing fields for the wrapper properties below; constructors fill the identifiers,
        /// transaction, comment, change, branch and location directly here, and the insert methods
        /// read them back when binding parameters.
        /// </summary>
        private int idMouvement;
        private int idProduit;
        private int idStock;
        private int idUsager;
        private int numSuccursale;
        private int idLocalisation;
        private DateTime dateMouvement;
        private string noTransaction;
        private string commentaire;
        private string nomUsager;
        private string prenomUsager;
        private string usernameUsager;
        private string nomSuccursale;
        /// <summary>
        /// Plain text labels set by callers; nothing in this class derives them from, or keeps them
        /// in step with, the provenance and actionPosee enums.
        /// </summary>
        private string provenanceString;
        private string actionPoseeString;
        private double valeurModifie;
        /// <summary>
        /// Quantity and cost snapshots reachable only through their setters. The insert methods
        /// never read these fields: they bind values fetched from the database at insert time
        /// instead, so setting them before an insert has no effect on the stored row.
        /// </summary>
        private double qteEnMain;
        private double qteRes;
        private double qteComm;
        private double cout;

        /// <summary>
        /// Members carry implicit values in declaration order, creationCode = 0 through refacturer
        /// = 19, and the inserts store that number in an Int16 column. Reordering or inserting
        /// members in the middle changes the meaning of every stored row; new origins only keep old
        /// rows readable if appended at the end.
        /// </summary>
        public enum Provenance { creationCode, entreeDonnees, ajustement, facture, commande, reception, livraison, requisition, reparation, annuel, bv, transfert, gestionLocalisations, importationProduit, synchroRegroupement, tableauBordExpedition, retourMarchandiseEntrepot, payable, fabrication, refacturer }
        /// <summary>
        /// Implicit values creer = 0, modifier = 1, detruire = 2; LstActionToString and
        /// LstShortActionToString list their labels in this same order, so a list index equals the
        /// enum value.
        /// </summary>
        public enum ActionPosee { creer, modifier, detruire }

        /// <summary>
        /// Auto-properties holding the two enum values. ProvientDe and Changement further down read
        /// and write these same properties, so each pair of names always yields the same value, and
        /// the constructors set them through these properties too.
        /// </summary>
        public Provenance provenance { get; set; }
        public ActionPosee actionPosee { get; set; }
        /// <summary>
        /// True only when the origin is one of the listed kinds and the recorded change is nonzero;
        /// the origin alone decides whether the change counts at all.
        /// </summary>
        public bool IncidenceSurLaQteEnMain
        {
            get
            {
                switch (provenance)
                {
                    case Provenance.entreeDonnees:
                    case Provenance.ajustement:
                    case Provenance.facture:
                    case Provenance.reception:
                    case Provenance.livraison:
                    case Provenance.requisition:
                    case Provenance.reparation:
					case Provenance.annuel:
					case Provenance.transfert:
					case Provenance.retourMarchandiseEntrepot:
					case Provenance.fabrication:
						// Example: provenance facture with valeurModifie -3 gives true; facture
						// with 0 gives false; transfert with 2.5 gives true.
						return valeurModifie != 0;

                    // creationCode, commande, bv, gestionLocalisations, importationProduit,
                    // synchroRegroupement, tableauBordExpedition, payable and refacturer land here
                    // and give false whatever valeurModifie holds.
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// Display values filled by callers; no constructor or insert in this class sets them.
        /// Within this class Description is read only by GetDescriptionPourImp and NumStck only by
        /// GetStockPourImp.
        /// </summary>
        public string Produit { get; set; }
        public int NumStck { get; set; }
        public string Description { get; set; }
        public string Usager { get; set; }
        public string Localisation { get; set; }

        public int IdMouvement
        {
            get
            {
                return this.idMouvement;
            }

            set
            {
                this.idMouvement = value;
            }
        }

        public int Idproduit
        {
            get
            {
                return this.idProduit;
            }

            set
            {
                this.idProduit = value;
            }
        }

        public int IdStock
        {
            get
            {
                return this.idStock;
            }

            set
            {
                this.idStock = value;
            }
        }

        public int IdUsager
        {
            get
            {
                return this.idUsager;
            }

            set
            {
                this.idUsager = value;
            }
        }

        public int NumSuccursale
        {
            get
            {
                return this.numSuccursale;
            }

            set
            {
                this.numSuccursale = value;
            }
        }

        public DateTime DateMouvement
        {
            get
            {
                return this.dateMouvement;
            }

            set
            {
                this.dateMouvement = value;
            }
        }

        public string NoTransaction
        {
            get
            {
                return this.noTransaction;
            }

            set
            {
                this.noTransaction = value;
            }
        }

        public string Commentaire
        {
            get
            {
                return this.commentaire;
            }

            set
            {
                this.commentaire = value;
            }
        }

        public double ValeurModifie
        {
            get
            {
                return this.valeurModifie;
            }

            set
            {
                this.valeurModifie = value;
            }
        }

        public double QteEnMain
        {
            get
            {
                return this.qteEnMain;
            }

            set
            {
                this.qteEnMain = value;
            }
        }

        public double QteRes
        {
            get
            {
                return this.qteRes;
            }

            set
            {
                this.qteRes = value;
            }
        }

        public double QteComm
        {
            get
            {
                return this.qteComm;
            }

            set
            {
                this.qteComm = value;
            }
        }

        public double Cout
        {
            get
            {
                return this.cout;
            }

            set
            {
                this.cout = value;
            }
        }

        /// <summary>
        /// Second name for the provenance auto-property: the getter and setter go straight through
        /// to it, so assigning either name changes both.
        /// </summary>
        public Provenance ProvientDe
        {
            get
            {
                return this.provenance;
            }

            set
            {
                this.provenance = value;
            }
        }

        /// <summary>
        /// Second name for the actionPosee auto-property, working the same way as ProvientDe.
        /// </summary>
        public ActionPosee Changement
        {
            get
            {
                return this.actionPosee;
            }

            set
            {
                this.actionPosee = value;
            }
        }

        public string NomUsager
        {
            get
            {
                return this.nomUsager;
            }

            set
            {
                this.nomUsager = value;
            }
        }

        public string PrenomUsager
        {
            get
            {
                return this.prenomUsager;
            }

            set
            {
                this.prenomUsager = value;
            }
        }

        public string UsernameUsager
        {
            get
            {
                return this.usernameUsager;
            }

            set
            {
                this.usernameUsager = value;
            }
        }

        public string NomSuccursale
        {
            get
            {
                return this.nomSuccursale;
            }

            set
            {
                this.nomSuccursale = value;
            }
        }

        public string ProvenanceString
        {
            get
            {
                return this.provenanceString;
            }

            set
            {
                this.provenanceString = value;
            }
        }

        public string ActionPoseeString
        {
            get
            {
                return this.actionPoseeString;
            }

            set
            {
                this.actionPoseeString = value;
            }
        }

        public int IdLocalisation
        {
            get
            {
                return this.idLocalisation;
            }

            set
            {
                this.idLocalisation = value;
            }
        }

		/// <summary>
		/// Méthode transformant les codes en caractères pour Actions posées.
		/// </summary>
		public string GetActionPoseToString
		{
			get
			{
				// Same letters as ActionPoseToString and as LstShortActionToString. The default
				// branch is reached only by a value outside the three declared members, for
				// example an integer cast to ActionPosee.
				switch (actionPosee)
				{
					case ActionPosee.creer:
						return "C";
					case ActionPosee.detruire:
						return "D";
					case ActionPosee.modifier:
						return "M";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Méthode transformant les codes en caractères pour Provenances.
		/// </summary>
		public string GetProvenanceToString
		{
			get
			{
				// The language is read on every access, so the label follows the current language
				// setting rather than the one in effect when the object was built.
				var isEnglish = Langue.IsAnglais();
				// Covers fewer origins than ProvenanceToString: importationProduit,
				// synchroRegroupement, tableauBordExpedition, retourMarchandiseEntrepot,
				// fabrication and refacturer fall to the default and give an empty string here.
				switch (provenance)
				{
					case Provenance.ajustement:
						return isEnglish ? "adjustment" : "Ajustement";
					case Provenance.annuel:
						return isEnglish ? "annual" : "Annuel";
					case Provenance.bv:
						return isEnglish ? "Purchase agreement" : "Bon de vente";
					case Provenance.commande:
						return isEnglish ? "Purchase order" : "Bon de commande";
					case Provenance.creationCode:
						return isEnglish ? "Code creation" : "Création des codes";
					case Provenance.entreeDonnees:
						return isEnglish ? "Data entry" : "Entrée des données";
					case Provenance.facture:
						return isEnglish ? "Invoice" : "Facture";
					case Provenance.livraison:
						return isEnglish ? "Delivery order" : "Bon de livraison";
					case Provenance.reception:
						return isEnglish ? "Reception order" : "Bon de réception";
					case Provenance.reparation:
						return isEnglish ? "Repair order" : "Bon de réparation";
					case Provenance.requisition:
						return isEnglish ? "Requisition order" : "Bon de réquisition";
					case Provenance.transfert:
						return isEnglish ? "Transfer" : "Transfert";
					case Provenance.gestionLocalisations:
						return isEnglish ? "Location management" : "Gestion des localisations";
					case Provenance.payable:
						return isEnglish ? "Supplier invoice" : "Facture fournisseur";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Méthode transformant les édiphiques en caractères pour le type de transaction lors de l'impression
		/// </summary>
		public string GetTypeTransactionToString
		{
			get
			{
				// Only bv and facture movements carry a printable transaction type; every other
				// origin prints an empty string even when TypeTransaction holds a value.
				if (provenance != Provenance.bv && provenance != Provenance.facture)
					return string.Empty;
				return Transaction.TypeTransactionToString(TypeTransaction);
			}
		}

		/// <summary>
		/// Set by callers; this class reads it only inside GetTypeTransactionToString, and no
		/// constructor or insert assigns or stores it.
		/// </summary>
		public Transaction.TypeDeTransaction TypeTransaction { get; set; }
	
		/// <summary>
		/// Méthode permettant d'enlever la première majuscule de la description pour impression
		/// </summary>
		public string GetDescriptionPourImp
		{
			get
			{
				// Reads the Description auto-property, which no constructor here fills, so the
				// result depends entirely on what the caller assigned beforehand.
				return Methodes.ToLowerFirstLetterCapitalize(Description);
			}
		}

		/// <summary>
		/// Méthode permettant d'enlever la première majuscule des commentaires pour impression
		/// </summary>
		public string GetCommentairePourImp
		{
			get
			{
				// Reads the commentaire field, the same value bound as @comment on insert and
				// exposed by Commentaire.
				return Methodes.ToLowerFirstLetterCapitalize(this.commentaire);
			}
		}

		/// <summary>
		/// Méthode permettant d'avoir sous forme de char le numéro de stock
		/// </summary>
		public string GetStockPourImp
		{
			get
			{
				// Stock numbers of 1 or less print as an empty string: NumStck 1 gives "", 0 gives
				// "", 3 gives "3".
				return (NumStck > 1) ? NumStck.ToString() : "";
			}
		}

		/// <summary>
		/// Constructeur par paramètres de la classe MouvementInv.
		/// </summary>
		/// <param name="idProduit">Numéro d'identification du produit.</param>
		/// <param name="idStock">Numéro d'identification du stock.</param>
		/// <param name="noTransac">Numéro de la transaction.</param>
		/// <param name="commentaire">Commentaire lié au mouvement.</param>
		/// <param name="valeurMod">Valeur la variation sur la quantité en main.</param>
		/// <param name="provient">Pages où le mouvement a été posé.</param>
		/// <param name="action">Action effectuée pour générer le mouvement.</param>
		/// <param name="succursale">Numéro de la succursale.</param>
		/// <param name="idLoc">Numéro d'identification de la localisation.</param>
		public MouvementInv(int idProduit, int idStock, string noTransac, string commentaire, double valeurMod, Provenance provient, ActionPosee action, int succursale, int idLoc)
        {
            this.idProduit = idProduit;
            this.idStock = idStock;
            this.noTransaction = noTransac;
            this.commentaire = commentaire;
            this.valeurModifie = valeurMod;
            this.provenance = provient;
            this.actionPosee = action;
            this.numSuccursale = succursale;
			this.idLocalisation = idLoc;
			// Writes the row before the constructor returns, on a connection Insert opens itself,
			// so building the object and persisting it are one step; a database error raised
			// during the insert propagates out of the constructor call.
			Insert();
		}


        public MouvementInv(MySqlConnector.MySqlCommand commande, int idProduit, int idStock, string noTransac, string commentaire, double valeurMod, Provenance provient, ActionPosee action, int succursale, int idLoc, CommandeContext ctx=null)
        {
            // When no context is passed, the shared context from the singleton supplies the user
            // id written with the row.
            ctx = ctx ?? CommandeContext.FromSingleton();
            this.idProduit = idProduit;
            this.idStock = idStock;
            this.noTransaction = noTransac;
            this.commentaire = commentaire;
            this.valeurModifie = valeurMod;
            this.provenance = provient;
            this.actionPosee = action;
            this.numSuccursale = succursale;
            this.idLocalisation = idLoc;

            // The user id comes from the context rather than Auth.Usager. The caller's command
            // must already have an open connection, since this path neither opens nor closes it.
            InsertDuMobile2(commande, ctx.IdUsager);
        }


        public MouvementInv(int idProduit, int idStock, string noTransac, string commentaire, double valeurMod, Provenance provient, ActionPosee action, int succursale, int idLoc, bool mobile)
        {
            // Only fills fields; nothing is written to the database and the mobile flag is not
            // read. A row exists only after a later call to InsertDuMobile or InsertDuMobile2.
            this.idProduit = idProduit;
            this.idStock = idStock;
            this.noTransaction = noTransac;
            this.commentaire = commentaire;
            this.valeurModifie = valeurMod;
            this.provenance = provient;
            this.actionPosee = action;
            this.numSuccursale = succursale;
            this.idLocalisation = idLoc;
        }

        // Sans localisation : la première insère par sa propre connexion, la seconde sur la commande de l'appelant (Insert2).
        public MouvementInv(int idProduit, int idStock, string noTransac, string commentaire, double valeurMod, Provenance provient, ActionPosee action, int succursale)
            : this(idProduit, idStock, noTransac, commentaire, valeurMod, provient, action, succursale, 0) { }
        /// <summary>
        /// Chains to the non-writing constructor so that Insert2 is the only insert; chaining to
        /// the nine-argument form without the flag would also run Insert and store the movement
        /// twice.
        /// </summary>
        public MouvementInv(MySqlConnector.MySqlCommand commande, int idProduit, int idStock, string noTransac, string commentaire, double valeurMod, Provenance provient, ActionPosee action, int succursale)
            : this(idProduit, idStock, noTransac, commentaire, valeurMod, provient, action, succursale, 0, true) { Insert2(commande); }

        /// <summary>
        /// Constructeur par défaut de la classe MouvementInv.
        /// </summary>
        public MouvementInv()
        {
        }

        public MouvementInv(int idMouv)
        {
            // Only the identifier is set; every other field keeps its default value (zero, null or
            // the first enum member).
            this.idMouvement = idMouv;
        }

        /// <summary>
        /// Méthode insérant dans la base de doonées un Mouvementinv.
        /// </summary>
        private void Insert()
        {
            // Opens its own connection for this single insert, so the row is not part of any
            // transaction the caller may hold on another connection.
            using (var con = new Connexion(true))
            {
                MySqlConnector.MySqlCommand commande = con.MySqlCommande;
                commande.Connection.Open();

                // Reads inventory and unit cost through the same command before any parameter is
                // added, so the stored quantities are the values found at insert time for this
                // stock and branch.
                GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, this.idStock, this.numSuccursale, false);

                double pcu = Singleton.GetInstance.GetDatabase2.GetStock.GetCoutParIdStock(commande, this.idStock);

                // Parameters are matched by name, so the order of these Add calls does not matter;
                // only the order of the VALUES list does.
                commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Double).Value = pcu;
                commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = this.idProduit;
                commande.Parameters.Add("@idStock", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                // The user is taken from the signed-in session (Auth.Usager), unlike the mobile
                // inserts, which receive it as an argument.
                commande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = Auth.Usager.Id;
                commande.Parameters.Add("@numSucc", MySqlConnector.MySqlDbType.Int32).Value = this.numSuccursale;
                // Timestamp is the local clock at the moment of insert, not a date supplied by the
                // caller.
                commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                commande.Parameters.Add("@noTransac", MySqlConnector.MySqlDbType.String).Value = this.noTransaction;
                commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
                commande.Parameters.Add("@qteModif", MySqlConnector.MySqlDbType.Double).Value = this.valeurModifie;
                // The enum is bound as its numeric value (see the Provenance enum), and the action
                // is bound the same way on the next line.
                commande.Parameters.Add("@prov", MySqlConnector.MySqlDbType.Int16).Value = this.provenance;
                commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = this.actionPosee;
                commande.Parameters.Add("@idLoc", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisation;
                commande.Parameters.Add("@enMain", MySqlConnector.MySqlDbType.Double).Value = inv.enmain;
                commande.Parameters.Add("@res", MySqlConnector.MySqlDbType.Double).Value = inv.reserve;
                commande.Parameters.Add("@comm", MySqlConnector.MySqlDbType.Double).Value = inv.encommande;
                // Positional insert: the values must follow the column order of the mouvementinv
                // table, so a new column or parameter has to be placed at its matching position,
                // and the first value is passed as null rather than the idMouvement field.
                commande.CommandText = "insert into mouvementinv values(null, @idProd, @idStock, @idUsager, @numSucc, @date, @noTransac, @comment, @qteModif, @prov, @action, @enMain, @res, @comm, @cout, @idLoc);";

                commande.ExecuteNonQuery();
                // Clearing afterwards leaves the command reusable without duplicate parameter
                // names. If ExecuteNonQuery throws, Close and Clear are skipped and only the using
                // block's disposal of the connection object runs.
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same insert as Insert, but on the caller's command and connection, which must already be
        /// open; it therefore takes part in any transaction the caller attached to that command.
        /// </summary>
        private void Insert2(MySqlConnector.MySqlCommand commande)
        {
            // Inventory and cost are looked up through the caller's command before this method
            // adds its own parameters.
            GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, this.idStock, this.numSuccursale, false);
            double pcu = Singleton.GetInstance.GetDatabase2.GetStock.GetCoutParIdStock(commande, this.idStock);
            commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = this.idProduit;
            commande.Parameters.Add("@idStock", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
            commande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = Auth.Usager.Id;
            commande.Parameters.Add("@numSucc", MySqlConnector.MySqlDbType.Int32).Value = this.numSuccursale;
            commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
            commande.Parameters.Add("@noTransac", MySqlConnector.MySqlDbType.String).Value = this.noTransaction;
            commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
            commande.Parameters.Add("@qteModif", MySqlConnector.MySqlDbType.Double).Value = this.valeurModifie;
            commande.Parameters.Add("@prov", MySqlConnector.MySqlDbType.Int16).Value = this.provenance;
            commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = this.actionPosee;
            commande.Parameters.Add("@idLoc", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisation;
            commande.Parameters.Add("@enMain", MySqlConnector.MySqlDbType.Double).Value = inv.enmain;
            commande.Parameters.Add("@res", MySqlConnector.MySqlDbType.Double).Value = inv.reserve;
            commande.Parameters.Add("@comm", MySqlConnector.MySqlDbType.Double).Value = inv.encommande;
            commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Double).Value = pcu;
            commande.CommandText = "insert into mouvementinv values(null, @idProd, @idStock, @idUsager, @numSucc, @date, @noTransac, @comment, @qteModif, @prov, @action, @enMain, @res, @comm, @cout, @idLoc);";

            commande.ExecuteNonQuery();
            // Clears the parameters from the caller's command so the caller can reuse it; if the
            // insert throws, this line is skipped and the parameters stay on that command.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Insert that opens its own connection built from the optional database, address and
        /// pooling arguments, and records the given user id instead of Auth.Usager.
        /// </summary>
        public void InsertDuMobile(int idusager, string database = null, string address = null, bool pooling = true)
        {
            using (var con = new Connexion(database, address, pooling))
            {
                MySqlConnector.MySqlCommand commande = con.MySqlCommande;
                commande.Connection.Open();
                // Builds a new GetDatabase2 rather than going through the singleton, and uses the
                // Mobile variant of the inventory lookup.
                GetDatabase2 db = new GetDatabase2();
                GetDatabase.StructInventaire inv = db.GetInventaire.GetInventaireParStckEtSuccMobile(commande, this.idStock, this.numSuccursale, false);
                double pcu = db.GetStock.GetCoutParIdStock(commande, this.idStock);
                commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = this.idProduit;
                commande.Parameters.Add("@idStock", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                commande.Parameters.Add("@numSucc", MySqlConnector.MySqlDbType.Int32).Value = this.numSuccursale;
                commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                commande.Parameters.Add("@noTransac", MySqlConnector.MySqlDbType.String).Value = this.noTransaction;
                commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
                commande.Parameters.Add("@qteModif", MySqlConnector.MySqlDbType.Double).Value = this.valeurModifie;
                commande.Parameters.Add("@prov", MySqlConnector.MySqlDbType.Int16).Value = this.provenance;
                commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = this.actionPosee;
                commande.Parameters.Add("@idLoc", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisation;
                commande.Parameters.Add("@enMain", MySqlConnector.MySqlDbType.Double).Value = inv.enmain;
                commande.Parameters.Add("@res", MySqlConnector.MySqlDbType.Double).Value = inv.reserve;
                commande.Parameters.Add("@comm", MySqlConnector.MySqlDbType.Double).Value = inv.encommande;
                commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Double).Value = pcu;
                commande.CommandText = "insert into mouvementinv values(null, @idProd, @idStock, @idUsager, @numSucc, @date, @noTransac, @comment, @qteModif, @prov, @action, @enMain, @res, @comm, @cout, @idLoc);";

                // Same positional statement as Insert, so any column change must be made
                // identically in all four insert methods.
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Combines the two earlier variants: it runs on the caller's already open command like
        /// Insert2, with the explicit user id and the Mobile lookup of InsertDuMobile.
        /// </summary>
        public void InsertDuMobile2(MySqlConnector.MySqlCommand commande, int idusager)
        {
            GetDatabase2 db = new GetDatabase2();
            GetDatabase.StructInventaire inv = db.GetInventaire.GetInventaireParStckEtSuccMobile(commande, this.idStock, this.numSuccursale, false);
            double pcu = db.GetStock.GetCoutParIdStock(commande, this.idStock);
            commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = this.idProduit;
            commande.Parameters.Add("@idStock", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
            commande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = idusager;
            commande.Parameters.Add("@numSucc", MySqlConnector.MySqlDbType.Int32).Value = this.numSuccursale;
            commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
            commande.Parameters.Add("@noTransac", MySqlConnector.MySqlDbType.String).Value = this.noTransaction;
            commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
            commande.Parameters.Add("@qteModif", MySqlConnector.MySqlDbType.Double).Value = this.valeurModifie;
            commande.Parameters.Add("@prov", MySqlConnector.MySqlDbType.Int16).Value = this.provenance;
            commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = this.actionPosee;
            commande.Parameters.Add("@idLoc", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisation;
            commande.Parameters.Add("@enMain", MySqlConnector.MySqlDbType.Double).Value = inv.enmain;
            commande.Parameters.Add("@res", MySqlConnector.MySqlDbType.Double).Value = inv.reserve;
            commande.Parameters.Add("@comm", MySqlConnector.MySqlDbType.Double).Value = inv.encommande;
            commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Double).Value = pcu;
            commande.CommandText = "insert into mouvementinv values(null, @idProd, @idStock, @idUsager, @numSucc, @date, @noTransac, @comment, @qteModif, @prov, @action, @enMain, @res, @comm, @cout, @idLoc);";

            commande.ExecuteNonQuery();
            // As in Insert2, parameters are removed so the caller's command can run its next
            // statement; an exception from the insert skips this.
            commande.Parameters.Clear();
        }


		/// <summary>
		/// Méthode transformant les codes en caractères pour Actions posées.
		/// </summary>
		public string ActionPoseToString()
        {
            // Method form of GetActionPoseToString, giving the same letters for the same value.
            switch (actionPosee)
            {
                case ActionPosee.creer:
                    return "C";
                case ActionPosee.detruire:
                    return "D";
                case ActionPosee.modifier:
                    return "M";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Méthode transformant les codes en caractères pour Provenances.
        /// </summary>
        public string ProvenanceToString()
        {
            // Unlike GetProvenanceToString, this covers every origin except refacturer, which is
            // the only member left to the default and yields an empty string.
            bool isEnglish = Langue.IsAnglais();
            switch (provenance)
            {
                case Provenance.ajustement:
                    return isEnglish ? "adjustment" : "Ajustement";
                case Provenance.annuel:
                    return isEnglish ? "annual" : "Annuel";
                case Provenance.bv:
                    return isEnglish ? "Purchase agreement" : "Bon de vente";
                case Provenance.commande:
                    return isEnglish ? "Purchase order" : "Bon de commande";
                case Provenance.creationCode:
                    return isEnglish ? "Code creation" : "Création des codes";
                case Provenance.entreeDonnees:
                    return isEnglish ? "Data entry" : "Entrée des données";
                case Provenance.facture:
                    return isEnglish ? "Invoice" : "Facture";
                case Provenance.livraison:
                    return isEnglish ? "Delivery order" : "Bon de livraison";
                case Provenance.reception:
                    return isEnglish ? "Reception order" : "Bon de réception";
                case Provenance.reparation:
                    return isEnglish ? "Repair order" : "Bon de réparation";
                case Provenance.requisition:
                    return isEnglish ? "Requisition order" : "Bon de réquisition";
                case Provenance.transfert:
                    return isEnglish ? "Transfer" : "Transfert";
                case Provenance.gestionLocalisations:
                    return isEnglish ? "Location management" : "Gestion des localisations";
                case Provenance.importationProduit:
                    // These later branches query Langue.IsAnglais again instead of using
                    // isEnglish; both read the same setting in the same call.
                    return Langue.IsAnglais() ? "Product Import" : "Importation produit";
				case Provenance.synchroRegroupement:
					return Langue.IsAnglais() ? "Banner synchronization" : "Synchronisation de la bannière";
				case Provenance.tableauBordExpedition:
					return Langue.IsAnglais() ? "Shipping dashboard" : "Tableau de bord des expéditions";
				case Provenance.retourMarchandiseEntrepot:
					return Langue.IsAnglais() ? "Warehouse merchandise return" : "Retour de marchandise entrepôt";
				case Provenance.payable:
					return Langue.IsAnglais() ? "Supplier invoice" : "Facture fournisseur";
				case Provenance.fabrication:
					return Langue.IsAnglais() ? "Production" : "Fabrication";
				default:
                    return string.Empty;
            }
        }

		/// <summary>
		/// Méthode statique retournant les provenance String dans une liste
		/// </summary>
		/// <returns></returns>
		public static List<string> LstProvenanceToString()
        {
            // Returns a new list on every call, so callers may modify it freely.
            List<string> provenances;
            bool isEnglish = Langue.IsAnglais();
            if (!isEnglish)
            {
                // Eighteen labels in a fixed display order that does not follow the enum: index 0
                // is Ajustement, whose enum value is 2. Convert a chosen label with
                // ReturnProvParString rather than casting its index. Fabrication and refacturer
                // have no entry.
                provenances = new List<string>() {"Ajustement", "Annuel", "Bon de vente", "Bon de commande", "Création des codes",
                    "Entrée des données", "Facture", "Bon de livraison", "Bon de réception", "Bon de réparation", "Bon de réquisition", "Transfert", "Gestion des localisations", "Importation produit", "Synchronisation de la bannière", "Tableau de bord des expéditions", "Retour de marchandise entrepôt", "Facture fournisseur" };
            }
            else
            {
                // The English list matches the French one item for item, and each label is the
                // string ProvenanceToString returns for that origin, so those labels parse back
                // with ReturnProvParString.
                provenances = new List<string>() {"adjustment", "annual", "Purchase agreement", "Purchase order", "Code creation",
                    "Data entry", "Invoice", "Delivery order", "Reception order", "Repair order", "Requisition order", "Transfer", "Location management", "Product Import", "Banner synchronization", "Shipping dashboard", "Warehouse merchandise return", "Supplier invoice" };
            }
            return provenances;
        }

		/// <summary>
		/// Méthode statique retournant les action string dans une liste
		/// </summary>
		/// <returns></returns>
		public static List<string> LstActionToString()
        {
            // Labels follow the ActionPosee order, so here the list index does equal the enum
            // value: index 1 is Modifié / Modified, which is modifier.
            List<string> action;
            bool isEnglish = Langue.IsAnglais();
            if (!isEnglish)
            {
                action = new List<string>() { "Créé", "Modifié", "Détruit" };
            }
            else
            {
                action = new List<string>() { "Created", "Modified", "Deleted" };
            }
            return action;
        }

		/// <summary>
		/// Méthode retournant la liste des actions en categories courtes
		/// </summary>
		/// <returns></returns>
		public static List<string> LstShortActionToString()
        {
            // Same letters as ActionPoseToString, in enum order; this list does not depend on the
            // language.
            List<string> action = new List<string>() { "C", "M", "D" };
            return action;
        }

		/// <summary>
		/// Méthode retournant le bon type de Provenance
		/// </summary>
		/// <param name="provenance">Provenance en caractère</param>
		/// <returns></returns>
		public static Provenance ReturnProvParString(string provenance)
        {
            // Accepts the French or English label, matched exactly and case-sensitively:
            // "Transfer" and "Transfert" both give transfert, while "transfer" does not match.
            switch (provenance)
            {
                case "Ajustement":
                case "adjustment":
                    return MouvementInv.Provenance.ajustement;
                case "Annuel":
                case "annual":
                    return MouvementInv.Provenance.annuel;
                case "Bon de vente":
                case "Purchase agreement":
                    return MouvementInv.Provenance.bv;
                case "Bon de commande":
                case "Purchase order":
                    return MouvementInv.Provenance.commande;
                case "Création des codes":
                case "Code creation":
                    return MouvementInv.Provenance.creationCode;
                case "Entrée des données":
                case "Data entry":
                    return MouvementInv.Provenance.entreeDonnees;
                case "Facture":
                case "Invoice":
                    return Provenance.facture;
                case "Bon de livraison":
                case "Delivery order":
                    return Provenance.livraison;
                case "Bon de réception":
                case "Reception order":
                    return Provenance.reception;
                case "Bon de réparation":
                case "Repair order":
                    return Provenance.reparation;
                case "Bon de réquisition":
                case "Requisition order":
                    return Provenance.requisition;
                case "Transfert":
                case "Transfer":
                    return Provenance.transfert;
                case "Gestion des localisations":
                case "Location management":
                    return Provenance.gestionLocalisations;
				case "Importation produit":
                case "Product Import":
                    return Provenance.importationProduit;
				case "Banner synchronization":
				case "Synchronisation de la bannière":
					return Provenance.synchroRegroupement;
				case "Shipping dashboard":
				case "Tableau de bord des expéditions":
					return Provenance.tableauBordExpedition;
				case "Warehouse merchandise return":
				case "Retour de marchandise entrepôt":
					return Provenance.retourMarchandiseEntrepot;
				case "Facture fournisseur":
				case "Supplier invoice":
					return Provenance.payable;
				case "Production":
				case "Fabrication":
					return Provenance.fabrication;
				// Any unmatched text, including null or an empty string, returns ajustement, so a
				// result of ajustement cannot tell a real "Ajustement" from unknown input.
				default:
                    return MouvementInv.Provenance.ajustement;
            }
        }

		/// <summary>
		/// Méthode retournant le bon type d'action
		/// </summary>
		/// <param name="action">Action en caractère</param>
		/// <returns></returns>
		public static ActionPosee ReturnActionParString(string action)
        {
            // Matches only the full French or English labels; the short letters from
            // LstShortActionToString are not recognised, so "C" gives modifier rather than creer.
            switch (action)
            {
                case "Créé":
                case "Created":
                    return MouvementInv.ActionPosee.creer;
                case "Modifié":
                case "Modified":
                    return MouvementInv.ActionPosee.modifier;
                case "Détruit":
                case "Deleted":
                    return MouvementInv.ActionPosee.detruire;
                // Unknown text, including null, falls back to modifier.
                default:
                    return MouvementInv.ActionPosee.modifier;
            }
        }

        /// <summary>
        /// Static form that labels any given origin without an instance. It names only the first
        /// thirteen kinds; payable and every origin added after gestionLocalisations return an
        /// empty string.
        /// </summary>
        public static string GetProvenanceDashboard(Provenance provenance)
        {
            switch (provenance)
            {
                case Provenance.ajustement:
                    return Langue.IsAnglais() ? "adjustment" : "Ajustement";
                case Provenance.annuel:
                    return Langue.IsAnglais() ? "annual" : "Annuel";
                case Provenance.bv:
                    return Langue.IsAnglais() ? "Purchase agreement" : "Bon de vente";
                case Provenance.commande:
                    return Langue.IsAnglais() ? "Purchase order" : "Bon de commande";
                case Provenance.creationCode:
                    return Langue.IsAnglais() ? "Code creation" : "Création des codes";
                case Provenance.entreeDonnees:
                    return Langue.IsAnglais() ? "Data entry" : "Entrée des données";
                case Provenance.facture:
                    return Langue.IsAnglais() ? "Invoice" : "Facture";
                case Provenance.livraison:
                    return Langue.IsAnglais() ? "Delivery order" : "Bon de livraison";
                case Provenance.reception:
                    return Langue.IsAnglais() ? "Reception order" : "Bon de réception";
                case Provenance.reparation:
                    return Langue.IsAnglais() ? "Repair order" : "Bon de réparation";
                case Provenance.requisition:
                    return Langue.IsAnglais() ? "Requisition order" : "Bon de réquisition";
                case Provenance.transfert:
                    return Langue.IsAnglais() ? "Transfer" : "Transfert";
                case Provenance.gestionLocalisations:
                    return Langue.IsAnglais() ? "Location management" : "Gestion des localisations";
                default:
                    return string.Empty;
            }
        }
    }
}
