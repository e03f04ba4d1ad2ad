/*
 * Shows and edits the manufacturing processes attached to one transaction line for one product, in
 * a virtual-mode grid backed by the lstProcedes list. The constructor loads the product and the
 * caller's list, and the Shown handler fills the grid, reading from the database when the list is
 * empty. Each cell edit, deletion and addition goes through that list. Option edits and deletions
 * of stored rows are written to the database at once, while cost and price edits stay in memory.
 * Confirm turns the list into cost and price totals for the caller, and closing without confirming
 * warns when unsaved changes remain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using static RENSATIX.Entites.Produit.Fabrication;

namespace RENSATIX
{
    /// <summary>
    /// Form built on the ribbon base form; the grid never holds its own data, so lstProcedes is the
    /// single source for every displayed and edited cell.
    /// </summary>
    public class frmProcedeTransaction : QRibbonForm
    {
        /// <summary>
        /// Backing list for the grid: row index N in the grid is always entry N here, so any add or
        /// remove must be followed by RemplirTbl to resize the grid.
        /// </summary>
        public List<Entites.Transaction.Detail.DetailProcedeFabrication> lstProcedes;
        /// <summary>
        /// Transaction line id; zero or less means the line has no stored row yet, which turns off
        /// every database read keyed on it in Chargement and RemplirTbl.
        /// </summary>
        int idlignetransaction;
        private int idproduit;
        /// <summary>
        /// Loaded once in the constructor; its unit of measure and FacteurMultipleProcede drive the
        /// per-unit division on edit and the conversion and multiplication on confirm.
        /// </summary>
        Entites.Produit prodEnCours;
        /// <summary>
        /// Set when a stored process row was deleted from the database; FormClosing treats it as a
        /// pending change and Confirm resets it.
        /// </summary>
        bool isModify;
        /// <summary>
        /// Set after any removal, stored or not, so Confirm may accept an empty list when the user
        /// removed every process.
        /// </summary>
        bool suppressionEffectue;
        /// <summary>
        /// Set only by Confirm; lets FormClosing skip its warning, and CoutTotal and PrixTotal are
        /// only computed on that path.
        /// </summary>
        public bool ConfirmerClicked;
        public decimal CoutTotal;
        public decimal PrixTotal;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qtbBoutons;
        private QToolItem qitmQuitter;
        private QToolItem qitmAjouterProcede;
        private QToolItem qitmConfirmer;
        private CustomCtrl.CustomDataGridView dgvProcede;
        private QToolBar qToolBar1;
        private QToolItem qitmAnnulerFabrication;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColCout;
        private DataGridViewTextBoxColumn ColPrix;
        private DataGridViewTextBoxColumn ColUniteMesure;
        private DataGridViewTextBoxColumn ColOptionSupplementaire;
        private DataGridViewTextBoxColumn ColStatutFabrication;
        private DataGridViewImageColumn ColSupprimer;
        private QToolBar qToolBar2;
        private QToolItem qitmAfficherColonneCout;
        private IContainer components = null;

        #region Constructeur
        /// <summary>
        /// The product is read before the list is stored because every edit handler divides by its
        /// multiple factor; a null list becomes an empty one so later Count and Find calls need no
        /// null checks.
        /// </summary>
        public frmProcedeTransaction(int iddetailtransaction, int idprod, List<Entites.Transaction.Detail.DetailProcedeFabrication> lst)
        {
            InitializeComponent();
            idlignetransaction = iddetailtransaction;
            idproduit = idprod;
            prodEnCours = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idprod, null, null);
            lstProcedes = lst;
            if (lst == null) lstProcedes = new List<Entites.Transaction.Detail.DetailProcedeFabrication>();
            
            // Translation runs before Chargement, and the grid itself is only filled later in the
            // Shown handler.
            ChargerTraduction();
            Chargement();
        }
        /// <summary>
        /// Traduction de la form en fonction de la langue choisie par le User
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Manufacturing processes";
                qitmQuitter.Title = "Close";
                qitmAjouterProcede.Title = "Add a process";
                qitmConfirmer.Title = "Confirmer";
                ColCout.HeaderText = "Cost";
                ColPrix.HeaderText = "Price";
                ColDescription.HeaderText = "Process description";
                qitmAnnulerFabrication.Title = "Cancel the production";
                ColStatutFabrication.HeaderText = "Production status";
                qitmAfficherColonneCout.Title = "Display process costs";
            }
        }
        /// <summary>
        /// Chargement des controles
        /// </summary>
        void Chargement()
        {
            // Users without the permission to see product costs lose the toolbar that reveals the
            // cost column, which stays hidden as set in InitializeComponent.
            if (!Auth.Usager.Permissions.VoirCoutProduits) qToolBar2.Visible = false;
            // Only a stored line can have a fabrication record; when one exists, the
            // cancel-production toolbar and the status column are shown.
            if (idlignetransaction > 0)
            {
                Connexion Conn = new Connexion(true);
                Conn.MySqlCommande.Connection.Open();
                var prodfab = Entites.Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(Conn.MySqlCommande, idlignetransaction);
                if (prodfab != null) 
                {
                    qToolBar1.Visible = true;
                    ColStatutFabrication.Visible = true;
                }
                Conn.MySqlCommande.Connection.Close();
                Conn.Dispose();
            }
        }
        /// <summary>
        /// Méthode qui rempli le la table avec la liste de procédé
        /// </summary>
        void RemplirTbl(bool loadFromDB)
        {
            // Rebuilds the grid rows from lstProcedes; with loadFromDB true and a stored line, the
            // list is replaced first by the processes read for that line in the current language.
            Cursor = Cursors.AppStarting;
            dgvProcede.Rows.Clear();
            // Callers pass false after local adds and removals so unsaved entries in the list are
            // not overwritten by a reload.
            if (idlignetransaction > 0 & loadFromDB)
            {
                Connexion Conn = new Connexion(true);
                Conn.MySqlCommande.Connection.Open();
                lstProcedes = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(Conn.MySqlCommande, idlignetransaction, Langue.IsAnglais(), true);
                Conn.MySqlCommande.Connection.Close();
                Conn.Dispose();
            }
            // Adding N empty rows is enough in virtual mode because each cell asks CellValueNeeded
            // for its value; the call is skipped at zero since Add with a count below one throws.
            if (lstProcedes.Count > 0) dgvProcede.Rows.Add(lstProcedes.Count);
            // Clearing the selection after the rebuild avoids leaving a cell highlighted on a row
            // that may have shifted.
            dgvProcede.ClearSelection();
            Cursor = Cursors.Default;
        }
        #endregion

        #region Evenement
        /// <summary>
        /// Méthode qui affiche la valeur de la cellule dans le tableau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProcede_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check guards against rows the grid still asks about while the list has
            // just shrunk or the grid is being rebuilt.
            if (e.RowIndex > -1 && e.RowIndex < lstProcedes.Count)
            {
                var proc = lstProcedes[e.RowIndex];
                switch (dgvProcede.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        e.Value = proc.Code;
                        break;
                    case "ColDescription":
                        e.Value = proc.DescriptionProcede;
                        break;
                    case "ColCout":
                        // Cost and price are stored per unit and shown as currency in the current
                        // culture, without the product multiple applied.
                        e.Value = proc.Cout.ToString("C");
                        break;
                    case "ColPrix":
                        e.Value = proc.Prix.ToString("C");
                        break;
                    case "ColUniteMesure":
                        e.Value = proc.UM;
                        break;
                    case "ColOptionSupplementaire":
                        e.Value = proc.OptionSupplementaire;
                        break;
                    case "ColStatutFabrication":
                        // Status text comes from the entity's helper so it follows the chosen
                        // language.
                        e.Value = Entites.Transaction.Detail.DetailProcedeFabrication.GetStatutProductionToString(proc.Statut, Langue.IsAnglais());
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Méthode qui édite la valeur de la cellule dans le tableau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProcede_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Writes a typed cell value back into the list; only cost, price and option are
            // handled, the other columns being read-only.
            if (e.RowIndex > -1 && e.RowIndex < lstProcedes.Count)
            {
                switch (dgvProcede.Columns[e.ColumnIndex].Name)
                {
                    case "ColCout":
                        // Blank input leaves the stored value untouched rather than zeroing it.
                        if (e.Value != null && !string.IsNullOrWhiteSpace((string)e.Value))
                        {
                            decimal cout = Methodes.champDecimal(e.Value);
                            // A negative amount is dropped silently: the list keeps its old value
                            // and the grid redisplays it.
                            if (cout < 0) return;
                            // Every cost change needs a billing supervisor's authorization; a
                            // refusal leaves the value unchanged.
                            if (!frmAutorisation.Autoriser(Entites.Notification.GroupNotification.responsableFacturation))
                            {
                                return;
                            }
                            // The typed amount is the total for the product, so it is divided by
                            // the product multiple and rounded to cents; typing 30 with a multiple
                            // of 4 stores 7.50, and 10 with a multiple of 3 stores 3.33. A null
                            // multiple counts as 1.
                            cout =Math.Round(cout / prodEnCours.FacteurMultipleProcede.GetValueOrDefault(1), 2, MidpointRounding.AwayFromZero);
                            lstProcedes[e.RowIndex].Cout = cout;
                            // Marking the entry modified makes FormClosing warn if the window
                            // closes without Confirm.
                            lstProcedes[e.RowIndex].EstModifie = true;
                        }
                        break;
                    case "ColPrix":
                        if (e.Value != null && !string.IsNullOrWhiteSpace((string)e.Value))
                        {
                            decimal prix = Methodes.champDecimal(e.Value);
                            if (prix < 0) return;
                            if (!frmAutorisation.Autoriser(Entites.Notification.GroupNotification.responsableFacturation))
                            {
                                return;
                            }
                            // Same rule as for cost: 25 typed with a multiple of 2 stores 12.50,
                            // and halves such as 0.125 round away from zero to 0.13.
                            prix = Math.Round(prix / prodEnCours.FacteurMultipleProcede.GetValueOrDefault(1), 2, MidpointRounding.AwayFromZero);
                            lstProcedes[e.RowIndex].Prix = prix;
                            lstProcedes[e.RowIndex].EstModifie = true;
                        }
                        break;
                    case "ColOptionSupplementaire":
                        // Whitespace-only input clears the option; any other text is stored in
                        // upper case.
                        string optsuppl = string.Empty;
                        if (!string.IsNullOrWhiteSpace((string)e.Value)) optsuppl = ((string)e.Value).ToUpper();
                        lstProcedes[e.RowIndex].OptionSupplementaire = optsuppl;
                        // Unlike cost and price, the option of a stored row is written to the
                        // database right away, and the entry is not marked modified.
                        if (lstProcedes[e.RowIndex].IdTransactionDetailProcede > 0)
                        {
                            Connexion Conn = new Connexion(true);
                            Conn.MySqlCommande.Connection.Open();
                            lstProcedes[e.RowIndex].UpdateOptionSupplementaire(Conn.MySqlCommande);
                            Conn.MySqlCommande.Connection.Close();
                            Conn.Dispose();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Méthode qui supprime un procédé de la liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProcede_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a click on the delete image column acts; clicks on other cells or outside the
            // list range are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstProcedes.Count)
            {
                if (dgvProcede.Columns[e.ColumnIndex].Name == ColSupprimer.Name)
                {
                    // One connection serves every check and the delete, so each early return
                    // closes and disposes it first.
                    Connexion Conn = new Connexion(true); 
                    Conn.MySqlCommande.Connection.Open();
                    string message = string.Empty;
                    Procede proc = null;
                    // Rows not yet stored skip every production check and go straight to the
                    // yes/no confirmation.
                    if (lstProcedes[e.RowIndex].IdTransactionDetailProcede > 0)
                    {
                        proc = Entites.Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationProcedeParIdTransactionDetailProcede(Conn.MySqlCommande, lstProcedes[e.RowIndex].IdTransactionDetailProcede);
                        if (proc != null)
                        {
                            // A process already applied in production can never be removed from
                            // here.
                            if (proc.Complete)
                            {
                                message = "Vous ne pouvez pas supprimer ce procédé de fabrication car le procédé a déjà été appliqué sur le produit dans le module de fabrication";
                                if (Langue.IsAnglais()) message = "You cannot delete this manufacturing process because the process has already been applied to the product in production";
                                MessageBox.Show(message, "Attention");
                                Conn.MySqlCommande.Connection.Close();
                                Conn.Dispose();
                                return;
                            }
                            var prod = Entites.Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParId(Conn.MySqlCommande, proc.IdFabricationProduit);
                            // A final stock id on the fabrication record means production is
                            // finished, which also blocks deletion.
                            if (prod != null && prod.IdStockFinal > 0)
                            {
                                message = "Vous ne pouvez pas supprimer ce procédé de fabrication car la fabrication a déjà été complété sur le produit";
                                if (Langue.IsAnglais()) message = "You cannot delete this manufacturing process because production has already been completed on the product";
                                MessageBox.Show(message, "Attention");
                                Conn.MySqlCommande.Connection.Close();
                                Conn.Dispose();
                                return;
                            }
                            else if (prod != null && !Entites.Singleton.GetInstance.GetDatabase2.GetUsager.UsagerEstDansGroupeNotification(Conn.MySqlCommande, Entites.Notification.GroupNotification.responsableFabrication, Auth.Usager.Id))
                            {
                                message = "Le produit a déjà été envoyé pour fabrication, une autorisation d'un responsable de fabrication est requise pour pouvoir supprimer ce procédé de fabrication";
                                if (Langue.IsAnglais()) message = "The product has already been sent for production. An authorization from a person in charge of production is required to delete this manufacturing process.";
                                MessageBox.Show(message, "Attention");
                                if (!frmAutorisation.Autoriser(Entites.Notification.GroupNotification.responsableFabrication))
                                {
                                    Conn.MySqlCommande.Connection.Close();
                                    Conn.Dispose();
                                    return;
                                }
                            }
                        }
                    }
                    if (Langue.IsAnglais()) message = "Would you like to remove this manufacturing process?";
                    else message = "Désirez-vous supprimer ce procédé de fabrication?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        Conn.MySqlCommande.Connection.Close();
                        Conn.Dispose();
                        return;
                    }
                    // The database row is deleted before the list entry is removed because Delete
                    // is called on that entry.
                    if (lstProcedes[e.RowIndex].IdTransactionDetailProcede > 0)
                    {
                        lstProcedes[e.RowIndex].Delete(Conn.MySqlCommande);
                        if (proc != null)
                        {
                            // After removing a process, the current production station of the
                            // fabrication record is recomputed from the processes that remain.
                            Methodes.CalculerPosteFabricationActuel(Conn.MySqlCommande, proc.IdFabricationProduit);
                        }
                        isModify = true;
                    }
                    Conn.MySqlCommande.Connection.Close();
                    Conn.Dispose();
                    // The list entry goes after the connection is closed, and the grid is rebuilt
                    // from memory so other unsaved entries survive.
                    lstProcedes.RemoveAt(e.RowIndex);
                    suppressionEffectue = true;
                    RemplirTbl(false);
                }
            }
        }
        /// <summary>
        /// Méthode qui ferme la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Méthode qui ouvre la form de recherche et ajout de procédé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmAjouterProcede_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Once production has started (DateDebut set), a user outside the production
            // supervisor group needs a supervisor's authorization before adding processes.
            Connexion Conn = new Connexion(true);
            Conn.MySqlCommande.Connection.Open();
            var prodfab = Entites.Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(Conn.MySqlCommande, idlignetransaction);
            if (prodfab != null && prodfab.DateDebut != null && !Entites.Singleton.GetInstance.GetDatabase2.GetUsager.UsagerEstDansGroupeNotification(Conn.MySqlCommande, Entites.Notification.GroupNotification.responsableFabrication, Auth.Usager.Id))
            {
                string message = "La fabrication a déjà débutée sur ce produit. Une autorisation d'un responsable de fabrication est requise pour ajouter de nouveaux procédés de fabrications.";
                if (Langue.IsAnglais()) message = "Manufacturing has already begun on this product. An authorization from a person in charge of production is required to add new manufacturing processes.";
                MessageBox.Show(message, "Attention");
                if (!frmAutorisation.Autoriser(Entites.Notification.GroupNotification.responsableFabrication))
                {
                    Conn.MySqlCommande.Connection.Close();
                    Conn.Dispose();
                    return;
                }
            }
            Conn.MySqlCommande.Connection.Close();
            Conn.Dispose();

            // The search window is limited to the product's category and returns the chosen
            // processes in lstProcedesSelectionnes.
            var catprod = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParIdProduit(idproduit, null, null);
            frmRechercheProcede frmp = new frmRechercheProcede(true, catprod.IdCategorie);
            frmp.ShowDialog();
            if (frmp.lstProcedesSelectionnes != null)
            {
                frmp.lstProcedesSelectionnes.ForEach(p => 
                {
                    // A process already in the list is skipped, so picking it twice adds it only
                    // once.
                    if (lstProcedes.Find(c => c.IdProcedeFabrication == p.IdProcede) == null)
                    {
                        // Each new entry takes the selected process's cost, price and unit with an
                        // empty option; it is flagged modified so closing without Confirm raises
                        // the warning.
                        Entites.Transaction.Detail.DetailProcedeFabrication transacProc = new Entites.Transaction.Detail.DetailProcedeFabrication(0, idlignetransaction, p.IdProcede, p.Cout, p.Prix, p.IdUniteMesure, string.Empty);
                        transacProc.UM = p.UM;
                        // The English description is used only when English is active and one
                        // exists; otherwise the French one is kept.
                        if (Langue.IsAnglais() && !string.IsNullOrWhiteSpace(p.DescriptionAn)) transacProc.DescriptionProcede = p.DescriptionAn;
                        else transacProc.DescriptionProcede = p.Description;
                        transacProc.Code = p.Code;
                        // The process's option flag becomes OptionObligatoire, which drives the
                        // highlight in CellFormatting and the warning in Confirm.
                        transacProc.OptionObligatoire = p.OptionSupplementaire;
                        transacProc.EstModifie = true;
                        lstProcedes.Add(transacProc);
                    }
                });
                RemplirTbl(false);
            }
        }
        /// <summary>
        /// Méthode qui confirme les procédés et ferme la fenetre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Ending the edit first pushes any cell still being typed into the list through
            // CellValuePushed.
            dgvProcede.EndEdit();
            // An empty list is refused unless the user removed processes in this session, in which
            // case it confirms with zero totals.
            if (lstProcedes.Count <= 0 && !suppressionEffectue)
            {
                string message = "Veuillez ajouter au moins un procédé de fabrication";
                if (Langue.IsAnglais()) message = "Please add atleast one manufacturing process";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                string procedesavecoptions = string.Empty;
                // Entries whose option is required but still blank are listed by description in
                // the confirmation message; answering No keeps the window open.
                lstProcedes.FindAll(p => p.OptionObligatoire == true && string.IsNullOrWhiteSpace(p.OptionSupplementaire)).ForEach(p =>
                {
                    procedesavecoptions += Environment.NewLine + p.DescriptionProcede;
                });
                if (!string.IsNullOrWhiteSpace(procedesavecoptions))
                {
                    string messageConfirm = string.Empty;
                    if (Langue.IsAnglais()) messageConfirm = "You must specify an additional option for the process(es) below, otherwise you will not be able to send the product to manufacturing. Are you sure you want to confirm and exit?";
                    else messageConfirm = "Vous devez spécifier une option supplémentaire pour le(s) procédé(s) ci-dessous, dans le cas contraire, vous ne pourrez pas envoyer le produit en fabrication. Désirez-vous vraiment confirmer et quitter?";
                    messageConfirm += Environment.NewLine + procedesavecoptions;
                    if (MessageBox.Show(messageConfirm, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                }
                ConfirmerClicked = true;
                decimal cout = 0;
                decimal prix = 0;
                // Totals are summed per entry in the product's unit and times the product
                // multiple, so a stored cost of 2.50 with a multiple of 4 adds 10.00.
                lstProcedes.ForEach(p => 
                {
                    // When the process unit differs from the product unit, cost and price are
                    // converted between the two units' measure types; if a conversion fails, the
                    // unconverted amount is used.
                    if (p.IdUniteMesure != prodEnCours.uniteMesure)//Conversion du procede en fonction de la mesure du produit
                    {
                        decimal coutprod = p.Cout;
                        decimal prixprod = p.Prix;
                        (var succes, var result) = Methodes.ConvertirPrix(prodEnCours, coutprod, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == p.IdUniteMesure).TypeMesure, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prodEnCours.uniteMesure).TypeMesure);
                        if (succes) coutprod = result;
                        (var succes2, var result2) = Methodes.ConvertirPrix(prodEnCours, prixprod, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == p.IdUniteMesure).TypeMesure, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prodEnCours.uniteMesure).TypeMesure);
                        if (succes2) prixprod = result2;
                        cout += coutprod * prodEnCours.FacteurMultipleProcede.GetValueOrDefault(1);
                        prix += prixprod * prodEnCours.FacteurMultipleProcede.GetValueOrDefault(1);
                    }
                    else
                    {
                        cout += p.Cout * prodEnCours.FacteurMultipleProcede.GetValueOrDefault(1);
                        prix += p.Prix * prodEnCours.FacteurMultipleProcede.GetValueOrDefault(1);
                    }
                    // Clearing the modified flags together with isModify stops FormClosing from
                    // warning about work that was just confirmed.
                    p.EstModifie = false;
                });
                isModify = false;
                CoutTotal = cout;
                PrixTotal = prix;
                // Close still raises FormClosing, which lets it through because ConfirmerClicked
                // is now true.
                Close();
            }
        }
        /// <summary>
        /// Méthode qui formate la cellule tout juste avant de l'affiche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProcede_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Sets each cell's background from the list entry each time the grid draws it.
            if (e.RowIndex > -1 && e.RowIndex < lstProcedes.Count)
            {
                if (dgvProcede.Columns[e.ColumnIndex].Name == ColStatutFabrication.Name)
                {
                    if (lstProcedes[e.RowIndex].Statut == Entites.Transaction.Detail.DetailProcedeFabrication.StatutProduction.encours)
                        e.CellStyle.BackColor = Color.Yellow;
                    else if(lstProcedes[e.RowIndex].Statut == Entites.Transaction.Detail.DetailProcedeFabrication.StatutProduction.complete)
                    {
                        e.CellStyle.BackColor = Color.LightGreen;
                    }
                }
                // A required option that is still blank gets the highlight colour; the editable
                // cost, price and option columns get a shaded background, and every other column
                // is reset to white.
                if (dgvProcede.Columns[e.ColumnIndex].Name == ColOptionSupplementaire.Name && lstProcedes[e.RowIndex].OptionObligatoire && string.IsNullOrWhiteSpace(lstProcedes[e.RowIndex].OptionSupplementaire))
                {
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                }
                else if (dgvProcede.Columns[e.ColumnIndex].Name == ColCout.Name || dgvProcede.Columns[e.ColumnIndex].Name == ColPrix.Name || dgvProcede.Columns[e.ColumnIndex].Name == ColOptionSupplementaire.Name)
                {
                    e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                }
                else
                {
                    e.CellStyle.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Méthode qui permet d'annuler la fabrication sur le produit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmAnnulerFabrication_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Connexion Conn = new Connexion(true);
            Conn.MySqlCommande.Connection.Open();
            var prodfab = Entites.Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(Conn.MySqlCommande, idlignetransaction);
            string message = string.Empty;
            // Same production-started rule as for adding: a user outside the supervisor group must
            // get a supervisor's authorization first.
            if (prodfab != null && prodfab.DateDebut != null && !Entites.Singleton.GetInstance.GetDatabase2.GetUsager.UsagerEstDansGroupeNotification(Conn.MySqlCommande, Entites.Notification.GroupNotification.responsableFabrication, Auth.Usager.Id))
            {
                message = "La fabrication a déjà débutée sur ce produit. Une autorisation d'un responsable de fabrication est requise pour annuler la fabrication.";
                if (Langue.IsAnglais()) message = "Manufacturing has already begun on this product. An authorization from a person in charge of production is required to cancel the production.";
                MessageBox.Show(message, "Attention");
                if (!frmAutorisation.Autoriser(Entites.Notification.GroupNotification.responsableFabrication))
                {
                    Conn.MySqlCommande.Connection.Close();
                    Conn.Dispose();
                    return;
                }
            }
            message = "Désirez-vous vraiment annuler la production de ce produit? Cette action est irréversible.";
            if (Langue.IsAnglais()) message = "Do you really want to cancel the production of this item? This action is irreversible.";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                Conn.MySqlCommande.Connection.Close();
                Conn.Dispose();
                return;
            }
            // Removing the fabrication record is followed by dropping the line's pending
            // production-approval notifications and logging a cancel-production entry against the
            // line's transaction and branch.
            prodfab.Delete(Conn.MySqlCommande);

            Entites.Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParTypeEtIdLigneTransac(Conn.MySqlCommande, Entites.Notification.TypeNotification.approbationfabrication, idlignetransaction);

            var ligne = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(Conn.MySqlCommande, idlignetransaction);
            var transac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(Conn.MySqlCommande, ligne.IdTransaction);
            Entites.SuiviTransaction.Detail st = new Entites.SuiviTransaction.Detail(DateTime.Now, idlignetransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.annulerFabrication, transac.IdSuccursale, transac.IdTransaction, Conn.MySqlCommande);
            st.Insert2(Conn.MySqlCommande);

            // With no fabrication record left, the cancel toolbar and status column are hidden
            // again, as Chargement would leave them.
            qToolBar1.Visible = false;
            ColStatutFabrication.Visible = false;
            Conn.MySqlCommande.Connection.Close();
            Conn.Dispose();
        }

        /// <summary>
        /// Méthode qui (re)affiche la colonne cout dans le tableau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmAfficherColonneCout_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Toggles the cost column and sets the button title to the action the next click will
            // perform.
            ColCout.Visible = !ColCout.Visible;
            if (ColCout.Visible)
            {
                qitmAfficherColonneCout.Title = Langue.IsAnglais() ? "Hide process costs" : "Masquer le coût des procédés";
            }
            else
            {
                qitmAfficherColonneCout.Title = Langue.IsAnglais() ? "Display process costs" : "Afficher le coût des procédés";
            }
        }

        /// <summary>
        /// When no list came in, processes are read from the database; if there are still none, the
        /// add window opens at once so the user starts by picking processes.
        /// </summary>
        private void frmProcedeTransaction_Shown(object sender, EventArgs e)
        {
            if(lstProcedes == null || lstProcedes.Count == 0) RemplirTbl(true);
            else RemplirTbl(false);
            if((lstProcedes == null || lstProcedes.Count == 0))
            {
                // Handler called directly with null arguments; it does not read them.
                qitmAjouterProcede_MenuItemActivated(null,null);
            }
        }

        private void frmProcedeTransaction_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Warns only when Confirm was not used and there is an unsaved entry, a modified
            // entry, or a stored row already deleted; answering No cancels the close.
            if (!ConfirmerClicked && (lstProcedes.Count(p => p.IdTransactionDetailProcede <=0 || p.EstModifie) >0 || isModify))
            {
                string message = "Les modifications et ajouts apportés aux procédés de fabrication ne seront pas reflétés sur le produit, désirez-vous vraiment quitter?";
                if (Langue.IsAnglais()) message = "Changes and additions made to manufacturing processes will not be reflected on the product. Do you want to quit?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    e.Cancel = true;
                    return;
                }
            }
            
        }
    #endregion

        /// <summary>
        /// Releases the tool items registered with the components container, then the base form.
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
        /// Builds the toolbars, columns and grid; VirtualMode on the grid means cell values come
        /// only from CellValueNeeded and go back through CellValuePushed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProcedeTransaction));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qtbBoutons = new QToolBar();
            this.qitmQuitter = new QToolItem(this.components);
            this.qitmAjouterProcede = new QToolItem(this.components);
            this.qitmConfirmer = new QToolItem(this.components);
            this.qToolBar1 = new QToolBar();
            this.qitmAnnulerFabrication = new QToolItem(this.components);
            this.qToolBar2 = new QToolBar();
            this.qitmAfficherColonneCout = new QToolItem(this.components);
            this.dgvProcede = new CustomCtrl.CustomDataGridView();
            this.ColCode = new DataGridViewTextBoxColumn();
            this.ColDescription = new DataGridViewTextBoxColumn();
            this.ColCout = new DataGridViewTextBoxColumn();
            this.ColPrix = new DataGridViewTextBoxColumn();
            this.ColUniteMesure = new DataGridViewTextBoxColumn();
            this.ColOptionSupplementaire = new DataGridViewTextBoxColumn();
            this.ColStatutFabrication = new DataGridViewTextBoxColumn();
            this.ColSupprimer = new DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProcede)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(1010, 28);
            this.qRibbonCaption1.TabIndex = 4;
            this.qRibbonCaption1.Text = "Procédés de fabrication";
            // 
            // qtbBoutons
            // 
            this.qtbBoutons.Configuration.CanClose = false;
            this.qtbBoutons.Configuration.CanCustomize = false;
            this.qtbBoutons.Configuration.CanMove = false;
            this.qtbBoutons.Location = new Point(3, 27);
            this.qtbBoutons.Name = "qtbBoutons";
            this.qtbBoutons.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbBoutons.RequestedPosition = 2;
            this.qtbBoutons.RowIndex = 0;
            this.qtbBoutons.Size = new Size(332, 30);
            this.qtbBoutons.TabIndex = 11;
            this.qtbBoutons.Text = "Outils";
            this.qtbBoutons.ToolBarIndex = 0;
            this.qtbBoutons.ToolItems.AddRange(new QMenuItem[] {
            this.qitmQuitter,
            this.qitmAjouterProcede,
            this.qitmConfirmer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = Strings.en_CA.RechercheUsagers.Fermer;
            this.qitmQuitter.MenuItemActivated += new QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmAjouterProcede
            // 
            this.qitmAjouterProcede.Icon = ((Icon)(resources.GetObject("qitmAjouterProcede.Icon")));
            this.qitmAjouterProcede.Title = "Ajouter de(s) procédé(s)";
            this.qitmAjouterProcede.MenuItemActivated += new QMenuEventHandler(this.qitmAjouterProcede_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new Point(835, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new Size(163, 30);
            this.qToolBar1.TabIndex = 13;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] {
            this.qitmAnnulerFabrication});
            this.qToolBar1.Visible = false;
            // 
            // qitmAnnulerFabrication
            // 
            this.qitmAnnulerFabrication.Icon = ((Icon)(resources.GetObject("qitmAnnulerFabrication.Icon")));
            this.qitmAnnulerFabrication.Title = "Annuler la fabrication";
            this.qitmAnnulerFabrication.MenuItemActivated += new QMenuEventHandler(this.qitmAnnulerFabrication_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new Point(361, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new Size(202, 30);
            this.qToolBar2.TabIndex = 14;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new QMenuItem[] {
            this.qitmAfficherColonneCout});
            // 
            // qitmAfficherColonneCout
            // 
            this.qitmAfficherColonneCout.Icon = ((Icon)(resources.GetObject("qitmAfficherColonneCout.Icon")));
            this.qitmAfficherColonneCout.Title = "Afficher le coût des procédés";
            this.qitmAfficherColonneCout.MenuItemActivated += new QMenuEventHandler(this.qitmAfficherColonneCout_MenuItemActivated);
            // 
            // dgvProcede
            // 
            this.dgvProcede.AllowUserToAddRows = false;
            this.dgvProcede.AllowUserToDeleteRows = false;
            this.dgvProcede.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvProcede.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProcede.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.dgvProcede.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProcede.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvProcede.BorderStyle = BorderStyle.None;
            this.dgvProcede.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvProcede.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProcede.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProcede.Columns.AddRange(new DataGridViewColumn[] {
            this.ColCode,
            this.ColDescription,
            this.ColCout,
            this.ColPrix,
            this.ColUniteMesure,
            this.ColOptionSupplementaire,
            this.ColStatutFabrication,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvProcede.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProcede.EnableHeadersVisualStyles = false;
            this.dgvProcede.GridColor = SystemColors.ButtonHighlight;
            this.dgvProcede.Location = new Point(12, 94);
            this.dgvProcede.MultiSelect = false;
            this.dgvProcede.Name = "dgvProcede";
            this.dgvProcede.RowHeadersVisible = false;
            this.dgvProcede.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvProcede.Size = new Size(986, 431);
            this.dgvProcede.TabIndex = 12;
            this.dgvProcede.TabStop = false;
            this.dgvProcede.VirtualMode = true;
            this.dgvProcede.CellContentClick += new DataGridViewCellEventHandler(this.dgvProcede_CellContentClick);
            this.dgvProcede.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvProcede_CellFormatting);
            this.dgvProcede.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvProcede_CellValueNeeded);
            this.dgvProcede.CellValuePushed += new DataGridViewCellValueEventHandler(this.dgvProcede_CellValuePushed);
            // 
            // ColCode
            // 
            this.ColCode.HeaderText = "Code";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 120;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.FillWeight = 15F;
            this.ColDescription.HeaderText = "Description du procédé";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColCout
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColCout.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCout.FillWeight = 27.5F;
            this.ColCout.HeaderText = "Coût";
            this.ColCout.Name = "ColCout";
            this.ColCout.Visible = false;
            this.ColCout.Width = 80;
            // 
            // ColPrix
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColPrix.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColPrix.FillWeight = 27.5F;
            this.ColPrix.HeaderText = "Prix";
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.Width = 80;
            // 
            // ColUniteMesure
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColUniteMesure.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColUniteMesure.HeaderText = "U.M.";
            this.ColUniteMesure.Name = "ColUniteMesure";
            this.ColUniteMesure.ReadOnly = true;
            this.ColUniteMesure.Width = 80;
            // 
            // ColOptionSupplementaire
            // 
            this.ColOptionSupplementaire.HeaderText = "Option";
            this.ColOptionSupplementaire.MaxInputLength = 245;
            this.ColOptionSupplementaire.Name = "ColOptionSupplementaire";
            this.ColOptionSupplementaire.Width = 200;
            // 
            // ColStatutFabrication
            // 
            this.ColStatutFabrication.HeaderText = "Statut de fabrication";
            this.ColStatutFabrication.Name = "ColStatutFabrication";
            this.ColStatutFabrication.ReadOnly = true;
            this.ColStatutFabrication.Visible = false;
            this.ColStatutFabrication.Width = 120;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // frmProcedeTransaction
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1010, 537);
            this.Controls.Add(this.dgvProcede);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbBoutons);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "frmProcedeTransaction";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Procédés de fabrication";
            this.FormClosing += new FormClosingEventHandler(this.frmProcedeTransaction_FormClosing);
            this.Shown += new EventHandler(this.frmProcedeTransaction_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProcede)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
