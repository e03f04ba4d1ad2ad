/*
 * Loads a supplier purchase order into the form and keeps the product-detail and supplier panels
 * in step with it. AfficherCommande2 uses the given MySqlCommand to fill the header fields,
 * seller, currency, totals, addresses and shipping mode. It then passes a line list to one of the
 * two AfficherDetail overloads, chosen by the provenance field. The overload that takes
 * transaction lines turns each one into DetailCommande rows, works out their cost and the quantity
 * still to order, and then calls the overload that fills the grid and stores the list in
 * detailsCommande. The tax-group methods set the shared taxe1/taxe2 name and rate fields, and
 * supplier validation calls AttribuerGroupTaxe after it loads a new supplier.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        /// <summary>
        /// Shows an order, using the open command for every read except the per-line lookups done
        /// by the transaction overload of AfficherDetail. The user, the seller and the order id
        /// come from the commandeEnCours field rather than from comm, so that field must already
        /// hold the same order. grTaxe goes straight to the totals calculation, and lstDetailTr is
        /// used only when provenance is externe or interne.
        /// </summary>
        void AfficherCommande2(MySqlCommand commande, CommandeFournisseur comm, List<Entites.Transaction.Detail> lstDetailTr, Comptabilite.Taxe.Groupe grTaxe)
        {
            // Affiche les informations concernant la commande à laquelle Bon d'achat est lié
            Parametre.Comptabilite paramComptable = new Parametre.Comptabilite();

            // Compares the order's currency with the default currency from the accounting
            // parameters; the flag is acted on further down, after the header fields are filled.
            bool devisePasParDefaut = false;
            if (comm.IdDevise != paramComptable.IdDeviseDefaut)
                devisePasParDefaut = true;

            Entites.Transaction bv = null;
            // A positive reference links the order to a sales transaction: the transaction is
            // loaded, its id is copied into comm, and the total already paid on it is shown as a
            // deposit message in lblTransportNegocier.
            if (comm.ReferenceRensatix > 0)
            {
                bv = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(commande, comm.ReferenceRensatix);
                comm.IdTransaction = bv.IdTransaction;


                decimal totalDeja = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParTransac(commande, bv.IdTransaction);
                string msgDeja;
                if (Langue.IsAnglais())
                    msgDeja = "This transaction includes " + totalDeja.ToString("C") + "deposit";
                else
                    msgDeja = "Un dépôt de " + totalDeja.ToString("C") + " est inclus dans ce dossier";
                lblTransportNegocier.Text = msgDeja;
            }

            // The user label falls back to the logged-in user's name when the order's user id
            // finds no record.
            Entites.Usager u = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, commandeEnCours.Usager);
            if (u != null)
                lblUsager.Text = u.NomUsager;
            else
                lblUsager.Text = Auth.Usager.NomUsager;

            // The seller is looked up in this order: the order's own seller when its id is
            // positive, otherwise the seller recorded on the linked transaction. When neither is
            // found, both seller fields stay blank after the resets below.
            Entites.Usager u2 = null;
            if (commandeEnCours.Vendeur > 0)
                u2 = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, commandeEnCours.Vendeur);

            if (u2 != null)
            {
                txtVendeur.Text = u2.NoVendeur;
                lblNomVendeur.Text = u2.Prenom + " " + u2.Nom;
            }
            else
            {
                txtVendeur.ResetText();
                lblNomVendeur.ResetText();
                if (bv != null)
                    u2 = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, bv.IdUsagerVendeur);
                if (u2 != null)
                {
                    txtVendeur.Text = u2.NoVendeur;
                    lblNomVendeur.Text = u2.Prenom + " " + u2.Nom;
                }
            }

            if (Langue.IsAnglais())
                lblIdCommande.Text = "# of purchase order : " + comm.NoCommande;
            else
                lblIdCommande.Text = "No. de Commande : " + comm.NoCommande;
            // The branch combo is selected by branch name, found through the branch number stored
            // on the order.
            cmboxSuccursaleActive.SelectedItem = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == comm.IdSuccursale).nom;
            txtDateCommande.Text = comm.Date.ToLongDateString();
            // For a linked order, the number label is underlined with a hand cursor, seller and
            // product entry are locked, single-line import from the transaction is enabled and the
            // general import is disabled; an unlinked order gets the opposite settings.
            if (comm.ReferenceRensatix > 0)
            {
                Font fInfo = new Font(lblIdCommande.Font, FontStyle.Underline);
                lblIdCommande.Font = fInfo;
                lblIdCommande.Cursor = Cursors.Hand;
                txtVendeur.Enabled = false;
                btnAfficherUsager.Enabled = false;

                txtProduit.Enabled = false;
                btnRechercheProduit.Enabled = false;

                qImporterLigne.Enabled = true;
                qImporter.Enabled = false;
            }
            else
            {
                Font fInfo = new Font(lblIdCommande.Font, FontStyle.Regular);
                lblIdCommande.Font = fInfo;
                lblIdCommande.Cursor = Cursors.Default;
                txtVendeur.Enabled = true;

                txtProduit.Enabled = true;
                btnRechercheProduit.Enabled = true;
                qImporterLigne.Enabled = false;
                qImporter.Enabled = true;
            }
            // remplir toutes les infos concernant la commande

            txtPrepose.Text = comm.NomPrepose;
            txtCommentaire.Text = comm.Commentaire;
            txtFacture.Text = comm.ReferenceFournisseur;

            cmbDevise.SelectedValue = comm.IdDevise;
            // The rate is shown with ten decimals, so 1.3456 becomes 1.3456000000; a missing rate
            // leaves the box empty.
            txtTauxChange.Text = comm.ExchangeRate.HasValue ? comm.ExchangeRate.Value.ToString("N10") : String.Empty;

            // The handler is detached while Checked is set, so loading an order does not run
            // chkCommandeConfirme_CheckedChanged; it is attached again right after.
            chkCommandeConfirme.CheckedChanged -= new EventHandler(chkCommandeConfirme_CheckedChanged);
            chkCommandeConfirme.Checked = comm.Confirme;
            chkCommandeConfirme.CheckedChanged += new EventHandler(chkCommandeConfirme_CheckedChanged);


            // Only the box for the known send mode is checked, and the other boxes keep their
            // current state; for any other mode all three boxes are cleared.
            if (comm.CommandeEnvoyerPar == CommandeFournisseur.EnvoyerPar.courriel)
                chkParCourriel.Checked = true;
            else if (comm.CommandeEnvoyerPar == CommandeFournisseur.EnvoyerPar.telephone)
                chkParTelephone.Checked = true;
            else if (comm.CommandeEnvoyerPar == CommandeFournisseur.EnvoyerPar.portail)
                chkParPortail.Checked = true;
            else
            {
                chkParCourriel.Checked = false;
                chkParTelephone.Checked = false;
                chkParPortail.Checked = false;
            }

            // Only a foreign-currency order changes deviseSelectionner and calls SwitchDevise; a
            // default-currency order leaves the current selection as it is.
            if (devisePasParDefaut)
            {
                deviseSelectionner = DeviseSelectionner.deviseEtrangere;
                SwitchDevise(null, null);
            }



            // Detail lines are read for the current order and supplier. Totals are always computed
            // with the foreign-currency option, while the grand total comes from CalculerTotal
            // rather than from tots.
            List<DetailCommande> lstDetail = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetLstDetailPourAffichage(commande, commandeEnCours.Id, GetIdFournisseur());
            CommandeFournisseur.stTotaux tots = Methodes.CalculerTotauxCommande2(comm, lstDetail, grTaxe, DeviseSelectionner.deviseEtrangere);
            txtSousTotal.Text = tots.SousTotal.ToString("C");
            txtFraisFixe.Text = comm.FraisFixe.ToString("C");
            txtTransport.Text = tots.Provision.ToString("C");
            txtTotalTaxe1.Text = tots.Taxe1.ToString("C");
            txtTotalTaxe2.Text = tots.Taxe2.ToString("C");
            txtTotal.Text = CalculerTotal().ToString("C");

            // The address list is rebuilt before an address is selected, so the selection below
            // points to current entries.
            InitialiserCmbAdresseLivraison();

            // A saved delivery address selects its entry and fills the three text lines. Without
            // one, the entry flagged Default in the address list is selected, or the first entry
            // when none is flagged.
            Entites.CommandeFournisseur.AdresseLivraison adr = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetAdresseLivraison(commande, comm.Id);
            
                if (adr != null)
                {
                    cmbAdresseLivraison.SelectedValue =adr.IdAdresseLivraison;
                    txtAdresseLivraison.Text = adr.AdresseLivraison1;
                    txtAdresseLivraison2.Text = adr.AdresseLivraison2;
                    txtAdresseLivraison3.Text = adr.AdresseLivraison3;
                }
                else
                {
                    List<Entites.Parametre.AdresseLivraison> lstAdr = Singleton.GetInstance.GetDatabase2.GetAdresseLivraison.GetLstAdrLivraison(commande);
                    Entites.Parametre.AdresseLivraison adrDefaut = lstAdr.Find(a => a.Default.HasValue && a.Default.Value == true);
                    if(adrDefaut!=null)
                        cmbAdresseLivraison.SelectedValue = adrDefaut.IdAdresseLivraison;
                    else
                        cmbAdresseLivraison.SelectedIndex = 0;
                }


            // An order that is confirmed or already posted to accounting has its address and
            // shipping combos locked.
            if (chkCommandeConfirme.Checked || Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.EstComptabilise(commande, comm.Id))
            {
                cmbAdresseLivraison.Enabled = false;
                cmbAdresseExpedition.Enabled = false;
                EnableAdresseLivraison(false);
            }
            else
            {
                cmbAdresseExpedition.Enabled = true;
                cmbAdresseLivraison.Enabled = true;
                EnableAdresseLivraison(true);
            }

            // The shipping-mode handler is detached while the stored mode is selected, so loading
            // does not run cmbAdresseExpedition_SelectedIndexChanged.
            cmbAdresseExpedition.SelectedIndexChanged -= cmbAdresseExpedition_SelectedIndexChanged;
            cmbAdresseExpedition.SelectedValue = (int)comm.ModeExpedition;
            cmbAdresseExpedition.SelectedIndexChanged += cmbAdresseExpedition_SelectedIndexChanged;
            txtCommentaireExpedition.Text = comm.CommentaireExpedition;
            // Delivery to the client or to a branch shows the address-configuration label and
            // enables the address fields, and every other mode disables them. Because this runs
            // after the confirmation check above, it sets the final state of those fields.
            if (comm.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonclient || comm.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonsuccursale)
            {

                lblConfigurerAdresseExpedition.Visible = true;
                EnableAdresseLivraison(true);
            }
            else
            {
                lblConfigurerAdresseExpedition.Visible = false;
                EnableAdresseLivraison(false);

            }





            // externe shows the transaction lines and turns off line import; historique shows the
            // saved order lines read above; interne shows the transaction lines only when some
            // were given, and otherwise leaves the grid as it was.
            if (provenance == Provenance.externe)
            {
                qImporterLigne.Enabled = false;
                AfficherDetail(lstDetailTr);

            }
            else if (provenance == Provenance.historique)
            {
                AfficherDetail(lstDetail);
            }
            else if (provenance == Provenance.interne)
            {
                if (lstDetailTr != null && lstDetailTr.Count > 0)
                    AfficherDetail(lstDetailTr);
            }




            qToolActivite.Enabled = true;

            // Runs last, after all header fields and lines are in place.
            LoadStatutCommande(commande);

        }

        /// <summary>
        /// Any line with an ordered quantity above zero locks branch, currency and exchange rate,
        /// so those can change only on an order with nothing ordered yet. For example, lines with
        /// quantities 0 and 3 lock them, and lines that are all zero unlock them.
        /// </summary>
        private void AfficherDetail(List<DetailCommande> lst)
        {
            // Afficher les details et determiner les differents BV lies a la commande
            if (lst.Count(c => c.qteCommande > 0) > 0)
            {
                cmboxSuccursaleActive.Enabled = false;
                cmbDevise.Enabled = false;
                txtTauxChange.Enabled = false;
                btnTauxActuel.Enabled = false;
            }
            else
            {
                cmboxSuccursaleActive.Enabled = true;
                cmbDevise.Enabled = true;
                txtTauxChange.Enabled = true;
                btnTauxActuel.Enabled = true;
            }

            // The grid is emptied and then given one blank row per line. This method writes no
            // cell values; it only keeps the list in detailsCommande alongside the rows, and an
            // empty list leaves the grid empty.
            dgvItem.Rows.Clear();
            detailsCommande = lst;
            if (detailsCommande.Count > 0)
            {
                dgvItem.Rows.Add(detailsCommande.Count);
                dgvItem.ClearSelection();
            }
        }
        /// <summary>
        /// Builds one DetailCommande per transaction line, followed by an instruction line when an
        /// instruction exists. It then passes the result to the other overload and marks the form
        /// as modified.
        /// </summary>
        private void AfficherDetail(List<Entites.Transaction.Detail> details_transac)
        {
            // Afficher les details et determiner les differents BV lies a la commande
            dgvItem.Rows.Clear();
            List<DetailCommande> lstAffichage = new List<DetailCommande>();
            foreach (Entites.Transaction.Detail d in details_transac)
            {
                DetailCommande d2 = new DetailCommande();
                // Both language descriptions take the single transaction description, and a
                // missing cost becomes zero.
                d2.LigneBV = d.Ligne.ToString();
                d2.Reference = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(d.IdTransaction);
                d2.SequenceBv = d.IdLigneTransaction;
                d2.DescriptionProduitAn = d.Description;
                d2.DescriptionProduitFr = d.Description;
                d2.cout = Convert.ToDouble(d.Cout.HasValue ? d.Cout.Value : default);
                d2.ProcedesAFabriquer = d.ProcedesAFabriquer;
                if (d.IdUniteMesure.HasValue)
                    d2.idUMesure = d.IdUniteMesure.Value;

                Entites.Categories cat = null;
                Entites.Produit prod = null;
                // Product, stock and category data are filled only when the line has a product id
                // that resolves to a product.
                if (d.IdProduit.HasValue)
                    prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(d.IdProduit.Value);
                if (prod != null)
                {
                    d2.idProduit = prod.id;
                    d2.Produit = prod.numero;
                    if (d.IdStock.HasValue)
                        d2.idStock = d.IdStock.Value;
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // The stock number is looked up only when the category's reservation mode
                    // generates stock and the line carries a stock id.
                    if (cat != null)
                    {
                        //'v. comparer le mode de reservation
                        if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                            if (d.IdStock.HasValue)
                            {
                                d2.NumeroStock = Stock.GetNumeroParId(d.IdStock.Value);
                            }
                    }
                    // A promotion price applies when its start date is set (not 0001-01-01) and
                    // has been reached, and then either no end date is set, today is not past the
                    // end date, or today is past the end but still within FinPromoCoutant. Only a
                    // positive CoutPromotion counts; otherwise promotion stays zero.
                    decimal promotion = default;
                    if (prod != null && prod.DuPromotion.Date != new DateTime(1, 1, 1).Date &&
                      DateTime.Now.Date >= prod.DuPromotion.Date)
                        if (prod.AuPromotion.Date == new DateTime(1, 1, 1).Date)
                        {
                            if (prod.CoutPromotion > 0)
                                promotion = Convert.ToDecimal(prod.CoutPromotion);
                        }
                        else if (DateTime.Now.Date <= prod.AuPromotion.Date)
                        {
                            if (prod.CoutPromotion > 0)
                                promotion = Convert.ToDecimal(prod.CoutPromotion);
                        }
                        else if (prod.FinPromoCoutant.HasValue && DateTime.Now.Date <= prod.FinPromoCoutant.Value.Date)
                        {
                            if (prod.CoutPromotion > 0)
                                promotion = Convert.ToDecimal(prod.CoutPromotion);
                        }
                    // A lower promotion replaces the cost: a cost of 12 with a promotion of 10
                    // gives 10. Otherwise, when the cost equals CoutPromotion and the last stock's
                    // purchase cost differs from promotion, that purchase cost is used: cost 10,
                    // CoutPromotion 10, an expired promotion (0) and a purchase cost of 11 give
                    // 11.
                    if (promotion > 0 && Convert.ToDecimal(d2.cout) > promotion)
                        d2.cout = Convert.ToDouble(promotion);
                    else
                    {
                        Entites.Stock stk = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                        if (Convert.ToDecimal(stk.coutAchat) != promotion && Convert.ToDecimal(d2.cout) == Convert.ToDecimal(prod.CoutPromotion))
                            d2.cout = stk.coutAchat;
                    }
                }
                // The quantity still to order is the quantity sold, minus the quantity shipped,
                // minus everything reserved across the four priority buckets. For example, sold
                // 10, shipped 2 and reserved 3 gives 5.
                Entites.GetDatabase.StructPriorite prio = Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(d.IdLigneTransaction);
                decimal qteReservee = prio.enmain + prio.encommande + prio.entransfert + prio.aucune;
                decimal calcul = (d.QteVendue.Value - (d.QteExpedie.HasValue ? d.QteExpedie.Value : default)) - qteReservee;

                // A separate connection is opened for each line to read how much has already been
                // ordered for it, and it is closed and disposed right after.
                Connexion cnx = new Connexion(true);
                cnx.MySqlCommande.Connection.Open();
                decimal qtePrevuPourCommande = d.QteVendue.Value - Singleton.GetInstance.GetDatabase2.GetCommande.GetQteCommandeParSequenceBv(cnx.MySqlCommande, d.IdLigneTransaction);
                // The amount left to order caps the result only when it is positive and smaller.
                // With 10 sold and 7 already ordered, 3 is left, so 5 becomes 3; with 10 already
                // ordered, nothing is left and the 5 is kept.
                if (calcul > qtePrevuPourCommande && qtePrevuPourCommande > 0)
                    calcul = qtePrevuPourCommande;
                cnx.MySqlCommande.Connection.Close();
                cnx.Dispose();

                d2.ACommander = calcul;

                // The expected delivery date is set only when the line has a required date.
                DateTime? dateRequise = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDateRequiseParIdLigneTransac(d.IdLigneTransaction);
                if (dateRequise.HasValue)
                    d2.dateLivraisonPrevue = dateRequise.Value;

                // An unprocessed order request whose status is a reservation at the supplier marks
                // the line as a supplier reservation; other statuses keep the default type.
                Entites.Transaction.DemandeCommande.Detail dmdDejaCommande = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeNonTraite(d.IdLigneTransaction);
                if (dmdDejaCommande != null)
                {
                    if (dmdDejaCommande.Statut == Entites.Transaction.Detail.Statut.aReserveChezFournisseur ||
                        dmdDejaCommande.Statut == Entites.Transaction.Detail.Statut.reserveChezFournisseur)
                        d2.TypeDeCommande = Entites.DetailCommande.Type.reserveChezFourn;
                }

                lstAffichage.Add(d2);

                Entites.Transaction.DemandeCommande.Detail dmd = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeParIdLigneTransac(d.IdLigneTransaction);
                // The request's instruction takes precedence over the line's special instruction.
                // The instruction line shares the transaction line id and is added right after its
                // product line.
                if ((dmd != null && !string.IsNullOrWhiteSpace(dmd.Instruction)) || !string.IsNullOrWhiteSpace(d.InstructionSpeciale))
                {
                    DetailCommande d3 = new DetailCommande();
                    if (dmd != null && !string.IsNullOrWhiteSpace(dmd.Instruction))
                        d3.Instruction = dmd.Instruction;
                    else
                        d3.Instruction = d.InstructionSpeciale;

                    d3.SequenceBv = d.IdLigneTransaction;
                    d3.TypeDeLigne = DetailCommande.TypeLigne.instruction;
                    lstAffichage.Add(d3);
                }

            }
            if (lstAffichage.Count > 0)
            {
                cmboxSuccursaleActive.Enabled = false;
            }

            // Handing off to the list overload fills the grid and sets the branch, currency and
            // rate locks again from the built lines.
            AfficherDetail(lstAffichage);
            isModify = true;
        }
        /// <summary>
        /// Picks the supplier's tax group and falls back to a default group when the supplier has
        /// none or its group holds no taxes. It writes the tax names and rates into the shared
        /// taxe1/taxe2 fields and the total labels, and does nothing without a current supplier.
        /// </summary>
        private void AttribuerGroupTaxe()
        {
            if (fournisseurEnCours == null)
                return;


            Comptabilite.Taxe.Groupe grpTaxe = null;
            if (fournisseurEnCours.IdTaxeGroupe.HasValue)
                grpTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(fournisseurEnCours.IdTaxeGroupe.Value);
            if (grpTaxe == null || !(grpTaxe.LstTaxes.Count > 0))
            {
                // The fallback depends on the accounting management setting: in every mode except
                // the one tested here, the supplier's payable account supplies the default group;
                // in that mode, the group number stored in the parameters is used.
                Entites.Parametre param = new Entites.Parametre(null, null, true);
                if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
                {
                    Comptabilite.Payable pay = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fournisseurEnCours.IdPayable);
                    grpTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(pay.IdGroupeTaxeDefaut);
                }
                else
                    grpTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(param.NoGroupeTaxeDefaut);
            }
            // One tax fills the first slot and clears the second, and two taxes fill both slots in
            // list order.
            if (grpTaxe.LstTaxes.Count == 1)
            {
                taxe1 = grpTaxe.LstTaxes[0].Abreviation;
                taxe1Rate = grpTaxe.LstTaxes[0].Taux;
                taxe2 = string.Empty;
                taxe2Rate = default;
            }
            else if (grpTaxe.LstTaxes.Count == 2)
            {
                taxe1 = grpTaxe.LstTaxes[0].Abreviation;
                taxe1Rate = grpTaxe.LstTaxes[0].Taux;
                taxe2 = grpTaxe.LstTaxes[1].Abreviation;
                taxe2Rate = grpTaxe.LstTaxes[1].Taux;
            }
            // When the first tax in the group has Ordre 2, the slots are swapped so the other tax
            // becomes taxe1. For example, a group listing A (order 2) and then B (order 1) shows B
            // as taxe1 and A as taxe2.
            if (grpTaxe.LstTaxes[0].Ordre == 2)
            {
                string temp = taxe1;
                decimal rateTemp = taxe1Rate;
                taxe1 = taxe2;
                taxe1Rate = taxe2Rate;
                taxe2 = temp;
                taxe2Rate = rateTemp;
            }
            lblTotalTaxe1.Text = taxe1;
            lblTotalTaxe2.Text = taxe2;
        }
        /// <summary>
        /// Makes the same choice as AttribuerGroupTaxe but reads through the given command and
        /// always falls back to the default group of the supplier's payable account. It returns the
        /// chosen group so the caller can pass it on for the totals, and returns null when there is
        /// no current supplier.
        /// </summary>
        private Comptabilite.Taxe.Groupe AttribuerGroupTaxe2(MySqlCommand commande)
        {
            if (fournisseurEnCours == null)
                return null;

            Comptabilite.Taxe.Groupe grpTaxe = null;

            if (fournisseurEnCours.IdTaxeGroupe.HasValue)
                grpTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, fournisseurEnCours.IdTaxeGroupe.Value);
            if (grpTaxe == null || !(grpTaxe.LstTaxes.Count > 0))
            {
                Comptabilite.Payable pay = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(commande, fournisseurEnCours.IdPayable);
                grpTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, pay.IdGroupeTaxeDefaut);
            }
            if (grpTaxe.LstTaxes.Count == 1)
            {
                taxe1 = grpTaxe.LstTaxes[0].Abreviation;
                taxe1Rate = grpTaxe.LstTaxes[0].Taux;
                taxe2 = string.Empty;
                taxe2Rate = default;
            }
            else if (grpTaxe.LstTaxes.Count == 2)
            {
                taxe1 = grpTaxe.LstTaxes[0].Abreviation;
                taxe1Rate = grpTaxe.LstTaxes[0].Taux;
                taxe2 = grpTaxe.LstTaxes[1].Abreviation;
                taxe2Rate = grpTaxe.LstTaxes[1].Taux;
            }
            if (grpTaxe.LstTaxes[0].Ordre == 2)
            {
                string temp = taxe1;
                decimal rateTemp = taxe1Rate;
                taxe1 = taxe2;
                taxe1Rate = taxe2Rate;
                taxe2 = temp;
                taxe2Rate = rateTemp;
            }
            lblTotalTaxe1.Text = taxe1;
            lblTotalTaxe2.Text = taxe2;

            return grpTaxe;
        }
        /// <summary>
        /// Resets the product entry panel to a blank state: the inventory tab is selected, text
        /// boxes and combos are cleared, and flags and extra buttons are reset. The grid and the
        /// transport-cost box are re-enabled only outside consultation mode, so a read-only view
        /// stays read-only.
        /// </summary>
        private void ViderDetail()
        {

            customTabCtrl2.SelectedTab = tabInventaire;
            txtProduit.ResetText();
            lblFournisseurProduit.ResetText();
            cmboxCategorie.SelectedIndex = -1;
            cmboxUVente.SelectedIndex = -1;
            txtDescription.ResetText();
            txtEtiquette.ResetText();
            txtStyle.ResetText();
            txtCouleur.ResetText();
            txtQtePrBoite.ResetText();
            txtNbreBoiteParPalette.ResetText();
            txtLongueur.ResetText();
            txtLargeur.ResetText();
            txtEpaisseur.ResetText();
            txtCouvrance.ResetText();
            txtCommande.ResetText();
            txtCout.ResetText();
            txtFraisTransport.ResetText();
            txtPrixVente.ResetText();


            // The date control's entered text, stored date text and own text are cleared here; its
            // inner text box is cleared further down.
            chdDateReception.DateTexte = String.Empty;
            chdDateReception.DateSaisie = String.Empty;
            chdDateReception.ResetText();

            dgvItem.ClearSelection();
            if (!consultation)
                dgvItem.Enabled = true;

            lblFournisseurProduit.BackColor = Util.GetNonSelectionnableTxtBoxCouleur;
            lblDescriptionFraisFixe.ResetText();
            dgvInventaire.Rows.Clear();
            txtPiedCarreTotal.ResetText();
            txtMultipleDe.ResetText();
            txtDernierPrixPayer.ResetText();
            txtDateDernierPrixPayer.ResetText();
            txtEscomptePerso.ResetText();
            txtEscompteSuppPerso.ResetText();
            txtPrixNetPerso.ResetText();
            chkBoiteComplete.Checked = false;
            chkMultipleDe.Checked = false;
            chdDateReception.txtDate.ResetText();
            if (!consultation)
                txtFraisTransport.Enabled = true;
            cmboxUMesure.SelectedIndex = -1;
            chkBackOrder.Checked = false;
            chkAvisera.Checked = false;
            ajusterSelonDispo = false;
            // The delivery mode goes back to its first entry rather than to no selection.
            cmbModeLivraison.SelectedIndex = 0;
            txtDescription.BackColor = SystemColors.Window;
            txtProduit.BackColor = SystemColors.Window;
            chkResChezFourn.Checked = false;
            qToolProchainSuivi.Visible = false;
            qToolProchainSuivi.Title = "";
            lblCommande.Cursor = Cursors.Default;
            lblCommande.Font = fdefault;
            lblCommande.ForeColor = SystemColors.ControlText;
            btnEnregistrerEtGenererNouveauStock.Visible = false;
            btnEnregistrementSupplementaire.Visible = false;
            txtPoid.ResetText();
            cmbPoid.SelectedIndex = -1;
            lblMsgCommandeConvertie.Visible = false;
            lblMSRP.Visible = false;
            lblQteDisponibleFournisseur.Visible = false;
        }

        // Initial recherche fournisseur
        private void btnFrmRecherche_Click(object sender, EventArgs e)
        {
            // The search dialog is modal. Only when a supplier is picked is its number written
            // back and the validation handler run directly, with null arguments, since the handler
            // reads neither.
            frmRechercheFournisseur f = new frmRechercheFournisseur(false, false, false, false);
            f.ShowDialog();
            if (f.FournisseurSelectionne != null)
            {
                txtFournisseur.Text = f.FournisseurSelectionne.Numero;
                txtFournisseur_Validating(null, null);
            }
        }



        /// <summary>
        /// The change is skipped when the box is empty, when no order is loaded, or when the number
        /// matches the order's current supplier. The CancelEventArgs is never used, so focus is
        /// never held back.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                return;
            if (commandeEnCours == null)// this mean a new command
                return;
            if (commandeEnCours.Fournisseur == txtFournisseur.Text) // The same so no need to 
                return;
            // A supplier that is found becomes fournisseurEnCours before synchronisation; the
            // supplier card and the tax group are then refreshed and its number is stored on the
            // order. An unknown number clears the supplier panel.
            Comptabilite.Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
            if (f != null)
            {
                fournisseurEnCours = f;
                EnableSynchronisationAuFournisseur();
                RemplirCarteFournisseur(f, true);
                if (fournisseurEnCours != null)
                {
                    AttribuerGroupTaxe(); // call a method to Calculate Taxe
                    commandeEnCours.Fournisseur = f.Numero;
                }

                txtFournisseur.BackColor = SystemColors.Window;
            }
            else
            {
                ViderFournisseur();
            }
        }
        /// <summary>
        /// Clears the supplier panel, gives the number box the color from Util.GetCouleurTextbox
        /// and removes the supplier from the order. fournisseurEnCours is set to null before
        /// EnableSynchronisationAuFournisseur runs, and the sync menu item is then disabled
        /// explicitly.
        /// </summary>
        private void ViderFournisseur()
        {
            txtFournisseur.BackColor = Util.GetCouleurTextbox;
            lblNomFournisseur.ResetText();
            lblFournisseurRessource.ResetText();
            lblFournisseurAdr.ResetText();
            lblFournisseurTelephone.ResetText();
            lblFournisseurTelecopieur.ResetText();
            lblFournisseurWeb.ResetText();
            fournisseurEnCours = null;
            EnableSynchronisationAuFournisseur();
            qitmSynchroniserFournisseur.Enabled = false;
            if (commandeEnCours != null)
                commandeEnCours.Fournisseur = String.Empty;

        }


    }
}
