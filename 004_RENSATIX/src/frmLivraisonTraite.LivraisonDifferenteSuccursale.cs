/*
 * Moves and displays delivery-processing quantities for the transaction lines of one delivery. A
 * static routine caps the prepared, shipped and completed quantities held for one branch at what
 * that branch delivered, then shifts the excess onto another branch's record by inserting a new
 * record or merging into an existing one; every database call goes through the MySqlCommand the
 * caller passes in. The grid runs in virtual mode. CellValueNeeded reads each cell from
 * lstLigneTransaction by row index, and CellValuePushed writes edits back into the same list items
 * and sets the modification flags that enable confirmation. The revert-all menu action resets the
 * delivery status, deletes its localisation rows, logs negative tracking entries for each line,
 * then reloads and redraws the form.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using MySqlConnector;


namespace RENSATIX
{
    public partial class frmLivraisonTraite : QRibbonForm
    {

        #region "Inserter les livraison/enlever des quantité dans la localisation"

        /// <summary>
        /// Splits one line's processed quantities between two branches. Whatever the current
        /// branch's prepared, shipped or completed quantity exceeds what that branch delivered is
        /// removed from its record and added to the new branch's record. Every read and write uses
        /// the given command, so the caller controls the connection and any transaction. Nothing
        /// happens when the current branch has no record for this delivery and line.
        /// </summary>
        public static void GererLivraisonTraireDifferenteSuccursale(MySqlCommand commande, Entites.Localisation locActuel, Entites.Localisation locNouveau, int idlivraison, int idlignedetail)
        {

            Entites.GetDatabase2 db = new Entites.GetDatabase2();
            Entites.LivraisonsLocalisation.Traite liv = db.GetLivraison.GetLivraisonTraite(commande, idlivraison, idlignedetail, locActuel.IdSuccursale);

            if (liv != null)
            {

                // qteLivre is the cap that each of the three quantities is cut back to.
                decimal qteLivre = Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraisonEtSuccursale(commande, idlignedetail, idlivraison, locActuel.IdSuccursale);

                // Each excess stays zero unless the stored quantity is above the cap. Example:
                // complete 10 and delivered 6 gives nvCompletee 4, so the current record keeps 6
                // and 4 moves to the new branch. With a delivered quantity of 0, the whole
                // quantity moves.
                decimal nvCompletee = 0;
                if (liv.QteReelleComplete > qteLivre)
                    nvCompletee = liv.QteReelleComplete - qteLivre;

                decimal nvLivre = 0;
                if (liv.QteReelleExpedie > qteLivre)
                    nvLivre = liv.QteReelleExpedie - qteLivre;

                decimal nvPrepare = 0;
                if (liv.QteReellePrepare > qteLivre)
                    nvPrepare = liv.QteReellePrepare - qteLivre;

                // Subtracting the excess leaves each quantity at the smaller of its original value
                // and qteLivre.
                liv.QteReelleComplete = liv.QteReelleComplete - nvCompletee;
                liv.QteReelleExpedie = liv.QteReelleExpedie - nvLivre;
                liv.QteReellePrepare = liv.QteReellePrepare - nvPrepare;

                // The ship date and storage location are copied before the update below can clear
                // them, so the new branch's record can inherit them.
                DateTime dateExp = liv.DateExpedie;
                int idLOc = liv.IdLocalisation;

                // A record with nothing left in any of the three quantities is deleted rather than
                // kept at zero.
                if (liv.QteReelleComplete <= 0 && liv.QteReelleExpedie <= 0 && liv.QteReellePrepare <= 0)
                {
                    liv.Delete(commande);

                }

                else
                {
                    // A ship date with no remaining shipped quantity, or a location with no
                    // remaining prepared quantity, is reset so the record matches what it still
                    // holds.
                    if (liv.QteReelleExpedie <= 0)
                        liv.DateExpedie = DateTime.MinValue;

                    if (liv.QteReellePrepare <= 0 && liv.IdLocalisation > 0)
                        liv.IdLocalisation = 0;

                    liv.Update2(commande);
                }
                //trouver la nouvelle
                if ((nvCompletee > 0 || nvLivre > 0) || nvPrepare > 0)
                {
                    Entites.LivraisonsLocalisation.Traite l = db.GetLivraison.GetLivraisonTraite(commande, idlivraison, idlignedetail, locNouveau.IdSuccursale);
                    if (l == null)
                    {
                        // A new record takes the moved amounts as they are. It gets the saved
                        // location only if a prepared quantity came over, and always gets the
                        // saved ship date.
                        l = new Entites.LivraisonsLocalisation.Traite(idlivraison, idlignedetail, locNouveau.IdSuccursale, 0);
                        l.QteReelleExpedie = nvLivre;
                        l.QteReelleComplete = nvCompletee;
                        l.QteReellePrepare = nvPrepare;
                        if (nvPrepare > 0)
                            l.IdLocalisation = idLOc;
                        l.DateExpedie = dateExp;
                        l.Insert2(commande);
                    }
                    else
                    {
                        // An existing record is merged by addition. Its own location and ship date
                        // are kept, and each is filled in only when empty and the matching
                        // quantity moved.
                        l.QteReelleExpedie = l.QteReelleExpedie + nvLivre;
                        l.QteReelleComplete = l.QteReelleComplete + nvCompletee;
                        l.QteReellePrepare = l.QteReellePrepare + nvPrepare;
                        if (l.IdLocalisation <= 0 && nvPrepare > 0)
                            l.IdLocalisation = idLOc;
                        if (l.DateExpedie == DateTime.MinValue && nvLivre > 0)
                            l.DateExpedie = dateExp;
                        l.Update2(commande);
                    }
                }
            }
        }

        #endregion

        #region "Fonctionnel"

        /// <summary>
        /// The grid asks for each cell, and the value is built from the matching item in
        /// lstLigneTransaction, chosen by column name. Rows outside the list get no value. Header
        /// (entete) lines and detail lines show different things in several columns.
        /// </summary>
        private void dgvLigneLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLigneTransaction.Count)
            {

                Entites.LivraisonsLocalisation.Traite liv = lstLigneTransaction[e.RowIndex];

                switch (dgvLigneLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        // The line number is shown on header lines only. Bundle members show the
                        // display label instead of the raw line number.
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                        {
                            // si bundle
                            if (liv.IdTransactionEnsemble > 0)
                                e.Value = liv.LigneAffichage;
                            else
                                e.Value = liv.Ligne;
                        }
                        break;

                    case "ColProduit":
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                            e.Value = liv.Produit;

                        else if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                        {
                            // Detail lines whose category reservation mode generates stock show a
                            // prompt to pick a different stock instead of a product name.
                            Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == liv.IdCategorie);
                            if (cat != null && cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                            {
                                if (Langue.IsAnglais())
                                    e.Value = "Select a different stock";
                                else
                                    e.Value = "Sélectionner un stock différent";
                            }
                        }
                        break;

                    case "ColDescription":
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                        {
                            e.Value = Langue.IsAnglais() ? liv.DescriptionAn : liv.DescriptionFr;
                        }
                        else if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                        {
                            // Detail lines show the French description whatever the interface
                            // language.
                            e.Value = liv.DescriptionFr;
                        }
                        
                        break;
                    case "ColQteLivreParVendeur":
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(liv.QteLivreParVendeur), liv.UM);
                        break;

                    case "ColEmpl":
                        //affiche l'emplacement
                        if (!string.IsNullOrWhiteSpace(liv.Emplacement))
                            e.Value = string.Format("{0} ({1})", liv.Emplacement, liv.SuccursalePrepare);

                        // This value replaces the location text set just above on detail lines
                        // that meet a linear-foot condition.
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                        {

                            Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == liv.IdCategorie);
                            // For products with no quantity control whose category converts square
                            // feet to linear feet, the delivered area is divided by the width to
                            // get a length in feet and inches. Example: 50 / 4 = 12.5, fraction
                            // 0.5, 12 × 0.5 = 6 inches, shown as 12' 6" X 4. A zero width is
                            // excluded, so the division cannot fail.
                            if (cat != null && liv.ControleQuantite == Entites.Produit.ControleDeLaQuantite.aucun && cat.CalculQuantite == Entites.Categories.CalculDeLaQuantite.piedCarreAPiedLineaire && liv.Largeur > 0)
                            {
                                decimal quan = Math.Round(liv.QteLivreParVendeur / liv.Largeur, 4, MidpointRounding.AwayFromZero);

                                decimal fraction_part = quan - Math.Truncate(quan);
                                // Inches are floored, so a leftover below one twelfth of a foot
                                // shows no inch part.
                                decimal inches = Math.Floor(12 * fraction_part);

                                quan = Math.Truncate(quan);

                                if (inches != 0)
                                    e.Value = quan + "' " + inches + "\" " + "X" + " " + liv.Largeur;
                                else
                                    e.Value = quan + "' " + "X" + " " + liv.Largeur;
                            }
                            else if (cat != null && liv.ControleQuantite == Entites.Produit.ControleDeLaQuantite.aucun && cat.CalculQuantite == Entites.Categories.CalculDeLaQuantite.vergeCarreAPiedLineaire && liv.Largeur > 0)
                            {
                                // Square yards are first turned into square feet (× 9) before
                                // dividing by the width. Example: 10 × 9 / 3 = 30 with no inches,
                                // shown as 30' X 3.
                                decimal quan = Math.Round(liv.QteLivreParVendeur * 9 / liv.Largeur, 4, MidpointRounding.AwayFromZero);

                                decimal fraction_part = quan - Math.Truncate(quan);
                                decimal inches = Math.Floor(12 * fraction_part);

                                quan = Math.Truncate(quan);

                                if (inches != 0)
                                    e.Value = quan + "' " + inches + "\" " + "X" + " " + liv.Largeur;
                                else
                                    e.Value = quan + "' " + "X" + " " + liv.Largeur;
                            }

                        }
                        break;

                    case "ColQteReellePrepare":

                        // A zero prepared quantity leaves the cell blank. On detail lines, the
                        // branches below may then override the value.
                        if (liv.QteReellePrepare != 0)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(liv.QteReellePrepare), liv.UM);

                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                        {
                            Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == liv.IdCategorie);
                            // Products sold by the box show the delivered quantity split into
                            // boxes plus leftover units. This replaces any quantity text set
                            // above.
                            if (liv.ControleQuantite == Entites.Produit.ControleDeLaQuantite.seVendALaBoite)
                            {
                                Methodes.stCalcul Qte = Methodes.CalculDeLaQuantite(liv.ContenantTotal, liv.NbreUnite, liv.QteLivreParVendeur);
                                string strqte = Qte.Boite + (Langue.IsAnglais() ? " Box(es)" : " Boîte(s)");
                                if (Qte.Unite != 0)
                                    strqte = strqte + ", " + Qte.Unite + (Langue.IsAnglais() ? " Unit(s)" : " Unité(s)");
                                e.Value = strqte;
                            }
                            else if (cat != null && liv.ControleQuantite == Entites.Produit.ControleDeLaQuantite.aucun && liv.Largeur > 0 &&
                            (cat.CalculQuantite == Entites.Categories.CalculDeLaQuantite.piedCarreAPiedLineaire || cat.CalculQuantite == Entites.Categories.CalculDeLaQuantite.vergeCarreAPiedLineaire))
                            {
                                // Linear-foot categories show only a label here; the measurement
                                // itself appears in ColEmpl.
                                e.Value = Langue.IsAnglais() ? "Linear foot : " : "Pied linéaire : ";

                            }

                        }
                        break;



                    case "ColLocalisation":
                        //Localisation
                        if (!string.IsNullOrWhiteSpace(liv.Localisation))
                            e.Value = string.Format("{0} ({1})", liv.Localisation, liv.Succursale);
                        break;

                    case "ColSupprimerEmpl":
                        if (!string.IsNullOrWhiteSpace(liv.Emplacement))
                            e.Value = Properties.Resources.supprimer;
                        break;

                    case "ColSelectionnerQtePrepare":
                        // A boolean is supplied only when the cell is not a text cell.
                        // CellValuePushed swaps text cells for checkbox cells when a quantity is
                        // entered.
                        if (dgvLigneLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() != typeof(DataGridViewTextBoxCell))
                            e.Value = liv.SelectionnePrepare;
                        break;

                    case "ColQteExp":
                        //Quantité Expédiée
                        if (liv.QteReelleExpedie != 0 && liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(liv.QteReelleExpedie), liv.UM);
                        else if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail && liv.QteRetourne > 0)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(liv.QteRetourne), liv.UM);
                        break;

                    case "ColSelectionner":
                        if (dgvLigneLivraison.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() != typeof(DataGridViewTextBoxCell))
                            e.Value = liv.SelectionneExpedie;
                        break;

                    case "ColStatut":
                        e.Value = liv.Statut;
                        break;
                }
            }
        }

        private void frmLivraisonTraite_Shown(object sender, EventArgs e)
        {
            // Clearing the selection once the form is visible means no row appears selected when
            // it opens.
            dgvLigneLivraison.ClearSelection();
        }


        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reverts the whole delivery to the installation status whose Numero is 2. It asks the
        /// user to confirm, rewrites the status and dates, deletes all localisation rows, logs each
        /// line's removed quantities, clears the ready-to-invoice notification, and reloads the
        /// form from the database.
        /// </summary>
        private void qitmRenverserTout_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Entites.TypeEntite nvStatut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2);

            Entites.Parametre param = new Entites.Parametre(null, null, true);

            string msg;
            int idusagerselectionne = 0;

            // When a counter user is signed in, the acting user is chosen by PIN, and closing the
            // dialog with no selection (id 0) cancels the revert. Otherwise the logged-in user is
            // recorded.
            if (Auth.UsagerComptoir != null)
            {
                frmSaisirNip frm = new frmSaisirNip("");
                frm.ShowDialog();
                idusagerselectionne = frm.IdUsagerSelectionne;
                if (idusagerselectionne == 0)
                    return;
            }

            if (idusagerselectionne == 0)
                idusagerselectionne = Auth.Usager.Id;

            if (Langue.IsAnglais())
                msg = string.Format("Do you want to cancel everything and go back to status \"{0}\"?", nvStatut.DescriptionAn);
            else
                msg = string.Format("Désirez-vous annuler tout et revenir au statut « {0} »?", nvStatut.DescriptionFr);

            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Cursor = Cursors.AppStarting;

            // Dates passed as year 1, which is DateTime.MinValue, clear the stored occurrence
            // dates.
            Entites.Livraisons.UpdateStatutEtDate(livraison.IdLivraison, nvStatut.Id, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, new DateTime(1, 1, 1), Entites.SuiviHoraire.Provenance.livraisonEnCours, false, 0);
            // nettoyer les localisations

            Entites.LivraisonsLocalisation.Traite.DeleteParLivraison(livraison.IdLivraison, null, null);

            // The in-memory lines also lose their location, to match the deleted rows.
            lstLigneTransaction.ForEach(l => l.IdLocalisation = 0);


            // The tracking entries use the quantities still held in memory, which are the values
            // from before the revert. Each positive quantity is logged as its negative, so 5
            // shipped logs -5, and a zero quantity logs nothing.
            lstLigneTransaction.ForEach(t =>
            {
                //'************************** Suivi de modif*****************************
                decimal DiffQteComplete = -1 * t.QteReelleComplete;
                decimal DiffQteExp = -1 * t.QteReelleExpedie;
                decimal DiffQtePrep = -1 * t.QteReellePrepare;

                if (DiffQteComplete < 0)
                {
                    //modifier dans la BD
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite sui = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0
                    , livraison.IdLivraison
                    , t.IdLigneTransaction
                    , t.IdSuccursale
                    , idusagerselectionne
                    , DateTime.Now
                    , Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteCompleteModifie, Methodes.DecimalToString(DiffQteComplete));
                    sui.Insert(null, null);

                }

                if (DiffQteExp < 0)
                {
                    //modifier dans la BD
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite sui = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0
                    , livraison.IdLivraison
                    , t.IdLigneTransaction
                    , t.IdSuccursale
                    , idusagerselectionne
                    , DateTime.Now
                    , Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QteExpedieModifie
                    , Methodes.DecimalToString(DiffQteExp));
                    sui.Insert(null, null);


                }

                if (DiffQtePrep < 0)
                {
                    //modifier dans la BD
                    Entites.LivraisonsLocalisation.Traite.SuiviTraite sui = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0
                    , livraison.IdLivraison
                    , t.IdLigneTransaction
                    , t.IdSuccursale
                    , idusagerselectionne
                    , DateTime.Now
                    , Entites.LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.QtePrepareeModifie, Methodes.DecimalToString(DiffQtePrep));
                    sui.Insert(null, null);

                }
                //'************************** Suivi de modif*****************************



            });


            // The transaction's reference identifies the ready-to-invoice notification to remove,
            // since the delivery no longer stands at that stage.
            Entites.Transaction tran = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction, null, null, true);

            Entites.Singleton.GetInstance.GetDatabase.GetNotification.SupprimerNotifParRefEtType(tran.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer, null, null);


            // The delivery and its status are reloaded so the screen shows the reverted state. The
            // edit flags are then reset because nothing is pending.
            livraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(livraison.IdLivraison, null, null);
            statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraison.Statut);

            AfficherLivraison();
            RemplirTbl(true);
            EnregistrerInformationLivraison(livraison, 0);
            btnConfirmer.Enabled = false;
            isModify = false;
            qtePrepareeModifie = false;
            qteExpedieModifie = false;
        }
        #endregion

        #region Cell/Row Value Pushed
        /// <summary>
        /// Edits are written into the list item for the row, then the grid is refreshed and
        /// confirmation is enabled. Detail lines cannot be edited here, and null values are
        /// ignored.
        /// </summary>
        private void dgvLigneLivraison_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.Value != null)
            {
                Entites.LivraisonsLocalisation.Traite liv = lstLigneTransaction[e.RowIndex];
                if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                    return;

                Entites.Transaction.Detail det = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(liv.IdLigneTransaction, null, null, 0, null, null);

                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(det.IdProduit.Value, null, null, true, 0, null, null);
                Entites.Stock stk = det.IdStock.HasValue ? Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(det.IdStock.Value, null, null, true, 0, null, null) : null;
                Entites.Categories ca = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                // When the detail line names no stock, the product's most recent stock is looked
                // up instead.
                if (stk == null && prod != null)
                    stk = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prod.id, null, null, true);


                switch (dgvLigneLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColQteReellePrepare":
                        // A typed prepared quantity keeps the checkbox in step. A nonzero amount
                        // selects the line, and zero deselects it unless the seller delivered
                        // nothing, in which case the selection stays.
                        decimal dqte = Convert.ToDecimal(e.Value);
                        liv.QteReellePrepare = dqte;

                        liv.StrikeoutPrepare = false;

                        // A text cell in the selection column is replaced with a checkbox so the
                        // line can be ticked from now on.
                        if (dgvLigneLivraison.Rows[e.RowIndex].Cells["ColSelectionnerQtePrepare"].GetType() == typeof(DataGridViewTextBoxCell))
                            dgvLigneLivraison.Rows[e.RowIndex].Cells["ColSelectionnerQtePrepare"] = new DataGridViewCheckBoxCell();

                        if (dqte != 0 && !liv.SelectionnePrepare)
                            liv.SelectionnePrepare = true;
                        else if (dqte == 0 && liv.SelectionnePrepare && liv.QteLivreParVendeur != 0)
                            liv.SelectionnePrepare = false;


                        // Only a positive quantity marks preparation as modified, and the flag is
                        // never cleared here.
                        if (liv.QteReellePrepare > 0)
                            qtePrepareeModifie = true;


                        break;

                    case "ColSelectionnerQtePrepare":

                        liv.SelectionnePrepare = (bool)e.Value;

                        liv.StrikeoutPrepare = false;


                        // Ticking fills the prepared quantity with what the seller delivered.
                        // Unticking restores QtePrepActuel when a prepared amount is present.
                        if ((bool)e.Value)
                        {

                            liv.QteReellePrepare = liv.QteLivreParVendeur;
                        }
                        else
                        {
                            if ((bool)e.Value == false)
                            {
                                if (liv.QteReellePrepare > 0)
                                    liv.QteReellePrepare = liv.QtePrepActuel;
                            }
                        }

                        if (liv.SelectionnePrepare)
                            qtePrepareeModifie = true;

                        break;

                    case "ColQteExp":
                        // The shipped quantity follows the same checkbox and flag rules as the
                        // prepared quantity above.
                        dqte = Convert.ToDecimal(e.Value);
                        liv.QteReelleExpedie = dqte;

                        liv.StrikeoutExpedie = false;


                        if (dgvLigneLivraison.Rows[e.RowIndex].Cells["ColSelectionner"].GetType() == typeof(DataGridViewTextBoxCell))
                            dgvLigneLivraison.Rows[e.RowIndex].Cells["ColSelectionner"] = new DataGridViewCheckBoxCell();

                        if (dqte != 0 && !liv.SelectionneExpedie)
                            liv.SelectionneExpedie = true;
                        else if (dqte == 0 && liv.SelectionneExpedie && liv.QteLivreParVendeur != 0)
                            liv.SelectionneExpedie = false;

                        if (liv.QteReelleExpedie > 0)
                            qteExpedieModifie = true;


                        break;

                    case "ColSelectionner":

                        // Ticking Ship copies the prepared quantity when something is prepared and
                        // the shipped amount does not exceed it. Example: prepared 5 and shipped 0
                        // gives shipped 5.
                        var isOk = false;

                        liv.SelectionneExpedie = (bool)e.Value;

                        liv.StrikeoutExpedie = false;

                        if ((bool)e.Value)
                        {
                           
                            if (liv.QteReellePrepare > 0 && liv.QteReelleExpedie <= liv.QteReellePrepare)
                            {
                                isOk = true;
                            }
                        }

                        // Unticking restores QteExpActuel when something was already shipped.
                        if ((bool)e.Value == false && liv.QteReelleExpedie > 0)
                            liv.QteReelleExpedie = liv.QteExpActuel;


                        if (isOk)
                            liv.QteReelleExpedie = liv.QteReellePrepare;
                        else if ((bool)e.Value)
                        {
                            // A tick that fails the check above, including when shipped already
                            // exceeds prepared, is refused with a message if the setting requires
                            // preparation before shipping. Without that setting, the seller's
                            // delivered quantity is shipped.
                            if (Entites.Singleton.GetInstance.Parametre.ObligerPreparationAvantExpedition)
                            {
                                liv.SelectionneExpedie = false;
                                string message = "Vous devez d'abord préparer les quantités avant d'expédier";
                                if (Langue.IsAnglais())
                                    message = "You must first prepare quantities before shipping";

                                MessageBox.Show(message, "Attention");

                            }
                            else
                            {
                                liv.QteReelleExpedie = liv.QteLivreParVendeur;
                            }

                        }



                        if (liv.SelectionneExpedie)
                            qteExpedieModifie = true;


                        break;
                }


                // Any pushed value, even one equal to the old value, marks the form as modified
                // and enables confirmation.
                dgvLigneLivraison.Refresh();
                btnConfirmer.Enabled = true;
                isModify = true;
            }
        }
        #endregion
    }
}
