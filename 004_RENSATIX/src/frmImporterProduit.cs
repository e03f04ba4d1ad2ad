/*
 * Imports products from an Excel sheet laid out in a fixed template into the product and stock
 * tables for one supplier, in two passes. The first pass (AnalyseDuFichierV2, on a worker task)
 * checks each sheet row against the products loaded when the form is shown and lists duplicates
 * and invalid rows in a virtual-mode grid, where the user can set per-duplicate options. The
 * second pass (ImporterFichierV2, started by the Yes button) re-reads the same file and skips rows
 * with no code, an unknown category or unit, or an empty description. It derives missing cost and
 * price from the supplier's price agreements, then updates existing products or inserts new ones
 * with a stock row and an inventory movement. Worker threads reach the controls only through the
 * Set* helpers and BeginInvoke, and the passes share lstProduitsExistant, the two problem lists
 * and ententesPrixFournisseur.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading.Tasks;
using DevExpress.Spreadsheet;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Drawing.Printing;
using static RENSATIX.Entites.Produit;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public class frmImporterProduit : QRibbonForm
    {
        /// <summary>
        /// Column letters of the template. Each is joined with a row number to address a cell, so
        /// CODE_DE_PRODUIT + "5" reads cell A5. The letters must stay in step with the header lists
        /// in ValiderFormatFichierExcel, which require column A to hold the product code, column B
        /// the style, and so on.
        /// </summary>
        const string CODE_DE_PRODUIT = "A";
        const string STYLE = "B";
        const string COULEUR = "C";
        const string COLLECTION = "D";
        const string DESCRIPTION_FR = "E";
        const string DESCRIPTION_EN = "F";
        const string MARQUE_PRIVEE_FR = "G";
        const string MARQUE_PRIVEE_EN = "H";
        const string CODE_UM = "I";
        const string CODE_CATEGORIE = "J";
        const string LONGUEUR = "K";
        const string LARGEUR = "L";
        const string NBRE_UNITE = "M";
        const string EMBALLAGE = "N";
        const string QTE_TOTAL = "O";
        const string BOITE_PAR_PALETTE = "P";
        const string SE_VEND_ = "Q";
        const string PDSF = "R";
        const string COUT = "S";
        const string PRIX_DETAIL = "T";
        const string PRIX1 = "U";
        const string PRIX2 = "V";
        const string PRIX3 = "W";
        const string URL = "X";
        const string CUP = "Y";
        const string EPAISSEUR = "Z";
        const string POID = "AA";
        const string POID_UM = "AB";
        const string NOM_ABREGE = "AC";
        /// <summary>
        /// These last three columns exist only in the longer template, which is used when
        /// GetSiegeSolvariaActif is true (see COLUMN_COUNT_SOLVARIA).
        /// </summary>
        const string CONCEPT_F = "AD";
        const string HORS_PROGRAMME = "AE";
        /// <summary>
        /// Number of header cells compared by ValiderFormatFichierExcel. 28 covers columns A
        /// through AB, the standard template. 31 covers A through AE, the longer template that adds
        /// NOM_ABREGE, CONCEPT_F and HORS_PROGRAMME.
        /// </summary>
        const int COLUMN_COUNT = 28;
        const int COLUMN_COUNT_SOLVARIA = 31;
        /// <summary>
        /// Full path of the workbook picked in the file dialog. Both passes reload the workbook
        /// from this path, and ReinitialiserChamps clears it.
        /// </summary>
        private string fichierEnCours;
        /// <summary>
        /// Snapshot of every product together with the values of its latest stock row, loaded when
        /// the form is shown and again after each import. Both passes look up duplicates in it,
        /// first by product number and then by CUP, so products created after the snapshot are not
        /// seen until it is reloaded.
        /// </summary>
        private List<ListeProduit> lstProduitsExistant;
        /// <summary>
        /// One row of the GetLstProduitExistant query. Cout, Prix, NbreUnite and BoiteParPalette
        /// come from the product's highest-id stock row, or 0 when it has none. CodeSolvaria and
        /// Fabricant hold empty text instead of null. EstUnProduitMaster is true when the product
        /// appears as a master in produit_sous_option_combinaison.
        /// </summary>
        private class ListeProduit
        {
            public int IdProduit;
            public int IdCategorie;
            public int IdUniteMesure;
            public string NumeroProduit;
            public string DescriptionFr;
            public string DescriptionAn;
            public string Cup;
            public string Fabricant;
            public bool Actif;
            public double Cout;
            public double Prix;
            public float NbreUnite;
            public string CodeSolvaria;
            public decimal BoiteParPalette;
            public bool EstUnProduitMaster;

            public ListeProduit(int idProd, string num, string descripFr, string descripAn, int idCat, bool actif,
                                int idUm, double cout, double prix, float nbreUnite, string codesolvaria, string cup, decimal boitepalette, bool produitMaster, string fabricant)
            {
                IdProduit = idProd;
                NumeroProduit = num;
                DescriptionFr = descripFr;
                DescriptionAn = descripAn;
                IdCategorie = idCat;
                Actif = actif;
                IdUniteMesure = idUm;
                Cout = cout;
                Prix = prix;
                NbreUnite = nbreUnite;
                CodeSolvaria = codesolvaria;
                Cup = cup;
                BoiteParPalette = boitepalette;
                EstUnProduitMaster = produitMaster;
                Fabricant = fabricant;
            }
        }
        /// <summary>
        /// Rows the problem grid shows, in grid order. The virtual-mode handlers index this list by
        /// row number, so its count must equal the grid's row count each time the grid is
        /// refreshed.
        /// </summary>
        private List<VmImportProduit> lstProblemesDetectes;
        /// <summary>
        /// Complete result of the last analysis, duplicates included. lstProblemesDetectes is
        /// either this same list or a copy of it without duplicates. The import reads the
        /// per-duplicate choices (PrendreUmInv, Conversion) from here.
        /// </summary>
        private List<VmImportProduit> lstProblemesDetectesFiltre;
        /// <summary>
        /// Price agreements of the selected supplier, one per category and manufacturer, loaded
        /// when the supplier is validated. They feed the agreement grid and the cost and price
        /// derivation in ImporterFichierV2.
        /// </summary>
        private List<Categories.MargeProfit> ententesPrixFournisseur;
        /// <summary>
        /// Underlined font given to the codes of existing products in the problem grid; a click on
        /// such a code opens the product card.
        /// </summary>
        private System.Drawing.Font fNumero;

        QRibbonCaption qRibbonCaption1;
        QToolBar qToolBar1;
        QToolItem qitmQuitter;
        QToolItem qitmRecuperationFichier;
        Label lblPourFournisseur;
        TextBox txtFourn;
        Button btnRechercherFourn;
        Label lblFourn;
        Button btnRechercherCategorie;
        TextBox txtCategorie;
        Label lblFichierEnCours;
        ProgressBar progressBar1;
        Label label12;
        RadioButton rdnCatFichier;
        RadioButton rdnPourUneCategorie;
        private Panel panel1;
        private Panel panel2;
        private RadioButton rdnPourUneUniteMesure;
        private RadioButton rdnUniteFichier;
        private Button btnRechercherUm;
        private TextBox txtUm;
        private CustomCtrl.CustomDataGridView dgvEscParCategorie;
        private TextBox txtMargeSuppDefaut;
        private Label lblMargeDefaut;
        private TextBox txtEscompteDefaut;
        private Label lblEscompteDefaut;
        private Label lblEtatProgress;
        private Qios.DevSuite.Components.QButton btnOui;
        private Qios.DevSuite.Components.QButton btnNon;
        private CustomCtrl.CustomDataGridView dgvProblemesDetectes;
        private Label lblErreursDetectees;
        private Label lblFichier;
        private GroupBox grpImpression;
        private ComboBox cmbImprimante;
        private Label lblImprimante;
        private ComboBox cmbModele;
        private Label lblModele;
        private Label lblTelechargerGabarit;
        /// <summary>
        /// Delegates used to re-enter the progress and label helpers on the UI thread when a worker
        /// task calls them.
        /// </summary>
        public delegate void myDelegate();
        public delegate void myDelegateValue(int Value);
        public delegate void myButtonDelegate(int Value);
        public delegate void myMaxDelegate(int Value);
        public delegate void myLabelDelegate(string Value);
        public delegate void myLabelVisibleDelegate(bool Value);
        private CheckBox chkImporterDoublons;
        private Button btnRechercherUmDefaut;
        private TextBox txtUmDefaut;
        private Label lblUMDefautInvalide;
        private RadioButton rdnCategoryMapping;
        private Button btnMapCategory;
        private DataGridViewTextBoxColumn ColLigneExcel;
        private DataGridViewTextBoxColumn ColCodeProduit;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColCout;
        private DataGridViewTextBoxColumn ColPrix;
        private DataGridViewTextBoxColumn ColUm;
        private DataGridViewCheckBoxColumn ColPrendreUmInv;
        private DataGridViewTextBoxColumn ColCategorieProbleme;
        private DataGridViewTextBoxColumn ColQteParBoite;
        private DataGridViewTextBoxColumn ColConversion;
        private DataGridViewTextBoxColumn ColStatut;
        private DataGridViewTextBoxColumn ColProblemeDetecte;
        private CheckBox chkNePasEcraserDescription;
        private Label lblExporterErreur;
        private CheckBox chkIgnorerDoublons;
        private DataGridViewTextBoxColumn ColCategorie;
        private DataGridViewTextBoxColumn ColFabricant;
        private DataGridViewTextBoxColumn ColMajoration;
        private DataGridViewTextBoxColumn ColEscompteSurPSDF;
        private DataGridViewTextBoxColumn ColEscompteSupp;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Signature of the posted ChangerCheckBox call that swaps one grid cell.
        /// </summary>
        private delegate void InvokeChangerCheckBox(int rowIndex, DataGridViewTextBoxCell dgvTxtCell);

        /// <summary>
        /// InitializeComponent must run first, because ChargerTraductions and Chargement set text,
        /// events and items on the controls it creates.
        /// </summary>
        public frmImporterProduit()
        {
            InitializeComponent();
            fNumero = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            ChargerTraductions();
            Chargement();
        }

        /// <summary>
        /// Advances the progress bar by its Step, which SetMax sets to 1. The worker tasks call
        /// this once per sheet row. Off the UI thread it posts itself with BeginInvoke, so the
        /// worker does not wait for the bar to repaint.
        /// </summary>
        private void PerformStep()
        {
            if (this.progressBar1.InvokeRequired)
            {
                myDelegate d = new myDelegate(PerformStep);
                this.BeginInvoke(d);
            }
            else
            {
                this.progressBar1.PerformStep();
            }
        }
        /// <summary>
        /// Sets the bar value from any thread, posted the same way as PerformStep. Values above
        /// Maximum are ignored, since a ProgressBar throws when given one; values below Minimum are
        /// not checked.
        /// </summary>
        private void SetProgress(int value)
        {
            if (this.progressBar1.InvokeRequired)
            {
                myDelegateValue d = new myDelegateValue(SetProgress);
                this.BeginInvoke(d, new object[] { value });
            }
            else
            {
                if (value <= this.progressBar1.Maximum)
                {
                    this.progressBar1.Value = value;
                    this.progressBar1.Update();
                }
            }
        }
        /// <summary>
        /// Writes the status text under the progress bar. Off the UI thread it uses Invoke, so the
        /// worker blocks until the label shows the new text. Testing InvokeRequired on progressBar1
        /// covers the whole form, since all its controls belong to the UI thread.
        /// </summary>
        private void SetQuantite(string message)
        {
            if (this.progressBar1.InvokeRequired)
            {
                myLabelDelegate d = new myLabelDelegate(SetQuantite);
                this.Invoke(d, new object[] { message });
            }
            else
            {
                lblEtatProgress.Text = message;
                lblEtatProgress.Update();
            }
        }
        /// <summary>
        /// Writes the detected-errors summary line, blocking a calling worker the same way
        /// SetQuantite does.
        /// </summary>
        private void SetErreurDetecte(string message)
        {
            if (this.progressBar1.InvokeRequired)
            {
                myLabelDelegate d = new myLabelDelegate(SetErreurDetecte);
                this.Invoke(d, new object[] { message });
            }
            else
            {
                lblErreursDetectees.Text = message;
                lblErreursDetectees.Update();
            }
        }
        /// <summary>
        /// Shows or hides the status label from any thread, blocking a calling worker until it is
        /// done.
        /// </summary>
        private void SetLblVisible(bool visible)
        {
            if (this.progressBar1.InvokeRequired)
            {
                myLabelVisibleDelegate d = new myLabelVisibleDelegate(SetLblVisible);
                this.Invoke(d, new object[] { visible });
            }
            else
            {
                this.lblEtatProgress.Visible = visible;
                this.lblEtatProgress.Update();
            }
        }
        /// <summary>
        /// Prepares the bar for a pass over value rows: Minimum 1, Step 1 and Value back to 1. With
        /// a used range of 10 rows, the nine PerformStep calls for rows 2 to 10 move the bar from 1
        /// to exactly 10.
        /// </summary>
        private void SetMax(int value)
        {
            if (this.progressBar1.InvokeRequired)
            {
                myMaxDelegate d = new myMaxDelegate(SetMax);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                this.progressBar1.Maximum = value;
                this.progressBar1.Step = 1;
                this.progressBar1.Minimum = 1;
                this.progressBar1.Value = this.progressBar1.Minimum;
                this.progressBar1.Update();
            }
        }

        /// <summary>
        /// Fills control captions from Strings.en_CA.ParametreImporterProduit. The problem-grid
        /// headers are set by column index, so indexes 0 to 11 must follow the column order in
        /// InitializeComponent. The block below sets, for English only, the texts those resources
        /// don't cover; in French the designer texts stay.
        /// </summary>
        private void ChargerTraductions()
        {
            lblPourFournisseur.Text = Strings.en_CA.ParametreImporterProduit.PourFournisseur;
            lblTelechargerGabarit.Text = Strings.en_CA.ParametreImporterProduit.GabaritExcel;
            lblFichierEnCours.Text = Strings.en_CA.ParametreImporterProduit.FichierEnCours;
            grpImpression.Text = Strings.en_CA.ParametreImporterProduit.ImpressionEtiquettes;
            lblModele.Text = Strings.en_CA.ParametreImporterProduit.Modele;
            lblImprimante.Text = Strings.en_CA.ParametreImporterProduit.Imprimante;
            lblEtatProgress.Text = Strings.en_CA.ParametreImporterProduit.AnalyseContenuExcel;
            btnOui.Text = Strings.en_CA.ParametreImporterProduit.Oui;
            btnNon.Text = Strings.en_CA.ParametreImporterProduit.Non;
            lblErreursDetectees.Text = Strings.en_CA.ParametreImporterProduit.ErreursDetectees;
            rdnCatFichier.Text = Strings.en_CA.ParametreImporterProduit.PrendreCategoriesFichier;
            rdnCategoryMapping.Text = Strings.en_CA.ParametreImporterProduit.AssocierCategoriesFichier;
            rdnPourUneCategorie.Text = Strings.en_CA.ParametreImporterProduit.ForcerCategorie;
            btnMapCategory.Text = Strings.en_CA.ParametreImporterProduit.Associer;
            rdnUniteFichier.Text = Strings.en_CA.ParametreImporterProduit.PrendreUnitesMesure;
            lblUMDefautInvalide.Text = Strings.en_CA.ParametreImporterProduit.UMParDefaut;
            rdnPourUneUniteMesure.Text = Strings.en_CA.ParametreImporterProduit.ForcerUniteMesure;
            dgvProblemesDetectes.Columns[0].HeaderText = Strings.en_CA.ParametreImporterProduit.LExcel;
            dgvProblemesDetectes.Columns[1].HeaderText = Strings.en_CA.ParametreImporterProduit.Code;
            dgvProblemesDetectes.Columns[2].HeaderText = Strings.en_CA.ParametreImporterProduit.Description;
            dgvProblemesDetectes.Columns[3].HeaderText = Strings.en_CA.ParametreImporterProduit.Cout;
            dgvProblemesDetectes.Columns[4].HeaderText = Strings.en_CA.ParametreImporterProduit.Prix;
            dgvProblemesDetectes.Columns[5].HeaderText = Strings.en_CA.ParametreImporterProduit.UM;
            dgvProblemesDetectes.Columns[6].HeaderText = Strings.en_CA.ParametreImporterProduit.PrendreUMInventaire;
            dgvProblemesDetectes.Columns[7].HeaderText = Strings.en_CA.ParametreImporterProduit.Categorie;
            dgvProblemesDetectes.Columns[8].HeaderText = Strings.en_CA.ParametreImporterProduit.NbreUniteContenant;
            dgvProblemesDetectes.Columns[9].HeaderText = Strings.en_CA.ParametreImporterProduit.Conversion;
            dgvProblemesDetectes.Columns[10].HeaderText = Strings.en_CA.ParametreImporterProduit.Statut;
            dgvProblemesDetectes.Columns[11].HeaderText = Strings.en_CA.ParametreImporterProduit.ErreursDetectees;
            qitmQuitter.Title = Strings.en_CA.ParametreImporterProduit.Fermer;
            qitmRecuperationFichier.Title = Strings.en_CA.ParametreImporterProduit.RecuperationFichier;

            if (Langue.IsAnglais())
            {
                Text = "Import of products";
                lblEscompteDefaut.Text = "Discount applied to the retail price to generate the cost";
                lblMargeDefaut.Text = "Markup applied to the cost to generate retail price";
                chkNePasEcraserDescription.Text = "Except descriptions";
                chkImporterDoublons.Text = "Update existing product information";
                chkIgnorerDoublons.Text = "Do not display duplicates";
                ColCategorie.HeaderText = "Category";
                ColFabricant.HeaderText = "Manufacturer";
                ColMajoration.HeaderText = "Markup on cost";
                ColMajoration.ToolTipText = "Markup applied to cost to generate suggested retail price";
                ColEscompteSurPSDF.HeaderText = "Discount on MSRP";
                ColEscompteSurPSDF.ToolTipText = "Discount applied to MSRP to generate cost";
                ColEscompteSupp.HeaderText = "Additional discount";
                ColEscompteSupp.ToolTipText = "Additional discount applied after the main discount";
            }
        }
        /// <summary>
        /// Wires input behaviour and fills the label-printing choices. TextChangedEvent restores
        /// the normal background as soon as the user types in a field that validation painted with
        /// Util.GetCouleurTextbox. The label model defaults to the branch's default model, then to
        /// the first model. The printer defaults to the one saved for the branch and the counter
        /// user, or the logged-in user when there is no counter user, then to the first installed
        /// printer.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtFourn, txtCategorie, rdnPourUneCategorie, rdnCatFichier, txtUm, rdnPourUneUniteMesure, rdnUniteFichier, txtUmDefaut});
            this.txtFourn.TextChanged += new System.EventHandler(this.TextChangedEvent);
            this.txtCategorie.TextChanged += new System.EventHandler(this.TextChangedEvent);
            this.txtUm.TextChanged += new System.EventHandler(this.TextChangedEvent);

            List<RENSATIX.Etiquettes.ModeleEtiquette> lstModeleEtiquette = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (RENSATIX.Etiquettes.ModeleEtiquette m in lstModeleEtiquette)
            {
                cmbModele.Items.Add(m.NomModele);
            }
            RENSATIX.Etiquettes.ModeleEtiquette modele = lstModeleEtiquette.Find(e => e.IdModele == Singleton.GetInstance.SuccursaleActive.ModeleDefaut);
            if (modele != null)
                cmbModele.SelectedItem = modele.NomModele;
            if (cmbModele.SelectedItem == null && cmbModele.Items.Count > 0)
                cmbModele.SelectedIndex = 0;

            foreach (string p in PrinterSettings.InstalledPrinters)
            {
                cmbImprimante.Items.Add(p);
            }
            string lprinter = Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteEtiquetteDefaut(Singleton.GetInstance.SuccursaleActive.numero, Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);
            if (!string.IsNullOrWhiteSpace(lprinter))
                cmbImprimante.SelectedItem = lprinter;
            else if(cmbImprimante.Items.Count > 0)
                cmbImprimante.SelectedIndex = 0;
            // Assigning a saved printer name that is not installed leaves SelectedItem null, so
            // this falls back to the first printer.
            if (cmbImprimante.SelectedItem == null && cmbImprimante.Items.Count > 0)
                cmbImprimante.SelectedIndex = 0;
        }
        /// <summary>
        /// Clears the error highlight as soon as the text changes.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Empties the agreement grid and drops the agreements. The grid is in virtual mode, so
        /// clearing its rows is enough to drop the values it displays.
        /// </summary>
        private void ViderTblEntentePrix()
        {
            this.dgvEscParCategorie.Rows.Clear();
            ententesPrixFournisseur = null;
        }
        /// <summary>
        /// Loads the supplier's agreements and only sets the grid's row count.
        /// dgvEscParCategorie_CellValueNeeded fills the cells on demand from
        /// ententesPrixFournisseur, so the list must be assigned before rows are added.
        /// </summary>
        private void RemplirTblEntentePrix(int idFourn)
        {
            ententesPrixFournisseur = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseur(idFourn,null, null, true);
            
            if (ententesPrixFournisseur.Count > 0)
            {
                this.dgvEscParCategorie.Rows.Add(ententesPrixFournisseur.Count);
                this.dgvEscParCategorie.ClearSelection();
            }
        }

        /// <summary>
        /// Reads all products in one query. For each of cost, retail price, units and boxes per
        /// pallet, a correlated subquery takes the value from the product's stock row with the
        /// highest id, with 0 when there is none. Column 13 is non-null only when the product is
        /// the master of an option combination.
        /// </summary>
        private List<ListeProduit> GetLstProduitExistant()
        {
            using (var connexion = new Connexion(true))
            {
                var command = connexion.MySqlCommande;

                command.CommandText = "select p.id, p.numero, p.descriptionfr, p.descriptionan, p.categorieproduit, p.actif, p.unitemesureproduit, " +
                                            "coalesce((select stck.coutachat from stock as stck where stck.idproduit = p.id order by stck.id desc limit 1), 0), " +
                                            "coalesce((select stck.prixdetail from stock as stck where stck.idproduit = p.id order by stck.id desc limit 1), 0), " +
                                            "coalesce((select stck.nbre_unite from stock as stck where stck.idproduit = p.id order by stck.id desc limit 1), 0), " +
                                            "ifnull(p.code_solvaria,'')," +
                                            "p.cup," +
                                            "coalesce((select stck.boite_par_palette from stock as stck where stck.idproduit = p.id order by stck.id desc limit 1), 0)," +
                                            "(select psoc.idproduit_maitre from produit_sous_option_combinaison as psoc where psoc.idproduit_maitre = p.id limit 1), " +
                                            "p.fabricant" +
                                        " from produit as p;";

                command.Connection.Open();

                var reader = command.ExecuteReader();

                var tbl = new List<ListeProduit>();

                while (reader.Read())
                {
                    bool val = false;
                    // Only the presence of a master row matters here, not its value.
                    if (!reader.IsDBNull(13))
                        val = true;
                    string fab = string.Empty;
                    // A null manufacturer becomes empty text, which is what the agreement lookup
                    // in ImporterFichierV2 compares against for products with no manufacturer.
                    if (!reader.IsDBNull(14))
                        fab = reader.GetString(14);
                    // The reads are positional, so the ordinals below must follow the select list
                    // above.
                    tbl.Add(new ListeProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetInt32(4), Convert.ToBoolean(reader.GetInt16(5)), reader.GetInt32(6), reader.GetDouble(7), reader.GetDouble(8), reader.GetFloat(9),reader.GetString(10), reader.GetString(11), reader.GetDecimal(12), val, fab));
                }

                command.Connection.Close();
                command.Parameters.Clear();

                return tbl;
            }
        }
        /// <summary>
        /// Returns the form to its pre-analysis state: clears the file, grid and filtered list,
        /// hides Yes/No and re-enables the supplier, radio buttons and file command. With
        /// reinitialiserCriteres it also empties the supplier, and calling txtFourn_Validating on
        /// the empty text clears the supplier name and agreement grid. Checking the two "from file"
        /// radios fires the CheckedChanged handlers of the forced radios when those were checked,
        /// which clear and disable the forced category and unit fields.
        /// </summary>
        private void ReinitialiserChamps(bool reinitialiserCriteres)
        {
            if (Langue.IsAnglais())
                lblErreursDetectees.Text = "Detected errors";
            else
                lblErreursDetectees.Text = "Erreurs détectées";

            lblFichier.ResetText();
            fichierEnCours = string.Empty;
            this.dgvProblemesDetectes.Rows.Clear();
            this.lstProblemesDetectesFiltre = new List<VmImportProduit>();
            this.chkIgnorerDoublons.Checked = false;
            SetProgress(this.progressBar1.Minimum);
            this.lblEtatProgress.Visible = false;
            this.btnOui.Visible = false;
            this.btnNon.Visible = false;
            this.txtFourn.Enabled = true;
            this.btnRechercherFourn.Enabled = true;
            this.rdnCatFichier.Enabled = true;
            this.rdnPourUneCategorie.Enabled = true;
            this.rdnPourUneUniteMesure.Enabled = true;
            this.rdnUniteFichier.Enabled = true;
            this.qitmRecuperationFichier.Enabled = true;

            if (reinitialiserCriteres)
            {
                this.txtFourn.ResetText();
                txtFourn_Validating(null, null);
                this.rdnCatFichier.Checked = true;
                this.rdnUniteFichier.Checked = true;
            }
        }

        /// <summary>
        /// Same reset as ReinitialiserChamps, posted to the UI thread so that ImporterFichierV2 can
        /// call it from its worker. The posted reset runs later, after the calling method has moved
        /// on.
        /// </summary>
        private void ReinitialiserChampsBeginInvoke(bool reinitialiserCriteres)
        {
            this.BeginInvoke((Action)(() => {
                if (Langue.IsAnglais())
                    lblErreursDetectees.Text = "Detected errors";
                else
                    lblErreursDetectees.Text = "Erreurs détectées";

                lblFichier.ResetText();
                fichierEnCours = string.Empty;
                this.dgvProblemesDetectes.Rows.Clear();
                this.lstProblemesDetectesFiltre = new List<VmImportProduit>();
                this.chkIgnorerDoublons.Checked = false;
                SetProgress(this.progressBar1.Minimum);
                this.lblEtatProgress.Visible = false;
                this.btnOui.Visible = false;
                this.btnNon.Visible = false;
                this.txtFourn.Enabled = true;
                this.btnRechercherFourn.Enabled = true;
                this.rdnCatFichier.Enabled = true;
                this.rdnPourUneCategorie.Enabled = true;
                this.rdnPourUneUniteMesure.Enabled = true;
                this.rdnUniteFichier.Enabled = true;
                this.qitmRecuperationFichier.Enabled = true;

                if (reinitialiserCriteres)
                {
                    this.txtFourn.ResetText();
                    txtFourn_Validating(null, null);
                    this.rdnCatFichier.Checked = true;
                    this.rdnUniteFichier.Checked = true;
                }
            }));
            
        }

        /// <summary>
        /// Loads the chosen workbook with the DevExpress spreadsheet engine and returns its active
        /// sheet. Each pass calls this again, so the import reads the file as it is at import time,
        /// not as it was when analysed.
        /// </summary>
        private Worksheet LireFichierExcel()
        {
            DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
            workbook.LoadDocument(this.fichierEnCours);
            var ws = workbook.Worksheets.ActiveWorksheet;           
            return ws;
        }
        /// <summary>
        /// Returns max(id) + 1 from produit. For an empty table the max is null, ret stays 0, and
        /// the result is 1.
        /// </summary>
        private int GetProchainIdProduit()
        {
            using (var connexion = new Connexion(true))
            {
                var command = connexion.MySqlCommande;

                command.CommandText = "select max(id) from produit;";

                command.Connection.Open();

                var reader = command.ExecuteReader();
                int ret = 0;

                if (reader.Read() && !reader.IsDBNull(0))
                    ret = reader.GetInt32(0);

                command.Connection.Close();

                ret = ret + 1;

                return ret;
            }
        }
        /// <summary>
        /// Sets per-row editability once the grid is filled. Comparing the column 11 text with the
        /// duplicate wording pulls each value through CellValueNeeded. Rows for existing products
        /// keep the unit checkbox (column 6) and conversion (column 9) editable, while every other
        /// row has them read-only. The file-side row of each duplicate pair gets a thicker divider,
        /// which closes off the pair, and an editable description.
        /// </summary>
        private void AppliquerFontDoublons()
        {
            var valeursCachees = new VmImportProduit { ProblemeDetecte = VmImportProduit.Probleme.doublons };
            for (int i = 0; i < dgvProblemesDetectes.RowCount; i++)
            {
                if ((string)dgvProblemesDetectes.Rows[i].Cells[11].Value == valeursCachees.ProblemeToString())
                {
                    dgvProblemesDetectes.Rows[i].Cells[2].ReadOnly = true;
                }
                else
                {
                    dgvProblemesDetectes.Rows[i].Cells[2].ReadOnly = true;
                    dgvProblemesDetectes.Rows[i].Cells[6].ReadOnly = true;
                    dgvProblemesDetectes.Rows[i].Cells[9].ReadOnly = true;
                }
                if (lstProblemesDetectes[i].ProblemeDetecte == VmImportProduit.Probleme.doublonsExcel)
                {
                    dgvProblemesDetectes.Rows[i].DividerHeight = 3;
                    dgvProblemesDetectes.Rows[i].Cells[2].ReadOnly = false;
                }
            }

            dgvProblemesDetectes.ClearSelection();
        }
        /// <summary>
        /// Runs on a worker after the grid is filled. For each row that is not an existing-product
        /// row, it posts ChangerCheckBox, so only existing products show the "take unit from
        /// inventory" checkbox. The InvalidCastException catch skips rows whose column 11 value is
        /// not a string.
        /// </summary>
        private void BouclerDansTblPourCacherCheckBox()
        {
            var valeursCachees = new VmImportProduit { ProblemeDetecte = VmImportProduit.Probleme.doublons };
            for (int i = 0; i < dgvProblemesDetectes.RowCount; i++)
            {
                try
                {
                    if ((string)dgvProblemesDetectes.Rows[i].Cells[11].Value != valeursCachees.ProblemeToString())
                    {
                        DataGridViewTextBoxCell dgvTxtCell = new DataGridViewTextBoxCell();
                        BeginInvoke(new InvokeChangerCheckBox(ChangerCheckBox), i, dgvTxtCell);
                    }
                }
                catch (InvalidCastException)
                {
                }
            }
        }
        /// <summary>
        /// Replaces the checkbox cell in column 6 with a text cell. The row check is needed because
        /// the call is posted, and the grid may have been cleared or refilled with fewer rows in
        /// between, for example by the duplicates filter.
        /// </summary>
        private void ChangerCheckBox(int rowIndex, DataGridViewTextBoxCell dgvTxtCell)
        {
            if (rowIndex >= dgvProblemesDetectes.RowCount)
                return;

            try
            {
                dgvProblemesDetectes.Rows[rowIndex].Cells[6] = dgvTxtCell;
            }
            catch (FormatException)
            {
            }
        }

        /// <summary>
        /// Attaches a continuation to the analysis task. A fault, such as the exception
        /// ValiderFormatFichierExcel throws on a wrong header, only shows an error text. Any other
        /// outcome, including the early return for an empty file, locks the criteria and shows
        /// Yes/No. It then sorts the problems by product id so each duplicate pair sits together;
        /// OrderBy is stable, so the database row stays above its file row. Last it sizes the
        /// virtual grid and applies the row styling.
        /// </summary>
        private void HandleTaskAnalyseFichier(Task task)
        {
            task.ContinueWith(tsk => 
                {
                    if (task.Status == TaskStatus.Faulted)
                    {
                        lblErreursDetectees.BeginInvoke(new Action(() =>
                        {
                            if (Langue.IsAnglais())
                            {
                                lblErreursDetectees.Text = "Errors occured while importing products .";
                            }
                            else
                            {
                                lblErreursDetectees.Text = "Des erreurs sont survenues durant l'importation. ";
                            }
                        }));
                    }
                    else
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            this.btnOui.Visible = true;
                            this.btnNon.Visible = true;
                            this.txtFourn.Enabled = false;
                            this.btnRechercherFourn.Enabled = false;
                            this.rdnCatFichier.Enabled = false;
                            this.rdnPourUneCategorie.Enabled = false;
                            this.rdnPourUneUniteMesure.Enabled = false;
                            this.rdnUniteFichier.Enabled = false;
                            this.txtCategorie.Enabled = false;
                            this.btnRechercherCategorie.Enabled = false;
                            this.txtUm.Enabled = false;
                            this.btnRechercherUm.Enabled = false;
                            this.qitmRecuperationFichier.Enabled = false;
                            if (this.lstProblemesDetectes != null && this.lstProblemesDetectes.Count > 0)
                            {
                                lstProblemesDetectes = lstProblemesDetectes.OrderBy(d => d.IdProduit).ToList();
                                this.dgvProblemesDetectes.Rows.Add(this.lstProblemesDetectes.Count);
                            }
                            this.dgvProblemesDetectes.ClearSelection();
                            // AppliquerFontDoublons and the checkbox pass rely on grid rows
                            // matching lstProblemesDetectes one to one, so they run only after the
                            // row count is set.
                            AppliquerFontDoublons();
                            Task.Run(() => 
                            {
                                BouclerDansTblPourCacherCheckBox();
                            });
                        }));
                    }
                });
        }

        /// <summary>
        /// Rebuilds the grid after the duplicates filter changes. When the filter is checked, both
        /// rows of each duplicate pair are dropped from the shown list; otherwise the shown list is
        /// the full analysis result itself. The list is sorted by product id as after the analysis,
        /// so the order stays pair by pair.
        /// </summary>
        private void RemplirTblErreurDetectes()
        {
            if (this.lstProblemesDetectesFiltre == null)
                return;

            this.dgvProblemesDetectes.Rows.Clear();

            if (this.chkIgnorerDoublons.Checked)
                this.lstProblemesDetectes = this.lstProblemesDetectesFiltre.Where(e => e.ProblemeDetecte != VmImportProduit.Probleme.doublons && e.ProblemeDetecte != VmImportProduit.Probleme.doublonsExcel).ToList();
            else
                this.lstProblemesDetectes = this.lstProblemesDetectesFiltre;
            if (this.lstProblemesDetectes.Count > 0)
            {
                lstProblemesDetectes = lstProblemesDetectes.OrderBy(d => d.IdProduit).ToList();
                this.dgvProblemesDetectes.Rows.Add(this.lstProblemesDetectes.Count);
            }

            this.dgvProblemesDetectes.ClearSelection();
        }

        /// <summary>
        /// First pass, run on a worker task; nothing is written to the database. After the header
        /// check it walks data rows 2 to RowCount, row 1 being the header. It records at most one
        /// problem per row, tested in this order: existing product, unknown category, unknown unit,
        /// empty French description, cost and price both zero. Rows with no product code are
        /// skipped silently and clean rows add nothing, so the list holds only rows that need
        /// attention.
        /// </summary>
        private void AnalyseDuFichierV2()
        {
            // Categories are read fresh from the database here; units come from
            // Singleton.GetInstance.LstMesures.
            var lstCategories = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true);
            Worksheet ws = LireFichierExcel();
            CellRange used_range = ws.GetUsedRange();
            // A false result means an empty header row, and the message has already been shown. A
            // wrong header throws instead, which faults the task.
            if(!ValiderFormatFichierExcel(used_range))
            {
                return;
            }
            string text = string.Empty;
            if (Langue.IsAnglais())
                text = "Content Excel file analysis";
            else
                text = "Analyse du contenu du fichier excel";
            SetQuantite(text);
            SetLblVisible(true);
            SetMax(used_range.RowCount);
            lstProblemesDetectes = new List<VmImportProduit>();
            lstProblemesDetectesFiltre = new List<VmImportProduit>();

            for (int i = 2; i < used_range.RowCount + 1; i++)
            {
                string row = i.ToString();
                if (ws[CODE_DE_PRODUIT + row].Value == null || string.IsNullOrWhiteSpace(ws[CODE_DE_PRODUIT + row].Value.ToString()))
                {
                    PerformStep();
                    continue;
                }
                // Product codes are trimmed, cut to 40 characters and upper-cased before
                // comparison. For example, " ab-12 " becomes "AB-12" and is matched against the
                // upper-cased stored numbers.
                string codeproduit = ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Substring(0, Math.Min(ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Length, 40)).ToUpper();
                var prod = lstProduitsExistant.Find(p => p.NumeroProduit.ToUpper() == codeproduit);

                // When the code is unknown, a non-empty CUP, cut to 45 characters, is tried
                // against the stored CUPs. A supplier code that differs from the product number
                // can still hit an existing product this way.
                if (prod == null && ws[CUP + row].Value != null && !string.IsNullOrWhiteSpace(ws[CUP + row].Value.ToString()))
                {
                    var cup = ws[CUP + row].Value.ToString().Trim().Substring(0, Math.Min(ws[CUP + row].Value.ToString().Trim().Length, 45)).ToUpper();
                    prod = lstProduitsExistant.Find(p => p.Cup.Trim().ToUpper() == cup);
                }

                // An existing product yields two entries that share its IdProduit. The first holds
                // the stored values (doublons, with status and the category and unit codes from
                // the database). The second holds the sheet values (doublonsExcel). Only the first
                // counts as an error and carries the user's unit and conversion choices into the
                // import.
                if (prod != null)
                {
                    var tmpPrbDetec = new VmImportProduit();
                    tmpPrbDetec.LigneExcel = row;
                    tmpPrbDetec.CodeProduit = prod.NumeroProduit;
                    tmpPrbDetec.Description = prod.DescriptionFr;
                    tmpPrbDetec.DescriptionAn = prod.DescriptionAn;
                    var categorieProd = lstCategories.Find(c => c.IdCategorie == prod.IdCategorie);
                    if (categorieProd != null)
                        tmpPrbDetec.Categorie = categorieProd.Code;
                    var mesureProd = Singleton.GetInstance.LstMesures.Find(c => c.Id == prod.IdUniteMesure);
                    if (mesureProd != null)
                        tmpPrbDetec.UM = mesureProd.Code;
                    tmpPrbDetec.StatutDuProduit = (VmImportProduit.Statut)Convert.ToInt16(prod.Actif);
                    tmpPrbDetec.ProblemeDetecte = VmImportProduit.Probleme.doublons;
                    tmpPrbDetec.Cout = prod.Cout;
                    tmpPrbDetec.IdProduit = prod.IdProduit;
                    tmpPrbDetec.Prix = prod.Prix;
                    tmpPrbDetec.NbreUnite = prod.NbreUnite;

                    lstProblemesDetectes.Add(tmpPrbDetec);

                    // Le produit existe deja
                    var tmpPrbDetec2 = new VmImportProduit();
                    tmpPrbDetec2.LigneExcel = row;
                    tmpPrbDetec2.CodeProduit = ws[CODE_DE_PRODUIT + row].Value.ToString().Substring(0, Math.Min(ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Length, 40));
                    tmpPrbDetec2.Description = ws[DESCRIPTION_FR + row].Value.ToString();
                    tmpPrbDetec2.DescriptionAn = ws[DESCRIPTION_EN + row].Value.ToString();
                    tmpPrbDetec2.Categorie = ws[CODE_CATEGORIE + row].Value.ToString();
                    tmpPrbDetec2.UM = ws[CODE_UM + row].Value.ToString();
                    tmpPrbDetec2.ProblemeDetecte = VmImportProduit.Probleme.doublonsExcel;
                    // Methodes.champDouble and champFloat convert the raw cells for display only;
                    // the import parses these cells again on its own.
                    tmpPrbDetec2.Cout = Methodes.champDouble(ws[COUT + row].Value);
                    tmpPrbDetec2.IdProduit = prod.IdProduit;
                    tmpPrbDetec2.Prix = Methodes.champDouble(ws[PRIX_DETAIL + row].Value);
                    tmpPrbDetec2.NbreUnite = Methodes.champFloat(ws[NBRE_UNITE + row].Value);
                    tmpPrbDetec2.StatutDuProduit = VmImportProduit.Statut.aucun;
                    lstProblemesDetectes.Add(tmpPrbDetec2);
                    PerformStep();
                    continue;
                }
                else
                {
                    // The category is resolved only when it is taken from the file. The text may
                    // be the category code or its French or English description, compared
                    // upper-case.
                    if (rdnCatFichier.Checked)
                    {
                        string categorie = null;
                        if (ws[CODE_CATEGORIE + row].Value != null)
                            categorie = ws[CODE_CATEGORIE + row].Value.ToString().ToUpper();

                        Categories cat = null;
                        if(!string.IsNullOrWhiteSpace(categorie))
                            cat = lstCategories.Find(c => c.Code.ToUpper() == categorie || c.DescriptionFr.ToUpper() == categorie || c.DescriptionAn.ToUpper() == categorie);
                        if (cat == null)
                        {
                            VmImportProduit tmpPrbDetec = new VmImportProduit();
                            tmpPrbDetec.LigneExcel = row;
                            tmpPrbDetec.CodeProduit = ws[CODE_DE_PRODUIT + row].Value.ToString().Substring(0, Math.Min(ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Length, 40));
                            if (ws[DESCRIPTION_FR + row].Value != null)
                                tmpPrbDetec.Description = ws[DESCRIPTION_FR + row].Value.ToString();
                            if (ws[DESCRIPTION_EN + row].Value != null)
                                tmpPrbDetec.DescriptionAn = ws[DESCRIPTION_EN + row].Value.ToString();
                            if (ws[CODE_CATEGORIE + row].Value != null)
                                tmpPrbDetec.Categorie = ws[CODE_CATEGORIE + row].Value.ToString();
                            tmpPrbDetec.ProblemeDetecte = VmImportProduit.Probleme.categorieInvalide;

                            lstProblemesDetectes.Add(tmpPrbDetec);
                            PerformStep();
                            continue;
                        }                        
                    }
                    // The unit is resolved the same way when taken from the file. This test does
                    // not consult the default unit field, so a row listed here as umInvalide can
                    // still be imported with that default unit.
                    if (rdnUniteFichier.Checked)
                    {
                        string strUm = null;
                        if(ws[CODE_UM + row].Value != null)
                            strUm = ws[CODE_UM + row].Value.ToString().ToUpper();

                        Mesure um = null;
                        if (!string.IsNullOrWhiteSpace(strUm))
                            um = Singleton.GetInstance.LstMesures.Find(c => c.Code.ToUpper() == strUm || c.Description.ToUpper() == strUm || c.DescriptionAn.ToUpper() == strUm);
                        if (um == null)
                        {
                            VmImportProduit tmpPrbDetec = new VmImportProduit();
                            tmpPrbDetec.LigneExcel = row;
                            tmpPrbDetec.CodeProduit = ws[CODE_DE_PRODUIT + row].Value.ToString().Substring(0, Math.Min(ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Length, 40));
                            if (ws[DESCRIPTION_FR + row].Value != null)
                                tmpPrbDetec.Description = ws[DESCRIPTION_FR + row].Value.ToString();
                            if (ws[DESCRIPTION_EN + row].Value != null)
                                tmpPrbDetec.DescriptionAn = ws[DESCRIPTION_EN + row].Value.ToString();
                            if (ws[CODE_UM + row].Value != null)
                                tmpPrbDetec.UM = ws[CODE_UM + row].Value.ToString();
                            tmpPrbDetec.ProblemeDetecte = VmImportProduit.Probleme.umInvalide;

                            lstProblemesDetectes.Add(tmpPrbDetec);
                            PerformStep();
                            continue;
                        }
                    }                   
                    string description;
                    if (ws[DESCRIPTION_FR + row].Value == null)
                        description = string.Empty;
                    else
                        description = ws[DESCRIPTION_FR + row].Value.ToString();

                    // An empty or blank French description is an error even when an English one
                    // exists. The import uses the French text as the fallback for English, not the
                    // reverse.
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        VmImportProduit tmpPrbDetec = new VmImportProduit();
                        tmpPrbDetec.LigneExcel = row;
                        tmpPrbDetec.CodeProduit = ws[CODE_DE_PRODUIT + row].Value.ToString().Substring(0, Math.Min(ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Length, 40));
                        tmpPrbDetec.Categorie = ws[CODE_CATEGORIE + row].Value.ToString();
                        tmpPrbDetec.UM = ws[CODE_UM + row].Value.ToString();
                        tmpPrbDetec.ProblemeDetecte = VmImportProduit.Probleme.descriptionVide;

                        lstProblemesDetectes.Add(tmpPrbDetec);

                        PerformStep();
                        continue;
                    }
                    // Price and cost text is normalised before parsing with the invariant culture:
                    // commas become dots and dollar signs are removed, so "12,50 $" parses as
                    // 12.5. Text that still fails to parse leaves the value at 0.
                    double tmdpPrix = 0;
                    if (ws[PRIX_DETAIL + row].Value == null)
                        tmdpPrix = 0;
                    else
                    {
                        try
                        {
                            tmdpPrix = Convert.ToDouble(ws[PRIX_DETAIL + row].Value.ToString().Replace(',', '.').Replace("$", ""), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        }
                        catch (Exception) { }
                    }
                    double tmdpCout = 0;
                    if (ws[COUT + row].Value == null)
                        tmdpCout = 0;
                    else
                    {
                        try
                        {
                            tmdpCout = Convert.ToDouble(ws[COUT + row].Value.ToString().Replace(',', '.').Replace("$", ""), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        }
                        catch (Exception) { }
                    }

                    // Rows with both values at zero are flagged. PDSF is not considered here,
                    // although the import can derive cost and price from it.
                    if (tmdpCout == 0 && tmdpPrix == 0)
                    {
                        VmImportProduit tmpPrbDetec = new VmImportProduit();
                        tmpPrbDetec.LigneExcel = row;
                        tmpPrbDetec.CodeProduit = ws[CODE_DE_PRODUIT + row].Value.ToString().Substring(0, Math.Min(ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Length, 40));
                        if (ws[DESCRIPTION_FR + row].Value != null)
                            tmpPrbDetec.Description = ws[DESCRIPTION_FR + row].Value.ToString();
                        if (ws[DESCRIPTION_EN + row].Value != null)
                            tmpPrbDetec.DescriptionAn = ws[DESCRIPTION_EN + row].Value.ToString();
                        if (ws[CODE_CATEGORIE + row].Value != null)
                            tmpPrbDetec.Categorie = ws[CODE_CATEGORIE + row].Value.ToString();
                        if (ws[CODE_UM + row].Value != null)
                            tmpPrbDetec.UM = ws[CODE_UM + row].Value.ToString();
                        if (tmdpCout > 0)
                            tmpPrbDetec.Cout = tmdpCout;
                        else if (tmdpPrix > 0)
                            tmpPrbDetec.Prix = tmdpPrix;
                        tmpPrbDetec.ProblemeDetecte = VmImportProduit.Probleme.coutEtPrixAZero;

                        lstProblemesDetectes.Add(tmpPrbDetec);
                        PerformStep();
                        continue;
                    }
                }
                PerformStep();
            }

            // doublonsExcel entries are left out of the count, so each duplicate pair counts once.
            string nbreError;
            if (Langue.IsAnglais())
            {
                nbreError = "Detected errors : " + lstProblemesDetectes.Where(p => p.ProblemeDetecte != VmImportProduit.Probleme.doublonsExcel).Count().ToString();
                text = "Analyzed file - Do you want to import the contents of the excel file?";
            }
            else
            {
                nbreError = "Erreurs détectées : " + lstProblemesDetectes.Where(p => p.ProblemeDetecte != VmImportProduit.Probleme.doublonsExcel).Count().ToString();
                text = "Fichier analysé - Voulez-vous importer le contenu du fichier excel?";
            }

            // The full result becomes the filter's source list; chkIgnorerDoublons later derives
            // lstProblemesDetectes from it.
            lstProblemesDetectesFiltre = lstProblemesDetectes;

            SetQuantite(text);
            SetErreurDetecte(nbreError);
        }

        /// <summary>
        /// Second pass, run on a worker task after the user confirms. It re-reads the sheet,
        /// repeats the category, unit and description checks and skips failing rows, then derives
        /// missing cost and price. It then updates an existing product (only when
        /// chkImporterDoublons is checked) or inserts a new product with its first stock row and
        /// inventory movement. lstProduitsEtiquettes receives the product number of every row
        /// written, for label printing afterwards. One parameterised command on its own connection
        /// runs the direct SQL, and a second connection (cmd) is handed to the entity helpers.
        /// </summary>
        private void ImporterFichierV2(ref List<string> lstProduitsEtiquettes)
        {
            var lstCategories = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true);
            // Commits a pending cell edit, so the last change to a duplicate's checkbox or
            // conversion reaches lstProblemesDetectes through CellValuePushed before it is read
            // below.
            if (this.dgvProblemesDetectes.IsCurrentCellDirty)
                this.dgvProblemesDetectes.EndEdit();
            // Sets the culture of the thread running this pass to en-US. Culture-dependent
            // conversions on this thread, such as the decimal-to-text old values recorded below,
            // then use a dot.
            Application.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
            // The supplier was checked before the analysis started. Its number is bound once to
            // @fourn and written to every stock row.
            var f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFourn.Text.Trim());
            var lstMargeEscEntente = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseur(f.IdFournisseur, null, null, true);
            var lstUniteAchat = Singleton.GetInstance.GetDatabase.GetUniteAchat.GetListeUniteAchat();
            int prochainIdProdCree = GetProchainIdProduit();
            var lstCodeProduitCree = new List<string>();
            var catDifferentes = string.Empty;
            Entites.Parametre.Configuration config = new Entites.Parametre.Configuration((string)null, (string)null, true);

            var connect = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true));

            var command = new MySqlConnector.MySqlCommand();
            command.Connection = connect;
            // Parameters are declared once and only their values change from row to row. A value
            // set for one row stays bound for the next, so each branch must set every parameter
            // its statements read.
            command.Parameters.Add("@codeProduit", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@actif", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@style", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@couleur", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@collection", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@descripAn", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@marqueFr", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@marqueAn", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@um", MySqlConnector.MySqlDbType.Int32);
            command.Parameters.Add("@longueur", MySqlConnector.MySqlDbType.Float);
            command.Parameters.Add("@largeur", MySqlConnector.MySqlDbType.Float);
            command.Parameters.Add("@nbreUnite", MySqlConnector.MySqlDbType.Decimal);
            command.Parameters.Add("@emballage", MySqlConnector.MySqlDbType.Int32);
            command.Parameters.Add("@total", MySqlConnector.MySqlDbType.Decimal);
            command.Parameters.Add("@boiteParPalette", MySqlConnector.MySqlDbType.Decimal);
            command.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Double);
            command.Parameters.Add("@prix", MySqlConnector.MySqlDbType.Double);
            command.Parameters.Add("@url", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@cat", MySqlConnector.MySqlDbType.Int32);
            command.Parameters.Add("@boite", MySqlConnector.MySqlDbType.Int16);
            command.Parameters.Add("@cup", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32);
            command.Parameters.Add("@fourn", MySqlConnector.MySqlDbType.String).Value = f.Numero;
            command.Parameters.Add("@prix1", MySqlConnector.MySqlDbType.Float);
            command.Parameters.Add("@prix2", MySqlConnector.MySqlDbType.Float);
            command.Parameters.Add("@prix3", MySqlConnector.MySqlDbType.Float);
            command.Parameters.Add("@codeSolvaria", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@descripAcombaFr", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@descripAcombaAn", MySqlConnector.MySqlDbType.String);
            command.Parameters.Add("@provision", MySqlConnector.MySqlDbType.Double);
            command.Parameters.Add("@dernierCout", MySqlConnector.MySqlDbType.Double);
            command.Parameters.Add("@coutMoyen", MySqlConnector.MySqlDbType.Double);
            command.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = Auth.Usager.Id;
            command.Parameters.Add("@dateCreation", MySqlConnector.MySqlDbType.DateTime);
            command.Parameters.Add("@numStock", MySqlConnector.MySqlDbType.Int32);
            command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = Singleton.GetInstance.SuccursaleActive.numero;
            // These values are fixed for the whole import: the branch, and three codes written
            // into every mouvementinv row. @creer goes with new stock rows and @modifier with
            // updated ones.
            command.Parameters.Add("@prov", MySqlConnector.MySqlDbType.Int16).Value = 13;
            command.Parameters.Add("@creer", MySqlConnector.MySqlDbType.Int16).Value = 0;
            command.Parameters.Add("@modifier", MySqlConnector.MySqlDbType.Int16).Value = 1;
            command.Parameters.Add("@epaisseur", MySqlConnector.MySqlDbType.Decimal);
            command.Parameters.Add("@poid", MySqlConnector.MySqlDbType.Decimal);
            command.Parameters.Add("@umPoid", MySqlConnector.MySqlDbType.Int16);
            command.Parameters.Add("@PDSF", MySqlConnector.MySqlDbType.Decimal);
            command.Connection.Open();

            // Default unit used when the file's unit is unknown, looked up by code or description.
            var um = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParCodeOuDescrip(this.txtUmDefaut.Text.Trim());

            // With a forced category, only the category side is upper-cased in the comparison. The
            // text box is upper-case through CharacterCasing, which is what makes the two sides
            // comparable.
            Categories categorie;
            if (this.rdnPourUneCategorie.Checked)
                categorie = lstCategories.Find(c => c.Code.ToUpper() == this.txtCategorie.Text.Trim() || c.DescriptionAn.ToUpper() == this.txtCategorie.Text.Trim() || c.DescriptionFr.ToUpper() == this.txtCategorie.Text.Trim());
            else
                categorie = null;
            // A forced unit is resolved once and used for every row; with units from the file,
            // mesure is reassigned per row below.
            Mesure mesure;
            if (this.rdnPourUneUniteMesure.Checked)
                mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParCodeOuDescrip(this.txtUm.Text.Trim());
            else
                mesure = null;

            Worksheet ws = LireFichierExcel();
            CellRange used_range = ws.GetUsedRange();

            // Same outcome as in the analysis: an empty header returns, and a wrong header throws
            // and faults the task.
            if (!ValiderFormatFichierExcel(used_range))
            {
                return;
            }
            string text = string.Empty;
            if (Langue.IsAnglais())
                text = "Importation in progress";
            else
                text = "Importation en cours";
            SetQuantite(text);
            SetQuantite(text);
            SetMax(used_range.RowCount);
            // Second connection, kept open for the whole loop, for the helpers that take a
            // command, such as the stock and change-record classes.
            var conn = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true));

            var cmd = new MySqlConnector.MySqlCommand();
            cmd.Connection = conn;
            cmd.Connection.Open();

            // Data rows start at 2, as in the analysis.
            for (int i = 2; i < used_range.RowCount + 1; i++)
            {

                string row = i.ToString();
                if (ws[CODE_DE_PRODUIT + row].Value == null || string.IsNullOrWhiteSpace(ws[CODE_DE_PRODUIT + row].Value.ToString()))
                {
                    PerformStep();
                    continue;
                }
                // Category from the file. A row whose category is unknown is skipped, matching the
                // categorieInvalide entry the analysis showed for it.
                if (rdnCatFichier.Checked)
                {
                    string categString = ws[CODE_CATEGORIE + row].Value.ToString().ToUpper();
                    categorie = lstCategories.Find(c => c.Code.ToUpper() == categString || c.DescriptionFr.ToUpper() == categString || c.DescriptionAn.ToUpper() == categString);
                    if (categorie == null)
                    {
                        PerformStep();
                        continue;
                    }
                }
                // Unit from the file, falling back to the default unit; the row is skipped only
                // when both are missing. For example, an unknown file unit with a valid default
                // unit is imported with the default.
                if (rdnUniteFichier.Checked)
                {
                    string strUm = ws[CODE_UM + row].Value.ToString().ToUpper();
                    mesure = Singleton.GetInstance.LstMesures.Find(c => c.Code.ToUpper() == strUm || c.Description.ToUpper() == strUm || c.DescriptionAn.ToUpper() == strUm);
                    if (mesure == null && um == null)
                    {
                        PerformStep();
                        continue;
                    }
                    else if (mesure == null && um != null)
                        mesure = um;
                }

                // Descriptions are stored upper-case, and an empty English description takes the
                // French one.
                string description;
                if (ws[DESCRIPTION_FR + row].Value == null)
                    description = string.Empty;
                else
                    description = ws[DESCRIPTION_FR + row].Value.ToString().ToUpper();
                string descripAn;
                if (ws[DESCRIPTION_EN + row].Value == null)
                    descripAn = description;
                else
                    descripAn = ws[DESCRIPTION_EN + row].Value.ToString().ToUpper();

                if (string.IsNullOrWhiteSpace(description))
                {
                    PerformStep();
                    continue;
                }
                if (string.IsNullOrWhiteSpace(descripAn))
                    descripAn = description;

                // Parsed like in the analysis, commas to dots and dollar signs removed, but only
                // FormatException is caught here.
                decimal prix = new decimal();
                if (ws[PRIX_DETAIL + row].Value == null)
                    prix = 0;
                else
                {
                    try
                    {
                        prix = Convert.ToDecimal(ws[PRIX_DETAIL + row].Value.ToString().Replace(',', '.').Replace("$", ""), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                // Rounded to two places away from zero: 12.345 becomes 12.35 and 12.344 becomes
                // 12.34.
                prix = Math.Round(prix, 2, MidpointRounding.AwayFromZero);
                decimal cout = new decimal();
                if (ws[COUT + row].Value == null)
                    cout = 0;
                else
                {
                    try
                    {
                        cout = Convert.ToDecimal(ws[COUT + row].Value.ToString().Replace(',', '.').Replace("$", ""), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                cout = Math.Round(cout, 2, MidpointRounding.AwayFromZero);
                // PDSF is parsed and rounded like the price; it drives the cost and price
                // derivation below.
                decimal pdsf = 0;
                if (ws[PDSF + row].Value == null)
                    pdsf = 0;
                else
                {
                    try
                    {
                        pdsf = Convert.ToDecimal(ws[PDSF + row].Value.ToString().Replace(',', '.').Replace("$", ""), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                pdsf = Math.Round(pdsf, 2, MidpointRounding.AwayFromZero);
                // Same code normalisation as in the analysis, so both passes match the same
                // existing products.
                var codeproduit = ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Substring(0, Math.Min(ws[CODE_DE_PRODUIT + row].Value.ToString().Trim().Length, 40)).ToUpper();
                // A code already created earlier in this run is skipped. lstProduitsExistant is
                // not refreshed during the loop, so without this check a second sheet row with the
                // same code would insert a second product.
                if(lstCodeProduitCree.Exists(p => p == codeproduit))
                {
                    continue;
                }

                var prod = lstProduitsExistant.Find(p => p.NumeroProduit.ToUpper() == codeproduit);
                if (prod == null && ws[CUP + row].Value != null && !string.IsNullOrWhiteSpace(ws[CUP + row].Value.ToString()))
                {
                    var cupRecherche = ws[CUP + row].Value.ToString().Trim().Substring(0, Math.Min(ws[CUP + row].Value.ToString().Trim().Length, 45)).ToUpper();
                    prod = lstProduitsExistant.Find(p => p.Cup.Trim().ToUpper() == cupRecherche);
                }

                // Existing products are written only when the user chose to update them through
                // chkImporterDoublons; otherwise the row is left untouched.
                if (prod != null && !this.chkImporterDoublons.Checked)
                {
                    PerformStep();
                    continue;
                }

                string collec;
                if (ws[COLLECTION + row].Value == null)
                    collec = string.Empty;
                else
                    collec = ws[COLLECTION + row].Value.ToString().ToUpper();
                string style;
                if (ws[STYLE + row].Value == null)
                    style = string.Empty;
                else
                    style = ws[STYLE + row].Value.ToString().ToUpper();
                string couleur;
                if (ws[COULEUR + row].Value == null)
                    couleur = string.Empty;
                else
                    couleur = ws[COULEUR + row].Value.ToString().ToUpper();
                string marqueFr;
                if (ws[MARQUE_PRIVEE_FR + row].Value == null)
                    marqueFr = string.Empty;
                else
                    marqueFr = ws[MARQUE_PRIVEE_FR + row].Value.ToString().ToUpper();
                string marqueAn;
                if (ws[MARQUE_PRIVEE_EN + row].Value == null)
                    marqueAn = string.Empty;
                else
                    marqueAn = ws[MARQUE_PRIVEE_EN + row].Value.ToString().ToUpper();
                string nomSolvaria;
                if (ws[NOM_ABREGE + row].Value == null)
                    nomSolvaria = string.Empty;
                else
                    nomSolvaria = ws[NOM_ABREGE + row].Value.ToString().ToUpper();
                // The flags are true only for the exact text OUI after upper-casing. With the
                // shorter template these cells are empty, so nomSolvaria stays empty and both
                // flags stay false.
                bool conceptF = false;
                if (ws[CONCEPT_F + row].Value != null && ws[CONCEPT_F + row].Value.ToString().ToUpper() == "OUI")
                    conceptF = true;
                bool horsProg = false;
                if (ws[HORS_PROGRAMME + row].Value != null && ws[HORS_PROGRAMME + row].Value.ToString().ToUpper() == "OUI")
                    horsProg = true;
                // Dimensions and quantities are parsed with commas turned to dots. Unlike prices,
                // dollar signs are not removed and the values are not rounded.
                double longueur = new double();
                if (ws[LONGUEUR + row].Value == null)
                    longueur = 0f;
                else
                {
                    try
                    {
                        longueur = Convert.ToDouble(ws[LONGUEUR + row].Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }                   
                }
                double largeur = new double();
                if (ws[LARGEUR + row].Value == null)
                    largeur = 0;
                else
                {
                    try
                    {
                        largeur = Convert.ToDouble(ws[LARGEUR + row].Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                decimal nbreUnite = new decimal();
                if (ws[NBRE_UNITE + row].Value == null)
                    nbreUnite = 0;
                else
                {
                    try
                    {
                        nbreUnite = Convert.ToDecimal(ws[NBRE_UNITE + row].Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                decimal total = new decimal();
                if (ws[QTE_TOTAL + row].Value == null)
                    total = 0;
                else
                {
                    try
                    {
                        total = Convert.ToDecimal(ws[QTE_TOTAL + row].Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                double boiteParPalette = new double();
                if (ws[BOITE_PAR_PALETTE + row].Value == null)
                    boiteParPalette = 0;
                else
                {
                    try
                    {
                        boiteParPalette = Convert.ToDouble(ws[BOITE_PAR_PALETTE + row].Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                string url;
                if (ws[URL + row].Value == null)
                    url = string.Empty;
                else
                    url = ws[URL + row].Value.ToString();

                // The "is sold" text maps to boite_complete: an empty cell or N/A gives 0, "À LA
                // BOÎTE" or "TO THE BOX" gives 1, and "EN MULTIPLE DE" or "IN MULTIPLES OF" gives
                // 2. Any other text also gives 0; the text must match exactly after upper-casing,
                // accents included.
                string soldeA;
                if (ws[SE_VEND_ + row].Value == null)
                    soldeA = "N/A".ToUpper();
                else
                    soldeA = ws[SE_VEND_ + row].Value.ToString().ToUpper();
                int boite = 0;
                switch (soldeA)
                {
                    case "N/A":
                        boite = 0;
                        break;
                    case "À LA BOÎTE":
                    case "TO THE BOX":
                        boite = 1;
                        break;
                    case "EN MULTIPLE DE":
                    case "IN MULTIPLES OF":
                        boite = 2;
                        break;
                    default:
                        break;
                }

                // The CUP is stored as given, while the duplicate lookup above uses its trimmed,
                // 45-character, upper-case form.
                string cup;
                if (ws[CUP + row].Value == null)
                    cup = string.Empty;
                else
                    cup = ws[CUP + row].Value.ToString();
                decimal epaisseur = new decimal();
                if (ws[EPAISSEUR + row].Value == null)
                    epaisseur = 0;
                else
                {
                    try
                    {
                        epaisseur = Convert.ToDecimal(ws[EPAISSEUR + row].Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                }
                decimal poid = new decimal();
                if (ws[POID + row].Value == null)
                    poid = 0;
                else
                {
                    try
                    {
                        poid = Convert.ToDecimal(ws[POID + row].Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch (FormatException) { }
                } 
                // Weight unit text maps to 0 for LB, 1 for OZ, 2 for KG and 3 for G; any other
                // text, or an empty cell, stores null.
                string strPoidUm;
                if (ws[POID_UM + row].Value == null)
                    strPoidUm = null;
                else
                    strPoidUm = ws[POID_UM + row].Value.ToString().ToUpper();
                int? poidUm = null;
                switch (strPoidUm)
                {
                    case "LB":
                        poidUm = 0;
                        break;
                    case "OZ":
                        poidUm = 1;
                        break;
                    case "KG":
                        poidUm = 2;
                        break;
                    case "G":
                        poidUm = 3;
                        break;
                    default:
                        break;
                }


                // Prices 1 to 3 go through Methodes.champFloat and stay 0 when the cell is empty.
                float prix1 = 0;
                if (ws[PRIX1 + row].Value != null)
                    prix1 = Methodes.champFloat(ws[PRIX1 + row].Value.ToString());
                float prix2 = 0;
                if (ws[PRIX2 + row].Value != null)
                    prix2 = Methodes.champFloat(ws[PRIX2 + row].Value.ToString());
                float prix3 = 0;
                if (ws[PRIX3 + row].Value != null)
                    prix3 = Methodes.champFloat(ws[PRIX3 + row].Value.ToString());

                // Packaging text is matched against the French or English description of the
                // purchase units. The stored value is the unit's id, or 0 when nothing matches.
                int emballage = 0;
                if (!string.IsNullOrWhiteSpace(ws[EMBALLAGE + row].Value.ToString()))
                {
                    string strEmballage = ws[EMBALLAGE + row].Value.ToString().ToUpper();
                    var uAchat = lstUniteAchat.Find(e => e.descriptionFr.ToUpper() == strEmballage || e.descriptionAn.ToUpper() == strEmballage);
                    if (uAchat != null)
                        emballage = uAchat.id;
                }

                // These values depend on the reservation mode of the category resolved above.
                // coutMoyen equals the cost only for reserveQteDisponible, and numStock is 1 only
                // for genereStock. Both are used only when a new product is inserted.
                decimal coutMoyen = 0;
                if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                    coutMoyen = cout;

                int numStock = 0;
                if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                    numStock = 1;

                // The agreement must match the category and the manufacturer. For an existing
                // product the manufacturer is the stored one (empty when none); for a new product
                // it is empty text.
                var entente = ententesPrixFournisseur.Find(p => p.IdCategorie == categorie.IdCategorie && p.Fabricant == (prod != null ? prod.Fabricant ?? string.Empty : string.Empty));
                // Worked example with PDSF 100, EscPrix 0.30 and EscAdditionnel 0.10: 100 − 30.00
                // = 70.00, then 70.00 − 7.00 = 63.00 becomes the cost. A result of 0 or less
                // leaves the cost at 0, and a cost given in the sheet is never replaced.
                if (cout == 0 && pdsf > 0 )
                {
                    // On escompte le prix de détail (PDSF) pour deviner le coût
                    if (entente != null)
                    {
                        if (entente.EscPrix > 0)
                        {
                            decimal tmp = pdsf - Math.Round(pdsf * (decimal)entente.EscPrix, 2, MidpointRounding.AwayFromZero);
                            if (entente.EscAdditionnel > 0)
                                tmp -= Math.Round(tmp * (decimal)entente.EscAdditionnel, 2, MidpointRounding.AwayFromZero);
                            if(tmp > 0)
                                cout = tmp;
                        }                            
                    }
                }
                // Continuing the example with MajCout 0.50: 63.00 × 1.50 = 94.50 becomes the
                // price. A price given in the sheet is never replaced.
                if (prix == 0 && cout > 0)
                {
                    // On majore le coût pour deviner le prix
                    if (entente != null)
                    {
                        if (entente.MajCout != null && entente.MajCout > 0)
                            prix = Math.Round(cout * ((decimal)entente.MajCout + 1), 2, MidpointRounding.AwayFromZero);
                    }
                }
                // Without a usable markup, the PDSF itself becomes the price. For example, PDSF
                // 100 with no agreement gives cost 0 and price 100.
                if(prix == 0 && pdsf > 0)
                {
                    prix = pdsf;
                }
                // Last fallback, reached only with no price, no PDSF and a positive cost; the
                // result depends on the category's CalculProfit.
                if (prix == 0 && cout > 0)
                {
                    // Dans le cas ou fabricant et/ou catégorie non trouvé dans les ententes avec les fabricants
                    prix = Methodes.CalculDetail(cout, categorie.CalculProfit, 0, null);
                }                

                // Update path. The analysis entry for this product supplies the user's choices.
                // The database-side entry (doublons) is tried first, because only its checkbox and
                // conversion cells are editable.
                if (prod != null)
                {
                    // Prendre les informations du produit existant
                    var probDetec2 = lstProblemesDetectesFiltre.Find(p => p.IdProduit == prod.IdProduit && p.ProblemeDetecte == VmImportProduit.Probleme.doublons);
                    // Falls back to any entry with this product id. The list comes from the
                    // analysis, so the product must have been found there for probDetec2 to exist.
                    if (probDetec2 == null)
                    {
                        probDetec2 = lstProblemesDetectesFiltre.Find(p => p.IdProduit == prod.IdProduit);
                    }
                    // The product's stored category replaces the one resolved from the sheet or
                    // form, so the stock branch below follows the category the product already
                    // has. The UPDATE never changes the category.
                    categorie = lstCategories.Find(c => c.IdCategorie == prod.IdCategorie);
                    command.Parameters["@style"].Value = style;
                    command.Parameters["@couleur"].Value = couleur;
                    command.Parameters["@collection"].Value = collec;
                    command.Parameters["@descrip"].Value = description;
                    command.Parameters["@descripAn"].Value = descripAn;
                    command.Parameters["@marqueFr"].Value = marqueFr;
                    command.Parameters["@marqueAn"].Value = marqueAn;
                    // With PrendreUmInv checked, the stored unit is kept; otherwise the unit
                    // resolved for this row is written.
                    if(!probDetec2.PrendreUmInv)
                        command.Parameters["@um"].Value = mesure.Id;
                    else
                        command.Parameters["@um"].Value = prod.IdUniteMesure;
                    command.Parameters["@emballage"].Value = emballage;
                    command.Parameters["@longueur"].Value = longueur;
                    command.Parameters["@largeur"].Value = largeur;
                    command.Parameters["@nbreUnite"].Value = nbreUnite;
                    command.Parameters["@total"].Value = total;
                    command.Parameters["@boiteParPalette"].Value = boiteParPalette;
                    command.Parameters["@url"].Value = url;
                    command.Parameters["@prix1"].Value = prix1;
                    command.Parameters["@prix2"].Value = prix2;
                    command.Parameters["@prix3"].Value = prix3;
                    command.Parameters["@codeSolvaria"].Value = null;
                    command.Parameters["@epaisseur"].Value = epaisseur;
                    command.Parameters["@poid"].Value = poid;
                    command.Parameters["@umPoid"].Value = poidUm;
                    command.Parameters["@PDSF"].Value = pdsf;
                    command.Parameters["@boite"].Value = boite;
                    command.Parameters["@cup"].Value = cup;
                    command.Parameters["@idProd"].Value = prod.IdProduit;

                    // Cost and price are divided by the duplicate's conversion factor before being
                    // written to stock; for example, cost 63.00 with Conversion 2 stores 31.5.
                    // CellValuePushed turns entered factors of 0 or less into 1.
                    cout = cout / Convert.ToDecimal(probDetec2.Conversion);
                    prix = prix / Convert.ToDecimal(probDetec2.Conversion);

                    command.Parameters["@cout"].Value = cout;
                    command.Parameters["@prix"].Value = prix;

                    // Two UPDATE variants. With "except descriptions" checked, descriptions and
                    // private-brand names are left out; otherwise they are overwritten as well.
                    // Neither variant sets categorieproduit.
                    if (chkNePasEcraserDescription.Checked)
                    {
                        command.CommandText = "update produit set "
                            + "unitemesureproduit = @um, url = @url, cup = @cup, boite_complete = @boite, /*categorieproduit = @cat,*/ "
                            + "style = @style, couleur = @couleur, longueur = @longueur, largeur = @largeur, prix1 = @prix1, prix2 = @prix2, prix3 = @prix3, "
                            + "collection = @collection, idunite_achat = @emballage, code_solvaria = @codeSolvaria, poid = @poid, um_poid = @umPoid, epaisseur = @epaisseur, pdsf = @PDSF where id = @idProd;";
                    }
                    else
                    {
                        command.CommandText = "update produit set descriptionfr = @descrip, descriptionan = @descripAn, marquepriveefr = @marqueFr, marquepriveean = @marqueAn, "
                            + "unitemesureproduit = @um, url = @url, cup = @cup, boite_complete = @boite, /*categorieproduit = @cat,*/ "
                            + "style = @style, couleur = @couleur, longueur = @longueur, largeur = @largeur, prix1 = @prix1, prix2 = @prix2, prix3 = @prix3, "
                            + "collection = @collection, idunite_achat = @emballage, code_solvaria = @codeSolvaria, poid = @poid, um_poid = @umPoid, epaisseur = @epaisseur, pdsf = @PDSF where id = @idProd;";
                        // When this site is the grouping head office with product sync on, each
                        // changed description records the product's previous value in a change
                        // row. An existing change row of that type is updated; otherwise a new one
                        // is inserted. The comparison is upper-case against the values held in
                        // lstProduitsExistant.
                        if(Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement)
                        {
                            if(prod.DescriptionFr.ToUpper() != description.ToUpper())
                            {
                                var chgmt = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvariaChangement(cmd, prod.IdProduit, (int)ProduitSolvariaChangement.TypeChangement.DescriptionFr);
                                if (chgmt != null)
                                {
                                    chgmt.AncienneValeur = prod.DescriptionFr;
                                    chgmt.Update(cmd);
                                }
                                else
                                {
                                    chgmt = new ProduitSolvariaChangement(prod.IdProduit, prod.DescriptionFr, ProduitSolvariaChangement.TypeChangement.DescriptionFr);
                                    chgmt.Insert(cmd);
                                }
                            }

                            if (prod.DescriptionAn.ToUpper() != descripAn.ToUpper())
                            {
                                var chgmt = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvariaChangement(cmd, prod.IdProduit, (int)ProduitSolvariaChangement.TypeChangement.DescriptionAn);
                                if (chgmt != null)
                                {
                                    chgmt.AncienneValeur = prod.DescriptionAn;
                                    chgmt.Update(cmd);
                                }
                                else
                                {
                                    chgmt = new ProduitSolvariaChangement(prod.IdProduit, prod.DescriptionAn, ProduitSolvariaChangement.TypeChangement.DescriptionAn);
                                    chgmt.Insert(cmd);
                                }
                            }
                        }                        
                    }
                    // Same change recording for boxes per pallet and unit, done whether or not
                    // descriptions are overwritten. The unit compared is the one the UPDATE will
                    // write.
                    if(Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement)
                    {
                        if (Convert.ToDecimal(boiteParPalette) != prod.BoiteParPalette)
                        {
                            var chgmt = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvariaChangement(cmd, prod.IdProduit, (int)ProduitSolvariaChangement.TypeChangement.BoiteParPalette);
                            if (chgmt != null)
                            {
                                chgmt.AncienneValeur = prod.BoiteParPalette.ToString();
                                chgmt.Update(cmd);
                            }
                            else
                            {
                                chgmt = new ProduitSolvariaChangement(prod.IdProduit, prod.BoiteParPalette.ToString(), ProduitSolvariaChangement.TypeChangement.BoiteParPalette);
                                chgmt.Insert(cmd);
                            }
                        }

                        int idProdUm;
                        if (!probDetec2.PrendreUmInv)
                            idProdUm = mesure.Id;
                        else
                            idProdUm = prod.IdUniteMesure;

                        if (prod.IdUniteMesure != idProdUm)
                        {
                            var chgmt = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvariaChangement(cmd, prod.IdProduit, (int)ProduitSolvariaChangement.TypeChangement.UniteMesure);
                            if (chgmt != null)
                            {
                                chgmt.AncienneValeur = prod.IdUniteMesure.ToString();
                                chgmt.Update(cmd);
                            }
                            else
                            {
                                chgmt = new ProduitSolvariaChangement(prod.IdProduit, prod.IdUniteMesure.ToString(), ProduitSolvariaChangement.TypeChangement.UniteMesure);
                                chgmt.Insert(cmd);
                            }
                        }
                    }
                    
                    // The product UPDATE runs after the change rows are written, so those rows
                    // keep the value from before this import.
                    command.ExecuteNonQuery();

                    // Products whose category has a reservation mode, and master products, get all
                    // their stock rows updated with the new cost and price, plus one modification
                    // movement on their latest stock row. Other products get a new stock row
                    // instead. That row takes its transport provision and last cost from the
                    // previous latest stock row (0 when there is none), and a creation movement is
                    // tied to it through last_insert_id().
                    if (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || prod.EstUnProduitMaster)
                        command.CommandText = "update stock set coutachat = @cout, prixdetail = @prix, fournisseur = @fourn, nbre_unite = @nbreUnite, contenant_total = @total, boite_par_palette = @boiteParPalette where idproduit = @idProd;" +
                            "insert into mouvementinv values(null,@idProd,(select stck.id from stock as stck where stck.idproduit = @idProd order by stck.id desc limit 1),@idUser,@idSucc,localtime(),'','',0,@prov,@modifier,0,0,0,@cout,0);";
                    else
                    {
                        var dernierStock = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(cmd, prod.IdProduit);
                        if (dernierStock != null)
                        {
                            command.Parameters["@provision"].Value = dernierStock.prixTransport;
                            command.Parameters["@dernierCout"].Value = dernierStock.coutAchat;
                        }
                        else
                        {
                            command.Parameters["@provision"].Value = 0;
                            command.Parameters["@dernierCout"].Value = 0;
                        }
                        
                        command.CommandText = "insert into stock values(null,@idProd,1,localtime(),'0001-01-01','','',@prix,0,'',@fourn,@provision,@cout,1,@dernierCout,@nbreUnite,@total,0,0,0,null, "+
                            "@boiteParPalette,null,0,null);insert into mouvementinv values(null,@idProd,last_insert_id(),@idUser,@idSucc,localtime(),'','',0,@prov,@creer,0,0,0,@cout,0);";

                        if(categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                        {
                            Entites.Stock.UpdatePrixDetailSurTousLesStock2(cmd, prod.IdProduit, Convert.ToDouble(prix), null, null, true);
                        }
                    }

                    command.ExecuteNonQuery();

                    // With the longer template active, the product's abbreviated name and its
                    // concept F and hors programme flags are updated, or a new record holding them
                    // is inserted.
                    if (Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        var produitFLD = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvaria(cmd, prod.IdProduit);

                        if (produitFLD != null)
                            produitFLD.UpdateNomAbregerConceptFEtHorsProgramme(cmd, nomSolvaria, conceptF, horsProg);
                        else
                        {
                            produitFLD = new ProduitSolvaria(prod.IdProduit, StatutSolvaria.nonApplicable, null, false, false, Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                            produitFLD.NomProduitAbreger = nomSolvaria;
                            produitFLD.ConceptF = conceptF;
                            produitFLD.HorsProgramme = horsProg;
                            produitFLD.Insert(cmd);
                        }
                    }
                    // Only products matched by CUP enter this block; products matched by number
                    // skip it.
                    var produitParNumero = lstProduitsExistant.Find(p => p.NumeroProduit.ToUpper() == codeproduit);
                    if (produitParNumero == null)
                    {
                        // Les numéro ne matche pas donc c'est le CUP qui matche peut-être dans ce cas, on vérifie que le produit est bien associé dans produit_fournisseur
                        ProduitFournisseur pf = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitFournisseur(prod.IdProduit, f.IdFournisseur);
                        if (pf == null)
                        {
                            // Le produit_fournisseur n'existe pas pour ce produit et ce fournisseur, on le crée
                            pf = new ProduitFournisseur(prod.IdProduit, f.IdFournisseur, codeproduit);
                            pf.Insert(null);
                        }
                        else
                        {
                            // Le produit_fournisseur existe déjà, pour ce produit et ce fournisseur, on vérifie que le codeFournisseur est le bon et on le met à jour si il est différent
                            if (pf.CodeFournisseur.Trim().ToUpper() != codeproduit.Trim().ToUpper())
                            {
                                pf.CodeFournisseur = codeproduit.Trim().ToUpper();
                                pf.Update();
                            }
                        }
                    }

                    // Labels use the stored product number, which differs from the sheet code when
                    // the match was made by CUP.
                    lstProduitsEtiquettes.Add(prod.NumeroProduit);
                }
                else
                {
                    // New product. The code is recorded first, so later rows with the same code
                    // are skipped.
                    lstCodeProduitCree.Add(codeproduit);
                    lstProduitsEtiquettes.Add(codeproduit);
                    command.Parameters["@codeProduit"].Value = codeproduit;
                    command.Parameters["@coutMoyen"].Value = coutMoyen;
                    command.Parameters["@cat"].Value = categorie.IdCategorie;
                    command.Parameters["@style"].Value = style;
                    command.Parameters["@couleur"].Value = couleur;
                    // For new products, an empty collection and a zero boxes-per-pallet count are
                    // stored as null, whereas the update path stores them as given.
                    if (string.IsNullOrWhiteSpace(collec))
                        command.Parameters["@collection"].Value = null;
                    else
                        command.Parameters["@collection"].Value = collec;
                    command.Parameters["@descrip"].Value = description;
                    command.Parameters["@descripAn"].Value = descripAn;
                    command.Parameters["@marqueFr"].Value = marqueFr;
                    command.Parameters["@marqueAn"].Value = marqueAn;
                    command.Parameters["@um"].Value = mesure.Id;
                    command.Parameters["@emballage"].Value = emballage;
                    command.Parameters["@longueur"].Value = longueur;
                    command.Parameters["@largeur"].Value = largeur;
                    command.Parameters["@nbreUnite"].Value = nbreUnite;
                    command.Parameters["@total"].Value = total;
                    if (boiteParPalette == 0)
                        command.Parameters["@boiteParPalette"].Value = null;
                    else
                        command.Parameters["@boiteParPalette"].Value = boiteParPalette;
                    command.Parameters["@url"].Value = url;
                    command.Parameters["@prix1"].Value = prix1;
                    command.Parameters["@prix2"].Value = prix2;
                    command.Parameters["@prix3"].Value = prix3;
                    command.Parameters["@codeSolvaria"].Value = null;
                    command.Parameters["@boite"].Value = boite;
                    command.Parameters["@cup"].Value = cup;
                    command.Parameters["@numStock"].Value = numStock;
                    command.Parameters["@cout"].Value = cout;
                    command.Parameters["@prix"].Value = prix;
                    command.Parameters["@provision"].Value = 0;
                    command.Parameters["@dernierCout"].Value = cout;
                    // The creation date is bound as yyyy-MM-dd text; it also serves as the stock
                    // date and the movement date below.
                    command.Parameters["@dateCreation"].Value = DateTime.Now.ToString("yyyy-MM-dd");
                    command.Parameters["@epaisseur"].Value = epaisseur;
                    command.Parameters["@poid"].Value = poid;
                    command.Parameters["@umPoid"].Value = poidUm;
                    command.Parameters["@PDSF"].Value = pdsf;

                    // Columns not taken from the sheet get fixed values: active, zero catalogue
                    // cost, zero promotion amounts with 0001-01-01 dates, and null for the last
                    // nine columns.
                    command.CommandText = "insert into produit (`Id`, `Numero`, `DescriptionFr`, `DescriptionAn`, `MarquePriveeFr`, `MarquePriveeAn`, `UniteMesureProduit`, `CategorieProduit`, `CoutCatalogue`, `CoutMoyen`, `URL`, `actif`, `prix1`, `prix2`, `prix3`, `cup`, `datecreation`, `boite_complete`, `style`, `couleur`, `idunite_achat`, `longueur`, `largeur`,`cout_promotion`, `prix_promotion`, `du_promotion`, `au_promotion`, `ignorer_reserve`, `facturation_forfaitaire`, `installation_detaille`, `code_solvaria`, `collection`,`conversion_metre_carre`,`non_taxable`, `poid`, `um_poid`,`epaisseur`,`pdsf`,`code_hs`,`couvrance`,`facteur_multiple_procede`,`essence`,`grade`,`modele`,`surface`,`attache`,`etat`) values(null,@codeProduit,@descrip,@descripAn,@marqueFr,@marqueAn,@um,@cat,0,@coutMoyen,@url,1,@prix1,@prix2,@prix3,@cup,@dateCreation,@boite,@style,@couleur,@emballage,@longueur,@largeur,0,0,'0001-01-01','0001-01-01',0,0,0,@codeSolvaria,@collection,0,0,@poid,@umPoid,@epaisseur,@PDSF,null,null,null,null,null,null,null,null,null);";

                    command.ExecuteNonQuery();

                    // last_insert_id is tracked per connection, so reading it through the same
                    // command returns the id of the product just inserted.
                    command.CommandText = "select last_insert_id();";

                    var notconv = Convert.ToInt32(command.ExecuteScalar());

                    command.Parameters["@idProd"].Value = notconv;

                    // The stock row takes the reservation-based numStock, and the movement in the
                    // same batch refers to that stock row through last_insert_id().
                    command.CommandText = "insert into stock values(null,@idProd,@numStock,@dateCreation,'0001-01-01','','',@prix,0,'',@fourn,@provision,@cout,1,@dernierCout,@nbreUnite,@total,0,0,0,null, "+
                        "@boiteParPalette,null,0,null);insert into mouvementinv values(null,@idProd,last_insert_id(),@idUser,@idSucc,@dateCreation,'','',0,@prov,@creer,0,0,0,@cout,0);";

                    command.ExecuteNonQuery();

                    // With grouping sync on, the new product is announced with a NouveauProduit
                    // change row, and its product record is created with the abbreviated name and
                    // flags.
                    if(Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement)
                    {
                        var chgmt = new ProduitSolvariaChangement(notconv, "1", ProduitSolvariaChangement.TypeChangement.NouveauProduit);
                        chgmt.Insert(cmd);

                        var produitFLD = new ProduitSolvaria(notconv, StatutSolvaria.nonApplicable, null, false, false, Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                        produitFLD.NomProduitAbreger = nomSolvaria;
                        produitFLD.ConceptF = conceptF;
                        produitFLD.HorsProgramme = horsProg;
                        produitFLD.Insert(cmd);
                    }

                    prochainIdProdCree++;
                }
                PerformStep();
            }

            // Both connections are closed once, after the loop.
            command.Connection.Close();
            command.Parameters.Clear();

            conn.Close();
            cmd.Parameters.Clear();

            // A two-step bar moved to its end shows the pass as finished. The reset posted next
            // clears the file and supplier and returns the radios to their "from file" defaults.
            SetMax(2);
            SetProgress(this.progressBar1.Minimum);
            PerformStep();
            ReinitialiserChampsBeginInvoke(true);

            text = string.Empty;
            if (Langue.IsAnglais())
                text = "Successful importation";
            else
                text = "Importation réussi";
            SetQuantite(text);

            if(!string.IsNullOrWhiteSpace(catDifferentes))
                File.WriteAllText(Environment.CurrentDirectory + "/params/categoriedifferente.txt", catDifferentes);
        }
        /// <summary>
        /// Checks the header against the expected template. It reads the first columnCount cells of
        /// the used range, skips those without text, and removes commas from the rest before
        /// joining them with commas, so the split below yields one item per header. An empty header
        /// shows a message and returns false. A mismatch shows a message and throws, which ends the
        /// caller's task with a fault.
        /// </summary>
        private bool ValiderFormatFichierExcel(CellRange used_range)
        {
            int columnCount = Singleton.GetInstance.GetSiegeSolvariaActif ? COLUMN_COUNT_SOLVARIA : COLUMN_COUNT;
            string columnNames = string.Empty;
            for (int i = 0; i < columnCount; i++)
            {
                if (used_range[i].Value.TextValue == null)
                    continue;

                if (!string.IsNullOrWhiteSpace(columnNames))
                    columnNames += ",";
                columnNames += used_range[i].Value.TextValue.Replace(",", "");
            }

            if (string.IsNullOrWhiteSpace(columnNames))
            {
                string header;
                if (Langue.IsAnglais())
                    header = "The file is empty";
                else
                    header = "Le fichier est vide";
                MessageBox.Show(header, "Attention");
                return false;
            }

            // The headers must match exactly, case, accents and punctuation included, once commas
            // are removed.
            string[] enCotext = new string[]
            {
                "PRODUCT CODE",
                "STYLE",
                "COLOR",
                "COLLECTION",
                "DESCRIPTION (If nothing is entered in the English description (Column “F”) this description is used for the French and English description)",
                "ENGLISH DESCRIPTION (If nothing is entered in the English description the description in column \"E\" is used)",
                "FRENCH PRIVATE BRAND",
                "ENGLISH PRIVATE BRAND",
                "RENSATIX U.M. CODE",
                "RENSATIX CATEGORY CODE",
                "LENGTH",
                "WIDTH",
                "NUMBER OF UNITS / PACKAGING",
                "PACKAGING",
                "TOTAL QTY (EX: SQUARE FEET OR LINEAR FEET)",
                "NUMBER OF BOXES / PALLET",
                "IS SOLD …",
                "MSRP",
                "LAST PRICE PAID (COST)",
                "SELLING PRICE",
                "PRICE 1",
                "PRICE 2",
                "PRICE 3",
                "URL",
                "UPC",
                "THICKNESS",
                "WEIGHT (WEIGHT ACCORDING TO SALES UNIT)",
                "WEIGHT UNIT OF MEASUREMENT"
            };

            string[] frenchColumn = new string[]
            {
                "CODE DE PRODUIT",
                "STYLE",
                "COULEUR",
                "COLLECTION",
                "DESCRIPTION (Si rien n'est inscrit dans la description anglaise (Colonne « F ») cette description est utilisée pour la description française et anglaise)",
                "DESCRIPTION ANGLAISE (Si rien n'est inscrit dans la description anglaise la description de la colonne « E » est utilisée)",
                "MARQUE PRIVÉE FRANÇAISE",
                "MARQUE PRIVÉE ANGLAISE",
                "CODE U. M. RENSATIX",
                "CODE CATÉGORIE RENSATIX",
                "LONGUEUR",
                "LARGEUR",
                "NBRE D'UNITÉ / EMBALLAGE",
                "EMBALLAGE",
                "QTÉ TOTAL (EX : EN PIED CARRÉ OU PIED LINÉAIRE)",
                "NBRE DE BOÎTE / PALETTE",
                "SE VEND …",
                "PDSF",
                "DERNIER PRIX PAYÉ (COÛT)",
                "PRIX DE VENTE",
                "PRIX 1",
                "PRIX 2",
                "PRIX 3",
                "URL",
                "CUP",
                "ÉPAISSEUR",
                "POID (POID SELON L'UNITÉ DE VENTE)",
                "UNITÉ DE MESURE DU POID"
            };

            string[] solvariaColumn = new string[]
            {
                "CODE DE PRODUIT",
                "STYLE",
                "COULEUR",
                "COLLECTION",
                "DESCRIPTION (Si rien n'est inscrit dans la description anglaise (Colonne « F ») cette description est utilisée pour la description française et anglaise)",
                "DESCRIPTION ANGLAISE (Si rien n'est inscrit dans la description anglaise la description de la colonne « E » est utilisée)",
                "MARQUE PRIVÉE FRANÇAISE",
                "MARQUE PRIVÉE ANGLAISE",
                "CODE U. M. RENSATIX",
                "CODE CATÉGORIE RENSATIX",
                "LONGUEUR",
                "LARGEUR",
                "NBRE D'UNITÉ / EMBALLAGE",
                "EMBALLAGE",
                "QTÉ TOTAL (EX : EN PIED CARRÉ OU PIED LINÉAIRE)",
                "NBRE DE BOÎTE / PALETTE",
                "SE VEND …",
                "PDSF",
                "DERNIER PRIX PAYÉ (COÛT)",
                "PRIX DE VENTE",
                "PRIX 1",
                "PRIX 2",
                "PRIX 3",
                "URL",
                "CUP",
                "ÉPAISSEUR",
                "POID (POID SELON L'UNITÉ DE VENTE)",
                "UNITÉ DE MESURE DU POID",
                "NOM ABRÉGÉ",
                "CONCEPT F",
                "HORS PROGRAMME"
            };

            // With the longer template active, only the 31-column French header is accepted;
            // otherwise either 28-column header, English or French, passes.
            if (Singleton.GetInstance.GetSiegeSolvariaActif)
            {
                if (!columnNames.Split(',').SequenceEqual(solvariaColumn))
                {
                    string header;
                    if (Langue.IsAnglais())
                        header = "Invalid format";
                    else
                        header = "Format invalide";
                    MessageBox.Show(header, "Attention");
                    throw new Exception(header);
                }
            }
            else
            {
                if (!columnNames.Split(',').SequenceEqual(enCotext) && !columnNames.Split(',').SequenceEqual(frenchColumn))
                {
                    string header;
                    if (Langue.IsAnglais())
                        header = "Invalid format";
                    else
                        header = "Format invalide";
                    MessageBox.Show(header, "Attention");
                    throw new Exception(header);
                }
            }

            return true;
        }

        /// <summary>
        /// File command. It checks the supplier, the forced category and the forced unit,
        /// highlighting the faulty field. It then lets the user pick an .xlsx file, resets the
        /// previous result and starts the analysis on a worker. The cursor is restored right away,
        /// because Task.Run returns at once.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            var f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFourn.Text.Trim());
            if (f == null)
            {
                string header;
                if (Langue.IsAnglais())
                    header = "You must select a vendor";
                else
                    header = "Vous devez sélectionner un fournisseur";
                MessageBox.Show(header, "Attention");
                this.txtFourn.Focus();
                this.txtFourn.BackColor = Util.GetCouleurTextbox;
                this.txtEscompteDefaut.ResetText();
                this.txtMargeSuppDefaut.ResetText();
                this.ViderTblEntentePrix();
                return;
            }

            // The category is checked against Singleton.GetInstance.LstCategories2 here, while the
            // passes read a fresh category list from the database.
            Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.Code.ToUpper() == this.txtCategorie.Text.Trim() || c.DescriptionAn.ToUpper() == this.txtCategorie.Text.Trim() || c.DescriptionFr.ToUpper() == this.txtCategorie.Text.Trim());
            if (this.rdnPourUneCategorie.Checked && categorie == null)
            {
                string header;
                if (Langue.IsAnglais())
                    header = "You must select a category";
                else
                    header = "Vous devez sélectionner une catégorie";
                MessageBox.Show(header, "Attention");
                this.txtCategorie.Focus();
                this.txtCategorie.BackColor = Util.GetCouleurTextbox;
                return;
            }

            var mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParCodeOuDescrip(this.txtUm.Text.Trim());
            if (this.rdnPourUneUniteMesure.Checked && mesure == null)
            {
                string header;
                if (Langue.IsAnglais())
                    header = "You must select a unit of measure";
                else
                    header = "Vous devez sélectionner une unité de mesure";
                MessageBox.Show(header, "Attention");
                this.txtUm.Focus();
                this.txtUm.BackColor = Util.GetCouleurTextbox;
                return;
            }

            var openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "Excel files (*.xlsx)|*.xlsx";

            if (openFileDlg.ShowDialog().Equals(DialogResult.Cancel))
                return;
            this.ReinitialiserChamps(false);
            this.Cursor = Cursors.AppStarting;
            // ReinitialiserChamps has just emptied the label, so appending leaves only the file
            // name.
            this.lblFichier.Text += openFileDlg.SafeFileName;

            this.fichierEnCours = openFileDlg.FileName;

            HandleTaskAnalyseFichier(Task.Run(() => AnalyseDuFichierV2()));

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Leaving the forced-category mode clears the text, so a category typed earlier is not
        /// carried into the import.
        /// </summary>
        private void rdnPourUneCategorie_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnPourUneCategorie.Checked)
            {
                this.txtCategorie.Enabled = true;
                this.btnRechercherCategorie.Enabled = true;
            }
            else
            {
                this.txtCategorie.ResetText();
                this.txtCategorie.Enabled = false;
                this.btnRechercherCategorie.Enabled = false;
            }
        }
        /// <summary>
        /// Forced unit and default unit are exclusive. Forcing a unit clears and disables the
        /// default-unit field, which only applies when units come from the file.
        /// </summary>
        private void rdnPourUneUniteMesure_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnPourUneUniteMesure.Checked)
            {
                this.txtUm.Enabled = true;
                this.btnRechercherUm.Enabled = true;
                this.txtUmDefaut.ResetText();
                this.txtUmDefaut.Enabled = false;
                this.btnRechercherUmDefaut.Enabled = false;
            }
            else
            {
                this.txtUm.ResetText();
                this.txtUm.Enabled = false;
                this.btnRechercherUm.Enabled = false;
                this.txtUmDefaut.Enabled = true;
                this.btnRechercherUmDefaut.Enabled = true;
            }
        }
        /// <summary>
        /// Validates the supplier number. When found, it shows the name, formats the import
        /// discount and markup as percentages, and reloads the agreement grid; a stored markup
        /// factor of 1.25 shows as 25.00 %. When not found, it highlights and reselects the field
        /// and clears the supplier-dependent data. Other methods also call it with null arguments
        /// to refresh after setting the text themselves.
        /// </summary>
        private void txtFourn_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtFourn.Text))
            {
                this.lblFourn.ResetText();
                this.txtEscompteDefaut.ResetText();
                this.txtMargeSuppDefaut.ResetText();
                this.ViderTblEntentePrix();
                return;
            }

            var f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFourn.Text.Trim());
            if (f == null)
            {
                this.lblFourn.ResetText();
                this.txtFourn.Focus();
                this.txtFourn.SelectAll();
                this.txtFourn.BackColor = Util.GetCouleurTextbox;
                this.txtEscompteDefaut.ResetText();
                this.txtMargeSuppDefaut.ResetText();
                this.ViderTblEntentePrix();
            }
            else
            {
                this.lblFourn.Text = f.Nom;
                this.txtEscompteDefaut.Text = (f.EscompteCoutImport != null ? (decimal)f.EscompteCoutImport : 0).ToString("P2");
                this.txtMargeSuppDefaut.Text = (f.MargePrixImport != null ? (decimal)f.MargePrixImport - 1 : 0).ToString("P2");
                ViderTblEntentePrix();
                RemplirTblEntentePrix(f.IdFournisseur);
            }
        }
        /// <summary>
        /// Opens the supplier search; the selected supplier number is written back and validated
        /// like typed input.
        /// </summary>
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            var rechFournisseur = new Comptabilite.frmRechercheFournisseur(false,false,false);
            rechFournisseur.ShowDialog();
            if (rechFournisseur.FournisseurSelectionne == null)
                return;
            this.txtFourn.Text = rechFournisseur.FournisseurSelectionne.Numero;
            this.txtFourn_Validating(null, null);
        }
        /// <summary>
        /// F1 in the supplier field opens the search.
        /// </summary>
        private void txtFourn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherFourn_Click(null, null);
        }
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Accepts a category code or description. A match replaces the text with its description
        /// in the current language, which later lookups also accept.
        /// </summary>
        private void txtCategorie_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtCategorie.Text))
                return;
            Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.Code.ToUpper() == this.txtCategorie.Text.Trim() || c.DescriptionAn.ToUpper() == this.txtCategorie.Text.Trim() || c.DescriptionFr.ToUpper() == this.txtCategorie.Text.Trim());
            if (categorie == null)
            {
                this.txtCategorie.Focus();
                this.txtCategorie.SelectAll();
                this.txtCategorie.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                if (Langue.IsAnglais())
                    this.txtCategorie.Text = categorie.DescriptionAn;
                else
                    this.txtCategorie.Text = categorie.DescriptionFr;
            }
        }
        /// <summary>
        /// The selected category is shown by its description in the current language, the same form
        /// txtCategorie_Validating leaves.
        /// </summary>
        private void btnRechercherCategorie_Click(object sender, EventArgs e)
        {
            var rechCat = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.categorie);
            rechCat.ShowDialog();
            if (rechCat.Selectionne == null)
                return;

            if(Langue.IsAnglais())
                this.txtCategorie.Text = ((Categories)rechCat.Selectionne).DescriptionAn;
            else
                this.txtCategorie.Text = ((Categories)rechCat.Selectionne).DescriptionFr;
        }
        private void txtCategorie_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherCategorie_Click(null, null);
        }
        /// <summary>
        /// Accepts a unit code or description. A match replaces the text with its description in
        /// the current language.
        /// </summary>
        private void txtUm_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtUm.Text))
                return;
            var mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParCodeOuDescrip(this.txtUm.Text.Trim());
            if (mesure == null)
            {
                this.txtUm.Focus();
                this.txtUm.SelectAll();
                this.txtUm.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                if(Langue.IsAnglais())
                    this.txtUm.Text = mesure.DescriptionAn;
                else
                    this.txtUm.Text = mesure.Description;
            }
        }
        private void btnRechercherUm_Click(object sender, EventArgs e)
        {
            var rechCat = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.uniteMesure);
            rechCat.ShowDialog();
            if (rechCat.Selectionne == null)
                return;

            if(Langue.IsAnglais())
                this.txtUm.Text = ((Mesure)rechCat.Selectionne).DescriptionAn;
            else
                this.txtUm.Text = ((Mesure)rechCat.Selectionne).Description;
        }
        private void txtUm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherUm_Click(null, null);
        }
        /// <summary>
        /// Loads the existing-product snapshot before any file can be analysed, since both passes
        /// depend on it. Refresh paints the form first, so the wait happens on a drawn window. A
        /// notice about the template then appears at each opening.
        /// </summary>
        private void frmImporterProduit_Shown(object sender, EventArgs e)
        {
            Refresh();
            this.Cursor = Cursors.AppStarting;
            lstProduitsExistant = GetLstProduitExistant();
            this.Cursor = Cursors.Default;
            string msg;
            if (Langue.IsAnglais())
                msg = "** PLEASE NOTE, the Excel template has changed since version 7.300 (November 16th, 2026). Be sure to download the new Excel template.";
            else
                msg = "** ATTENTION, le gabarit Excel a changé depuis la version 7.300 (16 Novembre 2026). Assurez-vous de télécharger le nouveau gabarit Excel.";
            MessageBox.Show(msg, "Attention");
        }
        /// <summary>
        /// Declining the import resets everything, the criteria included.
        /// </summary>
        private void btnNon_Click(object sender, EventArgs e)
        {
            ReinitialiserChamps(true);
        }
        /// <summary>
        /// Confirms the import. If the analysis found existing products, the answer to the update
        /// question sets chkImporterDoublons, which ImporterFichierV2 reads. The import runs on a
        /// worker, and its continuation runs whatever the outcome. The continuation reloads the
        /// product snapshot on the UI thread and offers to print one label per written product,
        /// using each product's latest stock row and the chosen model and printer.
        /// </summary>
        private void btnOui_Click(object sender, EventArgs e)
        {
            string msg;
            if (lstProblemesDetectesFiltre != null && lstProblemesDetectesFiltre.Where(p => p.ProblemeDetecte == VmImportProduit.Probleme.doublons).Count() > 0)
            {
                if (Langue.IsAnglais())
                    msg = "Do you want to update the information of existing products?";
                else
                    msg = "Désirez-vous mettre à jour l'information des produits existants?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    this.chkImporterDoublons.Checked = true;
                else
                    this.chkImporterDoublons.Checked = false;
                Refresh();
            }
            var lstProduitsEtiquette = new List<string>();
            this.btnOui.Visible = false;
            this.btnNon.Visible = false;
            this.btnOui.Visible = false;
            this.btnNon.Visible = false;
            // The lambda captures the local list, so the product numbers the import adds to it are
            // visible to the continuation.
            Task.Run(() => ImporterFichierV2(ref lstProduitsEtiquette)).ContinueWith(_ =>
            {
                this.BeginInvoke((Action)(() =>
                {
                    lstProduitsExistant = GetLstProduitExistant();

                    if (Langue.IsAnglais())
                        msg = "Do you want to print a label for each of the imported products?";
                    else
                        msg = "Voulez-vous imprimer une étiquette pour chacun des produits importés?";
                    if (MessageBox.Show(msg,"Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // Printing is skipped when no printer or no model is selected.
                    if (this.cmbImprimante.SelectedIndex > -1 && this.cmbModele.SelectedIndex > -1)
                    {
                        foreach (var nump in lstProduitsEtiquette)
                        {
                            int idProd = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(nump);
                            Methodes.ImprimerEtiquette(Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(idProd), new LocalisationStock(), Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)this.cmbModele.SelectedItem),
                                (string)this.cmbImprimante.SelectedItem);
                        }
                    }
                }));
            });
        }

        /// <summary>
        /// Virtual-mode supplier of the problem-grid cells, read from lstProblemesDetectes.
        /// Database-side duplicate rows show their code styled as a link, plus conversion and
        /// status; other rows leave those columns empty. The checkbox value is given only where the
        /// cell is still a checkbox, since other rows' cells were swapped for text cells.
        /// </summary>
        private void dgvProblemesDetectes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || !(e.RowIndex < this.lstProblemesDetectes.Count))
                return;

            var item = this.lstProblemesDetectes[e.RowIndex];
            switch (e.ColumnIndex)
            {
                case 0:
                    e.Value = item.LigneExcel;
                    break;
                case 1:
                    e.Value = item.CodeProduit;
                    if (item.ProblemeDetecte == VmImportProduit.Probleme.doublons)
                    {
                        dgvProblemesDetectes.Rows[e.RowIndex].Cells[1].Style.Font = fNumero;
                        dgvProblemesDetectes.Rows[e.RowIndex].Cells[1].Style.ForeColor = SystemColors.HotTrack;
                    }
                    break;
                case 2:
                    // Shows "French / English" when an English description exists.
                    if (!string.IsNullOrWhiteSpace(item.DescriptionAn))
                        e.Value = $"{item.Description} / {item.DescriptionAn}";
                    else
                        e.Value = item.Description;
                    break;
                case 3:
                    // The "C" format uses the current culture's currency layout.
                    e.Value = item.Cout.ToString("C");
                    break;
                case 4:
                    e.Value = item.Prix.ToString("C");
                    break;
                case 5:
                    e.Value = item.UM;
                    break;
                case 6:
                    if (dgvProblemesDetectes.Rows[e.RowIndex].Cells[6].GetType() == typeof(DataGridViewCheckBoxCell))
                        e.Value = item.PrendreUmInv;
                    break;
                case 7:
                    e.Value = item.Categorie;
                    break;
                case 8:
                    e.Value = item.NbreUnite;
                    break;
                case 9:
                    if (item.ProblemeDetecte != VmImportProduit.Probleme.doublons)
                        e.Value = string.Empty;
                    else
                        e.Value = item.Conversion;
                    break;
                case 10:
                    if (item.ProblemeDetecte == VmImportProduit.Probleme.doublons)
                        e.Value = item.StatutToString();
                    break;
                case 11:
                    e.Value = item.ProblemeToString();
                    break;
            }
        }

        /// <summary>
        /// Opens the current workbook with its associated program. Any failure, including no file
        /// chosen, only shows the exception message.
        /// </summary>
        private void lblFichier_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(this.fichierEnCours);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A click on the code of a database-side duplicate opens that product's card in
        /// consultation mode, as a child of the same MDI parent.
        /// </summary>
        private void dgvProblemesDetectes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
                return;
            var tmp = new VmImportProduit();
            tmp.ProblemeDetecte = VmImportProduit.Probleme.doublons;
            if ((string)this.dgvProblemesDetectes.Rows[e.RowIndex].Cells[11].Value == tmp.ProblemeToString())
            {
                frmFicheInventaire frm = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, false);
                frm.ProduitSelectionne = (string)this.dgvProblemesDetectes.Rows[e.RowIndex].Cells[1].Value;
                frm.MdiParent = this.MdiParent;
                frm.Show();
            }
        }

        private void dgvProblemesDetectes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Copies the template that matches the language, or the longer template when
        /// GetSiegeSolvariaActif is true, to the chosen place and opens it. The longer template
        /// takes priority over the language.
        /// </summary>
        private void lblTelechargerGabarit_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
            if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel))
                return;

            string file = "/params/GABARIT FICHIER PRODUIT.xlsx";
            if (Langue.IsAnglais())
                file = "/params/TEMPLATE PRODUCT FILE.xlsx";
            if (Singleton.GetInstance.GetSiegeSolvariaActif)
                file = "/params/GABARIT FICHIER PRODUIT FL.xlsx";
            try
            {
                // Open the FileStream to read the file and dump its content   to the MemoryStream
                using (FileStream fs = File.Open(AppDomain.CurrentDomain.BaseDirectory + file, FileMode.Open, FileAccess.Read))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        fs.CopyTo(ms);
                        // WriteAllBytes replaces any file with the chosen name.
                        File.WriteAllBytes(saveFileDialog.FileName, ms.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                return;
            }

            // Opening the copy is a separate step, so a failure to open it does not report the
            // copy itself as failed.
            try
            {
                System.Diagnostics.Process.Start(saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Accepts a default unit code or description. A match replaces the text with its
        /// description in the current language.
        /// </summary>
        private void txtUmDefaut_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtUmDefaut.Text))
                return;
            var mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParCodeOuDescrip(this.txtUmDefaut.Text.Trim());
            if (mesure == null)
            {
                this.txtUmDefaut.Focus();
                this.txtUmDefaut.SelectAll();
                this.txtUmDefaut.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                if (Langue.IsAnglais())
                    this.txtUmDefaut.Text = mesure.DescriptionAn;
                else
                    this.txtUmDefaut.Text = mesure.Description;
            }
        }

        /// <summary>
        /// The selected unit is shown by its description in the current language, as after
        /// validation.
        /// </summary>
        private void btnRechercherUmDefaut_Click(object sender, EventArgs e)
        {
            var rechCat = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.uniteMesure);
            rechCat.ShowDialog();
            if (rechCat.Selectionne == null)
                return;

            if (Langue.IsAnglais())
                this.txtUmDefaut.Text = ((Mesure)rechCat.Selectionne).DescriptionAn;
            else
                this.txtUmDefaut.Text = ((Mesure)rechCat.Selectionne).Description;
        }

        /// <summary>
        /// F1 in the default-unit field opens the unit search.
        /// </summary>
        private void txtUmDefaut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherUmDefaut_Click(null, null);
        }

        /// <summary>
        /// Stores grid edits back into lstProblemesDetectes by row index. Descriptions are
        /// upper-cased, and the checkbox is stored only for real bool values. Conversion factors of
        /// 0 or less become 1 before being kept, so "-2" gives 1 and "2.5" gives 2.5.
        /// </summary>
        private void dgvProblemesDetectes_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex == 2)
                lstProblemesDetectes[e.RowIndex].Description = e.Value.ToString().ToUpper();
            else if (e.ColumnIndex == 6 && e.Value.GetType() == typeof(bool))
                lstProblemesDetectes[e.RowIndex].PrendreUmInv = (bool)e.Value;
            else if (e.ColumnIndex == 9)
            {
                if (Methodes.champFloat(e.Value) <= 0)
                    e.Value = 1;
                lstProblemesDetectes[e.RowIndex].Conversion = Methodes.champFloat(e.Value);
            }
        }

        /// <summary>
        /// "Except descriptions" applies only when updating. Unchecking the update also clears it,
        /// so ImporterFichierV2 never sees it set on its own.
        /// </summary>
        private void chkImporterDoublons_CheckedChanged(object sender, EventArgs e)
        {
            if (chkImporterDoublons.Checked)
                chkNePasEcraserDescription.Enabled = true;
            else
            {
                chkNePasEcraserDescription.Checked = false;
                chkNePasEcraserDescription.Enabled = false;
            }
        }

        /// <summary>
        /// Handling DataError suppresses the grid's default error dialog for rejected cell input.
        /// </summary>
        private void dgvProblemesDetectes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Exports the listed problems to CSV, one line per error, leaving out file-side duplicate
        /// rows and rows with no problem. Commas are removed from text fields and decimal commas in
        /// amounts become dots, so each line keeps eight fields. A missing unit is written as
        /// empty.
        /// </summary>
        private void lblExporterErreur_Click(object sender, EventArgs e)
        {
            if (lstProblemesDetectes == null || !(lstProblemesDetectes.Count > 0))
                return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Csv Files | *.csv";
            if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel))
                return;

            this.Cursor = Cursors.AppStarting;
            string r = "Ligne Excel,Code produit,Description,Coût,Prix,U.M.,Catégorie,Erreur" + Environment.NewLine;
            foreach (var p in lstProblemesDetectes.FindAll(d => d.ProblemeDetecte != VmImportProduit.Probleme.aucun && d.ProblemeDetecte != VmImportProduit.Probleme.doublonsExcel))
            {
                r += p.LigneExcel.ToString() + "," + p.CodeProduit.Replace(",", "") + "," + p.Description.Replace(",", "")
                    + "," + p.Cout.ToString().Replace(',', '.') + "," + p.Prix.ToString().Replace(',', '.') + "," + (p.UM != null ? p.UM.Replace(",", "") : string.Empty)
                    + "," + p.Categorie.Replace(",", "") + "," + p.ProblemeToString().Replace(",", "") + Environment.NewLine;
            }
            this.Cursor = Cursors.Default;

            try
            {
                File.WriteAllText(saveFileDialog.FileName, r);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the problem grid with or without duplicate pairs.
        /// </summary>
        private void chkIgnorerDoublons_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTblErreurDetectes();
        }

        /// <summary>
        /// Supplies agreement-grid cells by column name from ententesPrixFournisseur. Rates that
        /// are null show as 0, and the "P" format shows 0.3 as 30.00 % in the current culture's
        /// layout.
        /// </summary>
        private void dgvEscParCategorie_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < ententesPrixFournisseur.Count))
                return;

            var ent = ententesPrixFournisseur[e.RowIndex];
            switch (dgvEscParCategorie.Columns[e.ColumnIndex].Name)
            {
                case "ColCategorie":
                    var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == ent.IdCategorie);
                    e.Value = Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr;
                    break;
                case "ColFabricant":
                    e.Value = ent.Fabricant;
                    break;
                case "ColMajoration":
                    e.Value = (ent.MajCout ?? 0).ToString("P");
                    break;
                case "ColEscompteSurPSDF":
                    e.Value = (ent.EscPrix ?? 0).ToString("P");
                    break;
                case "ColEscompteSupp":
                    e.Value = (ent.EscAdditionnel ?? 0).ToString("P");
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Disposes the components container that the designer code filled, then the form itself.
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
        /// Designer layout. The column order of both grids fixes the indexes that
        /// ChargerTraductions, AppliquerFontDoublons and the cell handlers use. Both grids run in
        /// VirtualMode, so they hold no data of their own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImporterProduit));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmQuitter = new QToolItem(this.components);
            this.qitmRecuperationFichier = new QToolItem(this.components);
            this.lblPourFournisseur = new Label();
            this.txtFourn = new TextBox();
            this.btnRechercherFourn = new Button();
            this.lblFourn = new Label();
            this.btnRechercherCategorie = new Button();
            this.txtCategorie = new TextBox();
            this.lblFichierEnCours = new Label();
            this.progressBar1 = new ProgressBar();
            this.label12 = new Label();
            this.rdnCatFichier = new RadioButton();
            this.rdnPourUneCategorie = new RadioButton();
            this.panel1 = new Panel();
            this.btnMapCategory = new Button();
            this.rdnCategoryMapping = new RadioButton();
            this.panel2 = new Panel();
            this.btnRechercherUmDefaut = new Button();
            this.txtUmDefaut = new TextBox();
            this.lblUMDefautInvalide = new Label();
            this.rdnPourUneUniteMesure = new RadioButton();
            this.rdnUniteFichier = new RadioButton();
            this.btnRechercherUm = new Button();
            this.txtUm = new TextBox();
            this.txtMargeSuppDefaut = new TextBox();
            this.lblMargeDefaut = new Label();
            this.txtEscompteDefaut = new TextBox();
            this.lblEscompteDefaut = new Label();
            this.lblEtatProgress = new Label();
            this.btnOui = new Qios.DevSuite.Components.QButton();
            this.btnNon = new Qios.DevSuite.Components.QButton();
            this.lblErreursDetectees = new Label();
            this.lblFichier = new Label();
            this.grpImpression = new GroupBox();
            this.cmbImprimante = new ComboBox();
            this.lblImprimante = new Label();
            this.cmbModele = new ComboBox();
            this.lblModele = new Label();
            this.lblTelechargerGabarit = new Label();
            this.chkImporterDoublons = new CheckBox();
            this.chkNePasEcraserDescription = new CheckBox();
            this.dgvProblemesDetectes = new CustomCtrl.CustomDataGridView();
            this.ColLigneExcel = new DataGridViewTextBoxColumn();
            this.ColCodeProduit = new DataGridViewTextBoxColumn();
            this.ColDescription = new DataGridViewTextBoxColumn();
            this.ColCout = new DataGridViewTextBoxColumn();
            this.ColPrix = new DataGridViewTextBoxColumn();
            this.ColUm = new DataGridViewTextBoxColumn();
            this.ColPrendreUmInv = new DataGridViewCheckBoxColumn();
            this.ColCategorieProbleme = new DataGridViewTextBoxColumn();
            this.ColQteParBoite = new DataGridViewTextBoxColumn();
            this.ColConversion = new DataGridViewTextBoxColumn();
            this.ColStatut = new DataGridViewTextBoxColumn();
            this.ColProblemeDetecte = new DataGridViewTextBoxColumn();
            this.dgvEscParCategorie = new CustomCtrl.CustomDataGridView();
            this.ColCategorie = new DataGridViewTextBoxColumn();
            this.ColFabricant = new DataGridViewTextBoxColumn();
            this.ColMajoration = new DataGridViewTextBoxColumn();
            this.ColEscompteSurPSDF = new DataGridViewTextBoxColumn();
            this.ColEscompteSupp = new DataGridViewTextBoxColumn();
            this.lblExporterErreur = new Label();
            this.chkIgnorerDoublons = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpImpression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProblemesDetectes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEscParCategorie)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1280, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = "Importation de produits";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(235, 30);
            this.qToolBar1.TabIndex = 10;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] {
            this.qitmQuitter,
            this.qitmRecuperationFichier});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = Strings.en_CA.FicheClient.Fermer;
            this.qitmQuitter.MenuItemActivated += new QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmRecuperationFichier
            // 
            this.qitmRecuperationFichier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRecuperationFichier.Icon")));
            this.qitmRecuperationFichier.Title = "Récupération du fichier";
            this.qitmRecuperationFichier.MenuItemActivated += new QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // lblPourFournisseur
            // 
            this.lblPourFournisseur.AutoSize = true;
            this.lblPourFournisseur.Location = new System.Drawing.Point(29, 62);
            this.lblPourFournisseur.Name = "lblPourFournisseur";
            this.lblPourFournisseur.Size = new System.Drawing.Size(113, 15);
            this.lblPourFournisseur.TabIndex = 11;
            this.lblPourFournisseur.Text = "Pour ce fournisseur";
            // 
            // txtFourn
            // 
            this.txtFourn.CharacterCasing = CharacterCasing.Upper;
            this.txtFourn.Location = new System.Drawing.Point(32, 77);
            this.txtFourn.Name = "txtFourn";
            this.txtFourn.Size = new System.Drawing.Size(140, 21);
            this.txtFourn.TabIndex = 12;
            this.txtFourn.KeyDown += new KeyEventHandler(this.txtFourn_KeyDown);
            this.txtFourn.Validating += new CancelEventHandler(this.txtFourn_Validating);
            // 
            // btnRechercherFourn
            // 
            this.btnRechercherFourn.Cursor = Cursors.Hand;
            this.btnRechercherFourn.FlatAppearance.BorderSize = 0;
            this.btnRechercherFourn.FlatStyle = FlatStyle.Flat;
            this.btnRechercherFourn.Image = Properties.Resources.magnifier;
            this.btnRechercherFourn.Location = new System.Drawing.Point(178, 77);
            this.btnRechercherFourn.Name = "btnRechercherFourn";
            this.btnRechercherFourn.Size = new System.Drawing.Size(26, 21);
            this.btnRechercherFourn.TabIndex = 13;
            this.btnRechercherFourn.TabStop = false;
            this.btnRechercherFourn.UseVisualStyleBackColor = true;
            this.btnRechercherFourn.Click += new System.EventHandler(this.btnRechercherFourn_Click);
            // 
            // lblFourn
            // 
            this.lblFourn.BackColor = System.Drawing.Color.Transparent;
            this.lblFourn.BorderStyle = BorderStyle.Fixed3D;
            this.lblFourn.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFourn.Location = new System.Drawing.Point(32, 101);
            this.lblFourn.Name = "lblFourn";
            this.lblFourn.Size = new System.Drawing.Size(280, 20);
            this.lblFourn.TabIndex = 14;
            // 
            // btnRechercherCategorie
            // 
            this.btnRechercherCategorie.Cursor = Cursors.Hand;
            this.btnRechercherCategorie.Enabled = false;
            this.btnRechercherCategorie.FlatAppearance.BorderSize = 0;
            this.btnRechercherCategorie.FlatStyle = FlatStyle.Flat;
            this.btnRechercherCategorie.Image = Properties.Resources.magnifier;
            this.btnRechercherCategorie.Location = new System.Drawing.Point(210, 214);
            this.btnRechercherCategorie.Name = "btnRechercherCategorie";
            this.btnRechercherCategorie.Size = new System.Drawing.Size(26, 21);
            this.btnRechercherCategorie.TabIndex = 17;
            this.btnRechercherCategorie.TabStop = false;
            this.btnRechercherCategorie.UseVisualStyleBackColor = true;
            this.btnRechercherCategorie.Click += new System.EventHandler(this.btnRechercherCategorie_Click);
            // 
            // txtCategorie
            // 
            this.txtCategorie.CharacterCasing = CharacterCasing.Upper;
            this.txtCategorie.Enabled = false;
            this.txtCategorie.Location = new System.Drawing.Point(64, 214);
            this.txtCategorie.Name = "txtCategorie";
            this.txtCategorie.Size = new System.Drawing.Size(140, 21);
            this.txtCategorie.TabIndex = 16;
            this.txtCategorie.KeyDown += new KeyEventHandler(this.txtCategorie_KeyDown);
            this.txtCategorie.Validating += new CancelEventHandler(this.txtCategorie_Validating);
            // 
            // lblFichierEnCours
            // 
            this.lblFichierEnCours.AutoSize = true;
            this.lblFichierEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFichierEnCours.Location = new System.Drawing.Point(241, 33);
            this.lblFichierEnCours.Name = "lblFichierEnCours";
            this.lblFichierEnCours.Size = new System.Drawing.Size(152, 20);
            this.lblFichierEnCours.TabIndex = 18;
            this.lblFichierEnCours.Text = "Fichier en cours : ";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(32, 353);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1234, 23);
            this.progressBar1.TabIndex = 19;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label12.Location = new System.Drawing.Point(15, 62);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 29);
            this.label12.TabIndex = 273;
            this.label12.Text = "*";
            // 
            // rdnCatFichier
            // 
            this.rdnCatFichier.AutoSize = true;
            this.rdnCatFichier.Checked = true;
            this.rdnCatFichier.Location = new System.Drawing.Point(3, 5);
            this.rdnCatFichier.Name = "rdnCatFichier";
            this.rdnCatFichier.Size = new System.Drawing.Size(201, 19);
            this.rdnCatFichier.TabIndex = 274;
            this.rdnCatFichier.TabStop = true;
            this.rdnCatFichier.Text = "Prendre les catégories du fichier";
            this.rdnCatFichier.UseVisualStyleBackColor = true;
            // 
            // rdnPourUneCategorie
            // 
            this.rdnPourUneCategorie.AutoSize = true;
            this.rdnPourUneCategorie.Location = new System.Drawing.Point(3, 68);
            this.rdnPourUneCategorie.Name = "rdnPourUneCategorie";
            this.rdnPourUneCategorie.Size = new System.Drawing.Size(138, 19);
            this.rdnPourUneCategorie.TabIndex = 275;
            this.rdnPourUneCategorie.Text = "Forcer une catégorie";
            this.rdnPourUneCategorie.UseVisualStyleBackColor = true;
            this.rdnPourUneCategorie.CheckedChanged += new System.EventHandler(this.rdnPourUneCategorie_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnMapCategory);
            this.panel1.Controls.Add(this.rdnCategoryMapping);
            this.panel1.Controls.Add(this.rdnPourUneCategorie);
            this.panel1.Controls.Add(this.rdnCatFichier);
            this.panel1.Location = new System.Drawing.Point(32, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(208, 91);
            this.panel1.TabIndex = 276;
            // 
            // btnMapCategory
            // 
            this.btnMapCategory.Enabled = false;
            this.btnMapCategory.Location = new System.Drawing.Point(32, 40);
            this.btnMapCategory.Name = "btnMapCategory";
            this.btnMapCategory.Size = new System.Drawing.Size(75, 23);
            this.btnMapCategory.TabIndex = 311;
            this.btnMapCategory.TabStop = false;
            this.btnMapCategory.Text = "Associer";
            this.btnMapCategory.UseVisualStyleBackColor = true;
            this.btnMapCategory.Visible = false;
            // 
            // rdnCategoryMapping
            // 
            this.rdnCategoryMapping.AutoSize = true;
            this.rdnCategoryMapping.Enabled = false;
            this.rdnCategoryMapping.Location = new System.Drawing.Point(3, 24);
            this.rdnCategoryMapping.Name = "rdnCategoryMapping";
            this.rdnCategoryMapping.Size = new System.Drawing.Size(203, 19);
            this.rdnCategoryMapping.TabIndex = 276;
            this.rdnCategoryMapping.Text = "Associer les catégories du fichier";
            this.rdnCategoryMapping.UseVisualStyleBackColor = true;
            this.rdnCategoryMapping.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRechercherUmDefaut);
            this.panel2.Controls.Add(this.txtUmDefaut);
            this.panel2.Controls.Add(this.lblUMDefautInvalide);
            this.panel2.Controls.Add(this.rdnPourUneUniteMesure);
            this.panel2.Controls.Add(this.rdnUniteFichier);
            this.panel2.Location = new System.Drawing.Point(246, 128);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(338, 91);
            this.panel2.TabIndex = 279;
            // 
            // btnRechercherUmDefaut
            // 
            this.btnRechercherUmDefaut.Cursor = Cursors.Hand;
            this.btnRechercherUmDefaut.FlatAppearance.BorderSize = 0;
            this.btnRechercherUmDefaut.FlatStyle = FlatStyle.Flat;
            this.btnRechercherUmDefaut.Image = Properties.Resources.magnifier;
            this.btnRechercherUmDefaut.Location = new System.Drawing.Point(178, 41);
            this.btnRechercherUmDefaut.Name = "btnRechercherUmDefaut";
            this.btnRechercherUmDefaut.Size = new System.Drawing.Size(26, 21);
            this.btnRechercherUmDefaut.TabIndex = 280;
            this.btnRechercherUmDefaut.TabStop = false;
            this.btnRechercherUmDefaut.UseVisualStyleBackColor = true;
            this.btnRechercherUmDefaut.Click += new System.EventHandler(this.btnRechercherUmDefaut_Click);
            // 
            // txtUmDefaut
            // 
            this.txtUmDefaut.CharacterCasing = CharacterCasing.Upper;
            this.txtUmDefaut.Location = new System.Drawing.Point(32, 41);
            this.txtUmDefaut.Name = "txtUmDefaut";
            this.txtUmDefaut.Size = new System.Drawing.Size(140, 21);
            this.txtUmDefaut.TabIndex = 279;
            this.txtUmDefaut.KeyDown += new KeyEventHandler(this.txtUmDefaut_KeyDown);
            this.txtUmDefaut.Validating += new CancelEventHandler(this.txtUmDefaut_Validating);
            // 
            // lblUMDefautInvalide
            // 
            this.lblUMDefautInvalide.AutoSize = true;
            this.lblUMDefautInvalide.Location = new System.Drawing.Point(29, 24);
            this.lblUMDefautInvalide.Name = "lblUMDefautInvalide";
            this.lblUMDefautInvalide.Size = new System.Drawing.Size(301, 15);
            this.lblUMDefautInvalide.TabIndex = 276;
            this.lblUMDefautInvalide.Text = "U.M. par défaut si elle est invalide dans le fichier excel";
            // 
            // rdnPourUneUniteMesure
            // 
            this.rdnPourUneUniteMesure.AutoSize = true;
            this.rdnPourUneUniteMesure.Location = new System.Drawing.Point(3, 68);
            this.rdnPourUneUniteMesure.Name = "rdnPourUneUniteMesure";
            this.rdnPourUneUniteMesure.Size = new System.Drawing.Size(176, 19);
            this.rdnPourUneUniteMesure.TabIndex = 275;
            this.rdnPourUneUniteMesure.Text = "Forcer une unité de mesure";
            this.rdnPourUneUniteMesure.UseVisualStyleBackColor = true;
            this.rdnPourUneUniteMesure.CheckedChanged += new System.EventHandler(this.rdnPourUneUniteMesure_CheckedChanged);
            // 
            // rdnUniteFichier
            // 
            this.rdnUniteFichier.AutoSize = true;
            this.rdnUniteFichier.Checked = true;
            this.rdnUniteFichier.Location = new System.Drawing.Point(3, 5);
            this.rdnUniteFichier.Name = "rdnUniteFichier";
            this.rdnUniteFichier.Size = new System.Drawing.Size(241, 19);
            this.rdnUniteFichier.TabIndex = 274;
            this.rdnUniteFichier.TabStop = true;
            this.rdnUniteFichier.Text = "Prendre les Unités de mesure du fichier";
            this.rdnUniteFichier.UseVisualStyleBackColor = true;
            // 
            // btnRechercherUm
            // 
            this.btnRechercherUm.Cursor = Cursors.Hand;
            this.btnRechercherUm.Enabled = false;
            this.btnRechercherUm.FlatAppearance.BorderSize = 0;
            this.btnRechercherUm.FlatStyle = FlatStyle.Flat;
            this.btnRechercherUm.Image = Properties.Resources.magnifier;
            this.btnRechercherUm.Location = new System.Drawing.Point(424, 214);
            this.btnRechercherUm.Name = "btnRechercherUm";
            this.btnRechercherUm.Size = new System.Drawing.Size(26, 21);
            this.btnRechercherUm.TabIndex = 278;
            this.btnRechercherUm.TabStop = false;
            this.btnRechercherUm.UseVisualStyleBackColor = true;
            this.btnRechercherUm.Click += new System.EventHandler(this.btnRechercherUm_Click);
            // 
            // txtUm
            // 
            this.txtUm.CharacterCasing = CharacterCasing.Upper;
            this.txtUm.Enabled = false;
            this.txtUm.Location = new System.Drawing.Point(278, 214);
            this.txtUm.Name = "txtUm";
            this.txtUm.Size = new System.Drawing.Size(140, 21);
            this.txtUm.TabIndex = 277;
            this.txtUm.KeyDown += new KeyEventHandler(this.txtUm_KeyDown);
            this.txtUm.Validating += new CancelEventHandler(this.txtUm_Validating);
            // 
            // txtMargeSuppDefaut
            // 
            this.txtMargeSuppDefaut.Location = new System.Drawing.Point(1150, 68);
            this.txtMargeSuppDefaut.Name = "txtMargeSuppDefaut";
            this.txtMargeSuppDefaut.ReadOnly = true;
            this.txtMargeSuppDefaut.Size = new System.Drawing.Size(116, 21);
            this.txtMargeSuppDefaut.TabIndex = 284;
            this.txtMargeSuppDefaut.TabStop = false;
            this.txtMargeSuppDefaut.TextAlign = HorizontalAlignment.Right;
            this.txtMargeSuppDefaut.Visible = false;
            // 
            // lblMargeDefaut
            // 
            this.lblMargeDefaut.Location = new System.Drawing.Point(924, 62);
            this.lblMargeDefaut.Name = "lblMargeDefaut";
            this.lblMargeDefaut.Size = new System.Drawing.Size(220, 32);
            this.lblMargeDefaut.TabIndex = 283;
            this.lblMargeDefaut.Text = "Majoration appliquée au coût pour générer le prix de détail";
            this.lblMargeDefaut.Visible = false;
            // 
            // txtEscompteDefaut
            // 
            this.txtEscompteDefaut.Location = new System.Drawing.Point(773, 68);
            this.txtEscompteDefaut.Name = "txtEscompteDefaut";
            this.txtEscompteDefaut.ReadOnly = true;
            this.txtEscompteDefaut.Size = new System.Drawing.Size(116, 21);
            this.txtEscompteDefaut.TabIndex = 282;
            this.txtEscompteDefaut.TabStop = false;
            this.txtEscompteDefaut.TextAlign = HorizontalAlignment.Right;
            this.txtEscompteDefaut.Visible = false;
            // 
            // lblEscompteDefaut
            // 
            this.lblEscompteDefaut.Location = new System.Drawing.Point(587, 62);
            this.lblEscompteDefaut.Name = "lblEscompteDefaut";
            this.lblEscompteDefaut.Size = new System.Drawing.Size(180, 32);
            this.lblEscompteDefaut.TabIndex = 281;
            this.lblEscompteDefaut.Text = "Escompte appliqué au prix de détail pour générer le coût";
            this.lblEscompteDefaut.Visible = false;
            // 
            // lblEtatProgress
            // 
            this.lblEtatProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEtatProgress.Location = new System.Drawing.Point(32, 379);
            this.lblEtatProgress.Name = "lblEtatProgress";
            this.lblEtatProgress.Size = new System.Drawing.Size(1234, 20);
            this.lblEtatProgress.TabIndex = 285;
            this.lblEtatProgress.Text = "Analyse du contenu du fichier excel";
            this.lblEtatProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEtatProgress.Visible = false;
            // 
            // btnOui
            // 
            this.btnOui.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnOui.Image = null;
            this.btnOui.Location = new System.Drawing.Point(573, 402);
            this.btnOui.Name = "btnOui";
            this.btnOui.Size = new System.Drawing.Size(75, 23);
            this.btnOui.TabIndex = 288;
            this.btnOui.TabStop = false;
            this.btnOui.Text = "Oui";
            this.btnOui.Visible = false;
            this.btnOui.Click += new System.EventHandler(this.btnOui_Click);
            // 
            // btnNon
            // 
            this.btnNon.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnNon.Image = null;
            this.btnNon.Location = new System.Drawing.Point(654, 402);
            this.btnNon.Name = "btnNon";
            this.btnNon.Size = new System.Drawing.Size(75, 23);
            this.btnNon.TabIndex = 289;
            this.btnNon.TabStop = false;
            this.btnNon.Text = "Non";
            this.btnNon.Visible = false;
            this.btnNon.Click += new System.EventHandler(this.btnNon_Click);
            // 
            // lblErreursDetectees
            // 
            this.lblErreursDetectees.AutoSize = true;
            this.lblErreursDetectees.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErreursDetectees.Location = new System.Drawing.Point(32, 432);
            this.lblErreursDetectees.Name = "lblErreursDetectees";
            this.lblErreursDetectees.Size = new System.Drawing.Size(136, 20);
            this.lblErreursDetectees.TabIndex = 291;
            this.lblErreursDetectees.Text = "Erreurs détectées";
            // 
            // lblFichier
            // 
            this.lblFichier.AutoSize = true;
            this.lblFichier.Cursor = Cursors.Hand;
            this.lblFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFichier.Location = new System.Drawing.Point(387, 33);
            this.lblFichier.Name = "lblFichier";
            this.lblFichier.Size = new System.Drawing.Size(0, 20);
            this.lblFichier.TabIndex = 292;
            this.lblFichier.Click += new System.EventHandler(this.lblFichier_Click);
            // 
            // grpImpression
            // 
            this.grpImpression.Controls.Add(this.cmbImprimante);
            this.grpImpression.Controls.Add(this.lblImprimante);
            this.grpImpression.Controls.Add(this.cmbModele);
            this.grpImpression.Controls.Add(this.lblModele);
            this.grpImpression.Location = new System.Drawing.Point(20, 270);
            this.grpImpression.Name = "grpImpression";
            this.grpImpression.Size = new System.Drawing.Size(564, 71);
            this.grpImpression.TabIndex = 308;
            this.grpImpression.TabStop = false;
            this.grpImpression.Text = "Impression d'étiquettes";
            // 
            // cmbImprimante
            // 
            this.cmbImprimante.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbImprimante.FormattingEnabled = true;
            this.cmbImprimante.Location = new System.Drawing.Point(293, 39);
            this.cmbImprimante.Name = "cmbImprimante";
            this.cmbImprimante.Size = new System.Drawing.Size(265, 23);
            this.cmbImprimante.TabIndex = 244;
            this.cmbImprimante.TabStop = false;
            // 
            // lblImprimante
            // 
            this.lblImprimante.AutoSize = true;
            this.lblImprimante.Location = new System.Drawing.Point(290, 24);
            this.lblImprimante.Name = "lblImprimante";
            this.lblImprimante.Size = new System.Drawing.Size(70, 15);
            this.lblImprimante.TabIndex = 243;
            this.lblImprimante.Text = "Imprimante";
            // 
            // cmbModele
            // 
            this.cmbModele.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModele.FormattingEnabled = true;
            this.cmbModele.Location = new System.Drawing.Point(15, 39);
            this.cmbModele.Name = "cmbModele";
            this.cmbModele.Size = new System.Drawing.Size(265, 23);
            this.cmbModele.TabIndex = 242;
            this.cmbModele.TabStop = false;
            // 
            // lblModele
            // 
            this.lblModele.AutoSize = true;
            this.lblModele.Location = new System.Drawing.Point(12, 24);
            this.lblModele.Name = "lblModele";
            this.lblModele.Size = new System.Drawing.Size(49, 15);
            this.lblModele.TabIndex = 241;
            this.lblModele.Text = "Modèle";
            // 
            // lblTelechargerGabarit
            // 
            this.lblTelechargerGabarit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblTelechargerGabarit.AutoSize = true;
            this.lblTelechargerGabarit.Cursor = Cursors.Hand;
            this.lblTelechargerGabarit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTelechargerGabarit.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTelechargerGabarit.Location = new System.Drawing.Point(1172, 31);
            this.lblTelechargerGabarit.Name = "lblTelechargerGabarit";
            this.lblTelechargerGabarit.Size = new System.Drawing.Size(94, 18);
            this.lblTelechargerGabarit.TabIndex = 309;
            this.lblTelechargerGabarit.Text = "Gabarit excel";
            this.lblTelechargerGabarit.Click += new System.EventHandler(this.lblTelechargerGabarit_Click);
            // 
            // chkImporterDoublons
            // 
            this.chkImporterDoublons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkImporterDoublons.Location = new System.Drawing.Point(360, 71);
            this.chkImporterDoublons.Name = "chkImporterDoublons";
            this.chkImporterDoublons.Size = new System.Drawing.Size(202, 34);
            this.chkImporterDoublons.TabIndex = 310;
            this.chkImporterDoublons.TabStop = false;
            this.chkImporterDoublons.Text = "Mettre à jour les informations des produits existants";
            this.chkImporterDoublons.UseVisualStyleBackColor = true;
            this.chkImporterDoublons.CheckedChanged += new System.EventHandler(this.chkImporterDoublons_CheckedChanged);
            // 
            // chkNePasEcraserDescription
            // 
            this.chkNePasEcraserDescription.AutoSize = true;
            this.chkNePasEcraserDescription.Enabled = false;
            this.chkNePasEcraserDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNePasEcraserDescription.Location = new System.Drawing.Point(379, 104);
            this.chkNePasEcraserDescription.Name = "chkNePasEcraserDescription";
            this.chkNePasEcraserDescription.Size = new System.Drawing.Size(158, 19);
            this.chkNePasEcraserDescription.TabIndex = 311;
            this.chkNePasEcraserDescription.TabStop = false;
            this.chkNePasEcraserDescription.Text = "Excepté les descriptions";
            this.chkNePasEcraserDescription.UseVisualStyleBackColor = true;
            // 
            // dgvProblemesDetectes
            // 
            this.dgvProblemesDetectes.AllowUserToAddRows = false;
            this.dgvProblemesDetectes.AllowUserToDeleteRows = false;
            this.dgvProblemesDetectes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProblemesDetectes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProblemesDetectes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.dgvProblemesDetectes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProblemesDetectes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProblemesDetectes.BorderStyle = BorderStyle.None;
            this.dgvProblemesDetectes.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvProblemesDetectes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProblemesDetectes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProblemesDetectes.Columns.AddRange(new DataGridViewColumn[] {
            this.ColLigneExcel,
            this.ColCodeProduit,
            this.ColDescription,
            this.ColCout,
            this.ColPrix,
            this.ColUm,
            this.ColPrendreUmInv,
            this.ColCategorieProbleme,
            this.ColQteParBoite,
            this.ColConversion,
            this.ColStatut,
            this.ColProblemeDetecte});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvProblemesDetectes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProblemesDetectes.EnableHeadersVisualStyles = false;
            this.dgvProblemesDetectes.GridColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgvProblemesDetectes.Location = new System.Drawing.Point(32, 451);
            this.dgvProblemesDetectes.MultiSelect = false;
            this.dgvProblemesDetectes.Name = "dgvProblemesDetectes";
            this.dgvProblemesDetectes.RowHeadersVisible = false;
            this.dgvProblemesDetectes.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvProblemesDetectes.Size = new System.Drawing.Size(1234, 364);
            this.dgvProblemesDetectes.TabIndex = 290;
            this.dgvProblemesDetectes.TabStop = false;
            this.dgvProblemesDetectes.VirtualMode = true;
            this.dgvProblemesDetectes.CellClick += new DataGridViewCellEventHandler(this.dgvProblemesDetectes_CellClick);
            this.dgvProblemesDetectes.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvProblemesDetectes_CellValueNeeded);
            this.dgvProblemesDetectes.CellValuePushed += new DataGridViewCellValueEventHandler(this.dgvProblemesDetectes_CellValuePushed);
            this.dgvProblemesDetectes.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvProblemesDetectes_ColumnHeaderMouseClick);
            this.dgvProblemesDetectes.DataError += new DataGridViewDataErrorEventHandler(this.dgvProblemesDetectes_DataError);
            // 
            // ColLigneExcel
            // 
            this.ColLigneExcel.HeaderText = "L. Excel";
            this.ColLigneExcel.Name = "ColLigneExcel";
            this.ColLigneExcel.ReadOnly = true;
            this.ColLigneExcel.Width = 50;
            // 
            // ColCodeProduit
            // 
            this.ColCodeProduit.HeaderText = "Code";
            this.ColCodeProduit.Name = "ColCodeProduit";
            this.ColCodeProduit.ReadOnly = true;
            this.ColCodeProduit.Width = 120;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDescription.FillWeight = 0.6F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            // 
            // ColCout
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColCout.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCout.HeaderText = "Coût";
            this.ColCout.Name = "ColCout";
            this.ColCout.ReadOnly = true;
            this.ColCout.Width = 70;
            // 
            // ColPrix
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColPrix.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColPrix.HeaderText = "Prix";
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.ReadOnly = true;
            this.ColPrix.Width = 70;
            // 
            // ColUm
            // 
            this.ColUm.HeaderText = "U.M.";
            this.ColUm.Name = "ColUm";
            this.ColUm.ReadOnly = true;
            this.ColUm.Width = 60;
            // 
            // ColPrendreUmInv
            // 
            this.ColPrendreUmInv.HeaderText = "Prendre U.M. de l'inv.";
            this.ColPrendreUmInv.Name = "ColPrendreUmInv";
            // 
            // ColCategorieProbleme
            // 
            this.ColCategorieProbleme.HeaderText = "Catégorie";
            this.ColCategorieProbleme.Name = "ColCategorieProbleme";
            this.ColCategorieProbleme.ReadOnly = true;
            this.ColCategorieProbleme.Width = 120;
            // 
            // ColQteParBoite
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColQteParBoite.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQteParBoite.HeaderText = "Nbre d'unité du contenant";
            this.ColQteParBoite.Name = "ColQteParBoite";
            this.ColQteParBoite.ReadOnly = true;
            this.ColQteParBoite.Width = 80;
            // 
            // ColConversion
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColConversion.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColConversion.HeaderText = "Conversion";
            this.ColConversion.Name = "ColConversion";
            this.ColConversion.Width = 70;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.Width = 70;
            // 
            // ColProblemeDetecte
            // 
            this.ColProblemeDetecte.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.ColProblemeDetecte.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColProblemeDetecte.FillWeight = 0.4F;
            this.ColProblemeDetecte.HeaderText = "Erreurs détectées";
            this.ColProblemeDetecte.Name = "ColProblemeDetecte";
            this.ColProblemeDetecte.ReadOnly = true;
            // 
            // dgvEscParCategorie
            // 
            this.dgvEscParCategorie.AllowUserToAddRows = false;
            this.dgvEscParCategorie.AllowUserToDeleteRows = false;
            this.dgvEscParCategorie.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEscParCategorie.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvEscParCategorie.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEscParCategorie.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEscParCategorie.BorderStyle = BorderStyle.None;
            this.dgvEscParCategorie.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
            this.dgvEscParCategorie.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvEscParCategorie.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEscParCategorie.Columns.AddRange(new DataGridViewColumn[] {
            this.ColCategorie,
            this.ColFabricant,
            this.ColMajoration,
            this.ColEscompteSurPSDF,
            this.ColEscompteSupp});
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.False;
            this.dgvEscParCategorie.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgvEscParCategorie.EnableHeadersVisualStyles = false;
            this.dgvEscParCategorie.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEscParCategorie.Location = new System.Drawing.Point(590, 77);
            this.dgvEscParCategorie.MultiSelect = false;
            this.dgvEscParCategorie.Name = "dgvEscParCategorie";
            this.dgvEscParCategorie.ReadOnly = true;
            this.dgvEscParCategorie.RowHeadersVisible = false;
            this.dgvEscParCategorie.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvEscParCategorie.Size = new System.Drawing.Size(676, 264);
            this.dgvEscParCategorie.TabIndex = 280;
            this.dgvEscParCategorie.TabStop = false;
            this.dgvEscParCategorie.VirtualMode = true;
            this.dgvEscParCategorie.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvEscParCategorie_CellValueNeeded);
            // 
            // ColCategorie
            // 
            this.ColCategorie.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColCategorie.FillWeight = 50F;
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            // 
            // ColFabricant
            // 
            this.ColFabricant.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColFabricant.FillWeight = 50F;
            this.ColFabricant.HeaderText = "Fabricant";
            this.ColFabricant.Name = "ColFabricant";
            this.ColFabricant.ReadOnly = true;
            // 
            // ColMajoration
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColMajoration.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColMajoration.HeaderText = "Majoration sur le coût";
            this.ColMajoration.Name = "ColMajoration";
            this.ColMajoration.ReadOnly = true;
            this.ColMajoration.ToolTipText = "Majoration appliquée au coût pour générer le prix de détail";
            // 
            // ColEscompteSurPSDF
            // 
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColEscompteSurPSDF.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColEscompteSurPSDF.HeaderText = "Escompte sur le PDSF";
            this.ColEscompteSurPSDF.Name = "ColEscompteSurPSDF";
            this.ColEscompteSurPSDF.ReadOnly = true;
            this.ColEscompteSurPSDF.ToolTipText = "Escompte appliqué sur le PDSF pour générer le coût";
            // 
            // ColEscompteSupp
            // 
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColEscompteSupp.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColEscompteSupp.HeaderText = "Escompte supplémentaire";
            this.ColEscompteSupp.Name = "ColEscompteSupp";
            this.ColEscompteSupp.ReadOnly = true;
            this.ColEscompteSupp.ToolTipText = "Escompte supplémentaire appliqué après l'escompte principal";
            // 
            // lblExporterErreur
            // 
            this.lblExporterErreur.AutoSize = true;
            this.lblExporterErreur.Cursor = Cursors.Hand;
            this.lblExporterErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExporterErreur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblExporterErreur.Location = new System.Drawing.Point(944, 430);
            this.lblExporterErreur.Name = "lblExporterErreur";
            this.lblExporterErreur.Size = new System.Drawing.Size(114, 15);
            this.lblExporterErreur.TabIndex = 312;
            this.lblExporterErreur.Text = "Exporter les erreurs";
            this.lblExporterErreur.Visible = false;
            this.lblExporterErreur.Click += new System.EventHandler(this.lblExporterErreur_Click);
            // 
            // chkIgnorerDoublons
            // 
            this.chkIgnorerDoublons.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.chkIgnorerDoublons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIgnorerDoublons.Location = new System.Drawing.Point(1085, 429);
            this.chkIgnorerDoublons.Name = "chkIgnorerDoublons";
            this.chkIgnorerDoublons.Size = new System.Drawing.Size(185, 19);
            this.chkIgnorerDoublons.TabIndex = 313;
            this.chkIgnorerDoublons.TabStop = false;
            this.chkIgnorerDoublons.Text = "Ne pas afficher les doublons";
            this.chkIgnorerDoublons.UseVisualStyleBackColor = true;
            this.chkIgnorerDoublons.CheckedChanged += new System.EventHandler(this.chkIgnorerDoublons_CheckedChanged);
            // 
            // frmImporterProduit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 817);
            this.Controls.Add(this.dgvEscParCategorie);
            this.Controls.Add(this.chkIgnorerDoublons);
            this.Controls.Add(this.lblExporterErreur);
            this.Controls.Add(this.btnRechercherCategorie);
            this.Controls.Add(this.btnRechercherUm);
            this.Controls.Add(this.txtUm);
            this.Controls.Add(this.txtCategorie);
            this.Controls.Add(this.lblTelechargerGabarit);
            this.Controls.Add(this.grpImpression);
            this.Controls.Add(this.lblFichier);
            this.Controls.Add(this.dgvProblemesDetectes);
            this.Controls.Add(this.btnNon);
            this.Controls.Add(this.btnOui);
            this.Controls.Add(this.lblEtatProgress);
            this.Controls.Add(this.txtMargeSuppDefaut);
            this.Controls.Add(this.lblMargeDefaut);
            this.Controls.Add(this.txtEscompteDefaut);
            this.Controls.Add(this.lblEscompteDefaut);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblFichierEnCours);
            this.Controls.Add(this.lblFourn);
            this.Controls.Add(this.btnRechercherFourn);
            this.Controls.Add(this.txtFourn);
            this.Controls.Add(this.lblPourFournisseur);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lblErreursDetectees);
            this.Controls.Add(this.chkImporterDoublons);
            this.Controls.Add(this.chkNePasEcraserDescription);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmImporterProduit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Importation de produits";
            this.Shown += new System.EventHandler(this.frmImporterProduit_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grpImpression.ResumeLayout(false);
            this.grpImpression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProblemesDetectes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEscParCategorie)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
