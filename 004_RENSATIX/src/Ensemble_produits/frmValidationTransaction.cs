/*
 * Shows the lines of a product bundle that still need an action before a transaction can be saved,
 * lets the user resolve each action, and lets the user choose which lines to include. The
 * constructor prepares the lines with Chargement, which keeps only lines that have an action in
 * lstDetails and parks the others in lstAucuneActionRequise. The grid runs in virtual mode:
 * RemplirTbl only sets the row count and order, and CellValueNeeded reads each value from
 * lstDetails by row index. Clicking an action cell opens a helper dialog, then VerifierDetail
 * re-checks the line, which may clear its action or replace it with a new one. Confirm runs
 * Confirmer, puts the parked lines back into lstDetails, and closes with Cancel set to false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Ensemble_produits
{
    public class frmValidationTransaction : QRibbonForm
    {
        /// <summary>
        /// The mode changes two things: enregistrement renumbers Ligne from 1 in Chargement, and
        /// creation turns on the location check in Confirmer for direct invoices.
        /// </summary>
        public enum Mode
        {
            creation,
            enregistrement
        }

        /// <summary>
        /// Stays true from Chargement until a successful confirm, so closing by any other route
        /// goes through the prompt in FormClosing and leaves the form marked as cancelled.
        /// </summary>
        public bool Cancel;

        /// <summary>
        /// Lines currently shown in the grid, in row order. Row indexes in every grid handler point
        /// straight into this list, so it must be re-sorted and the grid refilled whenever it
        /// changes. After a successful confirm it also holds the lines that had no action.
        /// </summary>
        public List<EnsembleProduit.Detail> lstDetails;

        /// <summary>
        /// Lines without an action. This holds the lines removed in Chargement and also each line
        /// whose action is later cleared; RemplirTbl adds these back by reference.
        /// </summary>
        public List<EnsembleProduit.Detail> lstAucuneActionRequise;

        /// <summary>
        /// Kind of transaction passed by the caller. It drives every check except
        /// VerifierQteInsuffisante, which reads the type of transactionEnCours instead.
        /// </summary>
        private Entites.Transaction.TypeDeTransaction typeTransaction;

        private Mode mode;

        private Entites.Transaction transactionEnCours;

        /// <summary>
        /// Set once the user gets past the reserve authorization dialog. After that,
        /// VerifierPourReserveIgnorer marks over-reserve lines as ignored using AutorisePar instead
        /// of asking again.
        /// </summary>
        private bool IgnorerReserveConfirmer;

        /// <summary>
        /// Name returned by the authorization dialog. It is copied onto every line whose reserve is
        /// ignored.
        /// </summary>
        public string AutorisePar;

        private QRibbonCaption qrAppelService;
        private QToolBar qtbASQuitter;
        private QToolItem qitmAnnuler;
        private QToolItem qitmConfirmer;
        /// <summary>
        /// Virtual-mode, read-only grid; CellValueNeeded supplies its values and CellContentClick
        /// handles its clicks.
        /// </summary>
        private CustomCtrl.CustomDataGridView dgvEnsembleProduits;
        /// <summary>
        /// When checked, RemplirTbl (through chkMasquerLignes_CheckedChanged) adds the lines
        /// without actions back to the grid; when unchecked, it removes them.
        /// </summary>
        private CheckBox chkAfficherLignesSansAR;
        private ImageList imgColumnHeader;
        private Label label1;
        private Label lblInclure;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColCodeProduit;
        private DataGridViewTextBoxColumn ColNumeroStock;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColQuantite;
        private DataGridViewTextBoxColumn ColQteInv;
        private DataGridViewTextBoxColumn ColLocalisation;
        private DataGridViewTextBoxColumn ColAction;
        private DataGridViewCheckBoxColumn ColSelection;
        private IContainer components = null;

        /// <summary>
        /// The order of calls matters: controls must exist before the labels are translated, and
        /// Chargement must split the list before the first RemplirTbl builds the rows. The list
        /// passed in is used as is, not copied, so Chargement removes entries from the caller's
        /// list; later RemplirTbl replaces lstDetails with a new list.
        /// </summary>
        public frmValidationTransaction(List<EnsembleProduit.Detail> lst, Entites.Transaction.TypeDeTransaction type, Mode mode_, Entites.Transaction transac)
        {
            InitializeComponent();
            lstDetails = lst;
            typeTransaction = type;
            mode = mode_;
            transactionEnCours = transac;
            ChargerTraduction();
            Chargement();
            RemplirTbl(false);
        }

        /// <summary>
        /// Replaces the French captions set in InitializeComponent with English ones when the
        /// English language is active; otherwise it does nothing.
        /// </summary>
        private void ChargerTraduction()
        {
            //Si traduction anglaise
            if (Langue.IsAnglais())
            {
                Text = "Processing retail lines";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
                ColAction.HeaderText = "Action to take";
                ColCodeProduit.HeaderText = "Product / Stock";
                ColQuantite.HeaderText = "Qty required";
                chkAfficherLignesSansAR.Text = "Hide lines with no required actions";
                label1.Text = "Please process retail lines with required actions in order before Confirming.";
                lblInclure.Text = "You can uncheck retail lines you do not want to include in your transaction.";
                ColSelection.HeaderText = "Include";
                ColLocalisation.HeaderText = "Location(s)";
                ColNumeroStock.HeaderText = "Stock number";
                ColQteInv.HeaderText = "Qty available in inventory";
            }
        }

        private void Chargement()
        {
            Cancel = true;
            IgnorerReserveConfirmer = false;
            var counter = 0;
            ColLocalisation.Visible = false;
            lstDetails.ForEach(d =>
            {
                // -1 marks the stock number as not yet looked up; CellValueNeeded fetches it on
                // first display and stores it on the line.
                d.NumeroStock = -1;
                //Bon de vente n'accepte pas la sélection de stock
                if (typeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                    if (d.ActionEnCours.HasValue && d.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionStock)
                        d.PeutSelectionner = false;
                // Lines that can be selected start out included; lines that cannot keep whatever
                // Selectionner value they came with.
                if (d.PeutSelectionner) d.Selectionner = true;
                // Numbering follows the order of the incoming list. In creation mode the Ligne
                // values are kept as given, and RemplirTbl still sorts on them.
                if (mode == Mode.enregistrement)
                {
                    counter++;
                    d.Ligne = counter;
                }
                // PeutTraiter remembers that the line arrived with an action, so CellFormatting
                // can paint it green once that action is cleared.
                if (d.ActionEnCours.HasValue) d.PeutTraiter = true;
            });
            // Hides the include hint when no line can be selected at all, which includes an empty
            // list.
            if (lstDetails.Count(d => d.PeutSelectionner) == 0) lblInclure.Visible = false;
            lstAucuneActionRequise = lstDetails.FindAll(p => !p.ActionEnCours.HasValue); //On sauvegarde la liste "aucune action requise" en mémoire pour afficher les lignes "masquées" si l'utilisateur le désire
            lstDetails.RemoveAll(d => !d.ActionEnCours.HasValue); //On retire les détail de la liste qui n'ont pas d'action requise. Ils seront remis lorsque le client confirmera.
        }
        
        //Petit drapeau qui permet de savoir si on devrait masquer les lignes dont il n'y a pas d'action requise. S'il est True, c'est qu'il faut les masquer, False sinon.
        //Exemple:la premiere fois (quand on charge le form) c'est mettre à False (c'est-à-dire qu'on ne masque pas les lignes A.R.). Mais quand on change la valeur de la checkbox, alors la fonction Remplir Tableau est appelée avec le drapeau à True pour masquer les lignes A.R.
        private void RemplirTbl(bool masquerligne)
        {
            // Rows must be cleared first, because in virtual mode the row count alone decides
            // which lstDetails indexes the grid will ask for.
            dgvEnsembleProduits.Rows.Clear();
            // With false, the list is only re-sorted and redrawn, so lines whose action was
            // cleared stay visible. With true, the checkbox decides: unchecked removes every line
            // without an action, checked adds back the missing lines from lstAucuneActionRequise.
            if (masquerligne)
            {
                if(!chkAfficherLignesSansAR.Checked) //On retire les lignes A.R si la checkbox est coché
                    lstDetails.RemoveAll(d => !d.ActionEnCours.HasValue);
                else //On ajoute les lignes A.R
                {
                    // Re-adds only the hidden lines that are not already in lstDetails (same
                    // instance), so toggling the checkbox repeatedly never duplicates a line; two
                    // bundle lines with the same IdProduit are each restored.
                    foreach (var d in lstAucuneActionRequise.FindAll(d => lstDetails.Find(dt => ReferenceEquals(dt, d)) == null) )
                    {
                        lstDetails.Add(d);
                    }
                }
            }
            // OrderBy is stable, so lines with the same Ligne keep their relative order. ToList
            // creates a new list, so any outside reference to the old list no longer follows
            // lstDetails from here on.
            lstDetails = lstDetails.OrderBy(d => d.Ligne).ToList(); //On met en ordre par ligne
            if (lstDetails.Count > 0)
            {
                // Creates empty rows only; their values come from CellValueNeeded when the grid
                // paints them.
                dgvEnsembleProduits.Rows.Add(lstDetails.Count);
                for (int i = 0; i < dgvEnsembleProduits.RowCount; i++)
                {
                    // A line that cannot be selected gets a text cell in place of the checkbox.
                    // CellValueNeeded also leaves that cell without a value, so no checkbox is
                    // shown for it.
                    if (!lstDetails[i].PeutSelectionner)
                        dgvEnsembleProduits.Rows[i].Cells["ColSelection"] = new DataGridViewTextBoxCell();
                }
            }

            //Afficher la colone "quantité en inventaire" si présence d'au moins une qté insuffisante
            if (lstDetails.Count(d => d.ActionEnCours.HasValue && d.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante) > 0)
            {
                // These columns are only ever switched on here. ColLocalisation is hidden once, in
                // Chargement, and ColQteInv is never hidden, so once shown they stay visible after
                // the actions are resolved.
                ColQteInv.Visible = true;
            }

            //Afficher la colone "localisation" si présence d'au moins une action requise de type sélection localisation
            if (lstDetails.Count(d => d.ActionEnCours.HasValue && d.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionLocalisation) > 0)
            {
                ColLocalisation.Visible = true;
            }
            dgvEnsembleProduits.ClearSelection(); //Ajouté le 18-07-2024 pour éviter qu'une ligne soit en sélectionné par défaut lorsqu'il s'agit d'un ENSEMBLE-PRODUITS
        }
       
        /// <summary>
        /// Returns true only if no included line still has a blocking action. It checks the lines
        /// in lstDetails, stops at the first failure, and shows a message for it. Lines the user
        /// has unchecked never block.
        /// </summary>
        private bool Confirmer()
        {
            var message = string.Empty;
            //Vérifier s'il reste des lignes pour qui il faut sélectionner le stock //Seul le colis de facture peut demander la sélection du stock
            if(typeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
            {
                // For direct invoices, three checks run in order: stock not chosen, reserve
                // authorization pending, and, in creation mode only, locations not chosen.
                if (lstDetails.Find(d => d.ActionEnCours.HasValue && d.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionStock && d.IdStock == 0 && d.Selectionner) != null)
                {
                    message = "Certains produits n'ont pas de stock sélectionné, vous devez sélectionné les stocks afin de continuer";
                    if (Langue.IsAnglais())
                        message = "Some products do not have a selected stock, the stock selection is required in order to process those products";
                    MessageBox.Show(message, "Attention");
                    return false;
                }

                //Vérifier s'il il  reste des lignes pour lesquelles il faut avoir une autorisation de dépassement de quantite
                if (lstDetails.Find(d => d.ActionEnCours.HasValue && d.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.ReserveAutorisation && d.Selectionner) != null)
                {
                    message = "Vous n'êtes pas autorisé à vendre la quantité réservée en inventaire de certains produits sélectionnés, veuillez confirmer avec le personnel autorisé";
                    if (Langue.IsAnglais())
                        message = "You are not authorized to sell the quantity reserved in inventory of some of the selected products, please confirm with the authorized personnel";
                    MessageBox.Show(message, "Attention");
                    return false;
                }

                //Vérifier s'il y a des lignes ou les localisations n'ont pas été sélectionnées //(inutile si on est dans une ligne de détail en mode édition (car il n'est pas possible d'y faire de réservation d'inventaire)
                if (mode == Mode.creation)
                {
                    if (lstDetails.Find(d => d.ActionEnCours.HasValue && d.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionLocalisation && d.Selectionner) != null)
                    {
                        message = "Certains produits n'ont pas de localisations sélectionnés, vous devez exclure ces produits afin de continuer ou y attribuer les localisations du stock";
                        if (Langue.IsAnglais())
                            message = "Some products do not have a selected location, you must unselect those products in order to continue or set the stock location";
                        MessageBox.Show(message, "Attention");
                        return false;
                    }
                }
            }
            
            //Vérifier s'il il  reste des lignes pour lesquelles la quantite demandé est insuffisante
            if (lstDetails.Find(d => d.ActionEnCours.HasValue && d.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante && d.Selectionner) != null)
            {
                message = "Certains produits n'ont pas de quantité suffisante et sont sélectionnés, vous devez exclure ces produits afin de continuer";
                if (Langue.IsAnglais())
                    message = "Some products have insufficient quantities and are currently selected, you must unselect those products in order to continue";
                MessageBox.Show(message, "Attention");
                return false;
            }
            // Reached when every check passes, including when lstDetails is empty.
            return true;
        }

        /// <summary>
        /// Re-evaluates a line after the user has handled its action. ActionEnCours must have a
        /// value on entry, because .Value is read first. Each branch clears the action, may set a
        /// new one through the helper checks, and puts the line in lstAucuneActionRequise once
        /// nothing is left. By default the grid is then refilled.
        /// </summary>
        private void VerifierDetail(ref EnsembleProduit.Detail dtl, bool reloadTbl = true)
        {
            // After a stock is chosen, a direct invoice re-runs the reserve check and then the
            // location check; other types run only the insufficient-quantity check.
            if (dtl.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionStock)
            {
                dtl.ActionEnCours = null;
                dtl.Selectionner = true;
                if (typeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                {
                    // True means the reserve check set QuantiteInsuffisante or
                    // ReserveAutorisation. The method returns at once, so the line keeps that
                    // action and is not added to the no-action list.
                    if (VerifierPourReserveIgnorer(ref dtl)) return;
                    if (VerifierPourSelectionLoc(dtl)) dtl.ActionEnCours = EnsembleProduit.Detail.TypeAction.SelectionLocalisation;
                }
                else
                {
                    // The return value is not used. Any outcome shows only through the changes
                    // this call makes to dtl.
                    VerifierQteInsuffisante(ref dtl);
                }
                // Only a line left without an action goes in the no-action list, so unchecking the
                // checkbox later hides it along with the others.
                if (!dtl.ActionEnCours.HasValue) lstAucuneActionRequise.Add(dtl);
            }
            else 
            {
                //Façon simple pour ne pas escaper la vérification de quantité étant entrée dans create and continue alors que QTE insuffisement dans InventaireStock...
                if (dtl.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante)
                {
                   
                }
                //Si l'action requise est la sélection de localisation, on passe à une nouvelle vérification.
                else if (dtl.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionLocalisation)
                {
                    // Once locations are chosen, the action is simply cleared; this branch runs no
                    // further check.
                    dtl.ActionEnCours = null;
                    dtl.Selectionner = true;
                    lstAucuneActionRequise.Add(dtl);
                }
                else if (dtl.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.ReserveAutorisation)
                {
                    // After authorization, only the location check runs again. IgnorerReserve and
                    // AutorisePar are set by the caller, the click handler.
                    dtl.ActionEnCours = null;
                    dtl.Selectionner = true;
                    if (VerifierPourSelectionLoc(dtl)) dtl.ActionEnCours = EnsembleProduit.Detail.TypeAction.SelectionLocalisation;
                    if (!dtl.ActionEnCours.HasValue)
                    {
                        lstAucuneActionRequise.Add(dtl);
                    }
                }
            }
            // The reserve check path above returns before this line.
            if (reloadTbl) RemplirTbl(false);
        }

        //Dans le cas ou la transaction est une facture directe, on verifie s'il y'a une reservation ignoree sur le produit
        private bool VerifierPourReserveIgnorer(ref EnsembleProduit.Detail dtl)
        {
            // Decides whether a direct-invoice line needs attention because of stock on hand or
            // reserves. It returns true only when it sets QuantiteInsuffisante or
            // ReserveAutorisation; every other path returns false. The stock is chosen in this
            // order: the line's own stock, then the latest stock of the product when the category
            // generates stock, then the stock found by product id. The check is skipped for zero
            // or negative quantities, missing categories, categories where reservation does not
            // apply, and missing stock.
            bool retour = false;
            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit);
            var cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            Entites.Stock stcklink = null;
            //On recherche le stock lie si le location est deja definie, sinon on va chercher le dernier en categorie "genere stock", sinon on prend le premier en arrivage
            if (dtl.IdStock > 0)
            {
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock);
            }
            else if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
            else
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod.id);

            if (dtl.QteEnCours > 0)
            {
                if (cat != null && cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && stcklink != null)
                {
                    Entites.GetDatabase.StructInventaire inv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stcklink.id, Auth.IdSuccursale, false);
                    // The on-order quantity is subtracted from the available quantity, so only
                    // stock that is free now counts toward the reserves.
                    inv.disponible = inv.disponible - inv.encommande;
                    decimal qtereserve;
                    // An existing line already holds its current Quantite, so only the increase is
                    // compared. Example: QteEnCours 10 on a saved line of 4 checks 6 units against
                    // enmain, then against disponible.
                    qtereserve = dtl.IdLigneTransaction > 0 ? dtl.Quantite : 0;
                    if (cat != null && cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && stcklink != null)
                    {
                        //Verifier si quantite redemande moins quantite a reserver moins qte reservees et qu on prend a partir des reserves en main
                        if (dtl.QteEnCours - qtereserve > inv.enmain)
                        {
                            // Tested before the reserve check: needing more than is on hand cannot
                            // be authorized. Example: 6 needed with 5 on hand gives
                            // QuantiteInsuffisante here.
                            dtl.ActionEnCours = EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante;
                            dtl.QteEnInventaire = inv.disponible; //Ajouté le 27-09-2013 pour ne pas avoir un affichage = 0
                            return true;
                        }
                        //Quantite insuffisante dans les reservees disponible en inventaire
                        else if (!prod.IgnorerReserve && dtl.QteEnCours - qtereserve > inv.disponible) //Si la quantite demandee depasse les reserves
                        {
                            // Example: 6 needed, 8 on hand, disponible 12 minus 7 on order = 5.
                            // The line passes the on-hand test but exceeds the reserves; this
                            // branch handles it unless the product itself ignores reserves.
                            if (IgnorerReserveConfirmer)
                            {
                                dtl.ActionEnCours = null;
                                dtl.IgnorerReserve = true;
                                dtl.AutorisePar = AutorisePar;
                            }
                            else
                            {
                                // The first over-reserve line before any authorization stops here;
                                // the dialog opened from the Action cell then clears all such
                                // lines at once.
                                dtl.ActionEnCours = EnsembleProduit.Detail.TypeAction.ReserveAutorisation;
                                return true;
                            }
                        }
                    }
                }
            }
            return retour;
        }
        /// <summary>
        /// Returns true when the line must have its locations chosen. This happens when
        /// CountCueilletteEtLocStck returns more than 1 for the stock, line and branch, and the
        /// requested quantity differs from the quantity the line already holds. The stock lookup
        /// and skip conditions are the same as in VerifierPourReserveIgnorer.
        /// </summary>
        private bool VerifierPourSelectionLoc(EnsembleProduit.Detail dtl)
        {
            bool retour = false;
            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit);
            var cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            Entites.Stock stcklink = null;
            //On recherche le stock lie si le location est deja definie, sinon on va chercher le dernier en categorie "genere stock", sinon on prend le premier en arrivage
            if (dtl.IdStock > 0)
            {
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock);
            }
            else if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
            else
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod.id);

            if (dtl.QteEnCours > 0)
            {
                if (cat != null && cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && stcklink != null)
                {
                    Entites.GetDatabase.StructInventaire inv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stcklink.id, Auth.IdSuccursale, false);
                    inv.disponible = inv.disponible - inv.encommande;
                    decimal qviennentdetr;
                    qviennentdetr = 0;
                    if (stcklink != null && dtl.QteEnCours > 0)
                    {
                        var idligne = dtl.IdLigneTransaction;

                        var count = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.CountCueilletteEtLocStck(stcklink.id, idligne, Auth.IdSuccursale);
                        if (count > 1)
                        {
                            // A new line compares against 0, so any positive quantity needs a
                            // choice when the count is above 1. A saved line of 4 still asking for
                            // 4 does not.
                            if (dtl.QteEnCours != (dtl.IdLigneTransaction > 0 ? dtl.Quantite : 0)) //La quantite fournie en detail
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            // Only the early return above yields true.
            return retour;
        }

        /// <summary>
        /// Quantity check for sales orders (bonDeVente), based on the type of transactionEnCours.
        /// It returns false on every path; its effect shows only through dtl: it either sets
        /// QuantiteInsuffisante or detaches the stock from the line. It uses the branch of the
        /// transaction, not Auth.IdSuccursale, for the inventory.
        /// </summary>
        private bool VerifierQteInsuffisante(ref EnsembleProduit.Detail dtl)
        {
            bool retour = false;
            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit);
            var cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            Entites.Stock stcklink = null;
            if (dtl.IdStock > 0)
            {
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock);
            }
            else if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
            else
                stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod.id);
            // For any other type of transaction, the line is left as it is.
            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
            {
                //Un produit a IgnorerReserve saute le controle des reserves
                if (stcklink != null && cat != null && cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && prod != null && !prod.IgnorerReserve)
                {
                    Entites.GetDatabase.StructInventaire inv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stcklink.id, transactionEnCours.IdSuccursale, false);
                    Entites.Transaction.Detail detailOrigin = null;
                    if (dtl.IdLigneTransaction > 0)
                    {
                        // For a saved line, the original detail is loaded and DeterminerStatut is
                        // called on it before its StatutEnCours is read below.
                        detailOrigin = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtl.IdLigneTransaction);
                        detailOrigin.DeterminerStatut();
                    }

                    //On enleve la quantité réservée de la ligne pour voir le montant maximale qu'il reste
                    if (detailOrigin?.IdStock == stcklink.id)
                        inv.disponible += detailOrigin.QteReserve.HasValue ? detailOrigin.QteReserve.Value : 0;
                    // Example: 3 available plus 2 already reserved by this line on the same stock
                    // gives 5; with 1 already shipped the limit is 6, so asking for 8 exceeds it.
                    var qtetorecup = detailOrigin != null ? (detailOrigin.QteExpedie.HasValue ? detailOrigin.QteExpedie.Value : 0) : 0;

                    var qtedemandee = dtl.QteEnCours;
                    if (qtedemandee > (inv.disponible + qtetorecup)) //Si la qtedemandee depasse les reserves et la qte a recup
                    {
                        // Only categories that generate stock act on an excess; in other
                        // categories an excess changes nothing.
                        if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock) //On peut generer le stock dans ce cas-ci
                        {
                            //ne s'applique que pour BV
                            if (detailOrigin != null && detailOrigin.StatutEnCours != null && detailOrigin.StatutEnCours.Count(s => !(s == Entites.Transaction.Detail.Statut.aCommander || s == Entites.Transaction.Detail.Statut.aReserveChezFournisseur || s == Entites.Transaction.Detail.Statut.aTransferer || s == Entites.Transaction.Detail.Statut.enAttente || s == Entites.Transaction.Detail.Statut.reserveEnComm || s == Entites.Transaction.Detail.Statut.reserveEnInv || s == Entites.Transaction.Detail.Statut.reserveEnTrans)) > 0)
                            {

                                // Applies when the original line has at least one status outside
                                // the listed set; the quantity shown is the available figure,
                                // including this line's reserve.
                                dtl.ActionEnCours = EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante;
                                dtl.QteEnInventaire = inv.disponible; //Ajouté le 27-09-2013 pour ne pas avoir un affichage = 0
                            }
                            else
                            {
                                //On a retiré le "stock ancré" à la ligne de détail
                                dtl.IdStock = 0;
                                // Otherwise the line is detached from its stock and branch, and
                                // the excess is accepted.
                                dtl.IdSuccursaleStock = 0;
                            }
                        }
                    }
                }
            }
            return retour;
        }
        /// <summary>
        /// Leaves Cancel true so FormClosing asks the user to confirm; answering No keeps the form
        /// open.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Cancel = true;
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // If a check fails, the form stays open with its lines and Cancel unchanged.
            if (!Confirmer()) return; //Vérifier s'il reste des action requise à traiter

            //Ajouter les lignes A.R qui ont été enlevées au départ du système (si ce n'est pas déjà le cas)
            if (!chkAfficherLignesSansAR.Checked)
            {
                //On bloque l'appel de la fonction "Changer" pour éviter de changer AR puis remasquer les lignes de détails.
                chkAfficherLignesSansAR.CheckedChanged -= chkMasquerLignes_CheckedChanged;
                // Setting Checked with the handler detached avoids a second RemplirTbl run on top
                // of the explicit one below.
                chkAfficherLignesSansAR.Checked = true; //Affichage des A.R
                chkAfficherLignesSansAR.CheckedChanged += chkMasquerLignes_CheckedChanged;
                // Adds the hidden lines back so lstDetails holds the full bundle when the caller
                // reads it.
                RemplirTbl(true);//Remplir les lignes manquantes
            }
            // Must be set before Close so FormClosing closes without prompting.
            Cancel = false;
            Close();
        }

        /// <summary>
        /// Any close while Cancel is true, including the window close box, asks for confirmation;
        /// Yes closes with Cancel still true.
        /// </summary>
        private void frmValidationTransaction_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Cancel)
            {
                var message = "Désirez-vous annuler l'enregistrement de l'ensemble de produits?";
                if (Langue.IsAnglais())
                    message = "Would you like to cancel the saving of the set of products?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Virtual-mode value provider. The row index maps directly to lstDetails, and the bounds
        /// check covers requests for rows outside the list.
        /// </summary>
        private void dgvEnsembleProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                // Obtenir la ligne courante
                var ligneEnCours = lstDetails[e.RowIndex];
                // Obtenir la valeur en fonction de la cellule demandée
                switch (dgvEnsembleProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        e.Value = ligneEnCours.Ligne;
                        break;
                    case "ColCodeProduit":
                        e.Value = ligneEnCours.CodeProduit;
                        break;
                    case "ColNumeroStock":
                        // The database is queried only the first time; the stock number is then
                        // kept on the line.
                        if (ligneEnCours.IdStock > 0 && ligneEnCours.NumeroStock == -1)
                        {
                            var stck = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(ligneEnCours.IdStock);
                            ligneEnCours.NumeroStock = stck.numero;
                        }
                        // The cell stays empty unless the number is above 1, so the -1 marker is
                        // never shown.
                        if (ligneEnCours.NumeroStock > 1)
                            e.Value = ligneEnCours.NumeroStock.ToString();
                        break;
                    case "ColDescription":
                        e.Value = ligneEnCours.Description;
                        break;
                    case "ColQuantite":
                        e.Value = Methodes.DecimalToString(ligneEnCours.QteEnCours) + " " + ligneEnCours.UM.ToUpper();
                        break;
                    case "ColQteInv":
                        // Shown only for insufficient-quantity lines; zero or negative quantities
                        // show as "0.00" followed by the unit.
                        if ( ligneEnCours.ActionEnCours == EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante)
                        {
                            if (ligneEnCours.QteEnInventaire > 0)
                                e.Value = Methodes.DecimalToString(ligneEnCours.QteEnInventaire) + " " + ligneEnCours.UM.ToUpper();
                            else
                                e.Value = "0.00" + " " + ligneEnCours.UM.ToUpper();
                        }
                        break;
                    case "ColLocalisation":
                        e.Value = ligneEnCours.Localisation;
                        break;
                    case "ColAction":
                        if (ligneEnCours.ActionEnCours.HasValue)
                            e.Value = EnsembleProduit.Detail.TypeActionToString(ligneEnCours.ActionEnCours.Value);
                        break;
                    case "ColSelection":
                        // Left empty for lines that cannot be selected, to match the text cell set
                        // in RemplirTbl.
                        if (ligneEnCours.PeutSelectionner) e.Value = ligneEnCours.Selectionner;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Acts only on the Include and Action columns. The grid is read-only, so the checkbox is
        /// toggled here in code. A click in the Include column on a line that cannot be selected
        /// goes on to the action handling if that line has an action.
        /// </summary>
        private void dgvEnsembleProduits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count && (dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColSelection.Name || dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColAction.Name))
            {
                var detail = lstDetails[e.RowIndex];
                //Cliquer sur la checkbox
                if (dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColSelection.Name && detail.PeutSelectionner)
                {
                    if (detail.Selectionner) detail.Selectionner = false;
                    else detail.Selectionner = true;
                    // Ends the edit so the toggle is committed and the row shows it.
                    dgvEnsembleProduits.EndEdit(); //Forcer la modif en mémoire
                }
                //Cliquer sur une action
                else if (detail.ActionEnCours.HasValue)
                {
                    //Vérification de l'entrée de stock
                    if (detail.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionStock)
                    {
                        Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit);
                        var cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        Entites.Stock selectioner = null;
                        // The last argument is true only for invoice and direct-invoice
                        // transactions.
                        frmSelectionnerStockSuccursaleDisponible f = new frmSelectionnerStockSuccursaleDisponible(prod, (typeTransaction == Entites.Transaction.TypeDeTransaction.facture || typeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte) ? true : false);
                        f.ShowDialog();
                        // When the dialog was cancelled, the line and its action stay as they are.
                        if (f.Annuler == true) //Ajouté le 23-09-2012 car croyait que stock avait ete sélectionné
                        {
                            return;
                        }
                        else
                        {
                            // The selected stock is used only for categories that generate stock;
                            // in other categories selectioner stays null and the stock is cleared
                            // below.
                            if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                                selectioner = f.StockSelectionner;
                            // When the stock is cleared, the line keeps its SelectionStock action
                            // and VerifierDetail is not called.
                            var succusalidselect = f.IdSuccursaleSelectionner;
                            if (selectioner == null) //Le vendeur a appuyer sur enleve le stock
                                detail.IdStock = 0;
                            else if (selectioner != null)
                            {
                                detail.IdSuccursaleStock = succusalidselect;
                                detail.IdStock = selectioner.id;
                                VerifierDetail(ref detail);
                            }
                        }
                    }
                    //Vérification si quantité insuffisante
                    else if (detail.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.QuantiteInsuffisante)
                    {
                        // A direct invoice always unchecks the line. Other types uncheck it only
                        // when it is already saved; a new line is left as it is.
                        if (typeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                        {
                            var message = "La quantité en inventaire est insuffisante, vous ne pouvez pas enregistrer cette ligne de détail";
                            if (Langue.IsAnglais())
                                message = "The quantity in inventory is insufficient, you cannot save this retail line";
                            detail.Selectionner = false;
                            MessageBox.Show(message, "Attention");
                            RemplirTbl(false);
                        }
                        else
                        {
                            if(detail.IdLigneTransaction > 0)
                            {
                                var message = "La quantité en inventaire est insuffisante, vous ne pouvez pas modifier la quantité de cette ligne de détail";
                                if (Langue.IsAnglais())
                                    message = "The quantity in inventory is insufficient, you cannot change the quantity of this retail line";
                                detail.Selectionner = false;
                                MessageBox.Show(message, "Attention");
                                RemplirTbl(false);
                            }
                        }
                    }
                    //Vérification de sélection de stock/localisation si disponible
                    else if (detail.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.SelectionLocalisation)
                    {
                        Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit);
                        var cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        Entites.Stock stcklink = null;
                        //On recherche le stock lie si le location est deja definie, sinon on va chercher le dernier en categorie "genere stock", sinon on prend le premier en arrivage
                        if (detail.IdStock > 0)
                        {
                            stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.IdStock);
                        }
                        else if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                            stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                        else
                            stcklink = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod.id);
                        // The stock is found the same way as in the check methods, and the line's
                        // quantity, branch and id are passed to the location dialog.
                        frmSelectionnerLocalisation f = new frmSelectionnerLocalisation(stcklink, detail.QteEnCours, Auth.IdSuccursale, detail.IdLigneTransaction, 0, frmSelectionnerLocalisation.AppelerPar.transactionLocalisationMultiple);
                        f.ShowDialog();
                        if (f.LstSelectionne != null && f.LstSelectionne.Count > 0)
                        {
                            detail.lstLocSelectionne = f.LstSelectionne;
                            // Builds a comma-separated list of location names, for example "A1,
                            // B2", for the Localisation column.
                            var premier = true;
                            foreach (var s in f.LstSelectionne)
                            {
                                var l = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(s.IdLocalisation);
                                if(premier) detail.Localisation = l.Nom;
                                else
                                    detail.Localisation += ", " + l.Nom;
                                premier = false;
                            }
                            //Si la qtedemandee depasse les quantités dispo avec les locs sélectionnées
                            VerifierDetail(ref detail);
                        }
                    }
                    //Vérification de réservation ignoré en inventaire /AUTORISATION SI IGNORER RESERVE
                    else if (detail.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.ReserveAutorisation)
                    {
                        // One authorization covers every pending line. Each line is cleared,
                        // flagged with IgnorerReserve and AutorisePar, and then checked again for
                        // location selection.
                        frmIgnorerReserve f = new frmIgnorerReserve(detail.IdProduit);
                        f.ShowDialog();
                        // Any result other than Cancel counts as authorized.
                        if (f.Action != frmIgnorerReserve.Actions.Cancel)
                        {
                            //Ajouté le 31-05-2013 pour ne pas avoir a redemander a chaque fois
                            this.IgnorerReserveConfirmer = true;
                            // Stored so that later reserve checks in VerifierPourReserveIgnorer
                            // apply the same authorization without opening the dialog again.
                            this.AutorisePar = f.AutorisePar;
                            //Il faut le faire sur chacune des lignes pour le traitement hors client
                            foreach (var d in lstDetails.FindAll(dt => dt.ActionEnCours.HasValue && dt.ActionEnCours.Value == EnsembleProduit.Detail.TypeAction.ReserveAutorisation))
                            {
                                d.ActionEnCours = null;
                                d.Selectionner = true;
                                d.IgnorerReserve = true;
                                d.AutorisePar = f.AutorisePar;
                                // As in VerifierDetail, a line is added to the no-action list only
                                // when the location check sets nothing.
                                if (VerifierPourSelectionLoc(d)) d.ActionEnCours = EnsembleProduit.Detail.TypeAction.SelectionLocalisation;
                                if (!d.ActionEnCours.HasValue)
                                {
                                    lstAucuneActionRequise.Add(d);
                                }
                            }
                            // Refilled once, after every pending line has been updated.
                            RemplirTbl(false);
                        }
                    }
                }
            }
        }
        
        private void dgvEnsembleProduits_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }
        
        /// <summary>
        /// A double-click on the Include header switches all selectable lines at once.
        /// </summary>
        private void dgvEnsembleProduits_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Vérification pour la sélection des lignes
            //Doit survenir sur un double click avec le bouton de gauche et doit arrivé lors d'un double click
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                //Cliquer sur la ligne sélection
                if (dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColSelection.Name)
                {
                    // Guards against a null or empty list.
                    if (lstDetails != null && lstDetails.Count > 0)
                    {
                        bool selection = false;
                        //Prendre la première ligne pour obtenir la valeur de la sélection
                        foreach (var d in lstDetails.FindAll(p => p.PeutSelectionner))
                        {
                            // The new state is the opposite of the first selectable line's state.
                            // Example: if the first selectable line is unchecked, every selectable
                            // line becomes checked, whatever each one was before.
                            selection = !d.Selectionner;
                            break;
                        }
                        //Cocher ou décocher toutes les lignes
                        foreach (var d in lstDetails.FindAll(p => p.PeutSelectionner))
                        {
                            d.Selectionner = selection;
                        }
                        //Appliquer les changements
                        dgvEnsembleProduits.EndEdit();
                        //Réaffichier la grille pour voir les changements et les sélections
                        dgvEnsembleProduits.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Always passes true, so RemplirTbl adds or removes the lines without actions according to
        /// the new Checked value.
        /// </summary>
        private void chkMasquerLignes_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

        /// <summary>
        /// Left empty, so the grid's default error dialog is suppressed.
        /// </summary>
        private void dgvEnsembleProduits_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Paints the Action cell green for lines that arrived with an action (PeutTraiter) and no
        /// longer have one.
        /// </summary>
        private void dgvEnsembleProduits_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                // Every other column keeps its default style.
                if (dgvEnsembleProduits.Columns[e.ColumnIndex].Name != ColAction.Name) return; //S'il ne concerne pas un ligne à action requi, ne rien faire
                var ligneEnCours = lstDetails[e.RowIndex];

                //Si la ligne peut être sélectionné et traité mais ne demande pas d'action requise -> Afficher comme "BONNE APPROBATION"
                if (!ligneEnCours.ActionEnCours.HasValue && ligneEnCours.PeutTraiter)
                {
                    e.CellStyle.BackColor = Color.LightGreen;
                }
            }
        }

        /// <summary>
        /// Disposes the components container created in InitializeComponent, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events. The grid is set to VirtualMode and ReadOnly,
        /// so values come from CellValueNeeded and checkbox changes from CellContentClick. The
        /// checkbox's CheckedChanged is wired to chkMasquerLignes_CheckedChanged, which
        /// qitmConfirmer_MenuItemActivated detaches and re-attaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmValidationTransaction));
            DataGridViewCellStyle styleLignesAlternees = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            DataGridViewCellStyle styleCellules = new DataGridViewCellStyle();
            DataGridViewCellStyle styleQuantite = new DataGridViewCellStyle();
            DataGridViewCellStyle styleQteInv = new DataGridViewCellStyle();
            DataGridViewCellStyle styleAction = new DataGridViewCellStyle();
            this.qrAppelService = new QRibbonCaption();
            this.qtbASQuitter = new QToolBar();
            this.qitmAnnuler = new QToolItem(this.components);
            this.qitmConfirmer = new QToolItem(this.components);
            this.chkAfficherLignesSansAR = new CheckBox();
            this.imgColumnHeader = new ImageList(this.components);
            this.label1 = new Label();
            this.dgvEnsembleProduits = new CustomCtrl.CustomDataGridView();
            this.lblInclure = new Label();
            this.ColLigne = new DataGridViewTextBoxColumn();
            this.ColCodeProduit = new DataGridViewTextBoxColumn();
            this.ColNumeroStock = new DataGridViewTextBoxColumn();
            this.ColDescription = new DataGridViewTextBoxColumn();
            this.ColQuantite = new DataGridViewTextBoxColumn();
            this.ColQteInv = new DataGridViewTextBoxColumn();
            this.ColLocalisation = new DataGridViewTextBoxColumn();
            this.ColAction = new DataGridViewTextBoxColumn();
            this.ColSelection = new DataGridViewCheckBoxColumn();
            ((ISupportInitialize)this.qrAppelService).BeginInit();
            ((ISupportInitialize)this.dgvEnsembleProduits).BeginInit();
            this.SuspendLayout();
            // 
            // qrAppelService
            // 
            this.qrAppelService.Location = new Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new Size(1071, 28);
            this.qrAppelService.TabIndex = 16;
            this.qrAppelService.Text = "Action requise";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Location = new Point(0, 27);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new Size(171, 30);
            this.qtbASQuitter.TabIndex = 17;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new QMenuItem[] { this.qitmAnnuler, this.qitmConfirmer });
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = (Icon)resources.GetObject("qitmAnnuler.Icon");
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = (Icon)resources.GetObject("qitmConfirmer.Icon");
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // chkAfficherLignesSansAR
            // 
            this.chkAfficherLignesSansAR.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkAfficherLignesSansAR.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkAfficherLignesSansAR.Location = new Point(754, 38);
            this.chkAfficherLignesSansAR.Name = "chkAfficherLignesSansAR";
            this.chkAfficherLignesSansAR.RightToLeft = RightToLeft.Yes;
            this.chkAfficherLignesSansAR.Size = new Size(306, 19);
            this.chkAfficherLignesSansAR.TabIndex = 318;
            this.chkAfficherLignesSansAR.TabStop = false;
            this.chkAfficherLignesSansAR.Text = "Afficher les lignes de détail sans actions requises";
            this.chkAfficherLignesSansAR.UseVisualStyleBackColor = true;
            this.chkAfficherLignesSansAR.CheckedChanged += new EventHandler(this.chkMasquerLignes_CheckedChanged);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = (ImageListStreamer)resources.GetObject("imgColumnHeader.ImageStream");
            this.imgColumnHeader.TransparentColor = Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(12, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(664, 22);
            this.label1.TabIndex = 319;
            this.label1.Text = "Veuillez traitez les lignes de détail avec action requise avant de confirmer. ";
            // 
            // dgvEnsembleProduits
            // 
            this.dgvEnsembleProduits.AllowUserToAddRows = false;
            this.dgvEnsembleProduits.AllowUserToDeleteRows = false;
            this.dgvEnsembleProduits.AllowUserToOrderColumns = true;
            this.dgvEnsembleProduits.AllowUserToResizeRows = false;
            styleLignesAlternees.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvEnsembleProduits.AlternatingRowsDefaultCellStyle = styleLignesAlternees;
            this.dgvEnsembleProduits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvEnsembleProduits.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEnsembleProduits.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvEnsembleProduits.BorderStyle = BorderStyle.None;
            this.dgvEnsembleProduits.CellBorderStyle = DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleEntetes.ForeColor = SystemColors.Window;
            styleEntetes.SelectionBackColor = SystemColors.Highlight;
            styleEntetes.SelectionForeColor = SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.False;
            this.dgvEnsembleProduits.ColumnHeadersDefaultCellStyle = styleEntetes;
            this.dgvEnsembleProduits.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEnsembleProduits.Columns.AddRange(new DataGridViewColumn[] {
                this.ColLigne,
                this.ColCodeProduit,
                this.ColNumeroStock,
                this.ColDescription,
                this.ColQuantite,
                this.ColQteInv,
                this.ColLocalisation,
                this.ColAction,
                this.ColSelection});
            styleCellules.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleCellules.BackColor = SystemColors.Window;
            styleCellules.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleCellules.ForeColor = SystemColors.ControlText;
            styleCellules.SelectionBackColor = SystemColors.Control;
            styleCellules.SelectionForeColor = SystemColors.ControlText;
            styleCellules.WrapMode = DataGridViewTriState.False;
            this.dgvEnsembleProduits.DefaultCellStyle = styleCellules;
            this.dgvEnsembleProduits.EnableHeadersVisualStyles = false;
            this.dgvEnsembleProduits.GridColor = SystemColors.ButtonHighlight;
            this.dgvEnsembleProduits.Location = new Point(11, 113);
            this.dgvEnsembleProduits.MultiSelect = false;
            this.dgvEnsembleProduits.Name = "dgvEnsembleProduits";
            this.dgvEnsembleProduits.ReadOnly = true;
            this.dgvEnsembleProduits.RowHeadersVisible = false;
            this.dgvEnsembleProduits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvEnsembleProduits.Size = new Size(1049, 474);
            this.dgvEnsembleProduits.TabIndex = 317;
            this.dgvEnsembleProduits.TabStop = false;
            this.dgvEnsembleProduits.VirtualMode = true;
            this.dgvEnsembleProduits.CellContentClick += new DataGridViewCellEventHandler(this.dgvEnsembleProduits_CellContentClick);
            this.dgvEnsembleProduits.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvEnsembleProduits_CellFormatting);
            this.dgvEnsembleProduits.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgvEnsembleProduits_CellPainting);
            this.dgvEnsembleProduits.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvEnsembleProduits_CellValueNeeded);
            this.dgvEnsembleProduits.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvEnsembleProduits_ColumnHeaderMouseDoubleClick);
            this.dgvEnsembleProduits.DataError += new DataGridViewDataErrorEventHandler(this.dgvEnsembleProduits_DataError);
            // 
            // lblInclure
            // 
            this.lblInclure.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblInclure.Location = new Point(12, 90);
            this.lblInclure.Name = "lblInclure";
            this.lblInclure.Size = new Size(664, 22);
            this.lblInclure.TabIndex = 320;
            this.lblInclure.Text = "Vous pouvez décocher les lignes de détails dont vous ne voulez pas inclure dans votre transaction.";
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 30;
            // 
            // ColCodeProduit
            // 
            this.ColCodeProduit.HeaderText = "Code produit";
            this.ColCodeProduit.Name = "ColCodeProduit";
            this.ColCodeProduit.ReadOnly = true;
            this.ColCodeProduit.Width = 130;
            // 
            // ColNumeroStock
            // 
            this.ColNumeroStock.HeaderText = "Numéro stock";
            this.ColNumeroStock.Name = "ColNumeroStock";
            this.ColNumeroStock.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColQuantite
            // 
            styleQuantite.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColQuantite.DefaultCellStyle = styleQuantite;
            this.ColQuantite.HeaderText = "Qté requise";
            this.ColQuantite.Name = "ColQuantite";
            this.ColQuantite.ReadOnly = true;
            // 
            // ColQteInv
            // 
            styleQteInv.Alignment = DataGridViewContentAlignment.TopRight;
            styleQteInv.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ColQteInv.DefaultCellStyle = styleQteInv;
            this.ColQteInv.HeaderText = "Qté disponible en inventaire";
            this.ColQteInv.Name = "ColQteInv";
            this.ColQteInv.ReadOnly = true;
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.HeaderText = "Localisation(s)";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.ReadOnly = true;
            this.ColLocalisation.Width = 120;
            // 
            // ColAction
            // 
            styleAction.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, 0);
            styleAction.ForeColor = SystemColors.HotTrack;
            this.ColAction.DefaultCellStyle = styleAction;
            this.ColAction.HeaderText = "Action requise";
            this.ColAction.Name = "ColAction";
            this.ColAction.ReadOnly = true;
            this.ColAction.Width = 150;
            // 
            // ColSelection
            // 
            this.ColSelection.HeaderText = "Inclure";
            this.ColSelection.Name = "ColSelection";
            this.ColSelection.ReadOnly = true;
            this.ColSelection.Resizable = DataGridViewTriState.True;
            this.ColSelection.Width = 70;
            // 
            // frmValidationTransaction
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1071, 596);
            this.Controls.Add(this.lblInclure);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkAfficherLignesSansAR);
            this.Controls.Add(this.dgvEnsembleProduits);
            this.Controls.Add(this.qrAppelService);
            this.Controls.Add(this.qtbASQuitter);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmValidationTransaction";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Action requise";
            this.FormClosing += new FormClosingEventHandler(this.frmValidationTransaction_FormClosing);
            ((ISupportInitialize)this.qrAppelService).EndInit();
            ((ISupportInitialize)this.dgvEnsembleProduits).EndInit();
            this.ResumeLayout(false);
        }
    }
}
