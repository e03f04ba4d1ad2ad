/*
 * Lists the client's transport agreements and writes the chosen one onto the transaction's
 * transport record. Apply reads the existing record through one command, copies five agreement
 * fields into it, then inserts or updates it on that same open connection before closing. Cancel
 * closes without writing anything.
 */
using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using EntenteVM = RENSATIX.Comptabilite.Client.EntenteTransport.VM;

namespace RENSATIX
{
    // Entente de transport d'une transaction : choix parmi les ententes du client ; écrit le transport de la transaction.
    public partial class frmTransaction2EntenteTransport : QRibbonForm
    {
        /// <summary>
        /// Set once by the constructor: IdClient picks the agreements to list and IdTransaction
        /// picks the transport record Apply writes.
        /// </summary>
        private readonly Transaction transaction;

        public frmTransaction2EntenteTransport(Transaction transaction)
        {
            InitializeComponent();
            this.transaction = transaction;
            bool an = Langue.IsAnglais();
            if (an) { Text = "Transport agreement"; btnAppliquer.Text = "Apply"; btnAnnuler.Text = "Cancel"; }
            foreach (var en in Singleton.GetInstance.GetDatabase.GetClient.GetEntentesTransportPourAffichage(transaction.IdClient))
            {
                // A null charge gives an empty cell; otherwise "C" formats it as currency in the
                // current culture. The agreement text follows the interface language.
                int i = dgvEntentes.Rows.Add(en.TypeToString, en.Transporteur, an ? en.EntenteAn : en.EntenteFr, en.ChargeTransport?.ToString("C"));
                dgvEntentes.Rows[i].Tag = en;
            }
            // L'entente par défaut est choisie une fois la grille affichée (sa ligne courante est remise à la première à l'affichage).
            Shown += (s, e) => { foreach (System.Windows.Forms.DataGridViewRow r in dgvEntentes.Rows) if (((EntenteVM)r.Tag).Defaut) dgvEntentes.CurrentCell = r.Cells[0]; };
        }

        private void btnAppliquer_Click(object sender, EventArgs e)
        {
            // With no current row, or a Tag that is not an agreement, nothing is saved and the
            // form stays open.
            if (!(dgvEntentes.CurrentRow?.Tag is EntenteVM en)) return;
            using (var c = new Connexion(true))
            {
                var cmd = c.MySqlCommande;
                // Opened explicitly because the read, the insert and the update below all reuse
                // this command's connection.
                cmd.Connection.Open();
                var transport = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransport(cmd, transaction.IdTransaction);
                // Decided before the fields are copied, because the copied fields cannot tell a
                // new record from a loaded one.
                bool nouveau = transport == null;
                // The new record gets id 0 and is tied to the transaction, so it takes the Insert
                // branch below.
                if (nouveau) transport = new Transaction.Transport(0, transaction.IdTransaction);
                transport.IdFournisseur = en.IdFournisseur; transport.IdFrequence = en.IdFrequence; transport.ModePaiement = en.ModePaiement;
                transport.Charge = en.ChargeTransport; transport.Cueillette = en.Cueillette;
                // Example: with no transport yet, GetTransport gives null, so a new record is
                // filled and inserted; a second Apply later finds that record and updates it.
                if (nouveau) transport.Insert(cmd); else transport.Update(cmd);
                cmd.Connection.Close();
            }
            // Reached only when the write raised no exception; otherwise the using block still
            // disposes the connection and the dialog stays open.
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
