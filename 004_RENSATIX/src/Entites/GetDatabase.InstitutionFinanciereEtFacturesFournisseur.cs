using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class PaiementFournisseur
        {
            /// <summary>
            /// Lists every invoice settled by one supplier payment, with one row per payment detail
            /// line. Each row gets invoice number and date, payment date, the amount paid, the
            /// optional discount, the invoice's remaining balance, its comment and the supplier
            /// name, ordered by supplier name and then payment date.
            /// </summary>
            public List<Comptabilite.XtraRapportFournisseur.Cheque.FacturePayee> GetLstFacturePayeesParPaiement(int idPmt, int idDeviseDefault)
            {
                using Connexion co = new Connexion(true);
                MySqlCommand cmd = co.MySqlCommande;
                cmd.Parameters.Add("@idDeviseDefault", MySqlDbType.Int32).Value = idDeviseDefault;
                cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                // Solde starts from the invoice's control GL line (ordre = 1, on the payable's
                // accounts-payable account). When the invoice is in a foreign currency and the
                // payable is in the default one, that amount is converted and rounded to two
                // decimals. It then subtracts all amounts plus discounts on non-cancelled payments
                // of that invoice, this one included. Example: 100 at rate 1.35 gives 135.00;
                // payments of 80 with a discount of 5 leave 50.00.
                cmd.CommandText = "select f.numero, f.date, p.date, dtl.montant, dtl.escompte, if (f.iddevise <> @idDeviseDefault and pay.iddevise = @idDeviseDefault, cast(ctrl.montant * f.exchange_rate as decimal(10,2)), ctrl.montant) - ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from fournisseur_s_paiement_detail as dtl2 join fournisseur_s_paiement as pmt2 on pmt2.idfournisseur_paiement = dtl2.idfournisseur_paiement and pmt2.cheque_annule = 0 where dtl2.idfournisseur_facture = f.idfacture) , 0) Solde, f.commentaire, fourn.nom from fournisseur_s_paiement_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfournisseur_facture join fournisseur_s_paiement as p on p.idfournisseur_paiement = dtl.idfournisseur_paiement join payable as pay on pay.idpayable = p.idpayable join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = f.idfacture and ctrl.idcompte = pay.idcompte_a_payer and ctrl.ordre = 1 join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur where dtl.idfournisseur_paiement = @idPmt order by fourn.nom, p.date;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Comptabilite.XtraRapportFournisseur.Cheque.FacturePayee> lstFacturePayees = new List<Comptabilite.XtraRapportFournisseur.Cheque.FacturePayee>();
                while (dr.Read())
                {
                    Comptabilite.XtraRapportFournisseur.Cheque.FacturePayee facturePayee = new Comptabilite.XtraRapportFournisseur.Cheque.FacturePayee();
                    facturePayee.Facture = dr.GetString(0);
                    facturePayee.DateFacture = dr.GetDateTime(1);
                    facturePayee.DatePaiement = dr.GetDateTime(2);
                    facturePayee.Paiement = dr.GetDecimal(3);

                    // The discount column can be NULL; the Escompte property then keeps its
                    // default.
                    if (!dr.IsDBNull(4))
                        facturePayee.Escompte = dr.GetDecimal(4);

                    facturePayee.SoldeFacture = dr.GetDecimal(5);

                    if (!dr.IsDBNull(6))
                        facturePayee.CommentaireFacture = dr.GetString(6);

                    // The supplier name is passed through ToLowerFirstLetterCapitalize before it
                    // goes into the report object.
                    facturePayee.Fournisseur = dr.GetString(7).ToLowerFirstLetterCapitalize();
                    lstFacturePayees.Add(facturePayee);
                }
                cmd.Connection.Close();
                return lstFacturePayees;
            }
            /// <summary>
            /// Runs the same query and column mapping as GetLstFacturePayeesParPaiement, but fills
            /// the English-named FacturePayeeAn report type.
            /// </summary>
            public List<Comptabilite.XtraRapportFournisseur.Cheque.FacturePayeeAn> GetLstFacturePayeesParPaiementAn(int idPmt, int idDeviseDefault)
            {
                using Connexion co = new Connexion(true);
                MySqlCommand cmd = co.MySqlCommande;
                cmd.Parameters.Add("@idDeviseDefault", MySqlDbType.Int32).Value = idDeviseDefault;
                cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                cmd.CommandText = "select f.numero, f.date, p.date, dtl.montant, dtl.escompte, if (f.iddevise <> @idDeviseDefault and pay.iddevise = @idDeviseDefault, cast(ctrl.montant * f.exchange_rate as decimal(10,2)), ctrl.montant) - ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from fournisseur_s_paiement_detail as dtl2 join fournisseur_s_paiement as pmt2 on pmt2.idfournisseur_paiement = dtl2.idfournisseur_paiement and pmt2.cheque_annule = 0 where dtl2.idfournisseur_facture = f.idfacture) , 0) Solde, f.commentaire, fourn.nom from fournisseur_s_paiement_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfournisseur_facture join fournisseur_s_paiement as p on p.idfournisseur_paiement = dtl.idfournisseur_paiement join payable as pay on pay.idpayable = p.idpayable join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = f.idfacture and ctrl.idcompte = pay.idcompte_a_payer and ctrl.ordre = 1 join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur where dtl.idfournisseur_paiement = @idPmt order by fourn.nom, p.date;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.XtraRapportFournisseur.Cheque.FacturePayeeAn> lstFacturePayees = new List<Comptabilite.XtraRapportFournisseur.Cheque.FacturePayeeAn>();
                    while (dr.Read())
                    {
                        Comptabilite.XtraRapportFournisseur.Cheque.FacturePayeeAn facturePayee = new Comptabilite.XtraRapportFournisseur.Cheque.FacturePayeeAn();
                        facturePayee.Invoice = dr.GetString(0);
                        facturePayee.InvoiceDate = dr.GetDateTime(1);
                        facturePayee.PaymentDate = dr.GetDateTime(2);
                        facturePayee.Payment = dr.GetDecimal(3);

                        if (!dr.IsDBNull(4))
                            facturePayee.Discount = dr.GetDecimal(4);

                        facturePayee.InvoiceBalance = dr.GetDecimal(5);

                        if (!dr.IsDBNull(6))
                            facturePayee.InvoiceComment = dr.GetString(6);

                        facturePayee.Supplier = dr.GetString(7).ToLowerFirstLetterCapitalize();
                        lstFacturePayees.Add(facturePayee);
                    }
                    cmd.Connection.Close();
                return lstFacturePayees;
            }
        }
        /// <summary>
        /// Reads financial institutions and their central offices ("centrales") from the database
        /// into Comptabilite objects, one connection per call.
        /// </summary>
        public class InstitutionFinanciere
        {
            public InstitutionFinanciere() { }
            #region "BD - Fonctions"
            /// <summary>
            /// Returns null when no row has this id. Columns are read by position from select *, so
            /// the first four table columns must stay in the order the constructor expects.
            /// </summary>
            public Comptabilite.InstitutionFinanciere GetInstitutionFinanciereParId(int idIns)
            {
                using Connexion co = new Connexion(true);
                MySqlCommand cmd = co.MySqlCommande;
                cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;
                cmd.CommandText = "select * from institution_financiere where idinstitution_financiere = @idIns;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                Comptabilite.InstitutionFinanciere ins = null;
                if (dr.Read())
                    ins = new Comptabilite.InstitutionFinanciere(dr.GetInt32(0),
                                                                 dr.GetString(1),
                                                                 dr.GetString(2),
                                                                 dr.GetString(3));
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return ins;
            }
            /// <summary>
            /// Returns all institutions sorted by numero, or an empty list when the table is empty;
            /// columns map by position as in GetInstitutionFinanciereParId.
            /// </summary>
            public List<Comptabilite.InstitutionFinanciere> GetLstInstitutionFinanciere()
            {
                using Connexion co = new Connexion(true);
                MySqlCommand cmd = co.MySqlCommande;
                cmd.CommandText = "select * from institution_financiere order by numero;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Comptabilite.InstitutionFinanciere> lstInstitution = new List<Comptabilite.InstitutionFinanciere>();
                while (dr.Read())
                    lstInstitution.Add(new Comptabilite.InstitutionFinanciere(dr.GetInt32(0),
                                                                 dr.GetString(1),
                                                                 dr.GetString(2),
                                                                 dr.GetString(3)));
                cmd.Connection.Close();
                return lstInstitution;
            }

            /// <summary>
            /// Returns null when the id is not found. The five leading table columns map by
            /// position to the Centrale constructor, the second being an int.
            /// </summary>
            public Comptabilite.InstitutionFinanciere.Centrale GetCentraleParId(int idCentrale)
            {
                using Connexion co = new Connexion(true);
                MySqlCommand cmd = co.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idCentrale;
                cmd.CommandText = "select * from institution_financiere_centrale where idinstitution_financiere_centrale = @id;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                Comptabilite.InstitutionFinanciere.Centrale c = null;
                if (dr.Read())
                    c = new Comptabilite.InstitutionFinanciere.Centrale(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetString(3), dr.GetString(4));

                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return c;
            }
            /// <summary>
            /// Lists the central offices belonging to one institution, sorted by numero; an unknown
            /// institution id yields an empty list.
            /// </summary>
            public List<Comptabilite.InstitutionFinanciere.Centrale> GetLstCentraleParInstitution(int idInstitution)
            {
                using Connexion co = new Connexion(true);
                MySqlCommand cmd = co.MySqlCommande;
                cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idInstitution;
                cmd.CommandText = "select * from institution_financiere_centrale where idinstitution_financiere = @idIns order by numero;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Comptabilite.InstitutionFinanciere.Centrale> lstCentrale = new List<Comptabilite.InstitutionFinanciere.Centrale>();
                while (dr.Read())
                    lstCentrale.Add(new Comptabilite.InstitutionFinanciere.Centrale(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetString(3), dr.GetString(4)));

                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstCentrale;
            }
            #endregion
        }
        public partial class TransfertFournisseur
        {
            public TransfertFournisseur() { }
            /// <summary>
            /// Builds a dynamic search over supplier invoices dated on or before date that are not
            /// yet in the GL. Every other filter is off at its default value (0, -1 or empty
            /// string). For each active filter, a parameter is added here and a matching SQL clause
            /// is appended below under the same condition. Both parts must change together, or the
            /// query will reference a missing parameter.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.Facture> GetLstFactures(DateTime date, int idPayable = 0,
                                                                                   int type = -1, string facture = "",
                                                                                   string dateSaisie = "", string reference = "",
                                                                                   string fourn = "", decimal st = 0,
                                                                                   decimal transport = 0, decimal esc = 0,
                                                                                   decimal tx1 = 0, decimal tx2 = 0, decimal total = 0,
                                                                                   int idDev = 0, int idSuccursale = 0)
            {
                // These stay 0 unless dateSaisie parses, and a 0 leaves the matching
                // year/month/day clause out of the query.
                int year = 0, month = 0, day = 0;
                using Connexion co = new Connexion(true);
                MySqlCommand cmd = co.MySqlCommande;
                if (idPayable > 0)
                    cmd.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPayable;
                if (type > -1)
                    cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = type;
                if (!string.IsNullOrWhiteSpace(facture))
                    cmd.Parameters.Add("@fact", MySqlDbType.String).Value = string.Format("{0}%", facture);
                if (!string.IsNullOrWhiteSpace(fourn))
                    cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = string.Format("{0}%", fourn);
                // A zero amount means "no filter", so an exact search for zero amounts cannot be
                // expressed with these arguments.
                if (st != 0m)
                    cmd.Parameters.Add("@st", MySqlDbType.Decimal).Value = st;
                if (transport != 0m)
                    cmd.Parameters.Add("@trans", MySqlDbType.Decimal).Value = transport;
                if (esc != 0m)
                    cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = esc;
                if (tx1 != 0m)
                    cmd.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = tx1;
                if (tx2 != 0m)
                    cmd.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = tx2;
                if (total != 0m)
                    cmd.Parameters.Add("@total", MySqlDbType.Decimal).Value = total;
                if (idDev > 0)
                    cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDev;
                if (idSuccursale > 0)
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                #region "Année, Mois, Jour"
                // dateSaisie is read as digits with no separators: eight characters split 4/2/2
                // into year, month and day, six split 4/2 into year and month, and four give only
                // the year. Lengths 5 and 7 set nothing.
                if (!string.IsNullOrWhiteSpace(dateSaisie) && dateSaisie.Length >= 4)
                {
                    // A non-numeric part throws FormatException, which is swallowed. Parts
                    // assigned before the failure stay set: if the month text is not numeric, the
                    // year is already assigned, so only the year filter applies.
                    try
                    {
                        if (dateSaisie.Length == 8)
                        {
                            year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                            month = Convert.ToInt32(dateSaisie.Substring(4, 2));
                            day = Convert.ToInt32(dateSaisie.Substring(6, 2));
                        }
                        else if (dateSaisie.Length == 6)
                        {
                            year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                            month = Convert.ToInt32(dateSaisie.Substring(4, 2));
                        }
                        else if (dateSaisie.Length == 4)
                            year = Convert.ToInt32(dateSaisie);
                    }
                    catch (FormatException) { }
                    // Parameters are added only for the positive parts. The WHERE clauses further
                    // down test the same variables, so parameters and clauses stay in step.
                    if (year > 0)
                        cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                    if (month > 0)
                        cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                    if (day > 0)
                        cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                }
                #endregion
                // @date is always bound; it is the mandatory upper bound compared as date(f.date)
                // <= date(@date).
                cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                // Ref joins the distinct reception numbers linked through the invoice details,
                // then the distinct transaction references. Each group is comma-separated, the two
                // are joined by a space and trimmed, and ifnull makes a missing group contribute
                // nothing. The transport column is net of return fees. The text stops inside the
                // payable join's ON clause on purpose.
                cmd.CommandText = "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(concat(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), ''), ' ', ifnull((select group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = f.idfacture), ''))) Ref, fourn.nom, f.sous_total, ifnull(f.transport, 0) - ifnull(f.frais_retour, 0), f.escompte, f.taxe1, f.taxe2, d.iso_code, f.mode_inscription, d.iddevise from fournisseur_s_facture as f join payable as p on p.idpayable = f.idpayable ";
                // Appended while the payable join's ON clause is still open, so it narrows that
                // join; it must stay before the next join is added.
                if (idDev > 0)
                    cmd.CommandText += "and p.iddevise = @idDev ";
                cmd.CommandText += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                if (!string.IsNullOrWhiteSpace(fourn))
                {
                    // The supplier filter lives in the supplier join's ON clause. A row matches
                    // when the supplier numero starts with fourn, or when every space-separated
                    // word appears in nom, nom_affichage or cle_tri. "1 = 1" lets each word clause
                    // start with "and".
                    cmd.CommandText += "and (fourn.numero like @fourn or (1 = 1 ";

                    // Mot par mot...
                    string[] split = fourn.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int i = 0;
                    foreach (string s in split)
                    {
                        // Numbered names keep each word's parameter unique. For "alpha beta",
                        // @fournMot0 = "%alpha%" and @fournMot1 = "%beta%", and both must match,
                        // each in any of the three name columns.
                        string nomParam = "@fournMot" + i++;
                        cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + s + "%";
                        cmd.CommandText += "and (fourn.nom like " + nomParam + " or fourn.nom_affichage like " + nomParam + " or fourn.cle_tri like " + nomParam + ") ";
                    }

                    cmd.CommandText += ")) ";
                }
                // Fixed conditions keep only invoices with impact_gl, inscrit_gl and
                // mode_inscription all 0. Because of this, ModeInscription read at the end is
                // false for every returned row.
                cmd.CommandText += "join devise as d on d.iddevise = f.iddevise where date(f.date) <= date(@date) and f.impact_gl = 0 and f.inscrit_gl = 0 and f.mode_inscription = 0 ";
                if (idPayable > 0)
                    cmd.CommandText += "and f.idpayable = @idPay ";
                if (type > -1)
                    cmd.CommandText += "and f.type = @type ";
                if (!string.IsNullOrWhiteSpace(facture))
                    cmd.CommandText += "and f.numero like @fact ";
                if (year > 0)
                    cmd.CommandText += "and year(f.date) = @year ";
                if (month > 0)
                    cmd.CommandText += "and month(f.date) = @month ";
                if (day > 0)
                    cmd.CommandText += "and day(f.date) = @day ";
                if (st != 0m)
                    cmd.CommandText += "and f.sous_total = @st ";
                // The comparison uses the absolute net transport, so passing 20 matches a net of
                // +20 or -20, while the returned column keeps its sign.
                if (transport != 0m)
                    cmd.CommandText += "and abs(ifnull(f.transport, 0) - ifnull(f.frais_retour, 0)) = @trans ";
                if (esc != 0m)
                    cmd.CommandText += "and f.escompte = @esc ";
                if (tx1 != 0m)
                    cmd.CommandText += "and f.taxe1 = @tx1 ";
                if (tx2 != 0m)
                    cmd.CommandText += "and f.taxe2 = @tx2 ";
                // Total is recomputed from its parts rather than read from a column. Example: 100
                // subtotal + 10 transport − 0 returns − 2 discount + 5 tax1 + 9.98 tax2 = 122.98,
                // which must equal @total exactly.
                if (total != 0m)
                    cmd.CommandText += "and f.sous_total + ifnull(f.transport, 0) - ifnull(f.frais_retour, 0) - ifnull(f.escompte, 0) + ifnull(f.taxe1, 0) + ifnull(f.taxe2, 0) = @total ";
                if (idSuccursale > 0)
                    cmd.CommandText += "and f.idsuccursale = @idSucc ";
                if (!string.IsNullOrWhiteSpace(reference))
                {
                    // The reference filter targets the computed Ref alias, which MySQL accepts in
                    // HAVING but not in WHERE. "1 = 1" seeds the clause, and every word must then
                    // appear somewhere in Ref.
                    cmd.CommandText += "having 1 = 1 ";
                    // Mot par mot...
                    string[] split = reference.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int i = 0;
                    foreach (string s in split)
                    {
                        string nomParam = "@refMot" + i++;
                        cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + s + "%";
                        cmd.CommandText += "and Ref like " + nomParam + " ";
                    }
                }
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Comptabilite.Fournisseur.Transfert.Facture> lstFact = new List<Comptabilite.Fournisseur.Transfert.Facture>();
                while (dr.Read())
                {
                    Comptabilite.Fournisseur.Transfert.Facture f = new Comptabilite.Fournisseur.Transfert.Facture(dr.GetInt32(0));
                    f.IdPayable = dr.GetInt32(1);
                    f.Payable = dr.GetString(2);
                    // The type column is read as a 16-bit integer and cast straight to the
                    // FactureFournisseur.Type enum, so stored values must match its members.
                    f.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)dr.GetInt16(3);
                    f.Numero = dr.GetString(4);
                    f.Date = dr.GetDateTime(5);
                    // Ref cannot be NULL here, because both of its parts are wrapped in ifnull;
                    // with no receptions or transactions it comes back empty.
                    f.Reference = dr.GetString(6);
                    f.Fournisseur = dr.GetString(7);
                    f.SousTotal = dr.GetDecimal(8);
                    if (!dr.IsDBNull(9))
                        f.Transport = dr.GetDecimal(9);
                    // Discount and both taxes are nullable columns; when NULL, the corresponding
                    // property keeps its default.
                    if (!dr.IsDBNull(10))
                        f.Escompte = dr.GetDecimal(10);
                    if (!dr.IsDBNull(11))
                        f.Taxe1 = dr.GetDecimal(11);
                    if (!dr.IsDBNull(12))
                        f.Taxe2 = dr.GetDecimal(12);
                    f.Devise = dr.GetString(13);
                    // Any nonzero value becomes true.
                    f.ModeInscription = Convert.ToBoolean(dr.GetInt16(14));
                    f.IdDevise = dr.GetInt32(15);
                    lstFact.Add(f);
                }
                cmd.Connection.Close();
                // Parameters are cleared after the read, matching the other lookup methods.
                cmd.Parameters.Clear();
                return lstFact;
            }
        }
    }
}
