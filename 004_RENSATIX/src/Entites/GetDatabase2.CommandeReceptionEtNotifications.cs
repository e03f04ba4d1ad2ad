/*
 * Reads purchase order lines for receiving, and reads, updates or deletes notifications and
 * product return records, all through a MySqlCommand that the caller supplies already bound to a
 * connection. Every method follows the same sequence: add the parameters, set CommandText,
 * execute, dispose any reader, then clear the parameters. Because of that last step, one command
 * object can be passed to each of these methods in turn. Rows are mapped to entity objects by
 * column position, so each mapping depends on the column order of the tables behind the `*`
 * selections.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;


namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Commande
        {
            /// <summary>
            /// Returns the lines of order idCommande along with their reception placements,
            /// optionally filtered by keywords. The query is a UNION ALL. The first branch yields
            /// one row per order line (TypeLigne 0). The second yields one row per reception_loc
            /// entry of that line (TypeLigne 1), limited to receptions of type 0. Ordering by
            /// IdLigneComm and then TypeLigne places each order line directly before its own
            /// placements. An empty or whitespace motscles adds no filter.
            /// </summary>
            public List<DetailCommande> GetLstDetailCommandePourReception(MySqlCommand commande, int idCommande, string motscles = "")
            {
                // @id is shared by both UNION branches. It is the only condition when no keywords
                // are given.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                // The whole phrase is wrapped in % so the number, supplier code, CUP and
                // stock-number tests match it anywhere inside those fields. For example, "vis
                // bois" becomes "%vis bois%".
                if (!string.IsNullOrWhiteSpace(motscles))
                    commande.Parameters.Add("@motscles", MySqlDbType.String).Value = "%" + motscles + "%";
                // Only reception rows whose type equals 0 are joined in the second branch. Other
                // reception types never appear.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;

                // The four null columns and the 0 literal pad this branch to the second branch's
                // shape, since UNION ALL needs equal column counts. Both description columns fall
                // back to the product's French or English text only when the linked transaction
                // line has no description. When it does, both columns carry that same description.
                commande.CommandText = @"select dtl.*, t.reference, p.numero, ifnull(dtlTr.description, p.descriptionfr), ifnull(dtlTr.description, p.descriptionan), stck.numero, p.categorieproduit, null, null, null, null, 0 TypeLigne, dtl.idlignecommande IdLigneComm,pf.code_fournisseur, p.cup
from detail_commande as dtl 
left join transactions_detail as dtlTr on dtlTr.idtransactions_detail = dtl.sequence_bv
left join transactions as t on t.idtransactions = dtlTr.idtransaction  
join produit as p on p.id = dtl.idproduit
join stock as stck on stck.id = dtl.idstock 
join commande as c on c.id = dtl.idcommande 
join fournisseur_s as f on f.numero = c.fournisseur 
left join produit_fournisseur as pf on pf.idproduit = p.id and pf.idfournisseur = f.idfournisseur 
where dtl.idcommande = @id ";
                if (!string.IsNullOrWhiteSpace(motscles))
                {
                    // A row matches if the whole phrase appears in the product number, supplier
                    // code, CUP or stock number. The "(1 = 1" opener lets each keyword append its
                    // own "and (...)" clause, so the alternative requires every word to match.
                    commande.CommandText += @"and (p.numero like @motscles or ifnull(pf.code_fournisseur,'') like @motscles or p.cup like @motscles or stck.numero like @motscles or (1 = 1 ";
                    // Splitting on spaces with RemoveEmptyEntries drops repeated spaces. A
                    // non-blank motscles always gives at least one word, so the "(1 = 1" group
                    // always receives a clause.
                    string[] keywords = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int index = 0;
                    foreach (var item in keywords)
                    {
                        // The @mot parameters are created only in this first loop. Apostrophes are
                        // replaced by spaces in each word, but not in the whole-phrase @motscles.
                        // Example: "vis bois" gives @mot0 = "%vis%" and @mot1 = "%bois%". Each
                        // word can match any of the four description or private-brand fields.
                        commande.Parameters.Add("@mot" + index, MySqlDbType.String).Value = "%" + item.Replace('\'', ' ') + "%";
                        commande.CommandText += @"and (p.descriptionfr like @mot" + index + @" or p.descriptionan like @mot" + index + @" or p.marquepriveefr like @mot" + index + @" or p.marquepriveean like @mot" + index + @") ";
                        index++;
                    }
                    commande.CommandText += ")) ";
                }
                // The reception branch joins reception, reception_loc and localisation with inner
                // joins, so an order line with no reception of type 0 contributes no TypeLigne 1
                // rows. Its supplier code and CUP columns are null.
                commande.CommandText += @" union all select dtl.*, t.reference, p.numero, p.descriptionfr, p.descriptionan, stck.numero, p.categorieproduit, dtlR.idreception_loc, l.idsuccursale, l.nometagere, dtlR.quantite, 1 TypeLigne, dtl.idlignecommande IdLigneComm, null, null from detail_commande as dtl 
join reception as r on r.idligne = dtl.idlignecommande and r.type =  @type 
join reception_loc as dtlR on dtlR.idreception = r.idreception 
join localisation as l on l.id = dtlR.idlocalisation 
left join transactions_detail as dtlTr on dtlTr.idtransactions_detail = dtl.sequence_bv
left join transactions as t on t.idtransactions = dtlTr.idtransaction  
join produit as p on p.id = dtl.idproduit 
join stock as stck on stck.id = dtl.idstock 
join commande as c on c.id = dtl.idcommande 
join fournisseur_s as f on f.numero = c.fournisseur 
left join produit_fournisseur as pf on pf.idproduit = p.id and pf.idfournisseur = f.idfournisseur where dtl.idcommande = @id ";

                // The same filter is repeated here so placement rows are kept exactly when their
                // order line passes the filter in the first branch.
                if (!string.IsNullOrWhiteSpace(motscles))
                {
                    commande.CommandText += @"and (p.numero like @motscles or ifnull(pf.code_fournisseur,'') like @motscles or p.cup like @motscles or stck.numero like @motscles or (1 = 1 ";
                    string[] keywords = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int index = 0;
                    // This loop only writes the SQL. It reuses @mot0, @mot1 and so on, added by
                    // the first loop. Both loops split the same string the same way, so the
                    // indexes line up and each parameter name stays in the collection only once.
                    foreach (var item in keywords)
                    {
                        commande.CommandText += @"and (p.descriptionfr like @mot" + index + @" or p.descriptionan like @mot" + index + @" or p.marquepriveefr like @mot" + index + @" or p.marquepriveean like @mot" + index + @") ";
                        index++;
                    }
                    commande.CommandText += ")) ";
                }

                // IdLigneComm and TypeLigne are the aliases from the first branch, which name the
                // union's columns.
                commande.CommandText += @" order by IdLigneComm, TypeLigne;";

                var result = commande.ExecuteReader();
                var lst = new List<DetailCommande>();

                while (result.Read())
                {
                    var detail = new DetailCommande();

                    // Positions 0–25 come from dtl.* and follow detail_commande's column order.
                    // Computed columns start at 26, so adding a column to that table would shift
                    // every index below.
                    detail.idLigneCommande = result.GetInt32(0);
                    detail.idCommande = result.GetInt32(1);
                    detail.idSuccursale = result.GetInt32(2);
                    detail.idStock = result.GetInt32(3);
                    detail.idProduit = result.GetInt32(4);
                    detail.qteCommande = result.GetDecimal(5);
                    detail.qteRecu = result.GetDecimal(6);
                    detail.cout = result.GetDouble(7);
                    detail.etiquette = result.GetString(8);
                    detail.fraisTransport = result.GetDouble(9);
                    detail.dateReception = result.GetDateTime(10);
                    detail.dateLivraisonPrevue = result.GetDateTime(11);
                    detail.idUMesure = result.GetInt32(12);
                    detail.SequenceBv = result.GetInt32(13);
                    // A nonzero smallint becomes true.
                    detail.ReceptionFinale = Convert.ToBoolean(result.GetInt16(14));
                    detail.ACommander = result.GetDecimal(15);
                    detail.TypeDeCommande = (DetailCommande.Type)result.GetInt16(16);
                    detail.Service = Convert.ToBoolean(result.GetInt16(17));
                    detail.PrixDetail = result.GetDouble(18);
                    detail.ModeLivraison = result.GetInt32(19);
                    if (!result.IsDBNull(20))
                        detail.SurchargeAchat = result.GetDecimal(20);
                    if (!result.IsDBNull(21))
                        detail.CoutDeviseEtrangere = result.GetDecimal(21);
                    if (!result.IsDBNull(22))
                        detail.QuantiteMC = result.GetDecimal(22);
                    // Unlike the optional fields around it, column 23 is read without a null
                    // check, so it must hold a value.
                    detail.ConversionMetreCarre = (Entites.Produit.TypeConversion)result.GetInt16(23);
                    if (!result.IsDBNull(24))
                        detail.IdExterneFournisseur = result.GetInt32(24);
                    // The description is found by column name, not by position. It is set only
                    // when non-null.
                    if (!result.IsDBNull(result.GetOrdinal("description")))
                        detail.Description = result.GetString(result.GetOrdinal("description"));

                    // Reference comes from a left join to transactions and is null when the order
                    // line has no linked transaction line.
                    if (!result.IsDBNull(26))
                        detail.Reference = result.GetInt32(26);
                    detail.Produit = result.GetString(27);
                    // Both description columns come from the ifnull expressions in the first
                    // branch, or from the product's own texts in the second.
                    detail.DescriptionProduitFr = result.GetString(28);
                    detail.DescriptionProduitAn = result.GetString(29);
                    detail.NumeroStock = result.GetInt32(30);
                    detail.IdCategorie = result.GetInt32(31);
                    // Columns 32–35 are null on TypeLigne 0 rows. They are filled only on
                    // placement rows: the reception_loc id, the location's branch, the shelf name
                    // and the quantity placed there.
                    if (!result.IsDBNull(32))
                        detail.IdReceptionLoc = result.GetInt32(32);
                    if (!result.IsDBNull(33))
                        detail.IdSuccursaleReception = result.GetInt32(33);
                    if (!result.IsDBNull(34))
                        detail.Localisation = result.GetString(34);
                    if (!result.IsDBNull(35))
                        detail.Quantite = result.GetDecimal(35);
                    // Column 36 is the 0 or 1 literal that tells an order-line row from a
                    // placement row. Column 37 is not read.
                    detail.TypeDeLigne = (DetailCommande.TypeLigne)result.GetInt16(36);
                    // Supplier code and CUP are null on every placement row. They can be set only
                    // on order-line rows, and only when a produit_fournisseur row exists for the
                    // order's supplier.
                    if (!result.IsDBNull(38))
                        detail.CodeFournisseur = result.GetString(38);
                    if (!result.IsDBNull(39))
                        detail.CUP = result.GetString(39);
                    lst.Add(detail);
                }
                // The reader is disposed before the parameters are cleared. The caller then gets
                // back the command with no open reader and an empty parameter collection.
                result.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }

        public partial class Notification
        {
            public Notification() { }
            /// <summary>
            /// Deletes every notification with this reference number and type, treated or not. A
            /// reference that matches nothing deletes nothing.
            /// </summary>
            public void SupprimerNotifParRefEtType(MySqlCommand commande, string numRef, Entites.Notification.TypeNotification type)
            {
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numRef;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.CommandText = "delete from notification where numeroreference = @num and type = @type;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes all notifications of the given type attached to one transaction line,
            /// whatever their treated state.
            /// </summary>
            public void SupprimerNotifParTypeEtIdLigneTransac(MySqlCommand commande, Entites.Notification.TypeNotification type, int idLigneTransac)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "delete from notification where type = @type and idlignetransaction = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Marks every notification of this type on the transaction line as treated, recording
            /// the user and the current date. The date parameter is typed as a date. Rows that are
            /// already treated are overwritten with the new date and user.
            /// </summary>
            public void NotificationTraite(MySqlCommand commande, int idLigneTransaction, Entites.Notification.TypeNotification type,int idusager)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@traite", MySqlDbType.Int32).Value = 1;
                commande.Parameters.Add("@dateTraite", MySqlDbType.Date).Value = DateTime.Now;
                commande.Parameters.Add("@traitePar", MySqlDbType.Int32).Value = idusager;
                commande.CommandText = "update notification set traite = @traite, datetraite = @dateTraite, traitepar = @traitePar where idlignetransaction = @idLigneTransac and type = @type;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

                /// <summary>
                /// For an observation, the observation id is stored in idlignetransaction. Both the
                /// new-observation and reminder types are closed in one update, so no pending
                /// reminder is left behind once the observation is handled.
                /// </summary>
                public void NotificationsObservationTraitees(MySqlCommand commande, int idObservation, int idusager)
                {
                    commande.Parameters.Add("@idObservation", MySqlDbType.Int32).Value = idObservation;
                    commande.Parameters.Add("@nouvelleObservation", MySqlDbType.Int16).Value = (int)Entites.Notification.TypeNotification.nouvelleObservation;
                    commande.Parameters.Add("@rappelObservation", MySqlDbType.Int16).Value = (int)Entites.Notification.TypeNotification.rappelObservation;
                    commande.Parameters.Add("@dateTraite", MySqlDbType.Date).Value = DateTime.Now;
                    commande.Parameters.Add("@traitePar", MySqlDbType.Int32).Value = idusager;
                    commande.CommandText = "update notification set traite = 1, datetraite = @dateTraite, traitepar = @traitePar where idlignetransaction = @idObservation and type in (@nouvelleObservation, @rappelObservation);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Same pattern as observations, applied to tasks. The task id is matched against
                /// idlignetransaction, and both the new-task and task-reminder types are marked
                /// treated together.
                /// </summary>
                public void NotificationsTacheTraitees(MySqlCommand commande, int idTache, int idusager)
                {
                    commande.Parameters.Add("@idTache", MySqlDbType.Int32).Value = idTache;
                    commande.Parameters.Add("@nouvelleTache", MySqlDbType.Int16).Value = (int)Entites.Notification.TypeNotification.nouvelleTache;
                    commande.Parameters.Add("@rappelTache", MySqlDbType.Int16).Value = (int)Entites.Notification.TypeNotification.rappelTache;
                    commande.Parameters.Add("@dateTraite", MySqlDbType.Date).Value = DateTime.Now;
                    commande.Parameters.Add("@traitePar", MySqlDbType.Int32).Value = idusager;
                    commande.CommandText = "update notification set traite = 1, datetraite = @dateTraite, traitepar = @traitePar where idlignetransaction = @idTache and type in (@nouvelleTache, @rappelTache);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

            /// <summary>
            /// Removes only untreated notifications with type code 17 on this line. Ones already
            /// treated are kept, so their treated date and user remain.
            /// </summary>
            public void DeleteNotifRetourMarchandise(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "delete from notification where type = 17 and traite = 0 and idlignetransaction = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns the untreated product lines of one return. Columns 0–7 come from
            /// notification_retour_produit, followed by the delivery number, transaction line
            /// number and unit code. The ifnull defaults ('' or 0) let the left joins miss without
            /// GetString or GetInt32 failing on null.
            /// </summary>
            public List<Entites.Notification.Retour.Produit> GetLstProduitsParRetour(MySqlCommand commande, int idRetour)
            {
                commande.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
                commande.CommandText = "select r.*, ifnull(l.numero, ''), ifnull(dtl.ligne, 0), ifnull(um.codefr, '') from notification_retour_produit as r left join livraisons as l on l.idlivraisons = r.idlivraison left join transactions_detail as dtl on dtl.idtransactions_detail = r.idlignetransaction left join unite_vente as um on um.id = r.idunite_mesure where r.idnotification_retour = @idRetour and traite = 0;";
                MySqlDataReader resultat = commande.ExecuteReader();
                List<Entites.Notification.Retour.Produit> lstRetours = new List<Entites.Notification.Retour.Produit>();
                while (resultat.Read())
                {
                    // Columns 4–6 are optional, so they become null-valued ints. Columns 0–3 and 7
                    // are read directly and must be non-null.
                    int? idLigneTransaction = null;
                    if (!resultat.IsDBNull(4))
                        idLigneTransaction = resultat.GetInt32(4);
                    int? idSuccursaleFrom = null;
                    if (!resultat.IsDBNull(5))
                        idSuccursaleFrom = resultat.GetInt32(5);
                    int? idActivite = null;
                    if (!resultat.IsDBNull(6))
                        idActivite = resultat.GetInt32(6);
                    lstRetours.Add(new Entites.Notification.Retour.Produit(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetString(2), resultat.GetDecimal(3), idLigneTransaction, idSuccursaleFrom, idActivite, Convert.ToBoolean(resultat.GetInt16(7)), resultat.GetString(8), resultat.GetInt32(9), resultat.GetString(10)));
                }
                resultat.Dispose();
                commande.Parameters.Clear();
                return lstRetours;
            }

        /// <summary>
        /// Finds an untreated return product line for this transaction line whose quantity equals
        /// quantite exactly. Example: a line returned as 2.5 matches only 2.5, never 2 or 3. It
        /// returns null when none is found. With several matches, the first row the server returns
        /// is used, and no ordering is applied.
        /// </summary>
        public int? GetIdNotificationRetourProduitParLigneTransactionEtQuantite(MySqlCommand commande, int idlignetransaction, decimal quantite)
        {
            commande.Parameters.Add("@idligneTransaction", MySqlDbType.Int32).Value = idlignetransaction;
            commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = quantite;
            commande.CommandText = "select r.idnotification_retour_produit from notification_retour_produit as r where r.idlignetransaction = @idligneTransaction and r.traite = 0 and r.quantite = @qte;";
            MySqlDataReader resultat = commande.ExecuteReader();
            int? idnotificationProduitRetour = null;
            if (resultat.Read())
            {
                if (!resultat.IsDBNull(0))
                    idnotificationProduitRetour = resultat.GetInt32(0);
            }
            resultat.Dispose();
            commande.Parameters.Clear();

            return idnotificationProduitRetour;
        }

        /// <summary>
        /// Loads one return header by id, or returns null when no row exists. Columns 1, 8 and 10
        /// are read without null checks, while the optional identifiers and names become null.
        /// </summary>
        public Entites.Notification.Retour GetRetour(MySqlCommand commande, int idRetour)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idRetour;
            commande.CommandText = "select * from notification_retour where idnotification_retour = @id;";
            MySqlDataReader resultat = commande.ExecuteReader();
            Entites.Notification.Retour retour = null;
            if (resultat.Read())
            {
                int? idTransactionRetour = null;
                if (!resultat.IsDBNull(2))
                    idTransactionRetour = resultat.GetInt32(2);
                int? idClient = null;
                if (!resultat.IsDBNull(3))
                    idClient = resultat.GetInt32(3);
                string numFact = null;
                if (!resultat.IsDBNull(4))
                    numFact = resultat.GetString(4);
                string prenom = null;
                if (!resultat.IsDBNull(5))
                    prenom = resultat.GetString(5);
                string nom = null;
                if (!resultat.IsDBNull(6))
                    nom = resultat.GetString(6);
                string usager = null;
                if (!resultat.IsDBNull(7))
                    usager = resultat.GetString(7);
                int? idSuccursaleFacturation = null;
                if (!resultat.IsDBNull(9))
                    idSuccursaleFacturation = resultat.GetInt32(9);
                int? idActivite = null;
                if (!resultat.IsDBNull(11))
                    idActivite = resultat.GetInt32(11);
                retour = new Entites.Notification.Retour(resultat.GetInt32(0), resultat.GetInt32(1), idTransactionRetour, idClient, numFact, prenom, nom, usager, resultat.GetDateTime(8), idSuccursaleFacturation, resultat.GetInt32(10), idActivite);
            }
            resultat.Dispose();
            commande.Parameters.Clear();
            return retour;
        }

        /// <summary>
        /// Lists every location row recorded for one return product line. Each row gives two ids
        /// and a quantity. An unknown id gives an empty list.
        /// </summary>
        public List<Entites.Notification.Retour.Produit.Localisation> GetLstLocalisationPourNotificationProduitRetour(MySqlCommand commande, int idnotification_produit_retour)
        {
            commande.Parameters.Add("@idnotification_produit_retour", MySqlDbType.Int32).Value = idnotification_produit_retour;
            commande.CommandText = "select * from notification_retour_produit_localisation where  idnotification_retour_produit = @idnotification_produit_retour;";
            MySqlDataReader resultat = commande.ExecuteReader();
            List<Entites.Notification.Retour.Produit.Localisation> loc = new List<Entites.Notification.Retour.Produit.Localisation>();
            while (resultat.Read())
            {
                loc.Add(new Entites.Notification.Retour.Produit.Localisation(resultat.GetInt32(0), resultat.GetInt32(1), resultat.GetDecimal(2)));
            }
            resultat.Dispose();
            commande.Parameters.Clear();
            return loc;
        }

        /// <summary>
        /// Permet d'obtenir la quantité déjà relocalisé pour une notification de retour Produit.
        /// </summary>
        public decimal GetSommeRelocaliseParNotificationProduitRetour(MySqlCommand commande, int idnotification_produit_retour)
        {
            commande.Parameters.Add("@idnotification_produit_retour", MySqlDbType.Int32).Value = idnotification_produit_retour;
            // SUM over no rows yields NULL, which ifnull turns into 0. The aggregate always
            // returns one row, so an unknown id returns 0 rather than failing.
            commande.CommandText = "select ifnull(sum(quantite),0) from notification_retour_produit_localisation where  idnotification_retour_produit = @idnotification_produit_retour;";
            MySqlDataReader resultat = commande.ExecuteReader();
            decimal quantite = 0;
            if (resultat.Read())
            {
                quantite = resultat.GetDecimal(0);
            }
            resultat.Dispose();
            commande.Parameters.Clear();
            return quantite;
        }

        /// <summary>
        /// Returns true when the return has no untreated product line. This also holds for a return
        /// with no product lines at all, or an id that does not exist. LIMIT 1 stops at the first
        /// pending line, because only whether one exists matters.
        /// </summary>
        public bool EstTraiteEnEntier(MySqlCommand commande, int idRetour)
        {
            commande.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
            commande.CommandText = "select idnotification_retour_produit from notification_retour_produit where idnotification_retour = @idRetour and traite = 0 limit 1;";
            MySqlDataReader resultat = commande.ExecuteReader();
            bool vide = !resultat.HasRows;
            resultat.Dispose();
            commande.Parameters.Clear();
            return vide;
        }

        public List<Entites.Notification> GetLstNotificationNonTraiteParIdActivite(MySqlCommand commande, int idactivite)
        {
            // The activity id is sent in a parameter typed as a string. Only notifications still
            // marked untreated for that activity are returned.
            commande.Parameters.Add("@idactivite", MySqlDbType.String).Value = idactivite;
            commande.CommandText = "select * from notification where idactivite = @idactivite and Traite = 0";
            var resultat = commande.ExecuteReader();
            var lstNotification = new List<Entites.Notification>();
            while (resultat.Read())
            {
                Entites.Notification objmif = new Entites.Notification();
                objmif = new Entites.Notification();
                // Mapping is by position over notification's columns. Every column except 9 and 25
                // is read without a null check, so a null in any other column would stop the read.
                objmif.Id = resultat.GetInt32(0);
                objmif.Date = resultat.GetDateTime(1);
                objmif.typeNotification = (Entites.Notification.TypeNotification)resultat.GetInt32(2);
                objmif.DeUsager = resultat.GetInt32(3); //idusager
                objmif.AUsager = resultat.GetInt32(4);
                objmif.AGroupeUsager = (Entites.Notification.GroupNotification)resultat.GetInt16(5);
                objmif.Lu = resultat.GetInt32(6);
                objmif.Traite = Convert.ToBoolean(resultat.GetInt32(7));
                objmif.typeTransaction = (Entites.Notification.TypeTransaction)resultat.GetInt32(8);
                // A null reference number is stored as an empty string, so callers never receive
                // null here.
                objmif.numReference = string.Empty;
                if (!resultat.IsDBNull(9))
                    objmif.numReference = resultat.GetString(9);
                objmif.DateLu = resultat.GetDateTime(10);
                objmif.DateTraite = resultat.GetDateTime(11);
                objmif.LuPar = resultat.GetInt32(12);
                objmif.TraitePar = resultat.GetInt32(13);
                objmif.Commentaire = resultat.GetString(14);
                objmif.idLigneTransaction = resultat.GetInt32(15);
                objmif.datePrevue = resultat.GetDateTime(16);
                objmif.commentaireGlobal = resultat.GetString(17);
                objmif.idSuccCible = resultat.GetInt32(18);
                objmif.IdTransacPrincipale = resultat.GetInt32(19);
                objmif.IdSuccursale = resultat.GetInt32(20);
                objmif.DateRequise = resultat.GetDateTime(21);
                objmif.ValeurModifie = resultat.GetFloat(22);
                objmif.ModificationFaite = Convert.ToBoolean(resultat.GetInt16(23));
                objmif.IdTransactionRetour = resultat.GetInt32(24);
                // A null activity is mapped to 0, which is not a real activity id.
                if (!resultat.IsDBNull(25))
                    objmif.IdActivite = resultat.GetInt32(25);
                else
                    objmif.IdActivite = 0;
                lstNotification.Add(objmif);
            }

            resultat.Dispose();
            commande.Parameters.Clear();
            return lstNotification;
        }
        /// <summary>
        /// Returns true if at least one notification of this type exists on the transaction line,
        /// treated or not. Only HasRows is checked, so no row is read.
        /// </summary>
        public bool ExistParIdLigneTransacEtTypeNotif(MySqlCommand commande, int idLigneTransaction, Entites.Notification.TypeNotification type)
        {
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
            commande.CommandText = "select id from notification where idlignetransaction = @idLigneTransac and type = @type";
            var resultat = commande.ExecuteReader();
            bool existe = resultat.HasRows;
            resultat.Dispose();
            commande.Parameters.Clear();
            return existe;
        }
    }
}
}
