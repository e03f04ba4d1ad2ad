/*
 * Event handlers for a purchase-order form, covering four areas. Clicks on the inventory grid open
 * a stock-order or reservation dialog for the product number typed in txtProduit. The currency
 * combo and the exchange-rate controls switch between local and foreign currency and keep the rate
 * explanation label in step. The virtual-mode grids dgvItem and dgvEntente read their cells on
 * demand from the detailsCommande and detailsEntente lists; dgvItem's values and colours depend on
 * the shared deviseSelectionner field and on commandeEnCours.ExchangeRate. The reminder-date combo
 * derives dtpRappel from the reception date.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using Syncfusion.Windows.Forms.Tools;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.DetailCommande;
using static RENSATIX.Entites.Categories;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        private void dgvInventaire_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative column index is the row-header column. Without a product number there is
            // nothing to look up, so the handler quits before any database call.
            if (e.ColumnIndex < 0 || dgvInventaire.SelectedRows.Count <= 0 || string.IsNullOrWhiteSpace(txtProduit.Text))
                return;
            // column commandé
            if (dgvInventaire.Columns[e.ColumnIndex].Name == "QteCommandee" && Methodes.champDecimal(dgvInventaire.SelectedRows[0].Cells["QteCommandee"].Value) > 0m)
            {
                // The product is found by its trimmed number. If no product matches, p is null and
                // nothing opens.
                var p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim());
                if (p is object)
                {
                    // The stock-order dialog is modal, so the click handler waits until it is
                    // closed; only the product id varies between calls.
                    var x = new frmCommandePourStock(0, p.id, 0, true);
                    x.ShowDialog();
                }
            }
            // column reserve et qte vendu
            else if (dgvInventaire.Columns[e.ColumnIndex].Name == colonneReserve.Name && dgvInventaire.SelectedRows[0].DefaultCellStyle.BackColor == Util.GetCouleurTextbox)
            {
                // The reservation dialog is reachable only when the selected inventory row carries
                // the textbox background colour. That colour is set on the row elsewhere, so it
                // acts as an enable flag here.
                var p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim());
                if (p is object)
                {
                    // select ends up as the stock id handed to the reservation dialog; leaving it
                    // at 0 means no dialog opens.
                    Stock s = null;
                    int select = 0;
                    // The category is loaded only for its ModeDeReservation, which decides whether
                    // the latest stock may be offered.
                    var cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(p.categorie);
                    try
                    {
                        // ...estce que la category est réservable ou que on vend a partir du stock?
                        if (dgvItem.SelectedRows.Count > 0)
                        {
                            // The selected dgvItem row index is used directly as an index into
                            // detailsCommande, which relies on the virtual grid rows matching the
                            // list order. The stock of the order line is reused only when that
                            // line is for the same product.
                            if (detailsCommande[dgvItem.SelectedRows[0].Index].idProduit == p.id)
                            {
                                int sel = dgvItem.SelectedRows[0].Index;
                                int idStock = detailsCommande[sel].idStock;
                                s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idStock);
                            }

                            // This fallback runs when the selected order line is for another
                            // product or its stock id did not resolve. The latest stock of the
                            // product is then taken instead.
                            if (s is null)
                            {
                                s = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(p.id);
                                // Categories sold from stock (genereStock) leave select at 0, so
                                // no reservation dialog opens. Other categories use the latest
                                // stock id if one exists.
                                if (cat.ModeDeReservation == ModeReservation.genereStock) // "Vendre à partir du stock"
                                    select = 0;
                                else if (s is object)
                                    select = s.id;
                            }
                            else
                                select = s.id;
                        }
                        else
                        {
                            // With no order line selected, the same latest-stock rule applies as
                            // in the fallback above.
                            s = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(p.id);
                            if (cat.ModeDeReservation == ModeReservation.genereStock) // "Vendre à partir du stock"
                                select = 0;
                            else if (s is object)
                                select = s.id;
                        }
                    }
                    catch (System.InvalidCastException)
                    {
                        // An InvalidCastException anywhere in the lookup falls back to the
                        // latest-stock rule. Any other exception still propagates out of the click
                        // handler.
                        s = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(p.id);
                        if (cat.ModeDeReservation == ModeReservation.genereStock) // "Vendre à partir du stock"
                            select = 0;
                        else if (s is object)
                            select = s.id;
                    }

                    // Only a positive stock id opens the dialog. Example: a genereStock category
                    // with no selected line gives select 0, so the click does nothing.
                    if (select > 0)
                    {
                        var x = new frmReserveEtQteVendue(p.id, select);
                        x.ShowDialog();
                    }
                }
            }
        }

        private void txtPoid_Validating(object sender, CancelEventArgs e)
        {
            // The weight is reformatted to two decimals in the current culture on leaving the box.
            // Example: a parsed value of 1234.5 shows as "1,234.50" under an English culture.
            txtPoid.Text = Methodes.champDecimal(txtPoid.Text).ToString("N2");
        }

        private void cmbDevise_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast requires the combo's items to be Devise objects. Comparing with the default
            // currency id from the accounting parameters decides local versus foreign mode.
            var devise = (Devise)cmbDevise.SelectedItem;
            var comptabilite = new Entites.Parametre.Comptabilite();
            // Devise locale
            if (devise.IdDevise == comptabilite.IdDeviseDefaut)
            {
                // Local mode hides every foreign-currency label and the exchange-rate controls,
                // and shows the two tax totals instead.
                btnDeviseEtrangere.Visible = false;
                btnDeviseDefault.Visible = false;
                lblTauxChange.Visible = false;
                txtTauxChange.Visible = false;
                btnTauxActuel.Visible = false;
                lblExplicatifTauxChange.Visible = false;
                label12.Visible = false;
                lblDeviseSousTotal.Visible = false;
                lblDeviseCoutTransport.Visible = false;
                lblDeviseProvisionTotal.Visible = false;
                lblDeviseTotal.Visible = false;
                lblDeviseCout.Visible = false;
                lblDeviseProvision.Visible = false;
                lblDevisePrixReg.Visible = false;
                lblTotalTaxe1.Visible = true;
                txtTotalTaxe1.Visible = true;
                lblTotalTaxe2.Visible = true;
                txtTotalTaxe2.Visible = true;
                // The transport captions are reset to their plain wording because foreign mode
                // replaces them with customs wording.
                lblProvisionTransport.Text = Langue.IsAnglais() ? "Provision of transport" : "Provision de transport";
                lblCoutTransport.Text = Langue.IsAnglais() ? "Transportation fee" : "Frais de transport";
                lblProvisionTransportTotal.Text = Langue.IsAnglais() ? "Provision of transport" : "Provision de transport";
                deviseSelectionner = DeviseSelectionner.deviseDefault;
                // In local mode only the second argument is set; foreign mode below passes the
                // foreign currency first and the local one second.
                SwitchDevise(null, devise);
            }
            else
            {
                // The local currency is reloaded by id so its ISO code can label the local-side
                // fields.
                var local = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(comptabilite.IdDeviseDefaut);
                deviseSelectionner = DeviseSelectionner.deviseEtrangere;
                SwitchDevise(devise, local);
                // The cost label and the foreign toggle button carry the foreign ISO code. The
                // provision and regular-price labels carry the local one.
                lblDeviseCout.Text = devise.IsoCode;
                btnDeviseEtrangere.Text = devise.IsoCode;
                btnDeviseDefault.Text = local.IsoCode;
                lblDeviseProvision.Text = local.IsoCode;
                lblDevisePrixReg.Text = local.IsoCode;
                btnDeviseEtrangere.Visible = true;
                btnDeviseDefault.Visible = true;
                lblDeviseSousTotal.Visible = true;
                lblDeviseCoutTransport.Visible = true;
                lblDeviseProvisionTotal.Visible = true;
                lblDeviseTotal.Visible = true;
                lblDeviseCout.Visible = true;
                lblDeviseProvision.Visible = true;
                lblDevisePrixReg.Visible = true;
                lblTotalTaxe1.Visible = false;
                txtTotalTaxe1.Visible = false;
                lblTotalTaxe2.Visible = false;
                txtTotalTaxe2.Visible = false;
                lblTauxChange.Visible = true;
                txtTauxChange.Visible = true;
                btnTauxActuel.Visible = true;
                lblExplicatifTauxChange.Visible = true;
                label12.Visible = true;
                // In a WinForms label "&&" renders as a single ampersand, because a lone "&" is
                // taken as a mnemonic prefix.
                lblProvisionTransport.Text = Langue.IsAnglais() ? "Prov. of trans. && Customs" : "Prov. de trans. && Douane";
                lblCoutTransport.Text = Langue.IsAnglais() ? "Trans. fee && Customs" : "Frais de trans. && Douane";
                lblProvisionTransportTotal.Text = Langue.IsAnglais() ? "Prov. of trans. && Customs" : "Prov. de trans. && Douane";
                // The rate reads from local to foreign with ten decimals. Example: a rate text of
                // 0.73 gives "1 {local} = 0.7300000000 {foreign}".
                lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", local.IsoCode, Methodes.champDecimal(txtTauxChange.Text).ToString("N10"), devise.IsoCode);
            }
        }

        private void txtTauxChange_Validating(object sender, CancelEventArgs e)
        {
            // Modified is true only after an edit (or after btnTauxActuel_Click sets it). This
            // keeps a plain focus change from reformatting the text and reloading both currencies.
            if (!txtTauxChange.Modified)
                return;
            decimal taux = Methodes.champDecimal(txtTauxChange.Text.Trim());
            // A negative rate is clamped to zero, so "-1" becomes "0.0000000000".
            if (taux < 0m)
                taux = 0m;
            txtTauxChange.Text = taux.ToString("N10");
            // Clearing Modified makes the next Validating without a new edit return early.
            txtTauxChange.Modified = false;
            var comptabilite = new Entites.Parametre.Comptabilite();
            // SelectedValue must convert to an int currency id here, unlike
            // cmbDevise_SelectedIndexChanged, which reads the Devise item itself.
            var devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
            var local = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(comptabilite.IdDeviseDefaut);
            lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", local.IsoCode, taux.ToString("N10"), devise.IsoCode);
        }

        private void btnTauxActuel_Click(object sender, EventArgs e)
        {
            var comptabilite = new Entites.Parametre.Comptabilite();
            var devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
            var local = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(comptabilite.IdDeviseDefaut);
            // The rate is fetched from the default currency to the selected one. taux is used
            // through .Value, so the "is object" test below checks that a rate came back at all.
            var taux = MethodesComptabilite.GetExchangeRate(comptabilite.IdDeviseDefaut, devise.IdDevise);
            if (taux is object)
            {
                // The box shows the rate in the body and its LastRefreshed time, cut to the hour,
                // in the caption. Cancel leaves the current rate untouched.
                if (MessageBox.Show(Langue.IsAnglais() ? string.Format("Here is the current exchange rate : 1 {0} = {1} {2}", local.IsoCode, taux.Value.Rate.ToString("N10"), devise.IsoCode) : string.Format("Voici le taux de change actuel : 1 {0} = {1} {2}", local.IsoCode, taux.Value.Rate.ToString("N10"), devise.IsoCode), string.Format("{0} - {1}", Langue.IsAnglais() ? "Exchange rate" : "Taux de change", taux.Value.LastRefreshed.ToString("yyyy-MM-dd HH:00")), MessageBoxButtons.OKCancel).Equals(DialogResult.OK))
                {
                    txtTauxChange.Text = taux.Value.Rate.ToString("N10");
                    // Modified is forced to true so the validating handler called next does not
                    // return early. That handler normalises the text and refreshes the explanation
                    // label; it reads neither argument, so nulls are passed.
                    txtTauxChange.Modified = true;
                    txtTauxChange_Validating(null, null);
                }
            }
        }
        // Ou on veut visualiser les montants en Devise Etrangere
        private void btnDeviseEtrangere_Click(object sender, EventArgs e)
        {
            // Only the view mode changes here; the order data stays as it is. The Refresh makes
            // the virtual grid request every cell again, so the quantity, cost and total columns
            // redraw in the chosen currency.
            deviseSelectionner = DeviseSelectionner.deviseEtrangere;
            SwitchDevise(null, null);
            dgvItem.Refresh();
        }
        // Ou on veut visualiser les montants en Devise Locale
        private void btnDeviseDefault_Click(object sender, EventArgs e)
        {
            // Same as the foreign button, with the local view mode.
            deviseSelectionner = DeviseSelectionner.deviseDefault;
            SwitchDevise(null, null);
            dgvItem.Refresh();
        }
        private void dgvItem_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Virtual-mode callback: each row maps by index to detailsCommande. Out-of-range rows,
            // or no order loaded, leave the cell blank, since cost and total need
            // commandeEnCours.ExchangeRate.
            if (e.RowIndex <= -1 || !(e.RowIndex < detailsCommande.Count) || commandeEnCours is null) return;
            var dtl = detailsCommande[e.RowIndex];
            // Instruction lines fill only the description column; every other column stays empty.
            if (dtl.TypeDeLigne == TypeLigne.instruction)
            {
                switch (dgvItem.Columns[e.ColumnIndex].Name)
                {
                    case "description":
                        {
                            e.Value = dtl.Instruction;
                            break;
                        }
                }
            }
            else
            {
                switch (dgvItem.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        {
                            e.Value = dtl.LigneBV;
                            break;
                        }

                    case "sequence":
                        {
                            // The reference is shown only for lines that have a positive sequence.
                            if (dtl.SequenceBv > 0)
                                e.Value = dtl.Reference;
                            break;
                        }

                    case "produit":
                        {
                            if (dtl.idProduit > 0)
                            {
                                // Categories come from the cached list rather than the database,
                                // since this callback runs for every painted cell.
                                var categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);
                                if (categorie is object)
                                {
                                    // Stock-sold categories with a stock append the stock number.
                                    // Example: supplier code "F-100" and stock number 5 show
                                    // "F-100 / 5". A blank supplier code falls back to the product
                                    // number.
                                    if (categorie.ModeDeReservation == ModeReservation.genereStock && dtl.idStock > 0)
                                    {
                                        if (!string.IsNullOrWhiteSpace(dtl.CodeFournisseur))
                                            e.Value = dtl.CodeFournisseur + " / " + dtl.NumeroStock;
                                        else
                                            e.Value = dtl.Produit + " / " + dtl.NumeroStock;
                                    }
                                    else if (!string.IsNullOrWhiteSpace(dtl.CodeFournisseur))
                                        e.Value = dtl.CodeFournisseur;
                                    else
                                        e.Value = dtl.Produit;
                                }
                                else if (!string.IsNullOrWhiteSpace(dtl.CodeFournisseur))
                                    e.Value = dtl.CodeFournisseur;
                                else
                                    e.Value = dtl.Produit;
                            }

                            break;
                        }

                    case "description":
                        {
                            // A transaction description replaces the product description in the
                            // current language. Any processes are appended after one blank line.
                            if (!string.IsNullOrWhiteSpace(dtl.DescriptionTransaction))
                                e.Value = dtl.DescriptionTransaction;
                            else
                                e.Value = Langue.IsAnglais() ? dtl.DescriptionProduitAn : dtl.DescriptionProduitFr;
                            if (!string.IsNullOrWhiteSpace(dtl.ProcedesAFabriquer))
                            {
                                if (Langue.IsAnglais())
                                    e.Value = e.Value?.ToString() + Environment.NewLine + Environment.NewLine + "Processes: " + dtl.ProcedesAFabriquer;
                                else
                                    e.Value = e.Value?.ToString() + Environment.NewLine + Environment.NewLine + "Procédés: " + dtl.ProcedesAFabriquer;
                            }

                            break;
                        }

                    case "ColDateReq":
                        {
                            // Deleted lines show no date or status.
                            if (dtl.TypeDeLigne != TypeLigne.supprime)
                            {
                                switch (dtl.TypeDeCommande)
                                {
                                    case DetailCommande.Type.avisera:
                                        {
                                            e.Value = Langue.IsAnglais() ? "Will advise" : "Avisera";
                                            break;
                                        }

                                    case DetailCommande.Type.backorder:
                                        {
                                            e.Value = "Backorder";
                                            break;
                                        }

                                    case DetailCommande.Type.reserveChezFourn:
                                        {
                                            e.Value = Langue.IsAnglais() ? "Reserved at supplier's place" : "Réservé chez le fournisseur";
                                            break;
                                        }

                                    case DetailCommande.Type.commande:
                                        {
                                            // DateTime(1,1,1) is the unset value, so a commande
                                            // line without a planned date stays blank.
                                            if (dtl.dateLivraisonPrevue.Date != new DateTime(1, 1, 1).Date)
                                                e.Value = dtl.dateLivraisonPrevue.ToShortDateString();

                                            break;
                                        }
                                }

                                // A pending or resolved modification request replaces whatever the
                                // order type wrote into this cell.
                                if (dtl.StatutDemande != DemandeModification.StatutDemande.na)
                                {
                                    e.Value = DemandeModification.StatutDemandeToString(dtl.StatutDemande, Langue.IsAnglais());
                                }
                            }

                            break;
                        }

                    case "ColModeLiv":
                        {
                            // The delivery mode is found in a cached list; an unknown id leaves
                            // the cell blank.
                            var mode = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == dtl.ModeLivraison);
                            if (mode is object)
                                e.Value = Langue.IsAnglais() ? mode.Anglais : mode.Francais;
                            break;
                        }

                    case "ACommander":
                        {
                            if (dtl.ACommander > 0m)
                                e.Value = Methodes.DecimalToString(dtl.ACommander);
                            break;
                        }

                    case "qteCommande":
                        {
                            // The quantity shown comes from GetQuantiteCommandeAffichage with the
                            // current view mode, while the zero test uses the raw qteCommande.
                            if (dtl.qteCommande > 0m)
                                e.Value = Methodes.DecimalToString(dtl.GetQuantiteCommandeAffichage(deviseSelectionner));
                            break;
                        }

                    case "qteRecu":
                        {
                            if (dtl.qteRecu > 0m)
                                e.Value = Methodes.DecimalToString(dtl.GetQuantiteRecuAffichage(deviseSelectionner));
                            break;
                        }

                    case "um":
                        {
                            // Square-metre lines show "SM"/"MC" only in foreign view. Other
                            // non-default conversions use their own unit text, and lines without a
                            // conversion fall back to the unit-of-measure code.
                            if (dtl.ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre && deviseSelectionner == DeviseSelectionner.deviseEtrangere)
                                e.Value = Langue.IsAnglais() ? "SM" : "MC";
                            else if (dtl.ConversionMetreCarre != default(Entites.Produit.TypeConversion))
                                e.Value = Entites.Produit.TypeConversionToUMString(dtl.ConversionMetreCarre, Langue.IsAnglais());
                            else
                            {
                                var category = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure);
                                if (category is object)
                                    e.Value = category.Code;
                            }

                            break;
                        }

                    case "cout":
                        {
                            // The cost is converted for the view mode with the order's exchange
                            // rate. It is then formatted with the current culture's currency
                            // format, whichever currency is shown.
                            e.Value = dtl.GetCoutAffichage(commandeEnCours.ExchangeRate, deviseSelectionner).ToString("C");
                            break;
                        }

                    case "fraisTransport":
                        {
                            // A transport fee of -1 marks a fixed fee and shows "Fixe" instead of
                            // an amount.
                            e.Value = dtl.fraisTransport == -1d ? "Fixe" : dtl.GetFraisTransportAffichage(commandeEnCours.ExchangeRate, deviseSelectionner).ToString("C");
                            break;
                        }

                    case "total":
                        {
                            // The total multiplies the displayed quantity by the displayed cost,
                            // so both follow the same view. Example: 10 × 2.50 shows 25.00 in the
                            // culture's currency format.
                            e.Value = (dtl.GetQuantiteCommandeAffichage(deviseSelectionner) * dtl.GetCoutAffichage(commandeEnCours.ExchangeRate, deviseSelectionner)).ToString("C");
                            break;
                        }

                    case "supprimer":
                        {
                            if (dtl.TypeDeLigne != TypeLigne.supprime)
                                e.Value = Properties.Resources.supprimer;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Styles are applied in layers, and later assignments override earlier ones. The order is
        /// receipt status, the highlight row, line type, the ACommander column, then the request
        /// status in ColDateReq.
        /// </summary>
        private void dgvItem_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < detailsCommande.Count))
                return;
            // Received and ordered quantities are compared after rounding to two decimals away
            // from zero. Example: ordered 10 and received 4 without final receipt gives yellow.
            // Received 9.996 rounds to 10.00 and counts as fully received.
            var dtl = detailsCommande[e.RowIndex];

            // qtee commande > 0
            if (dtl.qteCommande > 0m)
            {
                // ...mais rien n'est encore reçu
                if (dtl.qteRecu <= 0m)
                    e.CellStyle.BackColor = Color.LightGreen;
                // ...mais il reste à recevoir. Sauf si Réception finale = True
                else if (dtl.qteRecu > 0m && Math.Round(dtl.qteRecu, 2, MidpointRounding.AwayFromZero) < Math.Round(dtl.qteCommande, 2, MidpointRounding.AwayFromZero) && !dtl.ReceptionFinale)
                    e.CellStyle.BackColor = Color.Yellow;
                // ...tout a été reçu
                else if (Math.Round(dtl.qteRecu, 2, MidpointRounding.AwayFromZero) >= Math.Round(dtl.qteCommande, 2, MidpointRounding.AwayFromZero) || dtl.ReceptionFinale)
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                // ...la transaction a été modifiée récemment dans la liste où cette fenêtre à été appelé. Mettre en surbrillance
                if(IdLigneTransactionAModifier > 0 && dtl.SequenceBv == IdLigneTransactionAModifier)
                {
                    // The line whose sequence matches IdLigneTransactionAModifier gets Wheat,
                    // overriding its receipt colour; only lines with an ordered quantity can get
                    // it.
                    e.CellStyle.BackColor = Color.Wheat;
                }
            }

            // si Instruction    
            if (dtl.TypeDeLigne == TypeLigne.instruction)
            {
                // Instruction lines are indented 10 pixels and tinted, overriding any receipt
                // colour set above.
                e.CellStyle.Padding = new Padding(10, 0, 0, 0);
                e.CellStyle.BackColor = SystemColors.GradientInactiveCaption;
            }
            else if (dtl.TypeDeLigne == TypeLigne.supprime)
            {
                // Deleted lines use the strike-through font field fstrike and the textbox colour.
                e.CellStyle.Font = fstrike;
                e.CellStyle.BackColor = Util.GetCouleurTextbox;
            }

            switch (dgvItem.Columns[e.ColumnIndex].Name)
            {
                case "ACommander":
                    {
                        if (dtl.ACommander > 0m)
                            e.CellStyle.BackColor = Util.GetCouleurTextbox;
                        break;
                    }
            }

            // The request status recolours only the date cell. Requests waiting for a decision are
            // yellow, approved ones green and rejected ones grey-textbox. Every status except a
            // pending modification is drawn underlined in HotTrack so it looks like a link.
            if (dgvItem.Columns[e.ColumnIndex].Name == ColDateReq.Name && dtl.StatutDemande != DemandeModification.StatutDemande.na)
            {
                if (dtl.StatutDemande == DemandeModification.StatutDemande.demandeannulation || dtl.StatutDemande == DemandeModification.StatutDemande.demandemodification)
                {
                    e.CellStyle.BackColor = Color.Yellow;
                    if(dtl.StatutDemande == DemandeModification.StatutDemande.demandeannulation)
                    {
                        e.CellStyle.Font = funderline;
                        e.CellStyle.ForeColor = SystemColors.HotTrack;
                    }
                }
                else if (dtl.StatutDemande == DemandeModification.StatutDemande.annulationapprouve || dtl.StatutDemande == DemandeModification.StatutDemande.modificationapprouve)
                {
                    e.CellStyle.BackColor = Color.LightGreen;
                    e.CellStyle.Font = funderline;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
                else if (dtl.StatutDemande == DemandeModification.StatutDemande.annulationrejette || dtl.StatutDemande == DemandeModification.StatutDemande.modificationrejette)
                {
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                    e.CellStyle.Font = funderline;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
            }
        }

        private void dgvEntente_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The agreement grid is also virtual; each row maps by index to detailsEntente.
            if (e.RowIndex <= -1 || !(e.RowIndex < detailsEntente.Count))
                return;
            var dtl = detailsEntente[e.RowIndex];
            switch (dgvEntente.Columns[e.ColumnIndex].Name)
            {
                case "ColDescrip":
                    {
                        // The description comes from the category of the agreement line, in the
                        // current language.
                        var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);
                        e.Value = Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr;
                        break;
                    }

                case "ColUnite":
                    {
                        // Unit and fixed provisions are shown only when positive, formatted as
                        // currency.
                        if (dtl.ProvisionUnitaire > 0f)
                            e.Value = dtl.ProvisionUnitaire.ToString("C");
                        break;
                    }

                case "ColFixe":
                    {
                        if (dtl.ProvisionFixe > 0f)
                            e.Value = dtl.ProvisionFixe.ToString("C");
                        break;
                    }

                case "ColFrequence":
                    {
                        // A frequency id of 0 means none, and the cell stays blank.
                        if (dtl.IdFrequence > 0)
                        {
                            var freq = Singleton.GetInstance.LstFrequence.Find(f => f.Id == dtl.IdFrequence);
                            e.Value = Langue.IsAnglais() ? freq.DescriptionAn : freq.DescriptionFr;
                        }

                        break;
                    }
            }
        }

        private void qitmFloatingWindow_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Clearing MdiParent turns the form into a floating window. BeginInvoke delays that
            // until the menu event has finished, instead of changing the parent while the menu is
            // still handling the click.
            BeginInvoke(new MethodInvoker(() => MdiParent = null));
        }

        private void cmbDateRappel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex to -1 below re-enters this handler, and this guard ends that
            // second call.
            if (cmbDateRappel.SelectedIndex == -1)
                return;
            // A back-order reminder needs a reception date. Without one, the user is warned, the
            // combo is cleared and the back-order box is unchecked.
            if (string.IsNullOrWhiteSpace(chdDateReception.txtDate.Text) && chkBackOrder.Checked)
            {
                string s = string.Empty;
                if (Langue.IsAnglais())
                    s = "Please enter an approximate date";
                else
                    s = "Veuillez saisir une date approximative";
                MessageBox.Show(s, "Attention");
                cmbDateRappel.SelectedIndex = -1;
                chkBackOrder.Checked = false;
            }
            else
            {
                // An unset reception date (DateTime(1,1,1)) leaves the reminder date unchanged.
                if (chdDateReception.Date.Date == new DateTime(1, 1, 1).Date)
                    return;
                // Indexes 0–6 set the reminder 10, 7, 5, 3, 2, 1 or 0 days before reception, and 7
                // clears it. Example: reception on the 20th with index 1 gives the 13th.
                switch (cmbDateRappel.SelectedIndex)
                {
                    case 0:
                        {
                            dtpRappel.Date = chdDateReception.Date.AddDays(-10.0d);
                            break;
                        }

                    case 1:
                        {
                            dtpRappel.Date = chdDateReception.Date.AddDays(-7.0d);
                            break;
                        }

                    case 2:
                        {
                            dtpRappel.Date = chdDateReception.Date.AddDays(-5.0d);
                            break;
                        }

                    case 3:
                        {
                            dtpRappel.Date = chdDateReception.Date.AddDays(-3.0d);
                            break;
                        }

                    case 4:
                        {
                            dtpRappel.Date = chdDateReception.Date.AddDays(-2.0d);
                            break;
                        }

                    case 5:
                        {
                            dtpRappel.Date = chdDateReception.Date.AddDays(-1.0d);
                            break;
                        }

                    case 6:
                        {
                            dtpRappel.Date = chdDateReception.Date;
                            break;
                        }

                    case 7:
                        {
                            dtpRappel.txtDate.ResetText();
                            break;
                        }
                }
            }
        }
        private void txtMultipleDe_TextChanged(object sender, EventArgs e)
        {
            // Typing restores the normal window colour, clearing any highlight set on this box
            // elsewhere.
            txtMultipleDe.BackColor = SystemColors.Window;
        }
    }
}
