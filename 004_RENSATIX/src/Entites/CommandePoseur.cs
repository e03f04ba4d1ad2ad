/*
 * Reads and writes subcontractor work orders (the commande_poseur table), the detail lines billed
 * on each order, general conditions text, payments made against detail lines, and flat rows used
 * to display orders. A new order is inserted first, and its LastInsertedId then becomes the
 * idCommPoseur handed to Detail.Insert, so the parent row has to exist before its lines. Instance
 * methods either open their own Connexion for one call or take a caller's open MySqlCommand, which
 * lets several inserts and updates share one connection. Most static lookups and the Conditions
 * methods go instead through a single ConnexionMySQL held in a static field. Order numbers take
 * the form "reference-n" and count up per transaction.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class CommandePoseur
    {
        #region variables
        /// <summary>
        /// Database key of the order. The constructor sets it, Insert replaces it with the
        /// generated key, and Update and Delete locate their row by it.
        /// </summary>
        private int idCommandePoseur;
        private int idTransaction;
        private int idLivraison;
        private int idFournisseurService;
        private int idOccurence;
        /// <summary>
        /// Order number in the "reference-n" form, for example "1234-3". It has no public setter,
        /// so only the constructor, GetProchainNumero and the numbering branch of Insert can change
        /// it.
        /// </summary>
        private string numero;
        private string commentaire;
        private DateTime dateLivraison;
        /// <summary>
        /// Both work dates are nullable, but Insert and Update read them through .Value, so each
        /// must be set before saving or an InvalidOperationException is thrown.
        /// </summary>
        private DateTime? debutTravaux;
        private DateTime? finTravaux;
        #endregion variables

        #region getsets

        public int IdCommandePoseur { get { return idCommandePoseur; } }

        public int IdTransaction { get { return idTransaction; } }

        public int IdLivraison { get { return idLivraison; } set { idLivraison = value; } }

        public int IdFournisseurService { get { return idFournisseurService; } set { idFournisseurService = value; } }

        public string Numero { get { return numero; } }

        public string Commentaire { get { return commentaire; } set { commentaire = value; } }

        public DateTime DateLivraison { get { return dateLivraison; } set { dateLivraison = value; } }

        public int IdOccurence { get { return idOccurence; } set { idOccurence = value; } }

        public DateTime? DebutTravaux { get { return debutTravaux; } set { debutTravaux = value; } }

        public DateTime? FinTravaux { get { return finTravaux; } set { finTravaux = value; } }

        public string Fournisseur;
        /// <summary>
        /// Before it is written, Insert and Update turn a rate of zero or less into null, so the
        /// column holds either a positive rate or NULL.
        /// </summary>
        public decimal? TauxHoraire { get; set; }
        public int? IdTauxHoraire { get; set; }
        public string DescriptionTauxHoraire { get; set; }

        /// <summary>
        /// Saved as its integer value in type_commande: commande is 0 and heure is 1.
        /// </summary>
        public Type TypeCommande { get; set; }
        #endregion getsets

        #region constructeur

        /// <summary>
        /// Constructeur de la commande de poseur
        /// </summary>
        /// <param name="idCommandePoseur">ID de la commande de poseur</param>
        /// <param name="num">Le numero de la commande</param>
        /// <param name="idTransac">ID de la transaction</param>
        public CommandePoseur(int idCommandePoseur, string num, int idTransac)
        {
            // Only the identity, the number and the parent transaction are set here. Every other
            // field keeps its default until assigned: ids are 0, dateLivraison is
            // DateTime.MinValue, and the nullable dates and rate fields are null.
            this.idCommandePoseur = idCommandePoseur;
            numero = num;
            idTransaction = idTransac;
        }

        #endregion constructeur

        #region database

        /// <summary>
        /// Sauvegarde l'instance courante dans la base de donnees
        /// </summary>
        public void Insert(string database = null, string address = null)
        {
            // The number is worked out by a separate query on its own connection before the
            // insert. The overload below is then called with generateNumber false, so it keeps
            // this number and does not compute a second one.
            GetProchainNumero(database, address);

            using (var c = new Connexion(database, address))
            {
                var commande = c.MySqlCommande;
                // The connection is opened here because the command overload runs its statements
                // directly and never opens the connection itself.
                commande.Connection.Open();
                Insert(commande, false);
            }
        }
        public void Insert(MySqlConnector.MySqlCommand commande, bool generateNumber = true)
        {
            // Clears any parameters the caller left on the shared command, so names such as
            // @idTransac from an earlier statement can't clash with the ones added below.
            commande.Parameters.Clear();

            // Générer le numéro si demandé
            if (generateNumber)
            {
                commande.Parameters.AddWithValue("@idTransac", idTransaction);

                // Lock the parent transaction to serialize concurrent insertions
                commande.CommandText = "select reference from transactions where idtransactions = @idTransac FOR UPDATE";
                // ExecuteScalar returns null when no transaction row matches the id, and the order
                // is then refused before any number is built. The FOR UPDATE lock holds until the
                // surrounding database transaction ends, so the caller should run this command
                // inside one for the lock to cover the insert below.
                object resultRef = commande.ExecuteScalar();
                if (resultRef == null)
                    throw new InvalidOperationException("Transaction not found.");

                // Get the last existing number
                commande.CommandText = "select numero from commande_poseur where idtransaction = @idTransac order by idcommande_poseur desc limit 1";
                object result = commande.ExecuteScalar();

                if (result == null || result == DBNull.Value)
                {
                    // No existing commandes for this transaction
                    numero = Convert.ToString(resultRef) + "-1";
                }
                else
                {
                    // Increment from existing
                    string numStr = Convert.ToString(result);
                    // Splits at the first hyphen and adds one to what follows. For example,
                    // "1234-3" gives index 4, prefix "1234" and suffix 3 + 1, so the result is
                    // "1234-4". A stored number with no hyphen makes IndexOf return -1, and
                    // Substring then throws ArgumentOutOfRangeException.
                    int index = numStr.IndexOf("-");
                    numero = numStr.Substring(0, index) + "-" + (Convert.ToInt32(numStr.Substring(index + 1)) + 1);
                }

                // Removes the untyped @idTransac used by the two lookups, so the typed parameter
                // of the same name can be added for the insert without a duplicate name.
                commande.Parameters.Clear();
            }

            // A zero or negative rate is stored as NULL rather than as a number. For example,
            // TauxHoraire 0 becomes null while 42.50 is kept. For IdTauxHoraire, a null value
            // compares false against 0 and so stays null.
            if (TauxHoraire != null && TauxHoraire <= 0)
                TauxHoraire = null;
            if (IdTauxHoraire <= 0)
                IdTauxHoraire = null;
            // An empty or whitespace-only description is stored as NULL, so it reads back as null
            // rather than as blank text.
            if (string.IsNullOrWhiteSpace(DescriptionTauxHoraire))
                DescriptionTauxHoraire = null;

            commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournisseurService;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            // .Date drops the time of day, so 2 p.m. on a given day is saved as midnight of that
            // day. .Value throws if the date was never set.
            commande.Parameters.Add("@debut", MySqlDbType.Date).Value = debutTravaux.Value.Date;
            commande.Parameters.Add("@fin", MySqlDbType.Date).Value = finTravaux.Value.Date;
            commande.Parameters.Add("@taux", MySqlDbType.Decimal).Value = TauxHoraire;
            commande.Parameters.Add("@idTaux", MySqlDbType.Int32).Value = IdTauxHoraire;
            commande.Parameters.Add("@descripTauxHoraire", MySqlDbType.String).Value = DescriptionTauxHoraire;
            // The enum is cast to int and sent as Int16, giving 0 for commande and 1 for heure.
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeCommande;
            commande.Parameters.Add("@idLivraison", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@dateLivraison", MySqlDbType.Date).Value = dateLivraison;
            // A delivery id or occurrence of 0, which the constructor leaves in place, is sent as
            // 0 and not as NULL. This differs from the rate fields above.
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
            // This is a positional insert with no column list, so the order of the values must
            // match the column order of commande_poseur exactly. The delivery id, delivery date
            // and occurrence fill the fourth, fifth and eighth columns.
            commande.CommandText = "" +
            "insert into commande_poseur values(" +
            "null, @num, @idTransac, @idLivraison, @dateLivraison, @idFs, @comment, @idOcc, @debut, @fin, @taux, @idTaux, @descripTauxHoraire, @type);";
            // With generateNumber true, the lookups and this insert run on the same command, so a
            // transaction attached to it covers all three statements.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // Keeps the key MySQL generated for this row, so the same instance can go straight on
            // to Update, Delete or be the parent passed to Detail.Insert.
            idCommandePoseur = Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Donne le prochain numero de la commande prete a inserer
        /// </summary>
        public void GetProchainNumero(string database = null, string address = null)
        {
            // Builds the next number for this order's transaction from the newest existing order:
            // reference-1 when there is none, otherwise the newest suffix plus one. It only sets
            // the field and writes nothing to the database.
            using (var c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.CommandText = "" +
                "select numero from commande_poseur " +
                "where idtransaction = @idTransac " +
                "order by idcommande_poseur desc limit 1;";
                commande.Connection.Open();

                // The reader is never closed on its own; the connection is closed further down,
                // and that ends it.
                MySqlDataReader reader = commande.ExecuteReader();
                string numero;
                GetDatabase g = new GetDatabase();
                // The transaction's reference is fetched through the billing layer. It is only
                // used when the transaction has no order yet.
                int reference = g.GetFacturation.GetReferenceParTransac(idTransaction, database, address);
                // No row, or a NULL number, means this is the first order of the transaction. For
                // example, reference 1234 gives "1234-1".
                if (!reader.Read() || reader.IsDBNull(0))
                    numero = reference + "-1";
                else
                {
                    // Same increment as in Insert, done with Remove instead of Substring. For
                    // example, "1234-9" gives index 4, suffix 10, and the result is "1234-10". The
                    // suffix is a number, so it may grow to any number of digits.
                    numero = reader.GetString(0);
                    int index = numero.IndexOf("-");
                    int suffixe = Convert.ToInt32(numero.Substring(index + 1));
                    suffixe++;
                    numero = numero.Remove(index);
                    numero = numero + "-" + suffixe;
                }

                // Closes before the using block disposes the Connexion. Parameters are then
                // cleared so the command holds none of this query's values.
                commande.Connection.Close();
                commande.Parameters.Clear();
                // The local variable hides the field, so this. is needed to store the result on
                // the instance.
                this.numero = numero;
            }
        }

        /// <summary>
        /// Met a jour l'instance courante dans la base de donnees
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            // Applies the same null rules as Insert, so a row that is updated and a row that is
            // inserted store the same thing for a missing rate.
            if (TauxHoraire != null && TauxHoraire <= 0)
                TauxHoraire = null;
            if (IdTauxHoraire <= 0)
                IdTauxHoraire = null;
            if (string.IsNullOrWhiteSpace(DescriptionTauxHoraire))
                DescriptionTauxHoraire = null;
            using (var c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                // The row is found by idCommandePoseur, so the instance must come from a saved row
                // or have gone through Insert. An id of 0 matches nothing and the update then
                // changes no row.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommandePoseur;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournisseurService;
                commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                commande.Parameters.Add("@debut", MySqlDbType.Date).Value = debutTravaux.Value.Date;
                commande.Parameters.Add("@fin", MySqlDbType.Date).Value = finTravaux.Value.Date;
                commande.Parameters.Add("@taux", MySqlDbType.Decimal).Value = TauxHoraire;
                commande.Parameters.Add("@idTaux", MySqlDbType.Int32).Value = IdTauxHoraire;
                commande.Parameters.Add("@descripTauxHoraire", MySqlDbType.String).Value = DescriptionTauxHoraire;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeCommande;
                // The number, transaction, delivery id, delivery date and occurrence are left out
                // of this update. Delivery date and occurrence are changed per occurrence by
                // UpdateDate and UpdateFourn instead.
                commande.CommandText = "" +
                "update commande_poseur " +
                "set idfournisseurservice = @idFs, " +
                "commentaire = @comment, " +
                "debut_travaux = @debut, " +
                "fin_travaux = @fin, " +
                "taux_horaire = @taux, " +
                "idtaux_horaire = @idTaux, " +
                "description_taux_horaire = @descripTauxHoraire, " +
                "type_commande = @type " +
                "where idcommande_poseur = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Supprime l'instance courante de la base de donnees
        /// </summary>
        public void Delete(string database = null, string address = null)
        {
            // Deletes only the commande_poseur row. This method sends no statement to
            // commande_poseur_detail or commande_poseur_paye.
            using (var c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCommandePoseur;
                commande.CommandText = "" +
                "delete from commande_poseur where idcommande_poseur = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// retourne la liste des numero de commande pour une transaction
        /// </summary>
        /// <param name="idTransac">id de la transaction</param>
        public static List<string> GetLstNumeroCommandePourTransac(int idTransac)
        {
            // Runs on the static connexion shared with the other static helpers, not on a
            // Connexion of its own.
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.CommandText = "" +
            "select numero from commande_poseur " +
            "where idtransaction = @idTransac;";

            var reader = connexion.ExecuteReader();
            List<string> lst = new List<string>();
            // Returns an empty list when the transaction has no orders. With no ORDER BY, the
            // order of the numbers is whatever MySQL returns.
            while (reader.Read())
                lst.Add(reader.GetString(0));
            connexion.Fermer();
            connexion.ViderParametres();
            return lst;
        }

        /// <summary>
        /// update le fournisseur servie selon l,occurence
        /// </summary>
        /// <param name="idOcc">ID de l,occurence</param>
        /// <param name="idFs">ID du fournisseur de service</param>
        public static void UpdateFourn(int idOcc, int idFs)
        {
            // Changes the supplier on every order tied to the occurrence, not on one order.
            // Several rows can change at once.
            connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
            connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
            connexion.Commande.CommandText = "" +
            "update commande_poseur set idfournisseurservice = @idFs " +
            "where idoccurence = @idOcc;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// The caller owns the command and its connection, which must already be open. Parameters
        /// are cleared after running so the same command can go on to the next statement.
        /// </summary>
        public static void UpdateFourn(MySqlCommand commande, int idOcc, int idFs)
        {
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
            commande.CommandText = "" +
            "update commande_poseur set idfournisseurservice = @idFs " +
            "where idoccurence = @idOcc;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Update la date de livraison et de l,occurence
        /// </summary>
        /// <param name="vieuxIdOcc">l'ancien id de loccurence</param>
        /// <param name="date">la nouvelle date</param>
        public static void UpdateDate(int vieuxIdOcc, DateTime date, int newIdOcc)
        {
            // Moves every order on the old occurrence to the new occurrence and gives them the new
            // delivery date, all in one statement. For example, old 10 and new 11 moves all rows
            // with idoccurence 10.
            connexion.Commande.Parameters.Add("@vieux", MySqlDbType.Int32).Value = vieuxIdOcc;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            connexion.Commande.Parameters.Add("@new", MySqlDbType.Int32).Value = newIdOcc;
            connexion.Commande.CommandText = "" +
            "update commande_poseur set date_livraison = @date,idoccurence = @new " +
            "where idoccurence = @vieux;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Same statement as the overload above, run on the caller's open command. Its parameters
        /// are then cleared so the command can be reused in the same unit of work.
        /// </summary>
        public static void UpdateDate(MySqlCommand commande, int vieuxIdOcc, DateTime date, int newIdOcc)
        {
            commande.Parameters.Add("@vieux", MySqlDbType.Int32).Value = vieuxIdOcc;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            commande.Parameters.Add("@new", MySqlDbType.Int32).Value = newIdOcc;
            commande.CommandText = "" +
            "update commande_poseur set date_livraison = @date,idoccurence = @new " +
            "where idoccurence = @vieux;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Retourne vrai si une commande pour un poseur existe a partir de l'id de l'occurence
        /// </summary>
        /// <param name="idOcc">ID de l'occurence</param>
        public static bool ExisteParOccurence(int idOcc)
        {
            // LIMIT 1 is enough because only whether a row exists is used, never its id.
            connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
            connexion.Commande.CommandText = "" +
            "select idcommande_poseur from commande_poseur " +
            "where idoccurence = @idOcc limit 1;";
            MySqlDataReader reader = connexion.ExecuteReader();

            // HasRows is read without advancing the reader, and it is true as soon as the query
            // returned at least one row.
            bool exist = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return exist;
        }

        /// <summary>
        /// Gives the label in English or French depending on Langue.IsAnglais(). Any value outside
        /// the two cases returns an empty string.
        /// </summary>
        public static string TypeCommandeToString(Type type)
        {
            switch (type)
            {
                case Type.commande:
                    return Langue.IsAnglais() ? "Subcontractor work order" : "Bon de commande sous-traitant";
                case Type.heure:
                    return Langue.IsAnglais() ? "Assignment of hours" : "Attribution des heures";
                default:
                    return string.Empty;
            }
        }
        #endregion database

        /// <summary>
        /// A single ConnexionMySQL shared by every static query of this class and by the methods of
        /// Conditions and Paye. All of them write their parameters and CommandText onto the same
        /// Commande object.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        #region Detail

        /// <summary>
        /// Classe definissant un detail a une commande de pose ou de « controle installation »
        /// </summary>
        public class Detail
        {
            /// <summary>
            /// These public fields carry display values alongside the saved ones. Of the detail's
            /// fields and properties, the database methods below write only the ids, amounts,
            /// details, unit, shift and payment flag.
            /// </summary>
            public string Ligne;
            public string Code;
            public string Installation;
            public string UM;
            public decimal CoutTotalBV;
            public decimal CoutTotalAutreCommande;
            public decimal Paye;
            public decimal TotalSaisi;
            public string Notes;
            public string Pieces;
            public string NumeroCommande;
            public string FS;
            public bool Selectionner;

            public int IdDetail { get; set; }
            /// <summary>
            /// Get-only and set once by the constructor. Insert takes the parent order id as a
            /// separate argument and does not read this property.
            /// </summary>
            public int IdCommandePoseur { get; }
            public int IdLigneTransaction { get; set; }
            public int? IdControleDetail { get; set; }
            public int? IdInstallationDetaille { get; set; }
            public decimal Quantite { get; set; }
            public decimal Cout { get; set; }
            public decimal? QuantiteAvant { get; set; }
            public decimal? CoutAvant { get; set; }
            public string Details { get; set; }
            public bool Bloquer { get; set; }
            public int? IdUniteMesure { get; set; }
            public int? IdShift { get; set; }
            public bool Payer { get; set; }

            public TypeLigne TypeDeLigne;

            /// <returns>Constructeur du detail d'une commande de pose ou de « controle installation »</returns>
            /// <param name="idCommPoseur">ID De la commande de poseur</param>
            /// <param name="idLigneTransac">ID de la ligne de facturation</param>
            /// <param name="idControleDtl">ID du controle du detail</param>
            /// <param name="idInsDtl">ID des installations (isolants)</param>
            public Detail(int idDtl, int idCommPoseur, int idLigneTransac, int? idControleDtl, int? idInsDtl)
            {
                // Only the keys are set. Quantity, cost and the other properties stay at their
                // defaults until assigned.
                IdDetail = idDtl;
                IdCommandePoseur = idCommPoseur;
                IdLigneTransaction = idLigneTransac;
                IdControleDetail = idControleDtl;
                IdInstallationDetaille = idInsDtl;
            }

            #region database
            /// <summary>
            /// Sauvegarde l'instance courante dans la base de donnees
            /// </summary>
            /// <param name="idCommPoseur">La commande poseur a modifier</param>
            /// <param name="bloquer">La pose est fait sur le chantier. Vrai quand l'installation est fait par des installateurs et faux quand elle est faite par un « controleur installation »</param>
            public void Insert(int idCommPoseur, bool bloquer, string database = null, string address = null)
            {
                // Opens a dedicated connection, then passes the already-open command to the
                // overload, which writes the row.
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Connection.Open();
                    Insert(commande, idCommPoseur, bloquer);
                }
            }

            /// <summary>
            /// Sauvegarde l'instance courante dans la base de donnees
            /// </summary>
            /// <param name="commande">La commande poseur</param>
            /// <param name="idCommPoseur">La commande poseur a modifier</param>
            /// <param name="bloquer">La pose est fait sur le chantier. Vrai quand l'installation est fait par des installateurs et faux quand elle est faite par un « controleur installation »</param>
            public void Insert(MySqlCommand commande, int idCommPoseur, bool bloquer)
            {
                // Zero "before" values and a zero unit id become null, and blank details become
                // NULL, the same rules Update applies.
                if (QuantiteAvant == 0)
                    QuantiteAvant = null;
                if (CoutAvant == 0)
                    CoutAvant = null;
                if (IdUniteMesure == 0)
                    IdUniteMesure = null;
                if (string.IsNullOrWhiteSpace(Details))
                    Details = null;

                // Clears leftover parameters from the caller's command, because this overload can
                // be called many times in a row on one command.
                commande.Parameters.Clear();
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommPoseur;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idControleDtl", MySqlDbType.Int32).Value = IdControleDetail;
                commande.Parameters.Add("@idInsDtl", MySqlDbType.Int32).Value = IdInstallationDetaille;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@details", MySqlDbType.String).Value = Details;
                // The placement flag is written as 0 or 1.
                commande.Parameters.Add("@bloquer", MySqlDbType.Int16).Value = Convert.ToInt16(bloquer);
                commande.Parameters.Add("@idUniteMesure", MySqlDbType.Int32).Value = IdUniteMesure;
                commande.Parameters.Add("@idshift", MySqlDbType.Int32).Value = IdShift;
                // Payer is a bool sent as Int16. For a newly inserted line it is normally false
                // until UpdateCommandePoseurDetailPayer sets it.
                commande.Parameters.Add("@payer", MySqlDbType.Int16).Value = Payer;
                // A positional insert with no column list, so the values must follow the column
                // order of commande_poseur_detail. The two literal nulls leave two columns empty
                // when the row is created.
                commande.CommandText = "" +
                "insert into commande_poseur_detail " +
                "values(null, @idComm, @idLigneTransac, @idControleDtl, @idInsDtl, " +
                "@qte, @cout, null, null, @details, @bloquer, @idUniteMesure, @idshift, @payer);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // Keeps the key MySQL generated, so Update, Delete and Exist can find this line
                // later by IdDetail.
                IdDetail = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Met a jour l'instance courante dans la base de donnees
            /// </summary>
            public void Update()
            {
                // An installation id of zero or less is stored as NULL. Unlike Insert, Update also
                // applies this rule to the installation link. A null value compares false and
                // stays null.
                if (IdInstallationDetaille <= 0)
                    IdInstallationDetaille = null;
                if (QuantiteAvant == 0)
                    QuantiteAvant = null;
                if (CoutAvant == 0)
                    CoutAvant = null;
                if (IdUniteMesure == 0)
                    IdUniteMesure = null;
                if (string.IsNullOrWhiteSpace(Details))
                    Details = null;
                using (Connexion c = new Connexion())
                {
                    MySqlCommand commande = c.MySqlCommande;
                    // Rows are matched on IdDetail. Parent order, control detail, blocked flag and
                    // shift are left out of the SET list, so none of them change here.
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idInsDtl", MySqlDbType.Int32).Value = IdInstallationDetaille;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@qteAv", MySqlDbType.Decimal).Value = QuantiteAvant;
                    commande.Parameters.Add("@coutAv", MySqlDbType.Decimal).Value = CoutAvant;
                    commande.Parameters.Add("@details", MySqlDbType.String).Value = Details;
                    commande.Parameters.Add("@idUniteMesure", MySqlDbType.Int32).Value = IdUniteMesure;
                    commande.Parameters.Add("@payer", MySqlDbType.Int16).Value = Payer;
                    commande.CommandText = @"
                        UPDATE commande_poseur_detail 
                        SET 
                            idlignetransaction                   = @idLigneTransac, 
                            idtransactions_installation_detaille = @idInsDtl, 
                            quantite                             = @qte, 
                            cout                                 = @cout, 
                            quantite_avant                       = @qteAv, 
                            cout_avant                           = @coutAv, 
                            details                              = @details, 
                            idunite_mesure                       = @idUniteMesure, 
                            payer                                = @payer 
                        WHERE idcommande_poseur_detail           = @idDtl;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Changes only the billing line the detail points to and leaves every other column as
            /// it is.
            /// </summary>
            public void UpdateIdLigneTransaction()
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = @"
                        UPDATE commande_poseur_detail 
                        SET 
                            idlignetransaction = @idLigneTransac 
                        WHERE idcommande_poseur_detail = @idDtl;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes only the quantity. The cost and the "before" values keep what is stored.
            /// </summary>
            public void UpdateQuantite()
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    commande.CommandText = @"
                        UPDATE commande_poseur_detail 
                        SET 
                            quantite = @qte 
                        WHERE idcommande_poseur_detail = @idDtl;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Supprime l'instance courante de la base de donnees
            /// </summary>
            public void Delete()
            {
                // Deletes the one detail row whose key is IdDetail. An IdDetail of 0 matches
                // nothing.
                using (Connexion c = new Connexion())
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.CommandText = "" +
                    "delete from commande_poseur_detail where idcommande_poseur_detail = @idDtl;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Retourne vrai si l'instance courante existe dans la base de donnees
            /// </summary>
            /// <returns>Vrai si l'installation existe</returns>
            public bool Exist()
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.CommandText = "" +
                    "select idcommande_poseur_detail from commande_poseur_detail " +
                    "where idcommande_poseur_detail = @idDtl;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // Existence comes from HasRows, so no row data is read.
                    bool exist = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return exist;
                }
            }

            /// <summary>
            /// Returns before opening a connection when there is nothing to mark.
            /// </summary>
            public static void UpdateCommandePoseurDetailPayer(List<int> idCommandePoseurDetails, string database = null, string address = null)
            {
                if (idCommandePoseurDetails == null || idCommandePoseurDetails.Count == 0)
                    return;

                using (var c = new Connexion(database, address))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Connection.Open();
                    UpdateCommandePoseurDetailPayer(commande, idCommandePoseurDetails);
                }
            }
            public static void UpdateCommandePoseurDetailPayer(MySqlCommand commande, List<int> idCommandePoseurDetails)
            {
                // The guard is repeated because this overload can be called on its own. An empty
                // list would otherwise produce "IN ()", which MySQL rejects as a syntax error.
                if (idCommandePoseurDetails == null || idCommandePoseurDetails.Count == 0)
                    return;

                commande.Parameters.Clear();
                List<string> noms = new List<string>();
                // One numbered placeholder is made per id. For example, ids [7, 9, 12] give
                // "@id0,@id1,@id2", bound to 7, 9 and 12. A duplicate id just names the same row
                // twice.
                for (int i = 0; i < idCommandePoseurDetails.Count; i++)
                {
                    noms.Add("@id" + i);
                    commande.Parameters.Add("@id" + i, MySqlDbType.Int32).Value = idCommandePoseurDetails[i];
                }
                string ids = string.Join(",", noms);
                // Only the generated placeholder names are placed into the SQL text; the ids
                // themselves go in as typed parameters.
                commande.CommandText = $@"
                        UPDATE commande_poseur_detail
                        SET payer = TRUE
                        WHERE idcommande_poseur_detail IN ({ids});";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Adds up cost times quantity over every detail row that points to this billing line,
            /// whatever order it belongs to.
            /// </summary>
            public static decimal GetCoutTotalDesCommandes(int idLigneTransac, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransac;
                    // Each product is cast to two decimals before summing. For example, 12.345 × 2
                    // = 24.69 and 3.333 × 3 = 9.999, which becomes 10.00, for a total of 34.69.
                    // COALESCE turns the NULL sum of zero rows into 0.
                    commande.CommandText = "" +
                    "select coalesce(sum(cast(cout * quantite as decimal(9,2))), 0) " +
                    "from commande_poseur_detail where idlignetransaction = @idLigne;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    decimal cout = 0;
                    if (reader.Read())
                        cout = reader.GetDecimal(0);
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return cout;
                }
            }

            /// <summary>
            /// Runs on the caller's open connection, and the caller keeps ownership of that
            /// connection.
            /// </summary>
            public static decimal GetCoutTotalDesCommandes(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "" +
                "select coalesce(sum(cast(cout * quantite as decimal(9,2))), 0) " +
                "from commande_poseur_detail where idlignetransaction = @idLigne;";
                MySqlDataReader reader = commande.ExecuteReader();
                decimal cout = 0;
                if (reader.Read())
                    cout = reader.GetDecimal(0);
                // The reader is disposed before returning, because MySqlConnector allows only one
                // open reader per connection. The next statement on this command would fail
                // otherwise.
                reader.Dispose();
                commande.Parameters.Clear();
                return cout;
            }

            /// <returns>Vrai si une commande sous-traitant existe pour l'installation</returns>
            /// <param name="idLigneTransaction">ID de la ligne sur la facture</param>
            public static bool PossedeCommandePoseur(int idLigneTransaction)
            {
                // True when any detail row of any order points to this billing line.
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                connexion.Commande.CommandText = "" +
                "select idlignetransaction from commande_poseur_detail " +
                "where idlignetransaction = @idLigneTransac limit 1;";
                MySqlDataReader reader = connexion.ExecuteReader();

                bool exist = reader.HasRows;
                connexion.Fermer();
                connexion.ViderParametres();
                return exist;
            }

            /// <returns>Vrai si la ligne est attribue a un poseur specifique</returns>
            /// <param name="idLigneTransaction">ID de la ligne sur la facture</param>
            public static bool AttribueACePoseur(int idLigneTransaction, int idPoseur)
            {
                // The supplier filter sits in the join, so a line counts only if one of its
                // details belongs to an order for this supplier. Details on other suppliers'
                // orders are ignored.
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                connexion.Commande.Parameters.Add("@idPoseur", MySqlDbType.Int32).Value = idPoseur;
                connexion.Commande.CommandText = "" +
                "select idlignetransaction from commande_poseur_detail as dtl " +
                "JOIN commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.idfournisseurservice = @idPoseur   " +
                "where dtl.idlignetransaction = @idLigneTransac;";
                MySqlDataReader reader = connexion.ExecuteReader();

                bool exist = reader.HasRows;
                connexion.Fermer();
                connexion.ViderParametres();
                return exist;
            }

            /// <summary>
            /// Tells a title row apart from a detail row when lines are listed. No database column
            /// here stores it.
            /// </summary>
            public enum TypeLigne
            {
                titre,
                detail
            }
            #endregion database
        }
        #endregion Detail

        #region Conditions
        /// <summary>
        /// Holds a conditions text with its id and saves it in commande_poseur_conditions through
        /// the shared static connexion.
        /// </summary>
        public class Conditions
        {
            #region variables
            private int idConditions;
            private string description;
            #endregion variables

            #region getsets
            public int IdConditions { get { return idConditions; } }

            public string Description { get { return description; } set { description = value; } }
            #endregion getsets

            #region constructeur
            /// <summary>
            /// Constructeur des conditions generales d'une commande de poseur
            /// </summary>
            /// <param name="idConditions">ID des conditions</param>
            public Conditions(int idConditions)
            {
                this.idConditions = idConditions;
            }
            #endregion constructeur

            #region database
            /// <summary>
            /// Sauvegarde l'instance courante dans la base de donnees
            /// </summary>
            public void Insert()
            {
                // A new row gets its key from MySQL, and the key is copied back into idConditions
                // below.
                CommandePoseur.connexion.Commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                CommandePoseur.connexion.Commande.CommandText = "" +
                "insert into commande_poseur_conditions values(null, @descrip);";
                CommandePoseur.connexion.ExecuteNonQuery();
                // The id is read from the shared command right after the insert so that it belongs
                // to this statement.
                idConditions = Convert.ToInt32(CommandePoseur.connexion.Commande.LastInsertedId);
            }

            /// <summary>
            /// Met a jour l'instance courante dans la base de donnees
            /// </summary>
            public void Update()
            {
                CommandePoseur.connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idConditions;
                CommandePoseur.connexion.Commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                CommandePoseur.connexion.Commande.CommandText = "" +
                "update commande_poseur_conditions " +
                "set description = @descrip " +
                "where idcommande_poseur_conditions = @id;";
                CommandePoseur.connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Supprime l'instance courante de la base de donnees
            /// </summary>
            public void Delete()
            {
                CommandePoseur.connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idConditions;
                CommandePoseur.connexion.Commande.CommandText = "" +
                "delete from commande_poseur_conditions where idcommande_poseur_conditions = @id;";
                CommandePoseur.connexion.ExecuteNonQuery();
            }

            /// <returns>Retourne toutes les listes de conditions</returns>
            public static List<Conditions> GetLstConditions()
            {
                // Reads column 0 as the id and column 1 as the description, so the table's first
                // two columns must keep that order.
                CommandePoseur.connexion.Commande.CommandText = "select * from commande_poseur_conditions;";
                MySqlDataReader reader = CommandePoseur.connexion.ExecuteReader();
                List<Conditions> lstCond = new List<Conditions>();
                while (reader.Read())
                {
                    Conditions cond = new Conditions(reader.GetInt32(0));
                    // GetString throws if a description is NULL.
                    cond.description = reader.GetString(1);
                    lstCond.Add(cond);
                }
                CommandePoseur.connexion.Fermer();
                return lstCond;
            }

            /// <returns>Retourne les conditions selon un ID des conditions</returns>
            /// <param name="idCondition">ID des conditions</param>
            public static Conditions GetCondition(int idCondition)
            {
                CommandePoseur.connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCondition;
                CommandePoseur.connexion.Commande.CommandText = "" +
                "select * from commande_poseur_conditions where idcommande_poseur_conditions = @id;";
                MySqlDataReader reader = CommandePoseur.connexion.ExecuteReader();
                // Stays null when no conditions row has the id, so callers must check for null.
                Conditions cond = null;
                if (reader.Read())
                {
                    cond = new Conditions(reader.GetInt32(0));
                    cond.description = reader.GetString(1);
                }
                CommandePoseur.connexion.Fermer();
                CommandePoseur.connexion.ViderParametres();
                return cond;
            }
            #endregion database
        }
        #endregion Conditions

        #region Paye
        /// <summary>
        /// An amount paid to an installer against one detail line and tied to one installer payment
        /// in paiement_poseur.
        /// </summary>
        public class Paye
        {
            #region variables
            private int idCommandePoseurPaye;
            private int idCommandePoseurDetail;
            private int idPaiementPoseur;
            private decimal montant;
            #endregion variables

            #region getsets
            public int IdCommandePoseurPaye
            {
                get { return idCommandePoseurPaye; }
            }

            public int IdCommandePoseurDetail
            {
                get { return idCommandePoseurDetail; }
                set { idCommandePoseurDetail = value; }
            }

            public int IdPaiementPoseur
            {
                get { return idPaiementPoseur; }
                set { idPaiementPoseur = value; }
            }

            public decimal Montant
            {
                get { return montant; }
                set { montant = value; }
            }
            #endregion getsets constructeur

            #region constructeur
            /// <summary>
            /// Constructeur de l'argent paye au poseur
            /// </summary>
            /// <param name="idCommPoseurPaye">l'id de l'instance dans commande_poseur_paye</param>
            /// <param name="idCommPoseurDtl">l'id de l'instance dans commande_poseur_detail</param>
            /// <param name="idPaiementPoseur">l'id du paiment_poseur a voir dans paiement_poseur</param>
            public Paye(int idCommPoseurPaye, int idCommPoseurDtl, int idPaiementPoseur)
            {
                idCommandePoseurPaye = idCommPoseurPaye;
                idCommandePoseurDetail = idCommPoseurDtl;
                this.idPaiementPoseur = idPaiementPoseur;
            }
            #endregion constructeur

            #region database
            /// <summary>
            /// Sauvegarde l'instance courante dans la base de donnees
            /// </summary>
            public void Insert()
            {
                // Inserts on its own connection.
                using (Connexion c = new Connexion())
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idCommPoseurDtl", MySqlDbType.Int32).Value = idCommandePoseurDetail;
                    commande.Parameters.Add("@IdPaiementPoseur", MySqlDbType.Int32).Value = idPaiementPoseur;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    // The generated key is not read back, so IdCommandePoseurPaye keeps the value
                    // given to the constructor.
                    commande.CommandText = "" +
                    "insert into commande_poseur_paye " +
                    "values(null, @idCommPoseurDtl, @IdPaiementPoseur, @mtn);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <returns>Vrai si l'argent a utilisé le paiementPoseur</returns>
            /// <param name="idLigneTransaction">Le uniqueid de la ligne_transaction dans ligne_transaction</param>
            /// <param name="idPaiementPoseur">L'id du paiement_poseur a voir dans paiemenr_poseur</param>
            public static bool Exist(int idLigneTransaction, int idPaiementPoseur)
            {
                // The link to the billing line goes through the detail row. A payment counts when
                // any detail of that line carries it.
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                connexion.Commande.Parameters.Add("@idPaiementPoseur", MySqlDbType.Int32).Value = idPaiementPoseur;
                connexion.Commande.CommandText = "" +
                "select p.idcommande_poseur_paye from commande_poseur_paye as p " +
                "join commande_poseur_detail as dtl on dtl.idcommande_poseur_detail = p.idcommande_poseur_detail and dtl.idlignetransaction = @idLigneTransac " +
                "where p.idpaiement_poseur = @idPaiementPoseur limit 1;";
                MySqlDataReader reader = connexion.ExecuteReader();

                bool exist = reader.HasRows;
                connexion.Fermer();
                connexion.ViderParametres();
                return exist;
            }

            /// <summary>
            /// Supprime l'instance de l'argent paye au poseur dans la base de donnees
            /// </summary>
            /// <param name="idLigneTransac">Le uniqueid de la ligne_transaction dans ligne_transaction</param>
            /// <param name="idPaiementPoseur">L'id du paiement_poseur a voir dans paiemenr_poseur</param>
            public static void Delete(int idLigneTransac, int idPaiementPoseur)
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                connexion.Commande.Parameters.Add("@idPaiementPoseur", MySqlDbType.Int32).Value = idPaiementPoseur;
                // In MySQL's multi-table DELETE, naming only p removes rows from
                // commande_poseur_paye. The joined detail rows stay.
                connexion.Commande.CommandText = "" +
                "delete p from commande_poseur_paye as p " +
                "join commande_poseur_detail as dtl on dtl.idcommande_poseur_detail = p.idcommande_poseur_detail and dtl.idlignetransaction = @idLigneTransac " +
                "where p.idpaiement_poseur = @idPaiementPoseur;";
                connexion.ExecuteNonQuery();
            }

            /// <returns>Retourne le montant total payee au poseur dans la base de donnees</returns>
            /// <param name="idCommandePoseur">L'id de la commande poseur</param>
            /// <param name="idLigneTransaction">L'id de la ligne de la transaction</param>
            public static decimal GetTotalPaye(int idCommandePoseur, int idLigneTransaction)
            {
                connexion.Commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommandePoseur;
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                // The total is limited to one order and one billing line. For example, payments of
                // 100 and 50 on that pair give 150.
                connexion.Commande.CommandText = "" +
                "select sum(p.montant) from commande_poseur_paye as p " +
                "join commande_poseur_detail as dtl on dtl.idcommande_poseur_detail = p.idcommande_poseur_detail " +
                "where dtl.idlignetransaction = @idLigneTransac and dtl.idcommande_poseur = @idCommPoseur;";
                MySqlDataReader reader = connexion.ExecuteReader();
                decimal montant = 0;
                // SUM over no rows returns NULL, which is read as 0 here instead of throwing.
                if (reader.Read() && !reader.IsDBNull(0))
                    montant = reader.GetDecimal(0);
                connexion.Fermer();
                connexion.ViderParametres();
                return montant;
            }
            #endregion database
        }
        #endregion Paye

        #region Installations
        /// <summary>
        /// An installation line offered for an order, with its sold and granted quantities and
        /// costs side by side.
        /// </summary>
        public class Installations
        {
            public int IdLigneTransaction;
            public int IdUniteMesure;
            public int IdCommandePoseurDetail;
            public int IdTransactionEnsemble;
            public int? IdInstallationDetaille;
            public string Ligne;
            public string Code;
            public string Description;
            public string UM;
            public string Note;
            public string LigneAffichage;
            public decimal Quantite;
            public decimal QuantiteOctroye;
            public decimal Cout;
            public decimal CoutOctroye;
            public bool Selectionner;
            public bool Bloquer;

            /// <returns>Constructeur des installations</returns>
            /// <param name="idLigneTransac">ID de la ligne sur la facture</param>
            /// <param name="idInsDtl">ID des installations detailles</param>
            public Installations(int idLigneTransac, int? idInsDtl)
            {
                IdLigneTransaction = idLigneTransac;
                IdInstallationDetaille = idInsDtl;
            }

            /// <summary>
            /// Supprime l'instance courante de la base de donnees
            /// </summary>
            public void Delete()
            {
                // Deletes the detail row named by IdCommandePoseurDetail. IdLigneTransaction has
                // no part in it, so other details of the same line remain.
                using (Connexion c = new Connexion())
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCommandePoseurDetail;
                    commande.CommandText = "" +
                    "delete from commande_poseur_detail where idcommande_poseur_detail = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        #endregion Installations

        #region Consultation
        /// <summary>
        /// Classe servant pour la consultation des commandes poseurs
        /// </summary>
        public class Consultation
        {
            /// <summary>
            /// Ways to group rows when orders are listed: by reference, by supplier or by
            /// installation.
            /// </summary>
            public enum GrouperPar
            {
                reference,
                fournisseur,
                installation
            }

            public enum TypeLigne
            {
                detail,
                entete
            }

            public int IdCommandePoseur { get; set; }
            public int IdCommandePoseurDetail { get; set; }
            public int IdLigneTransaction { get; set; }
            public int IdInstallationDetaille { get; set; }
            public int IdFournisseur { get; set; }
            public int IdUniteMesure { get; set; }
            public string Reference { get; set; }
            public string Fournisseur { get; set; }
            public string Ligne { get; set; }
            public string Code { get; set; }
            public string Installation { get; set; }
            /// <summary>
            /// Holds the stored unit. The getter below returns it for every supplier type except
            /// employees.
            /// </summary>
            private string um;
            public string UM
            {
                get
                {
                    // Lines of an employee supplier always show "HR", whatever unit was stored.
                    if (TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.Type.employe)
                        return "HR";
                    else
                        return um;
                }
                set { um = value; }
            }
            public DateTime DebutTravaux { get; set; }
            public DateTime FinTravaux { get; set; }
            public decimal Quantite { get; set; }
            public decimal Cout { get; set; }
            public decimal TotalEntete { get; set; }
            public decimal Budget { get; set; }
            public decimal Octroye { get; set; }
            public decimal Paye { get; set; }
            public decimal QteTotale { get; set; }
            public decimal QteOctroyee { get; set; }
            public RENSATIX.Comptabilite.Fournisseur.Type TypeFournisseur { get; set; }
            public bool Selectionner { get; set; }

            /// <summary>
            /// Rounds half away from zero. For example, 2.5 × 3.25 = 8.125 gives 8.13, where the
            /// default banker's rounding would give 8.12.
            /// </summary>
            public decimal Total { get { return Math.Round(Quantite * Cout, 2, MidpointRounding.AwayFromZero); } }
            /// <summary>
            /// What is left of the budget. For example, Budget 1000 with 750 granted gives 250, and
            /// the result is negative when more was granted than budgeted.
            /// </summary>
            public decimal Balance { get { return Budget - Octroye; } }
            /// <summary>
            /// Same difference in quantities. For example, 40 sold and 25 granted leaves 15.
            /// </summary>
            public decimal BalanceQuantite { get { return QteTotale - QteOctroyee; } }
            public TypeLigne TypeDeLigne;

            /// <summary>
            /// Already-formatted text for display. These strings are only set by callers and are
            /// not derived from the numbers above.
            /// </summary>
            public string QteVendueString { get; set; }
            public string CoutString { get; set; }
            public string TotalString { get; set; }
            public string QteOctroyeString { get; set; }
            public string OctroyeString { get; set; }
            public string DifferenceString { get; set; }
            public string PayeAuFSString { get; set; }
        }
        #endregion Consultation

        #region types enum

        /// <summary>
        /// Saved as its integer value in type_commande: commande is 0 and heure is 1. Reordering or
        /// inserting members would change what the stored numbers mean.
        /// </summary>
        public enum Type
        {
            commande,
            heure
        }

        public enum TypeDeCommande
        {
            poseReguliere,
            controleInstallation,
            installationDetaille
        }
        #endregion types enum
    }
}
