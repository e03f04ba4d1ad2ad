/*
 * A dialog for splitting one transaction line. It shows the line's ordered and shipped quantities,
 * takes the quantity for the new line, and lets the user tick preparation slips or choose to split
 * by the remaining balance. The constructor loads everything once. The slip grid runs in virtual
 * mode over the `livraisons` list: `CellValueNeeded` reads rows, `CellValuePushed` writes the tick
 * back and nudges the typed quantity. `Validating` clamps typed input against the product, stock
 * and category rules. Results leave through the public fields, which are set only on a confirmed
 * OK; Cancel leaves `qteLigne2` at 0.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmDiviser : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The line being split. It supplies the quantities, product and stock, and is only read
        /// here.
        /// </summary>
        private Detail dtlTransac;
        /// <summary>
        /// Slips for this line, loaded once in `Chargement`. Grid row i maps to index i, and the
        /// grid toggles their `Selectionner` flags in place.
        /// </summary>
        private List<Entites.LivraisonsLocalisation.DiviserLigne> livraisons;
        /// <summary>
        /// Stays 0 on every path except a confirmed OK: cancel, the sign error and answering No all
        /// reset it.
        /// </summary>
        public decimal qteLigne2 = 0;
        /// <summary>
        /// Copied from the checkbox only when OK is confirmed.
        /// </summary>
        public bool DiviserSelonLaBalance = false;
        /// <summary>
        /// Null until OK is confirmed. It then holds the ticked slips, which may be an empty list.
        /// </summary>
        public List<Entites.LivraisonsLocalisation.DiviserLigne> LivraisonsSelectionner;

        /// <summary>
        /// `InitializeComponent` must run first so the controls exist before `Chargement` fills
        /// them. The translation runs last and does not touch the checkbox text, which `Chargement`
        /// already writes in both languages.
        /// </summary>
        public frmDiviser(Detail dtlTransac)
        {
            InitializeComponent();
            this.dtlTransac = dtlTransac;
            Chargement();
            ChargerTraduction();
        }

        /// <summary>
        /// Labels keep their designer French unless English is active. The Date and Type headers
        /// are never replaced.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Divide the selected item";
                label1.Text = "Position of the retail line to divide";
                label3.Text = "Quantity ordered by the customer";
                label4.Text = "Quantity prepared";
                label2.Text = "Quantity to enter on the new line";
                label5.Text = "Select the quantity to divide according to the preparation slips (optional)";

                ColNumero.HeaderText = "Preparation";
                ColCommentaire.HeaderText = "Comment";
                ColQuantite.HeaderText = "Quantity";
                ColStatut.HeaderText = "Status";

                button1.Text = "Cancel";
            }
        }

        private void Chargement()
        {
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[] { txtLigne2 });
            // Quantities that are null are shown as 0. Later handlers parse these label texts
            // back, so the labels act as the working copies of ordered and shipped.
            lblcommandeClient.Text = Methodes.DecimalToString((dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0));
            lblQuantiteLivree.Text = Methodes.DecimalToString((dtlTransac.QteExpedie.HasValue ? dtlTransac.QteExpedie.Value : 0));
            lblSequence.Text = dtlTransac.Ligne.ToString();

            //proteger si la balance doit être coupée selon la quantité demandé par le client
            Produit p = null;
            // Product and category lookups are skipped for a missing or non-positive id, leaving
            // `cat` null and the checkbox hidden.
            if (dtlTransac.IdProduit.HasValue && dtlTransac.IdProduit.Value > 0)
                p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);

            Categories cat = null;
            if (p != null)
                cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == p.categorie);

            // Example: ordered 10, shipped 4 gives a balance of 6, and the checkbox reads "...
            // (6)". It only appears when something remains to ship and the category uses
            // reservation or is not inventory-managed.
            decimal balance = (dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0) - (dtlTransac.QteExpedie.HasValue ? dtlTransac.QteExpedie.Value : 0);
            if (balance > 0 && cat != null && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
            {
                chkDiviserBalance.Visible = true;
                if (Langue.IsAnglais())
                    chkDiviserBalance.Text = "Divide according to the balance to prepare (" + Methodes.DecimalToString(balance) + ")";
                else
                    chkDiviserBalance.Text = "Diviser selon la balance à préparer (" + Methodes.DecimalToString(balance) + ")";
            }

            // `Rows.Add(count)` creates empty rows that `CellValueNeeded` fills. The count guard
            // matters because that overload rejects counts below 1.
            livraisons = Singleton.GetInstance.GetDatabase.GetFacturation.GetLivraisonsPourAffichage(dtlTransac.IdLigneTransaction);
            if (livraisons.Count > 0)
            {
                dgvLivraisons.Rows.Add(livraisons.Count);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            qteLigne2 = 0;
            Close();
        }

        /// <summary>
        /// The new-line quantity must carry the same sign as the ordered quantity. Ordered 5 with 0
        /// entered is rejected, and ordered -3 with 2 entered is rejected. An ordered quantity of 0
        /// accepts any value.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            qteLigne2 = Methodes.champDecimal(txtLigne2.Text);
            decimal qteCommanderCLi = Methodes.champDecimal(lblcommandeClient.Text);
            string message;
            if ((qteCommanderCLi > 0 && qteLigne2 <= 0) || (qteCommanderCLi < 0 && qteLigne2 >= 0))
            {
                if (Langue.IsAnglais())
                    message = "You must enter a quantity to record on the new line";
                else
                    message = "Vous devez inscrire une quantité à enregistrer sur la nouvelle ligne";

                MessageBox.Show(message, "Attention");
                qteLigne2 = 0;
                txtLigne2.Focus();
            }
            else
            {
                if (Langue.IsAnglais())
                    message = "Do you want to allocate this amount : " + Methodes.DecimalToString(qteLigne2) + " to the new line?";
                else
                    message = "Désirez-vous attribuer cette quantité : " + Methodes.DecimalToString(qteLigne2) + " à la nouvelle ligne?";
                // Answering No keeps the dialog open and reselects the text for re-entry.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    qteLigne2 = 0;
                    txtLigne2.Focus();
                    txtLigne2.SelectAll();
                }
                else
                {
                    // The selection is taken from the list flags, not the grid cells.
                    DiviserSelonLaBalance = chkDiviserBalance.Checked;
                    LivraisonsSelectionner = livraisons.FindAll(l => l.Selectionner);
                    Close();
                }
            }
        }

        private void txtLigne2_Click(object sender, EventArgs e)
        {
            txtLigne2.SelectAll();
        }

        /// <summary>
        /// Runs only after a user edit. `Modified` is cleared right away so the same edit is not
        /// processed again on the next validation.
        /// </summary>
        private void txtLigne2_Validating(object sender, CancelEventArgs e)
        {
            if(!txtLigne2.Modified)
                return;
            txtLigne2.Modified = false;
            //protection pour que qlq ne passe pas la balance et ne modifie pas le but du ctrl
            Produit p = null;
            Stock s = null;
            Categories cat = null;
            if (dtlTransac.IdProduit.HasValue && dtlTransac.IdProduit.Value > 0)
                p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
            if (dtlTransac.IdStock.HasValue && dtlTransac.IdStock.Value > 0)
                s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);
            if (p != null)
                cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == p.categorie);

            // If the product, stock or category cannot be found, the typed value is kept
            // unchanged.
            if (p != null && cat != null && s != null)
            {
                var val = Methodes.champDecimal(txtLigne2.Text);
                var qteExpedie = Methodes.champDecimal(lblQuantiteLivree.Text);
                var qteVendue = Methodes.champDecimal(lblcommandeClient.Text);
                // `val` is passed by ref, so the clamping below works on the adjusted value.
                Methodes.AjusterQuantite(p, s, cat, ref val, false, false);

                if (qteVendue > 0)
                {
                    // With a positive order, the cap is the shipped quantity when some has
                    // shipped, the category reserves, and nothing is left to ship; otherwise the
                    // cap is the ordered quantity. A value above the cap or below zero becomes the
                    // cap. Example: ordered 10, shipped 10, typed 12 or -2 gives 10.
                    if (qteExpedie > 0 && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && qteVendue - qteExpedie <= 0)
                    {
                        if (val > qteExpedie)
                            val = qteExpedie;
                        else if(val < 0)
                            val = qteExpedie;
                    }
                    else
                    {
                        if (val > qteVendue)
                            val = qteVendue;
                        else if (val < 0)
                            val = qteVendue;
                    }

                    // This floor runs after the cap, so it wins over it. Example: slips of 3 and 4
                    // ticked with 5 typed gives 7, and a message is shown.
                    var qteAveclivraisons = livraisons.FindAll(l => l.Selectionner).Sum(l => l.Quantite);
                    if (val < qteAveclivraisons)
                    {
                        string Message;
                        if (Langue.IsAnglais())
                            Message = "The quantity to be divided cannot be less than the selected preparation slips quantity";
                        else
                            Message = "La quantité à diviser ne peut pas être inférieure à la quantité sélectionnée dans les bons de préparation";

                        MessageBox.Show(Message, "Attention");
                        val = qteAveclivraisons;
                    }
                }
                else
                {
                    // With a zero or negative order, any value outside the range from the ordered
                    // quantity to 0 becomes the ordered quantity. Example: ordered -5, then -7 or
                    // 3 gives -5, while -2 stays.
                    if (val < qteVendue)
                        val = qteVendue;
                    else if (val > 0)
                        val = qteVendue;
                }

                txtLigne2.Text = Methodes.DecimalToString(val);
            }
        }

        /// <summary>
        /// The grid's only source of cell data. The row bounds check covers rows the grid asks
        /// about that have no backing slip.
        /// </summary>
        private void dgvLivraisons_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < livraisons.Count)
            {
                Entites.LivraisonsLocalisation.DiviserLigne l = livraisons[e.RowIndex];
                switch (dgvLivraisons.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = l.Numero;
                        break;
                    case "ColDate":
                        e.Value = l.Date.ToShortDateString();
                        break;
                    case "ColType":
                        e.Value = Livraisons.TypeLivraisonToString(l.Type);
                        break;
                    case "ColCommentaire":
                        e.Value = l.Commentaire;
                        break;
                    case "ColQuantite":
                        e.Value = Methodes.DecimalToString(l.Quantite) + " " + l.UM;
                        break;
                    case "ColStatut":
                        // The status shown follows the active language.
                        e.Value = Methodes.ToLowerFirstLetterCapitalize((Langue.IsAnglais()) ? l.StatutAn : l.StatutFr);
                        break;
                    case "ColSelectionner":
                        e.Value = l.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the tick column is editable, so only it is written back.
        /// </summary>
        private void dgvLivraisons_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < livraisons.Count)
            {
                if(dgvLivraisons.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    Entites.LivraisonsLocalisation.DiviserLigne l = livraisons[e.RowIndex];
                    l.Selectionner = Convert.ToBoolean(e.Value);
                    decimal val = Methodes.champDecimal(txtLigne2.Text.Trim());
                    // Ticking raises the quantity to at least the total of ticked slips; unticking
                    // lowers it to at most that total. Example: text 2, tick a slip of 3 gives 3;
                    // untick it and the total drops to 0, giving 0.
                    if (l.Selectionner)
                    {
                        var qteSelectionner = livraisons.FindAll(t => t.Selectionner).Sum(t => t.Quantite);
                        if (val < qteSelectionner)
                            val = qteSelectionner;
                    }
                    else
                    {
                        var qteSelectionner = livraisons.FindAll(t => t.Selectionner).Sum(t => t.Quantite);
                        if (val > qteSelectionner)
                            val = qteSelectionner;
                    }

                    // The result is finally kept between 0 and the ordered quantity. This path
                    // skips `AjusterQuantite` and the category rules that `Validating` applies.
                    decimal qteVendue = Methodes.champDecimal(lblcommandeClient.Text);
                    if (val > qteVendue)
                        val = qteVendue;
                    else if (val < 0)
                        val = 0;
                    txtLigne2.Text = Methodes.DecimalToString(val);
                }
            }
        }

        /// <summary>
        /// A checkbox cell stays in edit mode until committed. Ending the edit on click makes
        /// `CellValuePushed` fire at once.
        /// </summary>
        private void dgvLivraisons_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvLivraisons.IsCurrentCellDirty)
                dgvLivraisons.EndEdit();
        }

        private void chkDiviserBalance_CheckedChanged(object sender, EventArgs e)
        {
            // Balance mode locks both typed input and slip ticks, clears the ticks, and forces the
            // quantity to ordered minus shipped. The refresh makes the virtual grid request its
            // cell values again so the cleared ticks show.
            if (chkDiviserBalance.Checked)
            {
                txtLigne2.Enabled = false;
                ColSelectionner.ReadOnly = true;
                livraisons.ForEach(l => l.Selectionner = false);
                dgvLivraisons.Refresh();
               decimal balance = (dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0) - (dtlTransac.QteExpedie.HasValue ? dtlTransac.QteExpedie.Value : 0);
                txtLigne2.Text = Methodes.DecimalToString(balance);
            }
            else
            {
                // Unchecking clears the box and unlocks input. Ticks cleared earlier are not
                // restored.
                txtLigne2.ResetText();
                txtLigne2.Enabled = true;
                ColSelectionner.ReadOnly = false;
            }
        }


    }
}
