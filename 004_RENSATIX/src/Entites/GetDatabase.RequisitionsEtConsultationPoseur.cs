/*
 * Reads supplier requisitions and installer orders from a MySQL database and turns each result row
 * into an entity or view-model object. Every method follows the same sequence. It builds a
 * Connexion and fills that Connexion's MySqlCommande with parameters and SQL text. It then opens
 * the command's connection, reads rows by column ordinal, and closes the connection; most methods
 * also clear the parameters before the Connexion is disposed. The Requisition methods return list
 * rows for display, one full Requisitions record, a count, or the three invoice amounts. The
 * CommandePoseur methods return consultation lines that join installer orders to transaction
 * lines. Because values are read by position, each reader call must match the order of the select
 * list or of the table's columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using System.Data;
using RENSATIX.VirtualMode;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Requisition
        {
            public Requisition()
            {

            }

            /// <summary>
            /// Returns one display row for each requisition whose statut equals the given value,
            /// read from the database and server named by the arguments. The supplier is joined
            /// with an inner join, so a requisition without a matching supplier row is not listed.
            /// The transaction and client are left joins that fall back to empty strings.
            /// </summary>
            public List<VmRequisition> GetLstRequisitionsParStatut(int statut, string database, string address)
            {
                // For the client name, a type_client of 1 shows only nom. Otherwise prenom and nom
                // are joined with a space, each null part becoming empty, so a null prenom with
                // nom 'X' gives ' X'. With no linked transaction or client, the whole expression
                // is null and the outer IFNULL turns it into ''. The transaction reference is
                // converted to latin1 before its IFNULL.
                string requete = "SELECT r.numero, f.nom, IFNULL(c.numero, ''), IFNULL(IF(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))), ''), IFNULL(CONVERT(t.reference USING latin1), ''), r.description, r.statut, r.no_retour FROM requisitions as r JOIN fournisseur_s as f ON f.idfournisseur = r.idfournisseur LEFT JOIN transactions as t ON t.idtransactions = r.idtransaction LEFT JOIN client_s as c ON c.idclient = t.idclient WHERE r.statut = @statut";

                List<VmRequisition> Vmlst = new List<VmRequisition>();

                // The third argument, true, fills the same slot that GetRequisitionParId fills
                // from its pooling parameter.
                using (Connexion cnx = new Connexion(database, address, true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    myCom.CommandText = requete;
                    // The status is bound as a parameter rather than written into the SQL text.
                    myCom.Parameters.AddWithValue("@statut", statut);

                    // The command's connection must be open before ExecuteReader; the using block
                    // still disposes the Connexion if the read throws.
                    cnx.MySqlCommande.Connection.Open();
                    using (MySqlDataReader dr = myCom.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Ordinals follow the select list: 0 numero turned into text, 1
                            // supplier name, 2 client number, 3 client name, 4 reference, 5
                            // description, 6 statut cast to Requisitions.Statut, 7 no_retour.
                            Vmlst.Add(new VmRequisition(Convert.ToString(dr.GetInt32(0)), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetString(5), (Requisitions.Statut)dr.GetInt16(6), dr.GetString(7)));
                        }
                    }
                    cnx.MySqlCommande.Connection.Close();
                }

                return Vmlst;
            }
            /// <summary>
            /// Uses the same query and row mapping as GetLstRequisitionsParStatut, but matches any
            /// of several statuses. The integers are joined straight into an IN list, so [0, 2]
            /// becomes IN (0,2). An empty list yields IN (), which MySQL rejects as a syntax error,
            /// so callers need at least one status.
            /// </summary>
            public List<VmRequisition> GetLstRequisitionsParStatuts(List<int> statuts, string database, string address)
            {
                string requete = "SELECT r.numero, f.nom, IFNULL(c.numero, ''), IFNULL(IF(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(IFNULL(c.prenom, ''), ' ', IFNULL(c.nom, ''))), ''), IFNULL(CONVERT(t.reference USING latin1), ''), r.description, r.statut, r.no_retour FROM requisitions as r JOIN fournisseur_s as f ON f.idfournisseur = r.idfournisseur LEFT JOIN transactions as t ON t.idtransactions = r.idtransaction LEFT JOIN client_s as c ON c.idclient = t.idclient WHERE r.statut IN (" + String.Join(",", statuts) + ")";

                List<VmRequisition> Vmlst = new List<VmRequisition>();

                using (Connexion cnx = new Connexion(database, address, true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    myCom.CommandText = requete;

                    cnx.MySqlCommande.Connection.Open();
                    using (MySqlDataReader dr = myCom.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Vmlst.Add(new VmRequisition(Convert.ToString(dr.GetInt32(0)), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetString(5), (Requisitions.Statut)dr.GetInt16(6), dr.GetString(7)));
                        }
                    }
                    cnx.MySqlCommande.Connection.Close();
                }

                return Vmlst;
            }

            /// <summary>
            /// Loads the requisition whose numero equals num, using whatever database and server
            /// the single-argument Connexion constructor selects. Returns null when no row matches;
            /// if several match, only the first row read is mapped.
            /// </summary>
            public Requisitions GetRequisitionParNum(int num)
            {
                Requisitions requisition = null;
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    myCom.Parameters.Add("@num", MySqlDbType.Int32).Value = num;
                    // select * makes the reader depend on the physical column order of the
                    // requisitions table, which the ordinals 0 to 27 below assume.
                    myCom.CommandText = @"select * from requisitions where numero = @num;";

                    cnx.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = myCom.ExecuteReader();
                    if (dr.Read())
                    {
                        // The first two columns go to the constructor; the setters that follow map
                        // the remaining columns one by one in table order.
                        requisition = new Requisitions(dr.GetInt32(0), dr.GetInt32(1));
                        requisition.IdFournisseur = dr.GetInt32(2);
                        requisition.IdTransaction = dr.GetInt32(3);
                        requisition.IdAppelService = dr.GetInt32(4);
                        requisition.IdCommande = dr.GetInt32(5);
                        requisition.IdVendeur = dr.GetInt32(6);
                        requisition.DateOuverture = dr.GetDateTime(7);
                        requisition.DateFermeture = dr.GetDateTime(8);
                        // The status and return-mode columns are small integers cast directly to
                        // their enums; a number with no matching member becomes an unnamed enum
                        // value rather than an error.
                        requisition.StatutDeLaRequisition = (Requisitions.Statut)dr.GetInt16(9);
                        requisition.NoCredit = dr.GetString(10);
                        requisition.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)dr.GetInt16(11);
                        requisition.NoRetour = dr.GetString(12);
                        requisition.FraisRetour = dr.GetDecimal(13);
                        requisition.FraisTransport = dr.GetDecimal(14);
                        requisition.TauxTaxe1 = dr.GetDecimal(15);
                        requisition.TauxTaxe2 = dr.GetDecimal(16);
                        // Any non-zero exemption flag becomes true.
                        requisition.Taxe1Exempter = Convert.ToBoolean(dr.GetInt16(17));
                        requisition.Taxe2Exempter = Convert.ToBoolean(dr.GetInt16(18));
                        requisition.Expedie1 = dr.GetString(19);
                        requisition.Expedie2 = dr.GetString(20);
                        requisition.Expedie3 = dr.GetString(21);
                        requisition.Expedie4 = dr.GetString(22);
                        requisition.Description = dr.GetString(23);
                        requisition.TransportPaye = dr.GetDecimal(24);
                        requisition.Transporteur = dr.GetString(25);
                        requisition.DateEnCours = dr.GetDateTime(26);
                        requisition.DateEnTransit = dr.GetDateTime(27);
                    }

                    cnx.MySqlCommande.Connection.Close();
                    myCom.Parameters.Clear();
                }

                return requisition;
            }

            /// <summary>
            /// Uses the same mapping as GetRequisitionParNum but is keyed on the primary key
            /// idrequisitions. The database, server and pooling flag are passed through to
            /// Connexion. Leaving database and address at their null defaults hands null to that
            /// constructor, which then decides which database is used.
            /// </summary>
            public Requisitions GetRequisitionParId(int id, string database = null, string address = null, bool pooling = true)
            {
                Requisitions requisition = null;
                using (Connexion cnx = new Connexion(database, address, pooling))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    myCom.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    myCom.CommandText = @"select * from requisitions where idrequisitions = @id;";

                    cnx.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = myCom.ExecuteReader();
                    if (dr.Read())
                    {
                        requisition = new Requisitions(dr.GetInt32(0), dr.GetInt32(1));
                        requisition.IdFournisseur = dr.GetInt32(2);
                        requisition.IdTransaction = dr.GetInt32(3);
                        requisition.IdAppelService = dr.GetInt32(4);
                        requisition.IdCommande = dr.GetInt32(5);
                        requisition.IdVendeur = dr.GetInt32(6);
                        requisition.DateOuverture = dr.GetDateTime(7);
                        requisition.DateFermeture = dr.GetDateTime(8);
                        requisition.StatutDeLaRequisition = (Requisitions.Statut)dr.GetInt16(9);
                        requisition.NoCredit = dr.GetString(10);
                        requisition.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)dr.GetInt16(11);
                        requisition.NoRetour = dr.GetString(12);
                        requisition.FraisRetour = dr.GetDecimal(13);
                        requisition.FraisTransport = dr.GetDecimal(14);
                        requisition.TauxTaxe1 = dr.GetDecimal(15);
                        requisition.TauxTaxe2 = dr.GetDecimal(16);
                        requisition.Taxe1Exempter = Convert.ToBoolean(dr.GetInt16(17));
                        requisition.Taxe2Exempter = Convert.ToBoolean(dr.GetInt16(18));
                        requisition.Expedie1 = dr.GetString(19);
                        requisition.Expedie2 = dr.GetString(20);
                        requisition.Expedie3 = dr.GetString(21);
                        requisition.Expedie4 = dr.GetString(22);
                        requisition.Description = dr.GetString(23);
                        requisition.TransportPaye = dr.GetDecimal(24);
                        requisition.Transporteur = dr.GetString(25);
                        requisition.DateEnCours = dr.GetDateTime(26);
                        requisition.DateEnTransit = dr.GetDateTime(27);
                    }

                    cnx.MySqlCommande.Connection.Close();
                    myCom.Parameters.Clear();
                }

                return requisition;
            }
            /// <summary>
            /// Counts every requisition row. On an empty table COUNT returns 0, and nombre also
            /// stays 0 if no row is read.
            /// </summary>
            public int GetNbreRequisition()
            {
                int nombre = 0;
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    myCom.CommandText = @"select count(idrequisitions) from requisitions;";

                    cnx.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = myCom.ExecuteReader();
                    if (dr.Read())
                        nombre = dr.GetInt32(0);

                    cnx.MySqlCommande.Connection.Close();
                }

                return nombre;
            }
            /// <summary>
            /// Finds the requisition with statut 0 for a given transaction and supplier, or returns
            /// null when there is none. The mapping stops at column 25, so DateEnCours and
            /// DateEnTransit are not read here and keep whatever the Requisitions constructor gives
            /// them.
            /// </summary>
            public Requisitions GetRequisitionOuvertParTransacEtFourn(int idTransac, int idFourn)
            {
                Requisitions requisition = null;
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    myCom.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    myCom.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    // If several rows match the transaction, supplier and status 0, only the first
                    // one returned is mapped.
                    myCom.CommandText = @"select * from requisitions where idtransaction = @idTransac and idfournisseur = @idFourn and statut = 0;";

                    cnx.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = myCom.ExecuteReader();
                    if (dr.Read())
                    {
                        requisition = new Requisitions(dr.GetInt32(0), dr.GetInt32(1));
                        requisition.IdFournisseur = dr.GetInt32(2);
                        requisition.IdTransaction = dr.GetInt32(3);
                        requisition.IdAppelService = dr.GetInt32(4);
                        requisition.IdCommande = dr.GetInt32(5);
                        requisition.IdVendeur = dr.GetInt32(6);
                        requisition.DateOuverture = dr.GetDateTime(7);
                        requisition.DateFermeture = dr.GetDateTime(8);
                        requisition.StatutDeLaRequisition = (Requisitions.Statut)dr.GetInt16(9);
                        requisition.NoCredit = dr.GetString(10);
                        requisition.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)dr.GetInt16(11);
                        requisition.NoRetour = dr.GetString(12);
                        requisition.FraisRetour = dr.GetDecimal(13);
                        requisition.FraisTransport = dr.GetDecimal(14);
                        requisition.TauxTaxe1 = dr.GetDecimal(15);
                        requisition.TauxTaxe2 = dr.GetDecimal(16);
                        requisition.Taxe1Exempter = Convert.ToBoolean(dr.GetInt16(17));
                        requisition.Taxe2Exempter = Convert.ToBoolean(dr.GetInt16(18));
                        requisition.Expedie1 = dr.GetString(19);
                        requisition.Expedie2 = dr.GetString(20);
                        requisition.Expedie3 = dr.GetString(21);
                        requisition.Expedie4 = dr.GetString(22);
                        requisition.Description = dr.GetString(23);
                        requisition.TransportPaye = dr.GetDecimal(24);
                        requisition.Transporteur = dr.GetString(25);
                    }

                    cnx.MySqlCommande.Connection.Close();
                    myCom.Parameters.Clear();
                }

                return requisition;
            }

            /// <summary>
            /// Returns the requisition's invoice amounts as a three-element array: [0] subtotal,
            /// [1] first tax, [2] second tax.
            /// </summary>
            public decimal[] GetDetailFacture(int idRequisition, string database = null, string address = null)
            {
                // The array starts with three zeros, so any amount the query returns as NULL reads
                // back as 0.
                decimal[] detail = new decimal[3];
                using (Connexion cnx = new Connexion(database, address, true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    myCom.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisition;
                    myCom.CommandText = @"select @stotal:=cast(sum(cast(dtl.quantite * dtl.cout as decimal(9, 2))) as decimal(9, 2)), @taxe1:=cast((@stotal + r.frais_retour + r.frais_transport) * r.taux_taxe1 as decimal(9, 2)), @taxe2:=cast((@stotal + r.frais_retour + r.frais_transport) * r.taux_taxe2 as decimal(9, 2)) from requisitions as r left join requisitions_detail as dtl on dtl.idrequisitions = r.idrequisitions where r.idrequisitions = @id;select @stotal, @taxe1, @taxe2;";

                    cnx.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = myCom.ExecuteReader();
                    // Only the first result set is read. The aggregate without GROUP BY returns
                    // one row even for an unknown id or a requisition with no detail lines. In
                    // those cases SUM is NULL, the taxes built from it are NULL too, and the array
                    // keeps its zeros.
                    if (dr.Read())
                    {
                        if (!dr.IsDBNull(0))
                            detail[0] = dr.GetDecimal(0);
                        if (!dr.IsDBNull(1))
                            detail[1] = dr.GetDecimal(1);
                        if (!dr.IsDBNull(2))
                            detail[2] = dr.GetDecimal(2);
                    }

                    cnx.MySqlCommande.Connection.Close();
                    myCom.Parameters.Clear();
                }

                return detail;
            }
        }

        public partial class CommandePoseur
        {
            #region MyRegion

            /// <summary>
            /// Lists the consultation lines of all installer orders attached to one transaction,
            /// sorted according to grouperPar. Filters are optional: orders starting on or after
            /// debut, orders ending on or before fin, and a single transaction line when
            /// idLigneTransac is above 0.
            /// </summary>
            public List<Entites.CommandePoseur.Consultation> GetLstConsultationParTransac(int idTransac, Entites.CommandePoseur.Consultation.GrouperPar grouperPar, DateTime? debut, DateTime? fin, int idLigneTransac = 0)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;
                    // Each optional filter adds its parameter here and its SQL clause below under
                    // the same test. The two blocks must stay paired so that every placeholder in
                    // the text has a bound value.
                    if (debut != null)
                        myCom.Parameters.Add("@debut", MySqlDbType.Date).Value = debut.Value.Date;
                    if (fin != null)
                        myCom.Parameters.Add("@fin", MySqlDbType.Date).Value = fin.Value.Date;
                    myCom.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    if (idLigneTransac > 0)
                        myCom.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    myCom.CommandText = @"select c.idcommande_poseur, comm.idcommande_poseur_detail, dtl.idtransactions_detail, ifnull(ins_dtl.idtransactions_installation_detaille, 0), c.idfournisseurservice, c.numero, c.debut_travaux, c.fin_travaux, ifnull(f.nom_affichage, f.nom), if (ins_dtl.idlignetransaction is not null, concat(dtl.ligne, '.', ins_dtl.ordre), dtl.ligne) Ligne, if (ins_dtl.idlignetransaction is not null, ifnull(p2.numero, ''), p.numero) Code, ifnull(ins_dtl.description, dtl.description) Description, comm.quantite Quantite, ifnull(um3.codefr,ifnull(um2.codefr, ifnull(um.codefr, ''))) UM, comm.cout Cout, ifnull(comm.idunite_mesure,ifnull(um2.id, ifnull(um.id, 0))), f.type_fournisseur from commande_poseur as c join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice join commande_poseur_detail as comm on c.idcommande_poseur = comm.idcommande_poseur join transactions_detail as dtl on dtl.idtransactions_detail = comm.idlignetransaction join produit as p on p.id = dtl.idproduit left join unite_vente as um on um.id = dtl.idunite_mesure left join transactions_installation_detaille as ins_dtl on ins_dtl.idtransactions_installation_detaille = comm.idtransactions_installation_detaille left join produit as p2 on p2.id = ins_dtl.idproduit left join unite_vente as um2 on um2.id = ins_dtl.idunite_mesure left join unite_vente as um3 on um3.id = comm.idunite_mesure where c.idtransaction = @idTransac ";
                    // date() on both sides compares calendar days only, so an order whose
                    // debut_travaux falls on the day of debut is kept whatever its time.
                    if (debut != null)
                        myCom.CommandText += "and date(c.debut_travaux) >= date(@debut) ";
                    if (fin != null)
                        myCom.CommandText += "and date(c.fin_travaux) <= date(@fin) ";
                    if (idLigneTransac > 0)
                        myCom.CommandText += " and comm.idlignetransaction = @idLigneTransac ";

                    // reference sorts by order, then line; fournisseur sorts by supplier name
                    // first; installation sorts by transaction line first. Any other grouperPar
                    // value appends no ORDER BY and leaves row order to the server.
                    if (grouperPar == Entites.CommandePoseur.Consultation.GrouperPar.reference)
                        myCom.CommandText += "order by c.idcommande_poseur, dtl.ligne, ins_dtl.ordre;";
                    else if (grouperPar == Entites.CommandePoseur.Consultation.GrouperPar.fournisseur)
                        myCom.CommandText += "order by f.nom, c.idcommande_poseur, dtl.ligne, ins_dtl.ordre;";
                    else if (grouperPar == Entites.CommandePoseur.Consultation.GrouperPar.installation)
                        myCom.CommandText += "order by dtl.ligne, ins_dtl.ordre, c.idcommande_poseur;";

                    cnx.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = myCom.ExecuteReader();

                    List<Entites.CommandePoseur.Consultation> vmlst = new List<Entites.CommandePoseur.Consultation>();
                    // Ordinals match the select list; column 16, the supplier's type_fournisseur,
                    // is cast to Comptabilite.Fournisseur.Type.
                    while (dr.Read())
                    {
                        Entites.CommandePoseur.Consultation vmConsultation = new Entites.CommandePoseur.Consultation();
                        vmConsultation.IdCommandePoseur = dr.GetInt32(0);
                        vmConsultation.IdCommandePoseurDetail = dr.GetInt32(1);
                        vmConsultation.IdLigneTransaction = dr.GetInt32(2);
                        vmConsultation.IdInstallationDetaille = dr.GetInt32(3);
                        vmConsultation.IdFournisseur = dr.GetInt32(4);
                        vmConsultation.Reference = dr.GetString(5);
                        vmConsultation.DebutTravaux = dr.GetDateTime(6);
                        vmConsultation.FinTravaux = dr.GetDateTime(7);
                        vmConsultation.Fournisseur = dr.GetString(8);
                        vmConsultation.Ligne = dr.GetString(9);
                        vmConsultation.Code = dr.GetString(10);
                        vmConsultation.Installation = dr.GetString(11);
                        vmConsultation.Quantite = dr.GetDecimal(12);
                        vmConsultation.UM = dr.GetString(13);
                        vmConsultation.Cout = dr.GetDecimal(14);
                        vmConsultation.IdUniteMesure = dr.GetInt32(15);
                        vmConsultation.TypeFournisseur = (Comptabilite.Fournisseur.Type)dr.GetInt16(16);
                        vmlst.Add(vmConsultation);
                    }

                    cnx.MySqlCommande.Connection.Close();
                    myCom.Parameters.Clear();

                    // The list is filled completely before the connection is closed and the
                    // Connexion disposed, so returning from inside the using block hands back rows
                    // already read into memory.
                    return vmlst;
                }
            }

            /// <summary>
            /// Returns the consultation lines for one transaction line or, when idInsDetaille is
            /// given, only those tied to that installation detail. The rows have the same shape as
            /// in GetLstConsultationParTransac and are ordered by installer order.
            /// </summary>
            public List<Entites.CommandePoseur.Consultation> GetLstConsultationParIdLigneTransac(int idLigneTransac, int? idInsDetaille)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand myCom = cnx.MySqlCommande;

                    myCom.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    if (idInsDetaille != null)
                        myCom.Parameters.Add("@idInsDetaille", MySqlDbType.Int32).Value = idInsDetaille.Value;

                    // Starts from commande_poseur_detail rather than commande_poseur but yields
                    // the same columns and fallbacks. The text ends with 'where ', so exactly one
                    // of the two conditions below must be appended.
                    myCom.CommandText = @"select c.idcommande_poseur, comm.idcommande_poseur_detail, dtl.idtransactions_detail, ifnull(ins_dtl.idtransactions_installation_detaille, 0), c.idfournisseurservice, c.numero, c.debut_travaux, c.fin_travaux, ifnull(f.nom_affichage, f.nom), if (ins_dtl.idlignetransaction is not null, concat(dtl.ligne, '.', ins_dtl.ordre), dtl.ligne) Ligne, if (ins_dtl.idlignetransaction is not null, ifnull(p2.numero, ''), p.numero) Code, ifnull(ins_dtl.description, dtl.description) Description, comm.quantite Quantite, ifnull(um3.codefr,ifnull(um2.codefr, ifnull(um.codefr, ''))) UM, comm.cout Cout, ifnull(comm.idunite_mesure,ifnull(um2.id, ifnull(um.id, 0))), f.type_fournisseur from commande_poseur_detail as comm join commande_poseur as c on c.idcommande_poseur = comm.idcommande_poseur join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice join transactions_detail as dtl on dtl.idtransactions_detail = comm.idlignetransaction join produit as p on p.id = dtl.idproduit left join unite_vente as um on um.id = dtl.idunite_mesure left join transactions_installation_detaille as ins_dtl on ins_dtl.idtransactions_installation_detaille = comm.idtransactions_installation_detaille left join produit as p2 on p2.id = ins_dtl.idproduit left join unite_vente as um2 on um2.id = ins_dtl.idunite_mesure left join unite_vente as um3 on um3.id = comm.idunite_mesure where ";
                    // A given installation detail takes precedence. Rows are then matched on
                    // idtransactions_installation_detaille alone, and the transaction-line
                    // condition is not part of the SQL.
                    if (idInsDetaille != null)
                        myCom.CommandText += "comm.idtransactions_installation_detaille = @idInsDetaille order by c.idcommande_poseur;";
                    else
                        myCom.CommandText += "comm.idlignetransaction = @idLigneTransac order by c.idcommande_poseur;";

                    cnx.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = myCom.ExecuteReader();

                    List<Entites.CommandePoseur.Consultation> vmlst = new List<Entites.CommandePoseur.Consultation>();
                    while (dr.Read())
                    {
                        Entites.CommandePoseur.Consultation vmConsultation = new Entites.CommandePoseur.Consultation();
                        vmConsultation.IdCommandePoseur = dr.GetInt32(0);
                        vmConsultation.IdCommandePoseurDetail = dr.GetInt32(1);
                        vmConsultation.IdLigneTransaction = dr.GetInt32(2);
                        vmConsultation.IdInstallationDetaille = dr.GetInt32(3);
                        vmConsultation.IdFournisseur = dr.GetInt32(4);
                        vmConsultation.Reference = dr.GetString(5);
                        vmConsultation.DebutTravaux = dr.GetDateTime(6);
                        vmConsultation.FinTravaux = dr.GetDateTime(7);
                        vmConsultation.Fournisseur = dr.GetString(8);
                        vmConsultation.Ligne = dr.GetString(9);
                        vmConsultation.Code = dr.GetString(10);
                        vmConsultation.Installation = dr.GetString(11);
                        vmConsultation.Quantite = dr.GetDecimal(12);
                        vmConsultation.UM = dr.GetString(13);
                        vmConsultation.Cout = dr.GetDecimal(14);
                        vmConsultation.IdUniteMesure = dr.GetInt32(15);
                        vmConsultation.TypeFournisseur = (Comptabilite.Fournisseur.Type)dr.GetInt16(16);
                        vmlst.Add(vmConsultation);
                    }

                    cnx.MySqlCommande.Connection.Close();
                    myCom.Parameters.Clear();

                    return vmlst;
                }
            }

            #endregion
        }
    }
}
