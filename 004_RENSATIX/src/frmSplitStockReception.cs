/*
 * Shows a dialog that splits part of one purchase order line into new lines, each with its own
 * newly created stock record. The rows being typed live in the lignes list and reach the
 * virtual-mode grid only through CellValueNeeded and CellValuePushed, with one blank row kept at
 * the end for entry. On save, Valider checks the totals against the quantity passed to the
 * constructor. ExecuterSplit then opens one MySQL transaction, rereads and rechecks the line
 * through ValiderSplitPersistant, and reduces the original order line and any linked transaction
 * line. It also trims reservations on the line, creates the stock, lines, movement and tally
 * records for each row, and commits. The caller reads DialogResult and LignesSplit, and
 * DialogResult becomes OK only after the commit.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    /// <summary>
    /// Each entered row becomes its own stock and order line, and the original line keeps whatever
    /// quantity is not split off.
    /// </summary>
    public class frmSplitStockReception : QRibbonForm
    {
        /// <summary>
        /// The quantity given by the caller. It drives the live remaining label and the first check
        /// in Valider, while the checks inside the transaction use qteCommande and qteRecu read
        /// again from the database.
        /// </summary>
        private readonly decimal quantiteOriginale;
        /// <summary>
        /// The rows shown in the grid, where list index equals grid row index. The last entry is
        /// normally a blank row for typing, and rows that EstLigneVide reports as blank are ignored
        /// by totals and saving.
        /// </summary>
        private readonly List<LigneSplitStock> lignes;

        private int idproduit;
        private int idLigneCommande;
        /// <summary>
        /// Set to true only after the transaction commits; the save handler closes the form only
        /// when it is true.
        /// </summary>
        private bool splitExecute;
        /// <summary>
        /// Set in Chargement and may stay null when the lookup finds nothing; OuvrirChoixQuantite
        /// does nothing while it or categorieEnCours is null.
        /// </summary>
        private Produit produitEnCours;
        private Categories categorieEnCours;
        /// <summary>
        /// Loaded by ChargerStockOriginal at open time for the quantity dialog and column
        /// visibility. The save path rereads its own copy inside the transaction.
        /// </summary>
        private Stock stockOriginal;
        /// <summary>
        /// Filled by ChargerStockOriginal; ExecuterSplit reads its IdSuccursale when prioritizing
        /// new transaction lines.
        /// </summary>
        private CommandeFournisseur commandeFournisseur;
        /// <summary>
        /// Captured in ExecuterSplit before the original ACommander is reduced, then read by
        /// CreerDetailSplit. It must be set before any split line is created, or new lines get the
        /// wrong ACommander.
        /// </summary>
        private bool aCommanderOriginalPositif;

        /// <summary>
        /// A trimmed copy of the entered rows, assigned just before the database work. It therefore
        /// also holds the rows when the split is then refused or fails.
        /// </summary>
        public List<LigneSplitStock> LignesSplit { get; private set; }

        /// <summary>
        /// For example, an original quantity of 10 with rows of 3 and 2.5 gives 4.5. Blank rows do
        /// not count.
        /// </summary>
        public decimal QuantiteRestante
        {
            get { return quantiteOriginale - GetTotalSplit(); }
        }

        /// <summary>
        /// InitializeComponent must run first because every later step writes to controls. The
        /// labels are filled before translation and loading, and Chargement then builds the rows
        /// and reads the database.
        /// </summary>
        public frmSplitStockReception(int idLigneCommande, int idproduit, string codeProduit, string descriptionProduit, decimal quantiteOriginale, string uniteMesure)
        {
            InitializeComponent();

            this.quantiteOriginale = quantiteOriginale;
            this.lignes = new List<LigneSplitStock>();
            this.LignesSplit = new List<LigneSplitStock>();
            this.idproduit = idproduit;
            this.idLigneCommande = idLigneCommande;
            this.splitExecute = false;

            lblCodeProduitValeur.Text = codeProduit;
            lblDescriptionValeur.Text = descriptionProduit;
            lblQuantiteOriginaleValeur.Text = Methodes.DecimalToString(quantiteOriginale);
            lblUniteMesureValeur.Text = uniteMesure;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only overrides texts for English; the French texts come from InitializeComponent. It
        /// runs before Chargement, so the lot column header set there from the category replaces
        /// the one set here.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Split purchase order line";
                qRibbonCaption1.Text = "Split purchase order line";
                qitmEnregistrer.Title = "Save";
                qitmAnnuler.Title = "Cancel";
                lblCodeProduit.Text = "Product code:";
                lblDescription.Text = "Description:";
                lblQuantiteOriginale.Text = "Available quantity:";
                lblUniteMesure.Text = "Unit:";
                lblQuantiteRestante.Text = "Remaining quantity:";
                ColQuantite.HeaderText = "Quantity for the new line";
                ColLotTeinture.HeaderText = "Dye lot";
                ColTally.HeaderText = "Tally";
            }
        }

        /// <summary>
        /// Starts the grid with a single blank row, then looks up the product, its category and,
        /// for a real line id, the original stock and order.
        /// </summary>
        private void Chargement()
        {
            lignes.Clear();
            AjouterLigneVide();
            RemplirTbl();
            MajQuantiteRestante();

            produitEnCours = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idproduit);
            categorieEnCours = null;
            if (produitEnCours != null)
                categorieEnCours = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produitEnCours.categorie);

            // With no line id, stockOriginal and commandeFournisseur stay null, and saving is
            // later refused by ValiderSplitPersistant.
            if (idLigneCommande > 0)
                ChargerStockOriginal();

            if (categorieEnCours != null)
                ColLotTeinture.HeaderText = Categories.TypeLotToString(categorieEnCours.TypeDeLot, Langue.IsAnglais());

            // Must come after ChargerStockOriginal because visibility depends on the loaded
            // stock's ContenantTotal.
            ColChoixQuantite.Visible = AfficherChoixQuantite();
        }

        /// <summary>
        /// Uses its own short connection without a transaction. The order and stock are read only
        /// when the line exists, and the stock only when the line points to one.
        /// </summary>
        private void ChargerStockOriginal()
        {
            using (var myConn = new Connexion(true))
            {
                myConn.MySqlCommande.Connection.Open();
                var detailOriginal = Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(myConn.MySqlCommande, idLigneCommande);
                if (detailOriginal != null)
                    commandeFournisseur = Singleton.GetInstance.GetDatabase2.GetCommande.GetCommandeParId(myConn.MySqlCommande, detailOriginal.idCommande);
                if (detailOriginal != null && detailOriginal.idStock > 0)
                    stockOriginal = Stock.GetStockIfExist2(myConn.MySqlCommande, detailOriginal.idStock);
                myConn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// True when the loaded stock has a ContenantTotal above zero, or when either the
        /// distributor or the manufacturing module is active.
        /// </summary>
        private bool AfficherChoixQuantite()
        {
            return (stockOriginal != null && stockOriginal.ContenantTotal > 0) || Singleton.GetInstance.GetModuleDistributeurActif || Singleton.GetInstance.GetModuleFabricationActif;
        }

        /// <summary>
        /// Opens the box-quantity dialog for one row, prefilled with that row's current quantity.
        /// The value it returns goes through the same adjustment as a typed value before it is
        /// stored.
        /// </summary>
        private void OuvrirChoixQuantite(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= lignes.Count)
                return;

            if (!AfficherChoixQuantite())
                return;

            if (produitEnCours == null || categorieEnCours == null)
                return;

            var ligne = lignes[rowIndex];
            var titre = Langue.IsAnglais() ? "Please enter the quantity to split" : "Veuillez saisir la quantité à diviser";
            decimal quantiteInitiale = ligne.Quantite;

            var frmChoixQuantite = new frmChoixBoiteQuantite(titre, produitEnCours, stockOriginal, categorieEnCours, quantiteInitiale, false, frmChoixBoiteQuantite.Provenance.commandefournisseur);
            frmChoixQuantite.ShowDialog();
            // A cancelled dialog leaves the row unchanged.
            if (frmChoixQuantite.Cancel)
                return;

            decimal qteAjustee = frmChoixQuantite.QteSaisie;
            // The adjustment may change the entered value, so the row stores what comes back, not
            // what was typed.
            AjusterQuantiteSplit(ref qteAjustee);
            ligne.Quantite = qteAjustee;
            // If the last row was just filled, a new blank row is appended so the user can keep
            // typing.
            AjouterLigneVideSiNecessaire(rowIndex);
            MajQuantiteRestante();
            dgvSplit.Invalidate();
        }

        /// <summary>
        /// Opens a connection for each call and lets Methodes.AjusterQuantite2 rewrite the quantity
        /// through ref, using the product, stock and category loaded at open time. It runs on every
        /// quantity commit from the grid and from the dialog.
        /// </summary>
        private void AjusterQuantiteSplit(ref decimal quantite)
        {
            using (var myConn = new Connexion(true))
            {
                myConn.MySqlCommande.Connection.Open();
                Methodes.AjusterQuantite2(myConn.MySqlCommande, produitEnCours, stockOriginal, categorieEnCours, ref quantite, true);
                myConn.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// In virtual mode, setting RowCount is what makes the grid ask CellValueNeeded for values.
        /// Focus then moves to the quantity cell of the last row, normally the blank one, and
        /// editing starts there.
        /// </summary>
        private void RemplirTbl()
        {
            dgvSplit.RowCount = lignes.Count;
            dgvSplit.Invalidate();
            dgvSplit.ClearSelection();

            if (dgvSplit.RowCount > 0)
            {
                dgvSplit.CurrentCell = dgvSplit.Rows[dgvSplit.RowCount - 1].Cells["ColQuantite"];
                dgvSplit.BeginEdit(true);
            }
        }

        private void AjouterLigneVide()
        {
            lignes.Add(new LigneSplitStock());
        }

        /// <summary>
        /// A null row, or one with no positive quantity and a blank lot and tally, counts as blank.
        /// A row with quantity 0 but a lot filled in is not blank, so Valider refuses it with the
        /// greater-than-zero message.
        /// </summary>
        private bool EstLigneVide(LigneSplitStock ligne)
        {
            if (ligne == null)
                return true;

            return ligne.Quantite <= 0 &&
                   string.IsNullOrWhiteSpace(ligne.LotTeinture) &&
                   string.IsNullOrWhiteSpace(ligne.Tally);
        }

        /// <summary>
        /// Acts only when the edited row is the last one and is no longer blank. This keeps exactly
        /// one blank row at the end without adding more while earlier rows are edited.
        /// </summary>
        private void AjouterLigneVideSiNecessaire(int rowIndex)
        {
            if (rowIndex != lignes.Count - 1)
                return;

            if (EstLigneVide(lignes[rowIndex]))
                return;

            AjouterLigneVide();
            dgvSplit.RowCount = lignes.Count;
        }

        /// <summary>
        /// Sums quantities of non-blank rows only, so the trailing blank row never counts.
        /// </summary>
        private decimal GetTotalSplit()
        {
            return lignes.Where(l => !EstLigneVide(l)).Sum(l => l.Quantite);
        }

        /// <summary>
        /// Returns new objects, not the grid rows, with lot and tally trimmed and null turned into
        /// an empty string. Later edits to the grid therefore do not change a list already taken.
        /// </summary>
        private List<LigneSplitStock> GetLignesSaisies()
        {
            return lignes.Where(l => !EstLigneVide(l))
                         .Select(l => new LigneSplitStock
                         {
                             Quantite = l.Quantite,
                             LotTeinture = l.LotTeinture != null ? l.LotTeinture.Trim() : string.Empty,
                             Tally = l.Tally != null ? l.Tally.Trim() : string.Empty
                         })
                         .ToList();
        }

        /// <summary>
        /// The label turns red at zero or below, which matches the case Valider refuses, since the
        /// original line must keep a positive quantity.
        /// </summary>
        private void MajQuantiteRestante()
        {
            decimal quantiteRestante = QuantiteRestante;
            lblQuantiteRestanteValeur.Text = Methodes.DecimalToString(quantiteRestante);

            if (quantiteRestante <= 0)
                lblQuantiteRestanteValeur.ForeColor = Color.Red;
            else
                lblQuantiteRestanteValeur.ForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Checks only what the form knows, before the database is touched. For example, with an
        /// original quantity of 10, rows of 4 and 6 give a total of 10 and are refused, while rows
        /// of 4 and 5.5 leave 0.5 and pass.
        /// </summary>
        private bool Valider()
        {
            string message;
            var lignesSaisies = GetLignesSaisies();

            if (lignesSaisies.Count == 0)
            {
                message = Langue.IsAnglais() ? "You must enter at least one split line." : "Vous devez saisir au moins une ligne à diviser.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            if (lignesSaisies.Any(l => l.Quantite <= 0))
            {
                message = Langue.IsAnglais() ? "Each split quantity must be greater than zero." : "Chaque quantité divisée doit être supérieure à zéro.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            decimal totalSplit = lignesSaisies.Sum(l => l.Quantite);
            decimal quantiteRestante = quantiteOriginale - totalSplit;

            if (quantiteRestante < 0)
            {
                message = Langue.IsAnglais() ? "You must keep a remaining quantity on the original purchase order line." : "Vous devez conserver une quantité restante sur la ligne originale du bon de commande.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            if (totalSplit >= quantiteOriginale)
            {
                message = Langue.IsAnglais() ? "The total split quantity must be less than the original quantity because the original line keeps the remaining quantity." : "La quantité totale à diviser doit être inférieure à la quantité originale puisque la ligne originale conserve la quantité restante.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs inside the open transaction on the given command and rereads the line, product,
        /// category and stock from the database. It returns them through the out parameters for
        /// ExecuterSplit. Each failure shows a message and returns false, and the caller then rolls
        /// back.
        /// </summary>
        private bool ValiderSplitPersistant(MySqlCommand commande, List<LigneSplitStock> lignesSaisies, out DetailCommande detailOriginal, out Produit produit, out Categories categorie, out Stock stockOriginal)
        {
            detailOriginal = null;
            produit = null;
            categorie = null;
            stockOriginal = null;

            string message;

            if (idLigneCommande <= 0)
            {
                message = Langue.IsAnglais() ? "The original purchase order line is required to split the stock." : "La ligne de commande originale est requise pour diviser le stock.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            detailOriginal = Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(commande, idLigneCommande);
            if (detailOriginal == null)
            {
                message = Langue.IsAnglais() ? "The original purchase order line was not found." : "La ligne de commande originale est introuvable.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detailOriginal.idProduit);
            if (produit == null)
            {
                message = Langue.IsAnglais() ? "The product was not found." : "Le produit est introuvable.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            // Only categories whose reservation mode is genereStock can be split, because each row
            // becomes a new stock.
            categorie = Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParId(commande, produit.categorie);
            if (categorie == null || categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
            {
                message = Langue.IsAnglais() ? "Only products that generate stock numbers can be split." : "Seuls les produits qui génèrent des numéros de stock peuvent être divisés.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            if (detailOriginal.idStock <= 0)
            {
                message = Langue.IsAnglais() ? "The original purchase order line is not linked to a stock." : "La ligne de commande originale n'est pas liée à un stock.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            stockOriginal = Stock.GetStockIfExist2(commande, detailOriginal.idStock);
            // A missing stock, or one whose numero is 1 or less, is refused.
            if (stockOriginal == null || stockOriginal.numero <= 1)
            {
                message = Langue.IsAnglais() ? "The original stock number is invalid for a split." : "Le numéro de stock original est invalide pour une division.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            // For example, with qteCommande 20, qteRecu 5 and a split of 8, the line keeps 12,
            // which is not below the 5 received, and 15 remain to order, which covers the 8.
            decimal totalSplit = lignesSaisies.Sum(l => l.Quantite);
            decimal quantiteCommandeRestante = detailOriginal.qteCommande - totalSplit;
            decimal quantiteRestanteACommander = detailOriginal.qteCommande - detailOriginal.qteRecu;
            decimal quantiteLivree = 0;

            if (quantiteCommandeRestante < detailOriginal.qteRecu)
            {
                message = Langue.IsAnglais() ? "You must keep a remaining quantity on the original purchase order line." : "Vous devez conserver une quantité restante sur la ligne originale du bon de commande.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            // The delivered quantity is read only when the line is linked to a transaction line
            // through SequenceBv.
            if (detailOriginal.SequenceBv > 0)
                quantiteLivree = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(commande, detailOriginal.SequenceBv);

            if (quantiteLivree > 0 && quantiteCommandeRestante < quantiteLivree)
            {
                message = Langue.IsAnglais() ? "You can not split this item because the remaining quantity would be less than the quantity delivered. Quantity delivered : " + Methodes.DecimalToString(quantiteLivree) : "Vous ne pouvez pas diviser cette ligne, car la quantité restante serait inférieure à la quantité livrée. Quantité livrée : " + Methodes.DecimalToString(quantiteLivree);
                MessageBox.Show(message, "Attention");
                return false;
            }

            // For a linked transaction line, what stays sold must stay above zero and at least the
            // quantity shipped. For example, with QteVendue 10 and QteExpedie 3, a split of 6
            // leaves 4 and passes, a split of 8 leaves 2 and is refused, and a split of 10 is
            // refused.
            if (detailOriginal.SequenceBv > 0)
            {
                var detailTransaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, detailOriginal.SequenceBv);
                if (detailTransaction == null)
                {
                    message = Langue.IsAnglais() ? "The linked transaction line was not found." : "La ligne de transaction liée est introuvable.";
                    MessageBox.Show(message, "Attention");
                    return false;
                }

                // Null sold or shipped quantities are treated as 0.
                decimal qteVendueTransaction = detailTransaction.QteVendue ?? 0;
                decimal qteExpedieeTransaction = detailTransaction.QteExpedie ?? 0;
                if (totalSplit >= qteVendueTransaction || qteVendueTransaction - totalSplit < qteExpedieeTransaction)
                {
                    message = Langue.IsAnglais() ? "The transaction line cannot be split because its remaining quantity would be invalid." : "La ligne de transaction ne peut pas être divisée, car sa quantité restante serait invalide.";
                    MessageBox.Show(message, "Attention");
                    return false;
                }
            }

            // A line whose received quantity already equals or exceeds the ordered quantity has
            // nothing left to split.
            if (quantiteRestanteACommander <= 0)
            {
                message = Langue.IsAnglais() ? "There is no remaining quantity available to split." : "Il n'y a aucune quantité restante disponible à diviser.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            // The split may not exceed ordered minus received. For example, with 20 ordered and 5
            // received, at most 15 can be split.
            if (totalSplit > quantiteRestanteACommander)
            {
                message = Langue.IsAnglais() ? string.Format("The total split quantity cannot exceed the ordered quantity minus the received quantity ({0}).", Methodes.DecimalToString(quantiteRestanteACommander)) : string.Format("La quantité totale à diviser ne peut pas dépasser la quantité commandée moins la quantité reçue ({0}).", Methodes.DecimalToString(quantiteRestanteACommander));
                MessageBox.Show(message, "Attention");
                return false;
            }

            // The message names the received quantity when that is the cause, and otherwise says
            // the remaining quantity is invalid.
            if (totalSplit >= detailOriginal.qteCommande || quantiteCommandeRestante < detailOriginal.qteRecu)
            {
                if (quantiteCommandeRestante < detailOriginal.qteRecu)
                    message = Langue.IsAnglais() ? "You can not split this item because the remaining quantity would be less than the quantity received. Quantity received : " + Methodes.DecimalToString(detailOriginal.qteRecu) : "Vous ne pouvez pas diviser cette ligne, car la quantité restante serait inférieure à la quantité reçue. Quantité reçue : " + Methodes.DecimalToString(detailOriginal.qteRecu);
                else
                    message = Langue.IsAnglais() ? "The remaining quantity on the original line is invalid." : "La quantité restante sur la ligne originale est invalide.";
                MessageBox.Show(message, "Attention");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates and saves one new stock that copies most fields of the original. It takes a
        /// fresh stock number from Parametre on the same command, so numbering is part of the
        /// transaction, and uses the row's lot. The returned object is what the order line,
        /// transaction line, movement and tallies are linked to through its id.
        /// </summary>
        private Stock CreerStockSplit(Stock stockOriginal, LigneSplitStock ligne, MySqlCommand commande)
        {
            var stockSplit = new Stock(0,
                                       stockOriginal.idProduit,
                                       Parametre.GetProchainNoStockEtIncrementerAvecMySqlTransaction(commande),
                                       stockOriginal.dateDebut,
                                       new DateTime(1, 1, 1),
                                       ligne.LotTeinture,
                                       stockOriginal.etiquette,
                                       stockOriginal.PrixDetail,
                                       0,
                                       stockOriginal.bonCommande,
                                       stockOriginal.fournisseur,
                                       stockOriginal.prixTransport,
                                       stockOriginal.coutAchat,
                                       stockOriginal.IdSuccursale,
                                       stockOriginal.DernierCout,
                                       stockOriginal.NbreUnite,
                                       stockOriginal.ContenantTotal,
                                       stockOriginal.VenduEnLigne,
                                       stockOriginal.GelerPrix,
                                       stockOriginal.SeVendEnLot,
                                       stockOriginal.PrixLiquidation,
                                       stockOriginal.BoiteParPalette,
                                       stockOriginal.DateExpiration,
                                       stockOriginal.EstPromotion,
                                       stockOriginal.UrlHandle);

            Stock.EnregistrerStock2(commande, stockSplit);
            return stockSplit;
        }

        /// <summary>
        /// Passes 0 as the transaction line id, meaning the new order line is not linked to one.
        /// </summary>
        private DetailCommande CreerDetailSplit(DetailCommande detailOriginal, LigneSplitStock ligne, Stock stock, MySqlCommand commande)
        {
            return CreerDetailSplit(detailOriginal, ligne, stock, 0, commande);
        }

        /// <summary>
        /// Builds a new order line for one row: same order, product, cost and unit as the original,
        /// ordered quantity equal to the row quantity and nothing received. ACommander is the row
        /// quantity only when the original had a positive ACommander before the split.
        /// </summary>
        private DetailCommande CreerDetailSplit(DetailCommande detailOriginal, LigneSplitStock ligne, Stock stock, int idLigneTransaction, MySqlCommand commande)
        {
            var detail = new DetailCommande();
            detail.idCommande = detailOriginal.idCommande;
            detail.idSuccursale = detailOriginal.idSuccursale;
            detail.idStock = stock.id;
            detail.idProduit = detailOriginal.idProduit;
            detail.qteCommande = ligne.Quantite;
            detail.qteRecu = 0;
            detail.cout = detailOriginal.cout;
            detail.etiquette = detailOriginal.etiquette;
            detail.fraisTransport = detailOriginal.fraisTransport;
            detail.dateReception = new DateTime(1, 1, 1);
            detail.dateLivraisonPrevue = detailOriginal.dateLivraisonPrevue;
            detail.SequenceBv = idLigneTransaction;
            detail.idUMesure = detailOriginal.idUMesure;
            detail.ReceptionFinale = false;
            detail.ACommander = aCommanderOriginalPositif ? ligne.Quantite : 0;
            detail.TypeDeCommande = detailOriginal.TypeDeCommande;
            detail.Service = detailOriginal.Service;
            detail.PrixDetail = detailOriginal.PrixDetail;
            detail.ModeLivraison = detailOriginal.ModeLivraison;
            detail.SurchargeAchat = detailOriginal.SurchargeAchat;
            detail.CoutDeviseEtrangere = detailOriginal.CoutDeviseEtrangere;
            detail.QuantiteMC = null;
            detail.ConversionMetreCarre = detailOriginal.ConversionMetreCarre;

            // For a square-metre line, QuantiteMC is the quantity divided by 10.764 and rounded to
            // 4 places; for example 100 gives 9.2902.
            if (detail.ConversionMetreCarre == Produit.TypeConversion.metrecarre)
            {
                detail.QuantiteMC = Math.Round(ligne.Quantite / 10.764M, 4, MidpointRounding.AwayFromZero);
            }
            else if (detail.ConversionMetreCarre == Produit.TypeConversion.pmp)
            {
                // For pmp lines the value is converted only when the line's unit is found in the
                // loaded measures and the conversion reports success. Otherwise QuantiteMC stays
                // null.
                Mesure uMesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == detail.idUMesure);
                if (uMesure != null)
                {
                    var resultat = Methodes.ConvertirQte(produitEnCours, ligne.Quantite, uMesure.TypeMesure, Mesure.TypeUniteMesure.pmp, 4, 0, 0, 0);
                    if (resultat.Item1)
                        detail.QuantiteMC = resultat.Item2;
                }
            }

            // Saves with false as the first flag, then AttribuerIdApresCreation2 is called on the
            // same command.
            detail.Enregistrer2(commande, false, null, null);
            detail.AttribuerIdApresCreation2(commande);
            return detail;
        }

        /// <summary>
        /// Inserts a copy of the original transaction line with the same transaction, invoice and
        /// line number. It sells the row quantity, has nothing shipped, and takes its cost from the
        /// new stock's coutAchat. Line numbers are renumbered once at the end of ExecuterSplit.
        /// </summary>
        private Transaction.Detail CreerDetailTransactionSplit(Transaction.Detail detailOriginal, LigneSplitStock ligne, Stock stock, MySqlCommand commande)
        {
            var detailTransactionSplit = new Transaction.Detail(0, detailOriginal.IdTransaction, detailOriginal.IdFacture, detailOriginal.Ligne)
            {
                ProvisionTransport = detailOriginal.ProvisionTransport,
                IdProduit = detailOriginal.IdProduit,
                IdStock = stock.id,
                IdFournisseur = detailOriginal.IdFournisseur,
                IdUniteMesure = detailOriginal.IdUniteMesure,
                IdGroupe = detailOriginal.IdGroupe,
                QteVendue = ligne.Quantite,
                QteExpedie = 0,
                Cout = Convert.ToDecimal(stock.coutAchat),
                Prix = detailOriginal.Prix,
                Escompte = detailOriginal.Escompte,
                Description = detailOriginal.Description,
                Note = detailOriginal.Note,
                Piece = detailOriginal.Piece,
                PrixRegulier = detailOriginal.PrixRegulier,
                IdTransactionEnsemble = detailOriginal.IdTransactionEnsemble,
                StatutDeLaCommande = detailOriginal.StatutDeLaCommande,
                DateExpedition = detailOriginal.DateExpedition,
                ShopifyID = detailOriginal.ShopifyID,
                RetenueContractuelle = detailOriginal.RetenueContractuelle,
                EstUneDepense = detailOriginal.EstUneDepense
            };

            detailTransactionSplit.Insert2(commande);

            return detailTransactionSplit;
        }

        /// <summary>
        /// Takes the split total off the original transaction line, never below zero, and lowers
        /// the shipped quantity so it never exceeds what remains sold. For example, with QteVendue
        /// 10, QteExpedie 5 and a split of 6, the sold quantity becomes 4 and shipped becomes 4.
        /// </summary>
        private void AjusterDetailTransactionOriginal(Transaction.Detail detailTransactionOriginal, decimal totalSplit, MySqlCommand commande)
        {
            if (detailTransactionOriginal == null)
                return;

            detailTransactionOriginal.QteVendue = (detailTransactionOriginal.QteVendue ?? 0) - totalSplit;
            if (detailTransactionOriginal.QteVendue < 0)
                detailTransactionOriginal.QteVendue = 0;

            if ((detailTransactionOriginal.QteExpedie ?? 0) > detailTransactionOriginal.QteVendue)
                detailTransactionOriginal.QteExpedie = detailTransactionOriginal.QteVendue;

            detailTransactionOriginal.Update2(commande);
        }

        /// <summary>
        /// Each non-blank line of the tally text becomes one Tally record for the new stock,
        /// trimmed. For example, "A1", an empty line and " B2 " give the two records "A1" and "B2".
        /// </summary>
        private void EnregistrerTallySplit(LigneSplitStock ligne, Stock stock, MySqlCommand commande)
        {
            if (string.IsNullOrWhiteSpace(ligne.Tally))
                return;

            var lignesTally = ligne.Tally.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var lineTally in lignesTally)
            {
                if (string.IsNullOrWhiteSpace(lineTally))
                    continue;

                var tally = new Stock.Tally(0, stock.id, lineTally.Trim());
                tally.Insert(commande);
            }
        }

        /// <summary>
        /// Does all writes in one MySQL transaction on one command, so the split is saved whole or
        /// not at all. A refused validation rolls back and returns with splitExecute still false,
        /// and any exception rolls back and is rethrown to the save handler.
        /// </summary>
        private void ExecuterSplit()
        {
            Cursor = Cursors.AppStarting;
            var lignesSaisies = GetLignesSaisies();
            // A separate GetDatabase2 instance used for the transaction line lookups and
            // renumbering.
            var gdb = new GetDatabase2();

            using (var myConn = new Connexion(true))
            {
                myConn.MySqlCommande.Connection.Open();

                using (var monTrans = myConn.MySqlCommande.Connection.BeginTransaction())
                {
                    myConn.MySqlCommande.Transaction = monTrans;

                    try
                    {
                        // Validation runs on the same command and transaction as the writes, so
                        // the checks and the updates use the same read of the data.
                        if (!ValiderSplitPersistant(myConn.MySqlCommande, lignesSaisies, out var detailOriginal, out var produit, out var categorie, out var stockOriginal))
                        {
                            monTrans.Rollback();
                            Cursor = Cursors.Default;
                            return;
                        }

                        decimal totalSplit = lignesSaisies.Sum(l => l.Quantite);

                        Transaction.Detail detailTransactionOriginal = null;
                        // The linked transaction line is reduced first and kept, because each new
                        // row copies it after the reduction.
                        if (detailOriginal.SequenceBv > 0)
                        {
                            detailTransactionOriginal = gdb.GetFacturation.GetDetailParId(myConn.MySqlCommande, detailOriginal.SequenceBv);
                            AjusterDetailTransactionOriginal(detailTransactionOriginal, totalSplit, myConn.MySqlCommande);
                        }

                        // Must be captured before ACommander is reduced below, because
                        // CreerDetailSplit reads it for every new line.
                        aCommanderOriginalPositif = detailOriginal.ACommander > 0;
                        detailOriginal.qteCommande -= totalSplit;
                        // ACommander is reduced only when it was positive and is clamped at zero.
                        // For example, 5 with a split of 8 becomes 0.
                        if (detailOriginal.ACommander > 0)
                        {
                            detailOriginal.ACommander -= totalSplit;
                            if (detailOriginal.ACommander < 0)
                                detailOriginal.ACommander = 0;
                        }

                        // QuantiteMC is recomputed from the reduced ordered quantity, with the
                        // same rules as in CreerDetailSplit.
                        if (detailOriginal.ConversionMetreCarre == Produit.TypeConversion.metrecarre)
                        {
                            detailOriginal.QuantiteMC = Math.Round(detailOriginal.qteCommande / 10.764M, 4, MidpointRounding.AwayFromZero);
                        }
                        else if (detailOriginal.ConversionMetreCarre == Produit.TypeConversion.pmp)
                        {
                            Mesure uMesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == detailOriginal.idUMesure);
                            if (uMesure != null)
                            {
                                var resultat = Methodes.ConvertirQte(produitEnCours, detailOriginal.qteCommande, uMesure.TypeMesure, Mesure.TypeUniteMesure.pmp, 4, 0, 0, 0);
                                if (resultat.Item1)
                                    detailOriginal.QuantiteMC = resultat.Item2;
                            }
                        }

                        // Saves the reduced original line; the true flag differs from the false
                        // used when new lines are created.
                        detailOriginal.Enregistrer2(myConn.MySqlCommande, true, null, null);

                        // Reservations on this order line may now exceed what is left to receive.
                        // trop is the reserved total minus ordered minus received.
                        var quantiteRestanteLigne = detailOriginal.qteCommande - detailOriginal.qteRecu;
                        var prioritesCommandes = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneCommande(myConn.MySqlCommande, detailOriginal.idLigneCommande, Transaction.Priorite.ReserveSur.commande);
                        var trop = prioritesCommandes.Sum(p => p.Quantite) - quantiteRestanteLigne;

                        // Reservations are released from the highest Ordre down. For example, with
                        // 12 reserved and 7 left, trop is 5: a reservation of 3 is deleted,
                        // leaving 2, and the next one of 4 is reduced to 2.
                        if (trop > 0)
                        {
                            foreach (var priorite in prioritesCommandes.OrderByDescending(p => p.Ordre))
                            {
                                var transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParIdLigneTransac(myConn.MySqlCommande, priorite.IdLigneTransaction);

                                if (trop >= priorite.Quantite)
                                {
                                    priorite.Delete2(myConn.MySqlCommande, true, transaction.Reference);
                                    trop -= priorite.Quantite;
                                }
                                else
                                {
                                    priorite.UpdateQte2(myConn.MySqlCommande, priorite.Quantite - trop, true, transaction.Reference);
                                    trop = 0;
                                }

                                if (trop <= 0)
                                    break;
                            }
                        }

                        // Each entered row produces one stock, an optional transaction line, one
                        // order line, a movement and its tallies, in that order, because each step
                        // needs the ids of the ones before.
                        foreach (var ligne in lignesSaisies)
                        {
                            var stockSplit = CreerStockSplit(stockOriginal, ligne, myConn.MySqlCommande);

                            Transaction.Detail detailTransactionSplit = null;
                            if (detailTransactionOriginal != null)
                                detailTransactionSplit = CreerDetailTransactionSplit(detailTransactionOriginal, ligne, stockSplit, myConn.MySqlCommande);

                            CreerDetailSplit(detailOriginal, ligne, stockSplit, detailTransactionSplit != null ? detailTransactionSplit.IdLigneTransaction : 0, myConn.MySqlCommande);

                            // A new transaction line is prioritized against the inventory of its
                            // new stock in the transaction's branch, using the order's branch from
                            // commandeFournisseur loaded when the form opened.
                            if (detailTransactionSplit != null)
                            {
                                var transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(myConn.MySqlCommande, detailTransactionSplit.IdTransaction);
                                var structInvOuPrdt = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(myConn.MySqlCommande, detailTransactionSplit.IdStock.Value, transaction.IdSuccursale, false);
                                Methodes.QteAPrioriserPourNouveauDetail2(myConn.MySqlCommande,
                                                           structInvOuPrdt,
                                                           detailTransactionSplit,
                                                           Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParIdProduit(myConn.MySqlCommande, detailTransactionSplit.IdProduit.Value),
                                                           commandeFournisseur.IdSuccursale,
                                                           detailTransactionSplit.QteVendue,
                                                           transaction.IdSuccursale,
                                                           transaction.Reference);
                            }

                            // Builds a creation movement with the commande provenance for the new
                            // stock, on the open command.
                            var mouvementInv = new MouvementInv(myConn.MySqlCommande, stockSplit.idProduit, stockSplit.id, stockSplit.bonCommande, String.Empty, 0,
                                                       MouvementInv.Provenance.commande, MouvementInv.ActionPosee.creer, stockSplit.IdSuccursale, 0);

                            EnregistrerTallySplit(ligne, stockSplit, myConn.MySqlCommande);
                        }

                        // Renumbers the transaction's lines once, after every copy that reused the
                        // original line number has been inserted.
                        if (detailTransactionOriginal != null)
                            gdb.GetFacturation.ResequencerNumeroDeLigne(myConn.MySqlCommande, detailTransactionOriginal.IdTransaction);

                        // splitExecute is set only after the commit, so a refused or failed split
                        // never closes the form as OK.
                        monTrans.Commit();
                        splitExecute = true;
                    }
                    catch
                    {
                        // The cursor is restored before rethrowing, because the normal reset at
                        // the end of the method is skipped.
                        monTrans.Rollback();
                        Cursor = Cursors.Default;
                        throw;
                    }
                }

                myConn.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// EndEdit pushes any cell still being edited through CellValuePushed, so validation sees
        /// the last typed value.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            dgvSplit.EndEdit();
            if (!Valider())
                return;

            try
            {
                LignesSplit = GetLignesSaisies();
                ExecuterSplit();
                // Persistent validation refused the split and already showed its message, so the
                // form stays open for changes.
                if (!splitExecute)
                    return;

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                string message = Langue.IsAnglais() ? "An error occurred while splitting the stock." : "Une erreur est survenue lors de la division du stock.";
                MessageBox.Show(message + Environment.NewLine + ex.Message, "Attention");
            }
        }

        /// <summary>
        /// Closes without touching the database; LignesSplit stays as it was.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Supplies grid values from lignes in virtual mode. A quantity of zero or less is shown as
        /// an empty cell, so the blank row looks empty.
        /// </summary>
        private void dgvSplit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= lignes.Count)
                return;

            var ligne = lignes[e.RowIndex];
            switch (dgvSplit.Columns[e.ColumnIndex].Name)
            {
                case "ColQuantite":
                    e.Value = ligne.Quantite > 0 ? Methodes.DecimalToString(ligne.Quantite) : string.Empty;
                    break;
                case "ColLotTeinture":
                    e.Value = ligne.LotTeinture;
                    break;
                case "ColTally":
                    e.Value = ligne.Tally;
                    break;
            }
        }

        /// <summary>
        /// Receives edited values in virtual mode. A quantity is parsed with champDecimal and then
        /// adjusted through the database before it is stored, while lot and tally are stored as
        /// typed and trimmed only when rows are collected.
        /// </summary>
        private void dgvSplit_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= lignes.Count)
                return;

            var ligne = lignes[e.RowIndex];
            string valeur = e.Value != null ? e.Value.ToString() : string.Empty;
            switch (dgvSplit.Columns[e.ColumnIndex].Name)
            {
                case "ColQuantite":
                    decimal quantite = Methodes.champDecimal(valeur);
                    AjusterQuantiteSplit(ref quantite);
                    ligne.Quantite = quantite;
                    break;
                case "ColLotTeinture":
                    ligne.LotTeinture = valeur;
                    break;
                case "ColTally":
                    ligne.Tally = valeur;
                    break;
            }

            // The trailing blank row, the remaining label and a repaint follow every commit,
            // whichever column changed.
            AjouterLigneVideSiNecessaire(e.RowIndex);
            MajQuantiteRestante();
            dgvSplit.Invalidate();
        }

        /// <summary>
        /// The two image columns act as buttons: one opens the quantity dialog and the other
        /// deletes the row after confirmation.
        /// </summary>
        private void dgvSplit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= lignes.Count)
                return;

            if (dgvSplit.Columns[e.ColumnIndex].Name == "ColChoixQuantite")
            {
                OuvrirChoixQuantite(e.RowIndex);
            }
            else if (dgvSplit.Columns[e.ColumnIndex].Name == "ColSupprimer")
            {
                // The blank row cannot be deleted, which keeps an entry row available.
                if (EstLigneVide(lignes[e.RowIndex]))
                    return;

                string titre = Langue.IsAnglais() ? "Do you want to delete this line?" : "Désirez-vous supprimer cette ligne?";

                if (MessageBox.Show(titre, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                lignes.RemoveAt(e.RowIndex);

                // After a removal, a blank row is appended if the list became empty or no longer
                // ends with one.
                if (lignes.Count == 0 || !EstLigneVide(lignes[lignes.Count - 1]))
                {
                    AjouterLigneVide();
                }

                // RemplirTbl resets RowCount to the new list size and puts focus back on the last
                // row.
                RemplirTbl();
                MajQuantiteRestante();
            }
        }

        #region Designer

        /// <summary>
        /// Holds the tool items' components and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmAnnuler;
        /// <summary>
        /// Runs in virtual mode, so it holds no data of its own and reads and writes through the
        /// handlers.
        /// </summary>
        private CustomCtrl.CustomDataGridView dgvSplit;
        private Label lblCodeProduit;
        private Label lblCodeProduitValeur;
        private Label lblDescription;
        private Label lblDescriptionValeur;
        private Label lblQuantiteOriginale;
        private Label lblQuantiteOriginaleValeur;
        private Label lblUniteMesure;
        private Label lblUniteMesureValeur;
        private Label lblQuantiteRestante;
        private Label lblQuantiteRestanteValeur;
        private DataGridViewTextBoxColumn ColQuantite;
        private DataGridViewImageColumn ColChoixQuantite;
        private DataGridViewTextBoxColumn ColLotTeinture;
        private DataGridViewTextBoxColumn ColTally;
        private DataGridViewImageColumn ColSupprimer;

        /// <summary>
        /// Disposes the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with the French default texts and five grid columns. The Names of
        /// those columns are the strings the cell handlers switch on, and the grid is wired in
        /// virtual mode to the click, value-needed and value-pushed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplitStockReception));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            ColQuantite = new DataGridViewTextBoxColumn();
            ColChoixQuantite = new DataGridViewImageColumn();
            ColLotTeinture = new DataGridViewTextBoxColumn();
            ColTally = new DataGridViewTextBoxColumn();
            ColSupprimer = new DataGridViewImageColumn();
            this.lblCodeProduit = new System.Windows.Forms.Label();
            this.lblCodeProduitValeur = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblDescriptionValeur = new System.Windows.Forms.Label();
            this.lblQuantiteOriginale = new System.Windows.Forms.Label();
            this.lblQuantiteOriginaleValeur = new System.Windows.Forms.Label();
            this.lblUniteMesure = new System.Windows.Forms.Label();
            this.lblUniteMesureValeur = new System.Windows.Forms.Label();
            this.lblQuantiteRestante = new System.Windows.Forms.Label();
            this.lblQuantiteRestanteValeur = new System.Windows.Forms.Label();
            this.dgvSplit = new CustomDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSplit)).BeginInit();
            this.SuspendLayout();
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(850, 28);
            this.qRibbonCaption1.TabIndex = 0;
            this.qRibbonCaption1.Text = "Diviser la ligne commandée";
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(4, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("7f53c28f-df07-4d5d-b5fd-7fdc1f632b88");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(249, 30);
            this.qToolBar1.TabIndex = 1;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmEnregistrer});
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Confirmer et diviser";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            this.lblCodeProduit.AutoSize = true;
            this.lblCodeProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblCodeProduit.Location = new System.Drawing.Point(12, 72);
            this.lblCodeProduit.Name = "lblCodeProduit";
            this.lblCodeProduit.Size = new System.Drawing.Size(93, 15);
            this.lblCodeProduit.TabIndex = 9;
            this.lblCodeProduit.Text = "Code produit:";
            this.lblCodeProduitValeur.AutoSize = true;
            this.lblCodeProduitValeur.Location = new System.Drawing.Point(154, 72);
            this.lblCodeProduitValeur.Name = "lblCodeProduitValeur";
            this.lblCodeProduitValeur.Size = new System.Drawing.Size(0, 15);
            this.lblCodeProduitValeur.TabIndex = 8;
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(12, 98);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(84, 15);
            this.lblDescription.TabIndex = 7;
            this.lblDescription.Text = "Description:";
            this.lblDescriptionValeur.AutoSize = true;
            this.lblDescriptionValeur.Location = new System.Drawing.Point(154, 98);
            this.lblDescriptionValeur.Name = "lblDescriptionValeur";
            this.lblDescriptionValeur.Size = new System.Drawing.Size(0, 15);
            this.lblDescriptionValeur.TabIndex = 6;
            this.lblQuantiteOriginale.AutoSize = true;
            this.lblQuantiteOriginale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblQuantiteOriginale.Location = new System.Drawing.Point(12, 124);
            this.lblQuantiteOriginale.Name = "lblQuantiteOriginale";
            this.lblQuantiteOriginale.Size = new System.Drawing.Size(136, 15);
            this.lblQuantiteOriginale.TabIndex = 5;
            this.lblQuantiteOriginale.Text = "Quantité disponible:";
            this.lblQuantiteOriginaleValeur.AutoSize = true;
            this.lblQuantiteOriginaleValeur.Location = new System.Drawing.Point(154, 124);
            this.lblQuantiteOriginaleValeur.Name = "lblQuantiteOriginaleValeur";
            this.lblQuantiteOriginaleValeur.Size = new System.Drawing.Size(0, 15);
            this.lblQuantiteOriginaleValeur.TabIndex = 4;
            this.lblUniteMesure.AutoSize = true;
            this.lblUniteMesure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblUniteMesure.Location = new System.Drawing.Point(260, 124);
            this.lblUniteMesure.Name = "lblUniteMesure";
            this.lblUniteMesure.Size = new System.Drawing.Size(117, 15);
            this.lblUniteMesure.TabIndex = 3;
            this.lblUniteMesure.Text = "Unité de mesure:";
            this.lblUniteMesureValeur.AutoSize = true;
            this.lblUniteMesureValeur.Location = new System.Drawing.Point(377, 124);
            this.lblUniteMesureValeur.Name = "lblUniteMesureValeur";
            this.lblUniteMesureValeur.Size = new System.Drawing.Size(0, 15);
            this.lblUniteMesureValeur.TabIndex = 2;
            this.lblQuantiteRestante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQuantiteRestante.AutoSize = true;
            this.lblQuantiteRestante.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblQuantiteRestante.Location = new System.Drawing.Point(12, 450);
            this.lblQuantiteRestante.Name = "lblQuantiteRestante";
            this.lblQuantiteRestante.Size = new System.Drawing.Size(121, 15);
            this.lblQuantiteRestante.TabIndex = 1;
            this.lblQuantiteRestante.Text = "Quantité restante:";
            this.lblQuantiteRestanteValeur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQuantiteRestanteValeur.AutoSize = true;
            this.lblQuantiteRestanteValeur.Location = new System.Drawing.Point(140, 450);
            this.lblQuantiteRestanteValeur.Name = "lblQuantiteRestanteValeur";
            this.lblQuantiteRestanteValeur.Size = new System.Drawing.Size(0, 15);
            this.lblQuantiteRestanteValeur.TabIndex = 0;
            this.dgvSplit.AllowUserToAddRows = false;
            this.dgvSplit.AllowUserToDeleteRows = false;
            this.dgvSplit.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvSplit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSplit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSplit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSplit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSplit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSplit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSplit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSplit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            ColQuantite,
            ColChoixQuantite,
            ColLotTeinture,
            ColTally,
            ColSupprimer});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSplit.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSplit.EnableHeadersVisualStyles = false;
            this.dgvSplit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSplit.Location = new System.Drawing.Point(12, 157);
            this.dgvSplit.MultiSelect = false;
            this.dgvSplit.Name = "dgvSplit";
            this.dgvSplit.RowHeadersVisible = false;
            this.dgvSplit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSplit.Size = new System.Drawing.Size(826, 279);
            this.dgvSplit.TabIndex = 20;
            this.dgvSplit.TabStop = false;
            this.dgvSplit.VirtualMode = true;
            this.dgvSplit.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSplit_CellClick);
            this.dgvSplit.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvSplit_CellValueNeeded);
            this.dgvSplit.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvSplit_CellValuePushed);
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColQuantite.DefaultCellStyle = dataGridViewCellStyle5;
            ColQuantite.HeaderText = "Quantité de la nouvelle ligne";
            ColQuantite.Name = "ColQuantite";
            ColQuantite.Width = 170;
            ColChoixQuantite.HeaderText = "";
            ColChoixQuantite.Image = ((System.Drawing.Image)(resources.GetObject("ColChoixQuantite.Image")));
            ColChoixQuantite.Name = "ColChoixQuantite";
            ColChoixQuantite.ReadOnly = true;
            ColChoixQuantite.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ColChoixQuantite.Width = 35;
            ColLotTeinture.HeaderText = "Lot de teinture";
            ColLotTeinture.Name = "ColLotTeinture";
            ColLotTeinture.Width = 160;
            ColTally.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ColTally.DefaultCellStyle = dataGridViewCellStyle6;
            ColTally.HeaderText = "Tally";
            ColTally.Name = "ColTally";
            ColSupprimer.HeaderText = "";
            ColSupprimer.Image = Properties.Resources.supprimer;
            ColSupprimer.Name = "ColSupprimer";
            ColSupprimer.ReadOnly = true;
            ColSupprimer.Width = 30;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 480);
            this.Controls.Add(this.lblQuantiteRestanteValeur);
            this.Controls.Add(this.lblQuantiteRestante);
            this.Controls.Add(this.lblUniteMesureValeur);
            this.Controls.Add(this.lblUniteMesure);
            this.Controls.Add(this.lblQuantiteOriginaleValeur);
            this.Controls.Add(this.lblQuantiteOriginale);
            this.Controls.Add(this.lblDescriptionValeur);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblCodeProduitValeur);
            this.Controls.Add(this.lblCodeProduit);
            this.Controls.Add(this.dgvSplit);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSplitStockReception";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Diviser la ligne commandée";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSplit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// One entered split row; lot and tally start empty so a new row counts as blank in
        /// EstLigneVide.
        /// </summary>
        public class LigneSplitStock
        {
            public decimal Quantite { get; set; }
            public string LotTeinture { get; set; }
            public string Tally { get; set; }

            public LigneSplitStock()
            {
                LotTeinture = string.Empty;
                Tally = string.Empty;
            }
        }
    }
}
