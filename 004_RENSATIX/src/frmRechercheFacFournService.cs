/*
 * Lets the user pick a service-supplier invoice from every loaded payment by filtering on four
 * text boxes. At Load the full payment list is read once. Each box's TextChanged handler computes
 * its own list of matching payments and stores it in filtre. Rechercher then intersects the active
 * lists into lstAffPaiements and only sets the grid's row count, because the grid runs in virtual
 * mode and pulls each cell from lstAffPaiements through CellValueNeeded. Double-click or Enter
 * publishes the chosen invoice number and supplier code in static fields and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheFacFournService : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Every payment read at Load; each filter searches this list, never the filtered one.
        /// </summary>
        private List<Entites.PaiementPoseur> lstPaiements;
        /// <summary>
        /// Payments currently shown, where row index N of the grid is element N of this list;
        /// CellValueNeeded and the double-click handler both rely on that alignment.
        /// </summary>
        private List<Entites.PaiementPoseur> lstAffPaiements;
        /// <summary>
        /// Service suppliers loaded at Load, used to match the supplier box text and to turn a
        /// chosen payment back into a supplier number.
        /// </summary>
        private List<Comptabilite.Fournisseur> lstFournService;
        /// <summary>
        /// Static, so the values outlive the form and are set just before it closes.
        /// </summary>
        public static string codeFournSelectionne;
        public static string noFactureSelectionne;
        /// <summary>
        /// Keyed by filter name; each value is a two-slot array where slot 0 is the bool "active"
        /// flag and slot 1 is that filter's List of matching payments.
        /// </summary>
        SortedList<string, object[]> filtre;

        public frmRechercheFacFournService()
        {
            InitializeComponent();
            // Only the container is created here; the four keys are added in Load, and the
            // handlers index them by name.
            filtre = new SortedList<string, object[]>();
        }

        /// <summary>
        /// Only resizes the grid; the cell text is supplied later by CellValueNeeded.
        /// </summary>
        private void Rechercher()
        {
            //quand il n'y a pas de filtres on met toutes les lignes a dgv
            if (txtFournService.Text.Length == 0 && txtNoFacture.Text.Length == 0 && txtDate.Text.Length == 0 && txtCommentaire.Text.Length == 0)
            {
                //si le nombre de ligne dans dgv et le meme que la liste on sort de la fonction
                if (dgvPaiements.RowCount == lstPaiements.Count) return;
                // Shares the list reference rather than copying it.
                lstAffPaiements = lstPaiements;
                dgvPaiements.Rows.Clear();
                dgvPaiements.Rows.Add(lstAffPaiements.Count);
            }
            else
            {
                // Active filters are visited in the SortedList's key order, and the first one
                // seeds the result.
                bool premiere = true;
                List<RENSATIX.Entites.PaiementPoseur> lstFiltreFinal = new List<Entites.PaiementPoseur>();

                foreach (var item in filtre.Keys)
                {
                    //mettre les paiements des filtres true
                    if ((bool)filtre[item].GetValue(0))
                    {
                        //premier filtre, affecter la liste du filtre 1 a la liste finale
                        if (premiere)
                        {
                            // The first active filter's own list is taken as is, so the result
                            // keeps that list's order.
                            lstFiltreFinal = (List<Entites.PaiementPoseur>)filtre[item].GetValue(1);
                            premiere = false;
                        }
                        else
                        {
                            // Intersection step: keeps the payments of the running result that
                            // also appear in this filter, compared with ==. For example, running
                            // result A,B,C and filter B,C,D give B,C.
                            List<Entites.PaiementPoseur> lstFiltre = new List<Entites.PaiementPoseur>();

                            //si les paiements existent dans les listes, on les met dans la liste filtre
                            foreach (var itemPaiement in lstFiltreFinal)
                            {
                                foreach (var itemFiltre in (List<Entites.PaiementPoseur>)filtre[item].GetValue(1))
                                {
                                    if (itemFiltre == itemPaiement)
                                    {
                                        lstFiltre.Add(itemPaiement);
                                        break;                //une fois le paiement trouver on fait un break pour recommemcer une nouvelle boucle
                                    }
                                }
                            }
                            //la liste final deviens la liste de paiements filtres
                            lstFiltreFinal = lstFiltre;
                        }
                    }
                }
                // If no filter was active, lstFiltreFinal is still the empty list created above,
                // so the grid ends up empty.
                lstAffPaiements = lstFiltreFinal;
                //on load les paiements filtres
                dgvPaiements.Rows.Clear();
                // Rows.Add(int) needs a count of at least one, so an empty result only clears the
                // grid.
                if (lstAffPaiements.Count > 0)
                    dgvPaiements.Rows.Add(lstAffPaiements.Count);
            }
        }

        private void RemplirDgvPaiement(List<Entites.PaiementPoseur> lst)
        {
            // inserer les paiements dans le dgv
            dgvPaiements.Rows.Clear();

            foreach (var item in lst)
            {
                int i = dgvPaiements.Rows.Add(1);
                Comptabilite.Fournisseur fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(item.IdPoseur, false, null, null);

                dgvPaiements.Rows[i].Cells[0].Value = fourn != null ? fourn.Nom : "";
                dgvPaiements.Rows[i].Cells[1].Value = item.FacturePoseur;
                dgvPaiements.Rows[i].Cells[2].Value = item.DateFacture.ToShortDateString();
                dgvPaiements.Rows[i].Cells[3].Value = item.Commentaire;
            }
            dgvPaiements.ClearSelection();
        }

        private void frmRechercheFacFournService_Load(object sender, EventArgs e)
        {
            EvenementControle evts = new EvenementControle(this);
            evts.ActiverEntree(txtFournService, txtNoFacture, txtDate, txtCommentaire);

            // Column 2 keeps the header set in the designer.
            dgvPaiements.Columns[0].HeaderText = Langue.GetChaine("FournisseurDeService");
            dgvPaiements.Columns[1].HeaderText = Langue.GetChaine("NumeroFacture");
            dgvPaiements.Columns[3].HeaderText = Langue.GetChaine("Commentaire");


            // remplir dictionnaire de filtres
            filtre.Add("fourn", new object[2]);
            filtre.Add("noFacture", new object[2]);
            filtre.Add("date", new object[2]);
            filtre.Add("commentaire", new object[2]);

            // All filters start inactive; their lists stay null until the matching box is edited.
            filtre["fourn"].SetValue(false, 0);
            filtre["noFacture"].SetValue(false, 0);
            filtre["date"].SetValue(false, 0);
            filtre["commentaire"].SetValue(false, 0);

            lstPaiements = Entites.PaiementPoseur.GetLstPaiement();
            // Gives each payment a fixed yyyy-MM-dd text so the date filter matches typed text the
            // same way whatever the display culture.
            lstPaiements.ForEach(p => p.DateFormate = p.DateFacture.ToString("yyyy-MM-dd"));
            lstAffPaiements = lstPaiements;
            // In virtual mode this only creates empty rows; their values come from
            // CellValueNeeded.
            dgvPaiements.Rows.Add(lstAffPaiements.Count);

            lstFournService = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurParType(Comptabilite.Fournisseur.Type.fournisseurService, true, null, null);
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Leaving with the toolbar sets the invoice number to empty, while
            // codeFournSelectionne keeps whatever it held before.
            noFactureSelectionne = string.Empty;
            this.Close();
        }

        private void txtFournService_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow moves from any filter box into the result grid.
            if (e.KeyCode == Keys.Down)
                dgvPaiements.Focus();
        }

        private void txtNoFacture_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                dgvPaiements.Focus();
        }

        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                dgvPaiements.Focus();
        }

        private void txtCommentaire_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                dgvPaiements.Focus();
        }

        private void txtFournService_TextChanged(object sender, EventArgs e)
        {
            // The box forces upper case, so the comparisons below upper-case only the supplier
            // side.
            if (txtFournService.Text.Length == 0)
                filtre["fourn"].SetValue(false, 0);

            //rechercher les Foursrnisseur pour le numero saisie
            List<Comptabilite.Fournisseur> lstFourn = lstFournService.FindAll(fs => fs.Numero.ToUpper() == txtFournService.Text ||
                fs.Nom.ToUpper().Contains(txtFournService.Text));
            //rechercher les paiements par rapport aux fournisseur
            List<Entites.PaiementPoseur> lstPaiementsTrouve = new List<Entites.PaiementPoseur>();

            // A supplier matches on an exact number or on part of its name. Its payments are
            // gathered by IdPoseur, grouped supplier by supplier in the order FindAll returned
            // them.
            foreach (var fourn in lstFourn)
                lstPaiementsTrouve.AddRange(lstPaiements.FindAll(p => p.IdPoseur == fourn.IdFournisseur));
            filtre["fourn"].SetValue(true, 0);
            filtre["fourn"].SetValue(lstPaiementsTrouve, 1);

            Rechercher();
        }

        private void txtNoFacture_TextChanged(object sender, EventArgs e)
        {
            // Prefix match that is case sensitive: "12" keeps invoice "1234" but not "0123". The
            // length test stops Substring from throwing on shorter invoice numbers.
            if (txtNoFacture.Text.Length == 0)
                filtre["noFacture"].SetValue(false, 0);

            // rechercher les paiements pour le No de factures donner
            List<Entites.PaiementPoseur> lstPaiementsTrouve = lstPaiements.FindAll(p => p.FacturePoseur.Length >= txtNoFacture.TextLength &&
                                p.FacturePoseur.Substring(0, txtNoFacture.TextLength).Equals(txtNoFacture.Text));

            filtre["noFacture"].SetValue(true, 0);
            filtre["noFacture"].SetValue(lstPaiementsTrouve, 1);

            Rechercher();
        }

        private void dgvPaiements_Leave(object sender, EventArgs e)
        {
            dgvPaiements.ClearSelection();
        }

        /// <summary>
        /// Each ResetText raises TextChanged and refilters. The flags are then forced off, and the
        /// last Rechercher, with all boxes empty, shows the full list again.
        /// </summary>
        private void qVider_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // nettoyer des champs txt
            txtFournService.ResetText();
            txtNoFacture.ResetText();
            txtDate.ResetText();
            txtCommentaire.ResetText();

            // remettre a zero les filtres
            filtre["fourn"].SetValue(false, 0);
            filtre["noFacture"].SetValue(false, 0);
            filtre["date"].SetValue(false, 0);
            filtre["commentaire"].SetValue(false, 0);

            Rechercher();
        }

        private void txtDate_TextChanged(object sender, EventArgs e)
        {
            if (txtDate.Text.Length == 0)
                filtre["date"].SetValue(false, 0);

            // rechercher les paiements pour date saisie
            char caractere = Convert.ToChar("-");
            // longueur tracks the text length after any dash inserted below. It is what the
            // 10-character cap checks.
            int longueur = txtDate.TextLength;

            switch (longueur)
            {
                // Five or six characters means the year is typed. A dash is put at index 4 when
                // missing, so "12345" becomes "1234-5".
                case 5:
                case 6:
                    if (txtDate.Text[4] != caractere)
                    {
                        // Assigning Text raises TextChanged again, so this handler re-enters with
                        // the longer text before the outer call continues.
                        txtDate.Text = txtDate.Text.Insert(4, caractere.ToString());
                        txtDate.SelectionStart = txtDate.TextLength;
                    }
                    longueur = longueur + 1;
                    break;

                // Eight or nine characters means the month part is done. A dash is put at index 7
                // when missing, so "1234-567" becomes "1234-56-7".
                case 8:
                case 9:
                    if (txtDate.Text[4] != caractere)
                    {
                        txtDate.Text = txtDate.Text.Insert(4, caractere.ToString());
                        txtDate.SelectionStart = txtDate.TextLength;
                        longueur = longueur + 1;
                    }
                    if (txtDate.Text[7] != caractere)
                    {
                        txtDate.Text = txtDate.Text.Insert(7, caractere.ToString());
                        txtDate.SelectionStart = txtDate.TextLength;
                        longueur = longueur + 1;
                    }
                    break;
            }

            // Caps the box at the ten characters of yyyy-MM-dd.
            if (longueur > 10)
            {
                txtDate.Text = txtDate.Text.Remove(10);
                txtDate.SelectionStart = 10;
            }
            // chercher les dates dans liste des paiements
            List<Entites.PaiementPoseur> lstPaiementsTrouve = lstPaiements.FindAll(p => p.DateFormate.Contains(txtDate.Text));

            filtre["date"].SetValue(true, 0);
            filtre["date"].SetValue(lstPaiementsTrouve, 1);
            Rechercher();
        }

        private void txtCommentaire_TextChanged(object sender, EventArgs e)
        {
            if (txtCommentaire.Text.Length == 0)
                filtre["commentaire"].SetValue(false, 0);

            // charcher les paiements contient les sujets commentes
            List<Entites.PaiementPoseur> lstPaiemensTrouve = lstPaiements.FindAll(p => p.Commentaire.ToUpper().Contains(txtCommentaire.Text.ToUpper()));

            filtre["commentaire"].SetValue(true, 0);
            filtre["commentaire"].SetValue(lstPaiemensTrouve, 1);

            Rechercher();
        }

        private void dgvPaiements_DoubleClick(object sender, EventArgs e)
        {
            if (dgvPaiements.CurrentRow == null) return;
            // The cell value comes from CellValueNeeded, which shows FacturePoseur in column 1.
            noFactureSelectionne = (string)dgvPaiements.CurrentRow.Cells[1].Value;
            // Takes the payment shown on the current row. The supplier is then found among the
            // service suppliers loaded at Load.
            Entites.PaiementPoseur paiement = lstAffPaiements[dgvPaiements.CurrentRow.Index];
            Comptabilite.Fournisseur fourn = lstFournService.Find(f => f.IdFournisseur == paiement.IdPoseur);
            codeFournSelectionne = fourn.Numero;
            this.Close();
        }

        /// <summary>
        /// Enter acts like a double-click; the handler ignores sender and args, so null is passed.
        /// </summary>
        private void dgvPaiements_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                dgvPaiements_DoubleClick(null, null);
        }

        private void btnRechercherFacturePoseur_Click(object sender, EventArgs e)
        {
            // Opens the supplier search modally; nothing from it is read back here.
            frmRechercheFournService2 frm = new frmRechercheFournService2(false, DateTime.Now, false, frmRechercheFournService2.AppelerPar.autre, true, false);

            frm.ShowDialog();
        }

        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid can ask for rows outside the list while its row count changes, so
            // out-of-range requests get no value.
            if (e.RowIndex >= 0 && lstAffPaiements.Count > 0 && e.RowIndex <= lstAffPaiements.Count - 1)
                switch (e.ColumnIndex)
                {
                    case 0:
                        // Looks the supplier up each time this cell's value is requested; an
                        // unknown id shows as empty.
                        Comptabilite.Fournisseur fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(lstAffPaiements[e.RowIndex].IdPoseur, false, null, null);
                        e.Value = fourn != null ? fourn.Nom : "";
                        break;
                    case 1:
                        e.Value = lstAffPaiements[e.RowIndex].FacturePoseur;
                        break;
                    case 2:
                        // The grid shows the culture's short date, while filtering uses
                        // DateFormate, so the typed pattern may not look like the displayed text.
                        e.Value = lstAffPaiements[e.RowIndex].DateFacture.ToShortDateString();
                        break;
                    case 3:
                        e.Value = lstAffPaiements[e.RowIndex].Commentaire;
                        break;
                }
        }
    }
}
