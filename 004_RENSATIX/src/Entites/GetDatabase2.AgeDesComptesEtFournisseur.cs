/*
 * Reads accounting data from MySQL through a MySqlCommand supplied by the caller: client entries
 * from the last ten calendar years that have no invoice yet, an aged-receivables report, and
 * supplier records looked up by id or by number. The entry and supplier readers add parameters to
 * the shared command, set its text, execute a reader and map columns by ordinal position. They
 * then dispose the reader and clear the parameters, so the same command can take the next query.
 * The report method leaves the command's parameters untouched and runs one generated SQL string
 * through Dapper on the command's connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using System.Data;
using Dapper;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class InscriptionClient
        {
            /// <summary>
            /// Returns the entries dated on or after January 1 of the year ten years before the
            /// current one that have no invoice id. Columns are read by position from a select *,
            /// so the constructor call below depends on the table's column order.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.InscriptionClient> GetLstInscriptionDesDixDernieresAnnees (MySqlCommand commande)
            {
                // The parameter stays on the command until the Parameters.Clear at the end of the
                // method.
                MySqlParameter parametreMin = commande.Parameters.Add("@min", MySqlDbType.Date);
                DateTime dateMin = DateTime.Now;
                dateMin = dateMin.AddYears(-10);
                // Snaps the bound back to January 1, so the whole first year is included rather
                // than a rolling ten years. In a current year Y the bound is January 1 of Y minus
                // 10, whatever the month today.
                dateMin = new DateTime(dateMin.Year, 1, 1);
                parametreMin.Value = dateMin.Date;

                // date(date) drops the stored time so the comparison is made by day. The idfacture
                // is null test keeps only entries not yet attached to an invoice.
                commande.CommandText = "select * from inscription_client where date(date) >= @min and idfacture is null;";
                // The reader has to be disposed before the connection can run another command.
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Comptabilite.Client.InscriptionClient> lst = new List<RENSATIX.Comptabilite.Client.InscriptionClient>();
                while (reader.Read())
                {
                    //Souche
                    int? souche = null;
                    // Columns 3, 5, 9 and 12 are the only ones tested for NULL. The other columns
                    // are read directly, and a NULL in any of them makes the Get call throw.
                    if (!reader.IsDBNull(3))
                    {
                        souche = reader.GetInt32(3);
                    }

                    //idSourceSouche
                    int? sourceSouche = null;
                    if (!reader.IsDBNull(5))
                    {
                        sourceSouche = reader.GetInt32(5);
                    }

                    //Note
                    string note = null;
                    if (!reader.IsDBNull(9))
                    {
                        note = reader.GetString(9);
                    }

                    //Montant
                    decimal? montant = null;
                    if (!reader.IsDBNull(12))
                    {
                        montant = reader.GetDecimal(12);
                    }

                    // The arguments follow column ordinals 0 to 15. Columns 10, 11 and 14 are
                    // small integers where any nonzero value becomes true. Column 13 is cast to
                    // the Type enum. Column 15 goes through GetValue and Convert.ToInt32, so any
                    // numeric type the driver returns is accepted.
                    RENSATIX.Comptabilite.Client.InscriptionClient insc = new RENSATIX.Comptabilite.Client.InscriptionClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), souche, reader.GetInt32(4), sourceSouche, reader.GetInt32(6), reader.GetInt32(7), reader.GetDateTime(8), note, Convert.ToBoolean(reader.GetInt16(10)), Convert.ToBoolean(reader.GetInt16(11)), montant, (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13), Convert.ToBoolean(reader.GetInt16(14)), Convert.ToInt32(reader.GetValue(15)));

                    lst.Add(insc);
                }

                reader.Dispose();
                // Clearing the parameters lets the next call on this command add @min again
                // without a duplicate name.
                commande.Parameters.Clear();
                return lst;
            }
        }

        /// <summary>
        /// A stateless holder for the aged-receivables query. Every input is passed to
        /// GetAgeDesComptes.
        /// </summary>
        public class RapportClient
        {
            public RapportClient()
            {

            }

            public List<RENSATIX.Comptabilite.Client.RapportClient> GetAgeDesComptes(MySqlCommand commande, DateTime? date, string clientDe, string clientA, RENSATIX.Comptabilite.Client.RapportClient.InclusionAgeDesComptes inclusion, RENSATIX.Comptabilite.Client.RapportClient.TriePar triePar)
            {
                string cmd = string.Empty;
                // The entry branch runs for any inclusion other than seulementDepot.
                if (inclusion != RENSATIX.Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot)
                {
                    // Montant is the entry's control detail line: order 1, on the receivable's
                    // account, on the credit side when the entry type is 3 and the debit side
                    // otherwise. Paye adds non-cancelled payment details plus their discounts
                    // dated up to @date, and cash-discrepancy lines for the linked invoice dated
                    // up to @date. For example, Montant 100 with a payment of 55 and a discount of
                    // 5 gives Paye 60.
                    cmd += "select " +
                            "ctrl.montant Montant, " +
                            "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) where dtl.idinscription_client = ins.idinscription_client) , 0) + ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date) where ec.idfacture = f.idtransactions_facture),0) Paye, " +
                            "d.iddevise IdDevise, " +
                            "d.iso_code Devise, " +
                            "ins.idfacture_a IdClient, " +
                            "c.numero NumeroClient, " +
                            "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, " +
                            "c.adresse AdresseClient1, " +
                            "concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                            "ins.idRecevable IdRecevable, " +
                            "r.description Recevable, " +
                            "ins.date Date, " +
                            "u.novendeur NumeroVendeur, " +
                            "concat(u.prenom, ' ', u.nom) Vendeur, " +
                            "c.cle_tri CleTri, " +
                            "0 TypeTransaction, " +
                            "ifnull(ins.idterme_paiement,0) IdTermePaiement, " +
                            "ifnull(f.retenue_contractuelle, 0) Retenue " +
                            "from inscription_client as ins " +
                            "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
                            "join recevable as r on r.idrecevable = ins.idrecevable " +
                            "join devise as d on d.iddevise = r.iddevise " +
                            "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 " +
                            "join client_s as c on c.idclient = ins.idfacture_a ";
                    // The range test sits in the inner join on client_s, so clients outside it
                    // drop out entirely. The filter applies only when both bounds are given. With
                    // a single bound there is no filter, even though the lone parameter is still
                    // added below.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";
                    cmd += "join province_s as p on p.idprovince = c.idprovince " +
                            "left join usager as u on u.id = c.idvendeur " +
                            "where date(ins.date) <= date(@date) ";

                    // Grouping by entry id collapses the duplicate rows the joins can produce. The
                    // having clause drops entries whose balance is zero and keeps overpaid ones.
                    // Montant 100 with Paye 100 is dropped. With Paye 120 it stays, with a balance
                    // of minus 20.
                    cmd += "group by ins.idinscription_client " +
                            "having /*(Montant > 0 and Paye<Montant) or(Montant < 0 and Paye > Montant)*/ Montant - Paye <> 0 ";
                }

                // The two halves are joined only when both are included, so the SQL never starts
                // or ends with a dangling union.
                if (inclusion == RENSATIX.Comptabilite.Client.RapportClient.InclusionAgeDesComptes.tous)
                    cmd += "union all ";

                // The payment and sample-deposit branches run for any inclusion other than
                // seulementFacture.
                if (inclusion != RENSATIX.Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementFacture)
                {
                    // Montant sums payment details plus discounts per transaction and payment, as
                    // grouped below. Paye is fixed at 0, so the whole amount counts as open.
                    cmd += "select " +
                            "sum(dtl.montant + ifnull(dtl.escompte, 0)) Montant, " +
                            "0 Paye, " +
                            "d.iddevise IdDevise, " +
                            "d.iso_code Devise, " +
                            "p.idclient, " +
                            "c.numero NumeroClient, " +
                            "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, " +
                            "c.adresse AdresseClient1, " +
                            "concat(c.ville, ' (', prov.nom_an, ') ', c.code_postal) AdresseClient2, " +
                            "p.idrecevable IdRecevable, " +
                            "r.description Recevable, " +
                            "p.date Date, " +
                            "u.novendeur NumeroVendeur, " +
                            "concat(u.prenom, ' ', u.nom) Vendeur, " +
                            "c.cle_tri CleTri, ";
                    // When only deposits are requested, these rows carry the value 0.
                    if (inclusion == RENSATIX.Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot)
                        cmd += "0 TypeTransaction ";
                    else
                        cmd += "1 TypeTransaction ";  //Le type 1 est utilisé seulement pour faire je SQL le 'group by' sans prendre en compte le montant dans 'having'
                    // IdTermePaiement and Retenue are set to 0, so every branch exposes the same
                    // columns as the entry branch.
                    cmd += ", 0 IdTermePaiement, " +
                            "0 Retenue " +
                            "from transactions_paiement_detail as dtl " +
                            "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) " +
                            "join recevable as r on r.idrecevable = p.idrecevable " +
                            "join devise as d on d.iddevise = r.iddevise " +
                            "join client_s as c on c.idclient = p.idclient ";
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";
                    // A detail line is kept when it is attached to neither an invoice nor an
                    // entry, or when its invoice is dated after @date and so was still unapplied
                    // on that day. A line is also dropped when all non-cancelled details of the
                    // same transaction up to @date net to zero. For example, a payment of 50 and a
                    // reversal of minus 50 in one transaction disappear together.
                    cmd += "join transactions as t on t.idtransactions = dtl.idtransaction /*and t.type_transaction <> 5*/ " +
                            "join province_s as prov on prov.idprovince = c.idprovince " +
                            "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                            "left join usager as u on u.id = c.idvendeur " +
                            "where ((dtl.idfacture is null and dtl.idinscription_client is null) or date(f.date) > date(@date)) " +
                            "and ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from transactions_paiement_detail as dtl2 join transactions_paiement as p2 on p2.idpaiement = dtl2.idpaiement and p2.annule is null and date(p2.date) <= date(@date) where dtl2.idtransaction = dtl.idtransaction), 0) <> 0 " +
                            "group by dtl.idtransaction , dtl.idpaiement " +
                            "union all " +
                            "select pmt.montant - ifnull((select sum(abs(dtl.montant)) from echantillons_reglement as reg join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement where reg.idechantillons_paiement = pmt.idechantillons_paiement and dtl.idcompte = r.idcompte_depot_echantillon and date(reg.date) <= date(@date)), 0) Montant, " +
                            "0 Paye, " +
                            "d.iddevise IdDevise, " +
                            "d.iso_code Devise, " +
                            "e.idclient, " +
                            "c.numero NumeroClient, " +
                            "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, " +
                            "c.adresse AdresseClient1, " +
                            "concat(c.ville, ' (', prov.nom_an, ') ', c.code_postal) AdresseClient2, " +
                            "pmt.idrecevable IdRecevable, " +
                            "r.description Recevable, " +
                            "pmt.date Date, " +
                            "u.novendeur NumeroVendeur, " +
                            "concat(u.prenom, ' ', u.nom) Vendeur, " +
                            "c.cle_tri CleTri, ";
                    // The sample-deposit branch sets TypeTransaction by the same rule as the
                    // payment branch, so both halves of this union agree.
                    if (inclusion == RENSATIX.Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot)
                        cmd += "0 TypeTransaction ";
                    else
                        cmd += "1 TypeTransaction ";
                    // A deposit's open amount is its payment minus the absolute values of its
                    // settlement lines on the receivable's deposit account dated up to @date. A
                    // deposit of 500 with settlements of 200 shows 300. The where clause repeats
                    // this expression so that fully settled deposits are dropped.
                    cmd += ", 0 IdTermePaiement, " +
                            "0 Retenue " +
                            "from echantillons_paiement as pmt " +
                            "join recevable as r on r.idrecevable = pmt.idrecevable " +
                            "join devise as d on d.iddevise = r.iddevise " +
                            "join echantillons as e on e.idechantillons = pmt.idechantillons " +
                            "join client_s as c on c.idclient = e.idclient ";
                    // This is the same client-range filter, again inside the inner join on
                    // client_s.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";
                    cmd += "join province_s as prov on prov.idprovince = c.idprovince " +
                            "left join usager as u on u.id = c.idvendeur " +
                            "where date(pmt.date) <= date(@date) " +
                            "and pmt.montant - ifnull((select sum(abs(dtl.montant)) from echantillons_reglement as reg join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement where reg.idechantillons_paiement = pmt.idechantillons_paiement and dtl.idcompte = r.idcompte_depot_echantillon and date(reg.date) <= date(@date)), 0) <> 0 ";
                }

                // The order by is appended after the last SELECT, so it sorts the whole union by
                // the shared aliases. isnull(x) gives 1 for NULL and 0 otherwise, so clients
                // without a sort key or salesperson come last. If triePar matches none of these
                // values, no ordering is added.
                if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.numero)
                    cmd += "order by NumeroClient;";
                else if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.nom)
                    cmd += "order by NomClient, NumeroClient;";
                else if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.cleTri)
                    cmd += "order by isnull(CleTri), CleTri, NumeroClient;";
                else if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.numeroVendeur)
                    cmd += "order by isnull(NumeroVendeur), NumeroVendeur, NumeroClient;";

                List<RENSATIX.Comptabilite.Client.RapportClient> lst;
                // Running the query on the command's connection and transaction keeps it inside
                // the caller's open transaction. Only the command's Parameters collection and
                // CommandText are left untouched.
                IDbConnection conn = commande.Connection;
                DynamicParameters param = new DynamicParameters();
                // Only the date part is sent. Every branch compares day values against @date.
                if (date.HasValue)
                    param.Add("@date", date.Value.Date, DbType.Date);
                if (!string.IsNullOrWhiteSpace(clientDe))
                    param.Add("@clientDe", clientDe, DbType.String);
                if (!string.IsNullOrWhiteSpace(clientA))
                    param.Add("@clientA", clientA, DbType.String);
                // Buffered set to true loads all rows before returning. 120 is the command timeout
                // in seconds.
                lst = conn.Query<RENSATIX.Comptabilite.Client.RapportClient>(cmd, param, commande.Transaction, true, 120).ToList();
                return lst;
            }
        }
        public partial class Fournisseur
        {
            /// <summary>
            /// A stateless holder for the supplier lookups.
            /// </summary>
            public Fournisseur()
            {
            }
            /// <summary>
            /// Returns null when no supplier has this id; otherwise only the first row is read.
            /// When avecCourrielDepotDirect is true, a left join adds one contact email as column
            /// 43. f.* keeps the supplier columns at ordinals 0 to 42, so the same mapping serves
            /// both queries.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetFournisseurParId(MySqlCommand commande, int idFourn, bool avecCourrielDepotDirect = false)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idFourn;
                if (!avecCourrielDepotDirect)
                    commande.CommandText = "select * from fournisseur_s where idfournisseur = @id;";
                else
                {
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 6;
                    // A supplier can have several contacts of the requested type, so limit 1 keeps
                    // a single row. ifnull turns a missing contact into an empty string.
                    commande.CommandText = "select f.*, ifnull(c.courriel, '') " +
                                            "from fournisseur_s as f " +
                                            "left join fournisseur_s_contact as c on c.idfournisseur = f.idfournisseur and c.type = @type " +
                                            "where f.idfournisseur = @id limit 1;";
                }
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Comptabilite.Fournisseur fournisseur = null;
                if (reader.Read())
                {
                    // Columns 0 to 7, 11 to 13, 16, 23, 40 and 41 are read without a NULL check,
                    // and a NULL in any of them throws. The other columns are read only when not
                    // NULL and otherwise keep the property's default.
                    fournisseur = new RENSATIX.Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                    fournisseur.Nom = reader.GetString(2);
                    fournisseur.Adresse = reader.GetString(3);
                    fournisseur.Ville = reader.GetString(4);
                    fournisseur.IdPays = reader.GetInt32(5);
                    fournisseur.IdProvince = reader.GetInt32(6);
                    fournisseur.CodePostal = reader.GetString(7);
                    if (!reader.IsDBNull(8))
                        fournisseur.CleTri = reader.GetString(8);
                    if (!reader.IsDBNull(9))
                        fournisseur.Courriel = reader.GetString(9);
                    if (!reader.IsDBNull(10))
                        fournisseur.SiteWeb = reader.GetString(10);
                    fournisseur.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                    fournisseur.Langue = (Parametre.Langue)reader.GetInt16(12);
                    // Stored as a small integer; any nonzero value becomes true.
                    fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(13));
                    if (!reader.IsDBNull(14))
                        fournisseur.IdTaxeGroupe = (int?)reader.GetInt32(14);
                    if (!reader.IsDBNull(15))
                        fournisseur.IdTermePaiement = (int?)reader.GetInt32(15);
                    fournisseur.IdPayable = reader.GetInt16(16);
                    if (!reader.IsDBNull(17))
                        fournisseur.IdModePaiement = (int?)reader.GetInt32(17);
                    if (!reader.IsDBNull(18))
                        fournisseur.IdCompteAchat = (int?)reader.GetInt32(18);
                    if (!reader.IsDBNull(19))
                        fournisseur.IdPayeA = (int?)reader.GetInt32(19);
                    if (!reader.IsDBNull(20))
                        fournisseur.NumeroTPS = reader.GetString(20);
                    if (!reader.IsDBNull(21))
                        fournisseur.NumeroTVQ = reader.GetString(21);
                    if (!reader.IsDBNull(22))
                        fournisseur.LimiteAchat = (decimal?)reader.GetDecimal(22);
                    // Any nonzero value becomes true here too.
                    fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                    if (!reader.IsDBNull(24))
                        fournisseur.IdTypeFournisseurService = (int?)reader.GetInt32(24);
                    if (!reader.IsDBNull(25))
                        fournisseur.IdModeLivraison = (int?)reader.GetInt32(25);
                    if (!reader.IsDBNull(26))
                        fournisseur.IdVehicule = (int?)reader.GetInt32(26);
                    if (!reader.IsDBNull(27))
                        fournisseur.TypeIdentificationFournisseur = (RENSATIX.Comptabilite.Fournisseur.TypeIdentification?)reader.GetInt16(27);
                    if (!reader.IsDBNull(28))
                        fournisseur.NumeroIdentification = reader.GetString(28);
                    if (!reader.IsDBNull(29))
                        fournisseur.NumeroRBQ = reader.GetString(29);
                    if (!reader.IsDBNull(30))
                        fournisseur.NumeroCCQ = reader.GetString(30);
                    if (!reader.IsDBNull(31))
                        fournisseur.NumeroNEQ = reader.GetString(31);
                    if (!reader.IsDBNull(32))
                        fournisseur.Escompte = reader.GetDecimal(32);
                    if (!reader.IsDBNull(33))
                        fournisseur.InstitutionDD = reader.GetString(33);
                    if (!reader.IsDBNull(34))
                        fournisseur.SuccursaleDD = reader.GetString(34);
                    if (!reader.IsDBNull(35))
                        fournisseur.CompteDD = reader.GetString(35);
                    if (!reader.IsDBNull(36))
                        fournisseur.EscompteCoutImport = reader.GetDecimal(36);
                    if (!reader.IsDBNull(37))
                        fournisseur.MargePrixImport = reader.GetDecimal(37);
                    if (!reader.IsDBNull(38))
                        fournisseur.NomAffichage = reader.GetString(38);
                    if (!reader.IsDBNull(39))
                        fournisseur.Commentaire = reader.GetString(39);
                    fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);
                    fournisseur.IdDevise = reader.GetInt32(41);
                    if (!reader.IsDBNull(42))
                        fournisseur.CouleurHoraire = reader.GetString(42);
                    // Column 43 exists only in the joined query. The ifnull in that query keeps it
                    // from being NULL, so it needs no check.
                    if (avecCourrielDepotDirect)
                        fournisseur.CourrielDepotDirect = reader.GetString(43);
                }
                // The reader is disposed and the parameters cleared before returning, so the
                // command is ready for the next query.
                reader.Dispose();
                commande.Parameters.Clear();
                return fournisseur;
            }

            /// <summary>
            /// Looks a supplier up by number or by sort key. Exactly one match is returned. With
            /// several matches, the one whose Numero equals num ignoring case is returned. With no
            /// rows, or several rows and no number match, the result is null.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetFournisseurParNumero(MySqlCommand commande, string num)
            {
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                // Several rows can come back when one supplier's sort key equals another's number,
                // or when sort keys repeat.
                commande.CommandText = "select * from fournisseur_s where numero = @num or cle_tri = @num;";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Comptabilite.Fournisseur fournisseur = null;
                List<RENSATIX.Comptabilite.Fournisseur> lstFourn = new List<RENSATIX.Comptabilite.Fournisseur>();
                while (reader.Read())
                {
                    // This maps columns 0 to 42 exactly like GetFournisseurParId, so the two
                    // mappings must be changed together.
                    RENSATIX.Comptabilite.Fournisseur fournTmp = new RENSATIX.Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                    fournTmp.Nom = reader.GetString(2);
                    fournTmp.Adresse = reader.GetString(3);
                    fournTmp.Ville = reader.GetString(4);
                    fournTmp.IdPays = reader.GetInt32(5);
                    fournTmp.IdProvince = reader.GetInt32(6);
                    fournTmp.CodePostal = reader.GetString(7);
                    if (!reader.IsDBNull(8))
                        fournTmp.CleTri = reader.GetString(8);
                    if (!reader.IsDBNull(9))
                        fournTmp.Courriel = reader.GetString(9);
                    if (!reader.IsDBNull(10))
                        fournTmp.SiteWeb = reader.GetString(10);
                    fournTmp.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                    fournTmp.Langue = (Parametre.Langue)reader.GetInt16(12);
                    fournTmp.Actif = Convert.ToBoolean(reader.GetInt16(13));
                    if (!reader.IsDBNull(14))
                        fournTmp.IdTaxeGroupe = (int?)reader.GetInt32(14);
                    if (!reader.IsDBNull(15))
                        fournTmp.IdTermePaiement = (int?)reader.GetInt32(15);
                    fournTmp.IdPayable = reader.GetInt16(16);
                    if (!reader.IsDBNull(17))
                        fournTmp.IdModePaiement = (int?)reader.GetInt32(17);
                    if (!reader.IsDBNull(18))
                        fournTmp.IdCompteAchat = (int?)reader.GetInt32(18);
                    if (!reader.IsDBNull(19))
                        fournTmp.IdPayeA = (int?)reader.GetInt32(19);
                    if (!reader.IsDBNull(20))
                        fournTmp.NumeroTPS = reader.GetString(20);
                    if (!reader.IsDBNull(21))
                        fournTmp.NumeroTVQ = reader.GetString(21);
                    if (!reader.IsDBNull(22))
                        fournTmp.LimiteAchat = (decimal?)reader.GetDecimal(22);
                    fournTmp.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                    if (!reader.IsDBNull(24))
                        fournTmp.IdTypeFournisseurService = (int?)reader.GetInt32(24);
                    if (!reader.IsDBNull(25))
                        fournTmp.IdModeLivraison = (int?)reader.GetInt32(25);
                    if (!reader.IsDBNull(26))
                        fournTmp.IdVehicule = (int?)reader.GetInt32(26);
                    if (!reader.IsDBNull(27))
                        fournTmp.TypeIdentificationFournisseur = (RENSATIX.Comptabilite.Fournisseur.TypeIdentification?)reader.GetInt16(27);
                    if (!reader.IsDBNull(28))
                        fournTmp.NumeroIdentification = reader.GetString(28);
                    if (!reader.IsDBNull(29))
                        fournTmp.NumeroRBQ = reader.GetString(29);
                    if (!reader.IsDBNull(30))
                        fournTmp.NumeroCCQ = reader.GetString(30);
                    if (!reader.IsDBNull(31))
                        fournTmp.NumeroNEQ = reader.GetString(31);
                    if (!reader.IsDBNull(32))
                        fournTmp.Escompte = reader.GetDecimal(32);
                    if (!reader.IsDBNull(33))
                        fournTmp.InstitutionDD = reader.GetString(33);
                    if (!reader.IsDBNull(34))
                        fournTmp.SuccursaleDD = reader.GetString(34);
                    if (!reader.IsDBNull(35))
                        fournTmp.CompteDD = reader.GetString(35);
                    if (!reader.IsDBNull(36))
                        fournTmp.EscompteCoutImport = reader.GetDecimal(36);
                    if (!reader.IsDBNull(37))
                        fournTmp.MargePrixImport = reader.GetDecimal(37);
                    if (!reader.IsDBNull(38))
                        fournTmp.NomAffichage = reader.GetString(38);
                    if (!reader.IsDBNull(39))
                        fournTmp.Commentaire = reader.GetString(39);
                    fournTmp.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);
                    fournTmp.IdDevise = reader.GetInt32(41);
                    if (!reader.IsDBNull(42))
                        fournTmp.CouleurHoraire = reader.GetString(42);
                    lstFourn.Add(fournTmp);
                }
                // Every matching row is collected before the reader is disposed, and the choice
                // among them is made afterward.
                reader.Dispose();
                commande.Parameters.Clear();
                if (lstFourn.Count == 1)
                {
                    fournisseur = lstFourn[0];
                }
                else if (lstFourn.Count > 1 && !string.IsNullOrWhiteSpace(num))
                {
                    // A number match wins over a sort-key match. For num "ab1", a supplier
                    // numbered "AB1" is chosen over another whose sort key is "ab1". Suppliers
                    // with a blank Numero are skipped.
                    fournisseur = lstFourn.Find(f => !string.IsNullOrWhiteSpace(f.Numero) && f.Numero.ToLower() == num.ToLower());
                }
                return fournisseur;
            }
        }
    }
}
