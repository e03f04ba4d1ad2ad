/*
 * Bills the open sales transaction when the ribbon's invoice item is activated, writing the
 * invoice, its lines, a contractual holdback, tracking entries, the customer accounting entry and
 * CRM follow-up updates. The form's shared state drives it: lstDetail (one entry per grid row),
 * lstLignesEnsembleDetail (the detail lines inside groups), transactionEnCours, typeEnCours and
 * the caption of qitmFacturer. That caption acts as a mode flag: after the progressive choice it
 * is renamed so that the next click bills only the ticked lines. Every write goes through one
 * MySQL transaction on a single connection and is committed only at the end of the progressive or
 * the global branch. The early exits either roll back or return without committing.
 */
namespace RENSATIX
{
    using RENSATIX.Comptabilite;
    using RENSATIX.Entites;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Works in a fixed order: pending edits are saved, invoices handled by other tools are
        /// refused, a transaction is opened, the form's copy is checked against the database, and
        /// sales GL accounts are checked. Next come the invoicing mode, the exchange rate, the
        /// accounting period and the credit limit. The code then splits: lines ticked in the
        /// Facturer column go to a progressive invoice, and when none are ticked every uninvoiced
        /// line goes to a global invoice. Each step can stop the whole action, so the order of
        /// these checks decides which message the user sees first.
        /// </summary>
        private void qitmFacturer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // A non-null detailEnCours means a line is still being typed in the entry area. It is
            // pushed into the grid first so that lstDetail, read by every later step, already
            // holds it when totals and eligibility are computed.
            if (this.detailEnCours != null)
                //1. Sauvegarder les infos en cours dans Dgv
                ReinitialiserNouvelleLigne(String.Empty, true);

            // Ends a pending grid edit so that a value still held by the editing control, such as
            // a check box just ticked in the Facturer column, is applied before the lines are
            // read.
            if (dgvDetail.IsCurrentCellDirty)
                dgvDetail.EndEdit();

            // The header is saved before any database transaction is opened. If that save fails,
            // invoicing stops and nothing else is attempted.
            if (this.isModify) // vérifier si entete a besoin à etre enregistrer
                if (!EnregistrerEnteteTransaction())
                    return;

