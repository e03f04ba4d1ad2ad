/*
 * Maps rows of the livraisons table to Livraisons objects and back, and holds the static queries
 * and bulk status updates run on deliveries, on their schedule occurrences and on their processed
 * quantities. Most operations come in two forms. One opens its own Connexion and closes it after
 * the statement. The other runs on a MySqlCommand owned by the caller, which must already be open,
 * and only clears its parameters afterwards so the caller can chain more statements on that
 * connection. An instance gets its IdLivraison from Insert, and every instance update targets that
 * key. UpdateStatutEtDate is the central flow, carrying a status and a date from the delivery to
 * its occurrences, to the SuiviHoraire log and to the schedule details.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Livraisons
    {
        /// <summary>
        /// Backing fields for the livraisons columns. idLivraison, idTransaction and numero have no
        /// setter, so only the constructor, the list readers and Insert fill them. A new delivery's
        /// key therefore stays 0 until Insert stores the generated id. modeLivraison and statut
        /// hold raw integers. statut holds a typeentite id, as the status statements further down
        /// show by writing typeentite.id into livraisons.statut.
        /// </summary>
        private int idLivraison,
                    idFournService,
                    idTransaction,
                    idOccurence,
                    modeLivraison,
                    statut,
                    idOccurenceLivraison;
        /// <summary>
        /// date starts as DateTime.MinValue, which is the same value as the new DateTime(1, 1, 1)
        /// that UpdateStatutEtDate and GetDateParNumero use to mean that no date was given.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// commentaire can be null on a new object. The insert methods turn null into an empty
        /// string before binding it. Update and UpdateCommentaire bind it without that replacement.
        /// </summary>
        private string numero, 
                       commentaire;
        /// <summary>
        /// All three flags are written as 0 or 1 through Convert.ToInt16 and read back by the list
        /// readers with Convert.ToBoolean on an Int16, so any non-zero stored value reads as true.
        /// </summary>
        private bool imprime, 
                     docRemis, 
                     materielSurPlace;

        /// <summary>
        /// gerer en interne par la bdd
        /// </summary>
        private TypeLivraison typeDeLivraison;

        public string TempsReserve;

        //Accesseurs
        public int IdLivraison { get => idLivraison; }
        /// <summary>
        /// IdTransaction is set only by the constructor. No method in this class moves a delivery
        /// to another transaction, and Update does not write the idtransaction column.
        /// </summary>
        public int IdTransaction { get => idTransaction; }
        public int IdFournService
        {
            get => idFournService;
            set => idFournService = value;
        }
        public int IdOccurence
        {
            get => idOccurence;
            set => idOccurence = value;
        }
        /// <summary>
        /// IdSuccursale is an auto-property with no backing field, unlike its neighbours. It is
        /// written to the idsuccursale column and read back from column 14.
        /// </summary>
        public int IdSuccursale { get; set; }
        public DateTime Date
        {
            get => date;
            set => date = value;
        }
        /// <summary>
        /// Numero is read-only. A new number is computed by GetProchainNumLivraison and has to be
        /// passed to the constructor before Insert, because no update method writes the numero
        /// column.
        /// </summary>
        public string Numero { get => numero;  }
        public string Commentaire
        {
            get => commentaire;
            set => commentaire = value;
        }
        /// <summary>
        /// ModeDeLivraison maps to the mode column. This class stores and reads the value but never
        /// interprets it.
        /// </summary>
        public int ModeDeLivraison
        {
            get => modeLivraison;
            set => modeLivraison = value;
        }
        public bool Imprime
        {
            get => imprime;
            set => imprime = value;
        }
        /// <summary>
        /// Setting Statut changes only the object. It reaches the database through Insert or
        /// UpdateStatut, and Update leaves the stored status alone.
        /// </summary>
        public int Statut
        {
            get => statut;
            set => statut = value;
        }
        public int IdOccurenceLivraison
        {
            get => idOccurenceLivraison;
            set => idOccurenceLivraison = value;
        }
        /// <summary>
        /// Setting TypeDeLivraison changes only the object. Insert, Update and UpdateTypeLivraison
        /// store it as the enum's integer value, and the readers cast the stored Int16 back to the
        /// enum.
        /// </summary>
        public TypeLivraison TypeDeLivraison 
        {
            get => typeDeLivraison;
            set => typeDeLivraison = value;
        }
        public bool DocRemis
        {
            get => docRemis;
            set => docRemis = value;
        }
        public bool MaterielSurPlace
        {
            get => materielSurPlace;
            set => materielSurPlace = value;
        }

        /// <summary>
        /// These three strings map to nullable columns that the readers copy only when not DBNull,
        /// so null here means the column was NULL or the value was never set.
        /// </summary>
        public string NbreUnites { get; set; }
        public string Etages { get; set; }
        public string HeuresReserveAscenceur { get; set; }


        /// <summary>
        /// Constructeur d'une livraison.
        /// </summary>
        /// <param name="idLivraison">L'identifiant de la livraison</param>
        /// param name="idTransac">L'identifiant de la transaction relier à la livraison</param>
        /// <param name="num">Le numéro de la livraison</param>
        /// <param name="statut">Le statut de la livraison</param>
        /// <param name="type">Le type de la livraison</param>
        public Livraisons(int idLivraison, int idTransac, string num, int statut, TypeLivraison type)
        {
            // Only the five identity values are set here. Every other field keeps its default (0,
            // false, null or DateTime.MinValue) until it is set through a property or through an
            // object initializer, which is how the list readers below fill the rest.
            this.idLivraison = idLivraison;
            this.idTransaction = idTransac;
            this.numero = num;
            this.statut = statut;
            this.typeDeLivraison = type;
        }

        //Méthodes
        /// <summary>
        /// Insert la livraison dans la base de données.
        /// </summary>
        public void Insert()
        {
            // A null comment becomes an empty string before binding, so a newly inserted row gets
            // text in commentaire rather than a null value.
            if (commentaire == null)
                commentaire = string.Empty;

            if (String.IsNullOrWhiteSpace(NbreUnites))
                NbreUnites = NbreUnites;

            if (String.IsNullOrWhiteSpace(Etages))
                Etages = Etages;

            if (String.IsNullOrWhiteSpace(HeuresReserveAscenceur))
                HeuresReserveAscenceur = HeuresReserveAscenceur;

            // Connexion(true) gets no database or address, unlike InsertMobile. The using block
            // disposes the Connexion once the insert and the key read are done.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                // Parameters are named and typed. Booleans go in as Int16 0 or 1, the enum as its
                // underlying integer, and the date with MySqlDbType.Date.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournService;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
                commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLivraison;
                commande.Parameters.Add("@imprime", MySqlDbType.Int16).Value = Convert.ToInt16(imprime);
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                commande.Parameters.Add("@idOccLiv", MySqlDbType.Int32).Value = idOccurenceLivraison;
                commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)typeDeLivraison;
                commande.Parameters.Add("@doc", MySqlDbType.Int16).Value = Convert.ToInt16(docRemis);
                commande.Parameters.Add("@matSurPlace", MySqlDbType.Int16).Value = Convert.ToInt16(materielSurPlace);
                commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@nbreunites", MySqlDbType.String).Value = NbreUnites;
                commande.Parameters.Add("@etages", MySqlDbType.String).Value = Etages;
                commande.Parameters.Add("@heuresreserves", MySqlDbType.String).Value = HeuresReserveAscenceur;

                // The statement names no columns, so the values must follow the table's physical
                // column order exactly: a null key first, then numero, supplier, transaction,
                // date, mode and so on, the same order the readers use as indexes 0 to 17. Adding
                // or reordering a column in livraisons means changing every positional insert and
                // reader in this class.
                commande.CommandText = "insert into livraisons values(null, @num, @idFourn, @idTransac, @date, @mode, @imprime, @commentaire, @idOcc, @statut, @idOccLiv, @type, @doc, @matSurPlace, @idsuccursale,@nbreunites,@etages,@heuresreserves);";


                // The connection is opened for this one statement and closed right after it.
                // Callers that need several statements on one connection use the MySqlCommand
                // overload instead.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                // LastInsertedId is the key the server generated for the null first value. Storing
                // it in idLivraison makes later update calls on this object target the new row.
                // Calling Insert twice inserts a second row and replaces the stored key with the
                // newer one.
                idLivraison = Convert.ToInt32(commande.LastInsertedId);
            }
        }
        /// <summary>
        /// Insert la livraison dans la base de donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void Insert(MySqlCommand commande)
        {
            // Same null-comment replacement as the parameterless Insert, so both forms write the
            // same values for the same object.
            if (commentaire == null)
                commentaire = string.Empty;

            if (String.IsNullOrWhiteSpace(NbreUnites))
                NbreUnites = NbreUnites;

            if (String.IsNullOrWhiteSpace(Etages))
                Etages = Etages;

            if (String.IsNullOrWhiteSpace(HeuresReserveAscenceur))
                HeuresReserveAscenceur = HeuresReserveAscenceur;

            // The caller owns this command and its connection, which must already be open. Nothing
            // here opens, closes or disposes it, so the insert can run alongside the caller's
            // other statements on that connection.
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLivraison;
            commande.Parameters.Add("@imprime", MySqlDbType.Int16).Value = Convert.ToInt16(imprime);
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
            commande.Parameters.Add("@idOccLiv", MySqlDbType.Int32).Value = idOccurenceLivraison;
            commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)typeDeLivraison;
            commande.Parameters.Add("@doc", MySqlDbType.Int16).Value = Convert.ToInt16(docRemis);
            commande.Parameters.Add("@matSurPlace", MySqlDbType.Int16).Value = Convert.ToInt16(materielSurPlace);
            commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@nbreunites", MySqlDbType.String).Value = NbreUnites;
            commande.Parameters.Add("@etages", MySqlDbType.String).Value = Etages;
            commande.Parameters.Add("@heuresreserves", MySqlDbType.String).Value = HeuresReserveAscenceur;


            commande.CommandText = "insert into livraisons values(null, @num, @idFourn, @idTransac, @date, @mode, @imprime, @commentaire, @idOcc, @statut, @idOccLiv, @type, @doc, @matSurPlace, @idsuccursale,@nbreunites,@etages,@heuresreserves);";
            // If the insert throws, the Clear below is not reached and these parameters stay on
            // the caller's command.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            // The key is read from the caller's command right after execution, so it is this
            // insert's key only when no other statement has run on the command in between.
            idLivraison = Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Insert la livraison dans les tables correspondantes.
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void InsertMobile(string database = null, string address = null)
        {
            // Normalises the comment the same way as the other insert forms.
            if (commentaire == null)
                commentaire = string.Empty;

            if (String.IsNullOrWhiteSpace(NbreUnites))
                NbreUnites = NbreUnites;

            if (String.IsNullOrWhiteSpace(Etages))
                Etages = Etages;

            if (String.IsNullOrWhiteSpace(HeuresReserveAscenceur))
                HeuresReserveAscenceur = HeuresReserveAscenceur;

            // database and address are passed to Connexion, so the caller can aim the insert at a
            // chosen database and server. Insert without arguments uses Connexion(true) instead.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournService;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
                commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLivraison;
                commande.Parameters.Add("@imprime", MySqlDbType.Int16).Value = Convert.ToInt16(imprime);
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                commande.Parameters.Add("@idOccLiv", MySqlDbType.Int32).Value = idOccurenceLivraison;
                commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)typeDeLivraison;
                commande.Parameters.Add("@doc", MySqlDbType.Int16).Value = Convert.ToInt16(docRemis);
                commande.Parameters.Add("@matSurPlace", MySqlDbType.Int16).Value = Convert.ToInt16(materielSurPlace);
                commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@nbreunites", MySqlDbType.String).Value = NbreUnites;
                commande.Parameters.Add("@etages", MySqlDbType.String).Value = Etages;
                commande.Parameters.Add("@heuresreserves", MySqlDbType.String).Value = HeuresReserveAscenceur;
                // Same positional statement as the other two insert forms, so a change in the
                // livraisons columns has to be made in all three.
                commande.CommandText = "insert into livraisons values(null, @num, @idFourn, @idTransac, @date, @mode, @imprime, @commentaire, @idOcc, @statut, @idOccLiv, @type, @doc, @matSurPlace, @idsuccursale,@nbreunites,@etages,@heuresreserves);";


                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                // The generated key is stored as in Insert, so this object can then be updated by
                // id.
                idLivraison = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Met a jours les données d'une livraison dans la base de données.
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void Update(string database = null, string address = null)
        {

            // Rewrites every editable column in one statement from the current field values. A
            // field that was never loaded or set on this object is written back as its default,
            // for example 0 for IdSuccursale or null for NbreUnites.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                // numero, idtransaction, imprime and statut are not in this statement, so they
                // keep their stored values. imprime and statut change only through UpdateImprime,
                // UpdateStatut and the static status methods.
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournService;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                // Unlike the insert methods, a null commentaire is not replaced with an empty
                // string here.
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
                commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLivraison;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
                commande.Parameters.Add("@idOccLiv", MySqlDbType.Int32).Value = idOccurenceLivraison;
                commande.Parameters.Add("@doc", MySqlDbType.Int16).Value = Convert.ToInt16(docRemis);
                commande.Parameters.Add("@typeLiv", MySqlDbType.Int16).Value = (int)typeDeLivraison;
                commande.Parameters.Add("@matSurPlace", MySqlDbType.Int16).Value = Convert.ToInt16(materielSurPlace);
                commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@nbreunites", MySqlDbType.String).Value = NbreUnites;
                commande.Parameters.Add("@etages", MySqlDbType.String).Value = Etages;
                commande.Parameters.Add("@heuresreserves", MySqlDbType.String).Value = HeuresReserveAscenceur;

                // The WHERE clause uses idLivraison. On an object that was never inserted or
                // loaded, the key is 0 and the statement only matches a row whose key is 0.
                commande.CommandText = "update livraisons set idfourn_service = @idFourn, date = @date, mode = @mode, commentaire = @commentaire, idoccurence = @idOcc, idoccurence_livraison = @idOccLiv, doc_remis = @doc, type = @typeLiv, materiel_sur_place = @matSurPlace, idsuccursale = @idsuccursale,nbre_unites = @nbreunites,etages = @etages,heures_reserve_ascenseur = @heuresreserves where idlivraisons = @idLiv;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours les données d'une livraison dans la base de données.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void Update(MySqlCommand commande)
        {
            // Same column set and WHERE clause as the connection-owning Update, run on the
            // caller's already open command.
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLivraison;
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
            commande.Parameters.Add("@idOccLiv", MySqlDbType.Int32).Value = idOccurenceLivraison;
            commande.Parameters.Add("@doc", MySqlDbType.Int16).Value = Convert.ToInt16(docRemis);
            commande.Parameters.Add("@typeLiv", MySqlDbType.Int16).Value = (int)typeDeLivraison;
            commande.Parameters.Add("@matSurPlace", MySqlDbType.Int16).Value = Convert.ToInt16(materielSurPlace);
            commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@nbreunites", MySqlDbType.String).Value = NbreUnites;
            commande.Parameters.Add("@etages", MySqlDbType.String).Value = Etages;
            commande.Parameters.Add("@heuresreserves", MySqlDbType.String).Value = HeuresReserveAscenceur;

            commande.CommandText = "update livraisons set idfourn_service = @idFourn, date = @date, mode = @mode, commentaire = @commentaire, idoccurence = @idOcc, idoccurence_livraison = @idOccLiv, doc_remis = @doc, type = @typeLiv, materiel_sur_place = @matSurPlace, idsuccursale = @idsuccursale,nbre_unites = @nbreunites,etages = @etages,heures_reserve_ascenseur = @heuresreserves where idlivraisons = @idLiv;";
            // The affected-row count is ignored, so a key that matches no row goes unreported.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours le type de livraison d'une livraison donnée.
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateTypeLivraison(string database = null, string address = null)
        {
            // Writes only the type column and leaves status and occurrence links untouched.
            // AnnuleBL and ReactiverBL are the paths that change the type together with the
            // status.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@typeLiv", MySqlDbType.Int16).Value = (int)typeDeLivraison;

                commande.CommandText = "update livraisons set type = @typeLiv where idlivraisons = @id ;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours le type de livraison d'une livraison donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateTypeLivraison(MySqlCommand commande)
        {
            // Caller-owned command form. @id and @typeLiv are cleared afterwards so the caller can
            // add the same names for its next statement.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@typeLiv", MySqlDbType.Int16).Value = (int)typeDeLivraison;

            commande.CommandText = "update livraisons set type = @typeLiv where idlivraisons = @id ;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours le commentaire d'une livraison donnée.
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateCommentaire(string database = null, string address = null)
        {
            // Writes only commentaire. The value is bound as it is, without the empty-string
            // replacement the insert methods apply.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;

                commande.CommandText = "update livraisons set commentaire = @commentaire where idlivraisons = @id ;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours le commentaire d'une livraison donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateCommentaire(MySqlCommand commande)
        {
            // Caller-owned command form of the comment update.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;

            commande.CommandText = "update livraisons set commentaire = @commentaire where idlivraisons = @id;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours le statut d'une livraison donnée.
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateStatut(string database = null, string address = null)
        {
            // Writes only livraisons.statut. Linked occurrences and schedule details are not
            // touched, whereas UpdateStatutEtDate also updates them.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;

                commande.CommandText = "update livraisons set statut = @statut where idlivraisons = @id ;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        ///  Met a jours le statut d'une livraison donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateStatut(MySqlCommand commande)
        {
            // Caller-owned command form of the status update.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;

            commande.CommandText = "update livraisons set statut = @statut where idlivraisons = @id ;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours du boolean imprime d'une livraison donnée.
        /// </summary>
        public void UpdateImprime()
        {
            // Connexion(true) takes no database or address, so this always uses the default
            // connection, unlike the other Update methods that accept both.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                // imprime is sent as 0 or 1.
                commande.Parameters.Add("@imprime", MySqlDbType.Int16).Value = Convert.ToInt16(imprime);

                // The delivery key is written into the SQL text as its integer string rather than
                // bound as a parameter. Only @imprime is a parameter.
                commande.CommandText = "update livraisons set imprime = @imprime where idlivraisons = " + idLivraison.ToString() + ";";


                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours du boolean imprime d'une livraison donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateImprime(MySqlCommand commande)
        {
            // Caller-owned command form of the same statement.
            commande.Parameters.Add("@imprime", MySqlDbType.Int16).Value = Convert.ToInt16(imprime);

            commande.CommandText = "update livraisons set imprime = @imprime where idlivraisons = " + idLivraison.ToString() + ";";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours l'id de l'occurence lié a la livraison
        /// </summary>
        public void UpdateOccurence()
        {
            // Changes only idoccurence. The delivery's date stays as it is, unlike in
            // UpdateDateEtOccurence and the static UpdateDate.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = idOccurence;

                commande.CommandText = "update livraisons set idoccurence = @occ where idlivraisons = " + idLivraison.ToString() + ";";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours l'id de l'occurence lié a la livraison
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateOccurence(MySqlCommand commande)
        {
            // Caller-owned command form. The key is again concatenated into the text, and only
            // @occ is bound.
            commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = idOccurence;

            commande.CommandText = "update livraisons set idoccurence = @occ where idlivraisons = " + idLivraison.ToString() + ";";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours l'id de l'occurence lié a la livraison
        /// </summary>
        public void UpdateOccurenceLivraison()
        {
            // Changes only idoccurence_livraison, the second occurrence link that several
            // occurrence queries below check alongside idoccurence.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = idOccurenceLivraison;

                commande.CommandText = "update livraisons set idoccurence_livraison = @occ where idlivraisons = " + idLivraison.ToString() + ";";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours l'id de l'occurence lié a la livraison
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateOccurenceLivraison(MySqlCommand commande)
        {
            // Caller-owned command form of the same change.
            commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = idOccurenceLivraison;

            commande.CommandText = "update livraisons set idoccurence_livraison = @occ where idlivraisons = " + idLivraison.ToString() + ";";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours l'id du fournisseur service lié a la livraison
        /// </summary>
        public void UpdateFournService()
        {
            // Changes the supplier of this one delivery. The static UpdateFourn changes it for
            // every delivery linked to an occurrence.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;

                commande.CommandText = "update livraisons set idfourn_service = @idFs where idlivraisons = @idLiv;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours l'id du fournisseur service lié a la livraison
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateFournService(MySqlCommand commande)
        {
            // Caller-owned command form with the same two bound parameters.
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;

            commande.CommandText = "update livraisons set idfourn_service = @idFs where idlivraisons = @idLiv;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Retourne le type de la livraison sous forme de chaine de characteres
        /// </summary>
        /// <param name="impression">Les prochaines infos serviront à imprimer un document</param>
        /// <returns>Retourne le type de la livraison sous forme de chaine de characteres</returns>
        public string TypeLivraisonToString(bool impression, bool? isAnglais = null, Usager usager = null)
        {
            // When isAnglais is omitted, Langue.IsAnglais decides. Passing a value lets a caller,
            // such as print code, force a language regardless of the current setting.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            // usager defaults to the signed-in user and is used only for the remisParVous text
            // when impression is true.
            if (usager == null)
                usager = Auth.Usager;

            // Any value other than true, including false, selects the French labels. After the
            // default above, isAnglais is no longer null.
            if (isAnglais == true)
                switch (typeDeLivraison)
                {
                    case TypeLivraison.annule:
                        return "Canceled";
                    case TypeLivraison.cueilletteUlterieur:
                        return "Upcoming pickup";
                    case TypeLivraison.fermer:
                        return "Closed";
                    case TypeLivraison.livraisonAvantInstallation:
                        return "Delivery before an installation";
                    case TypeLivraison.livraison:
                        return "Delivery";
                    case TypeLivraison.installation:
                        return "Installation";
                    case TypeLivraison.rammasseChezFournisseur:
                        return "Pickup to the supplier";
                    case TypeLivraison.remisParEntrepot:
                        return "Immediate pickup given and prepared by the warehouse";
                    case TypeLivraison.remisParVous:
                        
                        // For printing, the user's first and last name are inserted. A user with
                        // Prenom "A" and Nom "B" gives "Immediate pickup given by A B". On screen,
                        // a generic label is returned instead.
                        if (impression)
                            return string.Format("Immediate pickup given by {0} {1}" ,usager.Prenom, usager.Nom);
                        else
                            return "Immediate pickup given by the current user";

                    case TypeLivraison.factureDirecte:
                        return "Pickup";
                }
            else
                switch (typeDeLivraison)
                {
                    case TypeLivraison.annule:
                        return "Annulé";
                    case TypeLivraison.cueilletteUlterieur:
                        return "Cueillette à venir";
                    case TypeLivraison.fermer:
                        return "Fermé";
                    case TypeLivraison.livraisonAvantInstallation:
                        return "Livraison avant une installation";
                    case TypeLivraison.livraison:
                        return "Livraison";
                    case TypeLivraison.installation:
                        return "Installation";
                    case TypeLivraison.rammasseChezFournisseur:
                        return "Cueillette ramassée chez le fournisseur";
                    case TypeLivraison.remisParEntrepot:
                        return "Cueillette immédiate remise et préparée par l'entrepôt";
                    case TypeLivraison.remisParVous:
                        if (impression)
                            return string.Format("Cueillette immédiate remise par {0} {1}", usager.Prenom, usager.Nom);
                        else
                            return "Cueillette immédiate remise par l'usager en cours";
                    case TypeLivraison.factureDirecte:
                        return "Cueillette";
                }

            // The enum members that have no case, desactiver and sansFacture, fall through to an
            // empty string in both languages.
            return string.Empty;
        }

        /// <summary>
        /// Définit le prochain statut de la livraison de type installation ou livraison
        /// </summary>
        /// <returns>ruturn le type d'entité du prochain statut</returns>
        public TypeEntite DeterminerPretAPartir()
        {
            // Both possible results are looked up by Numero in the cached status list. List.Find
            // returns null when an entry is absent, and that null would then be returned to the
            // caller.
            TypeEntite statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8);
            TypeEntite exp = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3);

            // lstTemp holds the delivery's detail lines, with the true argument passed through to
            // GetLstDetailLivraison as given. lstPrepares holds the processed records stored for
            // this delivery.
            List<LivraisonsLocalisation> lstTemp = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstDetailLivraison(idLivraison, true);

            List<LivraisonsLocalisation.Traite> lstPrepares = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonsTraites(idLivraison, null, null);
            // First test: fewer processed records than distinct transaction lines with a
            // non-negative delivered quantity means some line has no record yet. Three detail rows
            // over two lines need at least two records. With one record, the Numero 8 status is
            // returned. Second test: the sum of non-negative QteReellePrepare must reach the sum
            // of non-negative QteLivree. With 10 delivered and 9 prepared, the result is still the
            // Numero 8 status.
            if (lstPrepares.Count < lstTemp.FindAll(l => l.QteLivree >= 0).GroupBy(t => t.IdDetailTransaction).ToList().Count)
                return statut;
            else if (Convert.ToDecimal(lstPrepares.FindAll(t => t.QteReellePrepare >= 0).Sum(t => t.QteReellePrepare)) < lstTemp.FindAll(l => l.QteLivree >= 0).Sum(l => l.QteLivree))
                return statut;

            // Reached only when every line has a record and the prepared quantities cover the
            // delivered ones, so the Numero 3 status is returned.
            return exp;
        }
        /// <summary>
        /// Définit le prochain statut de la livraison de type rammasser ou remis par entrepot
        /// </summary>
        /// <returns>ruturn le type d'entité du prochain statut</returns>
        public TypeEntite DeterminerExpedie()
        {
            // Same two tests as DeterminerPretAPartir, but on expedited quantities. The result is
            // the Numero 7 status when something is missing and the Numero 4 status when
            // everything is covered.
            TypeEntite statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7);
            TypeEntite exp = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);

            List<LivraisonsLocalisation> lstTemp = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstDetailLivraison(idLivraison, true);

            List<LivraisonsLocalisation.Traite> lstPrepares = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonsTraites(idLivraison, null, null);
            // The expedited sum is rounded to four decimals, away from zero on a midpoint, before
            // it is converted to decimal. A sum of 4.99999 becomes 5.0000 and no longer counts as
            // short of 5 delivered units. The prepared sum in DeterminerPretAPartir is compared
            // without rounding.
            if (lstPrepares.Count < lstTemp.FindAll(l => l.QteLivree >= 0).GroupBy(t => t.IdDetailTransaction).ToList().Count)
                return statut;
            else if (Convert.ToDecimal(Math.Round(lstPrepares.FindAll(t => t.QteReelleExpedie >= 0).Sum(t => t.QteReelleExpedie), 4, MidpointRounding.AwayFromZero)) < lstTemp.FindAll(l => l.QteLivree >= 0).Sum(l => l.QteLivree))
                return statut;

            // Returned when no processed record is missing and the rounded expedited total reaches
            // the delivered total.
            return exp;
        }

        /// <summary>
        /// Met a jours la date et l'occurence a laquel la livraison est attaché
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateDateEtOccurence(string database = null, string address = null)
        {
            // Moves this delivery to another occurrence and date in one statement. The public
            // properties used here return the same fields as the other methods use.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = IdOccurence;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;

                commande.CommandText = "update livraisons set idoccurence = @occ,date = @date where idlivraisons = @id ;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours la date et l'occurence a laquel la livraison est attaché
        /// </summary>
        /// <param name="commande">La commande sql</param>
        public void UpdateDateEtOccurence(MySqlCommand commande)
        {
            // Caller-owned command form that binds the same three values.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraison;
            commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = IdOccurence;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;

            commande.CommandText = "update livraisons set idoccurence = @occ,date = @date where idlivraisons = @id ;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met a jours l'id de l'occurence lié a la livraison
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateOccurenceLivraisonMobile(string database = null, string address = null)
        {
            // Same statement as UpdateOccurenceLivraison, but the key is bound as @id and the
            // Connexion is built from the database and address arguments.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = IdOccurenceLivraison;

                commande.CommandText = "update livraisons set idoccurence_livraison = @occ where idlivraisons = @id ;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met a jours l'id de l'occurence lié a la livraison
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateOccurenceMobile(string database = null, string address = null)
        {
            // Same statement as UpdateOccurence, with a bound key and a Connexion built from
            // database and address.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = IdOccurence;

                commande.CommandText = "update livraisons set idoccurence = @occ where idlivraisons = @id ;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Met a jours l'id du fournisseur service lié a la livraison
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateFournServiceMobile(string database = null, string address = null)
        {
            // Same change as UpdateFournService, on the Connexion chosen by database and address.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;

                commande.CommandText = "update livraisons set idfourn_service = @idFs where idlivraisons = @id ;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Met a jours le iduusager et la date d'expedition d'une livraison
        /// </summary>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public void UpdateDocRemis(string database = null, string address = null)
        {
            // Writes only doc_remis. The flag is bound as Bit with the bool itself, whereas Insert
            // and Update send the same column as an Int16 0 or 1.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idlivraison", MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@doc_remis", MySqlDbType.Bit).Value = DocRemis;

                commande.CommandText = "UPDATE livraisons SET doc_remis = @doc_remis WHERE idlivraisons = @idlivraison;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Recherche le prochain numéro de livraison.
        /// </summary>
        /// <param></param>
        /// <returns></returns>
        public static string GetProchainNumLivraison(int idTransaction)
        {
            // A number is the transaction's billing reference, a dash, and one more than the count
            // of deliveries already stored for that transaction. With reference 1045 and two
            // existing deliveries, the result is "1045-3".
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                // The count takes every delivery of the transaction, whatever its type or status.
                // The transaction id is concatenated into the text.
                commande.CommandText = "select count(idlivraisons) from livraisons where idtransaction = " + idTransaction.ToString() + ";";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                int x = 0;
                // count() with no GROUP BY returns exactly one row, so x is the count, 0 for a
                // transaction with no deliveries, which gives the suffix 1.
                if (data.Read())
                    x = data.GetInt32(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                // The billing reference is fetched only after this connection is closed, through
                // the shared database accessor.
                string retour = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransaction).ToString() + "-" + (x + 1).ToString();

                return retour;
            }
        }
        /// <summary>
        /// Recherche le prochain numéro de livraison.
        /// </summary>
        /// <param></param>
        /// <returns></returns>
        public static string GetProchainNumLivraison(MySqlCommand commande, int idTransaction)
        {
            // A fresh GetDatabase2 instance serves the reference lookup on the same caller-owned
            // command.
            GetDatabase2 GetDatabase = new GetDatabase2();
            commande.CommandText = "select count(idlivraisons) from livraisons where idtransaction = " + idTransaction.ToString() + ";";

            MySqlDataReader data = commande.ExecuteReader();
            int x = 0;
            if (data.Read())
                x = data.GetInt32(0);

            // The reader is disposed before the command is reused, because a MySQL connection
            // allows only one open reader at a time and the reference lookup below runs on this
            // same connection.
            data.Dispose();
            commande.Parameters.Clear();

			// The reference lookup runs on the caller's command, so the count and the reference
			// come from the same connection.
			string retour = GetDatabase.GetFacturation.GetReferenceParTransac(commande, idTransaction).ToString() + "-" + (x + 1).ToString();

            return retour;
        }


        public static string GetProchainNumLivraisonMobile(int idTransaction, string database = null, string address = null)
        {
            // Same numbering as GetProchainNumLivraison. database and address are passed both to
            // the count's Connexion and to the reference lookup, so both values come from the same
            // server.
            GetDatabase GetDatabase = new GetDatabase();
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.CommandText = "select count(idlivraisons) from livraisons where idtransaction = " + idTransaction.ToString() + ";";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                int x = 0;
                if (data.Read())
                    x = data.GetInt32(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                string retour = GetDatabase.GetFacturation.GetReferenceParTransac(idTransaction, database, address).ToString() + "-" + (x + 1).ToString();

                return retour;
            }
        }
        /// <summary>
        /// Recherche le numéro d'une livraison à partir de l'id pour l'avoir en paramètre.
        /// </summary>
        /// <param name="idLivraison">L'identifiant de la livraison voulue.</param>
        /// <returns></returns>
        public static string GetNumeroParLivraison(int idLivraison)
        {
            // Returns the empty string when no delivery has this key, and the first row's number
            // otherwise.
            using(Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.CommandText = "select numero from livraisons where idlivraisons = " + idLivraison.ToString() + ";";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                string matricule = string.Empty;
                if (data.Read())
                    matricule = data.GetString(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return matricule;
            }
        }
        /// <summary>
        /// Recherche le numéro d'une livraison à partir de l'id pour l'avoir en paramètre.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idLivraison">L'identifiant de la livraison voulue.</param>
        /// <returns></returns>
        public static string GetNumeroParLivraison2(MySqlCommand commande, int idLivraison)
        {
            // Command-based form. The reader is disposed here so the caller can run its next
            // statement on the same connection.
            commande.CommandText = "select numero from livraisons where idlivraisons = " + idLivraison.ToString() + ";";

            MySqlDataReader data = commande.ExecuteReader();
            string matricule = string.Empty;
            if (data.Read())
                matricule = data.GetString(0);

            data.Dispose();
            commande.Parameters.Clear();

            return matricule;
        }

        /// <summary>
        /// Recherche la date d'une livraison à partir du numéro pour l'avoir en paramètre.
        /// </summary>
        /// <param name="num">Le numéro de la livraison voulue.</param>
        /// <returns></returns>
        public static DateTime GetDateParNumero(string num)
        {
            // The number is matched with LIKE, so % and _ inside it act as wildcards. Only the
            // first matching row's date is read.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                commande.CommandText = "select date from livraisons where numero like @num;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                // DateTime(1, 1, 1) is returned when nothing matches, the same no-date value that
                // UpdateStatutEtDate tests for.
                DateTime d = new DateTime(1, 1, 1);
                if (data.Read())
                    d = data.GetDateTime(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return d;
            }
        }

        /// <summary>
        /// Recherche les numéros de livraison à partir d'un idTransaction pour les avoir en paramètre.
        /// </summary>
        /// <param name="idLivraison">L'identifiant de la transaction voulue.</param>
        /// <returns></returns>
        public static List<string> GetLstNumLivraisonPourTransaction(int idTransac)
        {
            // Returns one number per delivery row of the transaction, in the order the server
            // returns them, and an empty list when there are none.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.CommandText = "select numero from livraisons where idtransaction = " + idTransac.ToString() + ";";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                List<string> l = new List<string>();
                while (data.Read())
                {
                    l.Add(data.GetString(0));
                }
                commande.Connection.Close();
                commande.Parameters.Clear();

                return l;
            }
        }

        /// <summary>
        /// Recherche les numéro de livraison à partir d'un idOccurence.
        /// </summary>
        /// <param name="idOccurence">L'id de l'occurence</param>
        /// <returns>Une liste du numéro de livraison</returns>
        public static List<string> GetLstNumLivParIdOccurence(int idOccurence)
        {
            // A delivery qualifies when either idoccurence or idoccurence_livraison equals the id.
            // The OR is evaluated per row, so a delivery linked through both columns is still
            // listed once.
            using(Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
                commande.CommandText = "select numero from livraisons where idoccurence = @idOcc or idoccurence_livraison = @idOcc;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();

                List<string> l = new List<string>();
                while (data.Read())
                {
                    l.Add(data.GetString(0));
                }
                commande.Connection.Close();
                commande.Parameters.Clear();

                return l;
            }
        }

        /// <summary>
        /// Recherche les livraison à partir d'un idOccurence.
        /// </summary>
        /// <param name="idOcc">L'id de l'occurence</param>
        /// <returns>Une liste de livraison</returns>
        public static List<Livraisons> GetLstLivraisonParIdOccurence(int idOcc)
        {
            // Only the idoccurence link is matched here. GetLstLivraisonParIdOccurenceLivraison
            // and GetLstLivraisonParIdOccEtIdOccLiv cover the other link and both links.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                // select * is read by column position, so the table's column order must match the
                // indexes 0 to 17 used below.
                commande.CommandText = "select * from livraisons where idoccurence = @idOcc;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();

                List<Livraisons> l = new List<Livraisons>();
                while (data.Read())
                {
                    // The constructor takes the key (0), transaction (3), number (1), status (9)
                    // and type (11). The object initializer can assign the private fields directly
                    // because it runs inside the class. Columns 0 to 14 are read with no null
                    // check.
                    Livraisons temp = new Livraisons(
                        data.GetInt32(0),
                        data.GetInt32(3),
                        data.GetString(1),
                        data.GetInt32(9),
                        (TypeLivraison)data.GetInt16(11))
                    {
                        idFournService = data.GetInt32(2),
                        date = data.GetDateTime(4),
                        modeLivraison = data.GetInt32(5),
                        imprime = Convert.ToBoolean(data.GetInt16(6)),
                        commentaire = data.GetString(7),
                        idOccurence = data.GetInt32(8),
                        idOccurenceLivraison = data.GetInt32(10),
                        docRemis = Convert.ToBoolean(data.GetInt16(12)),
                        materielSurPlace= Convert.ToBoolean(data.GetInt16(13)),
                        IdSuccursale = data.GetInt32(14)
                    };

                    // The last three columns can be NULL and are copied only when present, leaving
                    // the properties null otherwise.
                    if (!data.IsDBNull(15))
                        temp.NbreUnites = data.GetString(15);

                    if (!data.IsDBNull(16))
                        temp.Etages = data.GetString(16);

                    if (!data.IsDBNull(17))
                        temp.HeuresReserveAscenceur = data.GetString(17);

                    l.Add(temp);
                }
                // Closing the connection ends the reader as well. The list is complete at this
                // point.
                commande.Connection.Close();
                commande.Parameters.Clear();

                return l;
            }
        }

        /// <summary>
        /// Same mapping as GetLstLivraisonParIdOccurence, selecting only by the
        /// idoccurence_livraison link.
        /// </summary>
        public static List<Livraisons> GetLstLivraisonParIdOccurenceLivraison(int idOcc)
        {
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.CommandText = "select * from livraisons where idoccurence_livraison = @idOcc;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();

                List<Livraisons> l = new List<Livraisons>();
                while (data.Read())
                {
                    Livraisons temp = new Livraisons(
                        data.GetInt32(0),
                        data.GetInt32(3),
                        data.GetString(1),
                        data.GetInt32(9),
                        (TypeLivraison)data.GetInt16(11))
                    {
                        idFournService = data.GetInt32(2),
                        date = data.GetDateTime(4),
                        modeLivraison = data.GetInt32(5),
                        imprime = Convert.ToBoolean(data.GetInt16(6)),
                        commentaire = data.GetString(7),
                        idOccurence = data.GetInt32(8),
                        idOccurenceLivraison = data.GetInt32(10),
                        docRemis = Convert.ToBoolean(data.GetInt16(12)),
                        materielSurPlace = Convert.ToBoolean(data.GetInt16(13)),
                        IdSuccursale = data.GetInt32(14)
                    };

                    if (!data.IsDBNull(15))
                        temp.NbreUnites = data.GetString(15);

                    if (!data.IsDBNull(16))
                        temp.Etages = data.GetString(16);

                    if (!data.IsDBNull(17))
                        temp.HeuresReserveAscenceur = data.GetString(17);

                    l.Add(temp);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();

                return l;
            }
        }

        /// <summary>
        /// Matches deliveries on either link. Each row is mapped once, even when both links equal
        /// idOcc.
        /// </summary>
        public static List<Livraisons> GetLstLivraisonParIdOccEtIdOccLiv(int idOcc)
        {
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.CommandText = "select * from livraisons where idoccurence = @idOcc or idoccurence_livraison = @idOcc;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();

                List<Livraisons> l = new List<Livraisons>();
                while (data.Read())
                {
                    Livraisons temp = new Livraisons(
                        data.GetInt32(0),
                        data.GetInt32(3),
                        data.GetString(1),
                        data.GetInt32(9),
                        (TypeLivraison)data.GetInt16(11))
                    {
                        idFournService = data.GetInt32(2),
                        date = data.GetDateTime(4),
                        modeLivraison = data.GetInt32(5),
                        imprime = Convert.ToBoolean(data.GetInt16(6)),
                        commentaire = data.GetString(7),
                        idOccurence = data.GetInt32(8),
                        idOccurenceLivraison = data.GetInt32(10),
                        docRemis = Convert.ToBoolean(data.GetInt16(12)),
                        materielSurPlace = Convert.ToBoolean(data.GetInt16(13)),
                        IdSuccursale = data.GetInt32(14)
                    };

                    if (!data.IsDBNull(15))
                        temp.NbreUnites = data.GetString(15);

                    if (!data.IsDBNull(16))
                        temp.Etages = data.GetString(16);

                    if (!data.IsDBNull(17))
                        temp.HeuresReserveAscenceur = data.GetString(17);

                    l.Add(temp);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();

                return l;
            }
        }

        /// <summary>
        /// Counts the distinct transaction lines of the numbered delivery that have a positive
        /// delivered quantity, following each line to its product and category.
        /// </summary>
        public static int GetNbreProduitParNumero(string num)
        {
            using (Connexion maconnexion = new Connexion(true))
            {

                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;

                // The category join keeps a line unless its category has mode_reservation 3 and an
                // aucune_incidence other than 5. Inner joins drop lines with no matching
                // transaction detail, product or category row. The number is matched exactly here.
                commande.CommandText = @"select count(distinct ll.iddetail_transac) from livraisons as l
        join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons and ll.qte_livree > 0
        join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac
        join produit as p on p.id = dtl.idproduit
        join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation != 3 or c.aucune_incidence = 5)
where l.numero = @num;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                int retour = 0;
                // An unknown number, or one with no qualifying lines, returns 0.
                if (data.Read() && !data.IsDBNull(0))
                    retour = data.GetInt32(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return retour;
            }
        }

        /// <summary>
        /// Met à jour l'id du fournisseur service d'une livraison donnée
        /// </summary>
        /// <param name="idOcc">Id de l'occurence de la livraison</param>
        /// <param name="idFs">Le nouveau id du fournisseur service</param>
        public static void UpdateFourn(int idOcc, int idFs)
        {
            // Sets the supplier on every delivery whose idoccurence is idOcc. Deliveries linked
            // only through idoccurence_livraison keep their current supplier.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;

                commande.CommandText = "update livraisons set idfourn_service = @idFs where idoccurence = @idOcc;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Met à jour la date d'une livraison donnée
        /// </summary>
        /// <param name="vieuxIdOcc">Id de l'occurence de la livraison</param>
        /// <param name="date">La nouvelle date de l'occurence de la livraison</param>
        /// <param name="newIdOcc">Le id de la nouvelle occurence</param>
        public static void UpdateDate(int vieuxIdOcc, DateTime date, int newIdOcc)
        {
            // Used when deliveries move from one occurrence to another, identified by the old and
            // new occurrence ids.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@vieux", MySqlDbType.Int32).Value = vieuxIdOcc;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                commande.Parameters.Add("@new", MySqlDbType.Int32).Value = newIdOcc;

                // Two statements run in one call. The first moves both date and idoccurence for
                // deliveries on the old occurrence. The second only repoints idoccurence_livraison
                // and leaves the date of those deliveries unchanged.
                commande.CommandText = @"update livraisons set date = @date, idoccurence = @new where idoccurence = @vieux;
update livraisons set idoccurence_livraison = @new where idoccurence_livraison = @vieux;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Met à jour la date d'une livraison donnée
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="vieuxIdOcc">Id de l'occurence de la livraison</param>
        /// <param name="date">La nouvelle date de l'occurence de la livraison</param>
        /// <param name="newIdOcc">Le id de la nouvelle occurence</param>
        public static void UpdateDate(MySqlCommand commande, int vieuxIdOcc, DateTime date, int newIdOcc)
        {
            // Caller-owned command form. Both statements run in the single ExecuteNonQuery call.
            commande.Parameters.Add("@vieux", MySqlDbType.Int32).Value = vieuxIdOcc;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            commande.Parameters.Add("@new", MySqlDbType.Int32).Value = newIdOcc;

            commande.CommandText = @"update livraisons set date = @date, idoccurence = @new where idoccurence = @vieux;
update livraisons set idoccurence_livraison = @new where idoccurence_livraison = @vieux;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Vérifie s'il y a des livraison lié à l'occurence.
        /// </summary>
        /// <param name="idOcc">Le id de l'occurence à vérifier</param>
        /// <returns>Si la livraison existe</returns>
        public static bool ExisteParOccurence(int idOcc)
        {
            // limit 1 stops at the first match. HasRows alone decides the result, so no row is
            // read.
            using(Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.CommandText = "select idlivraisons from livraisons where idoccurence = @idOcc or idoccurence_livraison = @idOcc limit 1;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();

                bool retour = data.HasRows;

                commande.Connection.Close();
                commande.Parameters.Clear();

                return retour;
            }
        }

        /// <summary>
        /// Met à jour le statut d'une livraison donnée
        /// </summary>
        /// <param name="idLiv">Le id de la livraison</param>
        /// <param name="statut">Le id du nouveau statut</param>
        /// <param name="idOccIns">Le id de l'occurence d'installation</param>
        /// <param name="idOccLiv">Le id de l'occurence  de livraison</param>

        public static void UpdateStatutEtDate(int idLiv,int statut, int idOccIns,DateTime dateIns,int idOccLiv,DateTime dateLiv, SuiviHoraire.Provenance prov, bool creernouvelleoccurence = false,int idnouvelleassignation = 0)
        {
            // MAJHorraire is true throughout, so each schedule block below runs whenever its other
            // conditions hold.
            bool MAJHorraire = true;

            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateIns.Date;
                // @ann and @rep hold the ids of the Numero 5 and Numero 6 statuses, and the
                // cascade statements below never overwrite occurrences in either status. If either
                // entry is missing, Find returns null and reading Id throws before any statement
                // runs.
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                // @idOcc is declared without a value and is filled in each branch before its
                // occurrence statement runs.
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32);

                // DateTime(1, 1, 1) means no installation date was given, and then only the status
                // changes. When a date is given, the delivery's own date follows dateIns, never
                // dateLiv.
                if (dateIns.Date != new DateTime(1, 1, 1).Date)
                    commande.CommandText = "update livraisons set statut = @statut, date = @date where idlivraisons = @idLiv;";
                else
                    commande.CommandText = "update livraisons set statut = @statut where idlivraisons = @idLiv;";

                // The connection stays open for all the occurrence statements below and is closed
                // only after both branches.
                commande.Connection.Open();
                commande.ExecuteNonQuery();

                // Installation occurrence branch. An idOccIns of 0 or less skips it entirely.
                if (idOccIns > 0)
                {
                    // With creernouvelleoccurence and a real installation date,
                    // ReporterOccurenceLivraison creates a new occurrence at dateIns instead of
                    // moving the existing one, and the new occurrence then carries the requested
                    // status.
                    if (creernouvelleoccurence && dateIns != new DateTime(1,1,1).Date)
                    {
                        InstallationOccurence occOrig = InstallationOccurence.GetOccurenceParId(idOccIns);
                        InstallationAssignation assig = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(idOccIns);
                        InstallationOccurence nouvelleOcc = Methodes.ReporterOccurenceLivraison(occOrig, assig, dateIns.Date, false, idLiv, idnouvelleassignation, prov);
                        nouvelleOcc.Statut = statut;                       
                        // The new occurrence's status is stored before its schedule detail is
                        // looked up, so the detail and the occurrence agree.
                        nouvelleOcc.UpdateStatut();

                        if (MAJHorraire)
                        {
                            // A new occurrence may have no schedule detail. In that case the
                            // status stays on the occurrence only, and the day's other details are
                            // not realigned.
                            Horaire.HoraireDetail dtl = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(nouvelleOcc.Id);
                            if (dtl != null)
                            {
                                dtl.IdStatut = statut;
                                dtl.UpdateStatut();
                                // false marks the installation side when aligning the day's
                                // schedule details with the status. The delivery branch passes
                                // true.
                                Singleton.GetInstance.GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraison(idLiv, idOccIns, assig.Id,statut, dateIns.Date, false);
                            }
                        }



                        // Cascade: the status is copied to other occurrences of the same
                        // assignation that no other delivery points to, that are not in the @ann
                        // or @rep statuses, and that are dated from @date up to the next date
                        // after @date of an occurrence in this assignation with a delivery
                        // attached.
                        commande.Parameters["@idOcc"].Value = idOccIns;
                        // @idAss is added as a real parameter here. The delivery branch checks
                        // whether it exists before adding it, because both branches can run in the
                        // same call.
                        commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = assig.Id;
                        commande.Parameters["@date"].Value = dateIns.Date;
                        // With no later occurrence carrying a delivery, ifnull falls back to the
                        // row's own date plus a day, which every date is below, so the range has
                        // no upper end. Example: @date on day D and the next such occurrence on
                        // day D+5 updates the eligible occurrences dated D through D+4.
                        commande.CommandText =
                        "update installationoccurence set statut = @statut where id<> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons<> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut<> @ann and statut<> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where  occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY)); ";

                        commande.ExecuteNonQuery();


                        // Both branches log only when the status differs from the original
                        // occurrence's. They differ only in the date logged: dateIns when the date
                        // moved, the original occurrence's date otherwise.
                        if (dateIns.Date != new DateTime(1, 1, 1).Date && dateIns.Date != occOrig.Date)
                        {
                            if (statut != occOrig.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService, statut, dateIns.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                        }
                        else
                        {
                            if (statut != occOrig.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService, statut, occOrig.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                        }
                    }
                    else
                    {
                        // Without a new occurrence, the existing one is updated in place. Its
                        // current values are read first so the log can compare the old date and
                        // status.
                        InstallationOccurence temp = InstallationOccurence.GetOccurenceParId(idOccIns);
                        commande.Parameters["@idOcc"].Value = idOccIns;
                        commande.Parameters["@statut"].Value = statut;
                        commande.Parameters["@date"].Value = dateIns.Date;
                        

                        // With a real date, the occurrence takes both status and date. The user
                        // variable @idAss is then set from its assignation inside the same batch,
                        // and the cascade starts from dateIns.
                        if (dateIns.Date != new DateTime(1, 1, 1).Date)
                            commande.CommandText =
"update installationoccurence set statut = @statut, date = @date where id = @idOcc;set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                        else
                        {
                            // Without a date, the cascade starts from the occurrence's current
                            // date, and only its status changes.
                            commande.Parameters["@date"].Value = temp.Date;
                            commande.CommandText = "update installationoccurence set statut = @statut where id = @idOcc;set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut " +
                        "where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                        "and statut <> @ann and statut <> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                        }
                        commande.ExecuteNonQuery();


                        // The assignation is loaded after the update, through the occurrence's
                        // IdAssignation, to fill the SuiviHoraire entries.
                        InstallationAssignation assig = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(temp.IdAssignation);
                        // A real date different from the old one records a reporte entry with the
                        // full dateIns value, then a changementStatut entry if the status also
                        // differs.
                        if (dateIns.Date != new DateTime(1, 1, 1).Date && dateIns.Date != temp.Date)
                        {
                            new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut,dateIns, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.reporte,prov);

                            if (statut != temp.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient),assig.IdUsagerVendeur, temp.IdFournService, statut, dateIns.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut,prov);

                            // For livraison-type assignations, the occurrences of the day are
                            // reordered. The day passed is dateLiv, in this installation branch
                            // too.
                            if (assig.TypeDAssignation == InstallationAssignation.Type.livraison)
                                Methodes.OrdonnerOccurenceLivraison(dateLiv.Date);
                        }
                        else
                        {
                            // Same day, or no date given: only a status change is logged, dated
                            // with the occurrence's existing date.
                            if (statut != temp.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur,temp.IdFournService ,statut,temp.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut,prov);
                        }
                    }
                }


                // Delivery occurrence branch. It has the same structure as the installation
                // branch, driven by idOccLiv and dateLiv, and runs on the same open connection and
                // parameters.
                if (idOccLiv > 0)
                {

                    // A new occurrence is created at dateLiv only when both creernouvelleoccurence
                    // and a real delivery date are given.
                    if (creernouvelleoccurence && dateLiv != new DateTime(1, 1, 1).Date)
                    {
                        InstallationOccurence occOrig = InstallationOccurence.GetOccurenceParId(idOccLiv);
                        InstallationAssignation assig = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(idOccLiv);
                        InstallationOccurence nouvelleOcc = Methodes.ReporterOccurenceLivraison(occOrig, assig, dateLiv.Date, false, idLiv, idnouvelleassignation, prov);
                        nouvelleOcc.Statut = statut;
                        nouvelleOcc.UpdateStatut();

                        if (MAJHorraire)
                        {
                            Horaire.HoraireDetail dtl = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(nouvelleOcc.Id);
                            if (dtl != null)
                            {
                                dtl.IdStatut = statut;
                                dtl.UpdateStatut();
                                // true marks the delivery side for the schedule alignment of the
                                // day.
                                Singleton.GetInstance.GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraison(idLiv, idOccLiv, assig.Id, statut, dateLiv.Date, true);
                            }
                        }



                        commande.Parameters["@idOcc"].Value = idOccLiv;
                        // The installation branch may already have added @idAss when it created
                        // its own occurrence, so an existing parameter is reused rather than added
                        // a second time.
                        if (commande.Parameters.Contains("@idAss"))
                            commande.Parameters["@idAss"].Value = assig.Id;
                        else
                            commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = assig.Id;
                        commande.Parameters["@date"].Value = dateLiv.Date;
                        commande.CommandText =
                        "update installationoccurence set statut = @statut where id<> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons<> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut<> @ann and statut<> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY)); ";

                        commande.ExecuteNonQuery();

                        // The comparison uses occOrig.Date.Date here, so a stored time of day does
                        // not count as a date change.
                        if (dateLiv.Date != new DateTime(1, 1, 1).Date && dateLiv.Date != occOrig.Date.Date)
                        {
                            if (statut != occOrig.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService ,statut,dateLiv.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                        }
                        else
                        {
                            if (statut != occOrig.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService, statut, occOrig.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                        }
                    }
                    else
                    {
                        InstallationOccurence temp = InstallationOccurence.GetOccurenceParId(idOccLiv);
                        commande.Parameters["@idOcc"].Value = idOccLiv;
                        commande.Parameters["@statut"].Value = statut;
                        commande.Parameters["@date"].Value = dateLiv.Date;

                        // The user variable is named @idAssig here, so it cannot collide with an
                        // @idAss parameter that the installation branch may have added to this
                        // command and that would otherwise be substituted into the text.
                        if (dateLiv.Date != new DateTime(1, 1, 1).Date)
                            commande.CommandText =
"update installationoccurence set statut = @statut, date = @date where id = @idOcc;set @idAssig := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut where id <> @idOcc and idassignation = @idAssig and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAssig where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                        else
                        {
                            // Without a delivery date, the cascade starts from the occurrence's
                            // current date.
                            commande.Parameters["@date"].Value = temp.Date;
                            commande.CommandText = "update installationoccurence set statut = @statut where id = @idOcc;set @idAssig := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut where id <> @idOcc and idassignation = @idAssig and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @date  and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAssig where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub ),DATE_ADD(date, INTERVAL 1 DAY));";
                        }
                        commande.ExecuteNonQuery();

                        InstallationAssignation assig = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(temp.IdAssignation);
                        // A real date different from the stored one logs a reporte entry with the
                        // full dateLiv value, then a changementStatut entry if the status changed.
                        if (dateLiv.Date != new DateTime(1, 1, 1).Date && dateLiv.Date != temp.Date.Date)
                        {
                            new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, dateLiv, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.reporte, prov);

                            if (statut != temp.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, dateLiv.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);

                            // Reordering of the delivery day happens only for livraison-type
                            // assignations.
                            if (assig.TypeDAssignation == InstallationAssignation.Type.livraison)
                                Methodes.OrdonnerOccurenceLivraison(dateLiv.Date);
                        }
                        else
                        {
                            if (statut != temp.Statut)
                                new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assig.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, temp.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                        }
                    }
                }


                // Parameters are cleared only here, so every statement above shared @idLiv,
                // @statut, @ann and @rep.
                commande.Connection.Close();
                commande.Parameters.Clear();
            }

            //On met aussi à jour l'horraire
            if (MAJHorraire && !creernouvelleoccurence)
            {
                // Schedule realignment runs after the connection is closed, and only when no new
                // occurrence was created, because the new-occurrence path already updated its own
                // schedule detail.
                Horaire.HoraireDetail horaireDtlIns = null;

                if (idOccIns > 0)
                    horaireDtlIns = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(idOccIns);

                if (horaireDtlIns != null)
                {
                    horaireDtlIns.IdStatut = statut;

                    //Si la date de livraison est défini
                    //Sinon, c'est que c'est seulement la date de l'occurence d'ins qui a changé donc pas besoin de modifier
                    if (dateLiv.Date != new DateTime(1, 1, 1).Date)
                    {
                        // The installation's schedule detail moves to dateLiv's day, keeping its
                        // hour and minute and dropping seconds: a start of 08:30:45 becomes
                        // 08:30:00 on that day.
                        horaireDtlIns.DateDebut = new DateTime(dateLiv.Year, dateLiv.Month, dateLiv.Day, horaireDtlIns.DateDebut.Hour, horaireDtlIns.DateDebut.Minute, 0);
                        horaireDtlIns.DateFin = new DateTime(dateLiv.Year, dateLiv.Month, dateLiv.Day, horaireDtlIns.DateFin.Hour, horaireDtlIns.DateFin.Minute, 0);
                    }

                    // The detail is saved with its new status whether or not its day moved.
                    horaireDtlIns.Update();

                    //On va chercher un horaire detail pour la liv car il sera potentiellement dans la même journée que l'horaire detail de l'installation

                    int idAssigTemp = InstallationOccurence.GetOccurenceParId(idOccIns).IdAssignation;
                    // The assignation id is reloaded from the occurrence, and the day's other
                    // schedule details are aligned with the status, with false for the
                    // installation side.
                    Singleton.GetInstance.GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraison(idLiv, idOccIns, idAssigTemp,statut, horaireDtlIns.DateDebut.Date, false);
                }

                // The same variable is reused for the delivery occurrence's schedule detail, so
                // the previous detail must not be read after this.
                horaireDtlIns = null;

                if (idOccLiv > 0)
                    horaireDtlIns = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(idOccLiv);

                if (horaireDtlIns != null)
                {
                    horaireDtlIns.IdStatut = statut;

                    //Si la date d'installation est défini
                    //Sinon, c'est que c'est seulement la date de l'occurence de la liv qui a changé donc pas besoin de modifier
                    if (dateIns.Date != new DateTime(1, 1, 1).Date)
                    {
                        // Symmetrically, the delivery's schedule detail takes dateIns's day and
                        // keeps its own hour and minute.
                        horaireDtlIns.DateDebut = new DateTime(dateIns.Year, dateIns.Month, dateIns.Day, horaireDtlIns.DateDebut.Hour, horaireDtlIns.DateDebut.Minute, 0);
                        horaireDtlIns.DateFin = new DateTime(dateIns.Year, dateIns.Month, dateIns.Day, horaireDtlIns.DateFin.Hour, horaireDtlIns.DateFin.Minute, 0);
                    }

                    horaireDtlIns.Update();

                    //On va chercher un horaire detail pour la liv car il sera potentiellement dans la même journée que l'horaire detail de l'installation

                    int idAssigTemp = InstallationOccurence.GetOccurenceParId(idOccLiv).IdAssignation;
                    // true marks the delivery side, using the day the detail now starts on.
                    Singleton.GetInstance.GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraison(idLiv, idOccLiv, idAssigTemp,statut, horaireDtlIns.DateDebut.Date, true);
                }
            }
        }
        /// <summary>
        /// Met à jour le statut d'une livraison donnée
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idLiv">Le id de la livraison</param>
        /// <param name="statut">Le id du nouveau statut</param>
        /// <param name="idOccIns">Le id de l'occurence d'installation</param>
        /// <param name="idOccLiv">Le id de l'occurence  de livraison</param>
        public static void UpdateStatutEtDate(MySqlCommand commande, int idLiv, int statut, int idOccIns, DateTime dateIns, int idOccLiv, DateTime dateLiv, SuiviHoraire.Provenance prov, int idusager, bool isAnglais, int idSuccursaleEnCours, List<TypeEntite> lstStatuts, bool creernouvelleoccurence = false, int idnouvelleassignation = 0)
        {
            // Caller-owned command form of UpdateStatutEtDate. The status list, user id, language
            // and branch are passed in instead of being read from Singleton and Auth, and every
            // lookup goes through GetDatabase2 on the same command, so the whole operation stays
            // on one connection.
            GetDatabase2 GetDatabase = new GetDatabase2();
            bool MAJHorraire = true;

            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateIns.Date;
            // The Numero 5 and 6 status ids come from lstStatuts. Both must be present, or reading
            // Id throws.
            commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;
            commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32);

            if (dateIns.Date != new DateTime(1, 1, 1).Date)
                commande.CommandText = "update livraisons set statut = @statut, date = @date where idlivraisons = @idLiv;";
            else
                commande.CommandText = "update livraisons set statut = @statut where idlivraisons = @idLiv;";

            commande.ExecuteNonQuery();
            // Unlike the other form, parameters are cleared after each statement, because the
            // helper calls below run their own statements on this command. RajouterParametre
            // restores the shared set before each cascade.
            commande.Parameters.Clear();


            if (idOccIns > 0)
            {
                // The new-occurrence path passes the command, user, language, branch and status
                // list down to ReporterOccurenceLivraison.
                if (creernouvelleoccurence && dateIns != new DateTime(1, 1, 1).Date)
                {
                    InstallationOccurence occOrig = GetDatabase.GetOccurence.GetOccurenceParId(commande, idOccIns);
                    InstallationAssignation assig = GetDatabase.GetOccurence.GetAssignationParIdOccurence(commande, idOccIns);
                    InstallationOccurence nouvelleOcc = Methodes.ReporterOccurenceLivraison(commande, occOrig, assig, dateIns.Date, false, idusager, isAnglais, idSuccursaleEnCours, lstStatuts, idLiv, idnouvelleassignation, prov);
                    nouvelleOcc.Statut = statut;
                    // UpdateStatutDuMobile receives the Numero of the new status, resolved from
                    // its id on the same command.
                    nouvelleOcc.UpdateStatutDuMobile(commande, idusager, GetDatabase.GetTypeEntite.GetNumeroParId(commande, nouvelleOcc.Statut), isAnglais);

                    if (MAJHorraire)
                    {
                        Horaire.HoraireDetail dtl = GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(commande, nouvelleOcc.Id);
                        if (dtl != null)
                        {
                            dtl.IdStatut = statut;
                            dtl.UpdateStatut(commande);
                            GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraisonDuMobile(commande, idLiv, idOccIns, assig.Id, statut, dateIns.Date, lstStatuts);
                        }
                    }

                    // After the nested calls, the parameter set is rebuilt. RajouterParametre adds
                    // @idLiv, @statut, @date, @ann, @rep and @idOcc when they are absent, and
                    // @idOcc and @date are then set for this cascade.
                    RajouterParametre(commande, idLiv, statut, dateIns, lstStatuts);
                    commande.Parameters["@idOcc"].Value = idOccIns;
                    commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = assig.Id;
                    commande.Parameters["@date"].Value = dateIns.Date;
                    commande.CommandText =
                    "update installationoccurence set statut = @statut where id<> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons<> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut<> @ann and statut<> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where  occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY)); ";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();


                    if (dateIns.Date != new DateTime(1, 1, 1).Date && dateIns.Date != occOrig.Date)
                    {
                        if (statut != occOrig.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService, statut, dateIns.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                    }
                    else
                    {
                        if (statut != occOrig.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService, statut, occOrig.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                    }
                }
                else
                {
                    // In-place path. The occurrence is read before the parameters are rebuilt, so
                    // the log can compare old and new values.
                    InstallationOccurence temp = GetDatabase.GetOccurence.GetOccurenceParId(commande, idOccIns);
                    RajouterParametre(commande, idLiv, statut, dateIns, lstStatuts);
                    commande.Parameters["@idOcc"].Value = idOccIns;
                    commande.Parameters["@statut"].Value = statut;
                    commande.Parameters["@date"].Value = dateIns.Date;

                    if (dateIns.Date != new DateTime(1, 1, 1).Date)
                        commande.CommandText =
"update installationoccurence set statut = @statut, date = @date where id = @idOcc;set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                    else
                    {
                        // Without a date, the cascade starts from the occurrence's current date.
                        commande.Parameters["@date"].Value = temp.Date;
                        commande.CommandText = "update installationoccurence set statut = @statut where id = @idOcc;set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut " +
                    "where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                    "and statut <> @ann and statut <> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                    }
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();


                    // The assignation is loaded on the same command after the parameters have been
                    // cleared.
                    InstallationAssignation assig = GetDatabase.GetOccurence.GetAssignationParId(commande, temp.IdAssignation);
                    if (dateIns.Date != new DateTime(1, 1, 1).Date && dateIns.Date != temp.Date)
                    {
                        new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, dateIns, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.reporte, prov);

                        if (statut != temp.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, dateIns.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);

                        // Reordering receives the command and lstStatuts, and uses dateLiv here as
                        // well.
                        if (assig.TypeDAssignation == InstallationAssignation.Type.livraison)
                            Methodes.OrdonnerOccurenceLivraison(commande, dateLiv.Date, lstStatuts);
                    }
                    else
                    {
                        if (statut != temp.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, temp.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                    }
                }
            }


            if (idOccLiv > 0)
            {

                if (creernouvelleoccurence && dateLiv != new DateTime(1, 1, 1).Date)
                {
                    InstallationOccurence occOrig = GetDatabase.GetOccurence.GetOccurenceParId(commande, idOccLiv);
                    InstallationAssignation assig = GetDatabase.GetOccurence.GetAssignationParIdOccurence(commande, idOccLiv);
                    InstallationOccurence nouvelleOcc = Methodes.ReporterOccurenceLivraison(commande, occOrig, assig, dateLiv.Date, false, idusager, isAnglais, idSuccursaleEnCours, lstStatuts, idLiv, idnouvelleassignation, prov);
                    nouvelleOcc.Statut = statut;
                    nouvelleOcc.UpdateStatutDuMobile(commande, idusager, GetDatabase.GetTypeEntite.GetNumeroParId(commande, nouvelleOcc.Statut), isAnglais);

                    if (MAJHorraire)
                    {
                        Horaire.HoraireDetail dtl = GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(commande, nouvelleOcc.Id);
                        if (dtl != null)
                        {
                            dtl.IdStatut = statut;
                            dtl.UpdateStatut(commande);
                            GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraisonDuMobile(commande, idLiv, idOccLiv, assig.Id, statut, dateLiv.Date, lstStatuts);
                        }
                    }


                    // dateIns is passed to RajouterParametre here too, but @date is overwritten
                    // with dateLiv two lines later.
                    RajouterParametre(commande, idLiv, statut, dateIns, lstStatuts);
                    commande.Parameters["@idOcc"].Value = idOccLiv;
                    // @idAss can be added without a check because the collection was cleared after
                    // the installation branch's cascade.
                    commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = assig.Id;
                    commande.Parameters["@date"].Value = dateLiv.Date;
                    commande.CommandText =
                    "update installationoccurence set statut = @statut where id<> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons<> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut<> @ann and statut<> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY)); ";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();

                    if (dateLiv.Date != new DateTime(1, 1, 1).Date && dateLiv.Date != occOrig.Date.Date)
                    {
                        if (statut != occOrig.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService, statut, dateLiv.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                    }
                    else
                    {
                        if (statut != occOrig.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, occOrig.IdFournService, statut, occOrig.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                    }
                }
                else
                {
                    InstallationOccurence temp = GetDatabase.GetOccurence.GetOccurenceParId(commande, idOccLiv);

                    // The parameters are rebuilt after GetOccurenceParId, which ran its own
                    // statement on the command.
                    RajouterParametre(commande, idLiv, statut, dateIns, lstStatuts);
                    commande.Parameters["@idOcc"].Value = idOccLiv;
                    commande.Parameters["@statut"].Value = statut;
                    commande.Parameters["@date"].Value = dateLiv.Date;

                    // The user variable is named @idAssig here, as in the other form, so it stays
                    // distinct from any @idAss parameter.
                    if (dateLiv.Date != new DateTime(1, 1, 1).Date)
                        commande.CommandText =
"update installationoccurence set statut = @statut, date = @date where id = @idOcc;set @idAssig := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut where id <> @idOcc and idassignation = @idAssig and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @date and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAssig where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                    else
                    {
                        commande.Parameters["@date"].Value = temp.Date;
                        commande.CommandText = "update installationoccurence set statut = @statut where id = @idOcc;set @idAssig := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut where id <> @idOcc and idassignation = @idAssig and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @date  and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) and occ.idassignation = @idAssig where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep) as sub ),DATE_ADD(date, INTERVAL 1 DAY));";
                    }
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();

                    InstallationAssignation assig = GetDatabase.GetOccurence.GetAssignationParId(commande, temp.IdAssignation);
                    if (dateLiv.Date != new DateTime(1, 1, 1).Date && dateLiv.Date != temp.Date.Date)
                    {
                        new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, dateLiv, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.reporte, prov);

                        if (statut != temp.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, dateLiv.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);

                        if (assig.TypeDAssignation == InstallationAssignation.Type.livraison)
                            Methodes.OrdonnerOccurenceLivraison(commande, dateLiv.Date, lstStatuts);
                    }
                    else
                    {
                        if (statut != temp.Statut)
                            new SuiviHoraire(commande, 0, DateTime.Now, idusager, assig.NoReference, GetDatabase.GetClient.GetIdClientParNumero(commande, assig.NoClient), assig.IdUsagerVendeur, temp.IdFournService, statut, temp.Date, assig.TypeDAssignation, assig.IdSuccursale, SuiviHoraire.Action.changementStatut, prov);
                    }
                }
            }


            // Final clear. The schedule updates below add their own parameters.
            commande.Parameters.Clear();

            //On met aussi à jour l'horraire
            if (MAJHorraire && !creernouvelleoccurence)
            {
                Horaire.HoraireDetail horaireDtlIns = null;

                // The schedule detail is looked up only for a positive installation occurrence id.
                if (idOccIns > 0)
                    horaireDtlIns = GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(commande, idOccIns);

                if (horaireDtlIns != null)
                {
                    horaireDtlIns.IdStatut = statut;

                    //Si la date de livraison est défini
                    //Sinon, c'est que c'est seulement la date de l'occurence d'ins qui a changé donc pas besoin de modifier
                    if (dateLiv.Date != new DateTime(1, 1, 1).Date)
                    {
                        horaireDtlIns.DateDebut = new DateTime(dateLiv.Year, dateLiv.Month, dateLiv.Day, horaireDtlIns.DateDebut.Hour, horaireDtlIns.DateDebut.Minute, 0);
                        horaireDtlIns.DateFin = new DateTime(dateLiv.Year, dateLiv.Month, dateLiv.Day, horaireDtlIns.DateFin.Hour, horaireDtlIns.DateFin.Minute, 0);
                    }

                    // Update2 saves the schedule detail on the caller's command.
                    horaireDtlIns.Update2(commande);

                    //On va chercher un horaire detail pour la liv car il sera potentiellement dans la même journée que l'horaire detail de l'installation
                    int idAssigTemp = GetDatabase.GetOccurence.GetOccurenceParId(commande, idOccIns).IdAssignation;
                    // Aligns the day's other details on the installation side, on the same
                    // command.
                    GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraisonDuMobile(commande, idLiv, idOccIns, idAssigTemp, statut, horaireDtlIns.DateDebut.Date, lstStatuts);
                }

                horaireDtlIns = null;

                if (idOccLiv > 0)
                    horaireDtlIns = GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(commande, idOccLiv);

                if (horaireDtlIns != null)
                {
                    horaireDtlIns.IdStatut = statut;

                    //Si la date d'installation est défini
                    //Sinon, c'est que c'est seulement la date de l'occurence de la liv qui a changé donc pas besoin de modifier
                    if (dateIns.Date != new DateTime(1, 1, 1).Date)
                    {
                        // The delivery's detail takes dateIns's day, keeping its hour and minute.
                        horaireDtlIns.DateDebut = new DateTime(dateIns.Year, dateIns.Month, dateIns.Day, horaireDtlIns.DateDebut.Hour, horaireDtlIns.DateDebut.Minute, 0);
                        horaireDtlIns.DateFin = new DateTime(dateIns.Year, dateIns.Month, dateIns.Day, horaireDtlIns.DateFin.Hour, horaireDtlIns.DateFin.Minute, 0);
                    }

                    horaireDtlIns.Update2(commande);

                    //On va chercher un horaire detail pour la liv car il sera potentiellement dans la même journée que l'horaire detail de l'installation
                    int idAssigTemp = GetDatabase.GetOccurence.GetOccurenceParId(commande, idOccLiv).IdAssignation;
                    // Aligns the day's details on the delivery side.
                    GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraisonDuMobile(commande, idLiv, idOccLiv, idAssigTemp, statut, horaireDtlIns.DateDebut.Date, lstStatuts);
                }
            }
        }
        public static void RajouterParametre(MySqlCommand commande, int idLiv, int statut, DateTime dateIns, List<TypeEntite> lstStatuts)
        {
            if (!commande.Parameters.Contains("idLiv"))
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

            if (!commande.Parameters.Contains("statut"))
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;

            if (!commande.Parameters.Contains("date"))
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateIns.Date;

            if (!commande.Parameters.Contains("ann"))
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;

            if (!commande.Parameters.Contains("rep"))
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;

            // @idOcc is added without a value. Callers set it before executing.
            if (!commande.Parameters.Contains("idOcc"))
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32);
        }
        /// <summary>
        /// Vérifie si un bon de livraison n'a aucun produit ou soudure lié.
        /// </summary>
        /// <param name="idLiv">Le id de la livraison</param>
        /// <returns>Si elle est vide ou non</returns>
        public static bool BonLivraisonVide(int idLiv)
        {
            // Returns true when the delivery has neither a localisation row nor a work order row.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                // The trailing limit 1 applies to the whole union all result, so at most one row
                // comes back. HasRows alone decides, and no row is read.
                commande.CommandText = "select ll.iddetail_transac from livraisons_localisation as ll where ll.idlivraison = @idLiv union all " +
                    "select bdt.idlivraisons_bon_de_travail from livraisons_bon_de_travail as bdt where bdt.idlivraison = @idLiv limit 1;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();

                bool retour = !data.HasRows;

                commande.Connection.Close();
                commande.Parameters.Clear();

                return retour;
            }
        }

        /// <summary>
        /// Vérifie si un bon de livraison n'a aucun produit ou soudure lié.
        /// </summary>
        /// <param name="idLiv">Le id de la livraison</param>
        /// <returns>Si elle est vide ou non</returns>
        public static bool BonLivraisonVide(MySqlCommand commande, int idLiv)
        {
            // Caller-owned command form. The reader is disposed before the parameters are cleared.
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select ll.iddetail_transac from livraisons_localisation as ll where ll.idlivraison = @idLiv union all " +
                "select bdt.idlivraisons_bon_de_travail from livraisons_bon_de_travail as bdt where bdt.idlivraison = @idLiv limit 1;";

            MySqlDataReader data = commande.ExecuteReader();

            bool retour = !data.HasRows;

            data.Dispose();
            commande.Parameters.Clear();

            return retour;
        }

        /// <summary>
        /// Annule un bon de livraison
        /// </summary>
        /// <param name="idLiv">Le id de la livraison</param>
        /// <param name="numLiv">Le numéro de la livraison</param>
        public static void AnnuleBL(int idLiv, string numLiv)
        {
            // One batch detaches the delivery from both occurrences, sets its type and status,
            // clears imprime, and deletes the notifications tied to its number.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                // The number drives the notification delete, which matches notifications by
                // numeroreference rather than by delivery id, and only for types 21 to 24 and 26.
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numLiv;
                // type = 3 is the integer of TypeLivraison.annule, the fourth member of the enum
                // below, and the status becomes the Numero 5 entry of typeentite type 7.
                // Reordering the enum would change what this literal stands for.
                commande.CommandText = "update livraisons set idoccurence = 0, idoccurence_livraison = 0, type = 3, imprime = 0, statut = (select id from typeentite where type = 7 and numero = 5) where idlivraisons = @idLiv;" +
                    "delete from notification where numeroreference = @num and ((type >= 21 and type <= 24) or type = 26);";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Annule un bon de livraison
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idLiv">Le id de la livraison</param>
        /// <param name="numLiv">Le numéro de la livraison</param>
        public static void AnnuleBL(MySqlCommand commande, int idLiv, string numLiv)
        {
            // Caller-owned command form of the same two statements.
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.Parameters.Add("@num", MySqlDbType.String).Value = numLiv;
            commande.CommandText = "update livraisons set idoccurence = 0, idoccurence_livraison = 0, type = 3, imprime = 0, statut = (select id from typeentite where type = 7 and numero = 5) where idlivraisons = @idLiv;" +
                "delete from notification where numeroreference = @num and ((type >= 21 and type <= 24) or type = 26);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Réactive une bon de livraison annulé
        /// </summary>
        /// <param name="idLiv">L'identifiant de la livraison voulue.</param>
        /// <param name="type">Le type de la livraison a rétablir</param>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public static void ReactiverBL(int idLiv, Livraisons.TypeLivraison type, string database = null, string address = null)
        {
            // Only type and status are restored. The occurrence links that AnnuleBL set to 0 stay
            // at 0, and deleted notifications are not recreated.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

                // remisParVous and rammasseChezFournisseur go back to the Numero 4 status, and
                // every other type to the Numero 2 status, both taken from typeentite type 7.
                if (type == Livraisons.TypeLivraison.remisParVous || type == Livraisons.TypeLivraison.rammasseChezFournisseur)
                    commande.CommandText = "update livraisons set type = @type, statut = (select id from typeentite where type = 7 and numero = 4) where idlivraisons = @idLiv;";
                else
                    commande.CommandText = "update livraisons set type = @type, statut = (select id from typeentite where type = 7 and numero = 2) where idlivraisons = @idLiv;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Verifie si le statut est livrer et met le statut exp si la date de fin de l'installation est inferieur a la date demandee.
        /// </summary>
        /// <param name="date">La date ou l'on verifie si le statut est exp.</param>
        public static void UpdateStatutAExp(DateTime date)
        {
            // Applies to every delivery in the table, not to a single transaction.
            using(Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                // Moves to the Numero 4 status every delivery whose status is set (greater than
                // 0), not already Numero 4, 7, 6 or 5, and dated on or before the given day.
                // date() on both sides compares whole days only.
                commande.CommandText = "update livraisons set statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) where statut > 0 and statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) and statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 7) and statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) and statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) and date(date) <= date(@date);";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Met à jour le statut de l'occurence d'une livraison expédiée par transaction
        /// </summary>
        /// <param name="idTransac">La transaction dont nous voulons mettre a jour l'occurence</param>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public static void UpdateStatutExpedieParTransac(int idTransac, bool nonGestionInventaire, string database = null, string address = null)
        {
            // Three groups of statements run as one batch: status changes for occurrences and
            // deliveries, creation of missing livraison_traite rows (only with
            // nonGestionInventaire), and raising the delivered quantity to the prepared one.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                // The insert creates one livraison_traite row per line, delivery and branch of the
                // transaction that has none yet, found through the left join with no match.
                // Prepared, delivered and completed quantities are all set to the summed
                // qte_livree, with localisation 0. It applies to every delivery of the
                // transaction, whatever its status.
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // @date is the current time and becomes date_expedie for every inserted or raised
                // row.
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;
                // With nonGestionInventaire, deliveries in the Numero 3, 2 or 8 statuses move to
                // the Numero 9 status. Otherwise only those in Numero 3 do.
                if (nonGestionInventaire)
                {
                    // The occurrence updates run before the delivery update because they select
                    // through the delivery's current status. Once a delivery holds the Numero 9
                    // status, they would no longer match it. Both idoccurence and
                    // idoccurence_livraison links are covered.
                    commande.CommandText = @"update installationoccurence as occ join livraisons as l on l.idoccurence = occ.id and l.idtransaction = @idTransac and l.statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8))
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);
update installationoccurence as occ join livraisons as l on l.idoccurence_livraison = occ.id and l.idtransaction = @idTransac and l.statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8))
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);
update livraisons set statut = (select id from typeentite where type = 7 and numero = 9) where idtransaction = @idTransac and statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8));" +
        @" INSERT INTO livraison_traite (idlivraison, idlignetransaction, idlocalisation, qte_reelle_livre, qte_reelle_prepare, idsuccursale, qte_retourne, date_expedie, qte_reelle_complete) select l.idlivraisons,ll.iddetail_transac,0,sum(ll.qte_livree),sum(ll.qte_livree),loc.idsuccursale,0,@date,sum(ll.qte_livree) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation left join livraison_traite as lt on lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale and lt.idlivraison = l.idlivraisons where l.idtransaction = @idTransac and lt.idlignetransaction is null group by ll.iddetail_transac,l.idlivraisons,loc.idsuccursale;
update livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison and l.idtransaction = @idTransac set lt.qte_reelle_livre = lt.qte_reelle_prepare, date_expedie = @date where lt.qte_reelle_livre < lt.qte_reelle_prepare; ";
                }
                else
                {
                    // In this branch no rows are created. Existing rows get both delivered and
                    // completed quantities raised to the prepared quantity wherever delivered is
                    // lower.
                    commande.CommandText = @"update installationoccurence as occ join livraisons as l on l.idoccurence = occ.id and l.idtransaction = @idTransac and l.statut = (select id from typeentite where type = 7 and numero = 3) 
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); 
update installationoccurence as occ join livraisons as l on l.idoccurence_livraison = occ.id and l.idtransaction = @idTransac and l.statut = (select id from typeentite where type = 7 and numero = 3) 
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); 
update livraisons set statut = (select id from typeentite where type = 7 and numero = 9) where idtransaction = @idTransac and statut = (select id from typeentite where type = 7 and numero = 3);" +
        @"update livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison and l.idtransaction = @idTransac set lt.qte_reelle_livre = lt.qte_reelle_prepare, lt.qte_reelle_complete = lt.qte_reelle_prepare, date_expedie = @date where lt.qte_reelle_livre < lt.qte_reelle_prepare; ";
                }
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Met à jour le statut de l'occurence d'une livraison expédiée par transaction
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idTransac">La transaction dont nous voulons mettre a jour l'occurence</param>
        public static void UpdateStatutExpedieParTransac(MySqlCommand commande, int idTransac, bool nonGestionInventaire)
        {
            // Caller-owned form with the same two batches. Nothing is opened or closed here.
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;
            if (nonGestionInventaire)
            {
                commande.CommandText = @"update installationoccurence as occ join livraisons as l on l.idoccurence = occ.id and l.idtransaction = @idTransac and l.statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8))
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);
update installationoccurence as occ join livraisons as l on l.idoccurence_livraison = occ.id and l.idtransaction = @idTransac and l.statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8))
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);
update livraisons set statut = (select id from typeentite where type = 7 and numero = 9) where idtransaction = @idTransac and statut in (select id from typeentite where type = 7 and (numero = 3 or numero = 2 or numero = 8));" +
        @" INSERT INTO livraison_traite (idlivraison, idlignetransaction, idlocalisation, qte_reelle_livre, qte_reelle_prepare, idsuccursale, qte_retourne, date_expedie, qte_reelle_complete) select l.idlivraisons,ll.iddetail_transac,0,sum(ll.qte_livree),sum(ll.qte_livree),loc.idsuccursale,0,@date,sum(ll.qte_livree) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation left join livraison_traite as lt on lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale and lt.idlivraison = l.idlivraisons where l.idtransaction = @idTransac and lt.idlignetransaction is null group by ll.iddetail_transac,l.idlivraisons,loc.idsuccursale;
update livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison and l.idtransaction = @idTransac set lt.qte_reelle_livre = lt.qte_reelle_prepare, date_expedie = @date where lt.qte_reelle_livre < lt.qte_reelle_prepare; ";
            }
            else
            {
                commande.CommandText = @"update installationoccurence as occ join livraisons as l on l.idoccurence = occ.id and l.idtransaction = @idTransac and l.statut = (select id from typeentite where type = 7 and numero = 3) 
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); 
update installationoccurence as occ join livraisons as l on l.idoccurence_livraison = occ.id and l.idtransaction = @idTransac and l.statut = (select id from typeentite where type = 7 and numero = 3) 
set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9); 
update livraisons set statut = (select id from typeentite where type = 7 and numero = 9) where idtransaction = @idTransac and statut = (select id from typeentite where type = 7 and numero = 3);" +
        @"update livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison and l.idtransaction = @idTransac set lt.qte_reelle_livre = lt.qte_reelle_prepare, lt.qte_reelle_complete = lt.qte_reelle_prepare, date_expedie = @date where lt.qte_reelle_livre < lt.qte_reelle_prepare; ";
            }

            // The whole batch runs in one call on the caller's connection.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Met à jour le statut du détail de l'occurence d'une livraison expédiée par transaction
        /// </summary>
        /// <param name="idTransac">La transaction dont nous voulons mettre a jour l'occurence</param>
        /// <param name="database">La base de données</param>
        /// <param name="address">L'adresse du serveur</param>
        public static void UpdateStatutExpedieDetailsParTransac(int idTransac, string database = null, string address = null)
        {
            // Runs only the last step of UpdateStatutExpedieParTransac. For the transaction's
            // livraison_traite rows, a delivered quantity below the prepared one is raised to it
            // and stamped with the current time, while statuses and completed quantities are left
            // alone.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;

                commande.CommandText = @"update livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison and l.idtransaction = @idTransac set lt.qte_reelle_livre = lt.qte_reelle_prepare, date_expedie = @date where lt.qte_reelle_livre < lt.qte_reelle_prepare;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Recherche une liste de livraisons par idLigneTransaction.
        /// </summary>
        /// <param name="idLigneTransac">L'identifiant de la ligne de transaction.</param>
        /// <returns>La liste de livraison.</returns>
        public static List<Livraisons> GetLstLivraisonParIdLigneTransac(int idLigneTransac, string database = null, string address = null)
        {
            // Finds the deliveries that contain a transaction line, leaving out those in the
            // Numero 5 status.
            using (Connexion maconnexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // The join is not distinct, so a delivery with several localisation rows for the
                // same line appears once per row.
                commande.CommandText = @"select l.* from livraisons_localisation as ll
        join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)
where ll.iddetail_transac = @idLigneTransac;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();

                List<Livraisons> l = new List<Livraisons>();
                while (data.Read())
                {
                    // Same positional mapping as the other list readers. l.* keeps the livraisons
                    // column order.
                    Livraisons temp = new Livraisons(
                        data.GetInt32(0),
                        data.GetInt32(3),
                        data.GetString(1),
                        data.GetInt32(9),
                        (TypeLivraison)data.GetInt16(11))
                    {
                        idFournService = data.GetInt32(2),
                        date = data.GetDateTime(4),
                        modeLivraison = data.GetInt32(5),
                        imprime = Convert.ToBoolean(data.GetInt16(6)),
                        commentaire = data.GetString(7),
                        idOccurence = data.GetInt32(8),
                        idOccurenceLivraison = data.GetInt32(10),
                        docRemis = Convert.ToBoolean(data.GetInt16(12)),
                        materielSurPlace = Convert.ToBoolean(data.GetInt16(13)),
                        IdSuccursale = data.GetInt32(14)
                    };

                    if (!data.IsDBNull(15))
                        temp.NbreUnites = data.GetString(15);

                    if (!data.IsDBNull(16))
                        temp.Etages = data.GetString(16);

                    if (!data.IsDBNull(17))
                        temp.HeuresReserveAscenceur = data.GetString(17);

                    l.Add(temp);

                }
                commande.Connection.Close();
                commande.Parameters.Clear();

                return l;
            }
        }

        /// <summary>
        /// Recherche une liste de livraisons par idLigneTransaction.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idLigneTransac">L'identifiant de la ligne de transaction.</param>
        /// <returns>La liste de livraison.</returns>
        public static List<Livraisons> GetLstLivraisonParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
        {
            // Caller-owned command form of the same query.
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
            commande.CommandText = @"select l.* from livraisons_localisation as ll
        join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)
where ll.iddetail_transac = @idLigneTransac;";

            MySqlDataReader data = commande.ExecuteReader();

            List<Livraisons> l = new List<Livraisons>();
            while (data.Read())
            {
                Livraisons temp = new Livraisons(
                    data.GetInt32(0),
                    data.GetInt32(3),
                    data.GetString(1),
                    data.GetInt32(9),
                    (TypeLivraison)data.GetInt16(11))
                {
                    idFournService = data.GetInt32(2),
                    date = data.GetDateTime(4),
                    modeLivraison = data.GetInt32(5),
                    imprime = Convert.ToBoolean(data.GetInt16(6)),
                    commentaire = data.GetString(7),
                    idOccurence = data.GetInt32(8),
                    idOccurenceLivraison = data.GetInt32(10),
                    docRemis = Convert.ToBoolean(data.GetInt16(12)),
                    materielSurPlace = Convert.ToBoolean(data.GetInt16(13)),
                    IdSuccursale = data.GetInt32(14)
                };

                if (!data.IsDBNull(15))
                    temp.NbreUnites = data.GetString(15);

                if (!data.IsDBNull(16))
                    temp.Etages = data.GetString(16);

                if (!data.IsDBNull(17))
                    temp.HeuresReserveAscenceur = data.GetString(17);

                l.Add(temp);

            }
            // The reader is disposed so the caller's next statement can run on the connection.
            data.Dispose();
            commande.Parameters.Clear();

            return l;
        }

        /// <summary>
        /// Recherche la quantité totale livré par livraison donnée.
        /// </summary>
        /// <param name="idLiv">L'identifiant de la livraison.</param>
        /// <returns> la qte.</returns>
        public static decimal GetTotalLivreParLivraison(int idLiv)
        {
            // sum() gives NULL when the delivery has no localisation row, and that case returns 0.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.CommandText = "select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = @idLiv;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                decimal retour = 0;
                if (data.Read() && !data.IsDBNull(0))
                    retour = data.GetDecimal(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return retour;
            }
        }
        /// <summary>
        /// Recherche la quantité totale livré par livraison donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idLiv">L'identifiant de la livraison.</param>
        /// <returns> la qte.</returns>
        public static decimal GetTotalLivreParLivraison(MySqlCommand commande, int idLiv)
        {
            // Caller-owned command form.
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select sum(ll.qte_livree) from livraisons_localisation as ll where ll.idlivraison = @idLiv;";

            MySqlDataReader data = commande.ExecuteReader();
            decimal retour = 0;
            if (data.Read() && !data.IsDBNull(0))
                retour = data.GetDecimal(0);

            data.Dispose();
            commande.Parameters.Clear();

            return retour;
        }

        /// <summary>
        /// Recherche la quantité totale expédiée par livraison donnée.
        /// </summary>
        /// <param name="idLiv">L'identifiant de la livraison.</param>
        /// <returns> la qte.</returns>
        public static float GetTotalExpParLivraison(int idLiv)
        {
            // Sums qte_reelle_livre from livraison_traite and returns it as a float, 0 when there
            // is no row.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.CommandText = "select sum(qte_reelle_livre) from livraison_traite where idlivraison = @idLiv;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                float retour = 0;
                if (data.Read() && !data.IsDBNull(0))
                    retour = data.GetFloat(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return retour;
            }
        }
        /// <summary>
        /// Recherche la quantité totale expédiée par livraison donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idLiv">L'identifiant de la livraison.</param>
        /// <returns> la qte.</returns>
        public static float GetTotalExpParLivraison(MySqlCommand commande, int idLiv)
        {
            // Caller-owned command form.
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select sum(qte_reelle_livre) from livraison_traite where idlivraison = @idLiv;";

            MySqlDataReader data = commande.ExecuteReader();
            float retour = 0;
            if (data.Read() && !data.IsDBNull(0))
                retour = data.GetFloat(0);

            data.Dispose();
            commande.Parameters.Clear();

            return retour;
        }

        /// <summary>
        /// Recherche la quantité totale expédiée par livraison donnée.
        /// </summary>
        /// <param name="idLiv">L'identifiant de la livraison.</param>
        /// <returns> la qte.</returns>
        public static float GetTotalCompParLivraison(int idLiv)
        {
            // Sums qte_reelle_complete rather than qte_reelle_livre, with the same float result
            // and 0 for no rows.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.CommandText = "select sum(qte_reelle_complete) from livraison_traite where idlivraison = @idLiv;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                float retour = 0;
                if (data.Read() && !data.IsDBNull(0))
                    retour = data.GetFloat(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return retour;
            }
        }
        /// <summary>
        /// Recherche la quantité totale expédiée par livraison donnée.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="idLiv">L'identifiant de la livraison.</param>
        /// <returns> la qte.</returns>
        public static float GetTotalCompParLivraison(MySqlCommand commande, int idLiv)
        {
            // Caller-owned command form of the completed-quantity sum.
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select sum(qte_reelle_complete) from livraison_traite where idlivraison = @idLiv;";

            MySqlDataReader data = commande.ExecuteReader();
            float retour = 0;
            if (data.Read() && !data.IsDBNull(0))
                retour = data.GetFloat(0);

            data.Dispose();
            commande.Parameters.Clear();

            return retour;
        }

        /// <summary>
        /// Recherche l'identifiant d'une livraison par son numéro.
        /// </summary>
        /// <param name="num">Le numéro livraison.</param>
        /// <returns> l'id.</returns>
        public static int GetIdLivraisonParNumero(string num)
        {
            // Exact match on numero, unlike the LIKE in GetDateParNumero. Returns 0 when nothing
            // matches and the first row's id when several match.
            using (Connexion maconnexion = new Connexion(true))
            {
                MySqlCommand commande = maconnexion.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                commande.CommandText = "select idlivraisons from livraisons where numero = @num;";

                commande.Connection.Open();
                MySqlDataReader data = commande.ExecuteReader();
                int retour = 0;
                if (data.Read())
                    retour = data.GetInt32(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return retour;
            }
        }
        /// <summary>
        /// Recherche l'identifiant d'une livraison par son numéro.
        /// </summary>
        /// <param name="commande">La commande sql</param>
        /// <param name="num">Le numéro livraison.</param>
        /// <returns> l'id.</returns>
        public static int GetIdLivraisonParNumero(MySqlCommand commande, string num)
        {
            // The reader is scoped by using, so it is closed before the method returns, even on an
            // exception, which frees the caller's connection for its next statement.
            commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
            commande.CommandText = "SELECT idlivraisons FROM livraisons WHERE numero = @num;";

            int retour = 0;
            using (MySqlDataReader data = commande.ExecuteReader())
            {
                if (data.Read() && !data.IsDBNull(0))
                    retour = data.GetInt32(0);
            }
            commande.Parameters.Clear();

            return retour;
        }

        /// <summary>
        /// Retourne le type de la livraison sous forme de chaine de characteres
        /// </summary>
        public static string TypeLivraisonToString(TypeLivraison type, bool? isAnglais = null)
        {
            // Static form for code without a Livraisons instance. It takes no user, so
            // remisParVous always gets the generic text, and desactiver and sansFacture give an
            // empty string.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (isAnglais == true)
                switch (type)
                {
                    case TypeLivraison.annule:
                        return "Canceled";
                    case TypeLivraison.cueilletteUlterieur:
                        return "Upcoming pickup";
                    case TypeLivraison.fermer:
                        return "Closed";
                    case TypeLivraison.livraisonAvantInstallation:
                        return "Delivery before an installation";
                    case TypeLivraison.livraison:
                        return "Delivery";
                    case TypeLivraison.installation:
                        return "Installation";
                    case TypeLivraison.rammasseChezFournisseur:
                        return "Pickup to the supplier";
                    case TypeLivraison.remisParEntrepot:
                        return "Immediate pickup given and prepared by the warehouse";
                    case TypeLivraison.remisParVous:
                        return "Immediate pickup given by the current user";
                    case TypeLivraison.factureDirecte:
                        return "Pickup";
                }
            else
                switch (type)
                {
                    case TypeLivraison.annule:
                        return "Annulé";
                    case TypeLivraison.cueilletteUlterieur:
                        return "Cueillette à venir";
                    case TypeLivraison.fermer:
                        return "Fermé";
                    case TypeLivraison.livraisonAvantInstallation:
                        return "Livraison avant une installation";
                    case TypeLivraison.livraison:
                        return "Livraison";
                    case TypeLivraison.installation:
                        return "Installation";
                    case TypeLivraison.rammasseChezFournisseur:
                        return "Cueillette ramassée chez le fournisseur";
                    case TypeLivraison.remisParEntrepot:
                        return "Cueillette immédiate remise et préparée par l'entrepôt";
                    case TypeLivraison.remisParVous:
                        return "Cueillette immédiate remise par l'usager en cours";
                    case TypeLivraison.factureDirecte:
                        return "Cueillette";
                }

            return string.Empty;
        }

        /// <summary>
        /// Différentes façons dont la livraison sera gérée
        /// </summary>
        public enum TypeLivraison
        {
            /// <summary>
            /// The type column stores these members by position, 0 to 11, through the casts in the
            /// insert, update and reader code, and AnnuleBL writes 3 directly for annule. New
            /// members must be added at the end, or stored rows will read back as different types.
            /// </summary>
            rammasseChezFournisseur,
            installation,
            livraisonAvantInstallation,
            annule,
            remisParVous,
            fermer,
            cueilletteUlterieur,
            remisParEntrepot,
            factureDirecte,
            desactiver,
            livraison,
            sansFacture
        }

        /// <summary>
        /// Classe qui gère les pièces jointes enregistrées lors de l'expédition d'une livraison
        /// </summary>
        public class PieceJointe
        {
            /// <summary>
            /// A link between a delivery and an attachment, stored as a two-column row in
            /// livraisons_piece_jointe.
            /// </summary>
            public int IdLivraison { get; }

            public int IdPieceJointe { get; }

            /// <summary>
            /// Constructeur de la classe qui gère les pièces jointes enregistrées lors de l'expédition d'une livraison
            /// </summary>
            /// <param name="idLiv">Id de la livraison</param>
            /// <param name="idPj">Id de la pièce jointe</param>
            public PieceJointe(int idLiv, int idPj)
            {
                IdLivraison = idLiv;
                IdPieceJointe = idPj;
            }

            /// <summary>
            /// Insert le couple idlivraison/idpiecesjointes dans la base de données
            /// </summary>
            /// <param name="database">La base de données</param>
            /// <param name="address">L'adresse du serveur</param>
            public void Insert(string database = null, string address = null)
            {
                // Insert does not check for an existing pair, so callers that must avoid
                // duplicates call Exist first.
                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = IdPieceJointe;

                    // Positional values: delivery id first, attachment id second.
                    commande.CommandText = "insert into livraisons_piece_jointe values(@idLiv, @idPj);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Vérifie si le couple idlivraison/idpiecesjointes existe déjà dans la base de données
            /// </summary>
            /// <param name="database">La base de données</param>
            /// <param name="address">L'adresse du serveur</param>
            /// <returns>vrai si ce couple existe déjà</returns>
            public bool Exist(string database = null, string address = null)
            {
                // select * is used only for HasRows. No row is read.
                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = IdPieceJointe;

                    commande.CommandText = "select * from livraisons_piece_jointe where idlivraison = @idLiv and idpiece_jointe = @idPj;";

                    commande.Connection.Open();
                    MySqlDataReader data = commande.ExecuteReader();

                    bool retour = data.HasRows;

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Supprime un couple idlivraison/idpiecesjointes de la base de données
            /// </summary>
            /// <param name="database">La base de données</param>
            /// <param name="address">L'adresse du serveur</param>
            public void Delete(string database = null, string address = null)
            {
                // Deletes only the exact pair, and leaves the delivery's other attachments
                // untouched.
                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = IdPieceJointe;

                    commande.CommandText = "delete from livraisons_piece_jointe where idlivraison = @idLiv and idpiece_jointe = @idPj;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Static and not tied to one delivery: every link row that points to attachment
            /// idpiecejointe is repointed to idpj, whichever delivery it belongs to.
            /// </summary>
            public static void UpdatePourScriptCloud(int idpj, int idpiecejointe)
            {
                using (Connexion maconnexion = new Connexion(true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@idnotepj", MySqlDbType.Int32).Value = idpj;
                    commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = idpiecejointe;

                    commande.CommandText = "update livraisons_piece_jointe set idpiece_jointe = @idnotepj where idpiece_jointe = @idPj;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// A row in livraisons_fournisseur that links a delivery to a supplier with a role, defaut
        /// or fournisseurAdditionnelle.
        /// </summary>
        public class FournisseurService
        {
            public int IdLivraison { get; }
            public int IdFournisseur { get; }
            /// <summary>
            /// Inside this class, Type names the nested enum below, not System.Type.
            /// </summary>
            public Type TypeFournisseur { get; }

            public FournisseurService(int idLiv, int idFourn, Type type)
            {
                IdLivraison = idLiv;
                IdFournisseur = idFourn;
                TypeFournisseur = type;
            }

            public void Insert(string database = null, string address = null)
            {
                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    // The role is stored as its integer, 0 for defaut and 1 for
                    // fournisseurAdditionnelle.
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeFournisseur;

                    commande.CommandText = "insert into livraisons_fournisseur values(@idLiv, @idFourn, @type);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Caller-owned command form of the insert.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeFournisseur;

                commande.CommandText = "insert into livraisons_fournisseur values(@idLiv, @idFourn, @type);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public enum Type
            {
                defaut,
                fournisseurAdditionnelle
            }
        }

        /// <summary>
        /// Records who prepared, expedited and completed a delivery, and when. The dates are
        /// nullable so that a step not done yet can be stored without a date.
        /// </summary>
        public class Information
        {
            public int IdLivraisons { get; set; }
            public int IdUsagerExpedie { get; set; }
            public DateTime? DateExpedie { get; set; }
            public int IdUsagerComplete { get; set; }
            public DateTime? DateComplete { get; set; }
            public int IdUsagerPreparation { get; set; }
            public DateTime? DatePreparation { get; set; }

            public Information(int idlivraison, int usagerexp, DateTime? datexp, int usagercomp, DateTime? datecomp,int idusagerprep, DateTime? dateprep)
            {
                IdLivraisons = idlivraison;
                IdUsagerExpedie = usagerexp;
                DateExpedie = datexp;
                IdUsagerComplete = usagercomp;
                DateComplete = datecomp;
                IdUsagerPreparation = idusagerprep;
                DatePreparation = dateprep;
            }

            public void Insert(string database = null, string address = null)
            {
                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@idlivraisons", MySqlDbType.Int32).Value = IdLivraisons;
                    commande.Parameters.Add("@usagerexp", MySqlDbType.Int32).Value = IdUsagerExpedie;
                    commande.Parameters.Add("@dateexp", MySqlDbType.DateTime).Value = DateExpedie;
                    commande.Parameters.Add("@usagercomp", MySqlDbType.Int32).Value = IdUsagerComplete;
                    commande.Parameters.Add("@datecomp", MySqlDbType.DateTime).Value = DateComplete;
                    commande.Parameters.Add("@usagerprep", MySqlDbType.Int32).Value = IdUsagerPreparation;
                    commande.Parameters.Add("@dateprep", MySqlDbType.DateTime).Value = DatePreparation;

                    // Seven positional values: the delivery id, then user and date for expedition,
                    // completion and preparation, in that order.
                    commande.CommandText = "insert into livraisons_information values (@idlivraisons, @usagerexp, @dateexp, @usagercomp, @datecomp,@usagerprep,@dateprep);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Insert2 and Update2 are the caller-owned command forms.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idlivraisons", MySqlDbType.Int32).Value = IdLivraisons;
                commande.Parameters.Add("@usagerexp", MySqlDbType.Int32).Value = IdUsagerExpedie;
                commande.Parameters.Add("@dateexp", MySqlDbType.DateTime).Value = DateExpedie;
                commande.Parameters.Add("@usagercomp", MySqlDbType.Int32).Value = IdUsagerComplete;
                commande.Parameters.Add("@datecomp", MySqlDbType.DateTime).Value = DateComplete;
                commande.Parameters.Add("@usagerprep", MySqlDbType.Int32).Value = IdUsagerPreparation;
                commande.Parameters.Add("@dateprep", MySqlDbType.DateTime).Value = DatePreparation;

                commande.CommandText = "insert into livraisons_information values (@idlivraisons, @usagerexp, @dateexp, @usagercomp, @datecomp,@usagerprep,@dateprep);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Update(string database = null, string address = null)
            {
                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraisons;
                    commande.Parameters.Add("@usagerexp", MySqlDbType.Int32).Value = IdUsagerExpedie;
                    commande.Parameters.Add("@dateexp", MySqlDbType.DateTime).Value = DateExpedie;
                    commande.Parameters.Add("@usagercomp", MySqlDbType.Int32).Value = IdUsagerComplete;
                    commande.Parameters.Add("@datecomp", MySqlDbType.DateTime).Value = DateComplete;
                    commande.Parameters.Add("@usagerprep", MySqlDbType.Int32).Value = IdUsagerPreparation;
                    commande.Parameters.Add("@dateprep", MySqlDbType.DateTime).Value = DatePreparation;

                    // The row is matched on idlivraisons, and all six user and date columns are
                    // overwritten, so a caller changing one step must carry the current values of
                    // the others.
                    commande.CommandText = "update livraisons_information set idusager_expedie = @usagerexp, date_expedie = @dateexp, idusager_complete = @usagercomp, date_complete = @datecomp,idusager_preparation = @usagerprep,date_preparation = @dateprep where idlivraisons = @id";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            public void Update2(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraisons;
                commande.Parameters.Add("@usagerexp", MySqlDbType.Int32).Value = IdUsagerExpedie;
                commande.Parameters.Add("@dateexp", MySqlDbType.DateTime).Value = DateExpedie;
                commande.Parameters.Add("@usagercomp", MySqlDbType.Int32).Value = IdUsagerComplete;
                commande.Parameters.Add("@datecomp", MySqlDbType.DateTime).Value = DateComplete;
                commande.Parameters.Add("@usagerprep", MySqlDbType.Int32).Value = IdUsagerPreparation;
                commande.Parameters.Add("@dateprep", MySqlDbType.DateTime).Value = DatePreparation;

                commande.CommandText = "update livraisons_information set idusager_expedie = @usagerexp, date_expedie = @dateexp, idusager_complete = @usagercomp, date_complete = @datecomp,idusager_preparation = @usagerprep,date_preparation = @dateprep where idlivraisons = @id";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// EasyPost shipment data for one delivery, stored in livraisons_easypost and matched on
        /// idlivraisons.
        /// </summary>
        public class EasyPost
        {
            public int IdLivraison { get; set; }
            public string Shipment_ID { get; set; }
            public string Order_ID { get; set; }
            public string Batch_ID { get; set; }
            public bool EstPaye { get; set; }
            public bool RemboursementDemande { get; set; }
            public int IdUsager { get; set; }
            public string Carrier { get; set; }
            public decimal? Cout { get; set; }
            public string Devise { get; set; }
            public string StatutEasyPost { get; set; }
            public string ScanForm_ID { get; set; }

            public EasyPost(int idlivraison, string shipment_id, string order_id, string batch_id, bool estpaye, bool remboursementDemande, int idusager, string carrier, decimal? cout, string devise, string statut, string scanform_id)
            {
                IdLivraison = idlivraison;
                Shipment_ID = shipment_id;
                Order_ID = order_id;
                Batch_ID = batch_id;
                EstPaye = estpaye;
                RemboursementDemande = remboursementDemande;
                IdUsager = idusager;
                Carrier = carrier;
                Cout = cout;
                Devise = devise;
                StatutEasyPost = statut;
                ScanForm_ID = scanform_id;
            }

            public void Insert(string database = null, string address = null)
            {
                // Blank strings are replaced by null on the object itself before binding, so after
                // Insert the instance holds null where it had blanks.
                if (String.IsNullOrWhiteSpace(Shipment_ID)) Shipment_ID = null;
                if (String.IsNullOrWhiteSpace(Order_ID)) Order_ID = null;
                if (String.IsNullOrWhiteSpace(Batch_ID)) Batch_ID = null;
                if (String.IsNullOrWhiteSpace(Carrier)) Carrier = null;
                if (String.IsNullOrWhiteSpace(Devise)) Devise = null;
                if (String.IsNullOrWhiteSpace(StatutEasyPost)) StatutEasyPost = null;
                if (String.IsNullOrWhiteSpace(ScanForm_ID)) ScanForm_ID = null;
                // Cout is a decimal?, so a null cost compares unequal to 0 and stays null, while a
                // cost of 0 becomes null.
                if (Cout == 0) Cout = null;

                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@idlivraisons", MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@ship_id", MySqlDbType.String).Value = Shipment_ID;
                    commande.Parameters.Add("@order_id", MySqlDbType.String).Value = Order_ID;
                    commande.Parameters.Add("@batch_id", MySqlDbType.String).Value = Batch_ID;
                    commande.Parameters.Add("@paye", MySqlDbType.Int16).Value = Convert.ToInt16(EstPaye); ;
                    commande.Parameters.Add("@remboursement", MySqlDbType.Int16).Value = Convert.ToInt16(RemboursementDemande); ;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@carrier", MySqlDbType.String).Value = Carrier;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@devise", MySqlDbType.String).Value = Devise;
                    commande.Parameters.Add("@statut", MySqlDbType.String).Value = StatutEasyPost;
                    commande.Parameters.Add("@scanform_id", MySqlDbType.String).Value = ScanForm_ID;


                    // Twelve positional values, in the column order of livraisons_easypost.
                    commande.CommandText = "insert into livraisons_easypost values (@idlivraisons,@ship_id,@order_id,@batch_id,@paye,@remboursement,@idusager,@carrier,@cout,@devise,@statut,@scanform_id);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Insert(MySqlCommand commande)
            {
                // Same normalisation as the connection-owning form, also applied to the object
                // itself.
                if (String.IsNullOrWhiteSpace(Shipment_ID)) Shipment_ID = null;
                if (String.IsNullOrWhiteSpace(Order_ID)) Order_ID = null;
                if (String.IsNullOrWhiteSpace(Batch_ID)) Batch_ID = null;
                if (String.IsNullOrWhiteSpace(Carrier)) Carrier = null;
                if (String.IsNullOrWhiteSpace(Devise)) Devise = null;
                if (String.IsNullOrWhiteSpace(StatutEasyPost)) StatutEasyPost = null;
                if (String.IsNullOrWhiteSpace(ScanForm_ID)) ScanForm_ID = null;
                if (Cout == 0) Cout = null;

                commande.Parameters.Add("@idlivraisons", MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@ship_id", MySqlDbType.String).Value = Shipment_ID;
                commande.Parameters.Add("@order_id", MySqlDbType.String).Value = Order_ID;
                commande.Parameters.Add("@batch_id", MySqlDbType.String).Value = Batch_ID;
                commande.Parameters.Add("@paye", MySqlDbType.Int16).Value = Convert.ToInt16(EstPaye); ;
                commande.Parameters.Add("@remboursement", MySqlDbType.Int16).Value = Convert.ToInt16(RemboursementDemande); ;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@carrier", MySqlDbType.String).Value = Carrier;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@devise", MySqlDbType.String).Value = Devise;
                commande.Parameters.Add("@statut", MySqlDbType.String).Value = StatutEasyPost;
                commande.Parameters.Add("@scanform_id", MySqlDbType.String).Value = ScanForm_ID;


                commande.CommandText = "insert into livraisons_easypost values (@idlivraisons,@ship_id,@order_id,@batch_id,@paye,@remboursement,@idusager,@carrier,@cout,@devise,@statut,@scanform_id);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Update(string database = null, string address = null)
            {
                // Applies the same normalisation, then overwrites every column except the key.
                if (String.IsNullOrWhiteSpace(Shipment_ID)) Shipment_ID = null;
                if (String.IsNullOrWhiteSpace(Order_ID)) Order_ID = null;
                if (String.IsNullOrWhiteSpace(Batch_ID)) Batch_ID = null;
                if (String.IsNullOrWhiteSpace(Carrier)) Carrier = null;
                if (String.IsNullOrWhiteSpace(Devise)) Devise = null;
                if (String.IsNullOrWhiteSpace(StatutEasyPost)) StatutEasyPost = null;
                if (String.IsNullOrWhiteSpace(ScanForm_ID)) ScanForm_ID = null;
                if (Cout == 0) Cout = null;

                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraison;
                    commande.Parameters.Add("@ship_id", MySqlDbType.String).Value = Shipment_ID;
                    commande.Parameters.Add("@order_id", MySqlDbType.String).Value = Order_ID;
                    commande.Parameters.Add("@batch_id", MySqlDbType.String).Value = Batch_ID;
                    commande.Parameters.Add("@paye", MySqlDbType.Int16).Value = Convert.ToInt16(EstPaye); ;
                    commande.Parameters.Add("@remboursement", MySqlDbType.Int16).Value = Convert.ToInt16(RemboursementDemande); ;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@carrier", MySqlDbType.String).Value = Carrier;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@devise", MySqlDbType.String).Value = Devise;
                    commande.Parameters.Add("@statut", MySqlDbType.String).Value = StatutEasyPost;
                    commande.Parameters.Add("@scanform_id", MySqlDbType.String).Value = ScanForm_ID;


                    commande.CommandText = "update livraisons_easypost set shipment_id = @ship_id, order_id = @order_id, batch_id = @batch_id, est_paye = @paye, remboursement_demande = @remboursement, idusager = @idusager,carrier = @carrier, cout = @cout, devise = @devise, statut = @statut, scanform_id = @scanform_id where idlivraisons = @id";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Static update of just the batch and scan form ids. Unlike the instance methods,
            /// blank strings are written as given.
            /// </summary>
            public static void UpdateScanFormAndBatch(int idlivraison, string scanformid, string batchid, string database = null, string address = null)
            {
                using (Connexion maconnexion = new Connexion(database, address, true))
                {
                    MySqlCommand commande = maconnexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idlivraison;
                    commande.Parameters.Add("@scanformid", MySqlDbType.String).Value = scanformid;
                    commande.Parameters.Add("@batchid", MySqlDbType.String).Value = batchid;

                    commande.CommandText = "update livraisons_easypost set batch_id = @batchid, scanform_id = @scanformid where idlivraisons = @id";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Print data for one transaction line: stock, quantity, weight with its unit, and packing
        /// figures.
        /// </summary>
        public class Impression
        {
            public int IdLigneTransaction { get; set; }
            public int IdStock { get; set; }
            public decimal QteLivre { get; set; }
            public decimal Poid { get; set; }
            public Produit.MesurePoid MesurePoid { get; set; }
            public decimal ContenantTotal { get; set; }
            public decimal BoiteParPalette { get; set; }

            /// <summary>
            /// The conversion is done by Methodes from the stored unit, so Poid and MesurePoid must
            /// describe the same measurement.
            /// </summary>
            public decimal PoidToPound()
            {
                return Methodes.PoidToPound(Poid, MesurePoid);
            }

            public decimal PoidToKilogram()
            {
                return Methodes.PoidToKilogram(Poid, MesurePoid);
            }
        }
    }
}
