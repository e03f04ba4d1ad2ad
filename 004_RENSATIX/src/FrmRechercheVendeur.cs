/*
 * A lookup dialog that loads active sales reps and their contacts once on Load, shows them in a
 * grid, and narrows the grid as the user types number, name or first-name prefixes. Each keystroke
 * refilters the cached list in memory rather than querying again. Double-click, Enter or the
 * select tool item re-reads the chosen rep by number, stores it in VendeurSelectionne and closes,
 * so callers read that field after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;

namespace RENSATIX
{
    public partial class frmRechercheVendeur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public enum Provenance
        {
            Facturation = 1,
            Usager,
            Client,
            listeFacture,
            BonDeCommande,
            Assignation,
            Echantillion,
            Requisition
        }
        Provenance provenance;

        /// <summary>
        /// Filled once on Load; every filter pass starts from this full list, so filters never
        /// compound across keystrokes.
        /// </summary>
        List<SalesRep> listeVendeurs;

        /// <summary>
        /// Stays null unless a row is selected successfully, for example when the user just closes
        /// the dialog.
        /// </summary>
        public SalesRep VendeurSelectionne;

        ListSortDirection ASC = ListSortDirection.Ascending;

        public frmRechercheVendeur(frmUsager frm, Provenance prov)
        {
            provenance = prov;

            InitializeComponent();
        }

        public frmRechercheVendeur()
        {
            InitializeComponent();
        }

        private void frmRechercheVendeur_Load(object sender, EventArgs e)
        {
            listeVendeurs = GetListeVendeur();

            AfficherListe(listeVendeurs);

            // The first display is ordered by last name, while clearing the filters later orders
            // by number.
            dgvVendeur.Sort(colNom, ASC);


            EvenementControle evenementControl = new EvenementControle(this);
            evenementControl.ActiverEntree(txtNom, txtNumero, txtPrenom);

            txtNumero.Focus();
        }

        public void AfficherListe(List<SalesRep> lesVendeurs)
        {
            // Rows are rebuilt from scratch, and cells are filled by position, so the number, name
            // and first-name column order set in the designer must match.
            dgvVendeur.Rows.Clear();

            foreach (SalesRep vendeur in lesVendeurs)
            {
                DataGridViewRow LigneArt = new DataGridViewRow();

                LigneArt.CreateCells(dgvVendeur);

                LigneArt.Cells[0].Value = vendeur.Number;
                LigneArt.Cells[1].Value = vendeur.Contact.Name;
                LigneArt.Cells[2].Value = vendeur.Contact.FirstNameCareOf;

                dgvVendeur.Rows.Add(LigneArt);
            }

            // With no current cell, SelectionEtFermer does nothing until the user actually picks a
            // row.
            dgvVendeur.ClearSelection();
            dgvVendeur.CurrentCell = null;
        }

        //EVENT/////////////////////////
        private void qitmVider_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Each reset can raise TextChanged and refilter on its own; the explicit call below
            // still covers boxes that were already empty.
            txtNumero.ResetText();
            txtNom.ResetText();
            txtPrenom.ResetText();

            FiltrerLaListe();
        }

        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtNom_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtPrenom_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        /// <summary>
        /// Rather than reusing the cached object, the rep is fetched again from the number in
        /// column 0, and the form closes only when that lookup yields a rep.
        /// </summary>
        void SelectionEtFermer()
        {
            if (dgvVendeur.CurrentCell != null)
            {
                if (dgvVendeur.CurrentCell.RowIndex >= 0)
                {
                    string Numero = dgvVendeur.CurrentRow.Cells[0].Value.ToString();

                    SalesRep vendeur = GetVendeurParNumero(Numero);

                    if (vendeur != null)
                    {
                        VendeurSelectionne = vendeur;

                        Close();
                    }
                }
            }
        }

        //Méthodes/////////////////////
        public static List<SalesRep> GetListeVendeur()
        {
            QueryParameters<SalesRep> qParamsV = new QueryParameters<SalesRep>();
            qParamsV.AddInclude(x => x.Contact);
            // Reps numbered "9999" and inactive reps never appear in the list.
            qParamsV.AddWhere(x => x.Number != "9999" && x.IsActive == true);

            List<SalesRep> Liste = Data.acombax.Read(qParamsV).ToList();
            return Liste;
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            SelectionEtFermer();
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each non-empty box adds a prefix filter, and they combine with AND: number "1" plus name
        /// "TR" keeps reps whose number starts with 1 and whose name starts with TR. Names are
        /// upper-cased before comparing because the boxes force upper case, and reps with a null
        /// name are dropped while that filter is active.
        /// </summary>
        void FiltrerLaListe()
        {
            string fNumero = txtNumero.Text.Trim();
            string fNom = txtNom.Text.Trim();
            string fPrenom = txtPrenom.Text.Trim();

            int nbFiltreNumero = 0;
            int nbFiltreNom = 0;
            int nbFiltrePrenom = 0;

            var temp = listeVendeurs;

            if (fNumero != "")
            {
                temp = temp.Where(c => c.Number.StartsWith(fNumero)).ToList();
                nbFiltreNumero = 1;
            }

            if (fNom != "")
            {
                temp = temp.Where(c => c.Contact.Name != null && c.Contact.Name.ToUpper().StartsWith(fNom)).ToList();
                nbFiltreNom = 1;
            }

            if (fPrenom != "")
            {
                temp = temp.Where(c => c.Contact.FirstNameCareOf != null && c.Contact.FirstNameCareOf.ToUpper().StartsWith(fPrenom)).ToList();
                nbFiltrePrenom = 1;
            }

            AfficherListe(temp);

            // Each Sort replaces the previous one, so the last active filter decides the order:
            // first name over name over number. With number and name filters, rows end up sorted
            // by name.
            if (nbFiltreNumero + nbFiltreNom + nbFiltrePrenom == 0)
            {
                dgvVendeur.Sort(colNumero, ASC);
            }
            else
            {

                if (nbFiltreNumero > 0)
                    dgvVendeur.Sort(colNumero, ASC);

                if (nbFiltreNom > 0)
                    dgvVendeur.Sort(colNom, ASC);

                if (nbFiltrePrenom > 0)
                    dgvVendeur.Sort(colPrenom, ASC);
            }
        }

        public static SalesRep GetVendeurParNumero(string numero)
        {
            QueryParameters<SalesRep> qParamsV = new QueryParameters<SalesRep>();
            qParamsV.AddWhere(x => x.Number == numero);

            // First throws InvalidOperationException when no rep has that number; it does not
            // return null.
            SalesRep vendeur = Data.acombax.Read(qParamsV).First((c) => true);
            return vendeur;
        }

        private void dgvVendeur_DoubleClick(object sender, EventArgs e)
        {
            SelectionEtFermer();
        }

        private void dgvVendeur_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Enter in the grid returns the current row and closes the form.
            if (e.KeyCode == Keys.Enter)
                SelectionEtFermer();
        }
    }
}
