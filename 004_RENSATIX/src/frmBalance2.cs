/*
 * Runs a daily cash-balance form for one branch and one date. Cash is counted by denomination, and
 * other payment modes are listed as grid rows. Each denomination box's Validating handler writes
 * its line value to the matching label, and every change funnels into CalculerTotal, which
 * recomputes the cash total, the overall amount, the starting float and the difference.
 * ChargerDonnees fills the form from a saved Balance and its DetailBalance rows, or resets it when
 * none exists. The save handler writes the form back under the branch and date held in
 * idSuccursaleModified and dateModified. Import, print and deposit-slip actions all persist the
 * form before they continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using ClosedXML.Excel;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Transaction;
using DevExpress.XtraReports.Service;
using Svg.DataTypes;
using System.Diagnostics;
using Paiement = RENSATIX.Entites.Transaction.Paiement;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public partial class frmBalance2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Value of a Montant cell when its edit began, captured by dgvAutres_CellBeginEdit so
        /// dgvAutres_CellEndEdit can apply only the difference to montantTotalModesPaiement.
        /// </summary>
        double montantSoustraire = 0;
        /// <summary>
        /// Running sum of the grid's Montant values. ChargerDonnees and Reinitialiser rebuild it,
        /// and cell edits and deletions adjust it. CalculerTotal adds it to the cash count.
        /// </summary>
        double montantTotalModesPaiement = 0;
        /// <summary>
        /// Set by EventChanged when a tracked text box changes. It drives the save prompt on branch
        /// change, date change and closing.
        /// </summary>
        bool isModified = false;
        /// <summary>
        /// Branch whose data is currently shown. It is updated only after a new branch has been
        /// loaded, so a save triggered from the change prompt still targets the previous branch.
        /// </summary>
        int idSuccursaleModified = 0;
        /// <summary>
        /// Date whose data is currently shown, kept separately from dateDate for the same reason as
        /// idSuccursaleModified.
        /// </summary>
        DateTime dateModified = DateTime.Today.Date;
        
        public frmBalance2()
        {
            // Setting up the controls must come before ChargerTraductions, which writes into
            // labels, grid headers and toolbar items.
            InitializeComponent();
            ChargerTraductions();

            qitmEnregistrer.Enabled = false;



            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[] {
                txt5Sous, txt10Sous, txt25Sous, txt50Sous,
                txt1Dollard, txt2Dollard, txt5Dollard, txt10Dollard, txt20Dollard, txt50Dollard, txt100Dollard,
                txtFolio, txtFondCaisse, txtNomCaisseMembre, txtNumIdCaisse, txtNomMembre,txtAchatPetiteCaisse});


            // Only active branches that are not warehouses are offered. Setting DataSource and
            // SelectedValue below can raise cmbSuccursales_SelectedIndexChanged, which loads that
            // branch's data.
            List<Succursale> lstSuccursale = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true && !s.EstEntrepot);
            cmbSuccursales.ValueMember = "Numero";
            cmbSuccursales.DisplayMember = "Nom";
            cmbSuccursales.DataSource = lstSuccursale;
            cmbSuccursales.SelectedValue = Auth.IdSuccursale;
            // Records the branch loaded at startup so the first save targets it.
            idSuccursaleModified = Convert.ToInt32(cmbSuccursales.SelectedValue);


            if (dgvAutres != null)
            {
                // Column 1 is colType, the payment-mode combo of each "other" row.
                DataGridViewComboBoxColumn cbNiveauVacant = (DataGridViewComboBoxColumn)dgvAutres.Columns[1];
                if (cbNiveauVacant != null)
                {
                    List<ModePaiement> lstModePaiment = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(true);
                    // Cash payment modes are removed from the row choices, because cash is entered
                    // through the denomination boxes instead.
                    lstModePaiment.RemoveAll(x => x.TypeDePaiement == ModePaiement.Type.comptant) ;
                    cbNiveauVacant.DisplayMember = "Nom";
                    // Each row's Type cell therefore stores an IdModePaiement, which the save and
                    // load code read and write as an integer.
                    cbNiveauVacant.ValueMember = "IdModePaiement";
                    cbNiveauVacant.DataSource = lstModePaiment;
                }
            }

            // The form always opens on today's date. dateModified is aligned with it so a save
            // without any date change uses the same day.
            dateDate.Date = DateTime.Today.Date;
            dateModified = dateDate.Date;
            // These handlers are attached last, so the loads triggered while the combo and date
            // are being set do not mark the form as modified. The denomination boxes and the grid
            // are not in this list, so editing them alone does not enable saving.
            txtAchatPetiteCaisse.TextChanged += new EventHandler(EventChanged);
            txtFondCaisse.TextChanged += new EventHandler(EventChanged);
            txtMontantTotal.TextChanged += new EventHandler(EventChanged);
            txtFolio.TextChanged += new EventHandler(EventChanged);
            txtNomCaisseMembre.TextChanged += new EventHandler(EventChanged);
            txtNumIdCaisse.TextChanged += new EventHandler(EventChanged);
            txtNomMembre.TextChanged += new EventHandler(EventChanged);




        }

        /// <summary>
        /// Puts the form into its empty state for a branch and date with no saved balance: all
        /// counts are zero, line values and totals are $0.00, and the grid is empty.
        /// </summary>
        private void Reinitialiser()
        {
            lbl100Dollard.Text = 0.ToString("C2");
            lbl50Dollard.Text = 0.ToString("C2");
            lbl20Dollard.Text = 0.ToString("C2");
            lbl10Dollard.Text = 0.ToString("C2");
            lbl5Dollard.Text = 0.ToString("C2");
            lbl2Dollard.Text = 0.ToString("C2");
            lbl1Dollard.Text = 0.ToString("C2");

            lbl50Sous.Text = 0.ToString("C2");
            lbl25Sous.Text = 0.ToString("C2");
            lbl10Sous.Text = 0.ToString("C2");
            lbl5Sous.Text = 0.ToString("C2");

            txt100Dollard.Text = 0.ToString();
            txt50Dollard.Text = 0.ToString();
            txt20Dollard.Text = 0.ToString();
            txt10Dollard.Text = 0.ToString();
            txt5Dollard.Text = 0.ToString();
            txt2Dollard.Text = 0.ToString();
            txt1Dollard.Text = 0.ToString();


            txt50Sous.Text = 0.ToString();
            txt25Sous.Text = 0.ToString();
            txt10Sous.Text = 0.ToString();
            txt5Sous.Text = 0.ToString();

            lblTotalComptant.Text = 0.ToString("C");
            txtMontantTotal.Text = 0.ToString("C2");
            txtFondCaisse.Text = 0.ToString("C2");
            txtTotal.Text = 0.ToString("C2");
            txtAchatPetiteCaisse.Text = 0.ToString("C2");
            txtMontantDepart.Text = 0.ToString("C2");

            // The grid is cleared and the running sum is zeroed before CalculerTotal so the totals
            // reflect only the zeroed counts.
            dgvAutres.Rows.Clear();
            montantTotalModesPaiement = 0;
            CalculerTotal();
            // The bank account fields are pre-filled from the selected branch's record rather than
            // left empty.
            int noSuccursale = Convert.ToInt32(cmbSuccursales.SelectedValue);
            Succursale succursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParId(noSuccursale);
            txtFolio.Text = succursale.folio;
            txtNumIdCaisse.Text = succursale.numIdCaisse; 
            txtNomMembre.Text = succursale.nomMembre;
            txtNomCaisseMembre.Text = succursale.nomCaisseMembre;
            // Setting the text boxes above raised EventChanged, so the flag and the save button
            // are reset afterwards to show an unmodified form.
            qitmEnregistrer.Enabled = false;
            isModified = false;
        }

        /// <summary>
        /// Recomputes every total from the formatted label and text-box values, read back through
        /// Methodes.champDouble. For example, 3 twenties and 4 quarters give a cash total of
        /// $61.00. With $40 in grid rows, the overall amount is $101.00. A $100 float less $20 of
        /// petty-cash purchases gives a starting amount of $80.00, and the final total is $101.00
        /// minus $80.00, which is $21.00.
        /// </summary>
        private void CalculerTotal()
        {
            // Cash-only total shown under the denomination boxes.
            lblTotalComptant.Text = (Methodes.champDouble(lbl100Dollard.Text) + Methodes.champDouble(lbl50Dollard.Text) + Methodes.champDouble(lbl20Dollard.Text) + Methodes.champDouble(lbl10Dollard.Text) + Methodes.champDouble(lbl5Dollard.Text) + Methodes.champDouble(lbl2Dollard.Text) + Methodes.champDouble(lbl1Dollard.Text) + Methodes.champDouble(lbl50Sous.Text) + Methodes.champDouble(lbl25Sous.Text) + Methodes.champDouble(lbl10Sous.Text) + Methodes.champDouble(lbl5Sous.Text)).ToString("C");

            // Overall amount: the same cash sum plus montantTotalModesPaiement from the grid rows.
            txtMontantTotal.Text = (Methodes.champDouble(lbl100Dollard.Text) 
                + Methodes.champDouble(lbl50Dollard.Text) 
                + Methodes.champDouble(lbl20Dollard.Text) 
                + Methodes.champDouble(lbl10Dollard.Text) 
                + Methodes.champDouble(lbl5Dollard.Text) 
                + Methodes.champDouble(lbl2Dollard.Text) 
                + Methodes.champDouble(lbl1Dollard.Text) 
                + Methodes.champDouble(lbl50Sous.Text) 
                + Methodes.champDouble(lbl25Sous.Text) 
                + Methodes.champDouble(lbl10Sous.Text) 
                + Methodes.champDouble(lbl5Sous.Text)
                + this.montantTotalModesPaiement).ToString("C2");

            // Starting amount is the float minus petty-cash purchases.
            txtMontantDepart.Text = (Methodes.champDouble(txtFondCaisse.Text) - Methodes.champDouble(txtAchatPetiteCaisse.Text)).ToString("C2");

            // The final total is derived from the two text boxes just written, so it must stay
            // after both assignments.
            txtTotal.Text = (Methodes.champDouble(txtMontantTotal.Text) - Methodes.champDouble(txtMontantDepart.Text)).ToString("C2");
        }

        /// <summary>
        /// Loads the saved balance for the date and branch currently selected in the controls, not
        /// the stored dateModified and idSuccursaleModified values. When no balance exists, it
        /// falls back to Reinitialiser.
        /// </summary>
        private void ChargerDonnees()
        {
            if (Balance.Existe(dateDate.Date, Convert.ToInt32(cmbSuccursales.SelectedValue)))
            {
                // Reset here because the row loop below rebuilds the sum from scratch.
                montantTotalModesPaiement = 0;
                var balance = Balance.getBalance(dateDate.Date, Convert.ToInt32(cmbSuccursales.SelectedValue));
                txt5Sous.Text = balance.Sous5.ToString();
                txt10Sous.Text = balance.Sous10.ToString();
                txt25Sous.Text = balance.Sous25.ToString();
                txt50Sous.Text = balance.Sous50.ToString();

                txt1Dollard.Text = balance.Dollard1.ToString();
                txt2Dollard.Text = balance.Dollard2.ToString();
                txt5Dollard.Text = balance.Dollard5.ToString();   
                txt10Dollard.Text = balance.Dollard10.ToString();
                txt20Dollard.Text = balance.Dollard20.ToString();
                txt50Dollard.Text = balance.Dollard50.ToString();
                txt100Dollard.Text = balance.Dollard100.ToString();

                txtFondCaisse.Text = Methodes.champDouble(balance.MontantDepart).ToString("C2");
                txtAchatPetiteCaisse.Text = Methodes.champDouble(balance.AchatPetiteCaisse).ToString("C2");
                txtFolio.Text = balance.Folio.ToString();
                txtNumIdCaisse.Text = balance.NumIdCaisse.ToString();
                txtNomMembre.Text = balance.NomMembre.ToString(); 
                txtNomCaisseMembre.Text = balance.NomCaisseMembre.ToString();

                

                // The Validating handlers do not use their arguments, so they are called directly
                // to turn each loaded count into its line value. Their CalculerTotal calls run
                // before the grid sum is rebuilt.
                this.txt5Sous_Validating(null, null);
                this.txt10Sous_Validating(null, null);
                this.txt25Sous_Validating(null, null);
                this.txt50Sous_Validating(null, null);
                this.txt1Dollard_Validating(null, null);
                this.txt2Dollard_Validating(null, null);
                this.txt5Dollard_Validating(null, null);
                this.txt10Dollard_Validating(null, null);
                this.txt20Dollard_Validating(null, null);
                this.txt50Dollard_Validating(null, null);
                this.txt100Dollard_Validating(null, null);

                // Clearing the rows and detaching any DataSource leaves an empty, unbound grid, so
                // rows can be added by hand below.
                dgvAutres.Rows.Clear();
                dgvAutres.DataSource = null;
                dgvAutres.Refresh();

                List<DetailBalance> lstDetailBalance= DetailBalance.getListeDetailBalance(balance.id);

                int rowNo = 0;

                 foreach(DetailBalance balanceDetail in lstDetailBalance)
                {
                    // Cells are filled by position: 0 is the detail id, 1 the payment mode id, 2
                    // the amount as currency, 3 the client number and 4 the comment. The save
                    // handler reads the same positions.
                    rowNo = dgvAutres.Rows.Add();
                    dgvAutres.Rows[rowNo].Cells[0].Value = balanceDetail.id;
                    dgvAutres.Rows[rowNo].Cells[1].Value = balanceDetail.idTypePaiement;
                    dgvAutres.Rows[rowNo].Cells[2].Value = balanceDetail.Montant.ToString("C");
                    // A client id of 0 means no client, and the client-number cell is then left
                    // empty.
                    if (balanceDetail.idClient != 0)
                        dgvAutres.Rows[rowNo].Cells[3].Value = Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(balanceDetail.idClient, null, null, true);
                    dgvAutres.Rows[rowNo].Cells[4].Value = balanceDetail.Commentaire;

                    montantTotalModesPaiement += Methodes.champDouble(balanceDetail.Montant);
                }


                // Recomputes all totals once more, now that montantTotalModesPaiement includes the
                // grid rows.
                this.txtFondCaisse_Validating(null, null);
                // The text assignments above raised EventChanged, so the modified state is cleared
                // at the end.
                qitmEnregistrer.Enabled = false;
                isModified = false;

            }

            else
            {
                Reinitialiser();
            }
        }

        private void ChargerTraductions()
        {


            // Most captions come from the en_CA string resources for the Balance screen.
            lblFondCaisse.Text = Strings.en_CA.Balance.FondCaisse;
            lblAchatPetiteCaisse.Text = Strings.en_CA.Balance.AchatPetiteCaisse;
            lblSuccursales.Text = Strings.en_CA.Balance.Succursale;
            lblDate.Text = Strings.en_CA.Balance.Date;
            lblMontantDepart.Text = Strings.en_CA.Balance.MontantDepart;
            lblMontantTotal.Text = Strings.en_CA.Balance.MontantTotal;
            lblTotal.Text = Strings.en_CA.Balance.Total;

            dgvAutres.Columns[1].HeaderText = Strings.en_CA.Balance.Type;
            dgvAutres.Columns[2].HeaderText = Strings.en_CA.Balance.Montant;
            dgvAutres.Columns[3].HeaderText = Strings.en_CA.Balance.NumeroClient;
            dgvAutres.Columns[4].HeaderText = Strings.en_CA.Balance.Commentaire;


            qitmEnregistrer.Title = Strings.en_CA.Balance.Enregistrer;
            qitmImporter.Title = Strings.en_CA.Balance.ImporterJournalPaiements;
            qitmQuitter.Title = Strings.en_CA.Balance.Fermer;
            qitmImprimer.Title = Strings.en_CA.Balance.Imprimer;
            qitmBordereau.Title = Strings.en_CA.Balance.Bordereau;


            this.Text = Strings.en_CA.Balance.BalanceCaisse;

            // The four bank-detail labels are replaced only in English. Otherwise, the French
            // captions set at design time remain.
            if (Langue.IsAnglais())
            {
                lblFolio.Text = "Account number";
                lblNoIdCaisse.Text = "Financial institution identification number";
                lblNomMembre.Text = "Name of the account holder";
                lblNomCaisseMembre.Text = "Financial institution name";
            }
        }

        /// <summary>
        /// Shared TextChanged handler for the tracked boxes. It marks the form modified and enables
        /// saving.
        /// </summary>
        private void EventChanged(object sender, EventArgs e)
        {
            isModified = true;
            qitmEnregistrer.Enabled = true;
        }


        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Each denomination handler multiplies the count by the coin or bill value, for example 7
        /// × 0.05 = $0.35. It then rewrites the box with the parsed number and refreshes the
        /// totals. The other handlers below follow the same pattern with their own value.
        /// </summary>
        private void txt5Sous_Validating(object sender, CancelEventArgs e)
        {
            lbl5Sous.Text = (Methodes.champDouble(txt5Sous.Text) * 0.05).ToString("C2");
            txt5Sous.Text = Methodes.champDouble(txt5Sous.Text).ToString();
            CalculerTotal();
        }


        private void txt10Sous_Validating(object sender, CancelEventArgs e)
        {
            lbl10Sous.Text = (Methodes.champDouble(txt10Sous.Text) * 0.10).ToString("C2");
            txt10Sous.Text = Methodes.champDouble(txt10Sous.Text).ToString();
            CalculerTotal();
        }

        private void txt25Sous_Validating(object sender, CancelEventArgs e)
        {
            lbl25Sous.Text = (Methodes.champDouble(txt25Sous.Text) * 0.25).ToString("C2");
            txt25Sous.Text = Methodes.champDouble(txt25Sous.Text).ToString();
            CalculerTotal();
        }

        private void txt50Sous_Validating(object sender, CancelEventArgs e)
        {
            lbl50Sous.Text = (Methodes.champDouble(txt50Sous.Text) * 0.50).ToString("C2");
            txt50Sous.Text = Methodes.champDouble(txt50Sous.Text).ToString();
            CalculerTotal();
        }

        private void txt1Dollard_Validating(object sender, CancelEventArgs e)
        {
            lbl1Dollard.Text = (Methodes.champDouble(txt1Dollard.Text) * 1.00).ToString("C2");
            txt1Dollard.Text = Methodes.champDouble(txt1Dollard.Text).ToString();
            CalculerTotal();
        }

        private void txt2Dollard_Validating(object sender, CancelEventArgs e)
        {
            lbl2Dollard.Text = (Methodes.champDouble(txt2Dollard.Text) * 2.00).ToString("C2");
            txt2Dollard.Text = Methodes.champDouble(txt2Dollard.Text).ToString();
            CalculerTotal();
        }

        private void txt5Dollard_Validating(object sender, CancelEventArgs e)
        {
            lbl5Dollard.Text = (Methodes.champDouble(txt5Dollard.Text) * 5.00).ToString("C2");
            txt5Dollard.Text = Methodes.champDouble(txt5Dollard.Text).ToString();
            CalculerTotal();
        }

        private void txt10Dollard_Validating(object sender, CancelEventArgs e)
        {
            lbl10Dollard.Text = (Methodes.champDouble(txt10Dollard.Text) * 10.00).ToString("C2");
            txt10Dollard.Text = Methodes.champDouble(txt10Dollard.Text).ToString();
            CalculerTotal();
        }

        private void txt20Dollard_Validating(object sender, CancelEventArgs e)
        {
            lbl20Dollard.Text = (Methodes.champDouble(txt20Dollard.Text) * 20.00).ToString("C2");
            txt20Dollard.Text = Methodes.champDouble(txt20Dollard.Text).ToString();
            CalculerTotal();
        }

        private void txt50Dollard_Validating(object sender, CancelEventArgs e)
        {
            lbl50Dollard.Text = (Methodes.champDouble(txt50Dollard.Text) * 50.00).ToString("C2");
            txt50Dollard.Text = Methodes.champDouble(txt50Dollard.Text).ToString();
            CalculerTotal();
        }

        private void txt100Dollard_Validating(object sender, CancelEventArgs e)
        {
            lbl100Dollard.Text = (Methodes.champDouble(txt100Dollard.Text) * 100.00).ToString("C2");
            txt100Dollard.Text = Methodes.champDouble(txt100Dollard.Text).ToString();
            CalculerTotal();
        }

        /// <summary>
        /// Reformats the float as currency and refreshes the totals. ChargerDonnees also calls this
        /// once the grid sum is rebuilt.
        /// </summary>
        private void txtFondCaisse_Validating(object sender, CancelEventArgs e)
        {
            txtFondCaisse.Text = Methodes.champDouble(txtFondCaisse.Text).ToString("C2");
            CalculerTotal();
        }

        /// <summary>
        /// Reformats the petty-cash amount as currency. CalculerTotal subtracts it from the float.
        /// </summary>
        private void txtAchatPetiteCaisse_Validating(object sender, CancelEventArgs e)
        {
            txtAchatPetiteCaisse.Text = Methodes.champDouble(txtAchatPetiteCaisse.Text).ToString("C2");
            CalculerTotal();
        }


    


        /// <summary>
        /// Handles a click on the delete-image column. After confirmation, the row's amount is
        /// taken off the running sum and the row is removed.
        /// </summary>
        private void dgvAutres_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                DataGridViewCell cell = dgvAutres[e.ColumnIndex, e.RowIndex];
                if (cell.OwningColumn.Name == "btnSupprimer")
                {
                    // The last row is skipped. It is the grid's new-entry row, because adding rows
                    // is left enabled.
                    if (cell.RowIndex != dgvAutres.Rows.Count - 1)
                    {
                        string question = "";
                        string titre = "";
                        if (Langue.IsAnglais())
                        {
                            question = "Are you sure you want to delete this entry?";
                            titre = "Warning";
                        }
                        else
                        {
                            question = "Voulez-vous vraiment supprimer cette entrée?";
                            titre = "Attention";

                        }



                        DialogResult resultat = MessageBox.Show(question,
                            titre, MessageBoxButtons.YesNo);

                        if (resultat == DialogResult.Yes)
                        {
                            // The amount is removed from the running sum before the row goes, so
                            // the totals drop immediately.
                            double montant = Methodes.champDouble(dgvAutres.Rows[cell.RowIndex].Cells[2].Value);
                            montantTotalModesPaiement -= montant;
                            CalculerTotal();
                            int id = Convert.ToInt32(dgvAutres.Rows[cell.RowIndex].Cells[0].Value);

                            // A row already saved is deleted in the database, and the whole form
                            // is reloaded, which rebuilds the sum. An unsaved row is only removed
                            // from the grid.
                            if (DetailBalance.Existe(id))
                            {
                                DetailBalance.getDetailBalance(id).Supprimer();
                                ChargerDonnees();
                            }
                            else
                            {
                                dgvAutres.Rows.RemoveAt(cell.RowIndex);
                            }


                        }


                    }
                }


            }
        }

        /// <summary>
        /// Finishes a cell edit in the grid: amounts are reformatted and folded into the running
        /// sum, and client numbers are checked for existence.
        /// </summary>
        private void dgvAutres_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex > -1)
            {
                DataGridViewCell cell = dgvAutres[e.ColumnIndex, e.RowIndex];

                if (cell.OwningColumn.Name == "colMontant" && cell.OwningRow.Cells["colMontant"].Value != null)
                {
                    // The cell is normalised to currency text, and its parsed value is compared
                    // with the value captured at edit start. For example, an edit from $10.00 to
                    // 25 adds 25 − 10 = 15 to montantTotalModesPaiement.
                    cell.Value = Methodes.champDouble(cell.Value).ToString("C2");
                    double montant = Methodes.champDouble(cell.Value);
                    double soustraire = 0;
                      soustraire = (montant - this.montantSoustraire);

                    this.montantTotalModesPaiement += soustraire;
                    // Cleared so the next edit's difference starts from its own captured value.
                    montantSoustraire = 0;
                    CalculerTotal();
                }
                if (cell.OwningColumn.Name == "colNoClient" && cell.OwningRow.Cells["colNoClient"].Value != null)
                {
                    // An unknown client number is reported, and the cell is emptied so the row is
                    // saved without a client.
                    bool existeClient = Singleton.GetInstance.GetDatabase.GetClient.ExisteParNum(cell.Value.ToString());

                    if (!existeClient)

                    {
                        string message = "";
                        string titre = "";
                        if (Langue.IsAnglais())
                        {
                            message = "The client number does not exist.";
                            titre = "Error";
                        }
                        else
                        {
                            message = "Le numéro du client n'existe pas.";
                            titre = "Erreur";

                        }




                        MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cell.Value = "";
                    }
                }

            }
        }

        /// <summary>
        /// Captures the current amount before an edit in the Montant column. A new cell with a null
        /// value leaves montantSoustraire at its cleared value of 0.
        /// </summary>
        private void dgvAutres_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                DataGridViewCell cell = dgvAutres[e.ColumnIndex, e.RowIndex];

                if (cell.OwningColumn.Name == "colMontant" && cell.OwningRow.Cells["colMontant"].Value != null)
                {
                    montantSoustraire = Methodes.champDouble(cell.Value);
                }
            }
        }



        /// <summary>
        /// Before loading another branch, offers to save unsaved changes. The save writes the
        /// previously shown branch and date, because idSuccursaleModified is updated only after
        /// ChargerDonnees.
        /// </summary>
        private void cmbSuccursales_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(isModified)
            {
                String message = "";
                if(Langue.IsAnglais())
                    message = "Some changes were made to the current client. Do you want to save?";
                else
                    message = "Certaines modifications ont été apportées au client en cours. Désirez-vous enregistrer?";


                    if (MessageBox.Show(message,"Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.Yes)) 
                {
                    qitmEnregistrer_MenuItemActivated(null, null);
                }
                // The flag is cleared whether or not the user chose to save, so declining discards
                // the edits when the new data loads.
                isModified = false;
                qitmEnregistrer.Enabled = false;
            }

            ChargerDonnees();
            txt5Sous.Focus();
            idSuccursaleModified = Convert.ToInt32(cmbSuccursales.SelectedValue);
        }

        /// <summary>
        /// Same flow as the branch change, for a new date. dateModified is updated only after
        /// loading, so a prompted save targets the previous date.
        /// </summary>
        private void dateDate_DateValide(object sender, EventArgs e)
        {
            if (isModified)
            {

                String message = "";
                if (Langue.IsAnglais())
                    message = "Some changes were made to the current client. Do you want to save?";
                else
                    message = "Certaines modifications ont été apportées au client en cours. Désirez-vous enregistrer?";


                if (MessageBox.Show(message, "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    qitmEnregistrer_MenuItemActivated(null, null);
                }
                isModified = false;
                qitmEnregistrer.Enabled = false;
            }

            ChargerDonnees();
            txt5Sous.Focus();
            dateModified = dateDate.Date;
        }

        /// <summary>
        /// Saves the balance for the stored branch and date and then its grid rows. It finally
        /// reloads the form from the database, which also clears the modified state.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // A lookup result with id 0 means no balance exists yet, and the new object is then
            // left without an id.
            int idBalance = Balance.getBalance(dateModified, idSuccursaleModified).id;
            Balance balance = new Balance();
            if (idBalance != 0)
                balance.id = Balance.getBalance(dateModified, idSuccursaleModified).id;
            balance.idUsager = Auth.Usager.Id;
            balance.Date = dateModified;
            // Counts are read as doubles and truncated to whole numbers, so a count of 2.7 is
            // stored as 2.
            balance.Sous5 = (int)Methodes.champDouble(txt5Sous.Text);
            balance.Sous10 = (int)Methodes.champDouble(txt10Sous.Text);
            balance.Sous25 = (int)Methodes.champDouble(txt25Sous.Text);
            balance.Sous50 = (int)Methodes.champDouble(txt50Sous.Text);
            balance.Dollard1 = (int)Methodes.champDouble(txt1Dollard.Text);
            balance.Dollard2 = (int)Methodes.champDouble(txt2Dollard.Text);
            balance.Dollard5 = (int)Methodes.champDouble(txt5Dollard.Text);
            balance.Dollard10 = (int)Methodes.champDouble(txt10Dollard.Text);
            balance.Dollard20 = (int)Methodes.champDouble(txt20Dollard.Text);
            balance.Dollard50 = (int)Methodes.champDouble(txt50Dollard.Text);
            balance.Dollard100 = (int)Methodes.champDouble(txt100Dollard.Text);
            balance.MontantDepart = (float)Methodes.champDouble(txtFondCaisse.Text);
            balance.Folio = txtFolio.Text;
            balance.NumIdCaisse = txtNumIdCaisse.Text;
            balance.NomMembre = txtNomMembre.Text;
            balance.NomCaisseMembre = txtNomCaisseMembre.Text;
            balance.NumeroSuccursale = idSuccursaleModified;
            balance.AchatPetiteCaisse = (float)Methodes.champDecimal(txtAchatPetiteCaisse.Text);
            balance.Enregistrer();

            // Re-read after saving so a newly created balance has its id for the detail rows.
            idBalance = Balance.getBalance(dateModified, idSuccursaleModified).id;

            foreach (DataGridViewRow dgvRow in dgvAutres.Rows)
            {

                string Commentaire = "";
                int idClient = 0;

                // Rows missing a type or an amount are skipped, which includes the empty new-entry
                // row.
                if (dgvRow.Cells[1].Value != null && dgvRow.Cells[2].Value != null)
                {

                    if (!string.IsNullOrEmpty(dgvRow.Cells[1].Value.ToString()) && !string.IsNullOrEmpty(dgvRow.Cells[2].Value.ToString()))
                    {
                        if (dgvRow.Cells[4].Value != null)
                            Commentaire = dgvRow.Cells[4].Value.ToString();
                        // The client id stays 0 unless the number in column 3 exists.
                        if (dgvRow.Cells[3].Value != null)
                            if (Singleton.GetInstance.GetDatabase.GetClient.ExisteParNum(dgvRow.Cells[3].Value.ToString()))
                                idClient = Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(dgvRow.Cells[3].Value.ToString());
                        DetailBalance det = new DetailBalance();
                        // Column 0 holds the detail id, or null for a row never saved. The
                        // looked-up record decides whether to update or insert.
                        DetailBalance d = DetailBalance.getDetailBalance(Convert.ToInt32(dgvRow.Cells[0].Value));
                        // A row whose record belongs to this balance is updated in place.
                        if (d.idBalance == idBalance)
                        {
                            if (d.id != 0)
                            {
                                det = new DetailBalance(d.id, balance.id, Convert.ToInt32(dgvRow.Cells[1].Value), Methodes.champDecimal(dgvRow.Cells[2].Value.ToString()), Commentaire, idClient);
                                det.Enregistrer();

                            }
                        }
                        else if (d.idBalance == 0)
                        {
                            // A row with no stored record, meaning its idBalance is 0, is inserted
                            // under this balance.
                            det = new DetailBalance(balance.id, Convert.ToInt32(dgvRow.Cells[1].Value), Methodes.champDecimal(dgvRow.Cells[2].Value.ToString()), Commentaire, idClient);
                            det.Enregistrer();

                        }


                    }
                }
            }

            // Reloading replaces the grid with the saved rows, so new rows gain their ids in
            // column 0.
            ChargerDonnees();
            this.qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Replaces the grid rows of the selected branch and date with entries from the payment
        /// journal, after a confirmation.
        /// </summary>
        private void qitmImporter_MenuItemActivating(object sender, Qios.DevSuite.Components.QMenuCancelEventArgs e)
        {
            string question = "";
            if (Langue.IsAnglais())
                question = "The importation will empty the current table in order to replace them with the importation's entries. Would you like to continue?";
            else
                question = "L'importation videra le tableau actuel pour les remplacer par les entrées du journal des paiements. Voulez-vous continuer?";

            DialogResult resultat = MessageBox.Show(question,
    "Importation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (resultat == DialogResult.Yes)
            {
                Parametre param = new Parametre();
                List<Paiement> lstPaiements;
                // The source depends on the accounting setting. The Acomba mode uses one query,
                // and the other mode concatenates cheques and then other payments.
                if (param.GestionDeLaComptabilite == Parametre.GestionComptabilite.acomba)
                    lstPaiements = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementImporterBalanceAcombaX(Convert.ToInt32(cmbSuccursales.SelectedValue), dateDate.Date);
                else
                {
                    lstPaiements = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstChequesImporterBalanceRensatix(Convert.ToInt32(cmbSuccursales.SelectedValue), dateDate.Date);
                    lstPaiements.AddRange(Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementImporterBalanceRensatix(Convert.ToInt32(cmbSuccursales.SelectedValue), dateDate.Date));
                }
                int idBalance = Balance.getBalance(dateDate.Date, Convert.ToInt32(cmbSuccursales.SelectedValue)).id;
                // With no saved balance yet, the form is saved first, so the imported rows have a
                // parent id.
                if(idBalance == 0)
                {
                    qitmEnregistrer_MenuItemActivated(null, null);

                    idBalance = Balance.getBalance(dateDate.Date, Convert.ToInt32(cmbSuccursales.SelectedValue)).id;


                }
                // Existing detail rows are all deleted, so importing twice does not duplicate
                // entries.
                if(DetailBalance.getListeDetailBalance(idBalance).Count != 0)
                {
                    DetailBalance.SupprimerParIdBalance(idBalance);
                }


                foreach (Paiement paiement in lstPaiements)
                {
                    int idClient=0;
                    // A client id is looked up only for payments whose TypePaiementAcomba is "1".
                    // All others are stored with client id 0.
                    if (paiement.TypePaiementAcomba == (1).ToString())
                    {
                        idClient = Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(paiement.NumeroClient);
                    }

                    DetailBalance detailbalance = new DetailBalance(idBalance, paiement.IdModePaiement, paiement.Montant, "", idClient);

                    detailbalance.Enregistrer();
                }

                // Reload so the grid and the running sum reflect the imported rows.
                ChargerDonnees();
                CalculerTotal();    
            }
        }



        /// <summary>
        /// Saves the form, asks for printer, copies and output, and prints the balance report for
        /// the selected date and branch.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.qitmEnregistrer_MenuItemActivated(null, null);


            RENSATIX.frmImpressionDialog impressionDialog;
            if (Langue.IsAnglais())
                impressionDialog = new frmImpressionDialog(frmImpressionDialog.quelRapport.balanceCaisse, "CLOSING DAY",false);
            else
                impressionDialog = new frmImpressionDialog(frmImpressionDialog.quelRapport.balanceCaisse, "FERMETURE DE JOURNÉE",false);
            impressionDialog.ShowDialog();

            // Cancelling stops here, after the save has already been done.
            if (impressionDialog.SortieSelectionnee == frmImpressionDialog.Sortie.annule)
                return;

            System.Drawing.Printing.PrinterSettings printers = new System.Drawing.Printing.PrinterSettings();
            printers.PrinterName = impressionDialog.ImprimanteChoisie;
            printers.Copies = impressionDialog.NbrCopies;


            // The report is built from the balance read back from the database, which the save at
            // the start has just written.
            ImpRapport rapport = new ImpRapport(printers        //Imprimante
                , Balance.getBalance(dateDate.Date,(int)cmbSuccursales.SelectedValue));

            // The report is sent to the printer only when the printer output is chosen.
            if (impressionDialog.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                rapport.Imprimer();

        }



        /// <summary>
        /// Saves the form and then opens the deposit-slip adjustments dialog, for either the
        /// selected branch or every branch on the date.
        /// </summary>
        private void qtimBordereau_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.qitmEnregistrer_MenuItemActivated(null, null);
            List<Balance> lstBalance = new List<Balance>(); ;
            bool allSuccursales = false;

            string t = "";
            if (!Langue.IsAnglais())
                t = "Voulez-vous imprimer un bordereau pour toutes les succursales?";
            else
                t = "Would you like to print a deposit slip for all branches?";

            DialogResult resultat = MessageBox.Show(t,
    "Importation", MessageBoxButtons.YesNo);
            // Yes loads every balance saved for the date. No wraps only the selected branch's
            // balance in a one-item list.
            if (resultat == DialogResult.Yes)
            {
                lstBalance = Balance.getListeBalances(dateDate.Date);
                allSuccursales = true;

            }
            else
            {
                lstBalance.Add(Balance.getBalance(dateDate.Date, (int)cmbSuccursales.SelectedValue));
            }
                    
                    frmBalanceAjustements f = new frmBalanceAjustements(lstBalance, allSuccursales, dateDate.Date);
                     f.ShowDialog();

        }

        /// <summary>
        /// Offers to save unsaved changes while closing. Closing is never cancelled, so answering
        /// No discards them.
        /// </summary>
        private void frmBalance2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModified)
            {
                String message = "";
                if (Langue.IsAnglais())
                    message = "Some changes were made to the current client. Do you want to save?";
                else
                    message = "Certaines modifications ont été apportées au client en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention",
            MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
        }


        /// <summary>
        /// Opens the help video link through the shell. Any exception is shown to the user as its
        /// message instead of being thrown.
        /// </summary>
        private void btnVideo_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("https://drive.google.com/file/d/VIDEO_FILE_ID/view?usp=sharing");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dgvAutres_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
    }
}