            //2. Enregistrer les infos dans la DB(inventaire et autres)
            //3. Vérifier si la transaction a été sauvegardée entre temps
            using (Connexion c = new Connexion(true))
            {
                // The connection is opened by hand. Most exit paths below close it explicitly, and
                // the last line of the using block closes it on the normal path.
                c.MySqlCommande.Connection.Open();

                // These two refusals run before BeginTransaction, so stopping here needs no
                // rollback. A transaction billed through the multi-transaction tool or the custom
                // invoicing tool is never billed from this window.
                if (Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.EstMultiFacturation(c.MySqlCommande, this.transactionEnCours.IdTransaction))
                {
                    // Every user message in this method is chosen with Langue.IsAnglais(), with
                    // English or French text and the same "Attention" caption.
                    string message = Langue.IsAnglais() ?
                        "This purchase agreement is invoiced through the multi-transaction invoicing tool. You cannot invoice this purchase agreement directly." : "Ce bon de vente est facturé à travers l'outil de facturation multi-transaction. Vous ne pouvez pas facturer directement ce bon de vente.";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                else if (Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.EstFacturationPersonnaliser(c.MySqlCommande, this.transactionEnCours.IdTransaction))
                {
                    string message = Langue.IsAnglais() ?
                        "This purchase agreement is invoiced through the custom invoicing tool. You cannot invoice this purchase agreement directly." : "Ce bon de vente est facturé à travers l'outil web de facturation personnalisée. Vous ne pouvez pas facturer directement ce bon de vente.";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                // From here on, each database call that receives c.MySqlCommande joins this
                // transaction. Nothing written below is kept unless trans.Commit is reached in one
                // of the two branches.
                using (var trans = c.MySqlCommande.Connection.BeginTransaction())
                {
                    // The transaction must be attached to the shared command before any query
                    // runs, so that reads and writes below see the same uncommitted state.
                    c.MySqlCommande.Transaction = trans;

                    // VerifierTransactionAJour2 returning false means the form no longer matches
                    // the database. The method then returns without committing, so nothing is
                    // billed from an outdated copy.
                    if (!this.VerifierTransactionAJour2(c.MySqlCommande, true))
                        return; // la transaction n'est plus synchro avec base de donnée, je veux ne plus faire la facturation logiquement car pas la dernière version. 

                    // Keyed by IdCategorie, so a category shared by many lines is reported once.
                    // For example, five lines in category 12 with no sales account add a single
                    // entry.
                    var dicCategoriesSansCompteGl = new Dictionary<int, Entites.Categories>();

                    // A line's category counts as missing a sales GL account when IdCompteGLVente
                    // is zero or negative. Lines with no category are ignored by this check.
                    foreach (var detailTemp in this.lstDetail)
                    {
                        if (detailTemp.Categorie != null && detailTemp.Categorie.IdCompteGLVente <= 0 && !dicCategoriesSansCompteGl.ContainsKey(detailTemp.Categorie.IdCategorie))
                            dicCategoriesSansCompteGl.Add(detailTemp.Categorie.IdCategorie, detailTemp.Categorie);
                    }

                    if (this.lstLignesEnsembleDetail != null)
                    {
                        // Only group inner detail lines whose IdLigneTransaction is not already a
                        // detail row of lstDetail are scanned, so that a line visible in both
                        // lists is checked once.
                        foreach (var detailTemp in lstLignesEnsembleDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail &&
                            this.lstDetail.Find(dt => dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && dt.IdLigneTransaction == d.IdLigneTransaction) == null))
                        {
                            if (detailTemp.Categorie != null && detailTemp.Categorie.IdCompteGLVente <= 0 && !dicCategoriesSansCompteGl.ContainsKey(detailTemp.Categorie.IdCategorie))
                                dicCategoriesSansCompteGl.Add(detailTemp.Categorie.IdCategorie, detailTemp.Categorie);
                        }
                    }

                    // A single category without a sales GL account blocks invoicing for the whole
                    // transaction, whatever mode would have been chosen.
                    if (dicCategoriesSansCompteGl.Count > 0)
                    {
                        //je defais lescheangement deja fait pour ne pas verifier deux fois la synchro
                        trans.Rollback();
                        c.MySqlCommande.Connection.Close();

                        string categories = Langue.IsAnglais() ?
                            "The categories below are not associated with a general ledger account for sales. You need to configure the missing Ledger Account from the \"Product Categories\" window in the \"Settings\" menu\n" : "Les catégories ci-dessous ne sont pas associées à un compte de grand livre pour les ventes. Vous devez enregistrer les comptes de grand livre manquant à partir de la fenêtre \"Catégorie de produit\" du menu \"Paramètres\".\n";

                        // Appends one line per missing category, using the English or French
                        // description to match the interface language.
                        foreach (var stCategorie in dicCategoriesSansCompteGl)
                        {
                            categories += String.Format("\n{0}", Langue.IsAnglais() ? stCategorie.Value.DescriptionAn : stCategorie.Value.DescriptionFr);
                        }
                        MessageBox.Show(categories, "Attention");
                        return;
                    }

                    // The caption is the mode flag. Any caption other than "Invoice" or "Facturer"
                    // means this is a first click, so the user picks a mode. Once the progressive
                    // step has renamed the caption, the dialog is skipped and execution falls
                    // through to billing the ticked lines.
                    if (this.qitmFacturer.Title != "Invoice" && this.qitmFacturer.Title != "Facturer")
                    {
                        frmChoixFacturation f = new frmChoixFacturation(this.transactionEnCours.IdTransaction);
                        f.ShowDialog();

                        // Only the global choice keeps using the open transaction. Every other
                        // choice rolls back and closes here, because those paths either stop or
                        // work through calls that do not take this command.
                        if (f.ChoixSelectionne != frmChoixFacturation.Choix.globale)
                        {
                            trans.Rollback();
                            c.MySqlCommande.Connection.Close();
                        }

                        // Cancel stops at once. Global leaves the switch and continues below with
                        // the same transaction. Flat-rate and progressive both end with a return
                        // inside their case.
                        switch (f.ChoixSelectionne)
                        {
                            case frmChoixFacturation.Choix.annuler:
                                return;
                            case frmChoixFacturation.Choix.globale:
                                break;
                            // Flat-rate invoicing runs entirely in its own dialog. The database
                            // calls here use GetDatabase without the shared command, because the
                            // transaction was already rolled back.
                            case frmChoixFacturation.Choix.forfaitaire:
                                // A transaction holding even one non-taxable product cannot be
                                // billed at a flat rate, so the dialog is not opened.
                                if (Entites.Singleton.GetInstance.GetDatabase.GetFacturation.TransactionAvecProduitNonTaxables(this.transactionEnCours.IdTransaction))
                                {
                                    string message = "Il n'est pas possible de faire de la facturation forfaitaire car votre transaction contient des produits non taxables";
                                    if (Langue.IsAnglais())
                                        message = "It is not possible to do flat rate billing because your transaction contains tax free items";
                                    MessageBox.Show(message, "Attention");
                                    return;
                                }

                                // The dialog receives the subtotal parsed from txtSousTotal and
                                // the invoice list currently bound to cmbFacture. It therefore
                                // works from what the form shows, not from a fresh database read.
                                frmFactureForfaitaire frmFact = new frmFactureForfaitaire(transactionEnCours.IdTransaction, typeEnCours, Methodes.champDecimal(txtSousTotal.Text), Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(this.transactionEnCours.IdClient), (List<Entites.Transaction.Facture>)cmbFacture.DataSource);
                                frmFact.ShowDialog();
                                // When the dialog asks for a refresh, the whole transaction is
                                // reloaded and nothing else is logged here.
                                if (frmFact.RafraichirTransaction)
                                {
                                    this.RafraichirTransaction();
                                    return;
                                }
                                else if (frmFact.Facture != null && frmFact.Facture != string.Empty)
                                {
                                    // A tracking entry records the invoice action with the number
                                    // returned by the dialog. A second entry follows only when
                                    // someone authorised the invoice.
                                    Entites.SuiviTransaction.Entete est = new Entites.SuiviTransaction.Entete(DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, frmFact.Facture);
                                    est.Facture = frmFact.Facture;
                                    est.Insert();

                                    if (frmFact.AutorisePar > 0)
                                    {
                                        Entites.SuiviTransaction.Entete est3 = new Entites.SuiviTransaction.Entete(DateTime.Now, this.transactionEnCours.IdTransaction, frmFact.AutorisePar, Entites.SuiviTransaction.ActionPosee.autorisePar, this.transactionEnCours.IdSuccursale, frmFact.Facture);
                                        est3.Facture = frmFact.Facture;
                                        est3.Insert();
                                    }
                                    // transactionEnCours is reloaded after the dialog wrote to the
                                    // database, so the type test below sees whether the sales
                                    // order was turned into an invoice.
                                    transactionEnCours = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(this.transactionEnCours.IdTransaction);
                                    //afficher facture si elle se genere
                                    if (this.typeEnCours == Entites.Transaction.TypeDeTransaction.bonDeVente && this.transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture)
                                    {
                                        // typeEnCours is changed before AfficherFacture, so the
                                        // form switches to invoice display only when a sales order
                                        // actually became an invoice.
                                        this.typeEnCours = Entites.Transaction.TypeDeTransaction.facture;
                                        this.AfficherFacture();
                                    }
                                    //rafraichir cmbfacture et selectionner la derniere ajouter
                                    Entites.Transaction.Facture f1 = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(frmFact.Facture);
                                    // The new invoice is read by its number before the combo is
                                    // reloaded. Its IdFacture then selects it in the refreshed
                                    // list.
                                    this.ChargerCmbFacture();
                                    this.cmbFacture.SelectedValue = f1.IdFacture;
                                }
                                return; //sortir complètement si on revient avec une facturation forfaitaire.
                            // Progressive mode bills nothing yet. It turns eligible rows' Facturer
                            // cells into check boxes so the user can tick lines, then renames the
                            // caption so the next click bills them.
                            case frmChoixFacturation.Choix.progressive:
                                //on va checkbox qui sont possible detre facturer.    
                                if (this.dtlCodeAjustementRetour != null)
                                {
                                    // The held-aside return-adjustment line is appended and the
                                    // grid refilled, so that grid rows again match lstDetail
                                    // indexes. The check-box code below relies on that match
                                    // through IndexOf.
                                    this.lstDetail.Add(this.dtlCodeAjustementRetour);
                                    this.RemplirTblDetail(false, 0, true);
                                }

                                // Only detail and group rows can be billed. Comment, text and
                                // other row types keep their original Facturer cell.
                                foreach (var dtl in this.lstDetail)
                                {
                                    if (dtl.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail && dtl.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble)
                                        continue;

                                    if (dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble)
                                    {
                                        // A group whose status text reads "facturé" or "billed" in
                                        // any letter case gets no check box. Any other group can
                                        // be ticked, and its inner lines are filtered later by
                                        // PeutSelectionne.
                                        if (dtl.StrStatut.ToLower() == "facturé" || dtl.StrStatut.ToLower() == "billed")
                                            continue;

                                        //on va mettre checkbox car elle va contenir des ligne qui pretes a etre facturer
                                        int index = this.lstDetail.IndexOf(dtl);
                                        // A replacement cell starts with default style. The back
                                        // colour is copied over so the row keeps its status
                                        // colouring, and ReadOnly is cleared so the box can be
                                        // ticked.
                                        Color couleurCell = dgvDetail.Rows[index].Cells[this.ColFacturer.Name].Style.BackColor;
                                        dgvDetail.Rows[index].Cells[this.ColFacturer.Name] = new DataGridViewCheckBoxCell();
                                        dgvDetail.Rows[index].Cells[this.ColFacturer.Name].Style.BackColor = couleurCell;
                                        dgvDetail.Rows[index].Cells[this.ColFacturer.Name].ReadOnly = false;
                                    }
                                    else
                                    {
                                        // A detail line that already carries a positive IdFacture
                                        // is already invoiced and gets no check box.
                                        if (dtl.IdFacture != null && dtl.IdFacture.Value > 0)
                                            continue;

                                        //on va mettre checkbox car elle va contenir des ligne qui pretes a etre facturer
                                        int index = this.lstDetail.IndexOf(dtl);
                                        Entites.Produit prod = null;
                                        Entites.Categories categ = null;

                                        // The product is looked up only for a positive IdProduit.
                                        // Its category then comes from the cached LstCategories2,
                                        // so free-text lines have no category.
                                        if (dtl.IdProduit != null && dtl.IdProduit.Value > 0)
                                            prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);

                                        if (prod != null)
                                            categ = Entites.Singleton.GetInstance.LstCategories2.Find(cc => cc.IdCategorie == prod.categorie);

                                        // With a category and a status list, a line is held back
                                        // when its category reserves stock and fewer units shipped
                                        // than sold (null counts as 0, so 5 sold and 3 shipped is
                                        // held back), or when it is an ordered service that is not
                                        // part of an order.
                                        if (categ != null && dtl.StatutEnCours != null)
                                        {
                                            if ((categ.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && ((dtl.QteExpedie == null ? 0 : dtl.QteExpedie) < (dtl.QteVendue == null ? 0 : dtl.QteVendue.Value))) ||
                                                (categ.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee && !dtl.FaitPartieDuneCommande()))
                                                continue;
                                        }
                                        else
                                        {
                                            //verification si la ligne actuelle comporte un statut (comme iletc..) ne mettre pas de checkbox
                                            if (dtl.StatutEnCours != null && dtl.StatutEnCours.Count(s => s != Entites.Transaction.Detail.Statut.aucun) > 0)
                                                continue;
                                        }

                                        // Same cell swap as for groups, keeping the back colour
                                        // and making the check box editable.
                                        Color couleurCell = dgvDetail.Rows[index].Cells[this.ColFacturer.Name].Style.BackColor;
                                        dgvDetail.Rows[index].Cells[this.ColFacturer.Name] = new DataGridViewCheckBoxCell();
                                        dgvDetail.Rows[index].Cells[this.ColFacturer.Name].Style.BackColor = couleurCell;
                                        dgvDetail.Rows[index].Cells[this.ColFacturer.Name].ReadOnly = false;
                                    }
                                }
                                //message pour fournir info sur comment utiliser la facturation progressive
                                if (Langue.IsAnglais())
                                {
                                    (this.qitmFacturer).Title = "Invoice";
                                    // The caption is now "Invoice" or "Facturer", which makes the
                                    // next activation skip the choice dialog and bill the ticked
                                    // rows.
                                    string message = "Please select the lines you wish to invoice from the \"Invoice\" column and then click the \"Invoice\" button";
                                    MessageBox.Show(message, "Attention");
                                }
                                else
                                {
                                    (this.qitmFacturer).Title = "Facturer";
                                    string message = "Veuillez sélectionner les lignes que vous désirez facturer à partir de la colonne \"Facturer\" et cliquer par la suite sur le bouton \"Facturer\"";
                                    MessageBox.Show(message, "Attention");
                                }

                                // The transaction was already rolled back at the choice step, so
                                // this return leaves the database untouched and only the grid and
                                // caption changed.
                                return;
                        }
                    }

                    // Stays null when the receivable uses the default currency. The accounting
                    // steps below receive null in that case.
                    decimal? tauxDeChange = null;
                    // Both parameter objects are read through the shared command inside the
                    // transaction. p is used later for the return-adjustment product and for
                    // DebloquerChamps2.
                    Parametre p = new Parametre(c.MySqlCommande);
                    Entites.Parametre.Comptabilite pComptabilite = new Entites.Parametre.Comptabilite(c.MySqlCommande);
                    // The receivable supplies the currency and the holdback account. An
                    // IdCompteRetenueContractuelle of zero or less disables the holdback in both
                    // branches.
                    Comptabilite.Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(c.MySqlCommande, this.transactionEnCours.IdRecevable);

                    //demander le taux de change si la devise du recevable est differente de la devise par defaut
                    if (recevable.IdDevise != pComptabilite.IdDeviseDefaut)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "Please enter the exchange rate for this invoice";
                        else
                            message = "Veuillez saisir le taux de change pour cette facture";
                        // The exchange-rate dialog appears only for a foreign-currency receivable.
                        // A returned rate of zero or less, for example from a closed dialog, rolls
                        // back and stops.
                        frmTauxDeChange frm = new frmTauxDeChange(recevable.IdDevise, message);
                        frm.ShowDialog();

                        if (frm.Taux <= 0)
                        {
                            trans.Rollback();
                            c.MySqlCommande.Connection.Close();
                            return;
                        }

                        tauxDeChange = frm.Taux;
                    }

                    // An accounting period must exist for today's date. Without one, no invoice is
                    // written and the user is sent to create a fiscal year.
                    Comptabilite.Exercice.Periode periode = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(c.MySqlCommande, DateTime.Now);

                    if (periode == null)
                    {
                        trans.Rollback();
                        c.MySqlCommande.Connection.Close();
                        string periodeMessage;
                        if (Langue.IsAnglais())
                            periodeMessage = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                        else
                            periodeMessage = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                        MessageBox.Show(periodeMessage, "Attention");
                        return;
                    }

                    // The lines ticked in the Facturer column. An empty list later selects the
                    // global branch, while any ticked line selects the progressive branch.
                    var lstFacturer = this.lstDetail.FindAll(d => d.Facturer);
                    // The client record is loaded through the command. It supplies the credit
                    // line, the discount flag, the holdback rate and the client's language for the
                    // holdback line.
                    Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(c.MySqlCommande, this.transactionEnCours.IdClient);
                    var autorisePar = 0;
                    // The credit line comes from the cached LstCredits by the client's IdCredit.
                    // When none is found or it is unlimited, the credit check is skipped and
                    // autorisePar stays 0.
                    var creditLigne = Entites.Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == client.IdCredit);
                    //Si ligne de credit n'est pas illimité on fait le calcul lie au credit.
                    if (creditLigne != null && creditLigne.TypeDeCredit != Comptabilite.Credit.Type.illimite)
                    {
                        decimal totalTransaction = 0;
                        // The amount checked against credit is either the ticked lines or, when
                        // none are ticked, every uninvoiced detail row of lstDetail. Group inner
                        // lines are not counted in either case.
                        if (lstFacturer.Count > 0)
                            totalTransaction = lstFacturer.Sum(dd =>
                            {
                                decimal qte = dd.QteVendue == null ? 0 : dd.QteVendue.Value;
                                decimal prix = dd.Prix == null ? 0 : dd.Prix.Value;
                                decimal escompte = dd.Escompte == null ? 0 : dd.Escompte.Value / 100;

                                // The discounted unit price is rounded first, then the line total.
                                // For example, price 19.99 at 15% gives 16.9915, rounded to 16.99,
                                // and quantity 3 gives 50.97. Midpoints round away from zero, so
                                // 2.345 becomes 2.35.
                                return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            });
                        else
                            totalTransaction = lstDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).Sum(dd =>
                            {
                                decimal qte = dd.QteVendue == null ? 0 : dd.QteVendue.Value;
                                decimal prix = dd.Prix == null ? 0 : dd.Prix.Value;
                                decimal escompte = dd.Escompte == null ? 0 : dd.Escompte.Value / 100;

                                return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            });

