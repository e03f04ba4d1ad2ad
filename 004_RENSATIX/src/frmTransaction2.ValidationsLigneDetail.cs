/*
 * Validates a quantity for a transaction detail line before the line is changed, added or saved.
 * Each check shows a warning in French or English and returns false at the first rule that fails.
 * The checks depend on the transaction type (quote, sales order, direct invoice, invoice) and on
 * the category's inventory-impact and reservation settings, and some read stock inventory for a
 * branch from the database singleton. ValiderQteApresRetrait checks a new quantity on an existing
 * line, ValiderQtePourAjout checks a quantity being added, and ValiderEnregistrementLigneDetail
 * checks accounting prerequisites before saving. Some of them open authorization, location or
 * exchange-rate dialogs, then store results in the form's reserveIgnore, autorisePar and
 * lstLocSelectionne fields or in ref parameters.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>        
        /// Pour valider la nouvelle quantité d'une ligne existante dans l'inventaire
        /// </summary>
        private bool ValiderQteApresRetrait(Entites.Transaction.Detail dtl, decimal nouvelleQte, Entites.Produit produit, Entites.Stock stck, Entites.Categories categorie)
        {
            // The new quantity is the full line quantity after the change, not a delta. Every rule
            // below compares this total against limits.
            decimal qte = nouvelleQte;
            string msg = string.Empty;

            // A zero quantity is refused outright rather than kept as an empty line. The message
            // tells the user to delete the line instead.
            if (qte == 0)
            {
                msg = "La nouvelle quantité de cette ligne de détail est 0, vous devez supprimer cette ligne de détail";
                if (Langue.IsAnglais())
                    msg = "The new quantity of this retail line is 0 after decreasing, you should delete this retail line";

                MessageBox.Show(msg, "Attention");
                return false;
            }

            
                
                #region Bon de vente et soumission

                // On quotes and sales orders, the sign of the quantity must match the category.
                // Categories whose AucuneIncidenceEnInv is nonzero are sales and may not go
                // negative. Categories with value 0 are credits and may not go positive.
                if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                {
                    //Vente
                    if (categorie != null && categorie.AucuneIncidenceEnInv != 0 && qte < 0)
                    {
                        // The French message is built first. It is replaced by the English one
                        // only when the interface language is English, and the same pattern is
                        // used for every message in this file.
                        msg = "La nouvelle quantité de cette ligne de détail : " + Methodes.DecimalToString(qte) + " " + dtl.UM + " ne peut pas être négative.";
                        if (Langue.IsAnglais())
                            msg = "The new quantity of this retail line : " + Methodes.DecimalToString(qte) + " " + dtl.UM + " cannot be less than 0.";
      
                        MessageBox.Show(msg, "Attention");

                        return false;
                    }

                    //Crédit
                    if (categorie != null && categorie.AucuneIncidenceEnInv == 0 && qte > 0)
                    {
                        msg = "La nouvelle quantité de cette ligne de détail : " + Methodes.DecimalToString(qte) + " " + dtl.UM + " ne peut pas être positive.";
                        
                        if (Langue.IsAnglais())
                            msg = "The new quantity of this retail line : " + Methodes.DecimalToString(qte) + " " + dtl.UM + " cannot be greater than 0.";
                        
                        MessageBox.Show(msg, "Attention");
                        return false;
                    }

                }//Fin.   if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                
                #endregion

                #region Installation

                // For installation categories, the quantity cannot drop below what has already
                // been committed to the service provider.
                if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
                {
                    decimal montantPaye = dtl.GetMontantInstallationPaye();

                    // The check only applies once something has been paid. Example: quantity 2 at
                    // a cost of 50 gives 100, which is below a paid amount of 120, so the change
                    // is refused.
                    if(montantPaye > 0 && qte * dtl.Cout.GetValueOrDefault() < montantPaye)
                    {
                        if (Langue.IsAnglais())
                            msg = $"You can change the quantity up to the amount paid to the service provider. Amount paid to the service provider : {montantPaye.ToString("C")}.";
                        else
                            msg = $"Vous pouvez changer la quantité jusqu'à concurrence du montant payé au fournisseur de service. Montant payé au fournisseur de service : {montantPaye.ToString("C")}.";
                        MessageBox.Show(msg, "Attention");

                        return false;
                    }

                    // A locked cost blocks any quantity change that reaches this point, whether it
                    // increases or decreases the quantity.
                    if(dtl.IsCoutGeler(true)) 
                    {
                        if (Langue.IsAnglais())
                            msg = "The cost of this retail line is locked, you cannot decrease the quantity";
                        else
                            msg = "Le coût de cette ligne de détail est gelé, vous ne pouvez pas diminuer la quantité";
                        MessageBox.Show(msg, "Attention");
                        return false;
                    }

                    // This is the total of installer orders already tied to this transaction line.
                    // The new line cost must still cover it.
                    decimal cnd = Entites.CommandePoseur.Detail.GetCoutTotalDesCommandes(dtl.IdLigneTransaction);

                    // The cost is read from the form's cost text box, not from the detail line,
                    // and rounded to cents with midpoint values away from zero. Example: 3 ×
                    // 10.005 = 30.015 rounds to 30.02, which passes if the orders total 30.02.
                    if (Math.Round((qte * Methodes.champDecimal(txtCout.Text)), 2, MidpointRounding.AwayFromZero) < cnd)
                    {
                        if (Langue.IsAnglais())
                            msg = "The total cost is less than the total amount allocated for this installation";
                        else
                            msg = "Le coût total est inférieur au montant total octroyé pour cette installation";
                        MessageBox.Show(msg, "Attention");
                        return false;
                    }
                }//Fin. if(categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)

                #endregion

                #region Prix inferieur à Forfaitaire

                // The discount is stored as a percentage and converted to a fraction here (15
                // becomes 0.15). The called method is responsible for showing its own message when
                // it refuses.
                if(!Methodes.ValiderPrixInferieurForfaitaire(dtl.IdLigneTransaction, qte, dtl.Prix.GetValueOrDefault(), dtl.Escompte.GetValueOrDefault() / 100))
                    return false;

                #endregion

                #region Bon de vente

                // typeEnCours is tested here, while other regions test
                // transactionEnCours.TypeTransaction. On a sales order that has already shipped,
                // the ordered quantity may not fall below the shipped quantity, except for credit
                // categories (value 0).
                if (typeEnCours == Entites.Transaction.TypeDeTransaction.bonDeVente && dtl.QteExpedie.HasValue && dtl.QteExpedie.Value > 0)
                {
                    if (qte < dtl.QteExpedie.Value && categorie != null && categorie.AucuneIncidenceEnInv != 0)
                    {
                        if (Langue.IsAnglais())
                            msg = "You can not order lower than the quantity delivered";
                        else
                            msg = "Vous ne pouvez pas commander plus bas que la quantité expédiée";
                        
                        MessageBox.Show(msg, "Attention");
                        return false;
                    }//if (qte < dtl.QteExpedie.Value)
                }//Fin  if (typeEnCours == Entites.Transaction.TypeDeTransaction.bonDeVente && dtl.QteExpedie.HasValue && dtl.QteExpedie.Value > 0)

                #endregion

                #region Bon de vente réservation d'inventaire

                // Reservation checks run only on sales orders for a real product with a stock, a
                // category that manages reservations, and a product that does not ignore reserves.
                // The else branch below belongs to this if, so the direct-invoice checks run only
                // when this condition is false.
                if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && stck != null && categorie != null && categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && produit != null && produit.IgnorerReserve == false)
                {
                    // The inventory snapshot is for the transaction's own branch.
                    Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, transactionEnCours.IdSuccursale, false);

                    // The line's own reservation is added back into the available quantity, so the
                    // line is not blocked by units it already holds. This only happens when the
                    // line still points at the same stock.
                    if (dtl != null && dtl.IdStock == stck.id)
                        inv.disponible += (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0);

                    // Shipped units also count toward the allowed maximum. Example: 5 available
                    // plus 3 reserved by this line plus 2 shipped allows up to 10.
                    decimal qteExpedie = dtl != null && dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0;
                    // Exceeding availability is only checked further for categories in the
                    // stock-generating reservation mode.
                    if (qte > (inv.disponible + qteExpedie) && categorie.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                    {
                        // The quantity is refused only if the line has at least one current status
                        // outside the seven ordering, transfer, waiting and reservation statuses
                        // listed here. A line whose statuses are all among those seven, or that
                        // has no status list, is allowed to exceed availability.
                        if (dtl != null && dtl.StatutEnCours != null && dtl.StatutEnCours.Count(s => s != Entites.Transaction.Detail.Statut.aCommander && s != Entites.Transaction.Detail.Statut.aReserveChezFournisseur && s != Entites.Transaction.Detail.Statut.aTransferer &&
                                                                                                                           s != Entites.Transaction.Detail.Statut.enAttente && s != Entites.Transaction.Detail.Statut.reserveEnComm && s != Entites.Transaction.Detail.Statut.reserveEnInv &&
                                                                                                                           s != Entites.Transaction.Detail.Statut.reserveEnTrans) > 0)
                        {
                            if (Langue.IsAnglais())
                                msg = "The quantity available in inventory is insufficient";
                            else
                                msg = "La quantité disponible en inventaire est insuffisante";

                            MessageBox.Show(msg, "Attention");

                            return false;
                        }
                    }//if (qte > inv.disponible)
                }//if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && stck != null && categorie != null && categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable)

                #endregion

                #region Facture directe

                else if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte)
                {
                    //La gestion d'inventaire doit être activée (mode de réservation différent de nonApplicable) ou le stock n'a pas d'impact sur l'inventaire
                    if (qte > 0 && categorie != null && (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                    {
                        // For direct invoices the inventory is read for the signed-in user's
                        // branch, and units on order are subtracted from the available quantity.
                        Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, Auth.IdSuccursale, false);
                        inv.disponible -= inv.encommande;

                        // A line that was already sold with a negative quantity (a credit) cannot
                        // be switched to a positive quantity.
                        if (dtl != null && (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) < 0)
                        {
                            if (Langue.IsAnglais())
                                msg = "You can not enter a positive quantity on an item credited";
                            else
                                msg = "Vous ne pouvez pas entrer une quantité positive pour un article crédité";

                            MessageBox.Show(msg, "Attention");
                            return false;
                        }
                    }//Fin.     if (qte > 0)

                    //Si on désire créditer la marchandise
                    if (qte < 0 && produit == null)
                    {
                        // A negative quantity with no product means a text-only line, and such a
                        // line cannot be credited on a direct invoice.
                        if (Langue.IsAnglais())
                            msg = "You can not credit text in a cash sale";
                        else
                            msg = "Vous ne pouvez pas créditer du texte dans une facture directe";

                        MessageBox.Show(msg, "Attention");
                        return false;
                    }

                    #region Crediter une autre catégorie que gestion d'inventaire

                    //Si on essaie de créditer une ou plusieurs catégories autres que gestion d'inventaire
                    if (qte < 0 && categorie != null && categorie.AucuneIncidenceEnInv != 0)
                    {
                        // Crediting a category with a nonzero AucuneIncidenceEnInv requires an
                        // authorization under the "crediter_facture_directe" key. A refusal stops
                        // validation.
                        if (frmAutorisation.Autoriser("crediter_facture_directe", "") == false)
                            return false;
                    }

                    #endregion

                    if (qte < 0)
                    {
                        // A line previously sold with a positive quantity cannot be turned
                        // negative here. Returns must go through the merchandise return function.
                        if (dtl != null && (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) > 0)
                        {
                            if(Langue.IsAnglais())
                                msg = "You can not enter a negative quantity. You must use the merchandise return function.";
                            else
                                msg = "Vous ne pouvez pas entrer une quantité négative. Vous devez utiliser la fonction retour de marchandise.";

                            MessageBox.Show(msg, "Attention");
                            return false;
                        }                     
                    }
                   

                }//Fin.   else if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte)

                #endregion

                // Reaching this point means no rule applied or every applicable rule passed.
                return true;
            
        }//Fin. ValiderQteApresRetrait()

        /// <summary>  
        /// Pour valider si le stock est généré ou ignorer réserve
        /// </summary>
        private bool ValiderQtePourAjout(decimal qte, Entites.Produit produit, Entites.Stock stck, Entites.Categories categorie)
        {
            // Validates a quantity to add to a line, as opposed to the resulting total. On direct
            // invoices it may also collect an authorization and selected locations as side
            // effects.
            string msg = string.Empty;

            // Adding zero is meaningless and is refused.
            if (qte == 0)
            {
                msg = "Vous devez spécifier une quantité valide à ajouter";
                if (Langue.IsAnglais())
                    msg = "You must specify a valid quantity to add";

                MessageBox.Show(msg, "Attention");
                return false;
            }

          

            #region Bon de vente et soumission

            // These are the same sign rules as for an existing line: sales categories may not go
            // negative and credit categories (value 0) may not go positive.
            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
            {
                //Vente
                if (categorie != null && categorie.AucuneIncidenceEnInv != 0 && qte < 0)
                {
                    msg = "La quantité de cette ligne de détail ne peut pas être négative.";
                    if (Langue.IsAnglais())
                        msg = "The quantity cannot be less than 0.";

                    MessageBox.Show(msg, "Attention");

                    return false;
                }

                //Crédit
                if (categorie != null && categorie.AucuneIncidenceEnInv == 0 && qte > 0)
                {
                    msg = "La quantité ne peut pas être positive.";

                    if (Langue.IsAnglais())
                        msg = "The quantity cannot be greater than 0.";

                    MessageBox.Show(msg, "Attention");
                    return false;
                }

            }//Fin.   if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)

            #endregion

            #region Bon de vente réservation d'inventaire

            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && stck != null && categorie != null && categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && produit != null && produit.IgnorerReserve == false)
            {
                // On sales orders the inventory is read for the branch selected in the form's
                // branch combo box. That snapshot is then handed to ReserverAutreSuccursale with
                // the category, quantity and stock.
                Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, Convert.ToInt32(cmbSuccursaleSelectionnee.SelectedValue), false);

                ReserverAutreSuccursale(categorie, qte, inv, stck);
            }//Fin.  if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && stck != null && categorie != null && categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable)

            #endregion

            #region Facture directe

            else if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte)
            {
                //La gestion d'inventaire doit être activée (mode de réservation différent de nonApplicable)
                if (qte > 0 && categorie != null && (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable))
                {
                    // Only positive direct-invoice quantities in categories with reservation
                    // management reach this block. Available stock excludes units on order.
                    Entites.GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, Auth.IdSuccursale, false);
                    inv.disponible -= inv.encommande;

                    // This value is initialized to zero and subtracted from the quantity in both
                    // comparisons below.
                    decimal deduireQteDejaSaisieDansLaTrans = 0;

                    #region Réservation d'inventaire

                    if (categorie != null && categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && stck != null)
                    {
                        // Quantity on hand is a hard limit. Reservations can be overridden below,
                        // but physical stock cannot.
                        if (qte - deduireQteDejaSaisieDansLaTrans > inv.enmain) //On ne peut pas vendre plus de ce qui est en main, même si on veut ignorer la disponibilité
                        {
                            if(Langue.IsAnglais())
                                msg = "The on hand quantity in inventory is insufficient";
                            else
                                msg = "La quantité en main en inventaire est insuffisante";

                            MessageBox.Show(msg, "Attention");
                            return false;
                        }//if (qte > inv.enmain) //On ne peut pas vendre plus de ce qui est en main, même si on veut ignorer la disponibilité
                        else if (!produit.IgnorerReserve && qte - deduireQteDejaSaisieDansLaTrans > inv.disponible) //On devrait seulement vendre le disponible
                        {
                            //Ignorer la disponibilité du stock et vendre en main
                            frmIgnorerReserve frmIgnRes = new frmIgnorerReserve(produit.id);
                            // The dialog is modal. Its Action and AutorisePar are read after it
                            // closes.
                            frmIgnRes.ShowDialog();
                            if (frmIgnRes.Action == frmIgnorerReserve.ActionPosee.annule)
                            {
                                if (Langue.IsAnglais())
                                    msg = "The on hand quantity in inventory is insufficient";
                                else
                                    msg = "La quantité en main en inventaire est insuffisante";

                                MessageBox.Show(msg, "Attention");
                                return false;
                            }

                            // These form fields record that reserves were bypassed and who
                            // authorized it. The later save uses them, and they are set only when
                            // the dialog was not cancelled.
                            reserveIgnore = true;
                            autorisePar = frmIgnRes.AutorisePar;
                        }//Fin. if (qte > inv.disponible)
                    }//Fin  if (categorie != null && categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && stck != null)

                    #endregion

                    #region Localisation

                    //If em1 - Pour les logiciels comptabilité avec localisation des produits. Si le produit est cueillette ou location
                    if (stck != null && qte > 0)
                    {
                        // The value zero is passed as the caller code both to the count query and
                        // to the location dialog.
                        int appelePar = 0;
                     
                        // The location picker opens only when the stock has more than one pick or
                        // rental location in the user's branch. With one location or none, the
                        // addition proceeds without a selection.
                        if (Singleton.GetInstance.GetDatabase.GetFacturation.CountCueilletteEtLocStck(stck.id, appelePar, Auth.IdSuccursale) > 1)
                        {
                            frmSelectionnerLocalisation frmSelLoc = new frmSelectionnerLocalisation(stck, qte, Auth.IdSuccursale, appelePar, 0, frmSelectionnerLocalisation.AppelerPar.transactionLocalisationMultiple);
                            frmSelLoc.ShowDialog();
                            // Closing the picker with nothing selected cancels the addition.
                            if (frmSelLoc.LstSelectionne == null || frmSelLoc.LstSelectionne.Count <= 0)
                            {
                                if (Langue.IsAnglais())
                                    msg = "You cannot add the quantity without selecting the locations";
                                else
                                    msg = "Vous ne pouvez pas ajouter de quantité sans sélectionner les localisations";

                                MessageBox.Show(msg, "Attention");
                                return false;
                            }

                            // The selected locations are kept on the form for the save that
                            // follows validation.
                            lstLocSelectionne = frmSelLoc.LstSelectionne;
                        }//Fin si il a plus que 1 localisation cueillette et location
                    }//Fin. if (stck != null && qte > 0)

                    #endregion
                }//Fin.     if (qte > 0)

                

            }//Fin.   else if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte)

            #endregion

            // Positive sales-order quantities always end here after the reservation step, as do
            // additions that match no rule.
            return true;
        
        }//Fin. ValiderQtePourAjout()

        /// <summary>  
        /// Ajouter avant btnEnregistrerLigneDetail_Click(). On valide ici avant l'enregistrement parce qu'on a trop de chose à annuler si on valide la transaction
        /// </summary>
        private bool ValiderEnregistrementLigneDetail(Entites.Categories cat, ref int autorisePar, ref decimal? tauxChange)
        {
            // Runs before a line is saved, so that a refusal leaves nothing to undo. Returns the
            // credit authorizer and any exchange rate through the ref parameters.
            string msg = string.Empty;

            // Accounting checks apply only to direct invoices and invoices.
            if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte || typeEnCours == Entites.Transaction.TypeDeTransaction.facture)
            {
                //Si... - Validation période courante et catégorie
                //Validation de l'exercice et de la période par défaut. Pour la création des varations
                Comptabilite.Exercice.Periode prd = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now, null, null);
                // A period must exist for today's date, because accounting variations are created
                // in it. Without one the user is told to create a new fiscal year.
                if (prd == null)
                {
                    if (Langue.IsAnglais())
                        msg = "Unfortunately you cannot bill this product because the current accounting period does not exist. You need to create a new fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button.";
                    else
                        msg = "Malheureusement vous ne pouvez pas facturer ce produit car la période comptable en cours n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période » .";

                    MessageBox.Show(msg, "Attention");
                    return false;
                }//Fin. if (prd == null)


                // Credit is checked only while it has not already been authorized for this form.
                if (creditAutorise == false)
                {
                    //Validation crédit
                    //Si valider par configuration (vérifier si le client dépasse le crédit alloue par soit par un mot de passe ou l'utilisateur
                    Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);
                    // The client's credit type is looked up in the cached credit list. If no match
                    // is found, Find returns null and the credit check is skipped.
                    RENSATIX.Comptabilite.Credit ctype = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == client.IdCredit);
                    if (ctype != null)
                    {
                        // Unlimited credit needs no authorization. Every other credit type goes
                        // through the credit authorization dialog.
                        if (ctype.TypeDeCredit != RENSATIX.Comptabilite.Credit.Type.illimite)
                        {
                            frmAutoriserCredit frmAutoriser = new frmAutoriserCredit(client, transactionEnCours.IdTransaction, 0);
                            // The dialog is shown only if it was not disposed during construction,
                            // but its Action is read in either case.
                            if (frmAutoriser.IsDisposed == false)
                                frmAutoriser.ShowDialog();
                            if (frmAutoriser.Action == frmAutoriserCredit.ActionPosee.annule)
                                return false;

                            // The authorizer is returned through the ref parameter, which shadows
                            // the form field of the same name inside this method.
                            autorisePar = frmAutoriser.AutorisePar;

                            //Suivi de la transaction
                            if (autorisePar > 0)
                            {
                                // When someone actually authorized the credit (a positive id), a
                                // tracking record is written with the current time, transaction,
                                // authorizer and the user's branch.
                                Entites.SuiviTransaction.Entete stte = new Entites.SuiviTransaction.Entete(DateTime.Now,
                                                                                                            transactionEnCours.IdTransaction,
                                                                                                            autorisePar,
                                                                                                            Entites.SuiviTransaction.ActionPosee.autorisePar,
                                                                                                            Auth.IdSuccursale);
                                stte.Insert();
                            }
                        }//Si le crédit n'est pas illimité, on le valide
                    }
                }//Fin. if (creditAutorise == false)

                /*** Validation des comptes GL de la categorie ***/
                if (cat != null && cat.IdCompteGLVente <= 0)
                {
                    // A category without a sales general ledger account cannot be invoiced.
                    if(Langue.IsAnglais())
                        msg = "The categories below are not associated with a general ledger account for sale. You must configure the wrong categories from the \"Settings / Product Categories\"\n";
                    else
                        msg = "Les catégories ci-dessous ne sont pas associées à un compte de grand livre pour la vente. Vous devez configurer les catégories erronées à partir des « Paramètres / Catégories de produits ».\n";

                    // The offending category's description is appended in the interface language,
                    // after a blank line.
                    msg += $"\n{(Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr)}";

                    MessageBox.Show(msg, "Attention");
                    return false;
                }

            }//Fin. if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte || typeEnCours == Entites.Transaction.TypeDeTransaction.facture)

            // The rate is reset first, so callers get null unless a rate is entered below.
            tauxChange = null;
            Parametre param = new Parametre();
            Parametre.Comptabilite paramCompta = new Parametre.Comptabilite();
            Comptabilite.Recevable recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transactionEnCours.IdRecevable);

            // An exchange rate is needed only when accounting is not managed through Acomba, the
            // transaction is a direct invoice, and the receivable's currency differs from the
            // default currency.
            if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba &&  typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte && recevable.IdDevise != paramCompta.IdDeviseDefaut)
            {
                Entites.Transaction.Facture facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(transactionEnCours.IdTransaction);
                // The rate is asked for only while no invoice exists yet for the transaction,
                // which means once, when the first line is saved.
                if (facture == null)
                {
                    if(Langue.IsAnglais())
                        msg = "Please enter the exchange rate for this invoice";
                    else
                        msg = "Veuillez saisir le taux de change pour cette facture";


                    RENSATIX.Comptabilite.frmTauxDeChange frmTx = new Comptabilite.frmTauxDeChange(recevable.IdDevise, msg);
                    frmTx.ShowDialog();

                    // A rate of zero or less, including a cancelled dialog if it leaves the rate
                    // unset, stops the save.
                    if (frmTx.Taux <= 0)
                        return false;

                    tauxChange = frmTx.Taux;
                }//Fin. if (facture == null)
            }//Fin. if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte && recevable.IdDevise != paramCompta.IdDeviseDefaut)

            // All prerequisites for saving the line are met.
            return true;
        }//Fin. ValiderEnregistrementLigneDetail
    }//Fin. public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
}//Fin. namespace RENSATIX
