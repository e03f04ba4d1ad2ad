/*
 * Reads bank reconciliation candidates, reconciliation history, print templates and
 * tax-declaration account settings from MySQL. Each method opens its own Connexion in a using
 * block and adds typed parameters to its command. It then builds the SQL text, executes a reader
 * and maps each row by column position into a domain object, closing the connection before
 * returning. The reconciliation query combines four row sources into one date-ordered list of
 * AffConciliation: journal entry lines, supplier payments with no reconciliation history, supplier
 * payments with reconciliation history, and supplier invoices and credits. Template lookups share
 * one positional mapping, and template content bytes are decompressed only when a single template
 * is fetched by id or by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Comptabilite;
using static RENSATIX.Comptabilite.ConciliationBancaire;
using System.Windows.Forms;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ConciliationBancaire
        {
            /// <summary>
            /// Returns the items posted to account idCompte on or before date that are still
            /// outstanding for reconciliation. Pass idConciliation greater than 0 to also drop
            /// items already attached to that reconciliation; 0 or less turns that filter off. An
            /// empty list comes back when nothing matches.
            /// </summary>
            public List<AffConciliation> GetLstDetailParDateEtCompte(DateTime date, int idCompte, int idConciliation)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // Taking date.Date drops the time part, so that the comparison with date(...)
                    // in the SQL covers the whole day.
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    cmd.Parameters.Add("@compte", MySqlDbType.Int32).Value = idCompte;
                    // These fixed codes are compared against the type, module and inscription-type
                    // columns in the SQL below. Each parameter name must match its placeholder in
                    // the text exactly.
                    cmd.Parameters.Add("@ouv", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@trFourn", MySqlDbType.Int16).Value = 6;
                    cmd.Parameters.Add("@moduleFourn", MySqlDbType.Int16).Value = 6;
                    cmd.Parameters.Add("@factFourn", MySqlDbType.Int16).Value = 2;
                    cmd.Parameters.Add("@credFourn", MySqlDbType.Int16).Value = 3;
                    cmd.Parameters.Add("@depotFourn", MySqlDbType.Int16).Value = 4;
                    cmd.Parameters.Add("@pmtFourn", MySqlDbType.Int16).Value = 5;
                    cmd.Parameters.Add("@refundFourn", MySqlDbType.Int16).Value = 6;
                    cmd.Parameters.Add("@mpCheque", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@typeCheque", MySqlDbType.Int16).Value = 2;
                    // @idConcil is added only under the same idConciliation > 0 test that guards
                    // the four SQL fragments using it. If this test and those four tests ever
                    // differ, the SQL text will reference a placeholder that has no value.
                    if (idConciliation > 0)
                        cmd.Parameters.Add("@idConcil", MySqlDbType.Int32).Value = idConciliation;
                    //ouvertures/transfert
                    cmd.CommandText = "select e.idecriture_comptable, dtl.idecriture_comptable_detail, 0 Module, e.type, 0, e.date Date, e.numero, ifnull(ch.numero_cheque, ''), e.description, dtl.montant, '' MP, dtl.debit_credit, e.annule, e.idperiode, ex.idexercice, 0 Cir " +
                                        "from ecriture_comptable as e " +
                                        "join ecriture_comptable_detail as dtl " + //transaction associees
                                        "on dtl.idecriture = e.idecriture_comptable and dtl.idcompte = @compte " +
                                        "left join conciliation_bancaire_detail as dtl_con " +
                                        "on dtl_con.idecriture_comptable_detail = dtl.idecriture_comptable_detail " +
                                        "left join ecriture_comptable_cheque as ch " +  //numero cheque
                                        "on ch.idecriture_comptable = e.idecriture_comptable " +
                                        "join exercice_periode as ex " + //exercice
                                        "on ex.idexercice_periode = e.idperiode " +
                                        "where date(e.date) <= @date " +
                                        "and e.type<> @ouv and e.type<> @trFourn and dtl.montant <> 0 " + //pas les ouvertures ni les transferts
                                        "&& (dtl_con.idecriture_comptable_detail is null " +
                                        "or (dtl_con.idecriture_comptable_detail is not null " +
                                        "and ifnull((select sum(dtl_con2.nest_plus_en_circulation) " + //on affiche si on a un montant negatif, ne peut etre plus grand que un, qui veut dire concilie (positif)
                                        "from conciliation_bancaire_detail as dtl_con2 where dtl_con2.idecriture_comptable_detail = dtl.idecriture_comptable_detail), 0) <= 0)) ";
                    // The first branch lists journal entry lines on the account that are not
                    // opening or transfer types and have a nonzero amount. A line that already
                    // appears in a reconciliation stays listed only while the sum of its
                    // nest_plus_en_circulation flags is 0 or less. This added clause also drops
                    // lines already linked to the reconciliation being edited, so one line cannot
                    // be listed twice for it.
                    if (idConciliation > 0)  //on ne peut pas afficher plus d'une fois une ecriture lors de nouvelle conciliartion
                        cmd.CommandText += "and ifnull((select count(dtl_con2.idconciliation) " +
                                            "from conciliation_bancaire_detail as dtl_con2 where dtl_con2.idecriture_comptable_detail = dtl.idecriture_comptable_detail " +
                                            "and dtl_con2.idconciliation = @idConcil), 0) = 0 ";
                    // Grouping by detail id collapses the duplicates that the
                    // reconciliation-detail and cheque joins can produce, leaving one row per
                    // journal line. The second branch lists archived supplier payments on the
                    // account with a deposit, payment or refund code and no reconciliation detail
                    // row at all. Its amount is negated, and it is divided by exchange_rate and
                    // rounded first when a rate exists: montant 100 at rate 1.25 becomes -80.00.
                    cmd.CommandText += "group by dtl.idecriture_comptable_detail " +

                    //paiement,depot
                    "union all " +
                    //ech rbt.. = paiement, dpt ajustable = dpt and pmt type_inscription_aff
                    "select ar.idecriture, pmt.idfournisseur_paiement, 2 Module, if (mp.type = @mpCheque, @typeCheque, 0), dtl.type_inscription_aff, pmt.date Date, pmt.numero, ifnull(pmt.numero_cheque, ''), fourn.nom, if (pmt.exchange_rate is null, pmt.montant * -1, round((pmt.montant / pmt.exchange_rate),2) * -1), mp.nom, if (pmt.montant >= 0, 1, 0), pmt.cheque_annule, pmt.idperiode, ex.idexercice, 0 Cir " +
                    "from ecriture_comptable_archive_detail as dtl " +
                    "join fournisseur_s_paiement as pmt " +
                    "on pmt.idfournisseur_paiement = dtl.idinscription " +
                    "left join conciliation_bancaire_detail as dtl_con " +
                    "on dtl_con.idfournisseur_paiement = dtl.idinscription " +
                    "join fournisseur_s as fourn " +
                    "on fourn.idfournisseur = pmt.idfournisseur " +
                    "join mode_paiement_s as mp " +
                    "on mp.idmode_paiement = pmt.idmode_paiement " +
                    "join ecriture_comptable_archive as ar " +
                    "on ar.idecriture_comptable_archive = dtl.idecriture_comptable_archive " +
                    "join exercice_periode as ex " +
                    "on ex.idexercice_periode = pmt.idperiode " +
                    "where date(dtl.date) <= @date and dtl.idcompte_gl = @compte " +
                    "and dtl.module_client = @moduleFourn and pmt.montant <> 0 and(dtl.type_inscription_aff = @depotFourn or dtl.type_inscription_aff = @pmtFourn or dtl.type_inscription_aff = @refundFourn) " +
                    "and dtl_con.idfournisseur_paiement is null ";
                    // Applies the same per-reconciliation exclusion, this time keyed on the
                    // supplier payment id.
                    if (idConciliation > 0)  //on ne peut pas afficher plus d'une fois une ecriture lors de nouvelle conciliartion
                        cmd.CommandText += "and ifnull((select count(dtl_con2.idconciliation) " +
                                            "from conciliation_bancaire_detail as dtl_con2 where dtl_con2.idfournisseur_paiement = dtl.idinscription " +
                                            "and dtl_con2.idconciliation = @idConcil), 0) = 0 ";

                    // The third branch takes the same supplier payments when they do have
                    // reconciliation detail rows. The inner join plus the grouping sums their
                    // flags into Cir. Branch two requires no detail row and branch three requires
                    // at least one, so each matching payment can come from only one of the two.
                    cmd.CommandText += "group by dtl.idinscription " +
                    // dans le cas ou on a conciliation et extourne
                    "union all " +
                    "select ar.idecriture, pmt.idfournisseur_paiement, 2 Module, if (mp.type = @mpCheque, @typeCheque, 0), dtl.type_inscription_aff, pmt.date Date, pmt.numero, ifnull(pmt.numero_cheque, ''), fourn.nom, if (pmt.exchange_rate is null, pmt.montant * -1, round((pmt.montant / pmt.exchange_rate),2) * -1), mp.nom, if (pmt.montant >= 0, 1, 0), pmt.cheque_annule, pmt.idperiode, ex.idexercice, sum(dtl_con.nest_plus_en_circulation) Cir " +
                    "from ecriture_comptable_archive_detail as dtl " +
                    "join fournisseur_s_paiement as pmt " +
                    "on pmt.idfournisseur_paiement = dtl.idinscription " +
                    "join conciliation_bancaire_detail as dtl_con " +
                    "on dtl_con.idfournisseur_paiement = dtl.idinscription " +
                    "join fournisseur_s as fourn " +
                    "on fourn.idfournisseur = pmt.idfournisseur " +
                    "join mode_paiement_s as mp " +
                    "on mp.idmode_paiement = pmt.idmode_paiement " +
                    "join ecriture_comptable_archive as ar " +
                    "on ar.idecriture_comptable_archive = dtl.idecriture_comptable_archive " +
                    "join exercice_periode as ex " +
                    "on ex.idexercice_periode = pmt.idperiode " +
                    "where date(dtl.date) <= @date and dtl.idcompte_gl = @compte " +
                    "and dtl.module_client = @moduleFourn and pmt.montant <> 0 and(dtl.type_inscription_aff = @depotFourn or dtl.type_inscription_aff = @pmtFourn or dtl.type_inscription_aff = @refundFourn) ";
                    // Applies the per-reconciliation exclusion to the payments that have
                    // reconciliation history.
                    if (idConciliation > 0) //on ne peut pas afficher plus d'une fois une ecriture lors de nouvelle conciliartion
                        cmd.CommandText += "and ifnull((select count(dtl_con2.idconciliation) " +
                                            "from conciliation_bancaire_detail as dtl_con2 where dtl_con2.idfournisseur_paiement = dtl.idinscription " +
                                            "and dtl_con2.idconciliation = @idConcil), 0) = 0 ";
                    // HAVING Cir <= 0 keeps a reconciled payment only while its summed flags are
                    // not positive. For example, flags 1 and -1 sum to 0, so the payment is listed
                    // again. The fourth branch lists supplier invoices and credits whose GL
                    // distribution row on this account has the same amount as the archived detail.
                    // These rows use the supplier name as description and take the debit/credit
                    // side from the GL row.
                    cmd.CommandText += "group by dtl.idinscription having Cir <= 0 " + //on affiche si on a un montant negatif, ne peut etre plus grand que un, qui veut dire concilie (positif)

                    "union all " +   //facture
                    "select ar.idecriture, fact.idfacture, 2 Module, 0, dtl.type_inscription_aff, dtl.date Date, fact.numero, '', fourn.nom, dtl.montant, '', gl.debit_credit, 0, fact.idperiode, ex.idexercice, 0 Cir " +
                    "from ecriture_comptable_archive_detail as dtl " +
                    "join fournisseur_s_facture as fact " +
                    "on fact.idfacture = dtl.idinscription " +
                    "join fournisseur_s_facture_gl as gl " +
                    "on gl.idfacture = fact.idfacture and gl.idcompte = @compte and gl.montant = dtl.montant " +
                    "left join conciliation_bancaire_detail as dtl_con " +
                    "on dtl_con.idfournisseur_facture = dtl.idinscription " +
                    "join fournisseur_s as fourn " +
                    "on fourn.idfournisseur = fact.idfournisseur " +
                    "join ecriture_comptable_archive as ar " +
                    "on ar.idecriture_comptable_archive = dtl.idecriture_comptable_archive " +
                    "join exercice_periode as ex " +
                    "on ex.idexercice_periode = fact.idperiode " +
                    "where date(dtl.date) <= @date and dtl.idcompte_gl = @compte " +
                    "and dtl.module_client = @moduleFourn and(dtl.type_inscription_aff = @factFourn or dtl.type_inscription_aff = @credFourn) " +
                    "and(dtl_con.idfournisseur_facture is null " +
                    "or(dtl_con.idfournisseur_facture is not null " +
                    @"and ifnull((select sum(dtl_con2.nest_plus_en_circulation) " +
                    @"from conciliation_bancaire_detail as dtl_con2 where dtl_con2.idfournisseur_facture = dtl.idinscription), 0) <= 0)) ";
                    // Applies the per-reconciliation exclusion to invoices, keyed on the invoice
                    // id.
                    if (idConciliation > 0)  //on ne peut pas afficher plus d'une fois une ecriture lors de nouvelle conciliartion
                        cmd.CommandText += "and ifnull((select count(dtl_con2.idconciliation) " +
                                            "from conciliation_bancaire_detail as dtl_con2 where dtl_con2.idfournisseur_facture = dtl.idinscription " +
                                            "and dtl_con2.idconciliation = @idConcil), 0) = 0 ";
                    // Grouping by the archive detail id leaves one row per posted invoice line.
                    // ORDER BY comes last, so it sorts the whole union, which works because every
                    // branch aliases its date column as Date.
                    cmd.CommandText += "group by dtl.idecriture_comptable_archive_detail " +
                    "order by Date;";

                    // The connection opens only after the full SQL text and all its parameters are
                    // in place.
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    List<AffConciliation> lst = new List<AffConciliation>();

                    while (rdr.Read())
                    {
                        // Columns are read by position from 0 to 14, so all four branches must
                        // keep the same column order and compatible types. The sixteenth column,
                        // Cir, serves only the HAVING filter.
                        AffConciliation aff = new AffConciliation();
                        // IdEcriture keeps its default value when the source row has no entry id.
                        if (!rdr.IsDBNull(0))
                            aff.IdEcriture = rdr.GetInt32(0);
                        // IdDetail holds a journal detail id, a supplier payment id or an invoice
                        // id, depending on the branch. The first branch writes 0 in the Module
                        // column and the others write 2, so read Module to know which table
                        // IdDetail refers to.
                        aff.IdDetail = rdr.GetInt32(1);
                        aff.Module = (RENSATIX.Comptabilite.EcritureComptable.Module)rdr.GetInt16(2);
                        // For supplier payments, this column becomes @typeCheque when the payment
                        // mode type equals @mpCheque, and 0 otherwise.
                        aff.TypeEcriture = (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)rdr.GetInt16(3);
                        aff.TypeInscription = (RENSATIX.Comptabilite.EcritureComptable.TypeInscription)rdr.GetInt16(4);
                        aff.Date = rdr.GetDateTime(5);
                        aff.Numero = rdr.GetString(6);
                        aff.Cheque = rdr.GetString(7);
                        // Description is left unset when the column is null.
                        if (!rdr.IsDBNull(8))
                            aff.Description = rdr.GetString(8);
                        // The sign and any exchange-rate conversion for supplier payments were
                        // already applied in SQL, so the amount is taken as it stands.
                        aff.Montant = rdr.GetDecimal(9);
                        aff.ModePaiement = rdr.GetString(10);
                        // For supplier payments, the SQL yields 1 when montant is 0 or more and 0
                        // when it is negative.
                        aff.DebitCredit = (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)rdr.GetInt16(11);
                        // Any nonzero stored value becomes true.
                        aff.ChequeAnnule = Convert.ToBoolean(rdr.GetInt16(12));
                        aff.IdPeriode = rdr.GetInt32(13);
                        aff.IdExercice = rdr.GetInt32(14);
                        lst.Add(aff);
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Tells whether the item behind one reconciliation detail row was already marked out
            /// of circulation (flag 1) by a reconciliation dated strictly before date. For example,
            /// if this detail points to a supplier payment and a reconciliation dated the previous
            /// day holds the same payment with flag 1, the result is true. A reconciliation on the
            /// same day does not count.
            /// </summary>
            public bool DejaConcilie(int idConciliationBancaireDetail, DateTime date)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idConciliationBancaireDetail;
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                    // The detail row is self-joined across all seven source-id columns. Each
                    // column is wrapped in ifnull(...,0) because NULL = NULL is not true in SQL,
                    // so without it, rows pointing to the same item would never match on the
                    // columns they leave empty. The row itself can match when its own flag is 1
                    // and its own reconciliation predates date.
                    cmd.CommandText = "select dtl2.idconciliation from conciliation_bancaire_detail as dtl " +
                        "join conciliation_bancaire_detail as dtl2 " +
                        "on ifnull(dtl2.idechantillon_paiement_gl, 0) = ifnull(dtl.idechantillon_paiement_gl, 0) " +
                        "and ifnull(dtl2.idechantillon_reglement_detail, 0) = ifnull(dtl.idechantillon_reglement_detail, 0) " +
                        "and ifnull(dtl2.idecriture_comptable_detail, 0) = ifnull(dtl.idecriture_comptable_detail, 0) " +
                        "and ifnull(dtl2.idfournisseur_paiement, 0) = ifnull(dtl.idfournisseur_paiement, 0) " +
                        "and ifnull(dtl2.idtransaction_paiement_gl, 0) = ifnull(dtl.idtransaction_paiement_gl, 0) " +
                        "and ifnull(dtl2.idtransaction_reglement_depot_gl, 0) = ifnull(dtl.idtransaction_reglement_depot_gl, 0) " +
                        "and ifnull(dtl2.idfournisseur_facture, 0) = ifnull(dtl.idfournisseur_facture, 0) " +
                        "and dtl2.nest_plus_en_circulation = 1 " +
                        "join conciliation_bancaire as c " +
                        "on c.idconciliation_bancaire = dtl2.idconciliation " +
                        "and date(c.date) < date(@date) " +
                        "where dtl.idconciliation_bancaire_detail = @idDtl;";

                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    // HasRows is true when at least one row matches; no row is fetched.
                    bool dejaConcilie = rdr.HasRows;

                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();

                    return dejaConcilie;
                }
            }

        }

        /// <summary>
        /// Loads print templates from template_impression_devexpress. The single-template lookups
        /// return null when nothing matches, and the list lookups return an empty list.
        /// </summary>
        public class Template
        {
            public Template()
            {

            }
            /// <summary>
            /// SELECT * is mapped by position, so this depends on the table's column order: id,
            /// name, path, type, display, language, compressed content at 6, and user id at 7. Only
            /// the first row is read, and the result is null when no row exists. database and ip
            /// are passed to Connexion unchanged and default to null.
            /// </summary>
            public RENSATIX.Comptabilite.Template GetTemplate(int idTemplate, string database = null, string ip = null)
            {
                using (Connexion cnn = new Connexion(database, ip))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idTemplate;
                    cmd.CommandText = "select * from template_impression_devexpress where idtemplate = @id;";  
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Template template = null;
                    if (rdr.Read())
                    {
                        template = new Comptabilite.Template(rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(2),
                                                                            (Comptabilite.Template.Type)rdr.GetInt16(3), (RENSATIX.Comptabilite.Template.AffichageParDefault)rdr.GetInt16(4),
                                                                            (Parametre.Langue)rdr.GetInt16(5), Methodes.DeCompressByteArray((byte[])rdr.GetValue(6)), null);

                        if (!rdr.IsDBNull(7))
                            template.IdUsager = rdr.GetInt32(7);
                    }

                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();

                    return template;
                }
            }

            /// <summary>
            /// For the avisPaiementFourn, etatDeCompteClient and ententeDePrixClient types, the
            /// lookup also filters on idusager. For every other type, idusager is ignored and any
            /// user's template with that name matches. The test at 250 and the one at 255 must stay
            /// identical so that the placeholder and the parameter appear together. With several
            /// matches and no ORDER BY, which row is returned depends on the database.
            /// </summary>
            public RENSATIX.Comptabilite.Template GetTemplateParNomEtType(string nom, Comptabilite.Template.Type type, int idusager)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    if (type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient)
                    {
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int16).Value = idusager;
                    }
                    cmd.CommandText = "select * from template_impression_devexpress where nom = @nom and type = @type ";
                        if(type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient)
                    {
                        cmd.CommandText += " and idusager = @idusager";
                    }
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    Comptabilite.Template template = null;
                    if (rdr.Read())
                    {
                        template = new Comptabilite.Template(rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(2),
                                                                            (Comptabilite.Template.Type)rdr.GetInt16(3), (RENSATIX.Comptabilite.Template.AffichageParDefault)rdr.GetInt16(4),
                                                                            (Parametre.Langue)rdr.GetInt16(5), Methodes.DeCompressByteArray((byte[])rdr.GetValue(6)), null);

                        if (!rdr.IsDBNull(7))
                            template.IdUsager = rdr.GetInt32(7);
                    }

                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();

                    return template;
                }
            }

            /// <summary>
            /// The explicit column list leaves out the content column, so templates are built with
            /// no content and nothing is decompressed. Because of this, idusager sits at position 6
            /// here instead of 7. The per-user filter follows the same three-type rule as
            /// GetTemplateParNomEtType.
            /// </summary>
            public List<Comptabilite.Template> GetLstTemplatesParType(Comptabilite.Template.Type type, int idusager, string database = null, string ip = null)
            {
                using (Connexion cnn = new Connexion(database, ip, true, 0, null, null))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    if (type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient)
                    {
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int16).Value = idusager;
                    }
                    cmd.CommandText = "select idtemplate, nom, path, type, affichage, langue, idusager from template_impression_devexpress where type = @type ";
                    if (type == Comptabilite.Template.Type.avisPaiementFourn || type == Comptabilite.Template.Type.etatDeCompteClient || type == Comptabilite.Template.Type.ententeDePrixClient)
                    {
                        cmd.CommandText += " and idusager = @idusager";
                    }
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    List < Comptabilite.Template > lstTemplates = new List<Comptabilite.Template>();
                    while (rdr.Read())
                    {
                        Comptabilite.Template template = new Comptabilite.Template(rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(2),
                                                                            (Comptabilite.Template.Type)rdr.GetInt16(3), (RENSATIX.Comptabilite.Template.AffichageParDefault)rdr.GetInt16(4),
                                                                            (Parametre.Langue)rdr.GetInt16(5), null);
                        if (!rdr.IsDBNull(6))
                            template.IdUsager = rdr.GetInt32(6);
                        lstTemplates.Add(template);
                    }

                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();

                    return lstTemplates;
                }
            }

            /// <summary>
            /// Lists every template of every type and user, without content, using the same column
            /// layout as GetLstTemplatesParType.
            /// </summary>
            public List<Comptabilite.Template> GetLstTemplatesPourScript()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select idtemplate, nom, path, type, affichage, langue, idusager from template_impression_devexpress ";

                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    List<Comptabilite.Template> lstTemplates = new List<Comptabilite.Template>();
                    while (rdr.Read())
                    {
                        Comptabilite.Template template = new Comptabilite.Template(rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(2),
                                                                            (Comptabilite.Template.Type)rdr.GetInt16(3), (RENSATIX.Comptabilite.Template.AffichageParDefault)rdr.GetInt16(4),
                                                                            (Parametre.Langue)rdr.GetInt16(5), null);
                        if (!rdr.IsDBNull(6))
                            template.IdUsager = rdr.GetInt32(6);
                        lstTemplates.Add(template);
                    }

                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();

                    return lstTemplates;
                }
            }
        }

        public partial class RapportComptabilite
        {
            public RapportComptabilite()
            {

            }
            /// <summary>
            /// Lists GL accounts by account number, together with whether each one is selected for
            /// the given declaration parameter. The parameter decides which settings column becomes
            /// column 7 and which account categories are listed.
            /// </summary>
            public List<DeclarationDesTaxes.CompteGL> GetLstCompteParametreDeclarationTaxe(DeclarationDesTaxes.Parametres param)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@param", MySqlDbType.Int16).Value = (int)param;
                    cmd.Parameters.Add("@cat_revenu", MySqlDbType.Int16).Value = 3;
                    cmd.Parameters.Add("@cat_actif", MySqlDbType.Int16).Value = 0;
                    cmd.Parameters.Add("@cat_passif", MySqlDbType.Int16).Value = 1;

                    cmd.CommandText = "select c.idcomptes_gl, c.categorie, c.numero, c.description, c.actif, d.iso_code, c.compte_bancaire, ";
                    // The select list ends in a comma that only one of these cases completes, so
                    // every Parametres value passed in must have a case here.
                    switch (param)
                    {
                        case DeclarationDesTaxes.Parametres.chiffreAffaires:
                            cmd.CommandText += "param.chiffre_affaires ";
                            break;
                        case DeclarationDesTaxes.Parametres.redressementsTPS:
                            cmd.CommandText += "param.redressements_tps ";
                            break;
                        case DeclarationDesTaxes.Parametres.redressementTVQ:
                            cmd.CommandText += "param.redressements_tvq ";
                            break;
                        case DeclarationDesTaxes.Parametres.autresRedressementsTPS:
                            cmd.CommandText += "param.autres_redressements_tps ";
                            break;
                        case DeclarationDesTaxes.Parametres.autresRedressementTVQ:
                            cmd.CommandText += "param.autres_redressements_tvq ";
                            break;
                        case DeclarationDesTaxes.Parametres.immeubleTPS:
                            cmd.CommandText += "param.immeuble_tps ";
                            break;
                        case DeclarationDesTaxes.Parametres.immeubleTVQ:
                            cmd.CommandText += "param.immeuble_tvq ";
                            break;
                        case DeclarationDesTaxes.Parametres.fournitureImportee:
                            cmd.CommandText += "param.fourniture_importe_tps ";
                            break;
                        case DeclarationDesTaxes.Parametres.acompteProvisionnelTPS:
                            cmd.CommandText += "param.acompte_provisionnel_tps ";
                            break;
                        case DeclarationDesTaxes.Parametres.acompteProvisionnelTVQ:
                            cmd.CommandText += "param.acompte_provisionnel_tvq ";
                            break;
                    }
                    // The LEFT JOIN keeps accounts that have no settings row. Their column 7 is
                    // null, so Selectionner keeps its default.
                    cmd.CommandText += "from comptes_gl as c " +
                                    "join devise as d " +
                                    "on d.iddevise = c.iddevise " +
                                    "left join parametre_declaration_taxe_compte as param " +
                                    "on param.idcompte_gl = c.idcomptes_gl ";
                    // chiffreAffaires lists accounts in the @cat_revenu category; every other
                    // parameter lists accounts in the @cat_actif or @cat_passif categories.
                    if (param == DeclarationDesTaxes.Parametres.chiffreAffaires)
                        cmd.CommandText += "where c.categorie = @cat_revenu ";
                    else
                        cmd.CommandText += "where c.categorie = @cat_actif or c.categorie = @cat_passif ";
                    cmd.CommandText += "order by c.numero;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    List<DeclarationDesTaxes.CompteGL> lst = new List<DeclarationDesTaxes.CompteGL>();

                    while (rdr.Read())
                    {
                        // Columns 4 and 6 are stored as integers, and any nonzero value becomes
                        // true.
                        DeclarationDesTaxes.CompteGL cpt = new DeclarationDesTaxes.CompteGL(rdr.GetInt32(0), (RENSATIX.Comptabilite.CompteGL.Categorie)rdr.GetInt16(1),
                            rdr.GetString(2), rdr.GetString(3), Convert.ToBoolean(rdr.GetInt16(4)), rdr.GetString(5), Convert.ToBoolean(rdr.GetInt16(6)));
                        if (!rdr.IsDBNull(7))
                            cpt.Selectionner = Convert.ToBoolean(rdr.GetInt16(7));
                        lst.Add(cpt);
                    }

                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Joins the distinct business tax numbers of taxes flagged for the GST declaration
            /// with ", ". Two taxes with numbers X and Y give "X, Y".
            /// </summary>
            public string GetNumeroCompteTps()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select group_concat(distinct(numero_taxe_entreprise) separator ', ') from taxe_s where inclure_declaration_tps = 1;";

                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    string noCompteTps = string.Empty;
                    // GROUP_CONCAT returns NULL when no tax qualifies, so the method returns an
                    // empty string in that case.
                    if (rdr.Read() && !rdr.IsDBNull(0))
                        noCompteTps = rdr.GetString(0);

                    cnn.MySqlConnection.Close();

                    return noCompteTps;
                }
            }
        }
    }
}
