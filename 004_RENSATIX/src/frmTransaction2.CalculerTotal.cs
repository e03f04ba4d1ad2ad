/*
 * Decides whether a transaction detail line may be checked in a given grid column, shows the
 * totals of the current transaction or of the selected invoice, fills the notes-and-attachments
 * grid, and flags the form as modified after an edit. PeutSelectionne first applies early
 * per-column rejections. Then, except for ColFabrication, it walks the line's status list, and the
 * last status naming a column sets the answer. The total methods and the grid fillers come in
 * pairs: the one taking a MySqlCommand reads mostly through GetDatabase2 with that command, and
 * the other reads through GetDatabase. They share transactionEnCours, the cmbFacture selection,
 * lstNotePj and isModify, so transactionEnCours must be set before the transaction totals or the
 * notes are loaded.
 */
using ControlesRensatix;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Permet de savoir si une ligne transaction peut-être selectionné dans l'une des colonnes.
        /// </summary>
        private bool PeutSelectionne(MySqlCommand commande, Transaction.Detail dtl, string ColName)
        {
            // peut starts true, so a column passes unless a rule below rejects it; the early
            // returns are tried in order and the first match wins.
            bool peut = true;
            // This chain rejects outright. It rejects every column for a line with neither
            // description nor sold quantity. It rejects ColCommandeFS for a line with no category
            // that is not an ensemble, for a line whose category's AucuneIncidenceEnInv is not
            // installation, or when PayeCommandeFS already reaches sold quantity times cost
            // rounded to two decimals away from zero (3 × 10.005 = 30.015 rounds to 30.02, so a
            // payment of 30.02 blocks). It rejects ColLivrer for a detailed installation with
            // nothing left to deliver, and ColTransfert for a line with no positive reserve unless
            // IgnorerLaReserve is set.
            if (string.IsNullOrWhiteSpace(dtl.Description) && !dtl.QteVendue.HasValue)
                return false;
            else if ((dtl.Categorie == null && dtl.TypeLigne != Detail.TypeDeLigne.ensemble || dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation) && ColName == ColCommandeFS.Name)
                return false;
            else if (dtl.PayeCommandeFS.HasValue && dtl.PayeCommandeFS.Value > 0 && dtl.PayeCommandeFS.Value >= Math.Round((dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) * (dtl.Cout.HasValue ? dtl.Cout.Value : 0), 2, MidpointRounding.AwayFromZero) && ColName == ColCommandeFS.Name)
            {
                //déjà payé, donc doit pas être coché
                return false;
            }
            else if (dtl.InstallationDetaille && dtl.QteLivrerRestante.HasValue && dtl.QteLivrerRestante.Value <= 0 && ColName == ColLivrer.Name)
            {//quand on a déjà tout récupérer mais qu'il y a des articles qui a jamais été catégoriser en résurvés
                return false;
                //il faut donc ne pas permettre de cocher "aLivrer".
            }
            else if (!dtl.IgnorerLaReserve && ((dtl.QteReserve.HasValue && dtl.QteReserve <= 0) || dtl.QteReserve == null) && ColName == ColTransfert.Name)
                return false;//car si on ingnore la réserve alors on peux transférer quand même

            // ColCommander is refused when the line has no description or no positive sold
            // quantity, or when shipped plus reserved already covers what was sold. Sold 5,
            // shipped 2, reserved 3 gives 5 <= 5 and blocks; reserved 2 gives 5 <= 4, so the
            // checks continue. A null shipped or reserved quantity counts as 0. The next rule also
            // refuses it for a genereStock category when FaitPartieDuneCommande2 returns true for
            // this command.
            if (ColName == ColCommander.Name && (string.IsNullOrWhiteSpace(dtl.Description) || !dtl.QteVendue.HasValue || dtl.QteVendue.Value <= 0 || (dtl.QteVendue.Value <= (dtl.QteExpedie.GetValueOrDefault() + dtl.QteReserve.GetValueOrDefault()))))
                return false;
            else if (ColName == ColCommander.Name && dtl.Categorie != null && dtl.Categorie.ModeDeReservation == Categories.ModeReservation.genereStock && dtl.FaitPartieDuneCommande2(commande))
                return false;

            // ColFacturer is refused once the line carries a positive invoice id.
            if (ColName == ColFacturer.Name && dtl.IdFacture != null && dtl.IdFacture > 0)
                return false;
            else if (ColName == ColFacturer.Name)
            {//cas où le produit en ligne n'a pas de catégorie associé
                // The category used for billing comes from the product loaded through the command,
                // looked up by its categorie id in LstCategories2, not from dtl.Categorie. Without
                // a positive IdProduit or a matching entry, cat stays null.
                Produit prod = null;
                if (dtl.IdProduit != null && dtl.IdProduit > 0)
                    prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);
                Categories cat = null;
                if (prod != null)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                // With a category and a status list, billing waits until everything sold has
                // shipped for any reservation mode other than nonApplicable (sold 4, shipped 3: 3
                // < 4 blocks; nulls read as 0). A serviceCommandee line must also be part of a
                // command per FaitPartieDuneCommande2. Without a category, any status other than
                // aucun blocks billing. A line that clears these checks reaches the status loop,
                // which sets nothing for ColFacturer, so it stays allowed.
                if (cat != null && dtl.StatutEnCours != null)
                {
                    if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable && ((!dtl.QteExpedie.HasValue ? 0 : dtl.QteExpedie.Value) < (!dtl.QteVendue.HasValue ? 0 : dtl.QteVendue.Value)))
                        return false;
                    else if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee && dtl.FaitPartieDuneCommande2(commande) == false)
                        return false;
                }
                else if (dtl.StatutEnCours != null && dtl.StatutEnCours.Count(s => s != Detail.Statut.aucun) > 0)
                    return false;
            }

            // ColFabrication has its own rules and returns here, so the status switch below never
            // applies to it.
            if (ColName == ColFabrication.Name)
            {
                // The first test groups as (no ProcedesAFabriquer and no default fabrication
                // process for the product) or fabrication finished or sold quantity 0 or null; any
                // one of these refuses the column.
                if (string.IsNullOrWhiteSpace(dtl.ProcedesAFabriquer) && !(dtl.IdProduit.HasValue && Singleton.GetInstance.GetDatabase2.GetFabrication.ExisteProcedeFabricationDefautParProduit(commande, dtl.IdProduit.Value)) || dtl.FabricationTerminee || dtl.QteVendue.GetValueOrDefault() == 0)
                    peut = false;
                // A line already in fabrication, or awaiting fabrication approval, cannot be sent
                // to fabrication again.
                if (dtl.StatutEnCours != null && (dtl.StatutEnCours.Contains(Detail.Statut.enfabrication) || dtl.StatutEnCours.Contains(Detail.Statut.enAttenteApprobationFabrication)))
                    peut = false;
                // The lookup for an existing fabrication record on this line id only runs when the
                // earlier checks have passed; finding one refuses the column.
                if (peut)
                {
                    if (Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(commande, dtl.IdLigneTransaction) != null)
                        peut = false;
                }
                return peut;
            }

            // Without a status list, peut stays true for every column that survived the early
            // rules.
            if (dtl.StatutEnCours != null)
            {
                // Statuses are applied in list order, and each case overwrites peut for the
                // columns it names, so the last status touching a column decides it. For
                // ColLivrer, [commande, blEmis] ends false while [blEmis, commande] ends true.
                // Statuses with no case keep the current value. So do columns a case does not
                // name, such as ColTransfert, ColFacturer, and ColCommandeFS outside
                // insGereParControle.
                foreach (Detail.Statut stat in dtl.StatutEnCours)
                {
                    switch (stat)
                    {
                        // Fabrication in progress or awaiting approval blocks measuring and
                        // delivering, while ColCommander is set true.
                        case Detail.Statut.enfabrication:
                        case Detail.Statut.enAttenteApprobationFabrication:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = false;
                                else if (ColName == ColCommander.Name)//normalement, ne doit jamais tomber ici, car s'il est dans le statut "enFabrication", c'est que ça fait partie d'une commande+
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = false;
                                break;
                            }
                        // Reserved at a supplier or out of stock: measuring allowed, ordering and
                        // delivering blocked.
                        case Detail.Statut.reserveChezFournisseur:
                        case Detail.Statut.enRupture:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = true;
                                else if (ColName == ColCommander.Name)
                                    peut = false;
                                else if (ColName == ColLivrer.Name)
                                    peut = false;
                                break;
                            }
                        // Installation handled by control allows only delivering, and this is the
                        // one case that touches ColCommandeFS, setting it false.
                        case Detail.Statut.insGereParControle:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = false;
                                else if (ColName == ColCommander.Name)
                                    peut = false;
                                else if (ColName == ColLivrer.Name)
                                    peut = true;
                                else if (ColName == ColCommandeFS.Name)
                                    peut = false;
                                break;
                            }
                        // These statuses use separate ifs rather than else-if, but ColName matches
                        // only one column at a time, so the effect is the same: no measuring or
                        // ordering, delivering allowed.
                        case Detail.Statut.aucuneIncidenceEnInventaire:
                        case Detail.Statut.blPEmisIns:
                        case Detail.Statut.installationDetaille:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = false;
                                if (ColName == ColCommander.Name)
                                    peut = false;
                                if (ColName == ColLivrer.Name)
                                    peut = true;
                                break;
                            }
                        // Delivered, returned, invoiced, credited, shipped or complete lines block
                        // measuring, ordering and delivering.
                        case Detail.Statut.blEmis:
                        case Detail.Statut.retourne:
                        case Detail.Statut.facture:
                        case Detail.Statut.crediter:
                        case Detail.Statut.expedie:
                        case Detail.Statut.complete:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = false;
                                else if (ColName == ColCommander.Name)
                                    peut = false;
                                else if (ColName == ColLivrer.Name)
                                    peut = false;
                                break;
                            }
                        // Delivering is allowed only when some quantity is reserved or the
                        // category is nonGestionInventaire; measuring and ordering are blocked.
                        case Detail.Statut.aCommander:
                            {
                                if (dtl.QteReserve.HasValue && dtl.QteReserve > 0 && ColName == ColLivrer.Name)
                                    peut = true;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = false;
                                else if (ColName == ColMesurer.Name)
                                    peut = false;
                                else if (ColName == ColCommander.Name)
                                    peut = false;
                                break;
                            }

                        // Measuring allowed, ordering blocked, delivering only for a
                        // nonGestionInventaire category.
                        case Detail.Statut.aReserveChezFournisseur:
                        case Detail.Statut.qteConfirme:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = true;
                                else if (ColName == ColCommander.Name)
                                    peut = false;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = false;
                                break;
                            }
                        // Measuring and ordering allowed; delivering only for a
                        // nonGestionInventaire category.
                        case Detail.Statut.enAttente:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = true;


                                if (ColName == ColCommander.Name)
                                    peut = true;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = false;
                                break;
                            }
                        // Same outcome as enAttente: measuring and ordering allowed, delivering
                        // only for a nonGestionInventaire category.
                        case Detail.Statut.aTransferer:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = true;
                                else if (ColName == ColCommander.Name)
                                    peut = true;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = false;
                                break;
                            }
                        // Reserved, in stock or on order, fully or partly: measuring and
                        // delivering allowed, ordering blocked.
                        case Detail.Statut.reserveEnInv:
                        case Detail.Statut.reserveEnComm:
                        case Detail.Statut.reserveEnTrans:
                        case Detail.Statut.enInventaire:
                        case Detail.Statut.enCommande:
                        case Detail.Statut.pEnInventaire:
                        case Detail.Statut.pEnCommande:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = true;
                                else if (ColName == ColCommander.Name)
                                    peut = false;
                                else if (ColName == ColLivrer.Name)
                                    peut = true;
                                break;
                            }
                        // Ordered, received, partly received, to be advised or back-ordered:
                        // ordering and delivering allowed, measuring blocked.
                        case Detail.Statut.commande:
                        case Detail.Statut.recu:
                        case Detail.Statut.pRecu:
                        case Detail.Statut.avisera:
                        case Detail.Statut.backorder:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = false;
                                else if (ColName == ColCommander.Name)
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = true;
                                break;
                            }

                        // Measuring is blocked; ordering and delivering then depend on the
                        // category and the reserve.
                        case Detail.Statut.blPEmis:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = false;
                                // Service-ordered or non-inventory categories allow both.
                                // Otherwise, no reserve allows ordering only. A positive reserve
                                // on a non-genereStock category with quantity still uncovered
                                // allows both (sold 10, shipped 2, reserved 3: 10 > 5). Anything
                                // else, including a positive reserve with a null category, allows
                                // delivering only.
                                if (dtl.Categorie != null && (dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee || dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                                {
                                    if (ColName == ColCommander.Name)
                                        peut = true;
                                    else if (ColName == ColLivrer.Name)
                                        peut = true;
                                }
                                else if (dtl.QteReserve == null || dtl.QteReserve <= 0)
                                {
                                    if (ColName == ColCommander.Name)
                                        peut = true;
                                    else if (ColName == ColLivrer.Name)
                                        peut = false;
                                }
                                else if (dtl.QteReserve != null && dtl.QteReserve > 0 && dtl.Categorie != null && dtl.Categorie.ModeDeReservation != Categories.ModeReservation.genereStock && dtl.QteVendue.GetValueOrDefault() > (dtl.QteExpedie.GetValueOrDefault() + dtl.QteReserve.GetValueOrDefault()))
                                {
                                    if (ColName == ColCommander.Name)
                                        peut = true;
                                    else if (ColName == ColLivrer.Name)
                                        peut = true;
                                }
                                else
                                {
                                    if (ColName == ColCommander.Name)
                                        peut = false;
                                    else if (ColName == ColLivrer.Name)
                                        peut = true;
                                }
                                break;
                            }

                        // Measuring is blocked; ordering and delivering then follow the shipped,
                        // reserved and sold quantities.
                        case Detail.Statut.Pexpedie:
                        case Detail.Statut.pComplete:
                        case Detail.Statut.pPretAPartir:
                        case Detail.Statut.pretAPartir:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = false;
                                // QteExpedie and QteVendue are read with .Value, so lines with
                                // these statuses are expected to carry both; once shipped reaches
                                // sold, nothing more can be ordered or delivered.
                                if (dtl.QteExpedie.Value >= dtl.QteVendue.Value)
                                {
                                    if (ColName == ColCommander.Name)
                                        peut = false;
                                    else if (ColName == ColLivrer.Name)
                                        peut = false;
                                }
                                else if ((!dtl.QteReserve.HasValue || dtl.QteReserve <= 0) && dtl.IgnorerLaReserve == false)
                                {
                                    // Reached when nothing is reserved and the reserve is not
                                    // ignored: ordering allowed, delivering only for a
                                    // nonGestionInventaire category.
                                    if (ColName == ColCommander.Name)
                                        peut = true;
                                    else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                        peut = true;
                                    else if (ColName == ColLivrer.Name)
                                        peut = false;
                                }
                                else if (dtl.QteReserve != null && dtl.QteReserve > 0 && dtl.Categorie != null && dtl.Categorie.ModeDeReservation != Categories.ModeReservation.genereStock && dtl.QteVendue.GetValueOrDefault() > (dtl.QteExpedie.GetValueOrDefault() + dtl.QteReserve.GetValueOrDefault()))
                                {
                                    if (ColName == ColCommander.Name)
                                        peut = true;
                                    else if (ColName == ColLivrer.Name)
                                        peut = true;
                                }
                                else
                                {
                                    // Fallback for every other combination: ordering blocked,
                                    // delivering allowed. It is also reached when IgnorerLaReserve
                                    // is set with no reserve, because the previous branch needs a
                                    // positive reserve.
                                    if (ColName == ColCommander.Name)
                                        peut = false;
                                    else if (ColName == ColLivrer.Name)
                                        peut = true;
                                }
                                break;
                            }
                        // Transfer in progress or received, fully or partly, allows measuring,
                        // ordering and delivering, as Preserve does below.
                        case Detail.Statut.transfertEnCours:
                        case Detail.Statut.transfertRecu:
                        case Detail.Statut.transfertPRecu:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = true;
                                else if (ColName == ColCommander.Name)
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = true;
                                break;
                            }
                        case Detail.Statut.Preserve:
                            {
                                if (ColName == ColMesurer.Name)
                                    peut = true;
                                else if (ColName == ColCommander.Name)
                                    peut = true;
                                else if (ColName == ColLivrer.Name)
                                    peut = true;
                                break;
                            }
                    }
                }
                // Applied after the loop, so it overrides every status: a line that must be
                // fabricated cannot be delivered until its fabrication is finished. It only runs
                // when a status list exists.
                if (dtl.DoitEtreFabriquer && !dtl.FabricationTerminee)
                {
                    if (ColName == ColLivrer.Name)
                        peut = false;
                }
            }
            // Columns that no rule touched come back true.
            return peut;
        }

        /// <summary>
        /// Calcule et affiche les totaux de la transaction ou de la facture sélectionnée.
        /// </summary>
        private void CalculerTotal()
        {
            // st carries the subtotal, both taxes and their labels; the exemption loops change its
            // tax amounts before anything is displayed.
            GetDatabase.StructTotaux st;
            decimal payeTotal = 0;
            decimal ssRetenu = 0;
            // A positive invoice id in cmbFacture switches to that invoice's stored totals and
            // payments. Otherwise (no selection, or an id of 0 or below) the whole transaction is
            // totalled.
            if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
            {
                Facture fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(Convert.ToInt32(cmbFacture.SelectedValue));
                st = new GetDatabase.StructTotaux(fact.SousTotal, fact.Taxe1, fact.Taxe2, fact.LibelleTaxe1, fact.LibelleTaxe2);
                payeTotal = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalPayeParFacture(Convert.ToInt32(cmbFacture.SelectedValue));
                // Only an invoice with a non-zero contractual retention looks up its retention
                // line. ssRetenu becomes that line's quantity times price, e.g. 1 × 50 = 50, and
                // stays 0 when the line or its price is missing.
                if (fact.RetenueContractuelle.HasValue && fact.RetenueContractuelle != 0)
                {
                    Detail ret = Singleton.GetInstance.GetDatabase.GetFacturation.GetRetenueParFacture(fact.IdFacture);
                    if (ret != null && ret.Prix.HasValue)
                        ssRetenu = ret.QteVendue.Value * ret.Prix.Value;
                }
            }
            else
            {
                // Transaction mode: totals and payments for transactionEnCours, then tax
                // exemptions. The invoice branch shows its stored taxes unchanged.
                st = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(transactionEnCours.IdTransaction);
                payeTotal = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalPayeParTransac(transactionEnCours.IdTransaction);
                // Each client exemption zeroes the tax whose label equals the exempt tax's
                // abbreviation. Because of the else-if, one exemption zeroes at most one tax,
                // taxe1 first when both labels match.
                foreach (Comptabilite.Client.Exemption ex in Singleton.GetInstance.GetDatabase.GetClient.GetLstExemptionParClient(transactionEnCours.IdClient))
                {
                    Comptabilite.Taxe t = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParId(ex.IdTaxe);
                    if (t.Abreviation == st.libelleTaxe1)
                        st.taxe1 = 0;
                    else if (t.Abreviation == st.libelleTaxe2)
                        st.taxe2 = 0;
                }
                // Exemptions on the transaction's receivable are applied the same way, so a tax
                // exempted by either source ends at 0.
                foreach (Comptabilite.Recevable.Exemption ex in Singleton.GetInstance.GetDatabase.GetRecevable.GetLstExemptionParRecevable(transactionEnCours.IdRecevable))
                {
                    Comptabilite.Taxe t = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParId(ex.IdTaxe);
                    if (t.Abreviation == st.libelleTaxe1)
                        st.taxe1 = 0;
                    else if (t.Abreviation == st.libelleTaxe2)
                        st.taxe2 = 0;
                }
            }
            // With subtotal 1000 and ssRetenu 50 this shows 950; all amounts use the currency
            // format of the current culture.
            txtSTAvantRetenue.Text = (st.soustotal - ssRetenu).ToString("C");
            txtSousTotal.Text = st.soustotal.ToString("C");
            txtTaxe1.Text = st.taxe1.ToString("C");
            txtTaxe2.Text = st.taxe2.ToString("C");
            lblTaxe1.Text = st.libelleTaxe1;
            lblTaxe2.Text = st.libelleTaxe2;
            // Example: subtotal 100 with taxes 5 and 9.975 gives 114.975; with 50 paid, 64.975
            // goes to both amount-due boxes.
            decimal? total = st.soustotal + st.taxe1 + st.taxe2;
            txtTotal.Text = total.Value.ToString("C");
            txtPaye.Text = payeTotal.ToString("C");
            txtTotalAPayer.Text = (total - payeTotal).Value.ToString("C");
            txtTotalAPayerPaiement.Text = (total - payeTotal).Value.ToString("C");
            // The before-retention subtotal is shown, in red, only when a retention amount was
            // found; in transaction mode ssRetenu is always 0, so it stays hidden.
            if (ssRetenu != 0)
            {
                lblAvantRetenue.Visible = true;
                txtSTAvantRetenue.Visible = true;
                txtSTAvantRetenue.BackColor = txtSTAvantRetenue.BackColor;
                txtSTAvantRetenue.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                lblAvantRetenue.Visible = false;
                txtSTAvantRetenue.Visible = false;
            }
        }

        /// <summary>
        /// Same steps and display as CalculerTotal. Every read except the client-exemption tax
        /// lookup goes through GetDatabase2 with the supplied command.
        /// </summary>
        private void CalculerTotal2(MySqlCommand commande)
        {
            GetDatabase.StructTotaux st;
            decimal payeTotal = 0;
            decimal ssRetenu = 0;
            if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
            {
                Facture fact = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, Convert.ToInt32(cmbFacture.SelectedValue));
                st = new GetDatabase.StructTotaux(fact.SousTotal, fact.Taxe1, fact.Taxe2, fact.LibelleTaxe1, fact.LibelleTaxe2);
                payeTotal = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParFacture(commande, Convert.ToInt32(cmbFacture.SelectedValue));
                if (fact.RetenueContractuelle.HasValue && fact.RetenueContractuelle != 0)
                {
                    Detail ret = Singleton.GetInstance.GetDatabase2.GetFacturation.GetRetenueParFacture(commande, fact.IdFacture);
                    if (ret != null && ret.Prix.HasValue)
                        ssRetenu = ret.QteVendue.Value * ret.Prix.Value;
                }
            }
            else
            {
                st = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(commande, transactionEnCours.IdTransaction);
                payeTotal = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParTransac(commande, transactionEnCours.IdTransaction);
                foreach (Comptabilite.Client.Exemption ex in Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemptionParClient(commande, transactionEnCours.IdClient))
                {
                    Comptabilite.Taxe t = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParId(ex.IdTaxe);
                    if (t.Abreviation == st.libelleTaxe1)
                        st.taxe1 = 0;
                    else if (t.Abreviation == st.libelleTaxe2)
                        st.taxe2 = 0;
                }
                foreach (Comptabilite.Recevable.Exemption ex in Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstExemptionParRecevable(commande, transactionEnCours.IdRecevable))
                {
                    Comptabilite.Taxe t = Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, ex.IdTaxe);
                    if (t.Abreviation == st.libelleTaxe1)
                        st.taxe1 = 0;
                    else if (t.Abreviation == st.libelleTaxe2)
                        st.taxe2 = 0;
                }
            }
            txtSTAvantRetenue.Text = (st.soustotal - ssRetenu).ToString("C");
            txtSousTotal.Text = st.soustotal.ToString("C");
            txtTaxe1.Text = st.taxe1.ToString("C");
            txtTaxe2.Text = st.taxe2.ToString("C");
            lblTaxe1.Text = st.libelleTaxe1;
            lblTaxe2.Text = st.libelleTaxe2;
            decimal? total = st.soustotal + st.taxe1 + st.taxe2;
            txtTotal.Text = total.Value.ToString("C");
            txtPaye.Text = payeTotal.ToString("C");
            txtTotalAPayer.Text = (total - payeTotal).Value.ToString("C");
            txtTotalAPayerPaiement.Text = (total - payeTotal).Value.ToString("C");
            if (ssRetenu != 0)
            {
                lblAvantRetenue.Visible = true;
                txtSTAvantRetenue.Visible = true;
                txtSTAvantRetenue.BackColor = txtSTAvantRetenue.BackColor;
                txtSTAvantRetenue.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                lblAvantRetenue.Visible = false;
                txtSTAvantRetenue.Visible = false;
            }
        }
        /// <summary>
        /// Reloads the notes and attachments of transactionEnCours into lstNotePj and gives dgvNote
        /// one empty row per item. Rows are matched to lstNotePj by index, so both must keep the
        /// same count and order.
        /// </summary>
        private void RemplirTblPieceJointe()
        {
            dgvNote.Rows.Clear();
            lstNotePj = Singleton.GetInstance.GetDatabase.GetFacturation.GetNotesPJPourTransaction(transactionEnCours.IdTransaction);

            // Rows.Add(int) rejects a count below 1, so rows are only added when the list has
            // items; the tab turns dark red whenever notes exist.
            if (lstNotePj.Count > 0)
            {
                dgvNote.Rows.Add(lstNotePj.Count);
                tabNote.TabForeColor = System.Drawing.Color.DarkRed;
            }
            else
                tabNote.TabForeColor = SystemColors.ControlText;
            // Rows holding a file path, or a CRM note, get their first two cells made read-only.
            dgvNote.ClearSelection();
            for (int i = 0; i < dgvNote.RowCount; i++)
            {
                if (!string.IsNullOrWhiteSpace(lstNotePj[i].path) || lstNotePj[i].TypePieceJointe == Note_PJ.TypePJ.notecrm)
                {
                    dgvNote.Rows[i].Cells[0].ReadOnly = true;
                    dgvNote.Rows[i].Cells[1].ReadOnly = true;
                }
            }
        }
        /// <summary>
        /// Same as RemplirTblPieceJointe, with the list read through GetDatabase2 and the supplied
        /// command.
        /// </summary>
        private void RemplirTblPieceJointe2(MySqlCommand commande)
        {
            dgvNote.Rows.Clear();
            lstNotePj = Singleton.GetInstance.GetDatabase2.GetFacturation.GetNotesPJPourTransaction(commande, transactionEnCours.IdTransaction);

            if (lstNotePj.Count > 0)
            {
                dgvNote.Rows.Add(lstNotePj.Count);
                tabNote.TabForeColor = System.Drawing.Color.DarkRed;
            }
            else
                tabNote.TabForeColor = SystemColors.ControlText;
            dgvNote.ClearSelection();
            for (int i = 0; i < dgvNote.RowCount; i++)
            {
                if (!string.IsNullOrWhiteSpace(lstNotePj[i].path) || lstNotePj[i].TypePieceJointe == Note_PJ.TypePJ.notecrm)
                {
                    dgvNote.Rows[i].Cells[0].ReadOnly = true;
                    dgvNote.Rows[i].Cells[1].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// permet de mettre la variable "isModifie" à true quand est qu'il y at quelque chose qui a été modifier
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            // The exact-type test means only ChoixDate itself, not a subclass, takes this path.
            // Picking the same calendar day already stored as the transaction date, or as a set
            // required date, returns without marking anything; the time part is ignored.
            if (sender != null && sender.GetType() == typeof(ChoixDate))
            {
                ChoixDate choix = sender as ChoixDate;
                if (transactionEnCours != null && choix.Name == "dtpDateTransac" && transactionEnCours.DateTransaction.Date == choix.Date.Date)
                    return;
                else if (transactionEnCours != null && choix.Name == "dtpDateRequise" && transactionEnCours.DateRequise != null && transactionEnCours.DateRequise?.Date == choix.Date.Date)
                    return;
            }
            else if (sender != null)
                ((Control)sender).BackColor = SystemColors.Window;

            // Any other change, including a null sender or a date that differs, enables the save
            // item and sets isModify. For senders other than ChoixDate, BackColor was first reset
            // to Window, so such a sender must be a Control.
            qitmEnregistrer.Enabled = isModify = true;
        }
    }
}