                        // The last argument and the "Total billed" label tell the dialog it is
                        // checking an invoice amount. The dialog also receives the shared command.
                        frmAutoriserCredit frmAutorisation = new frmAutoriserCredit(c.MySqlCommande, client, this.transactionEnCours.IdTransaction, totalTransaction, Langue.IsAnglais() ? "Total billed" : "Total facturé", true);
                        // ShowDialog is called only if the form was not disposed during
                        // construction. In either case its Action is read below.
                        if (!frmAutorisation.IsDisposed)
                            frmAutorisation.ShowDialog();

                        // When credit authorisation is cancelled, the caption is reset to the
                        // default invoicing text. A progressive selection in progress therefore
                        // returns to first-click mode, and the transaction is rolled back.
                        if (frmAutorisation.Action == frmAutoriserCredit.ActionPosee.annule)
                        {
                            this.qitmFacturer.Title = Strings.en_CA.transaction.Facturation;
                            trans.Rollback();
                            c.MySqlCommande.Connection.Close();
                            return;
                        }

                        // Kept for a second tracking entry that names the authoriser once the
                        // invoice is written.
                        autorisePar = frmAutorisation.AutorisePar;
                    }

                    // A ticked group whose IdTransactionEnsemble is not in
                    // lstIdTransactionEnsembleOuvert contributes its inner detail lines, and each
                    // one must pass PeutSelectionne for the Facturer column. Groups listed as open
                    // are skipped here.
                    foreach (var detail in lstFacturer.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && d.Facturer && d.IdTransactionEnsemble != null))
                    {
                        if (this.lstIdTransactionEnsembleOuvert.Contains(detail.IdTransactionEnsemble.Value))
                            continue;

                        this.lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == detail.IdTransactionEnsemble && dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail).ForEach(d =>
                        {
                            if (PeutSelectionne(c.MySqlCommande, d, this.ColFacturer.Name))
                            {
                                lstFacturer.Add(d);
                            }
                        });
                    }

                    // Group header lines are removed after their inner lines were added, so only
                    // detail lines are priced, linked to the invoice and logged.
                    lstFacturer.RemoveAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble);
                    Entites.ProjetContracteur projet = null;

                    // The project is loaded only when the transaction references one. Its holdback
                    // rate then takes precedence over the client's rate in both branches.
                    if (this.transactionEnCours.IdProjetContracteur != null)
                        projet = Singleton.GetInstance.GetDatabase2.GetProjet.GetProjet(c.MySqlCommande, this.transactionEnCours.IdProjetContracteur.Value);

                    // Any remaining line means a progressive invoice of exactly these lines. An
                    // empty list goes to the global branch.
                    if (lstFacturer.Count > 0)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "Do you want to bill the selected retail lines?";
                        else
                            message = "Désirez-vous facturer les lignes de détail sélectionnées?";

                        // Answering No closes the connection without a commit and reloads the
                        // form, which also discards the check-box selection.
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            c.MySqlCommande.Connection.Close();
                            qitmRafraichir_MenuItemActivated(null, null);
                            return;
                        }
                        else
                        {
                            //valider si on peut appliquer un rabais client, pour l'appliquer avant de generer la facture (global ou progressivce dependant de ce que lon facture....
                            if (client.AppliquerRabaisFacturation)
                            {
                                // ValiderRabaisClient fills lstRabais with the lines that have a
                                // client price and that price. Lines without one are not added,
                                // and an empty dictionary skips the question.
                                Dictionary<Entites.Transaction.Detail, decimal> lstRabais = new Dictionary<Transaction.Detail, decimal>();
                                lstFacturer.ForEach(dd => { this.ValiderRabaisClient(c.MySqlCommande, dd, lstRabais); });

                                if (lstRabais.Count > 0)
                                {
                                    string titre = Langue.IsAnglais() ? "Customer discount" : "Rabais client";
                                    message = Langue.IsAnglais() ? "This customer has discounts to apply to billing. Would you like to apply these discounts?" :
                                         "Ce client possède des rabais à appliquer à la facturation. Désirez-vous appliquer ces rabais?";

                                    // Each entry shows the current net price next to the
                                    // discounted one. For example, price 50.00 with a 10% discount
                                    // shows 45.00 against the client price.
                                    foreach (var borne in lstRabais)
                                    {
                                        decimal prix = borne.Key.Prix.HasValue ? borne.Key.Prix.Value : 0;
                                        decimal escompte = borne.Key.Escompte.HasValue ? borne.Key.Escompte.Value : 0;
                                        //pour une raison etonnante comparer un decimal et un decimal qui a un warning bizzar par comparaion meme si tous les decimal ont la meme valeur.
                                        decimal escompt = escompte / 100;

                                        if (Langue.IsAnglais())
                                            message += String.Format("\n{0} - Price in P.A. : {1} - After discount : {2}", borne.Key.Description,
                                                (prix - (prix * escompt)).ToString("C"), borne.Value.ToString("C"));
                                        else
                                            message += String.Format("\n{0} - Prix dans le B.V. : {1} - Après rabais : {2}", borne.Key.Description,
                                                (prix - (prix * escompt)).ToString("C"), borne.Value.ToString("C"));
                                    }

                                    // On Yes, AppliquerRabaisClient runs on every line being
                                    // billed, not only those listed, and before the amount is
                                    // summed below.
                                    if (MessageBox.Show(message, titre, MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        lstFacturer.ForEach(dd => { this.AppliquerRabaisClient(c.MySqlCommande, dd); });
                                    }
                                }
                            }
                        }
                        // If the transaction already has an invoice number, the next progressive
                        // number is derived from it. Otherwise the global counter is incremented
                        // within this transaction, so a rollback also drops the increment.
                        string strNoFact;
                        if (!string.IsNullOrWhiteSpace(this.transactionEnCours.StrFacture))
                            strNoFact = Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchainNumeroFactureProgressive(c.MySqlCommande, this.transactionEnCours.IdTransaction, this.transactionEnCours.StrFacture);
                        else
                            strNoFact = Entites.Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(c.MySqlCommande).ToString();

                        //10-08-16/ facturation progressive avec escompte
                        decimal montant = lstFacturer.Sum(dd =>
                            {
                                // The amount is computed again after the discounts, so it can
                                // differ from the total shown in the credit dialog. The rounding
                                // rule is the same as above.
                                decimal qte = dd.QteVendue == null ? 0 : dd.QteVendue.Value;
                                decimal prix = dd.Prix == null ? 0 : dd.Prix.Value;
                                decimal escompte = dd.Escompte == null ? 0 : dd.Escompte.Value / 100;

                                return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            });
                        decimal montantRetenue = 0, pourcentageRetenue = 0;

                        // With a project, only its rate is used, even when it is zero and the
                        // client has one. The client's rate applies only when there is no project.
                        // Both cases also need a holdback account on the receivable.
                        if (projet != null)
                        {
                            if (projet.RetenueContractuelle > 0 && recevable.IdCompteRetenueContractuelle > 0)
                            {
                                pourcentageRetenue = projet.RetenueContractuelle.Value;
                                // The rate is multiplied as a fraction. For example, 1234.56 at
                                // 0.10 gives 123.456, which rounds to 123.46.
                                montantRetenue =
                                    Math.Round(montant * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else if (client.RetenueContractuelle != null && client.RetenueContractuelle.Value > 0 && recevable.IdCompteRetenueContractuelle > 0)
                        {
                            pourcentageRetenue = client.RetenueContractuelle.Value;
                            montantRetenue =
                                Math.Round(montant * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                        }

                        // The ids of the billed lines, collected before the holdback line exists,
                        // so the taxable total from the database covers only the priced lines.
                        List<int> lstLigne = new List<int>();
                        lstFacturer.ForEach(dd => { lstLigne.Add(dd.IdLigneTransaction); });

                        decimal totalTaxable = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxTaxableParLstLignesDetail(c.MySqlCommande, lstLigne);

                        // The holdback is taken off both the invoice amount and the taxable base
                        // before taxes are computed. For example, 1234.56 minus 123.46 gives
                        // 1111.10 as the base for GetTotauxParSousTotal2.
                        montant = montant - montantRetenue;
                        totalTaxable = totalTaxable - montantRetenue;

                        // The result supplies both tax amounts, their labels and the subtotal that
                        // is later added to them for the mobile-deposit step.
                        Entites.GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal2(c.MySqlCommande, montant, totalTaxable, this.transactionEnCours.IdTransaction);

                        // Created with id 0 and the progressive type. facture.IdFacture is read
                        // right after Insert2 for the holdback and every billed line, so the
                        // insert must come first.
                        Entites.Transaction.Facture facture = new Transaction.Facture(0, transactionEnCours.IdTransaction, strNoFact, null, DateTime.Now, montant, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2,
                             null, Entites.Transaction.Facture.TypeDeFacture.progressive, null, pourcentageRetenue, 0);

                        facture.Insert2(c.MySqlCommande);
                        //on ajoute la ligne pour la retenue contractuelle
                        if (montantRetenue != 0 && recevable.IdCompteRetenueContractuelle > 0)
                        {
                            // The holdback line uses quantity -1 with a positive price, so its
                            // extended value is negative. For example, -1 × 123.46 gives -123.46.
                            // Its description is in the client's language, followed by the
                            // formatted percentage.
                            var dtlRetenue = new Entites.Transaction.Detail(0, this.transactionEnCours.IdTransaction, facture.IdFacture, Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(c.MySqlCommande, this.transactionEnCours.IdTransaction))
                            {
                                QteVendue = (montantRetenue > 0 ? -1 : 1),
                                Cout = Math.Abs(montantRetenue),
                                PrixRegulier = Math.Abs(montantRetenue),
                                Prix = Math.Abs(montantRetenue),
                                Description = (client.LangueDuClient == Entites.Parametre.Langue.anglais ? "CONTRACTUAL HOLDBACK " : "RETENUE CONTRACTUELLE ") + Methodes.PourcentageToString(pourcentageRetenue),
                                RetenueContractuelle = true,
                                TypeLigne = Entites.Transaction.Detail.TypeDeLigne.detail
                            };

                            // The line is inserted first so it has an IdLigneTransaction. It is
                            // then added to lstFacturer so the loop below links and logs it like
                            // the others.
                            dtlRetenue.Insert2(c.MySqlCommande);
                            lstFacturer.Add(dtlRetenue);

                            // The holdback record ties together the invoice, the holdback line,
                            // the percentage and the amount.
                            var retenueContractuelle = new Entites.Transaction.RetenueContractuelle(0, facture.IdFacture);
                            retenueContractuelle.IdLigneTransaction = dtlRetenue.IdLigneTransaction;
                            retenueContractuelle.RetenuePourcentage = pourcentageRetenue;
                            retenueContractuelle.RetenueMontant = montantRetenue;

                            retenueContractuelle.Insert(c.MySqlCommande);
                        }

                        // Each billed line receives the invoice id and a tracking entry, all
                        // inside the same transaction.
                        lstFacturer.ForEach(dd =>
                        {
                            dd.UpdateFacture2(c.MySqlCommande, facture.IdFacture);
                            Entites.SuiviTransaction.Detail std = new Entites.SuiviTransaction.Detail(DateTime.Now, dd.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, dd.IdTransaction, c.MySqlCommande);
                            std.Insert2(c.MySqlCommande);
                        });

                        //mettre a jour depense affecte client comme que quoi sont facture
                        Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.FacturerLesDepenses(c.MySqlCommande, this.transactionEnCours.IdTransaction, facture.IdFacture);
                        //Insertion dans la liste inscription client(comptabilité)
                        Comptabilite.Client.InscriptionClient clientInscription = Comptabilite.MethodesComptabilite.GenererInscriptionClient2(
                            c.MySqlCommande, pComptabilite, recevable, client, this.transactionEnCours, facture, tauxDeChange);

                        //Epuration depot mobile selon facturation (totalement ou partiellement)
                        bool facturationTotale = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.EstFactureEnEntier(c.MySqlCommande, this.transactionEnCours.IdTransaction);
                        // facturationTotale comes from the database after the lines were linked,
                        // so it reflects this invoice. The invoice total passed is subtotal plus
                        // both taxes.
                        MethodesComptabilite.EpurerDepotMobile(c.MySqlCommande, this.transactionEnCours, facture, tauxDeChange, facturationTotale, (totaux.soustotal + totaux.taxe1 + totaux.taxe2), clientInscription, Langue.IsAnglais(), true);

                        // Only when every line of the transaction is now billed does the
                        // transaction itself become an invoice, with its follow-up steps.
                        if (facturationTotale)
                        {
                            // The busy cursor covers the installation-cost query. The dialog
                            // opened below runs with the shared command, and its result is not
                            // checked in this branch.
                            this.Cursor = Cursors.AppStarting;
                            List<Methodes.stGestionInstallation> lstProdAvecInstallation = Methodes.ConfirmerCoutInstallationSelonGestionInstallation(c.MySqlCommande, this.transactionEnCours.IdTransaction);
                            this.Cursor = Cursors.Default;

                            if (lstProdAvecInstallation.Count > 0)
                            {
                                frmTransactionGestionInstallation frmGestionInstallation = new frmTransactionGestionInstallation(c.MySqlCommande, this.transactionEnCours.IdTransaction, lstProdAvecInstallation, true);
                                frmGestionInstallation.ShowDialog();
                            }

                            // The type change is written inside the transaction, and typeEnCours
                            // is updated further down to match.
                            transactionEnCours.UpdateTypeTransaction(c.MySqlCommande, Entites.Transaction.TypeDeTransaction.facture);
                            //on met a jour le statut expedie des livraisons
                            if (Singleton.GetInstance.Parametre.StatutExpedieLorsqueDossierFacture)
                                Entites.Livraisons.UpdateStatutExpedieParTransac(c.MySqlCommande, transactionEnCours.IdTransaction, Singleton.GetInstance.NonGestionInventaire);
                            //on supprime la notification si il y a
                            Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(c.MySqlCommande, this.transactionEnCours.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer);
                            //si produit d'ajustement des retours marchandise et parametre cocher pour enlever affiche on facture la ligne
                            if (p.IdProduitAjustementRetourMarchandise > 0 && !p.AfficherCodeRetourTransaction)
                            {
                                // When the return-adjustment product is hidden from the
                                // transaction, its line is looked up in the database and billed
                                // into this invoice if it has no invoice yet.
                                Entites.Transaction.Detail ligneProd = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParIdProduitEtTransac(c.MySqlCommande, p.IdProduitAjustementRetourMarchandise, this.transactionEnCours.IdTransaction);

                                if (ligneProd != null && (ligneProd.IdFacture == null || ligneProd.IdFacture.Value == 0))
                                {
                                    ligneProd.UpdateFacture2(c.MySqlCommande, facture.IdFacture);
                                    Entites.SuiviTransaction.Detail stdRetour = new Entites.SuiviTransaction.Detail(DateTime.Now, ligneProd.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, ligneProd.IdTransaction, c.MySqlCommande);
                                    stdRetour.Insert2(c.MySqlCommande);
                                }
                            }

                            // Set before AfficherFacture and DebloquerChamps2 so the form shows
                            // the invoiced state.
                            this.typeEnCours = Entites.Transaction.TypeDeTransaction.facture;

                            // CRM follow-ups are closed only when the CRM module is active.
                            if (Singleton.GetInstance.GetCrmActif)
                            {
                                var lstActivites = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(c.MySqlCommande, this.transactionEnCours.IdClient, this.transactionEnCours.IdTransaction, 1);

                                bool completeTousLesSuivis = false;

                                // By default only system notes are completed. The question appears
                                // only when an incomplete non-system note exists, and Yes extends
                                // completion to every open note.
                                if (Singleton.GetInstance.GetDatabase2.GetClient.ExisteNoteNonSystemeNonCompletePourTransac(c.MySqlCommande, this.transactionEnCours.IdClient, this.transactionEnCours.IdTransaction, 1))
                                {
                                    string msg = "Désirez-vous compléter tous les suivis de ce dossier?";
                                    if (Langue.IsAnglais())
                                        msg = "Would you like to complete all follow-ups from this transaction?";
                                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        completeTousLesSuivis = true;
                                    }
                                }

                                foreach (var stActivite in lstActivites)
                                {
                                    // Activities that are plain notes or meetings are left as they
                                    // are.
                                    if (stActivite.Categorie != Comptabilite.Client.Activite.Category.note && stActivite.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                                    {
                                        List<Comptabilite.Client.Note> lstNotes = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(c.MySqlCommande, stActivite.IdActivite);

                                        foreach (var stNote in (from lstNote in lstNotes
                                                                where ((int)lstNote.NoteDuSysteme > 0 || completeTousLesSuivis) &&
                                                                lstNote.Statut == false && lstNote.CategoryNote != Comptabilite.Client.Activite.Category.note
                                                                select lstNote))
                                        {
                                            // Each selected open note is marked complete by the
                                            // current user with the current time before the
                                            // activity is updated from the next note.
                                            stNote.Statut = true;
                                            stNote.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                            stNote.IdUsagerModif = Auth.Usager.Id;
                                            stNote.DateDeModification = DateTime.Now;
                                            stNote.Update();

                                            // If another open note remains, the activity takes its
                                            // status, due date, body, id and category. Otherwise
                                            // the activity is completed, loses its due date and
                                            // shows its last note.
                                            Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase2.GetClient.GetProchaineNoteParIdActivite(c.MySqlCommande, stNote.IdActivite);

                                            stActivite.DateModification = DateTime.Now;

                                            if (note != null && note.IdNote != stNote.IdNote)
                                            {
                                                stActivite.Statut = note.StatutNote;
                                                stActivite.DateDu = note.DateNote;
                                                stActivite.Details_note = note.Corps;
                                                stActivite.IdNote = note.IdNote;
                                                stActivite.Categorie = note.CategoryNote;

                                                // Only general activities take the user of the note.
                                                // Other activity types keep their user.
                                                if (stActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                                {
                                                    stActivite.IdUsager = note.IdUsager;
                                                }

                                                stActivite.Update2(c.MySqlCommande);
                                            }
                                            else
                                            {
                                                stActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                                                stActivite.DateDu = null;
                                                var stDerniereNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLastNoteParIdActivite(c.MySqlCommande, stActivite.IdActivite);

                                                // With no last note, continue moves on to the next
                                                // note without saving this activity's completed
                                                // status.
                                                if (stDerniereNote == null)
                                                    continue;

                                                stActivite.Details_note = stDerniereNote.Corps;
                                                stActivite.IdNote = stDerniereNote.IdNote;
                                                stActivite.Categorie = stDerniereNote.CategoryNote;

                                                if (stActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                                {
                                                    stActivite.IdUsager = stDerniereNote.IdUsager;
                                                }

                                                stActivite.Update2(c.MySqlCommande);
                                            }
                                        }
                                    }
                                }
                                // The note grid is reloaded through the shared command so it shows
                                // the updates from inside the transaction.
                                this.remplirTblNoteMessage2(c.MySqlCommande, true);
                            }

                            this.AfficherFacture();
                            // DebloquerChamps2 receives the parameters loaded at the start, so
                            // field locking follows the same settings used for billing.
                            this.DebloquerChamps2(c.MySqlCommande, p);
                        }

                        // The tracking entry for the invoice carries the new number. A second
                        // entry follows only when credit was authorised by someone.
                        Entites.SuiviTransaction.Entete suiviFacture = new Entites.SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id,
                            Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, strNoFact);

                        suiviFacture.Facture = strNoFact;
                        suiviFacture.Insert2(c.MySqlCommande);

                        if (autorisePar > 0)
                        {
                            Entites.SuiviTransaction.Entete ps = new Entites.SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, this.transactionEnCours.IdTransaction, autorisePar, Entites.SuiviTransaction.ActionPosee.autorisePar, this.transactionEnCours.IdSuccursale, strNoFact);
                            ps.Facture = strNoFact;
                            ps.Insert2(c.MySqlCommande);
                        }

                        // The single commit for the progressive branch. Everything from the number
                        // increment to the CRM updates is kept together or not at all.
                        trans.Commit();
                        // A new command on the same connection reloads the invoice combo after the
                        // commit, so the list includes the new invoice.
                        MySqlConnector.MySqlCommand initFacture3 = c.MySqlCommande.Connection.CreateCommand();

                        ChargerCmbFacture2(initFacture3);

                        // The selection is cleared first, and then the new invoice is selected by
                        // its id.
                        this.cmbFacture.SelectedIndex = -1;
                        this.cmbFacture.SelectedValue = facture.IdFacture;
                    }
                    else
                    {
                        //Je facture avec un faire globale.
                        //verifier qu'on n'a pas de camion non entrer
                        if (this.lstInventaireCamionDtl != null && this.lstInventaireCamionDtl.Count(d => !d.TraiteParVendeur) > 0)
                        {
                            // Truck-inventory lines not yet processed by the seller block a global
                            // invoice. The connection is closed without a commit, and the form is
                            // refreshed.
                            c.MySqlCommande.Connection.Close();
                            string message2;
                            if (Langue.IsAnglais())
                                message2 = "Some retail lines in progress can not be billed. You must double-click items in red from the truck inventory and validate the information by saving before you can bill.";
                            else
                                message2 = "Certaines lignes en cours ne peuvent être facturées. Vous devez double-cliquer les lignes en rouge provenant de l'inventaire camion et valider les informations en enregistrant avant de les facturer.";
                            MessageBox.Show(message2, "Attention");
                            qitmRafraichir_MenuItemActivated(null, null);
                            return;
                        }

                        // Set by the first uninvoiced line that cannot be billed. Both scans below
                        // stop at that line.
                        bool pasPossibleDeFacturerLaLigne = false;

                        foreach (var dd in this.lstDetail)
                        {
                            if (dd.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail)
                                continue;

                            if (dd.IdFacture != null && dd.IdFacture.Value > 0)
                                continue;

                            Entites.Produit prod = null;
                            Entites.Categories categ = null;

                            // Unlike the check-box step, the product is read through the shared
                            // command, and FaitPartieDuneCommande2 also uses it, so both see this
                            // transaction's state.
                            if (dd.IdProduit != null && dd.IdProduit.Value > 0)
                                prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(c.MySqlCommande, dd.IdProduit.Value);

                            if (prod != null)
                                categ = Entites.Singleton.GetInstance.LstCategories2.Find(cc => cc.IdCategorie == prod.categorie);

                            // Same rule as the progressive check boxes. For example, a
                            // reserved-stock line with 5 sold and 3 shipped blocks the whole
                            // global invoice.
                            if (categ != null && dd.StatutEnCours != null)
                            {
                                if ((categ.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && ((dd.QteExpedie == null ? 0 : dd.QteExpedie) < (dd.QteVendue == null ? 0 : dd.QteVendue.Value))) ||
                                    (categ.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee && !dd.FaitPartieDuneCommande2(c.MySqlCommande)))
                                {
                                    pasPossibleDeFacturerLaLigne = true;
                                    break;
                                }
                            }
                            else
                            {
                                // With no category or no status list, any status other than aucun
                                // blocks the line.
                                if (dd.StatutEnCours != null && dd.StatutEnCours.Count(s => s != Entites.Transaction.Detail.Statut.aucun) > 0)
                                {
                                    pasPossibleDeFacturerLaLigne = true;
                                    break;
                                }
                            }
                        }

                        // Group inner lines that are not rows of lstDetail get the same checks,
                        // but only when the main lines all passed.
                        if (!pasPossibleDeFacturerLaLigne && lstLignesEnsembleDetail != null)
                        {
                            foreach (var liv in from iv in this.lstLignesEnsembleDetail
                                                where iv.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail &&
                                                this.lstDetail.Find(dt => dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && dt.IdLigneTransaction == iv.IdLigneTransaction) == null
                                                select iv)
                            {
                                if (liv.IdFacture != null && liv.IdFacture.Value > 0)
                                    continue;

                                Entites.Produit prod = null;
                                Entites.Categories categ = null;

                                if (liv.IdProduit != null && liv.IdProduit.Value > 0)
                                    prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(c.MySqlCommande, liv.IdProduit.Value);

                                if (prod != null)
                                    categ = Entites.Singleton.GetInstance.LstCategories2.Find(cc => cc.IdCategorie == prod.categorie);

                                if (categ != null && liv.StatutEnCours != null)
                                {
                                    if ((categ.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && ((liv.QteExpedie == null ? 0 : liv.QteExpedie) < (liv.QteVendue == null ? 0 : liv.QteVendue.Value))) ||
                                        (categ.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee && !liv.FaitPartieDuneCommande2(c.MySqlCommande)))
                                    {
                                        pasPossibleDeFacturerLaLigne = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (liv.StatutEnCours != null && liv.StatutEnCours.Count(s => s != Entites.Transaction.Detail.Statut.aucun) > 0)
                                    {
                                        pasPossibleDeFacturerLaLigne = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // One blocking line stops the global invoice. The connection is closed
                        // without a commit and the form is refreshed.
                        if (pasPossibleDeFacturerLaLigne)
                        {
                            //je defais lescheangement deja fait pour ne pas verifier deux fois la synchro
                            c.MySqlCommande.Connection.Close();

                            string message1;
                            if (Langue.IsAnglais())
                                message1 = "Some retail lines in progress can not be billed";
                            else
                                message1 = "Certaines lignes en cours ne peuvent être facturées";
                            MessageBox.Show(message1, "Attention");
                            qitmRafraichir_MenuItemActivated(null, null);
                            return;
                        }

                        string message1f;
                        if (Langue.IsAnglais())
                            message1f = "Do you want to create a global invoice?";
                        else
                            message1f = "Voulez-vous créer une facture globale?";

                        // No returns without a commit, so nothing written so far in this
                        // transaction is kept.
                        if (MessageBox.Show(message1f, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // Group inner detail lines that are not rows of lstDetail. They are
                        // billed, summed and logged alongside lstDetail below.
                        var lstLigneEnsemble = new List<Entites.Transaction.Detail>();

                        if (this.lstLignesEnsembleDetail != null)
                        {
                            foreach (var ligneEnsembleClick in from lignes in lstLignesEnsembleDetail
                                                               where lignes.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail &&
                                                               lstDetail.Find(dt => dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && dt.IdLigneTransaction == lignes.IdLigneTransaction) == null
                                                               select lignes)
                            {
                                lstLigneEnsemble.Add(ligneEnsembleClick);
                            }
                        }

                        // Counts detail lines whose IdFacture is null or below zero in both lists.
                        // When the total is zero, the method closes the connection and stops
                        // without billing.
                        if ((this.lstDetail.Count(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value < 0)) +
                            lstLigneEnsemble.Count(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value < 0))) <= 0)
                        {
                            c.MySqlCommande.Connection.Close();
                            return;
                        }

                        #region Section rabais

                        //valider si on peut appliquer un rabais client
                        if (client.AppliquerRabaisFacturation)
                        {
                            // Client prices are checked only for uninvoiced detail lines
                            // (IdFacture null or 0) in both lists.
                            Dictionary<Entites.Transaction.Detail, decimal> lstRabais = new Dictionary<Transaction.Detail, decimal>();
                            this.lstDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).ForEach(dd => { this.ValiderRabaisClient(c.MySqlCommande, dd, lstRabais); });
                            lstLigneEnsemble.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).ForEach(dd => { this.ValiderRabaisClient(c.MySqlCommande, dd, lstRabais); });

                            if (lstRabais.Count > 0)
                            {
                                string titre = Langue.IsAnglais() ? "Customer discount" : "Rabais client";
                                message1f = Langue.IsAnglais() ? "This customer has price agreements to apply to this invoice. Would you like to apply these price agreements ?" :
                                     "Ce client possède des ententes de prix à appliquer à la facturation. Désirez-vous appliquer ces ententes de prix ?";

                                foreach (var borne in lstRabais)
                                {
                                    decimal prix = borne.Key.Prix.HasValue ? borne.Key.Prix.Value : 0;
                                    decimal escompte = borne.Key.Escompte.HasValue ? borne.Key.Escompte.Value : 0;
                                    //pour une raison etonnante comparer un decimal et un decimal qui a un warning bizzar par comparaion meme si tous les decimal ont la meme valeur.
                                    decimal escompt = escompte / 100;

                                    if (Langue.IsAnglais())
                                        message1f += String.Format("\n{0} - Price in P.A. : {1} - After discount : {2}", borne.Key.Description,
                                            (prix - (prix * escompt)).ToString("C"), borne.Value.ToString("C"));
                                    else
                                        message1f += String.Format("\n{0} - Prix dans le B.V. : {1} - Après rabais : {2}", borne.Key.Description,
                                            (prix - (prix * escompt)).ToString("C"), borne.Value.ToString("C"));
                                }

                                // On Yes, the client prices are applied to every uninvoiced detail
                                // line of both lists before the amount is summed.
                                if (MessageBox.Show(message1f, titre, MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    this.lstDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).ForEach(dd =>
                                    {
                                        this.AppliquerRabaisClient(c.MySqlCommande, dd);
                                    });
                                    lstLigneEnsemble.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).ForEach(dd => { this.AppliquerRabaisClient(c.MySqlCommande, dd); });
                                }
                            }
                        }
                        #endregion

                        this.Cursor = Cursors.AppStarting;
                        // Here the installation dialog can cancel billing. In that case the
                        // transaction attached to the command is rolled back before returning.
                        List<Methodes.stGestionInstallation> lstProdAvecInstallation2 = Methodes.ConfirmerCoutInstallationSelonGestionInstallation(c.MySqlCommande, this.transactionEnCours.IdTransaction);
                        this.Cursor = Cursors.Default;

                        if (lstProdAvecInstallation2.Count > 0)
                        {
                            frmTransactionGestionInstallation frmGestionInstallation = new frmTransactionGestionInstallation(c.MySqlCommande, this.transactionEnCours.IdTransaction, lstProdAvecInstallation2, false);
                            frmGestionInstallation.ShowDialog();

                            if (frmGestionInstallation.AnnuleFacturation)
                            {
                                c.MySqlCommande.Transaction.Rollback();
                                c.MySqlCommande.Connection.Close();
                                return;
                            }
                        }

                        // The number starts as the transaction's own. An existing number on a
                        // progressive transaction yields the next progressive number, an empty
                        // number draws from the global counter, and any other existing number is
                        // reused as is.
                        string strNoFact2 = transactionEnCours.StrFacture;

                        //on verifie pour facture progressive si on a deja un numero pour cette facture progressive.
                        //Sinon selon logique normal on recoit le prochain num de facture
                        if (!String.IsNullOrWhiteSpace(strNoFact2) && Singleton.GetInstance.GetDatabase2.GetFacturation.EstProgressive(c.MySqlCommande, transactionEnCours.IdTransaction))
                        {
                            strNoFact2 = Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchainNumeroFactureProgressive(c.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours.StrFacture);
                        }
                        else if (String.IsNullOrWhiteSpace(strNoFact2))
                        {
                            strNoFact2 = Entites.Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(c.MySqlCommande).ToString();
                        }

                        // The amount covers uninvoiced detail lines of both lists, each rounded as
                        // in the credit total.
                        decimal montantFact = lstDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).Sum(dd =>
                            {
                                decimal qte = dd.QteVendue == null ? 0 : dd.QteVendue.Value;
                                decimal prix = dd.Prix == null ? 0 : dd.Prix.Value;
                                decimal escompte = dd.Escompte == null ? 0 : dd.Escompte.Value / 100;

                                return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            });
                        montantFact += lstLigneEnsemble.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).Sum(dd =>
                            {
                                decimal qte = dd.QteVendue == null ? 0 : dd.QteVendue.Value;
                                decimal prix = dd.Prix == null ? 0 : dd.Prix.Value;
                                decimal escompte = dd.Escompte == null ? 0 : dd.Escompte.Value / 100;

                                return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            });

                        decimal montantRetenue = 0, pourcentageRetenue = 0;

                        // Same holdback precedence as the progressive branch: the project's rate
                        // when there is a project, otherwise the client's, and only with a
                        // holdback account on the receivable.
                        if (projet != null)
                        {
                            if (projet.RetenueContractuelle > 0 && recevable.IdCompteRetenueContractuelle > 0)
                            {
                                pourcentageRetenue = projet.RetenueContractuelle.Value;
                                montantRetenue =
                                    Math.Round(montantFact * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else if (client.RetenueContractuelle != null && client.RetenueContractuelle.Value > 0 && recevable.IdCompteRetenueContractuelle > 0)
                        {
                            pourcentageRetenue = client.RetenueContractuelle.Value;
                            montantRetenue =
                                Math.Round(montantFact * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                        }

                        // The line ids of both lists are collected before the holdback line is
                        // added, so the taxable total excludes it.
                        List<int> lstLigne = new List<int>();
                        lstDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).ForEach(dd => { lstLigne.Add(dd.IdLigneTransaction); });
                        lstLigneEnsemble.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdFacture == null || d.IdFacture.Value == 0)).ForEach(dd => { lstLigne.Add(dd.IdLigneTransaction); });

                        decimal totalTaxable = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxTaxableParLstLignesDetail(c.MySqlCommande, lstLigne);

                        // For example, 1000.00 with a holdback of 0.05 gives 50.00, so 950.00 is
                        // billed and taxed.
                        montantFact = montantFact - montantRetenue;
                        totalTaxable = totalTaxable - montantRetenue;

                        Entites.GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal2(c.MySqlCommande, montantFact, totalTaxable, this.transactionEnCours.IdTransaction);
                        // Typed globale. Insert2 must run before its IdFacture is used for the
                        // holdback line and for linking the lines.
                        Entites.Transaction.Facture facture = new Transaction.Facture(0, this.transactionEnCours.IdTransaction, strNoFact2, null, DateTime.Now, montantFact, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2,
                            null, Entites.Transaction.Facture.TypeDeFacture.globale, null, pourcentageRetenue, 0);

                        facture.Insert2(c.MySqlCommande);

                        //on ajoute la ligne pour la retenue contractuelle
                        if (montantRetenue != 0 && recevable.IdCompteRetenueContractuelle > 0)
                        {
                            // Built like the progressive holdback line, with quantity -1 and the
                            // absolute amount as price, so its value offsets the holdback.
                            var dtlRetenue = new Entites.Transaction.Detail(0, this.transactionEnCours.IdTransaction, facture.IdFacture, Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(c.MySqlCommande, this.transactionEnCours.IdTransaction))
                            {
                                QteVendue = (montantRetenue > 0 ? -1 : 1),
                                Cout = Math.Abs(montantRetenue),
                                PrixRegulier = Math.Abs(montantRetenue),
                                Prix = Math.Abs(montantRetenue),
                                Description = (client.LangueDuClient == Entites.Parametre.Langue.anglais ? "CONTRACTUAL HOLDBACK " : "RETENUE CONTRACTUELLE ") + Methodes.PourcentageToString(pourcentageRetenue),
                                RetenueContractuelle = true,
                                TypeLigne = Entites.Transaction.Detail.TypeDeLigne.detail
                            };

                            dtlRetenue.Insert2(c.MySqlCommande);
                            // Added to lstDetail so the form's list includes the holdback line.
                            this.lstDetail.Add(dtlRetenue);

                            var retenueContractuelle = new Entites.Transaction.RetenueContractuelle(0, facture.IdFacture);
                            retenueContractuelle.IdLigneTransaction = dtlRetenue.IdLigneTransaction;
                            retenueContractuelle.RetenuePourcentage = pourcentageRetenue;
                            retenueContractuelle.RetenueMontant = montantRetenue;

                            retenueContractuelle.Insert(c.MySqlCommande);
                        }

                        // Every uninvoiced detail row receives the invoice id and a tracking
                        // entry. Non-detail rows and rows with a positive IdFacture are skipped.
                        foreach (var d in lstDetail)
                        {
                            if (d.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail)
                                continue;

                            if (d.IdFacture != null && d.IdFacture.Value > 0)
                                continue;

                            d.UpdateFacture2(c.MySqlCommande, facture.IdFacture);
                            Entites.SuiviTransaction.Detail std = new Entites.SuiviTransaction.Detail(DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, d.IdTransaction, c.MySqlCommande);

                            std.Insert2(c.MySqlCommande);
                        }

                        // The same linking and logging is applied to the group inner lines
                        // collected above.
                        foreach (var liv in lstLigneEnsemble)
                        {
                            if (liv.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail)
                                continue;

                            if (liv.IdFacture != null && liv.IdFacture.Value > 0)
                                continue;

                            liv.UpdateFacture2(c.MySqlCommande, facture.IdFacture);
                            Entites.SuiviTransaction.Detail std = new Entites.SuiviTransaction.Detail(DateTime.Now, liv.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, liv.IdTransaction, c.MySqlCommande);

                            std.Insert2(c.MySqlCommande);
                        }

                        //ajout de la facturation du code d'ajustement de retour si c'est le cas
                        if (p.IdProduitAjustementRetourMarchandise > 0 && !p.AfficherCodeRetourTransaction)
                        {
                            // The hidden return-adjustment line is billed into this invoice when
                            // its IdFacture is null or 0.
                            Entites.Transaction.Detail ligneProd = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParIdProduitEtTransac(c.MySqlCommande, p.IdProduitAjustementRetourMarchandise, this.transactionEnCours.IdTransaction);

                            if (ligneProd != null && (ligneProd.IdFacture == null || ligneProd.IdFacture.Value == 0))
                            {
                                ligneProd.UpdateFacture2(c.MySqlCommande, facture.IdFacture);
                                Entites.SuiviTransaction.Detail stdRetour = new Entites.SuiviTransaction.Detail(DateTime.Now, ligneProd.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, ligneProd.IdTransaction, c.MySqlCommande);

                                stdRetour.Insert2(c.MySqlCommande);
                            }
                        }

                        //mettre a jour depense affecte client comme que quoi sont facture
                        Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.FacturerLesDepenses(c.MySqlCommande, this.transactionEnCours.IdTransaction, facture.IdFacture);
                        //Insertion dans la liste inscription client(comptabilité)
                        Comptabilite.Client.InscriptionClient inscription = Comptabilite.MethodesComptabilite.GenererInscriptionClient2(
                            c.MySqlCommande, pComptabilite, recevable, client, this.transactionEnCours, facture, tauxDeChange);

                        //Epuration depot mobile selon facturation (totalement ou partiellement)
                        bool facturationTotale = true;
                        // Here the mobile-deposit step is told the billing is total without asking
                        // the database, unlike the progressive branch.
                        MethodesComptabilite.EpurerDepotMobile(c.MySqlCommande, this.transactionEnCours, facture, tauxDeChange, facturationTotale, (totaux.soustotal + totaux.taxe1 + totaux.taxe2), inscription, Langue.IsAnglais(), true);

                        // The transaction type becomes invoice only when the database confirms
                        // every line is billed. Otherwise the invoice is written while the
                        // transaction keeps its type.
                        if (Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.EstFactureEnEntier(c.MySqlCommande, this.transactionEnCours.IdTransaction))
                        {
                            transactionEnCours.UpdateTypeTransaction(c.MySqlCommande, Entites.Transaction.TypeDeTransaction.facture);

                            //on met a jour le statut expedie des livraisons
                            if (Singleton.GetInstance.Parametre.StatutExpedieLorsqueDossierFacture) Entites.Livraisons.UpdateStatutExpedieParTransac(c.MySqlCommande, this.transactionEnCours.IdTransaction, Singleton.GetInstance.NonGestionInventaire);
                            //on supprime la notification si il y a
                            Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(c.MySqlCommande, this.transactionEnCours.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer);
                            // The form switches to invoice display and unlocks fields with the
                            // parameters read at the start.
                            this.typeEnCours = Entites.Transaction.TypeDeTransaction.facture;
                            this.AfficherFacture();
                            this.DebloquerChamps2(c.MySqlCommande, p);

                            // Same CRM closing as the progressive branch, with notes saved through
                            // the shared command.
                            if (Singleton.GetInstance.GetCrmActif)
                            {
                                var lstActivites = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(c.MySqlCommande, this.transactionEnCours.IdClient, this.transactionEnCours.IdTransaction, 1);
                                bool completeTousLesSuivis = false;

                                if (Singleton.GetInstance.GetDatabase2.GetClient.ExisteNoteNonSystemeNonCompletePourTransac(c.MySqlCommande, this.transactionEnCours.IdClient, this.transactionEnCours.IdTransaction, 1))
                                {
                                    string msg = "Désirez-vous compléter tous les suivis de ce dossier?";
                                    if (Langue.IsAnglais())
                                        msg = "Would you like to complete all follow-ups from this transaction?";
                                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        completeTousLesSuivis = true;
                                    }
                                }

                                foreach (var stActivite in lstActivites)
                                {
                                    if (stActivite.Categorie != Comptabilite.Client.Activite.Category.note && stActivite.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                                    {
                                        var lstNotes = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(c.MySqlCommande, stActivite.IdActivite);

                                        foreach (var stNote in (from lstNote in lstNotes
                                                                where ((int)lstNote.NoteDuSysteme > 0 || completeTousLesSuivis) &&
                                                                lstNote.Statut == false && lstNote.CategoryNote != Comptabilite.Client.Activite.Category.note
                                                                select lstNote))
                                        {
                                            stNote.Statut = true;
                                            stNote.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                            stNote.IdUsagerModif = Auth.Usager.Id;
                                            stNote.DateDeModification = DateTime.Now;
                                            stNote.Update2(c.MySqlCommande);

                                            Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase2.GetClient.GetProchaineNoteParIdActivite(c.MySqlCommande, stNote.IdActivite);

                                            stActivite.DateModification = DateTime.Now;

                                            if (note != null && note.IdNote != stNote.IdNote)
                                            {
                                                stActivite.Statut = note.StatutNote;
                                                stActivite.DateDu = note.DateNote;
                                                stActivite.Details_note = note.Corps;
                                                stActivite.IdNote = note.IdNote;
                                                stActivite.Categorie = note.CategoryNote;

                                                if (stActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                                {
                                                    stActivite.IdUsager = note.IdUsager;
                                                }
                                                stActivite.Update2(c.MySqlCommande);
                                            }
                                            else
                                            {
                                                stActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                                                stActivite.DateDu = null;
                                                var stDerniereNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLastNoteParIdActivite(c.MySqlCommande, stActivite.IdActivite);

                                                // With no last note, this activity's completion is
                                                // not saved, and the loop continues with the next
                                                // note.
                                                if (stDerniereNote == null)
                                                    continue;

                                                stActivite.Details_note = stDerniereNote.Corps;
                                                stActivite.IdNote = stDerniereNote.IdNote;
                                                stActivite.Categorie = stDerniereNote.CategoryNote;

                                                if (stActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                                {
                                                    stActivite.IdUsager = stDerniereNote.IdUsager;
                                                }
                                                stActivite.Update2(c.MySqlCommande);
                                            }
                                        }
                                    }
                                }

                                // The note grid is refreshed inside the transaction so the
                                // completed follow-ups appear.
                                this.remplirTblNoteMessage2(c.MySqlCommande, true);
                            }
                        }

                        // This tracking entry is built with false instead of the number, which is
                        // assigned to Facture before the insert.
                        Entites.SuiviTransaction.Entete suiviFacture = new Entites.SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, this.transactionEnCours.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.facture, this.transactionEnCours.IdSuccursale, false);
                        suiviFacture.Facture = strNoFact2;

                        suiviFacture.Insert2(c.MySqlCommande);

                        if (autorisePar > 0)
                        {
                            Entites.SuiviTransaction.Entete ps = new Entites.SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, this.transactionEnCours.IdTransaction, autorisePar, Entites.SuiviTransaction.ActionPosee.autorisePar, this.transactionEnCours.IdSuccursale, strNoFact2);
                            ps.Facture = strNoFact2;
                            ps.Insert2(c.MySqlCommande);
                        }

                        // The single commit for the global branch. The combo is then reloaded with
                        // a new command, and the new invoice is selected by its id.
                        trans.Commit();
                        MySqlConnector.MySqlCommand initFacture3 = c.MySqlCommande.Connection.CreateCommand();

                        ChargerCmbFacture2(initFacture3);

                        this.cmbFacture.SelectedIndex = -1;
                        this.cmbFacture.SelectedValue = facture.IdFacture;
                    }
                }
                // Reached only when neither branch returned early. It closes the connection that
                // was opened at the start of the using block.
                c.MySqlCommande.Connection.Close();
            }
        }
    }
}
