/*
 * Edits one product set (ensemble) at a time through the shared Entites.Singleton database layer:
 * a header with code, French and English descriptions, flags and comment, plus detail lines, each
 * a product with quantity, cost, transport provision and retail price, shown in a virtual-mode
 * grid fed from lstDetails. Displaying a set goes through txtCodeEnsemble_Validating, which
 * navigation, search, code change and save all reach by setting Modified and calling it directly.
 * Adding, deleting and reordering lines call the detail's Insert, Update, Delete or UpdateLigne
 * right away. Total-price and markup edits only change each line's PrixDetailAffichage in memory
 * until Enregistrer copies them into PrixDetail, or qitmAnnuler restores them. When the set's
 * price is frozen, the gap between the wanted total and the lines' sum is stored as a line of the
 * configured adjustment product. The isModify and produitsModifie flags drive the save and
 * revalidate prompts shown before leaving the current set.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Ensemble_produits
{
    public partial class frmCreationEnsemble : QRibbonForm
    {
        #region Members
        /// <summary>
        /// Set by TextChangedEvent on header fields, by chkGelerPrix_CheckedChanged and by the two
        /// total validators. Cleared by ViderEcran, by a set load and by Enregistrer. Every exit
        /// path (clear, navigate, close, load another code) asks to save while it is true.
        /// </summary>
        bool isModify = false; // Variable qui defenit si une modification a été effectué sur la page en cours

        /// <summary>
        /// Null while no stored set is loaded; most line actions return early when it is null, and
        /// pnlProduits stays disabled until a load sets it. Its GelerPrix is the stored frozen
        /// flag, which can differ from chkGelerPrix until the set is saved.
        /// </summary>
        private EnsembleProduit ensembleEnCours; //Contient l'ensemble en cours de modification
        /// <summary>
        /// Non-null means the product entry row edits an existing line; it is set by a grid
        /// double-click or by answering Yes to the duplicate-product prompt. Null means
        /// btnEnregistrerProduit inserts a new line. btnReinitialiser_Click sets it back to null.
        /// </summary>
        private EnsembleProduit.Detail detailEnCours; //Contient un détail d'un ensemble en cours de modification
        /// <summary>
        /// Backing store for the virtual grid: row i displays lstDetails[i], so any reordering must
        /// be followed by re-creating the rows. Sorts and the two total validators replace the list
        /// rather than mutating it.
        /// </summary>
        private List<EnsembleProduit.Detail> lstDetails; //Contient une liste de détail associé à un ensemble

        /// <summary>
        /// Created in Chargement and swapped onto lblQte by ToggleQteClickable; ViderEcran calls
        /// that method, so Chargement must run before it.
        /// </summary>
        Font fclickable, fdefault; //Holds fonts for clickable and non-even columns

        //True si le prix de vente total de l'ensemble a changé. ex: ajout de produit s'il est gelé, var modif dans les qté ou prix de detail,etc.
        bool produitsModifie; 
        /// <summary>
        /// Wanted total retail price typed while the price is frozen; -1 means none. At 0 or more,
        /// CalculterCoutEtPrixTotal shows it in txtPrixDetailTotal instead of the sum of the lines,
        /// so per-line rounding does not change the displayed total. Any line change, undo or
        /// commit resets it to -1.
        /// </summary>
        decimal PrixTotalDesiree;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public frmCreationEnsemble()
        {
            // The controls must exist before the translation and event wiring below touch them.
            InitializeComponent();

            ChargerTraduction();
            // Runs before ViderEcran because ViderEcran calls ToggleQteClickable, which assigns
            // fonts created here. The TextChanged handlers attached here also fire during
            // ViderEcran's resets, which ViderEcran then undoes by clearing isModify.
            Chargement();
            ViderEcran(string.Empty);
        }
        #endregion

        #region Methods
        #region Chargement
        /// <summary>
        /// Charger traduction
        /// </summary>
        private void ChargerTraduction()
        {
            // Designer texts are French; only the English case is overwritten here, and the method
            // runs only from the constructor. Texts not listed, such as the red asterisks and the
            // line-number header, keep their designer value.
            if (Langue.IsAnglais())
            {
                this.Text = "Set of products creation";
                lblCodeEnsemble.Text = "Set code";
                lblDescriptionAnglaise.Text = "English description";
                label12.Text = "Total retail price";
                label13.Text = "Total cost";
                label10.Text = "Markup on the cost";
                label17.Text = "Product code";
                lblQte.Text = "Quantity";

                ColCodeProduit.HeaderText = "Product code";
                ColDescription.HeaderText = "Description";
                ColQuantite.HeaderText = "Quantity";
                lblQte.Text = "Quantity";
                btnEnregistrerProduit.Text = "Save";
                label1.Text = "Unit cost";

                chkActif.Text = "Active";
                chkImpressionDetaille.Text = "Display the detailed products of this set when printing transactions";
                chkGelerPrix.Text = "Lock the selling price of this set";

                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmFermer.Title = "Close";
                qitmChangerCode.Title = "Change code";
                qitmSupprimer.Title = "Delete";
                label8.Text = "Retail price";
                label5.Text = "Markup";

                ColCout.HeaderText = "Actual cost";
                ColMajoration.HeaderText = "Markup";
                ColPrix.HeaderText = "Retail price";

                label9.Text = "Comment";
                qitmAnnuler.Title = "Cancel";
                label11.Text = "Provision of transport";
                ColCoutTotal.HeaderText = "Total cost";
                ColProvision.HeaderText = "Provision of transport";
                qitmImporterEnsemble.Title = "Import products from a set";

                lblValidatationPrixWarning.Text = "Please validate the selling price of this set after your changes.";
            }
        }

        /// <summary>
        /// Chargement
        /// </summary>
        private void Chargement()
        {
            // The EvenementControle is built on this form and handed the entry controls; the form
            // keeps no reference to it afterwards.
            EvenementControle evenement = new EvenementControle(this);

            evenement.ActiverEntree(
                txtCodeEnsemble,
                txtDescriptionFr,
                txtDescriptionAn,
                txtPrixDetailTotal,
                txtMajCoutantTotal,
                chkActif,
                txtCodeProduit,
                txtQte,
                txtCoutUnitaire,
                txtMajoration,
                txtPrixDetail,
                txtCommentaire,
                txtProvision
                );

            // Both start null so the first ViderEcran and every handler see no loaded set and no
            // edited line.
            ensembleEnCours = null;
            detailEnCours = null;

            // Only header fields mark the set as modified, because line changes are written at
            // once and need no save prompt. txtCodeEnsemble is left out since editing it loads
            // another set through its Validating handler; the product entry boxes below only get
            // their error colour cleared.
            txtDescriptionFr.TextChanged += new EventHandler(TextChangedEvent);
            txtDescriptionAn.TextChanged += new EventHandler(TextChangedEvent);
            txtPrixDetailTotal.TextChanged += new EventHandler(TextChangedEvent);
            txtMajCoutantTotal.TextChanged += new EventHandler(TextChangedEvent);
            chkActif.CheckedChanged += new EventHandler(TextChangedEvent);
            chkImpressionDetaille.CheckedChanged += new EventHandler(TextChangedEvent);
            txtCommentaire.TextChanged += new EventHandler(TextChangedEvent);

            txtQte.TextChanged += new EventHandler(TextChangedEventBackColorOnly);
            txtCodeProduit.TextChanged += new EventHandler(TextChangedEventBackColorOnly);

            // Bold underlined font makes lblQte look like a link when txtCodeProduit_Validating
            // finds a container quantity or a pmp conversion.
            fclickable = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);
            fdefault = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);

            // Start with no pending frozen-price change and no wanted total.
            produitsModifie = false;
            PrixTotalDesiree = -1;
        }

        /// <summary>
        /// Text changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            // The sender's colour goes back to normal because a failed check may have painted it
            // with the error colour; any header edit enables Save.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Text changed event backcolor only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChangedEventBackColorOnly(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Vider ecran
        /// </summary>
        /// <param name="codeensemble"></param>
        private void ViderEcran(string codeensemble)
        {
            // The loaded set and edited line are cleared before the controls are touched, so
            // handlers fired by the resets see no current set.
            ensembleEnCours = null;
            detailEnCours = null;

            // The given code is kept so an unknown code typed by the user stays in the box and can
            // be saved as a new set.
            txtCodeEnsemble.Text = codeensemble;
            txtDescriptionFr.ResetText();
            txtDescriptionAn.ResetText();
            txtPrixDetailTotal.ResetText();
            txtCoutTotal.ResetText();
            txtMajCoutantTotal.ResetText();
            // New sets default to active, not detailed on printouts and not frozen. chkGelerPrix
            // is reset with its handler attached; with no loaded set, unchecking returns early in
            // chkGelerPrix_CheckedChanged.
            chkActif.Checked = true;
            chkImpressionDetaille.Checked = false;
            chkGelerPrix.Checked = false;
            txtCodeProduit.ResetText();
            txtQte.ResetText();
            txtCoutUnitaire.ResetText();
            txtProvision.ResetText();
            txtMajoration.ResetText();
            txtPrixDetail.ResetText();
            txtCommentaire.ResetText();

            // Lines can only be added once a stored set is loaded, and totals can only be adjusted
            // once it has lines; RemplirTbl re-enables pnlAjustement.
            pnlProduits.Enabled = false;
            pnlAjustement.Enabled = false;

            produitsModifie = false;
            PrixTotalDesiree = -1;

            txtCodeProduit.BackColor = SystemColors.Window;

            // Grid rows and lstDetails are reset together; the grid has no data source and shows
            // whatever lstDetails holds at each row index.
            dgvEnsembleProduits.Rows.Clear();
            lstDetails = new List<EnsembleProduit.Detail>();

            // if ensemble = null
            qitmEnregistrer.Enabled = false;
            // Actions that need a loaded set stay disabled until txtCodeEnsemble_Validating finds
            // one.
            qitmChangerCode.Enabled = false;
            qitmImporterEnsemble.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmAnnuler.Enabled = false;

            // Focus goes to the code box only when it is empty, so a kept unknown code does not
            // pull focus back.
            if (string.IsNullOrWhiteSpace(txtCodeEnsemble.Text))
                txtCodeEnsemble.Focus();

            // Si qté clickable
            ToggleQteClickable(false);
            // Last step, because the resets above fire TextChangedEvent and would otherwise leave
            // the form marked as modified.
            isModify = false;
        }

        /// <summary>
        /// Remplir tbl
        /// </summary>
        /// <param name="loadFromDb"> <c>True</c> Va chercher la liste en base de données /> <c>False</c> Va chercher la liste dans lstDetails</param>
        private void RemplirTbl(bool loadFromDb, bool calculercout = true)
        {
            // Rebuilds the grid from lstDetails, optionally reloading the list from the database
            // and recomputing totals; pnlAjustement is enabled only when there are lines.
            Cursor = Cursors.AppStarting;
            dgvEnsembleProduits.Rows.Clear();

            if (loadFromDb)
            {
                // A reload needs ensembleEnCours to be set; the list is replaced by the one
                // GetLstDetails returns for the set's id.
                lstDetails = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetLstDetails(ensembleEnCours.IdEnsemble);
            }

            if (calculercout)
            {
                // Totals are computed from the list before the rows are created;
                // CalculterCoutEtPrixTotal only writes the three total boxes.
                CalculterCoutEtPrixTotal();
            }

            if (lstDetails.Count > 0)
            {
                // In virtual mode this only creates lstDetails.Count empty rows; each cell's text
                // is then supplied by dgvEnsembleProduits_CellValueNeeded from the list entry at
                // the same index.
                dgvEnsembleProduits.Rows.Add(lstDetails.Count);
                pnlAjustement.Enabled = true;
            }
            else
            {
                // With no lines there is nothing to price, so the total cost, price and markup
                // boxes are locked.
                pnlAjustement.Enabled = false;
            }

            // No row starts selected; editing a line only starts from a double-click.
            dgvEnsembleProduits.ClearSelection();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Valider champ requis
        /// </summary>
        /// <returns></returns>
        private bool ValiderChampRequis()
        {
            Parametre param = new Parametre();

            decimal majcoutant = Methodes.champDecimal(txtMajCoutantTotal.Text) / 100; /*Format %*/
            decimal prixdetail = Methodes.champDecimal(txtPrixDetailTotal.Text);

            // Repeats the header checks of Enregistrer before a line is added, so a line is never
            // inserted under a header whose required fields were emptied or whose code clashes
            // with a product. The first empty required field gets the error colour and focus, and
            // false is returned.
            if (string.IsNullOrWhiteSpace(txtCodeEnsemble.Text))
            {
                txtCodeEnsemble.BackColor = Util.GetCouleurTextbox;
                txtCodeEnsemble.Focus();

                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescriptionFr.Text))
            {
                txtDescriptionFr.BackColor = Util.GetCouleurTextbox;
                txtDescriptionFr.Focus();

                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescriptionAn.Text))
            {
                txtDescriptionAn.BackColor = Util.GetCouleurTextbox;
                txtDescriptionAn.Focus();

                return false;
            }

            // Once a set is loaded its stored code is used, so text typed in the code box does not
            // change which set is checked.
            string codeensemble = txtCodeEnsemble.Text.Trim();

            if (ensembleEnCours != null)
                codeensemble = ensembleEnCours.CodeEnsemble;

            // An existing set with that code passes at once; only a code with no stored set is
            // checked against product codes.
            EnsembleProduit ensemble = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(codeensemble);

            if (ensemble == null)
            {
                ensemble = new EnsembleProduit(0, codeensemble);

                // A set code may not equal any product code; the user is told, the box is flagged
                // and selected, and false is returned.
                if (Entites.Singleton.GetInstance.GetDatabase.GetProduit.ExistParCode(codeensemble))
                {
                    string msgboxStr;

                    if (Langue.IsAnglais())
                        msgboxStr = "A product code already exists for the current set code, please enter a different set code";
                    else
                        msgboxStr = "Un code de produit existe déjà pour ce code d'ensemble, veuillez saisir un code d'ensemble différent";

                    MessageBox.Show(msgboxStr, "Attention");

                    txtCodeEnsemble.BackColor = Util.GetCouleurTextbox; // Couleur Erreur
                    txtCodeEnsemble.Focus();
                    txtCodeEnsemble.SelectAll();

                    return false;
                }
            }

            // True means the header is complete and the code usable; nothing is written.
            return true;
        }

        /// <summary>
        /// Enregistrer
        /// </summary>
        private bool Enregistrer()
        {
            Parametre param = new Parametre();

            decimal majcoutant = Methodes.champDecimal(txtMajCoutantTotal.Text) / 100; /*Format %*/
            decimal prixdetail = Methodes.champDecimal(txtPrixDetailTotal.Text);

            // Required fields are checked in screen order; the first empty one gets the error
            // colour and focus, and TextChangedEvent clears the colour once the user types.
            if (string.IsNullOrWhiteSpace(txtCodeEnsemble.Text))
            {
                txtCodeEnsemble.BackColor = Util.GetCouleurTextbox;
                txtCodeEnsemble.Focus();

                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescriptionFr.Text))
            {
                txtDescriptionFr.BackColor = Util.GetCouleurTextbox;
                txtDescriptionFr.Focus();

                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescriptionAn.Text))
            {
                txtDescriptionAn.BackColor = Util.GetCouleurTextbox;
                txtDescriptionAn.Focus();

                return false;
            }

            // A total price below the total cost needs confirmation, and No cancels the save with
            // focus on the total price box. Example: total cost 46.00 and total price 40.00 shows
            // the prompt.
            if (prixdetail < Methodes.champDecimal(txtCoutTotal.Text))
            {
                string msgboxStr = "Votre prix de détail total est inférieur à votre coût total, désirez-vous continuer?";

                if (Langue.IsAnglais())
                    msgboxStr = "Your total retail price is lower than your total cost, would you like to continue?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    txtPrixDetailTotal.Focus();
                    return false;
                }
            }

            Cursor = Cursors.AppStarting;

            // Target code is the stored code of the loaded set if any, else the trimmed box text
            // for a new set.
            string codeensemble = txtCodeEnsemble.Text.Trim();

            if (ensembleEnCours != null)
                codeensemble = ensembleEnCours.CodeEnsemble;

            // An existing set is updated in place; a missing one becomes a new EnsembleProduit
            // with id 0, which the IdEnsemble test below sends to Insert.
            EnsembleProduit ensemble = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(codeensemble);

            if (ensemble == null)
            {
                ensemble = new EnsembleProduit(0, codeensemble);

                // Same product-code clash rule as ValiderChampRequis; the cursor is restored
                // before returning false.
                if (Entites.Singleton.GetInstance.GetDatabase.GetProduit.ExistParCode(codeensemble))
                {
                    string msgboxStr;

                    if (Langue.IsAnglais())
                        msgboxStr = "A product code already exists for the current set code, please enter a different set code";
                    else
                        msgboxStr = "Un code de produit existe déjà pour ce code d'ensemble, veuillez saisir un code d'ensemble différent";

                    MessageBox.Show(msgboxStr, "Attention");

                    txtCodeEnsemble.BackColor = Util.GetCouleurTextbox; // Couleur Erreur
                    txtCodeEnsemble.Focus();
                    txtCodeEnsemble.SelectAll();
                    Cursor = Cursors.Default;

                    return false;
                }
            }

            // Header fields are copied from the controls. GelerPrix is written here, so
            // EnregistrerAjustementCoutEtPrix, which re-reads the set, sees the new frozen flag.
            ensemble.DescriptionFr = txtDescriptionFr.Text.Trim();
            ensemble.DescriptionAn = txtDescriptionAn.Text.Trim();
            ensemble.Actif = chkActif.Checked;
            ensemble.ImpressionDetailleFacturation = chkImpressionDetaille.Checked;
            ensemble.Commentaire = txtCommentaire.Text.Trim();
            ensemble.GelerPrix = chkGelerPrix.Checked;

            // IdEnsemble above 0 means the set came from the database.
            if (ensemble.IdEnsemble > 0)
                ensemble.Update();
            else
                ensemble.Insert();

            // Commits pending line prices and the frozen adjustment line; false skips its grid
            // reload because the reload below rebuilds the whole form.
            EnregistrerAjustementCoutEtPrix(false);

            Cursor = Cursors.Default;

            // isModify is cleared first so the forced reload does not ask to save again. Setting
            // Modified makes txtCodeEnsemble_Validating pass its guard and reload header and lines
            // from the database, which also loads a set just inserted.
            isModify = false;
            txtCodeEnsemble.Modified = true; // rappel les données
            txtCodeEnsemble_Validating(null, null);

            return true;
        }

        /// <summary>
        /// Enregistrer ajustement cout et prix
        /// </summary>
        /// <param name="remplirTbl"></param>
        private void EnregistrerAjustementCoutEtPrix(bool remplirTbl = true)
        {
            // Commits in-memory price edits: each line whose displayed price differs from the
            // stored one gets it copied into PrixDetail and written through UpdatePrixDetail.
            // Untouched lines are skipped, so an unchanged set writes nothing in this loop.
            if (lstDetails != null && lstDetails.Count > 0)
            {
                foreach (EnsembleProduit.Detail detail in lstDetails.FindAll(d => d.PrixDetail != d.PrixDetailAffichage))
                {
                    detail.PrixDetail = detail.PrixDetailAffichage;
                    detail.UpdatePrixDetail();
                }

                // Rafraichir l'instance de l'ensemble afin qu'il reflete la bd
                if(ensembleEnCours != null)
                    ensembleEnCours = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParId(ensembleEnCours.IdEnsemble);

                // Uses the set just re-read by id, so the frozen flag saved by Enregistrer decides
                // whether an adjustment line is needed.
                if (ensembleEnCours != null && ensembleEnCours.GelerPrix)
                {
                    // ptgenere sums stored price times quantity over every line except the
                    // adjustment product, i.e. the total the real products produce.
                    decimal ptgenere=0;
                    Parametre param = new Parametre();

                    foreach (EnsembleProduit.Detail dtl in lstDetails.FindAll(p => p.IdProduit != param.IdProduitAjustementEnsembleProduit)) // Ne comptabilisera pas le produit utilisé en tant qu'ajustement comme partie du prix de l'ensemble
                    {
                        ptgenere += dtl.PrixDetail * dtl.Quantite;
                    }

                    // ecart is the gap between the wanted total in the box and that sum, rounded
                    // to cents. Example: box 100.00 with lines summing 97.35 gives 2.65; box 95.00
                    // gives -2.35.
                    decimal prixdetail = Methodes.champDecimal(txtPrixDetailTotal.Text); // prix de detail qui doit etre
                    decimal ecart = Math.Round(prixdetail - ptgenere, 2, MidpointRounding.AwayFromZero);

                    Produit prodAjustement = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(param.IdProduitAjustementEnsembleProduit);
                    
                    EnsembleProduit.Detail detailAjustement = lstDetails.Find(p => p.IdProduit == param.IdProduitAjustementEnsembleProduit);

                    // Si la différence entre le prix de detail total de l'ensemble et le prix total genere par les produits
                    // revient a une quantité de un du produit d'ajustement. sinon si ecart 0, suppr si detail exist
                    if (ecart != 0 && prodAjustement != null)
                    {
                        // The gap is stored as one line of the adjustment product at price |ecart|
                        // with quantity 1 for a positive gap or -1 for a negative one, so price
                        // times quantity equals ecart. Example: -2.35 gives quantity -1 at 2.35.
                        decimal prixLigne = Math.Abs(ecart);
                        decimal quantiteligne = 1;

                        if (ecart < 0)
                        {
                            quantiteligne = -1;
                        }

                        // First time: a new detail is built like a regular product line (next line
                        // number, code, description, unit, last stock cost and provision) and
                        // inserted; it is not added to lstDetails here.
                        if (detailAjustement == null)
                        {
                            detailAjustement = new EnsembleProduit.Detail(ensembleEnCours.IdEnsemble, prodAjustement.id, quantiteligne, prixLigne, Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetProchaineLigneEnsemble(ensembleEnCours.IdEnsemble));
                            detailAjustement.CodeProduit = prodAjustement.numero;
                            detailAjustement.Description = prodAjustement.Description;

                            Mesure um = Entites.Singleton.GetInstance.LstMesures.Find(u => u.Id == prodAjustement.uniteMesure);

                            if (um != null)
                            {
                                if (Langue.IsAnglais())
                                    detailAjustement.UM = um.CodeAn;
                                else
                                    detailAjustement.UM = um.Code;
                            }

                            Stock st = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prodAjustement.id);

                            if (st != null)
                            {
                                detailAjustement.Cout = Convert.ToDecimal(st.coutAchat);
                                detailAjustement.Provision = Convert.ToDecimal(st.prixTransport);
                            }

                            detailAjustement.PrixDetailAffichage = prixLigne;
                            detailAjustement.Insert();
                        }
                        else
                        {
                            // Existing adjustment line: stored price, displayed price and quantity
                            // are overwritten and saved.
                            detailAjustement.PrixDetail = detailAjustement.PrixDetailAffichage = prixLigne;
                            detailAjustement.Quantite = quantiteligne;
                            detailAjustement.Update();
                        }
                    }
                    else
                    {
                        // With no gap, or when the adjustment product is not found, any existing
                        // adjustment line is deleted from the database and from the list.
                        if(detailAjustement !=null)
                        {
                            detailAjustement.Delete();
                            lstDetails.Remove(detailAjustement);
                        }
                    }

                    // Line numbers of the list entries are rewritten as 1, 2, 3 and so on in their
                    // current Ligne order, closing a gap left by a deleted line.
                    int ligne = 1;
                    foreach (EnsembleProduit.Detail d in lstDetails.OrderBy(d => d.Ligne).ToList())
                    {
                        d.UpdateLigne(ligne);
                        ligne++;
                    }
                }

                // The wanted total is now carried by the lines, so it is dropped.
                PrixTotalDesiree = -1;

                // With remplirTbl true the lines and totals are reloaded from the database.
                if (remplirTbl)
                    RemplirTbl(true,true);
            }

            // Runs even with an empty list: the product entry row is cleared and Cancel disabled
            // since no price edit remains pending.
            btnReinitialiser_Click(null, null);
            qitmAnnuler.Enabled = false;
        }

        /// <summary>
        /// Valider prix de detail au cout
        /// </summary>
        private bool ValiderPrixDetailAuCout()
        {
            // Used when closing the form: returns false only when the user refuses to keep a total
            // price below the total cost, which cancels the close.
            if (Methodes.champDecimal(txtPrixDetailTotal.Text) < Methodes.champDecimal(txtCoutTotal.Text))
            {
                string msgboxStr = "Votre prix de détail total est inférieur à votre coût total, désirez-vous continuer?";

                if (Langue.IsAnglais())
                    msgboxStr = "Your total retail price is lower than your total cost, would you like to continue?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    txtPrixDetailTotal.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calculter cout et prix total
        /// </summary>
        private void CalculterCoutEtPrixTotal(bool ignorerCodeAjustement = false)
        {
            // Without a loaded set only the cost box is cleared; the price and markup boxes keep
            // their text.
            if (ensembleEnCours == null)
            {
                txtCoutTotal.ResetText();
            }
            else
            {
                decimal cout = 0;
                decimal prixdetail = 0;
                Parametre param = new Parametre();

                // Cost sums (cost + provision) × quantity, leaving out the adjustment product only
                // when the stored set is frozen. Price sums displayed price × quantity, leaving it
                // out only when ignorerCodeAjustement is true. Both are rounded to cents away from
                // zero.
                foreach (EnsembleProduit.Detail detail in lstDetails)
                {
                    if (!ensembleEnCours.GelerPrix || detail.IdProduit != param.IdProduitAjustementEnsembleProduit)
                    {
                        cout += (detail.Cout + detail.Provision) * detail.Quantite;
                    }

                    if (!ignorerCodeAjustement || detail.IdProduit != param.IdProduitAjustementEnsembleProduit)
                    {
                        prixdetail += detail.PrixDetailAffichage * detail.Quantite;
                    }
                }

                cout = Math.Round(cout, 2, MidpointRounding.AwayFromZero);
                prixdetail = Math.Round(prixdetail, 2, MidpointRounding.AwayFromZero);

                // A wanted total (PrixTotalDesiree 0 or more) replaces the computed price when the
                // set is active or frozen, so the box keeps exactly what the user typed.
                if ((chkActif.Checked || (ensembleEnCours != null && ensembleEnCours.GelerPrix)) &&
                    PrixTotalDesiree >=0)
                {
                    prixdetail = PrixTotalDesiree;
                }

                // Handlers are detached while the boxes are rewritten so recomputing totals does
                // not mark the set modified; removing a new delegate works because delegates to
                // the same method on the same instance compare equal.
                txtMajCoutantTotal.TextChanged -= new EventHandler(TextChangedEvent);
                txtPrixDetailTotal.TextChanged -= new EventHandler(TextChangedEvent);

                // A zero total leaves its box empty instead of showing 0.00.
                if (cout == 0)
                    txtCoutTotal.ResetText();
                else
                    txtCoutTotal.Text = cout.ToString("C2");

                if (prixdetail == 0)
                    txtPrixDetailTotal.ResetText();
                else
                    txtPrixDetailTotal.Text = prixdetail.ToString("C2");

                // Markup = (price - cost) / cost. Example: cost 46.00 and price 59.00 give 13 / 46
                // = 0.2826, shown as 28.26 %. With zero cost the rate stays 1, but the box is
                // cleared.
                decimal somme = prixdetail - cout;
                decimal taux = 1;

                if (cout != 0)
                    taux = somme / cout;

                if (cout != 0)
                    txtMajCoutantTotal.Text = string.Format("{0:P2}", taux);
                else
                    txtMajCoutantTotal.ResetText();

                // Re-attached after the writes so user edits mark the form modified again.
                txtMajCoutantTotal.TextChanged += new EventHandler(TextChangedEvent);
                txtPrixDetailTotal.TextChanged += new EventHandler(TextChangedEvent);
            }
        }

        /// <summary>
        /// The hand cursor set here doubles as the state flag that lblQte_Click tests before
        /// opening the quantity dialog.
        /// </summary>
        private void ToggleQteClickable(bool clickable)
        {
            if (clickable)
            {
                lblQte.ForeColor = SystemColors.HotTrack;
                lblQte.Cursor = Cursors.Hand;
                lblQte.Font = fclickable;
            }
            else
            {
                lblQte.ForeColor = SystemColors.ControlText;
                lblQte.Cursor = Cursors.Default;
                lblQte.Font = fdefault;
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Enregistrer MenuItemActivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The result is ignored; a failed save leaves the error colour and focus for the user
            // to act on.
            Enregistrer();
        }

        /// <summary>
        /// Fermer MenuItemActivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Close goes through frmCreationEnsemble_FormClosing, which asks the same questions as
            // the other exit paths and may cancel.
            Close();
        }

        /// <summary>
        /// Vider ecran MenuItemActivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A pending frozen-price change is asked about first: Yes stops here and moves focus
            // to the total price box, whose Validating handler then reprices the lines and clears
            // produitsModifie.
            if (produitsModifie)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "The total retail price of this set of products has been changed following your changes. Would you like to validate it?";
                else
                    msgboxStr = "Le prix de détail total de cet ensemble de produits a été modifié suite à vos manipulations. Désirez-vous le valider?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtPrixDetailTotal.Focus();
                    return;
                }
            }

            // Unsaved edits: Yes saves and aborts the clear if the save fails; No drops them.
            if (isModify)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "Some changes have been made to the current set. Do you want to save?";
                else
                    msgboxStr = "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?";


                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Changer code MenuItemActivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmChangerCode_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ensembleEnCours == null)
                return;

            // The dialog receives the loaded set, and its Code result is loaded back through the
            // code box's validation, so the screen shows whichever set now has that code.
            frmChangerCodeProduit frmCCodeProd = new frmChangerCodeProduit(ensembleEnCours);
            frmCCodeProd.ShowDialog();

            txtCodeEnsemble.Text = frmCCodeProd.Code;
            txtCodeEnsemble.Modified = true;
            txtCodeEnsemble_Validating(null, null);
        }

        /// <summary>
        /// Rechercher code ensemble click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherCodeEnsemble_Click(object sender, EventArgs e)
        {
            // A non-empty selection is loaded exactly as if typed and validated; closing the
            // search without a choice changes nothing.
            frmRechercheEnsembleProduits frmRechercheEnsembleProduits = new frmRechercheEnsembleProduits();
            frmRechercheEnsembleProduits.ShowDialog();

            if (!string.IsNullOrWhiteSpace(frmRechercheEnsembleProduits.CodeEnsembleSelectionne))
            {
                txtCodeEnsemble.Text = frmRechercheEnsembleProduits.CodeEnsembleSelectionne.Trim();
                txtCodeEnsemble.Modified = true;
                txtCodeEnsemble_Validating(null, null);
            }
        }

        /// <summary>
        /// Rechercher produit click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            // Opens the product search with the typed text; a chosen product's code is validated
            // like a typed one, which fills cost, provision, price and markup.
            frmRechercheInv3 frmRechercheProduit = new frmRechercheInv3(txtCodeProduit.Text.Trim());
            frmRechercheProduit.ShowDialog();

            if (frmRechercheProduit.ProduitSelectionne == null)
                return;

            txtCodeProduit.Text = frmRechercheProduit.ProduitSelectionne.CodeProduit;
            txtCodeProduit.Modified = true;
            txtCodeProduit_Validating(null, null);
        }

        /// <summary>
        /// Enregistrer prduit click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnregistrerProduit_Click(object sender, EventArgs e)
        {
            Produit prod = null;

            // Guards in order: a loaded set, a product code, then a non-zero quantity; each
            // failure paints and focuses the offending box without a message.
            if (ensembleEnCours == null)
            {
                txtCodeEnsemble.Focus();
                txtCodeEnsemble.BackColor = Util.GetCouleurTextbox;
            }
            else if (string.IsNullOrWhiteSpace(txtCodeProduit.Text.Trim()))
            {
                txtCodeProduit.Focus();
                txtCodeProduit.BackColor = Util.GetCouleurTextbox;
                ToggleQteClickable(false);
            }
            else if (string.IsNullOrWhiteSpace(txtQte.Text.Trim()) || Methodes.champDecimal(txtQte.Text) == 0)
            {
                txtQte.Focus();
                txtQte.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                // The product is looked up again by the number in the box; an unknown number only
                // shows a message.
                prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduit.Text.Trim());

                if (prod == null)
                {
                    string msgboxStr = "Le numero de produit saisi est invalide";

                    if (Langue.IsAnglais())
                        msgboxStr = "The product number does not exist";

                    MessageBox.Show(msgboxStr, "Attention");
                }
                else
                {
                    // The header must still pass ValiderChampRequis because the line is written to
                    // the database under the loaded set.
                    if (!ValiderChampRequis())
                        return;

                    // A line price below unit cost plus provision needs confirmation. Example:
                    // cost 8.00, provision 2.00 and price 9.50 prompt; No returns with focus on
                    // the price box.
                    decimal qte = Methodes.champDecimal(txtQte.Text);
                    decimal prix = Methodes.champDecimal(txtPrixDetail.Text);

                    // Valider si le prix au detail <= Au cout + transport
                    if (prix < Methodes.champDecimal(txtCoutUnitaire.Text) + Methodes.champDecimal(txtProvision.Text))
                    {
                        string msgboxStr = "Votre prix de détail est inférieur à votre coût, désirez-vous continuer?";

                        if (Langue.IsAnglais())
                            msgboxStr = "Your retail price is lower than your cost, would you like to continue?";

                        if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            txtPrixDetail.Focus();
                            return;
                        }
                    }

                    // Adding a product already in the set becomes an edit of its existing line on
                    // Yes; No clears the entry row. Through this path a product appears on one
                    // line only.
                    if (detailEnCours == null && lstDetails.Find(d => d.IdProduit == prod.id) != null)
                    {
                        string msgboxStr = "Ce produit existe déjà dans votre ensemble. Désirez-vous mettre à jour la quantité et le prix de détail de ce produit dans l'ensemble en cours?";

                        if (Langue.IsAnglais())
                            msgboxStr = "This product already exists in your set. Would you like to update the quantity and the retail price of this product in the current set?";

                        if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            detailEnCours = lstDetails.Find(d => d.IdProduit == prod.id);
                        }
                        else
                        {
                            btnReinitialiser_Click(null, null);
                            return;
                        }
                    }

                    if (detailEnCours != null)
                    {
                        // Update
                        decimal qtementionne = detailEnCours.Quantite;
                        // Old quantity and stored price are kept to detect a real change once the
                        // update is written.
                        decimal prixmentionne = detailEnCours.PrixDetail;

                        // The line is written at once, and both stored and displayed prices take
                        // the typed price, so the line carries no pending price edit.
                        detailEnCours.IdProduit = prod.id;
                        detailEnCours.Quantite = qte;
                        detailEnCours.PrixDetail = prix;
                        detailEnCours.PrixDetailAffichage = prix;
                        detailEnCours.Update();

                        // For a frozen set a changed quantity or price invalidates the wanted
                        // total: produitsModifie makes exit paths ask to revalidate, and the old
                        // adjustment line is deleted so the next save recomputes it.
                        if ((qtementionne != detailEnCours.Quantite || prixmentionne != detailEnCours.PrixDetail)
                            && ensembleEnCours != null && ensembleEnCours.GelerPrix)
                        {
                            produitsModifie = true;
                            PrixTotalDesiree = -1;

                            //Suppr produit et readjust ligne
                            Parametre param = new Parametre();

                            EnsembleProduit.Detail detailAjust = lstDetails.Find(p => p.IdProduit == param.IdProduitAjustementEnsembleProduit);

                            if (detailAjust != null)
                            {
                                detailAjust.Delete();
                                lstDetails.Remove(detailAjust);

                                // Remaining lines are renumbered 1 to n in Ligne order and
                                // everything is reloaded from the database before the entry row is
                                // cleared.
                                int ligne = 1;
                                foreach (EnsembleProduit.Detail d in lstDetails.OrderBy(d => d.Ligne).ToList())
                                {
                                    d.UpdateLigne(ligne);
                                    ligne++;
                                }

                                RemplirTbl(true,true);
                                btnReinitialiser_Click(null, null);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Insert
                        EnsembleProduit.Detail detail = new EnsembleProduit.Detail(ensembleEnCours.IdEnsemble, prod.id, qte, prix, Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetProchaineLigneEnsemble(ensembleEnCours.IdEnsemble));
                        // New line: the next free line number comes from the database; code,
                        // description and unit (English or French code) are copied from the
                        // product, and cost and provision from its last stock, left unset when no
                        // stock exists.
                        detail.CodeProduit = prod.numero;
                        detail.Description = prod.Description;

                        Mesure um = Entites.Singleton.GetInstance.LstMesures.Find(u => u.Id == prod.uniteMesure);

                        if (um != null)
                        {
                            if (Langue.IsAnglais())
                                detail.UM = um.CodeAn;
                            else
                                detail.UM = um.Code;
                        }

                        Stock st = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);

                        if (st != null)
                        {
                            detail.Cout = Convert.ToDecimal(st.coutAchat);
                            detail.Provision = Convert.ToDecimal(st.prixTransport);
                        }

                        // Stored and displayed prices both equal the typed price before the
                        // insert, so the new line has no pending edit.
                        detail.PrixDetailAffichage = prix;
                        detail.Insert();
                        lstDetails.Add(detail);
                        // A new line changes the sum, so any wanted total typed earlier is
                        // dropped.
                        PrixTotalDesiree = -1;

                        // Same frozen-set handling as an update: flag the total for revalidation
                        // and delete any adjustment line so the next save recomputes it.
                        if (ensembleEnCours != null && ensembleEnCours.GelerPrix)
                        {
                            produitsModifie = true;
                            Parametre param = new Parametre();

                            EnsembleProduit.Detail detailAjust = lstDetails.Find(p => p.IdProduit == param.IdProduitAjustementEnsembleProduit);

                            if (detailAjust != null)
                            {
                                detailAjust.Delete();
                                lstDetails.Remove(detailAjust);

                                int ligne = 1;
                                foreach (EnsembleProduit.Detail d in lstDetails.OrderBy(d => d.Ligne).ToList())
                                {
                                    d.UpdateLigne(ligne);
                                    ligne++;
                                }

                                RemplirTbl(true,true);
                                btnReinitialiser_Click(null, null);
                                return;
                            }
                        }
                    }

                    // Reuses the in-memory list without reloading; calculercout keeps its default
                    // of true, so totals are recomputed from lstDetails. The entry row is then
                    // cleared for the next product.
                    RemplirTbl(false); // False car on veut pas recalculer le total après chaque ajout ou modif de ligne
                    btnReinitialiser_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Form closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCreationEnsemble_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes to revalidating cancels the close and focuses the total price box.
            if (produitsModifie)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "The total retail price of this set of products has been changed following your changes. Would you like to validate it?";
                else
                    msgboxStr = "Le prix de détail total de cet ensemble de produits a été modifié suite à vos manipulations. Désirez-vous le valider?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtPrixDetailTotal.Focus();
                    e.Cancel = true;
                    return;
                }
            }

            // Unsaved edits: Yes saves and cancels the close if the save fails; No still runs the
            // total price against cost check.
            if (isModify)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "Some changes have been made to the current set. Do you want to save?";
                else
                    msgboxStr = "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        e.Cancel = true;
                }
                else
                {
                    if (!ValiderPrixDetailAuCout())
                        e.Cancel = true;
                }
            }
            else
            {
                // Without edits the price-below-cost confirmation still runs; answering No keeps
                // the form open.
                if (!ValiderPrixDetailAuCout())
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Valider code ensemble
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCodeEnsemble_Validating(object sender, CancelEventArgs e)
        {
            // Modified is the gate: programmatic callers set it true to force a load, and it is
            // cleared at the end so leaving the box again without typing does nothing.
            if (!txtCodeEnsemble.Modified) return;

            if (produitsModifie)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "The total retail price of this set of products has been changed following your changes. Would you like to validate it?";
                else
                    msgboxStr = "Le prix de détail total de cet ensemble de produits a été modifié suite à vos manipulations. Désirez-vous le valider?";

                // Yes returns with Modified still true, so the load is attempted again the next
                // time the box is validated.
                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtPrixDetailTotal.Focus();
                    return;
                }
            }

            if (isModify)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "Some changes have been made to the current set. Do you want to save?";
                else
                    msgboxStr = "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?";

                // A failed save aborts the load; No discards the unsaved edits, which the load
                // below overwrites.
                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            // Empty code clears the screen; ViderEcran resets the flags itself, and Modified stays
            // true in this branch.
            if (string.IsNullOrWhiteSpace(txtCodeEnsemble.Text))
            {
                ViderEcran(string.Empty);
            }
            else
            {
                // Lookup by trimmed code; the stored code then replaces the box text so its exact
                // form is shown.
                ensembleEnCours = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(txtCodeEnsemble.Text.Trim());

                if (ensembleEnCours != null)
                {
                    // Charger infos
                    txtCodeEnsemble.Text = ensembleEnCours.CodeEnsemble;
                    txtDescriptionAn.Text = ensembleEnCours.DescriptionAn;
                    txtDescriptionFr.Text = ensembleEnCours.DescriptionFr;
                    chkActif.Checked = ensembleEnCours.Actif;
                    chkImpressionDetaille.Checked = ensembleEnCours.ImpressionDetailleFacturation;
                    // The checkbox handler is detached while the stored flag is applied, so
                    // loading a frozen set neither runs the configuration check nor marks the set
                    // modified; the warning label is set by hand instead.
                    chkGelerPrix.CheckedChanged -= new EventHandler(chkGelerPrix_CheckedChanged);
                    chkGelerPrix.Checked = ensembleEnCours.GelerPrix;

                    if (chkGelerPrix.Checked)
                    {
                        lblValidatationPrixWarning.Visible = true;
                    }
                    else
                    {
                        lblValidatationPrixWarning.Visible = false;
                    }

                    chkGelerPrix.CheckedChanged += new EventHandler(chkGelerPrix_CheckedChanged);
                    txtCommentaire.Text = ensembleEnCours.Commentaire;

                    // Lines and totals come from the database for the loaded set.
                    RemplirTbl(true,true);

                    // Line entry and set-level actions become available only for a stored set.
                    pnlProduits.Enabled = true;

                    qitmChangerCode.Enabled = true;
                    qitmImporterEnsemble.Enabled = true;
                    qitmSupprimer.Enabled = true;

                    // A freshly loaded set has no pending frozen-price change.
                    produitsModifie = false;
                }
                else
                {
                    // Unknown code: the screen is cleared but the code kept, ready to create a new
                    // set with it.
                    ViderEcran(txtCodeEnsemble.Text);
                }

                // Reset after both branches because writing the loaded texts fired
                // TextChangedEvent.
                txtCodeEnsemble.Modified = false;
                isModify = false;
                qitmEnregistrer.Enabled = false;
                qitmAnnuler.Enabled = false;
            }
        }

        /// <summary>
        /// Premier menu item activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Same two prompts as the other exit paths: revalidate a changed frozen total, then
            // save unsaved edits.
            if (produitsModifie)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "The total retail price of this set of products has been changed following your changes. Would you like to validate it?";
                else
                    msgboxStr = "Le prix de détail total de cet ensemble de produits a été modifié suite à vos manipulations. Désirez-vous le valider?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtPrixDetailTotal.Focus();
                    return;
                }
            }

            if (isModify)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "Some changes have been made to the current set. Do you want to save?";
                else
                    msgboxStr = "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            // The screen is cleared before the lookup, so an empty table leaves an empty form.
            ViderEcran(string.Empty);

            // First set in the database layer's order, loaded through the code box validation like
            // a typed code.
            EnsembleProduit ensemble = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetPremierEnsembleProduit();

            if (ensemble != null)
            {
                txtCodeEnsemble.Text = ensemble.CodeEnsemble;
                txtCodeEnsemble.Modified = true;
                txtCodeEnsemble_Validating(null, null);
            }
        }

        /// <summary>
        /// Dernier menu item activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (produitsModifie)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "The total retail price of this set of products has been changed following your changes. Would you like to validate it?";
                else
                    msgboxStr = "Le prix de détail total de cet ensemble de produits a été modifié suite à vos manipulations. Désirez-vous le valider?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtPrixDetailTotal.Focus();
                    return;
                }
            }

            if (isModify)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "Some changes have been made to the current set. Do you want to save?";
                else
                    msgboxStr = "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            ViderEcran(string.Empty);

            // Last set in the database layer's order, loaded through the code box validation.
            EnsembleProduit ensemble = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetDernierEnsembleProduit();

            if (ensemble != null)
            {
                txtCodeEnsemble.Text = ensemble.CodeEnsemble;
                txtCodeEnsemble.Modified = true;
                txtCodeEnsemble_Validating(null, null);
            }
        }

        /// <summary>
        /// Precedent menu item activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (produitsModifie)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "The total retail price of this set of products has been changed following your changes. Would you like to validate it?";
                else
                    msgboxStr = "Le prix de détail total de cet ensemble de produits a été modifié suite à vos manipulations. Désirez-vous le valider?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtPrixDetailTotal.Focus();
                    return;
                }
            }

            if (isModify)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "Some changes have been made to the current set. Do you want to save?";
                else
                    msgboxStr = "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            EnsembleProduit ensem = null;

            // Moving needs a current code that exists as a stored set; otherwise it returns
            // without clearing, since there is no position to move from.
            if (string.IsNullOrWhiteSpace(txtCodeEnsemble.Text))
                return;

            ensem = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(txtCodeEnsemble.Text.Trim());

            if (ensem == null)
                return;

            ViderEcran(string.Empty);

            // Previous set relative to the stored code; if there is none the screen stays empty
            // because it was cleared just above.
            ensem = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetPrecedentEnsembleProduit(ensem.CodeEnsemble);

            if (ensem != null)
            {
                txtCodeEnsemble.Text = ensem.CodeEnsemble;
                txtCodeEnsemble.Modified = true;
                txtCodeEnsemble_Validating(null, null);
            }
        }

        /// <summary>
        /// Suivant menu item activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (produitsModifie)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "The total retail price of this set of products has been changed following your changes. Would you like to validate it?";
                else
                    msgboxStr = "Le prix de détail total de cet ensemble de produits a été modifié suite à vos manipulations. Désirez-vous le valider?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    txtPrixDetailTotal.Focus();
                    return;
                }
            }

            if (isModify)
            {
                string msgboxStr;

                if (Langue.IsAnglais())
                    msgboxStr = "Some changes have been made to the current set. Do you want to save?";
                else
                    msgboxStr = "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            EnsembleProduit ensem = null;

            // Moving needs a current code that exists as a stored set; otherwise it returns
            // without clearing the screen.
            if (string.IsNullOrWhiteSpace(txtCodeEnsemble.Text))
                return;

            ensem = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(txtCodeEnsemble.Text.Trim());

            if (ensem == null)
                return;

            ViderEcran(string.Empty);

            // Next set relative to the stored code; if there is none the screen stays empty
            // because it was cleared just above.
            ensem = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetProchainEnsembleProduit(ensem.CodeEnsemble);

            if (ensem != null)
            {
                txtCodeEnsemble.Text = ensem.CodeEnsemble;
                txtCodeEnsemble.Modified = true;
                txtCodeEnsemble_Validating(null, null);
            }
        }

        /// <summary>
        /// Valider majoration detail total
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMajCoutant_Validating(object sender, CancelEventArgs e)
        {
            // Applies one markup on cost to every line: each displayed price becomes (cost +
            // provision) × (1 + markup). Only PrixDetailAffichage changes in memory; Enregistrer
            // commits it and Cancel restores it.
            if (!txtMajCoutantTotal.Modified) return;

            if (ensembleEnCours == null)
                return;

            // A markup target replaces any wanted total.
            PrixTotalDesiree = -1;

            // The typed percent is divided by 100 and rounded to 2 decimals, so only whole
            // percents survive: 25 gives 0.25 and 12.5 gives 0.13. Negative markups are ignored.
            decimal majcoutant = Math.Round(Methodes.champDecimal(txtMajCoutantTotal.Text) / 100, 2, MidpointRounding.AwayFromZero); // Format %

            if (majcoutant < 0)
                return;

            // Turned into a multiplier: 0.25 becomes 1.25.
            majcoutant += 1;

            bool ptAvantVerrou = false;
            // The copy holds the same Detail objects as lstDetails, so setting PrixDetailAffichage
            // below changes the real lines; the copy only lets the adjustment line be left out and
            // put back.
            List<EnsembleProduit.Detail> lstDtlCopie = new List<EnsembleProduit.Detail>();
            lstDtlCopie.InsertRange(0, lstDetails);

            Parametre param = new Parametre();
            EnsembleProduit.Detail detailAjust = null;

            // When frozen, stored or just ticked, the adjustment line is not repriced, since its
            // value is the gap computed on save.
            if (ensembleEnCours.GelerPrix || chkGelerPrix.Checked) // Le prix a la dernière ligne apres majoration du cout, sera calculé pour un prix total desiré
            {
                ptAvantVerrou = true;
                detailAjust = lstDtlCopie.Find(p => p.IdProduit == param.IdProduitAjustementEnsembleProduit);

                if (detailAjust != null)
                {
                    lstDtlCopie.Remove(detailAjust);
                }
            }

            Cursor = Cursors.AppStarting;
            foreach (EnsembleProduit.Detail detail in lstDtlCopie)
            {
                Produit prod = null;
                Stock st = null;
                Categories cat = null;

                // Product, last stock and category are looked up per line only to feed
                // ValiderPrixSansAuthorization; a line whose product is not found passes nulls.
                if (detail.IdProduit > 0)
                    prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit);

                if (prod != null)
                {
                    st = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                    cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                }

                decimal prixLigne = 0;
                // Example: cost 10.00, provision 2.00 and multiplier 1.25 give 15.00, which
                // ValiderPrixSansAuthorization may still change through its ref parameter before
                // it is kept.
                prixLigne = Math.Round((detail.Cout + detail.Provision) * majcoutant, 2, MidpointRounding.AwayFromZero);

                Methodes.ValiderPrixSansAuthorization(st, detail.Cout, ref prixLigne, 0, cat, detail.PrixDetailAffichage, detail.Provision, null);

                detail.PrixDetailAffichage = prixLigne;
            }

            if (ptAvantVerrou)
            {
                if (detailAjust != null)
                    lstDtlCopie.Add(detailAjust);
            }

            // The list is rebuilt in line order so grid rows follow line numbers again.
            lstDetails = lstDtlCopie.OrderBy(d => d.Ligne).ToList();
            // Totals are computed without the adjustment line's price, showing the sum of the
            // repriced real lines.
            CalculterCoutEtPrixTotal(true);
            txtMajCoutantTotal.Modified = false;
            // Refresh pulls every cell again through CellValueNeeded to show the new prices; the
            // row count is unchanged.
            dgvEnsembleProduits.Refresh();
            // Cancel and Save become available because the new prices are pending in memory.
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Valider prix de detail total
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPrix_Validating(object sender, CancelEventArgs e)
        {
            // Validating the total clears the pending frozen-price flag, even when no set is
            // loaded.
            produitsModifie = false;

            if (ensembleEnCours == null)
                return;

            // For a frozen set this runs on every leave of the box, even without an edit, so the
            // line prices follow the total shown; otherwise only after an edit.
            if (!ensembleEnCours.GelerPrix && !chkGelerPrix.Checked && !txtPrixDetailTotal.Modified)
                return;

            decimal prixdetailDesire = Methodes.champDecimal(txtPrixDetailTotal.Text.Trim());

            // A negative wanted total only redisplays the computed totals.
            if (prixdetailDesire < 0)
            {
                CalculterCoutEtPrixTotal();
                return;
            }

            decimal ptdesire = prixdetailDesire;

            Cursor = Cursors.AppStarting;

            decimal prixdetailactual = 0;
            bool ptAvantVerrou = false;
            List<EnsembleProduit.Detail> lstDtlCopie = new List<EnsembleProduit.Detail>();
            lstDtlCopie.InsertRange(0, lstDetails);

            Parametre param = new Parametre();
            EnsembleProduit.Detail detailAjust = null;

            // The wanted total is remembered only for frozen sets, where CalculterCoutEtPrixTotal
            // then shows it instead of the rounded sum of the lines.
            PrixTotalDesiree = -1;

            if (ensembleEnCours.GelerPrix || chkGelerPrix.Checked) // Le prix a la dernière ligne apres ratio pour un prix total desiré
            {
                PrixTotalDesiree = prixdetailDesire;

                ptAvantVerrou = true;
                detailAjust = lstDtlCopie.Find(p => p.IdProduit == param.IdProduitAjustementEnsembleProduit);

                if (detailAjust != null)
                {
                    lstDtlCopie.Remove(detailAjust);
                }
            }

            // Current total of displayed prices times quantities, adjustment line excluded when
            // frozen.
            foreach (EnsembleProduit.Detail detail in lstDtlCopie)
            {
                prixdetailactual += detail.PrixDetailAffichage * detail.Quantite;
            }

            // Rate of change in percent, rounded to 2 decimals, then divided by 100. Example:
            // current 200.00 and wanted 180.00 give 20 / 200 = 10.00 %, so 0.10; wanted 230.00
            // gives -15.00 %, so 0.15 with ajouter false. A current total of 0 leaves the rate at
            // 0.
            decimal difference = prixdetailactual - prixdetailDesire;
            decimal taux = 0;

            if (prixdetailactual > 0)
                taux = Math.Round(100 * difference / prixdetailactual, 2, MidpointRounding.AwayFromZero);

            taux = taux / 100; // format %

            bool ajouter = true;

            if (taux < 0)
            {
                ajouter = false;
                taux = Math.Abs(taux);
            }

            foreach (EnsembleProduit.Detail detail in lstDtlCopie)
            {
                Produit prod = null;
                Stock st = null;
                Categories cat = null;

                if (detail.IdProduit > 0)
                    prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit);

                if (prod != null)
                {
                    st = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                    cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                }

                decimal prixLigne = 0;

                // ajouter true lowers each price by the rate, false raises it: at 0.10 a 50.00
                // line becomes 45.00, at 0.15 it becomes 57.50. Per-line rounding can leave the
                // new sum a few cents from the wanted total.
                if (ajouter)
                    prixLigne = Math.Round(detail.PrixDetailAffichage - detail.PrixDetailAffichage * taux, 2, MidpointRounding.AwayFromZero);
                else
                    prixLigne = Math.Round(detail.PrixDetailAffichage + detail.PrixDetailAffichage * taux, 2, MidpointRounding.AwayFromZero);

                // The rescaled price can still be changed by ValiderPrixSansAuthorization before
                // it is kept as the displayed price.
                Methodes.ValiderPrixSansAuthorization(st, detail.Cout, ref prixLigne, 0, cat, detail.PrixDetailAffichage, detail.Provision, null);
                detail.PrixDetailAffichage = prixLigne;
            }

            if (ptAvantVerrou)
            {
                if (detailAjust != null)
                    lstDtlCopie.Add(detailAjust);
            }

            // Rebuilt in line order, totals shown without the adjustment line, then the grid rows
            // are re-created from the list.
            lstDetails = lstDtlCopie.OrderBy(d => d.Ligne).ToList();
            CalculterCoutEtPrixTotal(true);
            txtPrixDetailTotal.Modified = false;
            RemplirTbl(false);
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default; 
        }

        /// <summary>
        /// Valider code produit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCodeProduit_Validating(object sender, CancelEventArgs e)
        {
            // Modified is cleared before any work so the focus changes and message boxes below do
            // not run this handler again.
            if (!txtCodeProduit.Modified)
                return;

            txtCodeProduit.Modified = false;

            if (string.IsNullOrWhiteSpace(txtCodeProduit.Text.Trim()))
            {
                return;
            }
            else
            {
                // GetProduitStock returns an object that may be of another type; only a Produit is
                // accepted, anything else counts as an invalid number.
                object oInventaire = Methodes.GetProduitStock(txtCodeProduit.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
                Produit inventaire = null;

                if (oInventaire != null && oInventaire.GetType() == typeof(Produit))
                    inventaire = (Produit)oInventaire;

                if (inventaire == null)
                {
                    string msgboxStr = string.Empty;

                    if (Langue.IsAnglais())
                        msgboxStr = "The product number is invalid";
                    else
                        msgboxStr = "Le numero du produit entré n'est pas valide";

                    MessageBox.Show(msgboxStr, "Attention");
                    txtCodeProduit.BackColor = Util.GetCouleurTextbox;
                    txtCodeProduit.Focus();
                }
                else
                {
                    Parametre param = new Parametre();

                    // On a set whose stored flag is frozen, the configured adjustment product
                    // cannot be entered as a normal line; the entry row is cleared instead.
                    if(ensembleEnCours != null && ensembleEnCours.GelerPrix && param.IdProduitAjustementEnsembleProduit == inventaire.id)
                    {
                        string msgboxStr = string.Empty;

                        if (Langue.IsAnglais())
                            msgboxStr = "The product number entered is used as an adjustment code on the selling price of this set, therefore you cannot use it";
                        else
                            msgboxStr = "Le numero du produit entré est utilisé comme un code d'ajustement sur le prix de vente de cet ensemble, vous ne pouvez donc l'utiliser";

                        MessageBox.Show(msgboxStr, "Attention");
                        btnReinitialiser_Click(null, null);
                    }
                    else
                    {
                        // The product's own number replaces what was typed.
                        txtCodeProduit.Text = inventaire.numero;
                        ToggleQteClickable(false);

                        // Cost, provision and price are filled only when a stock record exists;
                        // otherwise those boxes keep their previous text.
                        Stock stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(inventaire.id);

                        if (stock != null)
                        {
                            Categories categorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(inventaire.categorie);

                            // Categories that reserve available quantity show the product's
                            // average cost; others show the last stock purchase cost.
                            if (categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                            {
                                txtCoutUnitaire.Text = inventaire.coutMoyen.ToString("C2");
                            }
                            else
                            {
                                txtCoutUnitaire.Text = stock.coutAchat.ToString("C2");
                            }

                            txtProvision.Text = stock.prixTransport.ToString("C2");
                            txtPrixDetail.Text = stock.PrixDetail.ToString("C2");
                            // Setting Modified forces txtPrixDetail_Validating to run, which
                            // applies the price checks and fills the markup box.
                            txtPrixDetail.Modified = true;
                            txtPrixDetail_Validating(null, null);
                        }

                        // Quantity becomes clickable for products with a stock container quantity
                        // or a pmp conversion.
                        if ((stock != null && stock.ContenantTotal > 0) || inventaire.ConversionMetreCarre == Produit.TypeConversion.pmp)
                        {
                            ToggleQteClickable(true);
                        }
                        //Clear seulement si un detail n'est pas selectionné
                        if (detailEnCours == null)
                            txtQte.ResetText();

                        // Focus moves to the quantity box for the next entry.
                        txtQte.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Lbl Qté Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblQte_Click(object sender, EventArgs e)
        {
            // Acts only when ToggleQteClickable made the label clickable.
            if (lblQte.Cursor != Cursors.Hand) return;

            if (string.IsNullOrWhiteSpace(txtCodeProduit.Text.Trim()))
            {
                txtCodeProduit.Focus();
                txtCodeProduit.BackColor = Util.GetCouleurTextbox;
                ToggleQteClickable(false);
            }
            else
            {
                Produit inventaire = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduit.Text.Trim());

                Stock stock = null;
                Categories categorie = null;

                if (inventaire != null)
                {
                    stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(inventaire.id);
                    categorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(inventaire.categorie);
                }

                // The quantity dialog opens only for a product with a stock container quantity and
                // a known category; a product made clickable only by its pmp conversion gets no
                // dialog here.
                if (stock != null && stock.ContenantTotal > 0 && categorie != null)
                {
                    string msgboxStr = "Veuillez saisir la quantité";

                    if (Langue.IsAnglais())
                        msgboxStr = "Please enter the quantity";

                    frmChoixBoiteQuantite boxQte = new frmChoixBoiteQuantite(msgboxStr, inventaire, stock, categorie, Methodes.champDecimal(txtQte.Text));
                    boxQte.ShowDialog();

                    // Cancel keeps the old quantity; otherwise the chosen quantity goes through
                    // the same sign and adjustment rules as a typed one.
                    if (boxQte.Cancel)
                        return;

                    txtQte.Text = Methodes.DecimalToString(boxQte.QteSaisie);
                    txtQte_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Valider qté
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQte_Validating(object sender, CancelEventArgs e)
        {
            // Quantity without a product code: the code box is flagged instead.
            if (string.IsNullOrWhiteSpace(txtCodeProduit.Text.Trim()))
            {
                ToggleQteClickable(false);
                txtCodeProduit.Focus();
                txtCodeProduit.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                decimal qteOriginal = Methodes.champDecimal(txtQte.Text);
                Produit inventaire = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduit.Text.Trim());
                Stock stock = null;
                Categories categorie = null;

                if(inventaire != null)
                {
                    stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(inventaire.id);
                    categorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(inventaire.categorie);

                    // Sign rule by category: when AucuneIncidenceEnInv is nonApplicable a negative
                    // quantity becomes 0; for any other value a positive quantity becomes 0.
                    // Example: -3 in the first case and 3 in the second both end as 0, which
                    // btnEnregistrerProduit then refuses.
                    if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable && qteOriginal < 0)
                        qteOriginal = 0;
                    else if (categorie != null && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonApplicable && qteOriginal > 0)
                        qteOriginal = 0;
                }

                if (inventaire != null && stock != null)
                {
                    // With a product and a stock, AjusterQuantite may change the quantity further
                    // through its ref parameter.
                    Methodes.AjusterQuantite(inventaire, stock, categorie, ref qteOriginal, false, false);
                }

                // The box shows the normalised quantity.
                txtQte.Text = Methodes.DecimalToString(qteOriginal);
            }
        }

        /// <summary>
        /// Dgv ensemble produits cell value needed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnsembleProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Called for each visible cell; row index i maps to lstDetails[i], so the list order
            // is the display order. Indexes outside the list get no value.
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                EnsembleProduit.Detail detail = lstDetails[e.RowIndex];

                switch (dgvEnsembleProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        e.Value = detail.Ligne;
                        break;
                    case "ColCodeProduit":
                        e.Value = detail.CodeProduit;
                        break;
                    case "ColDescription":
                        e.Value = detail.Description;
                        break;
                    case "ColQuantite":
                        // Quantity is followed by the unit in upper case; UM must be non-null
                        // here.
                        e.Value = Methodes.DecimalToString(detail.Quantite) + " " + detail.UM.ToUpper();
                        break;
                    case "ColCout":
                        e.Value = detail.Cout.ToString("C2");
                        break;
                    case "ColProvision":
                        e.Value = detail.Provision.ToString("C2");
                        break;
                    case "ColCoutTotal":
                        // The total cost column is unit cost plus provision per unit, not
                        // multiplied by quantity.
                        e.Value = Math.Round(detail.Cout + detail.Provision, 2, MidpointRounding.AwayFromZero).ToString("C2");
                        break;
                    case "ColPrix":
                        e.Value = detail.PrixDetailAffichage.ToString("C2");
                        break;
                    case "ColMajoration":
                        // Per-line markup (price - cost - provision) / (cost + provision).
                        // Example: cost 10.00, provision 2.00 and price 18.00 give 6 / 12 = 50.00
                        // %. When Cout is 0 the rate stays 1, shown as 100.00 %.
                        decimal somme = detail.PrixDetailAffichage - detail.Cout - detail.Provision;
                        decimal taux = 1;

                        if (detail.Cout != 0)
                            taux = somme / (detail.Cout + detail.Provision);
                        // The rate is stored in Markup as a side effect; sorting on ColMajoration
                        // reads this value, so a line keeps its last computed markup until its
                        // cell is drawn again.
                        detail.Markup = taux;
                        e.Value = string.Format("{0:P2}", taux);
                        break;
                    case "ColDelete":
                        e.Value = Properties.Resources.supprimer;
                        break;
                }
            }
        }

        /// <summary>
        /// Dgv ensemble produits column header mouse click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnsembleProduits_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignored while ModifierLigneLots.userHasClickedManyTimesOrWheele is true.
            if (ModifierLigneLots.userHasClickedManyTimesOrWheele)
                return;

            // Header clicks only; the delete column is not sortable.
            if (e.RowIndex > -1 || dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColDelete.Name)
                return;

            // Direction toggles through the glyph: a column showing Descending is sorted
            // ascending, any other state sorts descending. So the first click on a column sorts
            // descending and the next one ascending.
            bool bOrderAsc = dgvEnsembleProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Descending;

            // Other columns lose their glyph so only one sort indicator shows.
            foreach (DataGridViewColumn c in dgvEnsembleProduits.Columns)
                c.HeaderCell.SortGlyphDirection = SortOrder.None;

            bool inverserSortOrder = true;

            if (bOrderAsc)
                inverserSortOrder = false;

            dgvEnsembleProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;

            if (inverserSortOrder)
                dgvEnsembleProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

            // lstDetails itself is reordered, which is what the grid shows; line numbers are not
            // changed.
            switch (dgvEnsembleProduits.Columns[e.ColumnIndex].Name)
            {
                case "ColLigne":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.Ligne).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.Ligne).ToList();

                    break;
                case "ColCodeProduit":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.CodeProduit).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.CodeProduit).ToList();
                    break;
                case "ColDescription":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.Description).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.Description).ToList();
                    break;
                case "ColQuantite":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.Quantite).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.Quantite).ToList();
                    break;

                case "ColCout":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.Cout).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.Cout).ToList();
                    break;

                case "ColProvision":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.Provision).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.Provision).ToList();
                    break;

                case "ColCoutTotal":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.Cout + r.Provision).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.Cout + r.Provision).ToList();
                    break;

                case "ColPrix":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.PrixDetailAffichage).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.PrixDetailAffichage).ToList();
                    break;

                case "ColMajoration":
                    if (bOrderAsc)
                        lstDetails = lstDetails.OrderBy(r => r.Markup).ToList();
                    else
                        lstDetails = lstDetails.OrderByDescending(r => r.Markup).ToList();
                    break;

            }

            // Rows are re-created so every cell is requested again from the reordered list.
            dgvEnsembleProduits.ClearSelection();
            dgvEnsembleProduits.Rows.Clear();
            dgvEnsembleProduits.Rows.Add(lstDetails.Count);
        }

        /// <summary>
        /// Dgv ensemble produits cell click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnsembleProduits_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on a list row in the delete or product code column do anything.
            if (!(e.RowIndex > -1 && e.RowIndex < lstDetails.Count) || (dgvEnsembleProduits.Columns[e.ColumnIndex].Name != ColDelete.Name
                && dgvEnsembleProduits.Columns[e.ColumnIndex].Name != ColCodeProduit.Name)
                )
                return;

            if (dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColDelete.Name)
            {
                Parametre param = new Parametre();

                // The adjustment line of a frozen set cannot be deleted by hand; the save manages
                // it.
                if (ensembleEnCours != null && ensembleEnCours.GelerPrix && lstDetails[e.RowIndex].IdProduit == param.IdProduitAjustementEnsembleProduit)
                {
                    string msgboxStr = "Vous ne pouvez pas apporter des modifications à ce produit car il est utilisé comme code d'ajustement sur le prix de vente dans votre ensemble de produit";

                    if (Langue.IsAnglais())
                        msgboxStr = "You cannot bring changes to this product because it is being used as an adjusment code on the selling price in your set of products";

                    MessageBox.Show(msgboxStr, "Attention");
                }
                else
                {
                    string msgboxStr = "Voulez vous supprimer ce produit de l'ensemble?";

                    if (Langue.IsAnglais())
                        msgboxStr = "Would you like to delete this product from the set?";

                    if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        return;
                    }

                    // Deletion is written to the database at once, before the list entry is
                    // removed; no save is needed.
                    lstDetails[e.RowIndex].Delete();

                    lstDetails.Remove(lstDetails[e.RowIndex]);
                    // The sum changed, so the wanted total is dropped.
                    PrixTotalDesiree = -1;

                    // For a frozen set the adjustment line is also deleted and produitsModifie
                    // set, so the total must be revalidated and the gap is recomputed on the next
                    // save.
                    if (ensembleEnCours != null && ensembleEnCours.GelerPrix)
                    {
                        produitsModifie = true;

                        //Suppr produit et readjust ligne

                        EnsembleProduit.Detail detailAjust = lstDetails.Find(p => p.IdProduit == param.IdProduitAjustementEnsembleProduit);

                        if (detailAjust != null)
                        {
                            detailAjust.Delete();
                            lstDetails.Remove(detailAjust);
                        }
                    }

                    Cursor = Cursors.AppStarting;

                    // Remaining lines are renumbered 1 to n in Ligne order, then lines and totals
                    // are reloaded from the database.
                    int ligne = 1;
                    foreach (EnsembleProduit.Detail d in lstDetails.OrderBy(d => d.Ligne).ToList())
                    {
                        d.UpdateLigne(ligne);
                        ligne++;
                    }
                    Cursor = Cursors.Default;

                    RemplirTbl(true,true);
                }
            }
            else if(dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColCodeProduit.Name)
            {
                string codeprod = lstDetails[e.RowIndex].CodeProduit;
                int idprod = lstDetails[e.RowIndex].IdProduit;

                // The product sheet opens in modification mode only when the user's Ajustement
                // permission is set, otherwise in consultation mode.
                frmFicheInventaire frmFicheProduitSelect = new frmFicheInventaire(Auth.Usager.Permissions.Ajustement ? frmFicheInventaire.Mode.Modification : frmFicheInventaire.Mode.Consultation, true);
                frmFicheProduitSelect.ProduitSelectionne = lstDetails[e.RowIndex].CodeProduit;
                frmFicheProduitSelect.ShowDialog();

                Produit produit = null;
                Stock produitStock = null;

                // After the sheet closes the product is re-read by id, so a changed number or
                // description shows on this line.
                produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idprod);

                if (produit != null)
                {
                    produitStock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id);
                    lstDetails[e.RowIndex].CodeProduit = produit.numero;
                    lstDetails[e.RowIndex].Description = produit.Description;
                    
                    if (produitStock != null)
                    {
                        // Rafraichir prix et cout si modif
                        if (Convert.ToDecimal(produitStock.coutAchat) != lstDetails[e.RowIndex].Cout || Convert.ToDecimal(produitStock.prixTransport) != lstDetails[e.RowIndex].Provision)
                        {
                            // A changed last-stock cost or provision replaces the line's values in
                            // memory and recomputes the totals; nothing is written to the database
                            // here.
                            lstDetails[e.RowIndex].Cout = Convert.ToDecimal(produitStock.coutAchat);
                            lstDetails[e.RowIndex].Provision = Convert.ToDecimal(produitStock.prixTransport);
                            CalculterCoutEtPrixTotal();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Dgv ensemble produits cell double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnsembleProduits_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on any data column except line number and delete loads the line into
            // the entry row for editing.
            if (!(e.RowIndex > -1 && e.RowIndex < lstDetails.Count) || (dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColDelete.Name)
                || dgvEnsembleProduits.Columns[e.ColumnIndex].Name == ColLigne.Name
                )
                return;

            // detailEnCours is set before the product code is validated, so that validation keeps
            // the quantity box and btnEnregistrerProduit later updates this line.
            detailEnCours = lstDetails[e.RowIndex];

            if (detailEnCours != null)
            {
                Parametre param = new Parametre();

                // The adjustment line of a frozen set cannot be edited.
                if (ensembleEnCours != null && ensembleEnCours.GelerPrix && detailEnCours.IdProduit == param.IdProduitAjustementEnsembleProduit)
                {
                    string msgboxStr = "Vous ne pouvez pas apporter des modifications à ce produit car il est utilisé comme code d'ajustement sur le prix de vente dans votre ensemble de produit";

                    if (Langue.IsAnglais())
                        msgboxStr = "You cannot bring changes to this product because it is being used as an adjusment code on the selling price in your set of products";

                    MessageBox.Show(msgboxStr, "Attention");
                }
                else
                {
                    Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detailEnCours.IdProduit);

                    if (prod != null)
                    {
                        // Validating the code fills cost, provision and stock price; the line's
                        // own quantity and displayed price then overwrite the box values.
                        txtCodeProduit.Text = prod.numero;
                        txtCodeProduit.Modified = true;
                        txtCodeProduit_Validating(null, null);
                    }
                    txtQte.Text = Methodes.DecimalToString(detailEnCours.Quantite);
                    txtPrixDetail.Text = detailEnCours.PrixDetailAffichage.ToString("C2");

                    // Markup for the line is (price - cost - provision) / (cost + provision), 1
                    // when both are 0. Example: cost 8.00, provision 2.00 and price 13.00 give
                    // 30.00 %.
                    decimal cout = Methodes.champDecimal(txtCoutUnitaire.Text.Trim());
                    decimal prov = Methodes.champDecimal(txtProvision.Text.Trim());
                    decimal coutDetotal = cout + prov;
                    decimal PrixVenteDeTotal = Methodes.champDecimal(txtPrixDetail.Text.Trim()) - cout - prov;
                    decimal taux = 1;

                    if (coutDetotal != 0)
                        taux = PrixVenteDeTotal / coutDetotal;

                    txtMajoration.Text = string.Format("{0:P2}", taux);
                }
            }
        }

        /// <summary>
        /// Txt qte key press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQte_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only control keys, digits, '.' and '-' are let through; negative quantities are
            // allowed here and the sign rules are applied in txtQte_Validating.
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && (e.KeyChar != '.')
                && !(e.KeyChar == '-'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Txt code ensemble text changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCodeEnsemble_TextChanged(object sender, EventArgs e)
        {
            // Clears the error colour from a failed check as soon as the code is edited.
            txtCodeEnsemble.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Réinitialiser btn pour le panel produits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReinitialiser_Click(object sender, EventArgs e)
        {
            // Clears the product entry row and leaves edit mode by nulling detailEnCours; it is
            // also called after every add, update and commit so the next entry starts fresh.
            txtCodeProduit.BackColor = SystemColors.Window;
            txtCodeProduit.ResetText();
            txtQte.ResetText();
            txtCoutUnitaire.ResetText();
            txtProvision.ResetText();
            txtMajoration.ResetText();
            txtPrixDetail.ResetText();
            detailEnCours = null;
            dgvEnsembleProduits.ClearSelection();

            ToggleQteClickable(false);
            txtCodeProduit.Focus();
        }

        /// <summary>
        /// Txt Description Francais Key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDescriptionFr_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed so no line break is typed into the multiline description.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Txt Description anglais Key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDescriptionAn_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed so no line break is typed into the multiline English description.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Annuler MenuItemActivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string msgboxStr = "Désirez-vous annuler les modifications apportées à la fenêtre en cours?";

            if (Langue.IsAnglais())
                msgboxStr = "Do you want to undo the changes made to the current window?";

            if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }
            else
            {
                // Undo only touches pending prices: each line's displayed price is reset to its
                // stored price and the wanted total is dropped. Added and deleted lines are
                // already written and stay as they are.
                PrixTotalDesiree = -1;

                if (lstDetails != null && lstDetails.Count > 0)
                {
                    foreach (EnsembleProduit.Detail detail in lstDetails.FindAll(d => d.PrixDetail != d.PrixDetailAffichage))
                    {
                        detail.PrixDetailAffichage = detail.PrixDetail;
                    }

                    // Totals are recomputed from the restored prices without reloading; Cancel is
                    // disabled only when there are lines.
                    RemplirTbl(false);
                    qitmAnnuler.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Valider prix detail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPrixDetail_Validating(object sender, CancelEventArgs e)
        {
            // Runs after a user edit, or when another handler sets Modified to chain into it
            // (product code, markup).
            if (!txtPrixDetail.Modified)
                return;

            decimal prixDetail = Methodes.champDecimal(txtPrixDetail.Text);

            // Negative prices become 0.
            if (prixDetail < 0)
            {
                prixDetail = 0;
            }

            Produit produit = null;
            Stock stock = null;
            Categories categorie = null;

            if(!string.IsNullOrWhiteSpace(txtCodeProduit.Text))
                produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduit.Text.Trim());

            if(produit != null)
            {
                categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                // The stock record depends on the category: categories that generate stock use the
                // product's last stock, others the stock found by product id.
                if(categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id);
                }
                else
                {
                    stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(produit.id);
                }
            }

            decimal oldPrix = 0;

            // Reference price for the freeze check: the line's displayed price when editing an
            // existing line, otherwise the stock's retail price.
            if(detailEnCours != null)
            {
                oldPrix = detailEnCours.PrixDetailAffichage;

                // A frozen stock price can only change after frmAutorisation.Autoriser returns
                // true; otherwise the old price is restored and Modified cleared so the check is
                // not repeated.
                if(stock != null && stock.GelerPrix)
                {
                    if (prixDetail != oldPrix)
                    {
                        if (!frmAutorisation.Autoriser("administrator", ""))
                        {
                            txtPrixDetail.Text = oldPrix.ToString("C2");
                            txtPrixDetail.Modified = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                // New line: the stock's retail price is the reference, and the same authorization
                // rule applies when that stock is frozen.
                if (stock != null)
                {
                    oldPrix = Convert.ToDecimal(stock.PrixDetail);

                    if (stock.GelerPrix)
                    {
                        if (prixDetail != oldPrix)
                        {
                            if (!frmAutorisation.Autoriser("administrator", ""))
                            {
                                txtPrixDetail.Text = oldPrix.ToString("C2");
                                txtPrixDetail.Modified = false;
                                return;
                            }
                        }
                    }
                }
            }

            if (stock != null)
            {
                decimal ptr = 0;
                // ValiderPrixAvecAuthorization may still change the price through its ref
                // parameter; ptr receives an output that is not used afterwards.
                Methodes.ValiderPrixAvecAuthorization(stock, Methodes.champDecimal(txtCoutUnitaire.Text), ref prixDetail, ref ptr,categorie, oldPrix, 0, Convert.ToDecimal(stock.prixTransport));
            }

            // The price is shown as currency with Modified cleared, then the markup box is rebuilt
            // from it.
            txtPrixDetail.Text = prixDetail.ToString("C2");
            txtPrixDetail.Modified = false;
            decimal cout = Methodes.champDecimal(txtCoutUnitaire.Text.Trim());
            decimal provision = Methodes.champDecimal(txtProvision.Text.Trim());
            decimal coutDetotal = cout + provision;
            // Markup (price - cost - provision) / (cost + provision), 1 when the cost sum is 0.
            // Example: cost 8.00, provision 2.00 and price 13.00 give 3 / 10 = 30.00 %.
            decimal PrixVenteDeTotal = prixDetail - cout - provision;
            decimal markup = 1;

            if (coutDetotal != 0)
                 markup = PrixVenteDeTotal / coutDetotal;

            txtMajoration.Text = string.Format("{0:P2}", markup);
        }

        /// <summary>
        /// Valider majoration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMajoration_Validating(object sender, CancelEventArgs e)
        {
            // Reverse of txtPrixDetail_Validating: a typed markup gives a price; an unchanged or
            // empty box does nothing.
            if (!txtMajoration.Modified || string.IsNullOrWhiteSpace(txtMajoration.Text))
                return;

            // Percent divided by 100 and rounded to 2 decimals: 30 gives 0.30 and 12.5 gives 0.13;
            // negatives are ignored.
            decimal markup = Math.Round(Methodes.champDecimal(txtMajoration.Text.Trim()) / 100,2, MidpointRounding.AwayFromZero); // Format %

            if (markup < 0)
                return;

            markup += 1;
            decimal cout = Methodes.champDecimal(txtCoutUnitaire.Text.Trim());
            decimal prov = Methodes.champDecimal(txtProvision.Text.Trim());
            decimal coutDetotal = cout + prov;
            // Price = (cost + provision) × (1 + markup), rounded to cents. Example: 8.00 + 2.00 at
            // 30 % gives 13.00.
            decimal prix = Math.Round(coutDetotal * markup, 2, MidpointRounding.AwayFromZero);
            // Modified is cleared before chaining so this handler does not run again; the price is
            // then validated as if typed, which may change it and rewrites the markup box from the
            // final price.
            txtMajoration.Modified = false;
            txtPrixDetail.Text = prix.ToString("C2");
            txtPrixDetail.Modified = true;
            txtPrixDetail_Validating(null, null);
        }

        /// <summary>
        /// Txt commentaire key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCommentaire_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed so no line break is typed into the multiline comment.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Dgv ensemble produits cell value pushed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnsembleProduits_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only the line-number column is editable, every other column being ReadOnly, so this
            // handler moves a line to a new position.
            if (!(e.RowIndex > -1 && e.RowIndex < lstDetails.Count))
                return;

            if (dgvEnsembleProduits.Columns[e.ColumnIndex].Name != ColLigne.Name)
                return;

            if (e.Value == null || string.IsNullOrWhiteSpace(((string)e.Value)))
                return;

            string ligneDesireStr = ((string)e.Value).ToUpper();
            int ligneDesire = 0;

            try
            {
                // Non-numeric text leaves 0, which like any value below 1 is ignored.
                ligneDesire = Convert.ToInt32(ligneDesireStr);
            }
            catch (FormatException)
            {
                //do nothing, ligneDesire = 0;
            }

            if (!(ligneDesire > 0))
                return;

            // This local hides the detailEnCours field, so the entry row's edit state is not
            // touched.
            EnsembleProduit.Detail detailEnCours = lstDetails[e.RowIndex];

            // A target past the highest line number is clamped to it.
            if (ligneDesire > lstDetails.Max(d => d.Ligne))
                ligneDesire = lstDetails.Max(d => d.Ligne);

            if (ligneDesire == detailEnCours.Ligne)
                return;

            Cursor = Cursors.AppStarting;

            // detailAchanger is the line that currently holds the target number.
            EnsembleProduit.Detail detailAchanger = lstDetails.Find(dtl => dtl.Ligne == ligneDesire);

            if (ligneDesire > detailEnCours.Ligne)
            {
                for (int k = e.RowIndex + 1; k <= lstDetails.IndexOf(detailAchanger); k++)
                {
                    lstDetails[k].UpdateLigne(lstDetails[k].Ligne - 1);
                }
            }
            else
            {
                for (int k = e.RowIndex - 1; k >= lstDetails.IndexOf(detailAchanger); k--)
                {
                    lstDetails[k].UpdateLigne(lstDetails[k].Ligne + 1);
                }
            }

            detailEnCours.UpdateLigne(ligneDesire);

            // Si l'update de ligne se fait avant la fin de la sorcieté cell value pushed, la cellule n'est pas mise à jour.
            //Faut attendre la fin du cycle du evenement avant update...

            BeginInvoke((Action)(() =>
            {
                RemplirTbl(true,true);
            }));

            Cursor = Cursors.Default;

            Refresh();
        }

        /// <summary>
        /// Importer ensemble MenuItemActivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmImporterEnsemble_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ensembleEnCours == null)
                return;

            frmRechercheEnsembleProduits frmRechercheEnsembleProduits = new frmRechercheEnsembleProduits();
            frmRechercheEnsembleProduits.ShowDialog();

            if (!string.IsNullOrWhiteSpace(frmRechercheEnsembleProduits.CodeEnsembleSelectionne))
            {
                EnsembleProduit ensembleSelect = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(frmRechercheEnsembleProduits.CodeEnsembleSelectionne);

                // Importing a set into itself is refused.
                if (ensembleSelect != null && ensembleSelect.IdEnsemble == ensembleEnCours.IdEnsemble)
                {
                    string msgboxStr = "L'ensemble de produits sélectionné est le même que l'ensemble de produits en cours";

                    if (Langue.IsAnglais())
                        msgboxStr = "The selected set of products is the same as the current set of products";

                    MessageBox.Show(msgboxStr, "Attention");
                    return;
                }
                else if (ensembleSelect != null)
                {
                    string msgboxStr = "Désirez-vous importer l'ensemble de produits sélectionné dans l'ensemble de produits en cours?";

                    if (Langue.IsAnglais())
                        msgboxStr = "Would you like to import the selected set of products in the current set?";

                    if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        return;
                    }

                    Cursor = Cursors.AppStarting;
                    // Source lines come from GetLstDetailPourImport; a product already in the
                    // current set is skipped, so no product is added twice.
                    List<EnsembleProduit.Detail> ldtl = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetLstDetailPourImport(ensembleSelect.IdEnsemble);
                    PrixTotalDesiree = -1;

                    foreach (EnsembleProduit.Detail dtl in ldtl)
                    {
                        if (lstDetails != null && lstDetails.Find(d => d.IdProduit == dtl.IdProduit) != null)
                        {
                            continue;
                        }
                        // Each imported line keeps the source quantity and stored price and takes
                        // the next free line number; only the constructor values are set before
                        // Insert, and the full lines are read back by the reload below.
                        EnsembleProduit.Detail detail = new EnsembleProduit.Detail(ensembleEnCours.IdEnsemble, dtl.IdProduit, dtl.Quantite, dtl.PrixDetail, Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetProchaineLigneEnsemble(ensembleEnCours.IdEnsemble));
                        detail.Insert();

                        // For a frozen set, stored or ticked, the total must be revalidated after
                        // an import; the existing adjustment line is left as it is until the next
                        // save.
                        if (ensembleEnCours.GelerPrix || chkGelerPrix.Checked)
                        {
                            produitsModifie = true;
                        }
                    }

                    RemplirTbl(true,true);
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Btn Info geler prix click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInfoGelerPrix_Click(object sender, EventArgs e)
        {
            // Information only; no state changes.
            string msgboxStr = "Lorsque vous manipulez les lignes de détail / produits de l'ensemble en cours dans vos transactions ou lors de la création (changement de quantité ou prix de détail) , le prix de détail de l'ensemble ne sera pas modifié si ce paramètre est coché. Assurez-vous de valider votre prix de détail total après tous vos ajouts / modifications de produits dans l'ensemble. Si votre ensemble est gelé, les promotions et ententes de prix client n'affecteront pas le prix de l'ensemble.";

            if (Langue.IsAnglais())
                msgboxStr = "When editing retail lines / products of the current set in your transactions or in this form (change in quantity or retail price), the total price of this set will not be changed if this parameter is checked. Make sure to confirm your total retail price after all your additions / changes of products in the set. If your set price is locked, promotions and customer price agreements will not affect the price of the set.";

            MessageBox.Show(msgboxStr, "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// CheckedChanged event pour gelerprix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkGelerPrix_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGelerPrix.Checked)
            {
                Parametre param = new Parametre();

                // Freezing needs a configured adjustment product; an id of 0 unchecks the box
                // again with its handler detached so the revert does not re-enter this method.
                if (param.IdProduitAjustementEnsembleProduit == 0)
                {
                    string msgboxStr = "Vous ne pouvez pas geler le prix de vente de cet ensemble de produits. Vous devez d'abord spécifier un code d'ajustement sur le prix de vente de l'ensemble à partir des paramètres système accessible du menu « Paramètres », bouton « Système », onglet « Facturation (suite ...)». ";

                    if (Langue.IsAnglais())
                        msgboxStr = "You cannot lock the selling price of this set of products. You must first specify an adjustment code on the selling price of the set from the system settings,accessible from the \"Settings\" menu, \"System\" button, \"Billing (more ...)\" tab";

                    MessageBox.Show(msgboxStr, "Attention");

                    chkGelerPrix.CheckedChanged -= new EventHandler(chkGelerPrix_CheckedChanged);
                    chkGelerPrix.Checked = false;
                    chkGelerPrix.CheckedChanged += new EventHandler(chkGelerPrix_CheckedChanged);
                    return;
                }

                lblValidatationPrixWarning.Visible = true;
            }
            else
            {
                if (ensembleEnCours == null)
                    return;

                // Unfreezing a stored frozen set that EnsembleUtilise reports as in use is refused
                // and the box re-checked the same way. A freeze only ticked on screen can be
                // removed freely.
                if (ensembleEnCours.GelerPrix && Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.EnsembleUtilise(ensembleEnCours.IdEnsemble))
                {
                    string msgboxStr = "Vous ne pouvez pas dégeler le prix de vente de cet ensemble de produits car il est utilisé dans vos transactions";

                    if (Langue.IsAnglais())
                        msgboxStr = "You cannot unlock the selling price of this set of products because it is being used in your transactions";

                    MessageBox.Show(msgboxStr, "Attention");

                    chkGelerPrix.CheckedChanged -= new EventHandler(chkGelerPrix_CheckedChanged);
                    chkGelerPrix.Checked = true;
                    chkGelerPrix.CheckedChanged += new EventHandler(chkGelerPrix_CheckedChanged);
                    return;
                }

                lblValidatationPrixWarning.Visible = false;
            }

            // The flag change is only written by Enregistrer.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Suppr ensemble MenuItemActivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ensembleEnCours == null)
                return;

            string msgboxStr = string.Empty;

            // A set used in transactions cannot be deleted.
            if (Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.EnsembleUtilise(ensembleEnCours.IdEnsemble))
            {
                msgboxStr = "Vous ne pouvez pas supprimer cet ensemble de produits car il est utilisé dans des transactions";

                if (Langue.IsAnglais())
                    msgboxStr = "You cannot delete this set of products because it is used in transactions";

                MessageBox.Show(msgboxStr, "Attention");
                return;
            }

            if (Langue.IsAnglais())
                msgboxStr = "Do you want to delete this set of products?";
            else
                msgboxStr = "Désirez-vous supprimer cet ensemble de produits?";

            if (MessageBox.Show(msgboxStr, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Deleted right after confirmation, then the screen is cleared with all flags reset.
            ensembleEnCours.Delete();
            ViderEcran(string.Empty);
        }
        #endregion
        #endregion
    }
}
