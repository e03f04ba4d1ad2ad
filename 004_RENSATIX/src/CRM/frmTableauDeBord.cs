/*
 * Fills the CRM dashboard charts from the form's current selections. Each load method clears its
 * series and reads the selected client, supplier, service supplier or user, along with the problem
 * type, the date range and the team checkbox. It then fetches rows from the CRM data layer and
 * adds one chart point per row or per group. The helper methods turn a filtered list into an
 * average of elapsed days or a summed amount. Several load methods show a single pie when one
 * entity is selected and grouped bar series otherwise. setDates copies one period caption to every
 * tab's date label, and CountOccurence buckets transactions between date boundaries.
 */
using ControlesRensatix;
using DevExpress.XtraCharts;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.CRM
{
    public partial class frmTableauDeBord : QRibbonForm
    {
        /// <summary>
        /// Charts service calls by service supplier. When one service supplier is selected, the two
        /// bar series are hidden and a pie series holds a single point; that pie is created once
        /// and reused on later runs. Otherwise the calls are grouped by service supplier, and each
        /// group gets a call count and an average number of days to close.
        /// </summary>
        private void loadFournisseurASE()
        {
            // Series are found by exact name, double space included. The indexer returns null for
            // an unknown name, as the pie checks below rely on, so a name that does not match the
            // chart setup would make Points.Clear throw.
            chartFournisseurASE.Series["Nombre d'appels de service"].Points.Clear();
            chartFournisseurASE.Series["Nombre moyen de  jour de règlement"].Points.Clear();
            chartFournisseurASE.Visible = true;

            // Zero and the empty string stand for no selection and are passed to the query as they
            // are.
            int IdClient = 0, idFourn = 0;
            string numero = string.Empty;

            if (clientEnCours != null)
                IdClient = clientEnCours.IdClient;

            if (fournisseur != null)
                numero = fournisseur.Numero;

            if (fournisseurService != null)
                idFourn = fournisseurService.IdFournisseur;

            //- GET appel service PERIODE
            List<RENSATIX.Entites.AppelService> lst = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourTableauDeBord(IdClient, idFourn, numero, cmbTypeProbleme.SelectedItem is Entites.TypeEntite ? ((Entites.TypeEntite)cmbTypeProbleme.SelectedItem).Id : -1, this.chxDateDu.Date, this.chxDateAu.Date, true, false, false);

            // The query above received the problem type id, or -1 when the combo does not hold a
            // TypeEntite, plus the flags true, false, false that set this chart apart from the
            // other service call charts.
            if (idFourn > 0)
            {
                chartFournisseurASE.Series["Nombre d'appels de service"].Visible = false;
                chartFournisseurASE.Series["Nombre moyen de  jour de règlement"].Visible = false;
                // The pie is created only the first time; later runs clear and re-show the same
                // series instead of adding a duplicate.
                if (chartFournisseurASE.Series["pieFournisseurService"] == null)
                {
                    Series serieGraph2 = new Series("pieFournisseurService", ViewType.Pie);
                    serieGraph2.Label.Border.Visibility = DevExpress.Utils.DefaultBoolean.True;

                    // The label shows the value and its share of the pie with two decimals; with
                    // the single point added below, the share shows 100.00%.
                    serieGraph2.Label.TextPattern = "{V} / {VP:p2}";

                    serieGraph2.LegendTextPattern = "{A}";
                    chartFournisseurASE.Series.Add(serieGraph2);
                }
                else
                {
                    chartFournisseurASE.Series["pieFournisseurService"].Points.Clear();
                    chartFournisseurASE.Series["pieFournisseurService"].Visible = true;
                }
                // Counts only the fetched calls whose fournisseurService equals the selected id;
                // calls for other service suppliers are left out of the pie.
                chartFournisseurASE.Series["pieFournisseurService"].Points.AddPoint(Langue.IsAnglais() ? "Number of service calls" : "Nombre d'appels de service",
                       lst.FindAll(a => a.fournisseurService == fournisseurService.IdFournisseur).Count);

            }
            else
            {
                // The first call of each service supplier group is kept only for its name and key;
                // counts and averages are recomputed from the full list below, and bars follow the
                // order in which each supplier first appears.
                List<RENSATIX.Entites.AppelService> lstFournisseur = (from ase in lst
                                                                       group ase by ase.fournisseurService into asgroup
                                                                       select asgroup.First()).ToList();
                chartFournisseurASE.Series["Nombre d'appels de service"].Visible = true;
                chartFournisseurASE.Series["Nombre moyen de  jour de règlement"].Visible = true;
                // A pie left from an earlier single-supplier view is hidden, not removed, so
                // switching back reuses it.
                if (chartFournisseurASE.Series["pieFournisseurService"] != null)
                    chartFournisseurASE.Series["pieFournisseurService"].Visible = false;
                foreach (RENSATIX.Entites.AppelService fourn in lstFournisseur)
                {
                    // Each supplier gets one point per series; for example, 5 calls of which 2
                    // closed after 3 and 4 days give a count bar of 5 and an average bar of 3.5.
                    chartFournisseurASE.Series["Nombre d'appels de service"].Points.AddPoint(fourn.NomFournisseur, lst.FindAll(a => a.fournisseurService == fourn.fournisseurService).Count);
                    // The int argument picks the overload that filters on fournisseurService.
                    chartFournisseurASE.Series["Nombre moyen de  jour de règlement"].Points.AddPoint(fourn.NomFournisseur, getMoyenneJoursReglement(fourn.fournisseurService, lst));
                }
            }
        }

        /// <summary>
        /// Same layout as loadFournisseurASE, but keyed on the supplier number string from
        /// fournisseur rather than the service supplier id. The pie view is chosen when that number
        /// is not blank, and the query flags are false, true, false.
        /// </summary>
        private void loadFournASE()
        {
            chartFournASE.Series["Nombre d'appels de service"].Points.Clear();
            chartFournASE.Series["Nombre moyen de  jour de règlement"].Points.Clear();
            chartFournASE.Visible = true;
            int IdClient = 0, idFourn = 0;
            string numero = string.Empty;
            if (clientEnCours != null)
                IdClient = clientEnCours.IdClient;
            if (fournisseur != null)
                numero = fournisseur.Numero;
            if (fournisseurService != null)
                idFourn = fournisseurService.IdFournisseur;

            //- GET appel service PERIODE
            List<RENSATIX.Entites.AppelService> lst = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourTableauDeBord(IdClient, idFourn, numero, cmbTypeProbleme.SelectedItem is Entites.TypeEntite ? ((Entites.TypeEntite)cmbTypeProbleme.SelectedItem).Id : -1, this.chxDateDu.Date, this.chxDateAu.Date, false, true, false);

            if (!string.IsNullOrWhiteSpace(numero))
            {
                chartFournASE.Series["Nombre d'appels de service"].Visible = false;
                chartFournASE.Series["Nombre moyen de  jour de règlement"].Visible = false;
                if (chartFournASE.Series["pieFournisseur"] == null)
                {
                    Series serieGraph2 = new Series("pieFournisseur", ViewType.Pie);
                    serieGraph2.Label.Border.Visibility = DevExpress.Utils.DefaultBoolean.True;

                    serieGraph2.Label.TextPattern = "{V} / {VP:p2}";

                    serieGraph2.LegendTextPattern = "{A}";
                    chartFournASE.Series.Add(serieGraph2);
                }
                else
                {
                    chartFournASE.Series["pieFournisseur"].Points.Clear();
                    chartFournASE.Series["pieFournisseur"].Visible = true;
                }
                // Calls are matched on fournisseur against the selected supplier's Numero with
                // ordinal string equality, so numbers differing in case or spacing count as
                // different suppliers.
                chartFournASE.Series["pieFournisseur"].Points.AddPoint(Langue.IsAnglais() ? "Number of service calls" : "Nombre d'appels de service",
                                               lst.FindAll(a => a.fournisseur == fournisseur.Numero).Count);
            }
            else
            {
                // Groups on the supplier number string; the first row of each group supplies the
                // name shown on the bars.
                List<RENSATIX.Entites.AppelService> lstFournisseur = (from ase in lst
                                                                       group ase by ase.fournisseur into asgroup
                                                                       select asgroup.First()).ToList();
                chartFournASE.Series["Nombre d'appels de service"].Visible = true;
                chartFournASE.Series["Nombre moyen de  jour de règlement"].Visible = true;
                if (chartFournASE.Series["pieFournisseur"] != null)
                    chartFournASE.Series["pieFournisseur"].Visible = false;
                foreach (RENSATIX.Entites.AppelService fourn in lstFournisseur)
                {
                    chartFournASE.Series["Nombre d'appels de service"].Points.AddPoint(fourn.NomFournisseur, lst.FindAll(a => a.fournisseur == fourn.fournisseur).Count);
                    // The string argument picks the overload that filters on fournisseur, not
                    // fournisseurService.
                    chartFournASE.Series["Nombre moyen de  jour de règlement"].Points.AddPoint(fourn.NomFournisseur, getMoyenneJoursReglement(fourn.fournisseur, lst));
                }
            }
        }

        /// <summary>
        /// Charts service calls by client, with a third series for transaction counts. A selected
        /// client gets a two-point pie of call count against transaction count; otherwise each
        /// client group gets three bars. The query flags are false, false, true.
        /// </summary>
        private void loadClientASE()
        {
            chartClientASE.Series["Nombre d'appels de service"].Points.Clear();
            chartClientASE.Series["Nombre moyen de  jour de règlement"].Points.Clear();
            chartClientASE.Series["Nombre de transactions"].Points.Clear();
            chartClientASE.Visible = true;
            int IdClient = 0, idFourn = 0;
            string numero = string.Empty;
            if (clientEnCours != null)
                IdClient = clientEnCours.IdClient;
            if (fournisseur != null)
                numero = fournisseur.Numero;
            if (fournisseurService != null)
                idFourn = fournisseurService.IdFournisseur;

            //- GET appel service PERIODE
            List<RENSATIX.Entites.AppelService> lst = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourTableauDeBord(IdClient, idFourn, numero, cmbTypeProbleme.SelectedItem is Entites.TypeEntite ? ((Entites.TypeEntite)cmbTypeProbleme.SelectedItem).Id : -1, this.chxDateDu.Date, this.chxDateAu.Date, false, false, true);

            // Selection is tested on the numeric IdClient, so a client with IdClient 0 falls
            // through to the grouped view.
            if (IdClient > 0)
            {
                chartClientASE.Series["Nombre d'appels de service"].Visible = false;
                chartClientASE.Series["Nombre moyen de  jour de règlement"].Visible = false;
                chartClientASE.Series["Nombre de transactions"].Visible = false;
                if (chartClientASE.Series["pieClient"] == null)
                {
                    Series serieGraph2 = new Series("pieClient", ViewType.Pie);
                    serieGraph2.Label.Border.Visibility = DevExpress.Utils.DefaultBoolean.True;

                    serieGraph2.Label.TextPattern = "{V} / {VP:p2}";

                    serieGraph2.LegendTextPattern = "{A}";
                    chartClientASE.Series.Add(serieGraph2);
                }
                else
                {
                    chartClientASE.Series["pieClient"].Points.Clear();
                    chartClientASE.Series["pieClient"].Visible = true;
                }
                // Calls are matched on the client number string, while the selection test above
                // used the numeric IdClient.
                chartClientASE.Series["pieClient"].Points.AddPoint(Langue.IsAnglais() ? "Number of service calls" : "Nombre d'appels de service",
                                               lst.FindAll(a => a.client == clientEnCours.Numero).Count);
                // The transaction count is read from the first fetched row only, and is 0 when the
                // query returned nothing.
                chartClientASE.Series["pieClient"].Points.AddPoint(Langue.IsAnglais() ? "Number of transactions" : "Nombre de transactions",
                                               (lst.Count > 0 ? lst[0].NbrTransactions : 0));


            }
            else
            {
                // The first row of each client group supplies the display name and the transaction
                // count used below.
                List<RENSATIX.Entites.AppelService> lstClient = (from ase in lst
                                                                  group ase by ase.client into asgroup
                                                                  select asgroup.First()).ToList();
                chartClientASE.Series["Nombre d'appels de service"].Visible = true;
                chartClientASE.Series["Nombre moyen de  jour de règlement"].Visible = true;
                chartClientASE.Series["Nombre de transactions"].Visible = true;
                if (chartClientASE.Series["pieClient"] != null)
                    chartClientASE.Series["pieClient"].Visible = false;
                foreach (RENSATIX.Entites.AppelService client in lstClient)
                {
                    chartClientASE.Series["Nombre d'appels de service"].Points.AddPoint(client.NomClientVm, lst.FindAll(a => a.client == client.client).Count);
                    // The client overload averages only closed calls in its divisor.
                    chartClientASE.Series["Nombre moyen de  jour de règlement"].Points.AddPoint(client.NomClientVm, getMoyenneJoursReglementClient(client.client, lst));
                    // The transaction count comes from the group's first row as it stands; it is
                    // not summed over the group.
                    chartClientASE.Series["Nombre de transactions"].Points.AddPoint(client.NomClientVm, client.NbrTransactions);
                }
            }
        }

        /// <summary>
        /// Plots one bar per closed service call, labelled by its number and showing the whole days
        /// between opening and closing. The average of those days is written to lblMoyenneJoursASE.
        /// The query flags are all false.
        /// </summary>
        private void loadASE()
        {

            chartAppelService.Series["Nombre de  jour(s)  écoulés"].Points.Clear();
            chartAppelService.Visible = true;
            int IdClient = 0, idFourn = 0;
            string numero = string.Empty;
            if (clientEnCours != null)
                IdClient = clientEnCours.IdClient;
            if (fournisseur != null)
                numero = fournisseur.Numero;
            if (fournisseurService != null)
                idFourn = fournisseurService.IdFournisseur;

            // X Labels
            XYDiagram diagram = (XYDiagram)chartAppelService.Diagram;
            // The {A} pattern makes each X axis label show the point's argument, here the call
            // number.
            diagram.AxisX.Label.TextPattern = "{A}";
            //- GET appel service PERIODE
            List<RENSATIX.Entites.AppelService> lst = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourTableauDeBord(IdClient, idFourn, numero, cmbTypeProbleme.SelectedItem is Entites.TypeEntite ? ((Entites.TypeEntite)cmbTypeProbleme.SelectedItem).Id : -1, this.chxDateDu.Date, this.chxDateAu.Date, false, false, false);



            // Both totals cover only the closed calls that are plotted, so the average matches the
            // bars.
            int totalJour = 0;
            int nbASE = 0;
            foreach (RENSATIX.Entites.AppelService ase in lst)
            {
                // A dateFermeture of DateTime.MinValue marks a call that is not closed; such calls
                // are neither plotted nor averaged.
                if (ase.dateFermeture == DateTime.MinValue)
                    continue;
                // TimeSpan.Days keeps whole days only, so an opening and a closing 2 days and 20
                // hours apart plot as 2.
                chartAppelService.Series["Nombre de  jour(s)  écoulés"].Points.AddPoint(
                  ase.numero.ToString(),
                  (ase.dateFermeture - ase.dateOuverture).Days
                  );
                totalJour += (ase.dateFermeture - ase.dateOuverture).Days;
                nbASE++;
            }
            // The average is rounded to two decimals, so 7 days over 3 calls shows 2.33. With no
            // closed call the label is cleared and no division happens.
            if (nbASE > 0)
                lblMoyenneJoursASE.Text = Math.Round(((decimal)totalJour / nbASE), 2).ToString();
            else
                lblMoyenneJoursASE.ResetText();

        }

        /// <summary>
        /// Charts requisitions per supplier over the period for the current user, with the team
        /// checkbox passed to the query. Rows are grouped by IdFournisseur, and each supplier gets
        /// four bars: average days to close, summed return fees, the first row's SousTotal and the
        /// row count.
        /// </summary>
        private void loadFournisseurReq()
        {
            chartFournisseurReq.Series["Nombre moyen de  jours écoulés"].Points.Clear();
            chartFournisseurReq.Series["Frais de retour ($)"].Points.Clear();
            chartFournisseurReq.Series["Total des achâts ($)"].Points.Clear();
            chartFournisseurReq.Series["Nombre de bon de retour"].Points.Clear();

            chartFournisseurReq.Visible = true;
            int idFourn = 0, idAuteur = 0;

            if (usagerEnCours != null)
                idAuteur = usagerEnCours.Id;

            // This chart reads the supplier id from fournisseur.IdFournisseur, whereas the service
            // call charts read it from fournisseurService.
            if (fournisseur != null)
                idFourn = fournisseur.IdFournisseur;

            // The query gets the supplier id, the author id, the date range, the team checkbox and
            // the flags false, true; loadVendeurReq sends true, false to the same query.
            List<RENSATIX.Entites.Requisitions> lst = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstRequisitionPourTableau(idFourn, idAuteur, this.chxDateDu.Date, this.chxDateAu.Date, this.chkInclureEquipe.Checked, false, true);

            List<RENSATIX.Entites.Requisitions> lstFournisseur = (from r in lst
                                                                   group r by r.IdFournisseur into rgroup
                                                                   select rgroup.First()).ToList();
            foreach (RENSATIX.Entites.Requisitions fourn in lstFournisseur)
            {
                chartFournisseurReq.Series["Nombre moyen de  jours écoulés"].Points.AddPoint(fourn.NomFournisseur, getMoyenneJoursReglement(fourn.IdFournisseur, lst));
                chartFournisseurReq.Series["Frais de retour ($)"].Points.AddPoint(fourn.NomFournisseur, getTotalFraisRetour(fourn.IdFournisseur, lst));
                // SousTotal is taken from the group's first row as it stands; it is not added up
                // over the supplier's requisitions.
                chartFournisseurReq.Series["Total des achâts ($)"].Points.AddPoint(fourn.NomFournisseur, fourn.SousTotal);
                // The count includes every fetched requisition for the supplier, open ones too,
                // while the average and the fees count only closed ones.
                chartFournisseurReq.Series["Nombre de bon de retour"].Points.AddPoint(fourn.NomFournisseur, lst.FindAll(r => r.IdFournisseur == fourn.IdFournisseur).Count);
            }

        }
        /// <summary>
        /// Plots each closed requisition as its own pair of bars, elapsed days and return fees,
        /// labelled by seller name.
        /// </summary>
        private void loadVendeurReq()
        {
            chartVendeurREQ.Series["Nombre de jours écoulés"].Points.Clear();
            chartVendeurREQ.Series["Frais de retour"].Points.Clear();
            chartVendeurREQ.Visible = true;
            int idFourn = 0, idAuteur = 0;

            if (usagerEnCours != null)
                idAuteur = usagerEnCours.Id;

            if (fournisseur != null)
                idFourn = fournisseur.IdFournisseur;

            List<RENSATIX.Entites.Requisitions> lst = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstRequisitionPourTableau(idFourn, idAuteur, this.chxDateDu.Date, this.chxDateAu.Date, this.chkInclureEquipe.Checked, true, false);
            // The counter is appended to the seller's name so that two requisitions by the same
            // seller get different arguments, ending in (0) and (1). It advances only for plotted
            // requisitions.
            int i = 0;
            foreach (RENSATIX.Entites.Requisitions req in lst)
            {
                // Skips any requisition whose status is not ferme or whose closing date is still
                // DateTime.MinValue.
                if (req.StatutDeLaRequisition != RENSATIX.Entites.Requisitions.Statut.ferme || req.DateFermeture == DateTime.MinValue)
                    continue;
                chartVendeurREQ.Series["Nombre de jours écoulés"].Points.AddPoint(req.NomVendeur + " (" + i.ToString() + ") ", (req.DateFermeture - req.DateOuverture).Days);
                // Return fees are plotted as their magnitude, so -40 plots as 40.
                chartVendeurREQ.Series["Frais de retour"].Points.AddPoint(req.NomVendeur + " (" + i.ToString() + ") ", Math.Abs(Convert.ToDouble(req.FraisRetour)));
                i++;
            }
        }

        /// <summary>
        /// For each invoice row returned by the query with flags true, false, plots the user's name
        /// with the number of credit notes and the absolute untaxed subtotal. loadCategorieCredit
        /// calls the same query with the two flags swapped.
        /// </summary>
        private void loadVendeurCredit()
        {
            chartVendeurCredit.Series["Nombre de crédits émis"].Points.Clear();
            chartVendeurCredit.Series["Sous-total ($) taxes non  incluses"].Points.Clear();

            chartVendeurCredit.Visible = true;

            // Zero means no user, client or transaction is selected; the value is passed to the
            // query unchanged.
            int idAuteur = 0, idClient = 0, idTransac = 0;

            if (usagerEnCours != null)
                idAuteur = usagerEnCours.Id;
            if (clientEnCours != null)
                idClient = clientEnCours.IdClient;
            if (transacEnCours != null)
                idTransac = transacEnCours.IdTransaction;
            List<RENSATIX.Entites.Transaction.Facture> lst = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstFacturesPourTableau(idClient, idTransac, idAuteur, this.chxDateDu.Date, this.chxDateAu.Date, this.chkInclureEquipe.Checked, true, false);

            foreach (RENSATIX.Entites.Transaction.Facture fact in lst)
            {
                chartVendeurCredit.Series["Nombre de crédits émis"].Points.AddPoint(fact.NomUsager, fact.NbrNotesCredit);
                // Math.Abs turns a negative credit subtotal such as -150 into a bar of 150.
                chartVendeurCredit.Series["Sous-total ($) taxes non  incluses"].Points.AddPoint(fact.NomUsager, Math.Abs(fact.SousTotalVM));
            }
        }

        /// <summary>
        /// Each row returned with the flags false, true adds one bar for its product category,
        /// holding the absolute untaxed subtotal.
        /// </summary>
        private void loadCategorieCredit()
        {
            chartCategorieCredit.Series["Sous-total ($) taxes non  incluses"].Points.Clear();
            chartCategorieCredit.Visible = true;
            int idAuteur = 0, idClient = 0, idTransac = 0;

            if (usagerEnCours != null)
                idAuteur = usagerEnCours.Id;
            if (clientEnCours != null)
                idClient = clientEnCours.IdClient;
            if (transacEnCours != null)
                idTransac = transacEnCours.IdTransaction;
            List<RENSATIX.Entites.Transaction.Facture> lst = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstFacturesPourTableau(idClient, idTransac, idAuteur, this.chxDateDu.Date, this.chxDateAu.Date, this.chkInclureEquipe.Checked, false, true);


            foreach (RENSATIX.Entites.Transaction.Facture fact in lst)
            {
                chartCategorieCredit.Series["Sous-total ($) taxes non  incluses"].Points.AddPoint(fact.CategorieProduit, Math.Abs(fact.SousTotalVM));
            }
        }

        /// <summary>
        /// Averages whole days to close for the calls whose fournisseurService equals idFourn.
        /// Reassigning lst only rebinds the parameter to a filtered copy, so the caller's list
        /// keeps all its rows. Returns 0 when the supplier has no call or no closed call.
        /// </summary>
        private double getMoyenneJoursReglement(int idFourn, List<RENSATIX.Entites.AppelService> lst)
        {
            int totalJourTraitement = 0;
            int nbASEParFournisseur = 0;
            lst = lst.FindAll(ase => ase.fournisseurService == idFourn).ToList();

            if (lst.Count == 0)
                return 0;
            else
            {
                foreach (RENSATIX.Entites.AppelService ase in lst)
                {
                    if (ase.dateFermeture == DateTime.MinValue)
                        continue;
                    else
                        totalJourTraitement += (ase.dateFermeture - ase.dateOuverture).Days;
                }
                // The divisor is the closed calls for this supplier, the only ones that add days,
                // and the average keeps its fraction: 7 days over 2 calls gives 3.5.
                nbASEParFournisseur = lst.FindAll(a => a.dateFermeture != DateTime.MinValue).Count;
                return nbASEParFournisseur == 0 ? 0 : (double)totalJourTraitement / nbASEParFournisseur;
            }
        }
        /// <summary>
        /// Requisition overload. A requisition counts only if it has a closing date, has the ferme
        /// status and did not close before it opened, so negative spans never enter the average.
        /// For example, closed requisitions of 3 and 6 days plus one still open give 9 / 2 = 4.5.
        /// </summary>
        private double getMoyenneJoursReglement(int idFourn, List<RENSATIX.Entites.Requisitions> lst)
        {
            int totalJourTraitement = 0;
            int nbReqParFournisseur = 0;
            lst = lst.FindAll(r => r.IdFournisseur == idFourn).ToList();

            if (lst.Count == 0)
                return 0;
            else
            {
                foreach (RENSATIX.Entites.Requisitions req in lst)
                {
                    if (req.DateFermeture == DateTime.MinValue || req.StatutDeLaRequisition != RENSATIX.Entites.Requisitions.Statut.ferme || req.DateFermeture < req.DateOuverture)
                        continue;
                    else
                    {
                        totalJourTraitement += (req.DateFermeture - req.DateOuverture).Days;
                        nbReqParFournisseur++;
                    }
                }
                // Only counted requisitions form the divisor, and the average keeps its fraction.
                return nbReqParFournisseur == 0 ? 0 : (double)totalJourTraitement / nbReqParFournisseur;
            }
        }


        /// <summary>
        /// Sums return fees as magnitudes over the supplier's closed requisitions, so fees of -20
        /// and 35 give 55. Unlike the average, it does not skip a requisition whose closing date
        /// precedes its opening. Returns 0 when the supplier has no row.
        /// </summary>
        private double getTotalFraisRetour(int idFourn, List<RENSATIX.Entites.Requisitions> lst)
        {
            double SousTotal = 0;
            lst = lst.FindAll(r => r.IdFournisseur == idFourn).ToList();

            if (lst.Count == 0)
                return 0;
            else
            {
                foreach (RENSATIX.Entites.Requisitions req in lst)
                {
                    if (req.DateFermeture == DateTime.MinValue || req.StatutDeLaRequisition != RENSATIX.Entites.Requisitions.Statut.ferme)
                        continue;
                    else
                        SousTotal += Math.Abs(Convert.ToDouble(req.FraisRetour));
                }
                return SousTotal;
            }
        }
        /// <summary>
        /// Adds the absolute SousTotal of every invoice row whose NomUsager equals nom exactly,
        /// with no status or date filter. It reads SousTotal, whereas the credit charts plot
        /// SousTotalVM.
        /// </summary>
        private double getSousTotalCredit(string nom, List<RENSATIX.Entites.Transaction.Facture> lst)
        {
            double SousTotal = 0;
            lst = lst.FindAll(f => f.NomUsager == nom).ToList();

            if (lst.Count == 0)
                return 0;
            else
            {
                foreach (RENSATIX.Entites.Transaction.Facture r in lst)
                {
                    SousTotal += Math.Abs(Convert.ToDouble(r.SousTotal));
                }
                return SousTotal;
            }
        }
        /// <summary>
        /// Averages days to close for the calls whose client string equals client. Rows are
        /// filtered into a new list first; open calls add nothing to the sum or to the divisor.
        /// </summary>
        private double getMoyenneJoursReglementClient(string client, List<RENSATIX.Entites.AppelService> lst)
        {
            int totalJourTraitement = 0;
            int nbASEParClient = 0;
            lst = lst.FindAll(ase => ase.client == client).ToList();

            if (lst.Count == 0)
                return 0;
            else
            {
                foreach (RENSATIX.Entites.AppelService ase in lst)
                {
                    if (ase.dateFermeture == DateTime.MinValue)
                        continue;
                    else
                        totalJourTraitement += (ase.dateFermeture - ase.dateOuverture).Days;
                }
                if (lst.Count == 0)
                    return 0;
                else
                {
                    // Only closed calls count in the divisor; a client with none gives 0.
                    nbASEParClient = lst.FindAll(a => a.dateFermeture != DateTime.MinValue).Count;
                    return nbASEParClient == 0 ? 0 : (double)totalJourTraitement / nbASEParClient;
                }
            }
        }

        /// <summary>
        /// String overload used by loadFournASE. It filters on the fournisseur number rather than
        /// the service supplier id, then averages the same way as the int overload.
        /// </summary>
        private double getMoyenneJoursReglement(string numero, List<RENSATIX.Entites.AppelService> lst)
        {
            int totalJourTraitement = 0;
            int nbASEParFournisseur = 0;
            lst = lst.FindAll(ase => ase.fournisseur == numero).ToList();

            if (lst.Count == 0)
                return 0;
            else
            {
                foreach (RENSATIX.Entites.AppelService ase in lst)
                {
                    if (ase.dateFermeture == DateTime.MinValue)
                        continue;
                    else
                        totalJourTraitement += (ase.dateFermeture - ase.dateOuverture).Days;
                }
                // Only closed calls count in the divisor, and the result keeps its fraction:
                // 5 days over 2 calls gives 2.5.
                nbASEParFournisseur = lst.FindAll(a => a.dateFermeture != DateTime.MinValue).Count;
                return nbASEParFournisseur == 0 ? 0 : (double)totalJourTraitement / nbASEParFournisseur;
            }
        }

        /// <summary>
        /// Builds the period caption from the two date pickers and copies it to every tab's date
        /// label.
        /// </summary>
        private void setDates()
        {
            // The English caption spells the month in full between slashes, using the current
            // culture's month names; the French caption uses the culture's short date pattern.
            if (Langue.IsAnglais())
                labelDateTransaction.Text = "From " + this.chxDateDu.Date.ToString("dd / MMMM / yyyy") + " to " + this.chxDateAu.Date.ToString("dd / MMMM / yyyy");
            else
                labelDateTransaction.Text = "Du " + this.chxDateDu.Date.ToShortDateString() + " au " + this.chxDateAu.Date.ToShortDateString();
            // The chained assignment runs right to left, so all four labels receive the text just
            // set on labelDateTransaction.
            labelDateLead.Text = labelDateASE.Text = labelDateREQ.Text = labelDateCredit.Text = labelDateTransaction.Text;
        }
        /// <summary>
        /// Counts transactions between consecutive boundaries, giving one bucket fewer than there
        /// are boundaries; the boundaries are expected in ascending order.
        /// </summary>
        private int[] CountOccurence(List<DateTime> date, List<Entites.Transaction> lst)
        {
            // With one boundary the result is empty; an empty boundary list gives a negative array
            // size, which throws.
            int[] nbOccurence = new int[date.Count - 1];

            // The lambda reads the loop variable i, which works because FindAll runs the predicate
            // before i moves on. For boundaries d0, d1 and d2, a transaction dated exactly d1
            // lands in the second bucket, and so does one dated d2.
            for (int i = 0; i < date.Count - 1; i++)
            {
                // Each bucket includes its lower boundary and excludes its upper one, except
                // the last bucket, which also includes its upper boundary.
                nbOccurence[i] = lst.FindAll(n => (n.DateTransaction >= date[i]) && (n.DateTransaction < date[i + 1] || (i == date.Count - 2 && n.DateTransaction == date[i + 1]))).Count;
            }

            // Index i of the result holds the count for the span that starts at date[i].
            return nbOccurence;
        }
    }
}
