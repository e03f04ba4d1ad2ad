/*
 * The Payable step of the wizard. It maps the accounts-payable ledger accounts, typed as account
 * numbers, to ids in the chart of accounts from the frmGrandLivre step. Other steps call
 * PushGroupeTaxe and PushModePmt to refresh the choices while keeping what the user already
 * entered. Validation must pass before GetFormData is called, because GetFormData assumes every
 * required account number resolves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmModesPaiement;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmTaxes;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    // Étape « Payable » de l'assistant : comptes du grand livre des comptes à payer, groupe de taxe par défaut et compte de chaque mode de paiement.
    public partial class frmPayable : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public class Payable
        {
            public string Description { get; set; }
            public int IdCompteAPayer { get; set; }
            public int IdCompteEscompte { get; set; }
            public int IdCompteTransport { get; set; }
            public int IdCompteEscomptePose { get; set; }
            public int IdCompteFraisRetour { get; set; }
            public int IdGroupeTaxe { get; set; }
            public List<ModePaiement> LstModePaiement { get; set; }
            public class ModePaiement { public int IdModePaiement { get; set; } public int IdCompteGL { get; set; } }
        }

        private readonly string lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

        public frmPayable()
        {
            InitializeComponent();
            txtDescription.Text = lang == "fr" ? "Comptes payables" : "Accounts Payable";
        }

        /// <summary>
        /// The combo binds to a copy of the list, so later changes to the caller's list do not show
        /// until the next push. The DataSource is reset to null before ValueMember and
        /// DisplayMember change, and the previous selection is then restored by id.
        /// </summary>
        public void PushGroupeTaxe(List<GroupesTaxesJson> lstGroupes)
        {
            object choix = cmbGroupeTaxe.SelectedValue;
            cmbGroupeTaxe.DataSource = null;
            cmbGroupeTaxe.ValueMember = "idtaxe_groupe";
            cmbGroupeTaxe.DisplayMember = "description";
            cmbGroupeTaxe.DataSource = lstGroupes.GetRange(0, lstGroupes.Count);
            if (choix != null) cmbGroupeTaxe.SelectedValue = choix;
        }

        /// <summary>
        /// The rows are rebuilt from the new list of payment methods. Accounts already typed are
        /// carried over by idmode_paiement. A newly added method starts blank, and a method no
        /// longer in the list disappears along with its account.
        /// </summary>
        public void PushModePmt(List<ModesPaiementJson> lstModesPmt)
        {
            var comptes = new Dictionary<int, string>();
            foreach (DataGridViewRow r in dgvModePaiement.Rows) comptes[((ModesPaiementJson)r.Tag).idmode_paiement] = Convert.ToString(r.Cells[1].Value);
            dgvModePaiement.Rows.Clear();
            foreach (var m in lstModesPmt)
            {
                comptes.TryGetValue(m.idmode_paiement, out string compte);
                dgvModePaiement.Rows[dgvModePaiement.Rows.Add(m.nom, compte)].Tag = m;
            }
        }

        /// <summary>
        /// Reads the chart of accounts from the grand-livre step through the MDI parent. When that
        /// list is null, an empty list is used, so every lookup fails instead of throwing.
        /// </summary>
        private List<frmGrandLivre.GrandLivreJson> GrandLivre => ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre ?? new List<frmGrandLivre.GrandLivreJson>();

        /// <summary>
        /// Matching is case-insensitive, and the typed text is trimmed first. For example, " 1010a
        /// " matches "1010A". Blank text returns null without searching.
        /// </summary>
        private frmGrandLivre.GrandLivreJson Compte(string numero) => string.IsNullOrWhiteSpace(numero) ? null : GrandLivre.Find(c => c.numero.ToUpper() == numero.Trim().ToUpper());

        /// <summary>
        /// Precondition: Validation has passed. An unknown account number makes Compte return null,
        /// and the idcomptes_gl read then throws.
        /// </summary>
        public Payable GetFormData()
        {
            var p = new Payable
            {
                Description = txtDescription.Text.Trim(),
                IdCompteAPayer = Compte(txtAPayer.Text).idcomptes_gl,
                IdCompteEscompte = Compte(txtEscompte.Text).idcomptes_gl,
                IdCompteTransport = Compte(txtTransport.Text).idcomptes_gl,
                IdCompteEscomptePose = Compte(txtEscomptePose.Text).idcomptes_gl,
                IdCompteFraisRetour = Compte(txtFraisRetour.Text).idcomptes_gl,
                IdGroupeTaxe = Convert.ToInt32(cmbGroupeTaxe.SelectedValue),
                LstModePaiement = new List<Payable.ModePaiement>()
            };
            // Payment methods with a blank or unknown account are left out rather than rejected.
            foreach (DataGridViewRow r in dgvModePaiement.Rows)
            {
                var c = Compte(Convert.ToString(r.Cells[1].Value));
                if (c != null) p.LstModePaiement.Add(new Payable.ModePaiement { IdModePaiement = ((ModesPaiementJson)r.Tag).idmode_paiement, IdCompteGL = c.idcomptes_gl });
            }
            return p;
        }

        public bool Validation()
        {
            string titre = lang == "fr" ? "Payable" : "Payable";
            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                MessageBox.Show(lang == "fr" ? "Vous devez saisir une description" : "You must enter a description", titre);
                return false;
            }
            // Accounts are checked in order, and the first unknown one is highlighted pink and
            // focused. Accounts that pass have their background reset, which clears a highlight
            // left by an earlier attempt.
            foreach (TextBox txt in new[] { txtAPayer, txtEscompte, txtTransport, txtEscomptePose, txtFraisRetour })
            {
                if (Compte(txt.Text) == null)
                {
                    txt.BackColor = System.Drawing.Color.LightPink;
                    MessageBox.Show(lang == "fr" ? "Ce compte n'existe pas dans le grand livre" : "This account does not exist in the general ledger", titre);
                    txt.Focus();
                    return false;
                }
                txt.BackColor = System.Drawing.SystemColors.Window;
            }
            if (cmbGroupeTaxe.SelectedValue == null)
            {
                MessageBox.Show(lang == "fr" ? "Vous devez choisir un groupe de taxe" : "You must choose a tax group", titre);
                return false;
            }
            foreach (DataGridViewRow r in dgvModePaiement.Rows)
            {
                // A blank account cell is allowed, while a non-blank cell must name an existing
                // account.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(r.Cells[1].Value)) && Compte(Convert.ToString(r.Cells[1].Value)) == null)
                {
                    MessageBox.Show(lang == "fr" ? "Ce compte n'existe pas dans le grand livre" : "This account does not exist in the general ledger", titre);
                    return false;
                }
            }
            return true;
        }
    }
}
