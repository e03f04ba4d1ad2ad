/*
 * Computes the figures for a sales tax return over two separately chosen date ranges, one for TPS
 * and one for TVQ, by summing general-ledger detail amounts directly in the database. The form's
 * checkboxes and tax list boxes first pass their state to the parameter object and to each Taxe.
 * Then the period and exercise holding each end date are looked up and turned into a list that
 * shapes every cumulative query. One command on one open connection runs up to seven queries per
 * tax, replacing the command text each time but keeping the same bound parameters. All results
 * land in a single stTotaux, and with groupByAccount every query except the revenue one also fills
 * a per-account dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre.Comptabilite;
using stTotaux = RENSATIX.Comptabilite.Comptabilite.DeclarationDesTaxes.stTotaux;

namespace RENSATIX.Comptabilite
{
    public partial class frmRapportComptabilite : QRibbonForm
    {
        #region DeclarationTaxe

        /// <summary>
        /// Returns the TPS and TVQ totals for the dates on the form. A tax section is queried only
        /// when its checkbox is ticked. With groupByAccount true, each cumulative query also
        /// returns one row per GL account, and each total becomes the sum of that dictionary.
        /// Without it, each query returns a single sum, and the dictionaries keep whatever value
        /// new stTotaux() gives them.
        /// </summary>
        private stTotaux RequeteDeclarationTaxe(bool groupByAccount = false)
        {
            // The parameter object is built with two nulls only to carry the two section
            // checkboxes through UpdateDeclarationTaxe. It is not used again in this method.
            Entites.Parametre.Comptabilite parametre = new Entites.Parametre.Comptabilite(null, null);
            // This runs before any query, together with the per-tax updates below. The perçue and
            // payé queries later pick their accounts from the taxe_s inclure_declaration flags, so
            // the form's choices are applied first.
            parametre.UpdateDeclarationTaxe(chkDeclarationTPS.Checked, chkDeclarationTVQ.Checked);
            // Each Taxe in the TPS list box receives its own checked state. The index is looked up
            // from the item so that GetItemChecked reads the matching row.
            foreach (Taxe taxe in lstBoxDeclarationTPS.Items)
            {
                // IndexOf returns the first position equal to this item. The lookup relies on each
                // Taxe appearing once in the list.
                int Index = lstBoxDeclarationTPS.Items.IndexOf(taxe);
                bool inclureDeclarationTPS = lstBoxDeclarationTPS.GetItemChecked(Index);
                taxe.UpdateDeclarationTPS(inclureDeclarationTPS);
            }
            // This is the same pass for the TVQ list box. Its checked states go to
            // UpdateDeclarationTVQ, so a tax can be included in one return and not the other.
            foreach (Taxe taxe in lstBoxDeclarationTVQ.Items)
            {
                int Index = lstBoxDeclarationTVQ.Items.IndexOf(taxe);
                bool dedclarationTvq = lstBoxDeclarationTVQ.GetItemChecked(Index);
                taxe.UpdateDeclarationTVQ(dedclarationTvq);
            }


            // Each tax resolves its period from its own "au" date, so TPS and TVQ can fall in
            // different exercises. The result is used without a null check, so each end date must
            // fall inside a period that GetPeriodeParDate can find.
            Exercice.Periode periodeActuelleTPS = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpAuDeclarationTPS.Date, null, null);
            Exercice.Periode periodeActuelleTVQ = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpAuDeclarationTVQ.Date, null, null);
            // The exercise is found from the period's IdExercice. It feeds
            // DeterminerPlageDePeriode below and is not used again.
            Exercice exerciceActuelTPS = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeActuelleTPS.IdExercice);
            Exercice exerciceActuelTVQ = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeActuelleTVQ.IdExercice);
            // The list is built once per tax from that tax's exercise and end date.
            // AppliquerConditionsParPeriode then turns it into SQL text that is appended to every
            // cumulative query of that tax.
            List<int> listeExerciceActiveAvantPeriode = MethodesComptabilite.DeterminerPlageDePeriode(exerciceActuelTPS, dtpAuDeclarationTPS.Date.Date, (Exercice.Periode)null);
            List<int> listeExerciceActiveAvantPeriodeTvq = MethodesComptabilite.DeterminerPlageDePeriode(exerciceActuelTVQ, dtpAuDeclarationTVQ.Date.Date, (Exercice.Periode)null);

            // Totals start from a fresh value. Any field that no query fills keeps its initial
            // value, for example every TVQ figure when only the TPS box is ticked.
            stTotaux totaux = new stTotaux();
            // The using block disposes the Connexion when the method ends, including when a query
            // throws partway through.
            using (Connexion connexion = new Connexion(true))
            {
                // One command object is reused for every query. Its parameters are bound once
                // below, and each query only replaces CommandText. Because MySqlConnector allows
                // one open reader per connection, each reader is disposed before the next
                // ExecuteReader.
                MySqlConnector.MySqlCommand SQLcommande = connexion.MySqlCommande;
                // These two values are compared with comptes_gl.categorie inside sum(if(...)).
                // Rows whose account category matches the named value have their amount negated.
                SQLcommande.Parameters.Add("@actif", MySqlConnector.MySqlDbType.Int16).Value = 0;
                SQLcommande.Parameters.Add("@passif", MySqlConnector.MySqlDbType.Int16).Value = 1;

                // Dates go in with .Date so the time of day is dropped. The SQL compares
                // date(e.date) against them, which makes both ends of each range inclusive by
                // calendar day.
                SQLcommande.Parameters.Add("@exer_tps", MySqlConnector.MySqlDbType.Int32).Value = periodeActuelleTPS.IdExercice;
                SQLcommande.Parameters.Add("@duTps", MySqlConnector.MySqlDbType.Date).Value = dtpDuDeclarationTPS.Date.Date;
                SQLcommande.Parameters.Add("@auTps", MySqlConnector.MySqlDbType.Date).Value = dtpAuDeclarationTPS.Date.Date;
                SQLcommande.Parameters.Add("@exer_tvq", MySqlConnector.MySqlDbType.Int32).Value = periodeActuelleTVQ.IdExercice;
                SQLcommande.Parameters.Add("@duTvq", MySqlConnector.MySqlDbType.Date).Value = dtpDuDeclarationTVQ.Date.Date;
                SQLcommande.Parameters.Add("@auTvq", MySqlConnector.MySqlDbType.Date).Value = dtpAuDeclarationTVQ.Date.Date;
                // The connection is opened once here and closed after both tax sections have run.
                SQLcommande.Connection.Open();

                #region Chiffre d'affaires

                // The whole TPS section, all seven queries, is skipped when this box is unticked.
                if (chkDeclarationTPS.Checked)
                {
                    // Revenue is the raw sum of amounts, with no sign flip, on accounts flagged
                    // chiffre_affaires. Only entries dated between duTps and auTps count, and any
                    // entry in a period whose ordre is 0 is left out. It is the only query that
                    // uses the start date, and it is never grouped by account.
                    SQLcommande.CommandText = "select sum(dtl.montant) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and date(e.date) >= @duTps and date(e.date) <= @auTps join exercice_periode as p on p.idexercice_periode = e.idperiode and p.ordre <> 0 where param.chiffre_affaires = 1;";
                    MySqlConnector.MySqlDataReader reader = SQLcommande.ExecuteReader();
                    // SUM over no matching rows yields NULL. The IsDBNull check then leaves
                    // ChiffreTPS at its initial value instead of throwing.
                    if (reader.Read() && !reader.IsDBNull(0)) totaux.ChiffreTPS = reader.GetDecimal(0);
                    reader.Dispose();
                    #endregion

                    #region Redressement

                    // The query is built in pieces. When grouped, idcompte becomes column 0 and
                    // the sum moves to column 1, which is why the two reading branches below use
                    // different ordinals.
                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // This is cumulative, not a range: it takes every entry up to auTps, plus
                    // every entry in a period with ordre 0 whatever its date. Amounts on accounts
                    // whose categorie equals @actif are negated. For example, 100 on a category-0
                    // account contributes -100, and 100 on a category-1 account contributes 100.
                    SQLcommande.CommandText += "sum(if (c.categorie = @actif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTps or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    // The returned text is spliced right after the ecriture_comptable join
                    // condition and before the exercice_periode join. Whatever
                    // AppliquerConditionsParPeriode produces has to fit at that spot in the
                    // statement.
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriode);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tps*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.redressements_tps = 1 ";
                    // The GROUP BY is added only in grouped mode. This is what gives one row per
                    // account, so the dictionary keys below are unique.
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    // In single-sum mode the one row is read at ordinal 0. A NULL sum leaves the
                    // field unchanged.
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.RedressementsTPS = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_RedressementTPS = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_RedressementTPS.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        // The total is rebuilt from the dictionary, so it matches the ungrouped
                        // sum. For example, accounts 12 → 40 and 15 → -10 give 30, and no rows
                        // give 0.
                        totaux.RedressementsTPS = totaux.Dictionnary_RedressementTPS.Sum(d => d.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Autre Redressement

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // Other adjustments use the same cumulative filter but negate amounts on
                    // @passif accounts rather than @actif ones. This reverses the sign convention
                    // compared with the plain adjustments above.
                    SQLcommande.CommandText += "sum(if (c.categorie = @passif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTps or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriode);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tps*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.autres_redressements_tps = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    // This is stored as CTIRedressementsTPS. The grouped branch fills
                    // Dictionnary_CTIRedressementsTPS.
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.CTIRedressementsTPS = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_CTIRedressementsTPS = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_CTIRedressementsTPS.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.CTIRedressementsTPS = totaux.Dictionnary_CTIRedressementsTPS.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Acompte Provisionnel

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // Instalment payments also negate on @passif, like other adjustments. They are
                    // restricted to accounts flagged acompte_provisionnel_tps.
                    SQLcommande.CommandText += "sum(if (c.categorie = @passif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTps or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriode);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tps*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.acompte_provisionnel_tps = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.AcompteProvisionnelTPS = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_AcompteProvisionnelTPS = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_AcompteProvisionnelTPS.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.AcompteProvisionnelTPS = totaux.Dictionnary_AcompteProvisionnelTPS.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Immeuble

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // Building amounts negate on @actif and take accounts flagged immeuble_tps.
                    // The date and period conditions are the same as in the other cumulative TPS
                    // queries.
                    SQLcommande.CommandText += "sum(if (c.categorie = @actif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTps or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriode);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tps*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.immeuble_tps = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.ImmeubleTPS = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_ImmeubleTPS = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_ImmeubleTPS.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.ImmeubleTPS = totaux.Dictionnary_ImmeubleTPS.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Fourniture et importation

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // Supplies and imports negate on @actif and take accounts flagged
                    // fourniture_importe_tps.
                    SQLcommande.CommandText += "sum(if (c.categorie = @actif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTps or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriode);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tps*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.fourniture_importe_tps = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.FournitureTPS = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_FournitureTPS = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_FournitureTPS.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.FournitureTPS = totaux.Dictionnary_FournitureTPS.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Montant du tps perçue
                    
                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // Tax collected does not go through parametre_declaration_taxe_compte. Its
                    // accounts are the distinct idcompte_percue values of every taxe_s row whose
                    // inclure_declaration_tps is 1, and amounts on @actif accounts are negated.
                    SQLcommande.CommandText += "sum(if (c.categorie = @actif, dtl.montant * -1, dtl.montant)) from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTps or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriode);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tps*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where dtl.idcompte in (select distinct(tx.idcompte_percue) from taxe_s as tx where tx.inclure_declaration_tps = 1) ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    // Without grouping, TpsPercue is the single summed value. With grouping, it is
                    // the sum of Dictionnary_TpsPercue.
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.TpsPercue = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_TpsPercue = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_TpsPercue.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.TpsPercue = totaux.Dictionnary_TpsPercue.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Montant du tps payé

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // Tax paid mirrors tax collected but uses idcompte_paye and negates on
                    // @passif. An account listed as both paid and collected would be counted by
                    // both queries.
                    SQLcommande.CommandText += "sum(if (c.categorie = @passif, dtl.montant * -1, dtl.montant)) from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTps or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriode);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tps*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where dtl.idcompte in (select distinct(tx.idcompte_paye) from taxe_s as tx where tx.inclure_declaration_tps = 1) ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.TpsPaye = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_TpsPaye = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_TpsPaye.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.TpsPaye = totaux.Dictionnary_TpsPaye.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion
                }

                // The TVQ section runs the same seven queries as TPS. The differences are the
                // duTvq/auTvq parameters, the TVQ period list, the *_tvq flag columns and the
                // inclure_declaration_tvq filter.
                if (chkDeclarationTVQ.Checked)
                {
                    #region Chiffre d'affaires

                    // TVQ revenue uses the same chiffre_affaires accounts as TPS. It differs only
                    // in its date range, so equal ranges give equal ChiffreTPS and ChiffreTVQ.
                    SQLcommande.CommandText = "select sum(dtl.montant) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and date(e.date) >= @duTvq and date(e.date) <= @auTvq join exercice_periode as p on p.idexercice_periode = e.idperiode and p.ordre <> 0 where param.chiffre_affaires = 1;";
                    // This reader variable lives only inside the TVQ block, so it does not clash
                    // with the one declared in the TPS block.
                    MySqlConnector.MySqlDataReader reader = SQLcommande.ExecuteReader();
                    //Chiffre TVQ
                    if (reader.Read() && !reader.IsDBNull(0)) totaux.ChiffreTVQ = reader.GetDecimal(0);
                    reader.Dispose();

                    #endregion

                    #region Redressements

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    SQLcommande.CommandText += "sum(if (c.categorie = @actif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTvq or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    // The TVQ list, built from the TVQ end date, is used here and in every later
                    // TVQ query, never the TPS list.
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriodeTvq);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tvq*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.redressements_tvq = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    //Reddresement TVQ
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.RedressementsTVQ = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_RedressementsTVQ = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_RedressementsTVQ.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.RedressementsTVQ = totaux.Dictionnary_RedressementsTVQ.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Autre Redressements

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // Other TVQ adjustments negate on @passif, as their TPS counterpart does. The
                    // result goes to RTIRdressementsTVQ.
                    SQLcommande.CommandText += "sum(if (c.categorie = @passif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTvq or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriodeTvq);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tvq*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.autres_redressements_tvq = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.RTIRdressementsTVQ = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_RTIRdressementsTVQ = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_RTIRdressementsTVQ.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.RTIRdressementsTVQ = totaux.Dictionnary_RTIRdressementsTVQ.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Acompte Provisionnel

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // TVQ instalments negate on @passif and take accounts flagged
                    // acompte_provisionnel_tvq.
                    SQLcommande.CommandText += "sum(if (c.categorie = @passif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTvq or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriodeTvq);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tvq*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.acompte_provisionnel_tvq = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.AcompteProvisionnelTVQ = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_AcompteProvisionnelTVQ = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_AcompteProvisionnelTVQ.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.AcompteProvisionnelTVQ = totaux.Dictionnary_AcompteProvisionnelTVQ.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Immeuble

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // TVQ building amounts negate on @actif and take accounts flagged
                    // immeuble_tvq.
                    SQLcommande.CommandText += "sum(if (c.categorie = @actif, dtl.montant * -1, dtl.montant)) from parametre_declaration_taxe_compte as param join ecriture_comptable_detail as dtl on dtl.idcompte = param.idcompte_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTvq or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriodeTvq);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tvq*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where param.immeuble_tvq = 1 ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.ImmeubleTVQ = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_ImmeubleTVQ = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_ImmeubleTVQ.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.ImmeubleTVQ = totaux.Dictionnary_ImmeubleTVQ.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Montant du tvq perçue

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // TVQ collected takes the idcompte_percue accounts of taxes whose
                    // inclure_declaration_tvq is 1. These flags were set from the TVQ list box at
                    // the start of the method.
                    SQLcommande.CommandText += "sum(if (c.categorie = @actif, dtl.montant * -1, dtl.montant)) from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTvq or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriodeTvq);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tvq*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where dtl.idcompte in (select distinct(tx.idcompte_percue) from taxe_s as tx where tx.inclure_declaration_tvq = 1) ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.TvqPercue = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_TvqPercue = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_TvqPercue.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.TvqPercue = totaux.Dictionnary_TvqPercue.Sum(p => p.Value);
                    }
                    reader.Dispose();
                    #endregion

                    #region Montant du tvq payé

                    SQLcommande.CommandText = "select ";
                    if (groupByAccount) SQLcommande.CommandText += "dtl.idcompte, ";
                    // TVQ paid takes the idcompte_paye accounts of taxes flagged for TVQ and
                    // negates amounts on @passif accounts.
                    SQLcommande.CommandText += "sum(if (c.categorie = @passif, dtl.montant * -1, dtl.montant)) from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture and (date(e.date) <= @auTvq or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    SQLcommande.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(listeExerciceActiveAvantPeriodeTvq);
                    SQLcommande.CommandText += "join exercice_periode as per on per.idexercice_periode = e.idperiode /*and per.idexercice = @exer_tvq*/ join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where dtl.idcompte in (select distinct(tx.idcompte_paye) from taxe_s as tx where tx.inclure_declaration_tvq = 1) ";
                    if (groupByAccount) SQLcommande.CommandText += "group by dtl.idcompte;";
                    reader = SQLcommande.ExecuteReader();
                    // This is the last query. Its grouped branch fills Dictionnary_TvqPaye, and
                    // TvqPaye is then that dictionary's sum.
                    if (!groupByAccount && reader.Read() && !reader.IsDBNull(0)) totaux.TvqPaye = reader.GetDecimal(0);
                    else if (groupByAccount)
                    {
                        totaux.Dictionnary_TvqPaye = new Dictionary<int, decimal>();
                        while (reader.Read())
                            if (!reader.IsDBNull(1)) totaux.Dictionnary_TvqPaye.Add(reader.GetInt32(0), reader.GetDecimal(1));
                        totaux.TvqPaye = totaux.Dictionnary_TvqPaye.Sum(p => p.Value);
                    }
                    #endregion
                }
                // The connection is closed and the shared parameters cleared after both sections
                // have run. This happens before the using block disposes the Connexion.
                SQLcommande.Connection.Close();
                SQLcommande.Parameters.Clear();
            }
            // The filled totals are returned to the caller. A section whose checkbox was unticked
            // comes back with its initial values.
            return totaux;
        }
        #endregion

    }
}
