/*
 * Maps one supplier requisition to a row of the requisition_fournisseur table, with a nested
 * Detail type that does the same for rows of requisition_fournisseur_detail. Each persistence
 * method builds a parameterized MySQL statement from the object's properties and runs it. It
 * either opens and closes its own connection through Connexion, or runs on a command the caller
 * supplies with its connection already open. Before writing, Insert and both Update overloads
 * rewrite the object itself: blank text becomes null and unset dates become null, so the caller
 * sees those changes afterwards. Status and return mode are stored as the integer values of their
 * enums, and the static helpers turn them into French or English labels.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// The header, or parent, of a supplier requisition. Its line items are Detail objects linked
    /// back through Detail.IdRequisitionFournisseur.
    /// </summary>
    public class RequisitionFournisseur
    {
        #region Accesseurs
        public int IdRequisitionFournisseur { get; set; }
        public int Numero { get; set; }
        public int IdTransaction { get; set; }
        public DateTime DateOuverture { get; set; }
        /// <summary>
        /// The three nullable dates are sent as SQL NULL when null. A value whose date part is
        /// 0001-01-01 is also turned into null before any write.
        /// </summary>
        public DateTime? DateFermeture { get; set; }
        public DateTime? DateEnCours { get; set; }
        public DateTime? DateEnTransit { get; set; }
        /// <summary>
        /// Persisted as the enum's integer value, so the declaration order of Status decides what
        /// is stored.
        /// </summary>
        public Status Statut { get; set; }
        public ModeDeRetour ModeRetour { get; set; }
        public string Transporteur { get; set; }
        /// <summary>
        /// ExpedieA1 to ExpedieA4 are written to the columns expedie1 to expedie4. Blank values are
        /// stored as NULL.
        /// </summary>
        public string ExpedieA1 { get; set; }
        public string ExpedieA2 { get; set; }
        public string ExpedieA3 { get; set; }
        public string ExpedieA4 { get; set; }
        public string Description { get; set; }
        public int IdUsager { get; set; }

        #endregion
        #region constructeur
        /// <summary>
        /// Sets only the key and number. Every other property keeps its default: dates are
        /// DateTime.MinValue, Statut is ouvert (0) and ModeRetour is transport (0).
        /// </summary>
        public RequisitionFournisseur(int idrequisition_fournisseur, int numero)
        {
            IdRequisitionFournisseur = idrequisition_fournisseur;
            this.Numero = numero;
        }
        /// <summary>
        /// Takes its arguments in the same order as the table columns that Insert writes
        /// positionally, apart from the id.
        /// </summary>
        public RequisitionFournisseur(int idrequisition_fournisseur, int numero, int idtransaction, DateTime dateouverture, DateTime? datefermeture, DateTime? dateencours, DateTime? dateentransit, RequisitionFournisseur.Status statut, RequisitionFournisseur.ModeDeRetour moderetour, string transporteur, string expediea1, string expediea2, string expediea3, string expediea4, string description,int idusager)
        {
            this.IdRequisitionFournisseur = idrequisition_fournisseur;
            this.Numero = numero;
            this.IdTransaction = idtransaction;
            this.DateOuverture = dateouverture;
            this.DateFermeture = datefermeture;
            this.DateEnCours = dateencours;
            this.DateEnTransit = dateentransit;
            this.Statut = statut;
            this.ModeRetour = moderetour;
            this.Transporteur = transporteur;
            this.ExpedieA1 = expediea1;
            this.ExpedieA2 = expediea2;
            this.ExpedieA3 = expediea3;
            this.ExpedieA4 = expediea4;
            this.Description = description;
            this.IdUsager = idusager;
        }
        #endregion
        #region view model
        /// <summary>
        /// Utiliser pour contenir des variables virtuel. Exemple: description de transaction. 
        /// </summary>
        public class VirtualMode : RequisitionFournisseur
        {
            /// <summary>
            /// Display-only value. None of the inherited insert or update statements writes it.
            /// </summary>
            public string Usager;

            /// <summary>
            /// Goes through the two-argument base constructor, so a VirtualMode carries only id,
            /// number and Usager until other properties are set.
            /// </summary>
            public VirtualMode(int idReq, int numero) : base(idReq, numero)
            {
            }
        }
        #endregion
        #region methode
        /// <summary>
        /// Inserer l'objet RequisitionFournisseur dans la base de donnée
        /// </summary>
        /// <param name="database">Nom de la base de donnée. si null, il essayera d'obtenir la bd
        /// dans c_session</param>
        public void Insert(string database = null, string address = null)
        {
            // Turns empty or whitespace-only text into null so the column gets NULL rather than an
            // empty string. For example, a Transporteur of "  " is stored as NULL. The object
            // itself is changed.
            if (string.IsNullOrWhiteSpace(this.Transporteur))
                this.Transporteur = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA1))
                this.ExpedieA1 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA2))
                this.ExpedieA2 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA3))
                this.ExpedieA3 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA4))
                this.ExpedieA4 = null;
            if (string.IsNullOrWhiteSpace(this.Description))
                this.Description = null;

            // Treats a date on 0001-01-01, the value of an unset DateTime, as no date. A null
            // DateFermeture makes the lifted comparison false and stays null. A value of
            // 0001-01-01 10:30 has that date part, so it becomes null.
            if (this.DateFermeture?.Date == new DateTime().Date)
            {
                this.DateFermeture = null;
            }

            if (this.DateEnCours?.Date == new DateTime().Date)
            {
                this.DateEnCours = null;
            }

            if (this.DateEnTransit?.Date == new DateTime().Date)
            {
                this.DateEnTransit = null;
            }

            // Opens a connection scoped to this call. The database and address arguments are
            // passed straight to Connexion.
            using (Connexion conn = new Connexion(database,address))
            {
                MySqlCommand commande = conn.MySqlCommande;

                #region    parametres
                // The insert statement gives no column list. Its 16 values (null for the auto id,
                // then number, transaction, the four dates, status, mode, carrier, four shipping
                // lines, description and user) must follow the table's column order exactly.
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@dateOuv", MySqlDbType.Date).Value = DateOuverture;
                commande.Parameters.Add("@dateFer", MySqlDbType.Date).Value = DateFermeture;
                commande.Parameters.Add("@dateEncours", MySqlDbType.Date).Value = DateEnCours;
                commande.Parameters.Add("@dateEntransit", MySqlDbType.Date).Value = DateEnTransit;
                // Casts the enum to its int value. For example, Status.ferme is sent as 2.
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                commande.Parameters.Add("@modeRetour", MySqlDbType.Int16).Value = (int)ModeRetour;
                commande.Parameters.Add("@transporteur", MySqlDbType.String).Value = Transporteur;
                commande.Parameters.Add("@exp1", MySqlDbType.String).Value = ExpedieA1;
                commande.Parameters.Add("@exp2", MySqlDbType.String).Value = ExpedieA2;
                commande.Parameters.Add("@exp3", MySqlDbType.String).Value = ExpedieA3;
                commande.Parameters.Add("@exp4", MySqlDbType.String).Value = ExpedieA4;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                #endregion

                //-> Requete
                commande.CommandText = "insert into requisition_fournisseur values(null, @num, @idTransac, @dateOuv, @dateFer,@dateEncours,@dateEntransit, @statut, @modeRetour, @transporteur, @exp1, @exp2, @exp3, @exp4, @descrip,@idusager);";

                // Insertion
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                // Empties the command's parameter collection so nothing is left on a command
                // object that outlives the statement.
                commande.Parameters.Clear();

                // Attribuer l'id
                IdRequisitionFournisseur = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Met à jour dans la base de donnée la ligne de transaction actuelle.
        /// </summary>
        /// <param name="database">Nom de la base de donnée. si null, il essayera d'obtenir la bd
        /// dans c_session</param>
        public void Update(string database = null, string address = null)
        {
            // Applies the same blank-to-null and unset-date rules as Insert. All three copies must
            // stay identical, or one path will store "" or 0001-01-01 where another stores NULL.
            if (string.IsNullOrWhiteSpace(this.Transporteur))
                this.Transporteur = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA1))
                this.ExpedieA1 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA2))
                this.ExpedieA2 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA3))
                this.ExpedieA3 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA4))
                this.ExpedieA4 = null;
            if (string.IsNullOrWhiteSpace(this.Description))
                this.Description = null;

            if (this.DateFermeture?.Date == new DateTime().Date)
            {
                this.DateFermeture = null;
            }

            if (this.DateEnCours?.Date == new DateTime().Date)
            {
                this.DateEnCours = null;
            }

            if (this.DateEnTransit?.Date == new DateTime().Date)
            {
                this.DateEnTransit = null;
            }

            using (Connexion conn = new Connexion(database,address))
            {
                MySqlCommand commande = conn.MySqlCommande;

                #region    parametres
                // The row is found only by @id. The set list writes every column except the id,
                // numero and the opening date, so changes to Numero or DateOuverture are not saved
                // by this method.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdRequisitionFournisseur;
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@dateOuv", MySqlDbType.Date).Value = DateOuverture;
                commande.Parameters.Add("@dateFer", MySqlDbType.Date).Value = DateFermeture;
                commande.Parameters.Add("@dateEncours", MySqlDbType.Date).Value = DateEnCours;
                commande.Parameters.Add("@dateEntransit", MySqlDbType.Date).Value = DateEnTransit;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
                commande.Parameters.Add("@modeRetour", MySqlDbType.Int16).Value = (int)ModeRetour;
                commande.Parameters.Add("@transporteur", MySqlDbType.String).Value = Transporteur;
                commande.Parameters.Add("@exp1", MySqlDbType.String).Value = ExpedieA1;
                commande.Parameters.Add("@exp2", MySqlDbType.String).Value = ExpedieA2;
                commande.Parameters.Add("@exp3", MySqlDbType.String).Value = ExpedieA3;
                commande.Parameters.Add("@exp4", MySqlDbType.String).Value = ExpedieA4;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                #endregion

                //-> Requete
                commande.CommandText = "update requisition_fournisseur set idtransaction = @idTransac, date_fermeture = @dateFer, date_encours = @dateEncours, date_entransit = @dateEntransit, statut = @statut, mode_retour = @modeRetour," +
                    "transporteur = @transporteur, expedie1 = @exp1, expedie2 = @exp2, expedie3 = @exp3, expedie4 = @exp4, description = @descrip, idusager = @idusager where idrequisition_fournisseur = @id;";
                // Opens the connection only for this one statement and closes it right after, the
                // same pattern as Insert.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met à jour dans la base de donnée la ligne de transaction actuelle.
        /// </summary>
        /// <param name="commande">Commande à utiliser, dont la connexion est déjà ouverte</param>
        public void Update(MySqlCommand commande)
        {
            // Overload for a caller that manages the connection itself. The command's connection
            // must already be open, because nothing here opens or closes it. The same
            // normalization of text and dates runs first.
            if (string.IsNullOrWhiteSpace(this.Transporteur))
                this.Transporteur = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA1))
                this.ExpedieA1 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA2))
                this.ExpedieA2 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA3))
                this.ExpedieA3 = null;
            if (string.IsNullOrWhiteSpace(this.ExpedieA4))
                this.ExpedieA4 = null;
            if (string.IsNullOrWhiteSpace(this.Description))
                this.Description = null;

            if (this.DateFermeture?.Date == new DateTime().Date)
            {
                this.DateFermeture = null;
            }

            if (this.DateEnCours?.Date == new DateTime().Date)
            {
                this.DateEnCours = null;
            }

            if (this.DateEnTransit?.Date == new DateTime().Date)
            {
                this.DateEnTransit = null;
            }

            #region    parametres
            // Parameters are added to whatever collection the supplied command already holds, and
            // the collection is emptied only after the statement runs without throwing.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdRequisitionFournisseur;
            commande.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@dateOuv", MySqlDbType.Date).Value = DateOuverture;
            commande.Parameters.Add("@dateFer", MySqlDbType.Date).Value = DateFermeture;
            commande.Parameters.Add("@dateEncours", MySqlDbType.Date).Value = DateEnCours;
            commande.Parameters.Add("@dateEntransit", MySqlDbType.Date).Value = DateEnTransit;
            commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Statut;
            commande.Parameters.Add("@modeRetour", MySqlDbType.Int16).Value = (int)ModeRetour;
            commande.Parameters.Add("@transporteur", MySqlDbType.String).Value = Transporteur;
            commande.Parameters.Add("@exp1", MySqlDbType.String).Value = ExpedieA1;
            commande.Parameters.Add("@exp2", MySqlDbType.String).Value = ExpedieA2;
            commande.Parameters.Add("@exp3", MySqlDbType.String).Value = ExpedieA3;
            commande.Parameters.Add("@exp4", MySqlDbType.String).Value = ExpedieA4;
            commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
            commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
            #endregion

            //-> Requete
            commande.CommandText = "update requisition_fournisseur set idtransaction = @idTransac, date_fermeture = @dateFer, date_encours = @dateEncours, date_entransit = @dateEntransit, statut = @statut, mode_retour = @modeRetour," +
                    "transporteur = @transporteur, expedie1 = @exp1, expedie2 = @exp2, expedie3 = @exp3, expedie4 = @exp4, description = @descrip, idusager = @idusager where idrequisition_fournisseur = @id;";
            // Runs on the caller's connection, so its lifetime, and any surrounding work on it,
            // stays with the caller.
            commande.ExecuteNonQuery();
            // Clearing lets the caller reuse the same command for the next statement without these
            // parameter names already being present.
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Permet de tendre le libelle d'un statut sous forme de chaine de caractères.
        /// </summary>
        /// <param name="statut">Statut dont on veut le libelle</param>
        /// <returns>Libelle du statut</returns>
        public static string StatutToString(Status statut)
        {
            // Chooses the label language per call with Langue.IsAnglais, so the result follows the
            // current language setting rather than a cached one.
            switch (statut)
            {
                case Status.ouvert:
                    return Langue.IsAnglais() ? "Open" : "Ouvert";
                case Status.encours:
                    return Langue.IsAnglais() ? "R.M.A. Sent" : "R.M.A. Envoyé";
                case Status.enTransit:
                    return Langue.IsAnglais() ? "In transit" : "En transit";
                case Status.ferme:
                    return Langue.IsAnglais() ? "Closed" : "Fermé";
                // Any integer that is not a declared Status, such as (Status)9 read from the
                // database, yields an empty string instead of throwing.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the label for a return mode in the current language. An undeclared value gives
        /// an empty string.
        /// </summary>
        public static string ModeDeRetourToString(ModeDeRetour mode)
        {
            switch (mode)
            {
                case ModeDeRetour.transport:
                    return Langue.IsAnglais() ? "Carrier" : "Transporteur";
                case ModeDeRetour.representant:
                    return Langue.IsAnglais() ? "Our representative" : "Notre représentant";
                case ModeDeRetour.notreCamion:
                    return Langue.IsAnglais() ? "Our truck" : "Notre camion";

                default:
                    return string.Empty;
            }
        }
       

        #endregion

        #region enum

        /// <summary>
        /// Stored as Int16 through its integer value: transport 0, representant 1, notreCamion 2.
        /// Reordering or inserting members changes the meaning of rows already saved.
        /// </summary>
        public enum ModeDeRetour
        {
            transport,
            representant,
            notreCamion
        }

        /// <summary>
        /// The integer values follow declaration order, not workflow order: ouvert 0, enTransit 1,
        /// ferme 2, encours 3. Existing rows depend on these numbers, so members must not be
        /// reordered.
        /// </summary>
        public enum Status
        {
            ouvert, 
            enTransit, 
            ferme, 
            encours
        }

        #endregion

        /// <summary>
        /// One line of a supplier requisition. It links a requisition id to a transaction line id
        /// with a quantity.
        /// </summary>
        public class Detail
        {
            public int IdDetail { get; set; }
            public int IdRequisitionFournisseur { get; set; }
            public int IdLigneTransaction { get; set; }
            public decimal Quantite { get; set; }
            /// <summary>
            /// Stock and the quantity, cost, stock, product, line and unit fields are not read or
            /// written by any statement in Detail. They only carry values for display.
            /// </summary>
            public string Stock;
            public decimal QteVendue, QteExpedie, Cout;
            public int IdStock, IdProduit, Ligne, IdUm;

            /// <summary>
            /// Sets only the four persisted values. The display fields stay null or zero until
            /// assigned.
            /// </summary>
            public Detail(int id, int idreqfournisseur, int idlignetransac, decimal qte)
            {
                IdDetail = id;
                IdRequisitionFournisseur = idreqfournisseur;
                IdLigneTransaction = idlignetransac;
                Quantite = qte;
            }

            // MOde vue
            public string Description { get; set; }
            public string UM { get; set; }
            public string CodeProduit { get; set; }

            #region action

            /// <summary>
            /// Inserer le detail de la requisition fournisseur dans la base de donnée
            /// </summary>
            /// <param name="database">Nom de la base de donnée. si null, il essayera d'obtenir la bd
            /// dans c_session</param>
            public void Insert(string database = null, string address = null)
            {
                // Uses its own connection like the parent's Insert. IdRequisitionFournisseur must
                // already hold the id of a saved parent.
                using (Connexion conn = new Connexion(database,address))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    #region    parametres
                    // The statement writes four positional values (null for the auto id,
                    // requisition id, transaction line id, quantity), which must match the detail
                    // table's column order.
                    commande.Parameters.Add("@idreq_fourn", MySqlDbType.Int32).Value = IdRequisitionFournisseur;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    #endregion

                    //-> Requete
                    commande.CommandText = "insert into requisition_fournisseur_detail values(null, @idreq_fourn, @idLigneTransac, @qte);";

                    // Insertion
                    commande.Connection.Open();
                    // After this single execution, LastInsertedId below holds the new detail id
                    // that becomes IdDetail.
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    // Attribuer l'id
                    IdDetail = Convert.ToInt32(commande.LastInsertedId);
                }
            }
            /// <summary>
            /// Inserer le detail de la requisition fournisseur dans la base de donnée
            /// </summary>
            /// <param name="commande">Commande à utiliser, dont la connexion est déjà ouverte</param>
            public void Insert(MySqlCommand commande)
            {

                #region    parametres
                // Overload for a caller-owned command whose connection is already open. It lets
                // several details be inserted one after another on the same command.
                commande.Parameters.Add("@idreq_fourn", MySqlDbType.Int32).Value = IdRequisitionFournisseur;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                #endregion

                //-> Requete
                commande.CommandText = "insert into requisition_fournisseur_detail values(null, @idreq_fourn, @idLigneTransac, @qte);";

                // Insertion
                commande.ExecuteNonQuery();
                // Clearing after each row lets the next Detail add the same parameter names to
                // this command.
                commande.Parameters.Clear();

                // Attribuer l'id
                IdDetail = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Met à jour dans la base de donnée la ligne de transaction actuelle.
            /// </summary>
            /// <param name="database">Nom de la base de donnée. si null, il essayera d'obtenir la bd
            /// dans c_session</param>
            public void Update(string database = null, string address = null)
            {
                // Only the quantity changes. The requisition and transaction-line links of an
                // existing detail are never rewritten here.
                using (Connexion conn = new Connexion(database,address))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    #region    parametres
                    // Keys the update on IdDetail. A Detail that was never inserted still has 0
                    // here, so the where clause targets id 0.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    #endregion

                    //-> Requete
                    commande.CommandText = "update requisition_fournisseur_detail set quantite = @qte where iddetail = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Supprime dans la base de donnée la ligne de transaction actuelle.
            /// </summary>
            /// <param name="database">Nom de la base de donnée. si null, il essayera d'obtenir la bd
            /// dans c_session</param>
            public void Delete(string database = null, string address = null)
            {
                // Deletes one detail row by its id, on a connection that is opened and closed
                // inside this call.
                using (Connexion conn = new Connexion(database,address))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    #region    parametres
                    // IdDetail is the only filter. The parent requisition and the other detail
                    // rows are left in place.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                    #endregion

                    //-> Requete
                    commande.CommandText = "delete from requisition_fournisseur_detail where iddetail = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            #endregion
        }


    }
}
