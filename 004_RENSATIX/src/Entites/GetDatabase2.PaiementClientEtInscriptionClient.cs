using MySqlConnector;
using Svg;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region public class PaiementClient
        public partial class PaiementClient
        {
            /// <summary>
            /// Mise à jour du paiement en lui recevant le nouveau client de toutes les factures.
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idMultiTransac">
            /// ID de la multi-transaction des factures.
            /// </param>
            /// <param name="idClient">
            /// ID du nouveau client.
            /// </param>
            public void UpdateClientParMultiTransaction(MySqlCommand commande, int idMultiTransac, int idClient)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idMultiTransac;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;

                // The multi-join update only touches payments not yet posted to the general ledger
                // (inscrit_au_gl = 0); posted payments keep their original client. A payment with
                // several details on the multi-transaction's invoices matches the join once per
                // detail, but it gets the same idClient every time.
                commande.CommandText = "update transactions_paiement as pmt join transactions_paiement_detail as dtl on dtl.idpaiement = pmt.idpaiement join transactions_facture as f on f.idtransactions_facture = dtl.idfacture and f.idmultitransaction = @id set pmt.idclient = @idClient where pmt.inscrit_au_gl = 0;";

                commande.ExecuteNonQuery();
                // Every method here adds its parameters to the caller's command and clears them
                // afterward, so the command can be reused. If a query throws, the parameters stay
                // on the command and the next Add of the same name will collide with them.
                commande.Parameters.Clear();



            }

            /// <summary>
            /// Cette fonction retournera la liste des détails de paiement ayant un lien par rapport
            /// au paramètre idPmt.
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idPmt">ID du paiement à filtrer.</param>
            /// <returns>
            /// Retourne la liste des détails trouvés sinon une liste vide.
            /// </returns>
            public List<Transaction.Paiement.Detail> GetLstDetailPaiement(MySqlCommand commande, int idPmt)
            {
                //On préparent les paramètres à envoyer à la base de donnée.
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                // The columns are read by position, so the selected columns must keep their order.
                // Indexes 0 to 8 are the columns of transactions_paiement_detail, and index 9 is
                // exchange_rate, which comes from the left join. The left join means a detail with
                // no registration still comes back, with its rate set to null.
                commande.CommandText = "select dtl.*, ins.exchange_rate from transactions_paiement_detail as dtl left join inscription_client as ins on ins.idinscription_client = dtl.idinscription_client where dtl.idpaiement = @idPmt;";

                //On va chercher le détail de facture ayant l'information recherchée.
                MySqlDataReader reader = commande.ExecuteReader();

                //On prépare la liste
                List<Transaction.Paiement.Detail> lstDetail = new List<Transaction.Paiement.Detail>();

                //tant que la lecture de la base de donnée renvoi des lignes on les traite.
                while (reader.Read())
                {
                    int? idRGL = null;
                    if (!reader.IsDBNull(2))
                        idRGL = Convert.ToInt32(reader.GetInt32(2));

                    int? idTransac = null;
                    if (!reader.IsDBNull(3))
                        idTransac = Convert.ToInt32(reader.GetInt32(3));

                    int? idFacture = null;
                    if (!reader.IsDBNull(4))
                        idFacture = Convert.ToInt32(reader.GetInt32(4));

                    decimal? escompte = null;
                    if (!reader.IsDBNull(6))
                        escompte = Convert.ToDecimal(reader.GetDecimal(6));

                    string reference = string.Empty;
                    if (!reader.IsDBNull(7))
                        reference = reader.GetString(7);

                    // A rate stored as null becomes 0 instead of staying null.
                    decimal taux = 0;
                    if (!reader.IsDBNull(8))
                        taux = reader.GetDecimal(8);

                    Transaction.Paiement.Detail detail = new Transaction.Paiement.Detail(reader.GetInt32(0), reader.GetInt32(1), idRGL, idTransac, idFacture, reader.GetDecimal(5), escompte, reference, taux);

                    // ExchangeRateFacture is only set when the detail is tied to a registration
                    // that has a rate. Otherwise it keeps the default set by the constructor.
                    if (!reader.IsDBNull(9))
                        detail.ExchangeRateFacture = reader.GetDecimal(9);

                    lstDetail.Add(detail);
                }

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                return lstDetail;
            }

            /// <summary>
            /// Retourne le total payée par les paiements liés à cette facture .
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idFact">
            /// Identifiant de la facture.
            /// </param>
            public decimal GetTotalPayeParFacture(MySqlCommand commande, int idFact)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                // Cancelled payments (annule not null) are left out. Each detail counts its amount
                // plus its discount. If the invoice has no payment detail, the first sub-select
                // counts as 0, so cash-gap corrections are still added.
                commande.CommandText = "select " +
                                        //Obtient les payments faites sur la facture
                                        "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) " +
                                        "from transactions_paiement_detail as dtl " +
                                        "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null " +
                                        "where dtl.idfacture = @idFact), 0) + " +
                                        //Obtient les correctifs d'écarts
                                        "(select ifnull((select sum(ec.montant) from ecart_caisse_detail as ec where ec.idfacture = @idFact),0))";

                MySqlDataReader reader = commande.ExecuteReader();

                decimal total = 0;

                // An empty or null result gives 0.
                if (reader.Read() && !reader.IsDBNull(0))
                    total = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return total;

            }

            /// <summary>
            /// Retourne le total payée par les paiements liés à cette transaction .
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idTransac">
            /// Identifiant de la transaction.
            /// </param>
            public decimal GetTotalPayeParTransac(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The union all keeps duplicate amounts, which a plain union would merge. Cash-gap
                // corrections are found through the invoices of the transaction. Because the inner
                // join to ecart_caisse is required, a detail is only counted when its gap header
                // exists.
                commande.CommandText = "select sum(Mtn) from " +
                                       "(select dtl.montant + ifnull(dtl.escompte, 0) Mtn " +
                                       "from transactions_paiement_detail as dtl " +
                                       "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null " +
                                       "where dtl.idtransaction = @idTransac " +
                                       //Obtenir les correctifs d'écart de caisse ouverts à la session des factures en avoir
                                       "union all select dtl.montant Mtn " +
                                       "from transactions_facture as f " +
                                       "join ecart_caisse_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                                       "join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse " +
                                       "where f.idtransaction = @idTransac) x;";


                MySqlDataReader reader = commande.ExecuteReader();

                decimal total = 0;

                if (reader.Read() && !reader.IsDBNull(0))
                    total = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return total;

            }

            /// <summary>
            /// Retourne la liste des GL des paiements non inscrits au grand livre liés à cette facture.
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idFacture">
            /// Identifiant de la facture.
            /// </param>
            public List<Transaction.Paiement.GL> GetLstGLsParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                // Only GL lines of payments not yet posted to the ledger are returned. Cancelled
                // payments are not filtered out here.
                commande.CommandText = "select gl.* from transactions_paiement_detail as dtl " +
                                       "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.inscrit_au_gl = 0 " +
                                       "join transactions_paiement_gl as gl on gl.idpaiement_detail = dtl.idtransactions_paiement_detail where dtl.idfacture = @idFact;";


                MySqlDataReader reader = commande.ExecuteReader();

                List<Transaction.Paiement.GL> lstGL = new List<Transaction.Paiement.GL>();

                while (reader.Read())
                {
                    // The columns are read by position from gl.*, so they must match the column
                    // order of transactions_paiement_gl. Columns 6 and 7 are stored as small
                    // integers: one becomes the debit or credit direction and the other becomes a
                    // boolean.
                    lstGL.Add(new Transaction.Paiement.GL(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetDecimal(5),
                                                          (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(6), Convert.ToBoolean(reader.GetInt16(7))));

                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstGL;

            }

            /// <summary>
            /// Cette fonction va chercher un paiement de reglement en fonction de son id.
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idReglement">Identifiant du règlement à rechercher.</param>
            /// <returns>Retourne le reglement recherché.</returns>
            public Transaction.ReglementDepot GetReglementParId(MySqlCommand commande, int idReglement)
            {
                //On prépare la commande à envoyer à MySQL.
                commande.Parameters.Add("@idReg", MySqlDbType.Int32).Value = idReglement;
                commande.CommandText = "select * from transactions_reglement_depot where idtransactions_reglement_depot = @idReg;";

                //On lit toutes les données.
                MySqlDataReader reader = commande.ExecuteReader();

                Transaction.ReglementDepot mdPmt = null;
                // At most one row is read. The method returns null when no settlement has this id.
                if (reader.Read())
                    mdPmt = new Transaction.ReglementDepot(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3),
                                                       reader.GetInt32(4), reader.GetInt32(5), reader.GetDateTime(6), Convert.ToBoolean(reader.GetInt16(7)),
                                                       Convert.ToBoolean(reader.GetInt16(8)), reader.GetInt32(9));

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                return mdPmt;
            }



            public List<Transaction.ReglementDepot.VM> GetReglementsNonTransfererParTransaction(MySqlCommand commande, int idTransaction)
            {
                commande.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
                // The string is split in the middle of "pmt.date", and the two parts join back up
                // to select that column. DatePaiement comes from column 10, the position just
                // after d.*.
                commande.CommandText = "select d.*, pmt." +
                                        "date from transactions_reglement_depot as d " +
                                        "join transactions_paiement as pmt on pmt.idpaiement = d.idpaiement " +
                                        "where d.idtransaction = @idTransac and d.inscrit_au_gl = 0;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Transaction.ReglementDepot.VM> lstReglements = new List<Transaction.ReglementDepot.VM>();
                while (reader.Read())
                {
                    Transaction.ReglementDepot.VM vmRgl = new Transaction.ReglementDepot.VM(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3),
                                                                                          reader.GetInt32(4), reader.GetInt32(5), reader.GetDateTime(6),
                                                                                          Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetInt32(9));
                    vmRgl.DatePaiement = reader.GetDateTime(10);
                    lstReglements.Add(vmRgl);
                }

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                return lstReglements;
            }


            public List<Transaction.ReglementDepot.VM> GetReglementsNonTransfererParMultiTransaction(MySqlCommand commande, int idMultiTransaction)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idMultiTransaction;
                // The settlements are found through the payment details that point to invoices of
                // the multi-transaction. Only those not yet posted to the ledger are kept.
                commande.CommandText = "select d.*, pmt" +
                                        ".date from transactions_reglement_depot as d " +
                                        "join transactions_paiement_detail as dtl on dtl.idtransactions_paiement_detail = d.idpaiement_detail " +
                                        "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture and f.idmultitransaction = @id " +
                                        "join transactions_paiement as pmt on pmt.idpaiement = d.idpaiement " +
                                        "where d.inscrit_au_gl = 0;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Transaction.ReglementDepot.VM> lstReglements = new List<Transaction.ReglementDepot.VM>();
                while (reader.Read())
                {
                    Transaction.ReglementDepot.VM vmRgl = new Transaction.ReglementDepot.VM(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3),
                                                                                          reader.GetInt32(4), reader.GetInt32(5), reader.GetDateTime(6),
                                                                                          Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetInt32(9));
                    vmRgl.DatePaiement = reader.GetDateTime(10);
                    lstReglements.Add(vmRgl);
                }

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                return lstReglements;
            }
        }
        #endregion

        #region public class InscriptionClient
        /// <summary>
        /// Cette classe sert de ModuleDB pour la classe InscriptionClient pour toutes les demandes de consultations à la basede donné.
        /// </summary>
        public partial class InscriptionClient
        {
            #region Constructeur
            /// <summary>
            /// Constructeur de la classe GetDatabase.InscriptionClient.
            /// </summary>
            public InscriptionClient()
            {
            }
            #endregion

            #region Méthodes Public

            /// <summary>
            /// Cette fonction ira chercher les informations d'une inscription en fonction de son id.
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idIns">Identifiant de l'inscription à rechercher.</param>
            /// <returns>Retourne l'inscription recherchée.</returns>
            public RENSATIX.Comptabilite.Client.InscriptionClient GetInscriptionParId(MySqlCommand commande, int idIns)
            {
                //On prépare la commande à envoyer à MySQL.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idIns;
                commande.CommandText = "select * from inscription_client where idinscription_client = @id;";

                //On lit toutes les données.
                MySqlDataReader reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.Client.InscriptionClient mdIns = null;
                // Column positions follow the layout of inscription_client. Columns 3, 5, 9 and 12
                // can be null and stay null in the object.
                if (reader.Read())
                {
                    int? idTPmt = null;
                    if (!reader.IsDBNull(3))
                        idTPmt = reader.GetInt32(3);

                    int? idRevendeur = null;
                    if (!reader.IsDBNull(5))
                        idRevendeur = reader.GetInt32(5);

                    string noAutorisation = null;
                    if (!reader.IsDBNull(9))
                        noAutorisation = reader.GetString(9);

                    decimal? retenue = null;
                    if (!reader.IsDBNull(12))
                        retenue = reader.GetDecimal(12); ;

                    //Ajout du dossier
                    mdIns = new RENSATIX.Comptabilite.Client.InscriptionClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), idTPmt, reader.GetInt32(4), idRevendeur,
                                                                     reader.GetInt32(6), reader.GetInt32(7), reader.GetDateTime(8), noAutorisation, Convert.ToBoolean(reader.GetInt16(10)),
                                                                     Convert.ToBoolean(reader.GetInt16(11)), retenue, (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13),
                                                                     Convert.ToBoolean(reader.GetInt16(14)), reader.GetInt32(15));

                }

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                return mdIns;
            }

            /// <summary>
            /// Cette fonction ira chercher les informations d'une inscription en fonction de l'id de la facture lié à l'inscription.
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idFacture">Identifiant de la facture liée à l'inscription.</param>
            /// <returns>Retourne l'inscription recherchée.</returns>
            public RENSATIX.Comptabilite.Client.InscriptionClient GetInscriptionParIdFacture(MySqlCommand commande, int idFacture)
            {
                //On prépare la commande à envoyer à MySQL.
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = "select * from inscription_client where idfacture = @idFact;";

                //On lit toutes les données.
                MySqlDataReader reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.Client.InscriptionClient mdIns = null;
                // When several registrations point to the same invoice, only the first row the
                // server returns is used. When none does, the method returns null.
                if (reader.Read())
                {
                    int? idTPmt = null;
                    if (!reader.IsDBNull(3))
                        idTPmt = reader.GetInt32(3);

                    int? idRevendeur = null;
                    if (!reader.IsDBNull(5))
                        idRevendeur = reader.GetInt32(5);

                    string noAutorisation = null;
                    if (!reader.IsDBNull(9))
                        noAutorisation = reader.GetString(9);

                    decimal? retenue = null;
                    if (!reader.IsDBNull(12))
                        retenue = reader.GetDecimal(12); ;

                    //Ajout du dossier
                    mdIns = new RENSATIX.Comptabilite.Client.InscriptionClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), idTPmt, reader.GetInt32(4), idRevendeur,
                                                                     reader.GetInt32(6), reader.GetInt32(7), reader.GetDateTime(8), noAutorisation, Convert.ToBoolean(reader.GetInt16(10)),
                                                                     Convert.ToBoolean(reader.GetInt16(11)), retenue, (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13),
                                                                     Convert.ToBoolean(reader.GetInt16(14)), Convert.ToInt32(reader.GetInt32(15)));

                }

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                return mdIns;
            }


            /// <summary>
            /// Retourne les détails de l'inscription.
            /// </summary>
            /// <param name="commande">
            /// Commande utilisée pour communiquer avec la base de donnée.
            /// </param>
            /// <param name="idIns">
            /// Identifiant de l'inscription recherchée.
            /// </param>
            public List<RENSATIX.Comptabilite.Client.InscriptionClient.Detail> GetLstDetailParInscription(MySqlCommand commande, int idIns)
            {
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;
                // The details come back sorted by ordre, so callers get them in the stored display
                // order.
                commande.CommandText = "select dtl.* from inscription_client_detail as dtl where dtl.idinscription_client = @idIns order by dtl.ordre;";


                //On va chercher l'inscription ayant l'information recherchée.
                MySqlDataReader reader = commande.ExecuteReader();

                // Initialisation de la liste à retourner
                List<RENSATIX.Comptabilite.Client.InscriptionClient.Detail> lstRetour = new List<RENSATIX.Comptabilite.Client.InscriptionClient.Detail>();

                //Tant qu'il y a des colonnes à lire dans le data reader on les met dans l'objet
                while (reader.Read())
                {
                    string reference = null;
                    if (!reader.IsDBNull(6))
                        reference = reader.GetString(6);

                    lstRetour.Add(new RENSATIX.Comptabilite.Client.InscriptionClient.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDecimal(4),
                                                                         (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(5), reference));
                }

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                return lstRetour;

            }

            /// <summary>
            /// Cette fonction servira  a obtenir la liste des inscritpion composant le client dans le but d'effectué un paiement
            /// </summary>
            /// <param name="idClient"></param>
            /// <returns></returns>
            public List<RENSATIX.Comptabilite.Client.InscriptionClient> GetLstInscriptionClientParClientPourPaiementEnLigne(MySqlCommand commande, int idClient, int idSucc, bool isAnglais)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;

                // Here @idSucc is only added when a branch is given. The two text fragments that
                // use it further down must keep the same idSucc > 0 test, or the query will
                // reference a parameter that does not exist.
                if (idSucc > 0)
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // Two result sets are combined with union all, and both must list the same columns
                // in the same order, because the read loop below reads them by position. The first
                // set lists client registrations that are still open. The second set lists sales
                // transactions with type_transaction = 2, each tagged with Type -1. For those rows
                // the registration id and the invoice id are 0, and the subtotal and the holdback
                // are null.
                commande.CommandText = "select ins.idinscription_client, ifnull(f.numero, ins.numero), ins.date Date, ins.type Type, ins.idterme_paiement, ctrl.montant Montant, " +
                                        "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) " +
                                                "from transactions_paiement_detail as dtl " +
                                                "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null " +
                                                "where dtl.idinscription_client = ins.idinscription_client) , 0) + " +

                                                /*Ajoute les correctifs du surplus lors de l'écart de caisse*/
                                                "ifnull((select sum(ec.montant) from ecart_caisse_detail as ec " +
                                                "join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse " +
                                                "where ec.idfacture = f.idtransactions_facture),0) Paye, f.idtransactions_facture, f.idtransaction, d.iddevise, d.iso_code, f.sous_total, f.retenue_contractuelle, t.idtaxe_groupe, ifnull(t.reference,''), 0 MontantTaxable, 0 MontantFacture " +
                                        "from inscription_client as ins " +
                                        "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
                                        "join recevable as r on r.idrecevable = ins.idrecevable " +
                                        "join devise as d on d.iddevise = r.iddevise " +
                                        "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) " +
                                        "left join transactions as t on t.idtransactions = f.idtransaction " +
                                        "where ins.idfacture_a = @idClient ";

                if (idSucc > 0)
                    commande.CommandText += "and ins.idsuccursale = @idSucc ";

                // The having clause keeps only rows whose balance is not zero, so it keeps both
                // positive balances and credits. Since the final order by sorts on Type
                // descending, the transaction rows (Type -1) come after every registration row.
                commande.CommandText += "group by ins.idinscription_client having /*(Montant > 0 and Paye < Montant) or(Montant < 0 and Paye > Montant)*/ Montant - Paye <> 0 " +
                                        "union all " +
                                        "select 0, t.reference, t.date_transaction Date, -1 Type, t.idterme_paiement, (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions) Montant, " +
                                                "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) " +
                                                "from transactions_paiement_detail as dtl " +
                                                "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null " +
                                                "where dtl.idtransaction = t.idtransactions and dtl.idinscription_client is null and dtl.idfacture is null) , 0) Paye, 0, t.idtransactions, d.iddevise, d.iso_code, null, null, t.idtaxe_groupe, t.reference, (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and (p.id is null or p.non_taxable = 0)) MontantTaxable, ifnull((select sum(f.sous_total + f.taxe1 + f.taxe2) from transactions_facture as f where f.idtransaction = t.idtransactions), 0) MontantFacture " +
                                        "from transactions as t " +
                                        "join recevable as r on r.idrecevable = t.idrecevable " +
                                        "join devise as d on d.iddevise = r.iddevise " +
                                        "where t.idclient = @idClient and t.type_transaction = 2 ";

                if (idSucc > 0)
                    commande.CommandText += "and t.idsuccursale = @idSucc ";

                commande.CommandText += "group by t.idtransactions having /*(Montant > 0 and Paye<Montant) or(Montant < 0 and Paye > Montant)*/ Montant - Paye <> 0 order by Type desc, Date desc;";

                //On va chercher l'inscription ayant l'information recherchée.
                MySqlDataReader reader = commande.ExecuteReader();

                // Initialisation de la liste à retourner
                List<RENSATIX.Comptabilite.Client.InscriptionClient> lstRetour = new List<RENSATIX.Comptabilite.Client.InscriptionClient>();

                //Tant qu'il y a des colonnes à lire dans le data reader on les met dans l'objet
                while (reader.Read())
                {
                    int? idTermePaiement = null;
                    if (!reader.IsDBNull(4))
                        idTermePaiement = reader.GetInt32(4);

                    int? idrDossier = null;
                    if (!reader.IsDBNull(7))
                        idrDossier = reader.GetInt32(7);

                    int? idrMandat = null;
                    if (!reader.IsDBNull(8))
                        idrMandat = reader.GetInt32(8);

                    // Column 1 is read as a string without a null check. On registration rows it
                    // falls back to ins.numero when the invoice has no number.
                    RENSATIX.Comptabilite.Client.InscriptionClient ins = new RENSATIX.Comptabilite.Client.InscriptionClient(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(3), idTermePaiement, reader.GetDecimal(5), reader.GetDecimal(6), idrDossier, idrMandat, reader.GetInt32(9), reader.GetString(10));
                    if (!reader.IsDBNull(11))
                        ins.SousTotal = reader.GetDecimal(11);
                    if (!reader.IsDBNull(12))
                        ins.RetenuePrc = reader.GetDecimal(12);
                    if (!reader.IsDBNull(13))
                        ins.IdTaxeGroupe = reader.GetInt32(13);
                    if (!reader.IsDBNull(14))
                        ins.Reference = reader.GetString(14);
                    if (!reader.IsDBNull(15))
                        ins.MontantTaxable = reader.GetDecimal(15);
                    if (!reader.IsDBNull(16))
                        ins.MontantFacture = reader.GetDecimal(16);

                    lstRetour.Add(ins);
                }

                //On ferme l'objet pour libérer les ressources dans MySQL
                reader.Dispose();
                commande.Parameters.Clear();

                // The tax groups are loaded with the same command. This can only happen after the
                // reader has been disposed and the parameters cleared, because the connection
                // allows one open reader at a time.
                GetDatabase2 getDB = new GetDatabase2();
                List<RENSATIX.Comptabilite.Taxe.Groupe> lstTaxeGrp = getDB.GetTaxe.GetLstGroupeTaxe(commande, false);

                // The holdback is worked out in code rather than in SQL. Rows with no percentage
                // or a zero percentage are skipped, so their RetenueMonetaire and StrRetenue are
                // not set here. This covers every transaction row, because those rows get a null
                // retenue_contractuelle.
                foreach (RENSATIX.Comptabilite.Client.InscriptionClient ins in lstRetour.FindAll(i => i.RetenuePrc.HasValue && i.RetenuePrc.Value > 0))
                {
                    if (ins.SousTotal.HasValue == false)
                    {
                        continue;
                    }


                    // The holdback on the subtotal is rounded to cents, with halves rounded away
                    // from zero. For example, a subtotal of 1234.50 at a RetenuePrc of 0.10 gives
                    // 123.45.
                    decimal retenueSousTotalCalcule = Math.Round(ins.SousTotal.Value * ins.RetenuePrc.Value, 2, MidpointRounding.AwayFromZero);
                    decimal retenueTaxeCalcule = 0;
                    RENSATIX.Comptabilite.Taxe.Groupe grp = lstTaxeGrp.Find(t => t.IdGroupe == ins.IdTaxeGroupe);
                    if (grp != null)
                    {
                        foreach (RENSATIX.Comptabilite.Taxe tax in grp.LstTaxes)
                        {
                            // Each tax is rounded on its own and the results are then added up, so
                            // the total can differ by a cent from rounding the combined rate once.
                            // For example, 123.45 × 0.05 gives 6.17 and 123.45 × 0.09975 gives
                            // 12.31, which makes 18.48 of tax.
                            retenueTaxeCalcule += Math.Round(retenueSousTotalCalcule * tax.Taux, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    // Continuing the example, 123.45 + 18.48 gives 141.93. If the row's
                    // IdTaxeGroupe matches no loaded group, only the subtotal part is counted.
                    ins.RetenueMonetaire = (retenueSousTotalCalcule + retenueTaxeCalcule);

                    if (isAnglais)
                    {
                        // The "C" and "P" formats follow the current thread culture, not
                        // isAnglais. Only the label word changes with the language.
                        ins.StrRetenue = string.Format(" Holdback : {0} ({1})", ins.RetenueMonetaire.ToString("C"), ins.RetenuePrc.Value.ToString("P"));
                    }
                    else
                    {
                        ins.StrRetenue = string.Format(" Retenue : {0} ({1})", ins.RetenueMonetaire.ToString("C"), ins.RetenuePrc.Value.ToString("P"));
                    }
                }


                return lstRetour;
            }

            #endregion
        }
        #endregion
    }
}
