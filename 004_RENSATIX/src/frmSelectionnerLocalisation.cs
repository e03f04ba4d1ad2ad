/*
 * A dialog that splits one quantity of one stock item across several grid rows (locations, or
 * branches in one mode), where the user types or ticks a quantity for each row. The constructors
 * store the inputs, then Traduction sets the labels and Chargement fills the grid according to the
 * AppelerPar mode. Edits pass through dgvInventaire_CellEndEdit, which clamps them, and
 * CalculerQteDistribue keeps the total labels in step. The grid is addressed by column index: 0
 * hidden id, 1 name, 2 available, 3 quantity entered, 4 check box. Select checks the total against
 * qte and fills LstSelectionne before closing, and callers read that field afterwards.
 */
using System.Linq;

namespace RENSATIX
{
    public class frmSelectionnerLocalisation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Stock item being distributed; stck.id drives the inventory queries and stck.idProduit
        /// the product lookups.
        /// </summary>
        private Entites.Stock stck;
        /// <summary>
        /// Target quantity. Column 3's total is compared to it for the labels, the clamping and the
        /// final check.
        /// </summary>
        private decimal qte;
        /// <summary>
        /// Branch number. It filters the location lists, is left out of the branch list in reserve
        /// mode, and is the default IdSuccursale of each Selection.
        /// </summary>
        private int succursale;
        /// <summary>
        /// Transaction line whose existing Cueillette rows are read in
        /// transactionLocalisationMultiple mode.
        /// </summary>
        private int IdLigneTransaction;
        /// <summary>
        /// Locations supplied by the second constructor. Only the
        /// transactionLocalisationMultipleEasyPost branch of Chargement iterates them.
        /// </summary>
        private System.Collections.Generic.List<Entites.Localisation> lstLocalisations;
        /// <summary>
        /// Set only by the first constructor (0 otherwise). In tableauBordExpedition mode this
        /// location is left out of the grid, named in lblInfoProduit and used as the destination in
        /// Select.
        /// </summary>
        private int idLocalisation;
        private AppelerPar appelePar;
        /// <summary>
        /// Selections already made, keyed by transaction line id. GetValeurDistribue sums the
        /// entries of every other line.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Selection>> lstLocalisationSelectionne;
        /// <summary>
        /// Transaction line supplied in EasyPost mode. It gives the stock id, the line id to skip,
        /// and the line for the priority query.
        /// </summary>
        private Entites.Transaction.Detail detail;
        /// <summary>
        /// Result read by the caller. It is filled only on a successful Select, and set to null
        /// when no row has a positive quantity or the reserve dialog is cancelled.
        /// </summary>
        public System.Collections.Generic.List<Selection> LstSelectionne;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private CustomCtrl.CustomDataGridView dgvInventaire;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblQteCommandee;
        private System.Windows.Forms.Label lblQteDistribuee;
        private System.Windows.Forms.Label lblQteRestante;
        private System.Windows.Forms.Label lblInfoProduit;
        /// <summary>
        /// Column order below (0 to 4) is what every Cells[n] index in this class relies on. Column
        /// 0 holds a location id, or a branch number in transactionReserveSuccursaleMultiple mode.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdLocStck;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionne;
        /// <summary>
        /// Designer container; Dispose releases it together with the tool items created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Caller context. It decides how Chargement fills the grid, which labels are overridden,
        /// which total rule Select enforces and what each Selection holds.
        /// </summary>
        public enum AppelerPar
        {
            transactionLocalisationMultiple,
            requisition,
            transactionReserveSuccursaleMultiple,
            tableauBordExpedition,
            transactionLocalisationMultipleEasyPost,
        }
        /// <summary>
        /// Constructor for the modes that query their own locations; idlocalisation matters only in
        /// tableauBordExpedition. Traduction must run before Chargement, because reserve mode
        /// overwrites the title and headers that Traduction sets.
        /// </summary>
        public frmSelectionnerLocalisation(Entites.Stock stck, decimal qte, int succ, int idLigneTransac, int idlocalisation, AppelerPar appelePar)
        {
            InitializeComponent();
            // Replaces the designer's alternating style with an empty one, so alternating rows
            // lose the GradientInactiveCaption background set in InitializeComponent.
            dgvInventaire.AlternatingRowsDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.stck = stck;
            this.qte = qte;
            succursale = succ;
            this.IdLigneTransaction = idLigneTransac;
            this.idLocalisation = idlocalisation;
            this.appelePar = appelePar;
            Traduction();
            Chargement();
        }
        /// <summary>
        /// Constructor used with precomputed locations and other lines' selections (EasyPost mode);
        /// idLocalisation stays 0.
        /// </summary>
        public frmSelectionnerLocalisation(Entites.Stock stck, decimal qte, int succ, int idLigneTransac, AppelerPar appelePar, System.Collections.Generic.List<Entites.Localisation> lstLocs, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Selection>> lstSelectionActuel, Entites.Transaction.Detail dtl)
        {
            InitializeComponent();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.stck = stck;
            this.qte = qte;
            succursale = succ;
            this.IdLigneTransaction = idLigneTransac;
            this.appelePar = appelePar;
            lstLocalisations = lstLocs;
            lstLocalisationSelectionne = lstSelectionActuel;
            detail = dtl;
            Traduction();
            Chargement();
        }
        /// <summary>
        /// Fills the grid once, right after construction; the branch taken depends only on
        /// appelePar.
        /// </summary>
        private void Chargement()
        {
            // Called before any row exists, so distributed shows 0 and remaining equals qte.
            lblQteCommandee.Text = Methodes.DecimalToString(qte);
            CalculerQteDistribue();
            lblInfoProduit.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            if (appelePar == AppelerPar.transactionLocalisationMultiple)
            {
                // Quantities already picked for this transaction line. They are added back so they
                // count as available for this same line.
                System.Collections.Generic.List<Entites.Transaction.Cueillette> lstCueillettes = Entites.Singleton.GetInstance.GetDatabase.GetCueillette.GetLstCueillette(IdLigneTransaction, null, null);
                // Only locations with positive stock in this branch get a row. Example: 5 on hand
                // plus 3 picked for this line shows 8 available.
                foreach (Entites.LocalisationStock locStck in Entites.LocalisationStock.GetLstLocalisationStockParIdStckEtSuccursale(stck.id, succursale, true).FindAll(q => q.quantite > 0))
                {
                    int j = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[j].Cells[0].Value = locStck.idLocalisation;
                    dgvInventaire.Rows[j].Cells[1].Value = locStck.nom;
                    dgvInventaire.Rows[j].Cells[2].Value = Methodes.DecimalToString(locStck.quantite);
                    dgvInventaire.Rows[j].Cells[4].Value = false;
                    Entites.Transaction.Cueillette cueillette = lstCueillettes.Find(c => c.IdLocalisation == locStck.idLocalisation);
                    if (cueillette != null)
                    {
                        dgvInventaire.Rows[j].Cells[2].Value = Methodes.DecimalToString(System.Convert.ToDecimal(locStck.quantite) + cueillette.Quantite);
                        // Removing the matched picking ensures it is counted once and is not
                        // re-added by the loop below.
                        lstCueillettes.Remove(cueillette);
                    }
                }
                // Pickings left here are at locations with no positive stock row; they get a row
                // whose availability is just the picked quantity.
                foreach (Entites.Transaction.Cueillette cueillette in lstCueillettes)
                {
                    int i = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[i].Cells[0].Value = cueillette.IdLocalisation;
                    dgvInventaire.Rows[i].Cells[1].Value = Entites.Localisation.GetLocalisationNomParId(cueillette.IdLocalisation);
                    dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(cueillette.Quantite);
                    dgvInventaire.Rows[i].Cells[4].Value = false;
                }
            }
            else if (appelePar == AppelerPar.transactionLocalisationMultipleEasyPost)
            {
                // Product and category decide whether an en-commande location is locked to the
                // line's priority quantity.
                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stck.id, null, null, 0, null, null);
                Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                foreach (Entites.Localisation loc in lstLocalisations)
                {
                    int i = dgvInventaire.Rows.Add();
                    // Amount other transaction lines already assigned to this stock and location;
                    // it is subtracted from the availability shown.
                    System.Decimal qteDistribue = GetValeurDistribue(detail.IdStock.Value, loc.Id, detail);
                    string nomSuccursale = string.Empty;
                    if (loc.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                    {
                        // Locked case: available and entered both show the line's encommande
                        // priority, and column 3 is read-only so the row always counts that
                        // quantity.
                        if (!prod.IgnorerReserve && cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            Entites.GetDatabase.StructPriorite structPriorite = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(detail.IdLigneTransaction);
                            dgvInventaire.Rows[i].Cells[0].Value = loc.Id;
                            dgvInventaire.Rows[i].Cells[1].Value = loc.Nom;
                            dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(structPriorite.encommande);
                            dgvInventaire.Rows[i].Cells[3].Value = Methodes.DecimalToString(structPriorite.encommande);
                            dgvInventaire.Rows[i].Cells[3].ReadOnly = true;
                        }
                        else
                        {
                            // Otherwise the branch's encommande minus other lines' share, e.g. 10
                            // on order with 4 taken elsewhere shows 6; the branch name is appended
                            // when found.
                            Entites.GetDatabase.StructInventaire structInventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, loc.IdSuccursale, false);
                            Entites.Succursale succ = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParId(loc.IdSuccursale, null, null);
                            if (succ != null)
                                nomSuccursale = succ.nom;
                            dgvInventaire.Rows[i].Cells[0].Value = loc.Id;
                            if (!string.IsNullOrWhiteSpace(nomSuccursale))
                                dgvInventaire.Rows[i].Cells[1].Value = loc.Nom + " (" + nomSuccursale + ")";
                            else
                                dgvInventaire.Rows[i].Cells[1].Value = loc.Nom;
                            dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(structInventaire.encommande - qteDistribue);
                        }
                    }
                    else
                    {
                        // Ordinary location: its stock quantity minus what other lines took there,
                        // e.g. 12 minus 5 shows 7.
                        Entites.LocalisationStock locStck = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(loc.Id, stck.id, null, null);
                        dgvInventaire.Rows[i].Cells[0].Value = loc.Id;
                        dgvInventaire.Rows[i].Cells[1].Value = loc.Nom;
                        dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(locStck.quantite - qteDistribue);
                    }
                }
                // Recomputed because locked rows were prefilled in column 3; the call at the top
                // saw an empty grid.
                CalculerQteDistribue();
            }
            else if (appelePar == AppelerPar.requisition)
            {
                // Like the transaction mode but with false as the third argument and no picking
                // adjustment; the product number and description are shown in the current
                // language.
                foreach (Entites.LocalisationStock locStck in Entites.LocalisationStock.GetLstLocalisationStockParIdStckEtSuccursale(stck.id, succursale, false).FindAll(q => q.quantite > 0))
                {
                    int i = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[i].Cells[0].Value = locStck.idLocalisation;
                    dgvInventaire.Rows[i].Cells[1].Value = locStck.nom;
                    dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(locStck.quantite);
                    dgvInventaire.Rows[i].Cells[4].Value = false;
                }
                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit, null, null, true, 0, null, null);
                if (prod != null)
                {
                    lblInfoProduit.Text = prod.numero + " | ";
                    if (Langue.IsAnglais())
                        lblInfoProduit.Text += prod.descriptionAn;
                    else
                        lblInfoProduit.Text += prod.descriptionFr;
                }
            }
            else if (appelePar == AppelerPar.transactionReserveSuccursaleMultiple)
            {
                // Reserve mode relabels the form for branches; this has to happen after
                // Traduction, which would otherwise reset the title.
                if (Langue.IsAnglais())
                {
                    this.Text = "Availability by branch";
                    label1.Text = "Qty to reserve";
                    dgvInventaire.Columns[1].HeaderText = "Branch";
                    dgvInventaire.Columns[2].HeaderText = "Available";
                }
                else
                {
                    this.Text = "Disponibilité par succursale";
                    label1.Text = "Qté à réserver";
                    dgvInventaire.Columns[1].HeaderText = "Succursale";
                    dgvInventaire.Columns[2].HeaderText = "Disponible";
                }
                // One row per active branch other than this one; column 0 holds the branch number
                // and column 2 its disponible quantity.
                foreach (Entites.Succursale succur in Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && s.numero != succursale))
                {
                    Entites.GetDatabase.StructInventaire structInventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, succur.numero, false);
                    int i = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[i].Cells[0].Value = succur.numero;
                    dgvInventaire.Rows[i].Cells[1].Value = succur.nom;
                    dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(structInventaire.disponible);
                    dgvInventaire.Rows[i].Cells[4].Value = false;
                }
                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit, null, null, true, 0, null, null);
                if (prod != null)
                {
                    lblInfoProduit.Text = prod.numero + " | ";
                    if (Langue.IsAnglais())
                        lblInfoProduit.Text += prod.descriptionAn;
                    else
                        lblInfoProduit.Text += prod.descriptionFr;
                }
            }
            else if (appelePar == AppelerPar.tableauBordExpedition)
            {
                // Kept so the loop over non-inventoried locations below can skip locations already
                // listed. Rows are sorted by branch, then by name.
                System.Collections.Generic.List<Entites.LocalisationStock> lstLocStckDispo = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(stck.id, true, true).FindAll(q => q.quantite > 0 || q.LocalisationNonInventorie).OrderBy(l => l.idSuccursale).ThenBy(l => l.nom).ToList();
                foreach (Entites.LocalisationStock locStck in Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(stck.id, true, true).FindAll(q => q.quantite > 0 || q.LocalisationNonInventorie).OrderBy(l => l.idSuccursale).ThenBy(l => l.nom).ToList())
                {
                    // The current location is the one described in lblInfoProduit and used as the
                    // destination, so it is never offered as a source.
                    if (locStck.idLocalisation == idLocalisation)
                        continue;
                    int i = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[i].Cells[0].Value = locStck.idLocalisation;
                    // With more than one active branch, location names get a branch suffix so
                    // identical names can be told apart.
                    if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
                    {
                        System.String nom = locStck.nom;
                        Entites.Succursale succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == locStck.idSuccursale);
                        if (succ != null)
                            nom += " (" + succ.nom + ")";
                        dgvInventaire.Rows[i].Cells[1].Value = nom;
                    }
                    else
                    {
                        dgvInventaire.Rows[i].Cells[1].Value = locStck.nom;
                    }
                    dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(locStck.quantite);
                    dgvInventaire.Rows[i].Cells[4].Value = false;
                }
                // Non-inventoried locations without a stock row are still offered, with 0
                // available; CellEndEdit does not cap them to column 2 in this mode.
                System.Collections.Generic.List<Entites.Localisation> lstLocNonInventorie = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsNonInventorie();
                foreach (Entites.Localisation loc in lstLocNonInventorie)
                {
                    if (lstLocStckDispo.Find(l => l.idLocalisation == loc.Id) != null)
                        continue;
                    if (loc.Id == idLocalisation)
                        continue;
                    int i = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[i].Cells[0].Value = loc.Id;
                    if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
                    {
                        System.String nom = loc.Nom;
                        Entites.Succursale succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == loc.IdSuccursale);
                        if (succ != null)
                            nom += " (" + succ.nom + ")";
                        dgvInventaire.Rows[i].Cells[1].Value = nom;
                    }
                    else
                    {
                        dgvInventaire.Rows[i].Cells[1].Value = loc.Nom;
                    }
                    dgvInventaire.Rows[i].Cells[2].Value = Methodes.DecimalToString(0);
                    dgvInventaire.Rows[i].Cells[4].Value = false;
                }
                // Shows qte, the sales unit code and the current location's name, right-aligned,
                // replacing the TopLeft alignment set at the start.
                Entites.Mesure mesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParIdStock(stck.id);
                if (Langue.IsAnglais())
                    lblInfoProduit.Text = "Current location: " + Methodes.DecimalToString(qte) + " " + mesure.Code + " in " + Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(idLocalisation).Nom;
                else
                    lblInfoProduit.Text = "Localisation actuelle: " + Methodes.DecimalToString(qte) + " " + mesure.Code + " dans " + Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(idLocalisation).Nom;
                lblInfoProduit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            }
        }
        /// <summary>
        /// Sums column 3 over all rows, refreshes the distributed and remaining labels, and returns
        /// the sum. Example: qte 10 with rows 4 and 3 gives 7 distributed and 3 remaining on a
        /// transparent background; 10 turns green and anything above 10 uses
        /// Util.GetCouleurTextbox.
        /// </summary>
        private decimal CalculerQteDistribue()
        {
            decimal qteDistribue = 0;
            foreach (System.Windows.Forms.DataGridViewRow r in dgvInventaire.Rows)
            {
                qteDistribue += Methodes.champDecimal(r.Cells[3].Value);
            }
            lblQteDistribuee.Text = Methodes.DecimalToString(qteDistribue);
            lblQteRestante.Text = Methodes.DecimalToString(qte - qteDistribue);
            if (qteDistribue > qte)
                lblQteDistribuee.BackColor = Util.GetCouleurTextbox;
            else if (qteDistribue == qte)
                lblQteDistribuee.BackColor = System.Drawing.Color.LightGreen;
            else
                lblQteDistribuee.BackColor = System.Drawing.Color.Transparent;
            return qteDistribue;
        }
        /// <summary>
        /// English text is applied only when the language is English; the French defaults come from
        /// InitializeComponent. Requisition and expedition modes then replace label1 in both
        /// languages.
        /// </summary>
        private void Traduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Locations";
                qitmAnnuler.Title = "Cancel";
                qitmSelectionner.Title = "Select";
                label1.Text = "Quantity ordered";
                label3.Text = "Quantity distributed";
                label2.Text = "Quantity remaining";
                dgvInventaire.Columns[1].HeaderText = "Location";
                dgvInventaire.Columns[2].HeaderText = "Qty on hand";
                dgvInventaire.Columns[3].HeaderText = "Qty to enter";
            }
            if (appelePar == AppelerPar.requisition)
            {
                if (Langue.IsAnglais())
                    label1.Text = "Quantity to deduct";
                else
                    label1.Text = "Quantité à déduire";
            }
            if (appelePar == AppelerPar.tableauBordExpedition)
            {
                if (Langue.IsAnglais())
                    label1.Text = "Quantity to prepare";
                else
                    label1.Text = "Quantité à préparer";
            }
        }
        private System.Decimal GetValeurDistribue(System.Int32 idstock, System.Int32 idlocalisation, Entites.Transaction.Detail dtlTransac)
        {
            System.Decimal qteDistribue = 0;
            foreach (System.Collections.Generic.KeyValuePair<System.Int32, System.Collections.Generic.List<Selection>> item in lstLocalisationSelectionne)
            {
                if (item.Key == dtlTransac.IdLigneTransaction)
                    continue;
                if (item.Value != null)
                {
                    foreach (Selection local in item.Value)
                    {
                        if (local.IdLocalisation == idlocalisation && local.IdStock == idstock)
                            qteDistribue += local.Quantite;
                    }
                }
            }
            return qteDistribue;
        }
        /// <summary>
        /// Closes without touching LstSelectionne, which is still null at that point, so the caller
        /// sees no selection.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(System.Object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Puts the first row's quantity cell in focus so typing can start right away.
        /// </summary>
        private void frmSelectionnerLocalisation_Shown(System.Object sender, System.EventArgs e)
        {
            if (dgvInventaire.Rows.Count > 0)
                dgvInventaire.Rows[0].Cells[3].Selected = true;
        }
        /// <summary>
        /// Runs after any cell leaves edit mode, including the check box, and always reworks column
        /// 3 of that row. Negatives become 0 and Methodes.AjusterQuantite may change the value by
        /// ref. The result is then limited so the grid total does not exceed qte and, except for
        /// non-inventoried locations in expedition mode, so the row does not exceed column 2.
        /// </summary>
        private void dgvInventaire_CellEndEdit(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Decimal quantiteJustEntered = Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[3].Value);
            if (quantiteJustEntered < 0)
                quantiteJustEntered = 0;
            System.Decimal tmpQte = quantiteJustEntered;
            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit, null, null, true, 0, null, null);
            Entites.Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            Methodes.AjusterQuantite(prod, stck, categorie, ref quantiteJustEntered, false, false);
            // The terms reduce to the grid total minus the raw entry, i.e. the other rows' sum.
            // Example: qte 10, other rows 6, typed 7 gives a total of 13 and qteDistribue 6; 6 + 7
            // exceeds 10, so the entry drops to 4.
            System.Decimal qteDistribue = CalculerQteDistribue() + (quantiteJustEntered - tmpQte) - quantiteJustEntered;
            if (qteDistribue + quantiteJustEntered > qte)
            {
                quantiteJustEntered -= qteDistribue + quantiteJustEntered - qte;
            }
            // pour les localisations de tableau de bord d'expedition, la quantité peut être supérieure à la quantité en main si la localisation est non inventoriée
            if (appelePar == AppelerPar.tableauBordExpedition)
            {
                Entites.Localisation loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(System.Convert.ToInt32(dgvInventaire.Rows[e.RowIndex].Cells[0].Value));
                if (loc == null || !loc.LocalisationNonInventorie)
                {
                    if (quantiteJustEntered > Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[2].Value))
                        quantiteJustEntered = Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[2].Value);
                }
            }
            else
            {
                // Caps the entry to the row's available quantity, e.g. typing 5 where 3 are shown
                // keeps 3.
                if (quantiteJustEntered > Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[2].Value))
                    quantiteJustEntered = Methodes.champDecimal(dgvInventaire.Rows[e.RowIndex].Cells[2].Value);
            }
            // Written back formatted, then the labels are refreshed so they show the clamped
            // value.
            dgvInventaire.Rows[e.RowIndex].Cells[3].Value = Methodes.DecimalToString(quantiteJustEntered);
            CalculerQteDistribue();
        }
        /// <summary>
        /// Validates the grid total, builds LstSelectionne and closes. Each early return leaves the
        /// form open so the user can correct the grid.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(System.Object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Commits a pending edit first so CellEndEdit clamps it and the total includes it.
            if (dgvInventaire.IsCurrentCellDirty)
                dgvInventaire.EndEdit();
            System.Decimal Total = CalculerQteDistribue();
            // Every mode except expedition needs the total to equal qte exactly; expedition
            // accepts less, but not more and not zero (checked below).
            if (Total != qte && appelePar != AppelerPar.tableauBordExpedition)
            {
                string msg = string.Empty;
                if (appelePar == AppelerPar.transactionLocalisationMultiple || appelePar == AppelerPar.transactionLocalisationMultipleEasyPost)
                {
                    if (Langue.IsAnglais())
                        msg = "The quantity distributed does not correspond to the quantity ordered by the customer";
                    else
                        msg = "La quantité distribuée ne correspond pas à la quantité commandée par le client";
                }
                else if (appelePar == AppelerPar.requisition)
                {
                    if (Langue.IsAnglais())
                        msg = "The quantity distributed does not correspond to the quantity to deduct in inventory";
                    else
                        msg = "La quantité distribuée ne correspond pas à la quantité à déduire en inventaire";
                }
                else if (appelePar == AppelerPar.transactionReserveSuccursaleMultiple)
                {
                    if (Langue.IsAnglais())
                        msg = "The quantity distributed does not correspond to the quantity to reserve";
                    else
                        msg = "La quantité distribuée ne correspond pas à la quantité à réserver";
                }
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }
            if (Total > qte && appelePar == AppelerPar.tableauBordExpedition)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "The quantity distributed cannot be greater than the quantity to prepare";
                else
                    msg = "La quantité distribuée ne peut pas être supérieure à la quantité à préparer";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }
            if (Total == 0 && appelePar == AppelerPar.tableauBordExpedition)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "Please select the locations where the product is taken";
                else
                    msg = "Veuillez sélectionner les localisations où le produit est pris";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }
            // Location modes build a Selection from the location id, quantity and branch. Rows
            // with 0 or less are skipped; expedition uses each location's own branch, since its
            // rows can span branches.
            if (appelePar == AppelerPar.requisition || appelePar == AppelerPar.transactionLocalisationMultiple || appelePar == AppelerPar.tableauBordExpedition || appelePar == AppelerPar.transactionLocalisationMultipleEasyPost)
            {
                LstSelectionne = new System.Collections.Generic.List<Selection>();
                foreach (System.Windows.Forms.DataGridViewRow r in dgvInventaire.Rows)
                {
                    if (Methodes.champDouble(r.Cells[3].Value) <= 0)
                        continue;
                    int tmpIdSucc = succursale;
                    if (appelePar == AppelerPar.tableauBordExpedition)
                    {
                        Entites.Localisation loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((int)r.Cells[0].Value);
                        if (loc != null)
                            tmpIdSucc = loc.IdSuccursale;
                    }
                    LstSelectionne.Add(new Selection((int)r.Cells[0].Value, Methodes.champDecimal(r.Cells[3].Value), tmpIdSucc));
                }
                // retour aucune ligne sélectionnée
                if (!(LstSelectionne.Count > 0))
                {
                    LstSelectionne = null;
                    return;
                }
            }
            else if (appelePar == AppelerPar.transactionReserveSuccursaleMultiple)
            {
                // Reserve mode builds a Selection with location 0 and the branch number taken from
                // column 0.
                LstSelectionne = new System.Collections.Generic.List<Selection>();
                foreach (System.Windows.Forms.DataGridViewRow r in dgvInventaire.Rows)
                {
                    if (Methodes.champDouble(r.Cells[3].Value) <= 0)
                        continue;
                    LstSelectionne.Add(new Selection(0, Methodes.champDecimal(r.Cells[3].Value), (int)r.Cells[0].Value));
                }
                // retour aucune ligne sélectionnée
                if (!(LstSelectionne.Count > 0))
                {
                    LstSelectionne = null;
                    return;
                }
            }
            // Avertissement lorsque l’on met en cueillette à une succursale en plus de la quantité dans le stock de cette succursale
            // fait uniquement pour mettre en cueillette non fait pour les autres appels
            if (appelePar == AppelerPar.tableauBordExpedition)
            {
                // The stock warning applies only when the destination is an en-commande location.
                Entites.Localisation locDestination = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(idLocalisation);
                if (locDestination.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                {
                    var lstGroupParSuccurale = LstSelectionne.GroupBy(g => new { g.IdSuccursale });

                    // m le message envoyer.
                    var m = false;
                    // Per branch, the selected total is compared with enmain minus reserve.
                    // Example: 8 selected, 10 on hand and 5 reserved gives 5 available, so a
                    // warning appears.
                    foreach (var group in lstGroupParSuccurale)
                    {
                        var total = LstSelectionne.FindAll(q => q.IdSuccursale == group.Key.IdSuccursale).Sum(q => q.Quantite);
                        Entites.GetDatabase.StructInventaire structInventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSuccExclureReserveSurCommandeAvecQteEnMainPositive(stck.id, group.Key.IdSuccursale, Entites.Singleton.GetInstance.Parametre.LocRetourBloque, false);
                        System.Decimal totalHorsReserveSurCommande = structInventaire.enmain - structInventaire.reserve;
                        //boolean check if the message has already been showned.
                        if (total > totalHorsReserveSurCommande && !m)
                        {
                            Entites.Mesure mesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParIdStock(stck.id);
                            string nomSuccHorsCapaciter = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == group.Key.IdSuccursale).nom;
                            string msg = $"La quantité distribuée ({Methodes.DecimalToString(total) + " " + mesure.Code}) dans l'emplacement {nomSuccHorsCapaciter} est supérieure à la quantité disponible en inventaire ({Methodes.DecimalToString(totalHorsReserveSurCommande) + " " + mesure.Code}). ";
                            if (Langue.IsAnglais())
                                msg = $"The quantity allocated ({Methodes.DecimalToString(total) + " " + mesure.CodeAn}) in the location {nomSuccHorsCapaciter} is greater than the quantity available in inventory ({Methodes.DecimalToString(totalHorsReserveSurCommande) + " " + mesure.CodeAn}). ";
                            System.Windows.Forms.MessageBox.Show(msg, "Attention");
                            // Cancelling frmIgnorerReserve clears the result and keeps the form
                            // open; any other action goes on to close the form.
                            frmIgnorerReserve frmIgnorerReserve = new frmIgnorerReserve(stck.idProduit);
                            frmIgnorerReserve.ShowDialog();
                            if (frmIgnorerReserve.Action == frmIgnorerReserve.ActionPosee.annule)
                            {
                                LstSelectionne = null;
                                return;
                            }
                            m = true;
                        }
                    }
                }
            }
            this.Close();
        }
        /// <summary>
        /// Ticking fills the row's quantity and unticking clears it. Cell 4 still holds the state
        /// from before the click, so true means the box is being unchecked.
        /// </summary>
        private void dgvInventaire_CellContentClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Ignores header clicks and every column except the check box.
            if (e.RowIndex <= -1 || dgvInventaire.Columns[e.ColumnIndex].Name != ColSelectionne.Name)
                return;
            if (appelePar == AppelerPar.transactionReserveSuccursaleMultiple)
            {
                Entites.GetDatabase.StructInventaire struc = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, System.Convert.ToInt32(dgvInventaire.Rows[e.RowIndex].Cells[0].Value), false);
                if (System.Convert.ToBoolean(dgvInventaire.Rows[e.RowIndex].Cells[4].Value))
                {
                    dgvInventaire.Rows[e.RowIndex].Cells[3].Value = 0;
                }
                else
                {
                    // Reserve mode fills in the branch's disponible quantity, looked up again
                    // rather than read from column 2.
                    dgvInventaire.Rows[e.RowIndex].Cells[3].Value = struc.disponible;
                }
            }
            else
            {
                Entites.LocalisationStock locStck = Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(System.Convert.ToInt32(dgvInventaire.Rows[e.RowIndex].Cells[0].Value), stck.id);
                if (System.Convert.ToBoolean(dgvInventaire.Rows[e.RowIndex].Cells[4].Value))
                {
                    dgvInventaire.Rows[e.RowIndex].Cells[3].Value = 0;
                }
                else
                {
                    Entites.Localisation loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(System.Convert.ToInt32(dgvInventaire.Rows[e.RowIndex].Cells[0].Value));
                    // Non-inventoried location: uses its positive stock if any; otherwise the rest
                    // of qte, i.e. qte minus column 3's current sum, which still includes this
                    // row's old value.
                    if (loc != null && loc.LocalisationNonInventorie)
                    {
                        System.Decimal qteDistribue = 0;
                        foreach (System.Windows.Forms.DataGridViewRow row in dgvInventaire.Rows)
                        {
                            qteDistribue += Methodes.champDecimal(row.Cells[3].Value);
                        }
                        if (locStck != null && locStck.quantite > 0)
                            dgvInventaire.Rows[e.RowIndex].Cells[3].Value = locStck.quantite;
                        else
                            dgvInventaire.Rows[e.RowIndex].Cells[3].Value = qte - qteDistribue;
                    }
                    else if (locStck != null)
                        dgvInventaire.Rows[e.RowIndex].Cells[3].Value = locStck.quantite;
                }
            }
            // Commits the toggle; when the check box cell was in edit mode, CellEndEdit then runs
            // for this row and clamps the filled quantity like a typed one.
            dgvInventaire.EndEdit();
        }
        /// <summary>
        /// Standard dispose: releases the designer container when disposing, then defers to the
        /// base form.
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
        /// Designer layout. The order in Columns.AddRange fixes the column indexes the code uses,
        /// and it wires the Shown, CellEndEdit, CellContentClick and tool item handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionnerLocalisation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvInventaire = new CustomCtrl.CustomDataGridView();
            this.ColIdLocStck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblQteCommandee = new System.Windows.Forms.Label();
            this.lblQteDistribuee = new System.Windows.Forms.Label();
            this.lblQteRestante = new System.Windows.Forms.Label();
            this.lblInfoProduit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).BeginInit();
            this.SuspendLayout();
            //
            // qRibbonCaption1
            //
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(567, 28);
            this.qRibbonCaption1.TabIndex = 17;
            this.qRibbonCaption1.Text = "Localisations";
            //
            // qToolBar1
            //
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 29);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(180, 30);
            this.qToolBar1.TabIndex = 18;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmSelectionner});
            //
            // qitmAnnuler
            //
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            //
            // qitmSelectionner
            //
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            //
            // dgvInventaire
            //
            this.dgvInventaire.AllowUserToAddRows = false;
            this.dgvInventaire.AllowUserToDeleteRows = false;
            this.dgvInventaire.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvInventaire.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInventaire.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInventaire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInventaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInventaire.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventaire.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInventaire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInventaire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdLocStck,
            this.ColLoc,
            this.ColQteEnMain,
            this.ColQte,
            this.ColSelectionne});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventaire.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInventaire.EnableHeadersVisualStyles = false;
            this.dgvInventaire.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInventaire.Location = new System.Drawing.Point(20, 135);
            this.dgvInventaire.MultiSelect = false;
            this.dgvInventaire.Name = "dgvInventaire";
            this.dgvInventaire.RowHeadersVisible = false;
            this.dgvInventaire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvInventaire.Size = new System.Drawing.Size(525, 272);
            this.dgvInventaire.TabIndex = 20;
            this.dgvInventaire.TabStop = false;
            this.dgvInventaire.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInventaire_CellContentClick);
            this.dgvInventaire.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInventaire_CellEndEdit);
            //
            // ColIdLocStck
            //
            this.ColIdLocStck.HeaderText = "IdLocStck";
            this.ColIdLocStck.Name = "ColIdLocStck";
            this.ColIdLocStck.Visible = false;
            //
            // ColLoc
            //
            this.ColLoc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColLoc.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColLoc.HeaderText = "Localisation";
            this.ColLoc.Name = "ColLoc";
            this.ColLoc.ReadOnly = true;
            //
            // ColQteEnMain
            //
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColQteEnMain.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteEnMain.HeaderText = "Qté en main";
            this.ColQteEnMain.Name = "ColQteEnMain";
            this.ColQteEnMain.ReadOnly = true;
            this.ColQteEnMain.Width = 110;
            //
            // ColQte
            //
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.ColQte.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQte.HeaderText = "Qté à saisir";
            this.ColQte.Name = "ColQte";
            this.ColQte.Width = 110;
            //
            // ColSelectionne
            //
            this.ColSelectionne.HeaderText = "";
            this.ColSelectionne.Name = "ColSelectionne";
            this.ColSelectionne.Width = 30;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(225, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 17);
            this.label1.TabIndex = 21;
            this.label1.Text = "Quantité commandée";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(225, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 17);
            this.label2.TabIndex = 22;
            this.label2.Text = "Quantité restante";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(225, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 17);
            this.label3.TabIndex = 23;
            this.label3.Text = "Quantité distribuée";
            //
            // lblQteCommandee
            //
            this.lblQteCommandee.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteCommandee.Location = new System.Drawing.Point(445, 37);
            this.lblQteCommandee.Name = "lblQteCommandee";
            this.lblQteCommandee.Size = new System.Drawing.Size(100, 17);
            this.lblQteCommandee.TabIndex = 24;
            this.lblQteCommandee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblQteDistribuee
            //
            this.lblQteDistribuee.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteDistribuee.Location = new System.Drawing.Point(445, 60);
            this.lblQteDistribuee.Name = "lblQteDistribuee";
            this.lblQteDistribuee.Size = new System.Drawing.Size(100, 17);
            this.lblQteDistribuee.TabIndex = 25;
            this.lblQteDistribuee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblQteRestante
            //
            this.lblQteRestante.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteRestante.Location = new System.Drawing.Point(445, 83);
            this.lblQteRestante.Name = "lblQteRestante";
            this.lblQteRestante.Size = new System.Drawing.Size(100, 17);
            this.lblQteRestante.TabIndex = 26;
            this.lblQteRestante.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblInfoProduit
            //
            this.lblInfoProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoProduit.Location = new System.Drawing.Point(17, 117);
            this.lblInfoProduit.Name = "lblInfoProduit";
            this.lblInfoProduit.Size = new System.Drawing.Size(528, 15);
            this.lblInfoProduit.TabIndex = 27;
            //
            // frmSelectionnerLocalisation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 419);
            this.Controls.Add(this.lblInfoProduit);
            this.Controls.Add(this.lblQteRestante);
            this.Controls.Add(this.lblQteDistribuee);
            this.Controls.Add(this.lblQteCommandee);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvInventaire);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmSelectionnerLocalisation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Localisations";
            this.Shown += new System.EventHandler(this.frmSelectionnerLocalisation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// One chosen row: location id (0 in reserve mode), quantity, branch and stock id. The
        /// stock id defaults to 0 and is never passed by this form's constructor calls.
        /// </summary>
        public struct Selection
        {
            public int IdLocalisation;
            public int IdSuccursale;
            public decimal Quantite;
            public int IdStock;
            public Selection(int idLoc, decimal qte, int idSucc, int idstock = 0)
            {
                IdLocalisation = idLoc;
                Quantite = qte;
                IdSuccursale = idSucc;
                IdStock = idstock;
            }
            /// <summary>
            /// Builds the interface-layer struct from the four values, then walks its public
            /// properties and fields looking for members of the same name on this struct.
            /// </summary>
            public Interfaces.Entites.Structs.SelectionLocalisation ToInterface()
            {
                Interfaces.Entites.Structs.SelectionLocalisation tmp = new Interfaces.Entites.Structs.SelectionLocalisation(IdLocalisation, Quantite, IdSuccursale, IdStock);
                foreach (System.Reflection.PropertyInfo p in tmp.GetType().GetProperties())
                {
                    var field = this.GetType().GetProperty(p.Name);
                    if (field != null)
                        p.SetValue(tmp, field.GetValue(this));
                }
                foreach (System.Reflection.FieldInfo p in tmp.GetType().GetFields())
                {
                    var field = this.GetType().GetField(p.Name);
                    if (field != null)
                        p.SetValue(tmp, field.GetValue(this));
                }
                return tmp;
            }
        }
    }
}
