// Gestionnaires manquants de Comptabilite.frmClient (reliés dans frmClient.Changes.cs / frmClient.DispositionEntenteReferencement.cs / frmClient.Chargement.cs) : ententes de transport, aides des ristournes, filtre des produits.
using System;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient
    {
        /// <summary>
        /// Created on the first keystroke and reused afterwards, so there is only one pending
        /// product filter at any time.
        /// </summary>
        private Timer timerFiltreProduit;

        private void FiltrerProduitEvent(object sender, EventArgs e)
        {
            // Même délai que les autres filtres : le filtre part quand la saisie s'arrête.
            if (timerFiltreProduit == null)
            {
                timerFiltreProduit = new Timer { Interval = VALIDATION_DELAY };
                // The tick stops its own timer, so FiltrerProduit runs once per pause in typing
                // rather than every VALIDATION_DELAY ms.
                timerFiltreProduit.Tick += (s, a) => { timerFiltreProduit.Stop(); FiltrerProduit(); };
            }
            // Restarting on every keystroke pushes the deadline back. For example, three keys
            // typed within the delay produce a single filter, VALIDATION_DELAY ms after the last
            // key.
            timerFiltreProduit.Stop();
            timerFiltreProduit.Start();
        }

        private void btnInfoRistourneReferent_Click(object sender, EventArgs e)
        {
            // Fixed help text in the interface language; nothing on the form is changed.
            MessageBox.Show(Langue.IsAnglais() ? "Percentage of rebate to the referrer on the invoice total" : "Pourcentage de ristourne au référent sur le total de la facture", "Info");
        }

        private void btnInfoRistourneClient_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Langue.IsAnglais() ? "Percentage of rebate to the customer on the invoice total" : "Pourcentage de ristourne au client sur le total de sa facture", "Info");
        }

        private void btnReinitialiserEntente_Click(object sender, EventArgs e)
        {
            // Dropping the loaded agreement makes the next save insert a new one instead of
            // updating it.
            ententeEnCours = null;
            // Delivery is the default mode, so the carrier field applies again after a reset.
            rdnLivraison.Checked = true;
            txtTransporteur.ResetText();
            lblTransporteur.ResetText();
            cmbFrequenceTransport.SelectedIndex = -1;
            cmbModePaiementTransport.SelectedIndex = -1;
            txtChargeTransport.ResetText();
            dgvEntenteTransport.ClearSelection();
        }

        private void btnEnregistrerEntenteTransport_Click(object sender, EventArgs e)
        {
            // With no client loaded there is no IdClient to attach the agreement to.
            if (clientEnCours == null) return;
            Fournisseur transporteur = null;
            // A carrier is looked up only for delivery with a number typed in; pickup, or an empty
            // field, saves with no carrier.
            if (rdnLivraison.Checked && !string.IsNullOrWhiteSpace(txtTransporteur.Text))
            {
                transporteur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtTransporteur.Text.Trim());
                // An unknown carrier number highlights the field and stops the save, so nothing is
                // written.
                if (transporteur == null)
                {
                    txtTransporteur.BackColor = Util.GetCouleurTextbox;
                    txtTransporteur.Focus();
                    return;
                }
            }

            // An agreement loaded by double-click is updated. Otherwise a new one with id 0 is
            // built for the current client.
            Client.EntenteTransport entente = ententeEnCours ?? new Client.EntenteTransport(0, clientEnCours.IdClient);
            entente.Cueillette = rdnCueillette.Checked;
            entente.IdFournisseur = transporteur?.IdFournisseur;
            // SelectedIndex -1 means no selection and is stored as null, not as a value.
            entente.IdFrequence = cmbFrequenceTransport.SelectedIndex > -1 ? Convert.ToInt32(cmbFrequenceTransport.SelectedValue) : (int?)null;
            // -1 stands for "no payment mode" and becomes null on the next line; any other value
            // is cast to ModeDePaiement.
            int mode = cmbModePaiementTransport.SelectedIndex > -1 ? Convert.ToInt32(cmbModePaiementTransport.SelectedValue) : -1;
            entente.ModePaiement = mode > -1 ? (Client.EntenteTransport.ModeDePaiement)mode : (Client.EntenteTransport.ModeDePaiement?)null;
            entente.ChargeTransport = string.IsNullOrWhiteSpace(txtChargeTransport.Text) ? (decimal?)null : Methodes.champDecimal(txtChargeTransport.Text);

            // An id above 0 marks a row that already exists; a new agreement still has the 0 given
            // at construction and is inserted.
            if (entente.IdEntente > 0) entente.Update();
            else entente.Insert();

            // Resetting after saving clears ententeEnCours, so the next save cannot overwrite the
            // agreement just saved.
            btnReinitialiserEntente_Click(null, null);
            RemplirTblEntenteTransport();
        }

        private void dgvEntenteTransport_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid asks for values row by row; rows past the end of the list, or a list not
            // yet loaded, are left blank.
            if (ententes == null || e.RowIndex >= ententes.Count) return;
            Client.EntenteTransport.VM ent = ententes[e.RowIndex];
            switch (dgvEntenteTransport.Columns[e.ColumnIndex].Name)
            {
                case "ColTypeEntenteTransport": e.Value = ent.TypeToString; break;
                case "ColTransporteur": e.Value = ent.Transporteur; break;
                case "ColEntenteTransport": e.Value = Langue.IsAnglais() ? ent.EntenteAn : ent.EntenteFr; break;
                case "ColModePmt": e.Value = Client.EntenteTransport.ModeDePaiementToString(ent.ModePaiement); break;
                // Null charges show as an empty cell; other values use the current culture's
                // currency format.
                case "ColFraisTransport": e.Value = ent.ChargeTransport?.ToString("C"); break;
                case "ColEntenteTransportDefaut": e.Value = ent.Defaut; break;
            }
        }

        private void dgvEntenteTransport_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (ententes == null || e.RowIndex >= ententes.Count) return;
            // Cocher « Défaut » fait de cette entente la seule entente par défaut du client.
            if (dgvEntenteTransport.Columns[e.ColumnIndex].Name == "ColEntenteTransportDefaut" && Convert.ToBoolean(e.Value))
            {
                // MakeDefaultAgreement runs only when the box is checked; unchecking pushes false
                // and does nothing.
                ententes[e.RowIndex].MakeDefaultAgreement();
                // The refill is posted to the message queue, so it runs after the grid has
                // finished handling the pushed value.
                BeginInvoke(new Action(RemplirTblEntenteTransport));
            }
        }

        private void dgvEntenteTransport_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // La case à cocher pousse sa valeur tout de suite, sans attendre la sortie de la cellule.
            if (e.RowIndex > -1 && dgvEntenteTransport.Columns[e.ColumnIndex].Name == "ColEntenteTransportDefaut")
                dgvEntenteTransport.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgvEntenteTransport_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and rows past the list are ignored.
            if (ententes == null || e.RowIndex < 0 || e.RowIndex >= ententes.Count) return;
            if (dgvEntenteTransport.Columns[e.ColumnIndex].Name != "ColSupprimerEntenteTransport") return;
            if (MessageBox.Show(Langue.IsAnglais() ? "Do you want to delete this agreement?" : "Désirez-vous supprimer cette entente?", "Attention", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            ententes[e.RowIndex].Delete();
            // The fields are cleared only when the deleted row is the one loaded for editing,
            // compared by reference.
            if (ententeEnCours == ententes[e.RowIndex]) btnReinitialiserEntente_Click(null, null);
            RemplirTblEntenteTransport();
        }

        private void dgvEntenteTransport_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ententes == null || e.RowIndex < 0 || e.RowIndex >= ententes.Count) return;
            // L'entente choisie est chargée dans les champs pour modification.
            ententeEnCours = ententes[e.RowIndex];
            rdnCueillette.Checked = ententeEnCours.Cueillette;
            rdnLivraison.Checked = !ententeEnCours.Cueillette;
            // Only the carrier id is stored, so the carrier is read back to show its number and
            // name.
            Fournisseur transporteur = ententeEnCours.IdFournisseur.HasValue ? Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(ententeEnCours.IdFournisseur.Value) : null;
            txtTransporteur.Text = transporteur?.Numero;
            lblTransporteur.Text = transporteur?.Nom;
            if (ententeEnCours.IdFrequence.HasValue) cmbFrequenceTransport.SelectedValue = ententeEnCours.IdFrequence.Value;
            else cmbFrequenceTransport.SelectedIndex = -1;
            // Without a payment mode the combo is set to "-1", the same marker the save reads as
            // null.
            cmbModePaiementTransport.SelectedValue = ententeEnCours.ModePaiement.HasValue ? ((int)ententeEnCours.ModePaiement.Value).ToString() : "-1";
            // The charge is shown in the current culture's currency format.
            txtChargeTransport.Text = ententeEnCours.ChargeTransport?.ToString("C");
        }
    }
}
