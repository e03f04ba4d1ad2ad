/*
 * Writes the fields of a Transaction into its row of the transactions table, selected by
 * IdTransaction. Most writers come in two forms. One builds its own Connexion, either from
 * optional database and address arguments or from the true flag, and opens and closes the
 * connection itself. The other runs on a MySqlCommand supplied by the caller, whose connection
 * must already be open, so several writes can share one connection. Every method clears the
 * command's parameters after executing, so the same command can be used by the next call. Update
 * writes every column at once after turning unset values into null. The single-column methods
 * write one column each, and only some of them also change the matching property.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe de base pour une transaction.
    /// </summary>
    public partial class Transaction
    {
        #region Accesseurs
        #region Seter
        /// <summary>
        /// Update la table transactions dans la base de donnée avec l'objet courant dans la connexion courante
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            // Before anything is bound, unset values are replaced by null on the object itself, so
            // after the call the properties hold null instead of the empty or zero values the
            // caller set. A required date whose date part is 1 January of year 1 (the value of
            // default(DateTime)) counts as unset. For example, DateRequise = 0001-01-01 10:30
            // becomes null.
            if (DateRequise.HasValue && DateRequise.Value.Date == (new DateTime(1, 1, 1)).Date)
            {
                DateRequise = null;
            }

            // Only exact empty strings are cleared. A string of spaces is kept and written as is,
            // unlike NumeroAutorisationTelnoTor below.
            if (ExpedieA1 == string.Empty) ExpedieA1 = null;
            if (ExpedieA2 == string.Empty) ExpedieA2 = null;
            if (ExpedieA3 == string.Empty) ExpedieA3 = null;
            if (ExpedieA4 == string.Empty) ExpedieA4 = null;
            if (ExpediePar == string.Empty) ExpediePar = null;
            if (CommandeClient == string.Empty) CommandeClient = null;
            // For the contractor project, only zero counts as unset. A negative id is left and
            // written, while the ids below use <= 0.
            if (IdProjetContracteur == 0) IdProjetContracteur = null;

            // These comparisons are lifted over nullable ints. A null value compares false with 0,
            // so it stays null, while 0 or -3 becomes null.
            if (NbrePorte <= 0) NbrePorte = null;

            if (IdTermePaiement <= 0) IdTermePaiement = null;

            if (IdDivision <= 0) IdDivision = null;
            if (IdUsagerNotifRedirection <= 0) IdUsagerNotifRedirection = null;

            if (IdReferenceClient <= 0) IdReferenceClient = null;

            // Here text made only of whitespace also counts as empty, so "   " is stored as null.
            if (string.IsNullOrWhiteSpace(NumeroAutorisationTelnoTor)) NumeroAutorisationTelnoTor = null;

            if (IdBanniere <= 0) IdBanniere = null;
            // IdBanniere and IdEntiteImporte follow the same <= 0 rule. The command-based Update
            // clears them in the opposite order, which gives the same result.
            if (IdEntiteImporte <= 0) IdEntiteImporte = null;

            // A new Connexion is built from the optional database and address and disposed when
            // the block ends. This overload opens and closes the connection on its own.
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                // Every column in the SET list gets a parameter. IdTransaction only picks the row
                // in the WHERE clause and is never changed. The properties set to null above are
                // what is bound for those columns.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@idUserVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
                commande.Parameters.Add("@idTypeVente", MySqlDbType.Int32).Value = IdTypeVente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@dateTransac", MySqlDbType.Date).Value = DateTransaction;
                commande.Parameters.Add("@daterequise", MySqlDbType.Date).Value = DateRequise;
                commande.Parameters.Add("@expA1", MySqlDbType.String).Value = ExpedieA1;
                commande.Parameters.Add("@expA2", MySqlDbType.String).Value = ExpedieA2;
                commande.Parameters.Add("@expA3", MySqlDbType.String).Value = ExpedieA3;
                commande.Parameters.Add("@expA4", MySqlDbType.String).Value = ExpedieA4;
                commande.Parameters.Add("@expPar", MySqlDbType.String).Value = ExpediePar;
                commande.Parameters.Add("@commClient", MySqlDbType.String).Value = CommandeClient;
                commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = IdProjetContracteur;
                commande.Parameters.Add("@porte", MySqlDbType.Int32).Value = NbrePorte;
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxeGroupe;
                commande.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;
                commande.Parameters.Add("@numAutorisationTelnoTor", MySqlDbType.String).Value = NumeroAutorisationTelnoTor;
                commande.Parameters.Add("@idusagernotif", MySqlDbType.Int32).Value = IdUsagerNotifRedirection;
                commande.Parameters.Add("@idref_client", MySqlDbType.Int32).Value = IdReferenceClient;
                commande.Parameters.Add("@idBan", MySqlDbType.Int32).Value = IdBanniere;
                commande.Parameters.Add("@identite_importe", MySqlDbType.Int32).Value = IdEntiteImporte;
                // The boolean GPS flag is bound to an Int16 parameter for the
                // poinconner_dans_zonegps column.
                commande.Parameters.Add("@poinconner_dans_zonegps", MySqlDbType.Int16).Value = DoitSePoinconnerDansLaZoneGPS;



                // At most the rows matching idtransactions are changed. The affected-row count
                // returned by ExecuteNonQuery is discarded, so an id with no row changes nothing
                // and the method still returns normally.
                commande.CommandText = @"update transactions 
                                        set idsuccursale = @idSucc, idusager_vendeur = @idUserVendeur,
                                        idtype_vente = @idTypeVente, idclient = @idClient, 
                                        date_transaction = @dateTransac, date_requise = @dateRequise,
                                        expedie_a1 = @expA1, expedie_a2 = @expA2, 
                                        expedie_a3 = @expA3, expedie_a4 = @expA4, 
                                        expedie_par = @expPar, commande_client = @commClient,
                                        idprojet_contracteur = @idProj, nbre_porte = @porte, 
                                        idrecevable = @idRec, idterme_paiement = @idTerme, 
                                        idtaxe_groupe = @idTx, iddivision = @idDiv,
                                        numero_autorisation_telnotor = @numAutorisationTelnoTor,
                                        idusager_notif_redirection = @idusagernotif,
                                        idreference_client = @idref_client,
                                        idbanniere = @idBan,
                                        identite_importe = @identite_importe,
                                        poinconner_dans_zonegps = @poinconner_dans_zonegps
                                        where idtransactions = @idTransac;";
                // Open, execute and close run in that order. Parameters.Clear is reached only
                // after the execution returns without throwing.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Does the same null replacement and the same statement as the other Update, but on the
        /// caller's command. Its connection is neither opened nor closed here, so it must already
        /// be open. This lets the full update run on the same connection as other writes made
        /// through that command.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            // This list must stay in step with the other Update. Both need the same rules, or the
            // two forms would store different values for the same object.
            if (DateRequise.HasValue && DateRequise.Value.Date == (new DateTime(1, 1, 1)).Date)
            {
                DateRequise = null;
            }

            if (ExpedieA1 == string.Empty) ExpedieA1 = null;
            if (ExpedieA2 == string.Empty) ExpedieA2 = null;
            if (ExpedieA3 == string.Empty) ExpedieA3 = null;
            if (ExpedieA4 == string.Empty) ExpedieA4 = null;
            if (ExpediePar == string.Empty) ExpediePar = null;
            if (CommandeClient == string.Empty) CommandeClient = null;
            if (IdProjetContracteur == 0) IdProjetContracteur = null;

            if (NbrePorte <= 0) NbrePorte = null;

            if (IdTermePaiement <= 0) IdTermePaiement = null;

            if (IdDivision <= 0) IdDivision = null;
            if (IdUsagerNotifRedirection <= 0) IdUsagerNotifRedirection = null;

            if (IdReferenceClient <= 0) IdReferenceClient = null;

            if (string.IsNullOrWhiteSpace(NumeroAutorisationTelnoTor)) NumeroAutorisationTelnoTor = null;
            if (IdEntiteImporte <= 0) IdEntiteImporte = null;

            if (IdBanniere <= 0) IdBanniere = null;

            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@idUserVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
            commande.Parameters.Add("@idTypeVente", MySqlDbType.Int32).Value = IdTypeVente;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@dateTransac", MySqlDbType.Date).Value = DateTransaction;
            commande.Parameters.Add("@daterequise", MySqlDbType.Date).Value = DateRequise;
            commande.Parameters.Add("@expA1", MySqlDbType.String).Value = ExpedieA1;
            commande.Parameters.Add("@expA2", MySqlDbType.String).Value = ExpedieA2;
            commande.Parameters.Add("@expA3", MySqlDbType.String).Value = ExpedieA3;
            commande.Parameters.Add("@expA4", MySqlDbType.String).Value = ExpedieA4;
            commande.Parameters.Add("@expPar", MySqlDbType.String).Value = ExpediePar;
            commande.Parameters.Add("@commClient", MySqlDbType.String).Value = CommandeClient;
            commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = IdProjetContracteur;
            commande.Parameters.Add("@porte", MySqlDbType.Int32).Value = NbrePorte;
            commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
            commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
            commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxeGroupe;
            commande.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;
            commande.Parameters.Add("@numAutorisationTelnoTor", MySqlDbType.String).Value = NumeroAutorisationTelnoTor;
            commande.Parameters.Add("@idusagernotif", MySqlDbType.Int32).Value = IdUsagerNotifRedirection;
            commande.Parameters.Add("@idref_client", MySqlDbType.Int32).Value = IdReferenceClient;
            commande.Parameters.Add("@idBan", MySqlDbType.Int32).Value = IdBanniere;
            commande.Parameters.Add("@identite_importe", MySqlDbType.Int32).Value = IdEntiteImporte;
            commande.Parameters.Add("@poinconner_dans_zonegps", MySqlDbType.Int16).Value = DoitSePoinconnerDansLaZoneGPS;


            // This is the same statement text as in the Connexion-based Update. A change to the
            // columns must be made in both places, along with the parameters bound above.
            commande.CommandText = @"update transactions 
                                        set idsuccursale = @idSucc, idusager_vendeur = @idUserVendeur,
                                        idtype_vente = @idTypeVente, idclient = @idClient, 
                                        date_transaction = @dateTransac, date_requise = @dateRequise,
                                        expedie_a1 = @expA1, expedie_a2 = @expA2, 
                                        expedie_a3 = @expA3, expedie_a4 = @expA4, 
                                        expedie_par = @expPar, commande_client = @commClient,
                                        idprojet_contracteur = @idProj, nbre_porte = @porte, 
                                        idrecevable = @idRec, idterme_paiement = @idTerme, 
                                        idtaxe_groupe = @idTx, iddivision = @idDiv,
                                        numero_autorisation_telnotor = @numAutorisationTelnoTor,
                                        idusager_notif_redirection = @idusagernotif,
                                        idreference_client = @idref_client,
                                        idbanniere = @idBan,
                                        identite_importe = @identite_importe,
                                        poinconner_dans_zonegps = @poinconner_dans_zonegps
                                        where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            // Clearing empties the parameter list but keeps this CommandText. Each later call on
            // the command sets its own text, so only the parameters need resetting.
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Update la table transactions de la base de donnée avec l'objet courant dans la connexion courante
        /// </summary>
        public void UpdateTransportGere(bool transportGere)
        {
            // A managed transport is stored as 1 and an unmanaged one as NULL, not 0. The property
            // mirrors this with true or null.
            int? gere = 1;
            if (!transportGere)
            {
                gere = null;
                // The property changes before the database write. If the write throws, the object
                // already shows the new value.
                TransportGere = null;
            }
            else
            {
                TransportGere = true;
            }

            // Unlike most methods here, this one takes no database or address. The connection
            // always comes from the Connexion(true) constructor.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@trGere", MySqlDbType.Int16).Value = gere;
                commande.CommandText = "update transactions set transport_gere = @trGere where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Follows the same pattern as UpdateTransportGere. True writes 1 and sets
        /// ProfitSurTransport to true. False writes NULL and sets it to null. Either way the
        /// property is set before the write.
        /// </summary>
        public void UpdateProfitSurTransport(bool profitSurTransport)
        {
            int? profit = 1;
            if (!profitSurTransport)
            {
                profit = null;
                ProfitSurTransport = null;
            }
            else
            {
                ProfitSurTransport = true;
            }

            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@profit", MySqlDbType.Int16).Value = profit;
                commande.CommandText = "update transactions set profit_sur_transport = @profit where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the enum's integer value to type_transaction, so a member whose value is 2 stores
        /// 2. TypeTransaction changes only after ExecuteNonQuery returns, so a write that throws
        /// leaves the object as it was.
        /// </summary>
        public void UpdateTypeTransaction(TypeDeTransaction type, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.CommandText = "update transactions set type_transaction = @type where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                TypeTransaction = type;
            }
        }

        /// <summary>
        /// Command-based form of UpdateTypeTransaction. The caller's connection must already be
        /// open. The parameters are cleared after the execute, and the property is set last.
        /// </summary>
        public void UpdateTypeTransaction(MySqlCommand commande, TypeDeTransaction type)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
            commande.CommandText = "update transactions set type_transaction = @type where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            TypeTransaction = type;
        }

        /// <summary>
        /// Writes the given id as is, null included. Unlike Update, 0 or a negative value is not
        /// turned into null here, so 0 is stored as 0. IdEntiteImporte is set only after a write
        /// that does not throw.
        /// </summary>
        public void UpdateIdEntiteImporte(int? identiteimporte, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@identite_importe", MySqlDbType.Int32).Value = identiteimporte;
                commande.CommandText = "update transactions set identite_importe = @identite_importe where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                IdEntiteImporte = identiteimporte;
            }
        }

        /// <summary>
        /// Command-based form of UpdateIdEntiteImporte, with the same rule: no null replacement,
        /// and the property is assigned after the execute.
        /// </summary>
        public void UpdateIdEntiteImporte(MySqlCommand commande, int? identiteimporte)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@identite_importe", MySqlDbType.Int32).Value = identiteimporte;
            commande.CommandText = "update transactions set identite_importe = @identite_importe where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            IdEntiteImporte = identiteimporte;
        }

        /// <summary>
        /// Writes only the GPS flag, then copies it to DoitSePoinconnerDansLaZoneGPS. The full
        /// Update writes the same column from that property, so the two stay consistent.
        /// </summary>
        public void UpdateDoitSePoinconnerDansLaZoneGPS(bool doitSePoinconnerDansLaZoneGPS, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@poinconner_dans_zonegps", MySqlDbType.Int16).Value = doitSePoinconnerDansLaZoneGPS;
                commande.CommandText = "update transactions set poinconner_dans_zonegps = @poinconner_dans_zonegps where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                DoitSePoinconnerDansLaZoneGPS = doitSePoinconnerDansLaZoneGPS;
            }
        }

        /// <summary>
        /// Command-based form. The caller keeps the connection open, and the property follows the
        /// value written.
        /// </summary>
        public void UpdateDoitSePoinconnerDansLaZoneGPS(MySqlCommand commande, bool doitSePoinconnerDansLaZoneGPS)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@poinconner_dans_zonegps", MySqlDbType.Int16).Value = doitSePoinconnerDansLaZoneGPS;
            commande.CommandText = "update transactions set poinconner_dans_zonegps = @poinconner_dans_zonegps where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            DoitSePoinconnerDansLaZoneGPS = doitSePoinconnerDansLaZoneGPS;
        }

        /// <summary>
        /// Writes only idtaxe_groupe and leaves IdTaxeGroupe on the object as it was. A later full
        /// Update on the same object writes the property's value back over this column unless the
        /// property is changed too.
        /// </summary>
        public void UpdateTaxeGroupe(int idTaxeGroupe, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = idTaxeGroupe;
                commande.CommandText = "update transactions set idtaxe_groupe = @idTxGr where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based form. IdTaxeGroupe on the object is likewise left unchanged.
        /// </summary>
        public void UpdateTaxeGroupe(MySqlCommand commande, int idTaxeGroupe)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = idTaxeGroupe;
            commande.CommandText = "update transactions set idtaxe_groupe = @idTxGr where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Accepts null to store NULL in idterme_paiement. The &lt;= 0 rule of Update is not
        /// applied here, so 0 is written as 0. IdTermePaiement on the object is not changed, so a
        /// later Update writes the property's value over this one.
        /// </summary>
        public void UpdateTermePaiement(int? idTermePmt, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = idTermePmt;
                commande.CommandText = "update transactions set idterme_paiement = @idTerme where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based form. The value is written as given, and the object's IdTermePaiement is
        /// not touched.
        /// </summary>
        public void UpdateTermePaiement(MySqlCommand commande, int? idTermePmt)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = idTermePmt;
            commande.CommandText = "update transactions set idterme_paiement = @idTerme where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// idRec is a plain int, so this method can never set idrecevable to NULL. IdRecevable on
        /// the object stays as it was, and a later full Update writes that property's value back.
        /// </summary>
        public void UpdateRecevable(int idRec, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                commande.CommandText = "update transactions set idrecevable = @idRec where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based form of UpdateRecevable, with the same limits: no NULL, and no change to
        /// the property.
        /// </summary>
        public void UpdateRecevable(MySqlCommand commande, int idRec)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
            commande.CommandText = "update transactions set idrecevable = @idRec where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Sets cueillette_imprime to the constant 1. Nothing in these methods sets it back, and no
        /// property of the object is touched. Like UpdateTransportGere, it takes its connection
        /// from Connexion(true).
        /// </summary>
        public void UpdateCueilletteImprime()
        {          
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.CommandText = "update transactions set cueillette_imprime = 1 where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Command-based form. It binds only the transaction id, since the value 1 is written
        /// directly in the statement text.
        /// </summary>
        public void UpdateCueilletteImprime(MySqlCommand commande)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
            commande.CommandText = "update transactions set cueillette_imprime = 1 where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        #endregion
        #endregion
    }
}
