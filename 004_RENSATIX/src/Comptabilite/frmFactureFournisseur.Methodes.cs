// Méthodes manquantes de Comptabilite.frmFactureFournisseur, écrites d'après leurs appelants : AfficherFacture, Validation, ColumnVisibleState.
using System;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur
    {
        /// <summary>
        /// Affiche la facture du fournisseur (txtFournisseur) portant le numéro txtFacture. Retourne false, sans rien changer à l'écran,
        /// quand elle n'existe pas (nouvelle facture).
        /// </summary>
        private bool AfficherFacture()
        {
            Fournisseur fournisseur = string.IsNullOrWhiteSpace(txtFournisseur.Text) ? null : Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            Fournisseur.FactureFournisseur facture = fournisseur == null || string.IsNullOrWhiteSpace(txtFacture.Text) ? null
                : Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(txtFacture.Text.Trim(), fournisseur.IdFournisseur);
            if (facture == null)
            {
                factureEnCours = null;
                qitmSupprimer.Enabled = false;
                qitmRenverser.Enabled = false;
                qitmChangerCode.Enabled = false;
                return false;
            }

            factureEnCours = facture;
            txtFournisseur.Text = fournisseur.Numero;
            lblFournisseur.Text = fournisseur.Nom;
            Fournisseur payeA = facture.IdPayeA > 0 ? Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(facture.IdPayeA) : fournisseur;
            txtPayeA.Text = payeA?.Numero;
            lblPayeA.Text = payeA?.Nom;
            dtpDate.Date = facture.Date;
            cmbTermePaiement.SelectedValue = facture.IdTermePaiement ?? 0;
            cmbGroupeTaxe.SelectedValue = facture.IdTaxeGroupe ?? 0;
            cmbDevise.SelectedValue = facture.IdDevise;
            if (facture.IdSuccursale > 0) cmbSuccursale.SelectedValue = facture.IdSuccursale;
            txtCommentaire.Text = facture.Commentaire;
            txtTauxChange.Text = facture.ExchangeRate.HasValue && facture.ExchangeRate.Value > 0 ? facture.ExchangeRate.Value.ToString("N10") : string.Empty;
            chkRetenir.Checked = facture.Retenir;
            chkAppliquerRetenue.Checked = facture.RetenueContractuelle.HasValue && facture.RetenueContractuelle.Value > 0;
            txtRetenue.Text = chkAppliquerRetenue.Checked ? Methodes.PourcentageToString(facture.RetenueContractuelle.Value) : string.Empty;

            CompteGL compteAchat = facture.IdCompteAchat > 0 ? Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(facture.IdCompteAchat) : null;
            txtCompteAchat.Text = compteAchat?.Description;
            txtCompteAchat.Tag = compteAchat?.IdCompteGL;

            // Les lignes de réception et d'installation payées par la facture (comme AfficherInterface), ou ses lignes GL pour une inscription.
            lstDetails = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstReceptionPourFacture(facture.IdFacture);
            lstDetails.AddRange(Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsPourFacture(facture.IdFacture));
            AfficherInterface(facture.TypeFacture, facture.FraisRetour ?? 0m);

            txtSousTotal.Text = facture.SousTotal.ToString("C");
            txtTransport.Text = (facture.Transport ?? 0m).ToString("C");
            txtFraisRetour.Text = (facture.FraisRetour ?? 0m).ToString("C");
            txtEscompte.Text = (facture.Escompte ?? 0m).ToString("C");
            txtTaxe1.Text = (facture.Taxe1 ?? 0m).ToString("C");
            txtTaxe2.Text = (facture.Taxe2 ?? 0m).ToString("C");
            if (!string.IsNullOrWhiteSpace(facture.LibelleTaxe1)) lblTaxe1.Text = facture.LibelleTaxe1;
            if (!string.IsNullOrWhiteSpace(facture.LibelleTaxe2)) lblTaxe2.Text = facture.LibelleTaxe2;

            if (typeFacture == Fournisseur.FactureFournisseur.Type.inscription)
            {
                ColumnVisibleState(null, false, typeFacture);
                RemplirTbl(true);
            }
            else
            {
                ColumnVisibleState(null, true, typeFacture);
                BasculerModeDetail(lstDetails.Count > 0);
                dgvDetail.Rows.Clear();
                if (lstDetails.Count > 0) dgvDetail.Rows.Add(lstDetails.Count);
                dgvDetail.ClearSelection();
            }
            CalculerTotaux(false, false);

            // Une facture inscrite au GL ou renversée ne se modifie plus : elle se renverse ou se crédite.
            EnableStateField(!facture.InscritGL && !facture.Renverser);
            qitmSupprimer.Enabled = true;
            qitmRenverser.Enabled = true;
            qitmChangerCode.Enabled = true;
            isModify = false;
            qitmEnregistrer.Enabled = false;
            return true;
        }

        /// <summary>
        /// Valide l'écran avant l'enregistrement et fournit, par ref, la période de la date, le fournisseur, le fournisseur payé,
        /// le compte d'achat, le compte d'écart de change (payable en devise étrangère), le payable et son compte à payer.
        /// Au premier champ invalide : message ou surlignage, focus, false.
        /// </summary>
        private bool Validation(ref Exercice.Periode periode, ref Fournisseur fournisseur, ref Fournisseur payeA, ref CompteGL compteAchat, CompteGL compteTaxe1, CompteGL compteTaxe2,
            bool deviseEtrangere, ref CompteGL compteEcartChange, Parametre.Comptabilite parametreCompta, ref Payable payable, ref CompteGL compteAPayer)
        {
            bool anglais = Langue.IsAnglais();
            bool Refuser(Control ctrl, string messageFr, string messageAn)
            {
                if (messageFr != null) MessageBox.Show(anglais ? messageAn : messageFr, "Attention");
                ctrl.BackColor = Util.GetCouleurTextbox;
                ctrl.Focus();
                return false;
            }

            if (!ValidationFactureEtFournisseur()) return false;
            fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

            payeA = string.IsNullOrWhiteSpace(txtPayeA.Text) ? fournisseur : Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtPayeA.Text.Trim());
            if (payeA == null) return Refuser(txtPayeA, null, null);

            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date) return Refuser(dtpDate.txtDate, null, null);
            periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
            if (periode == null)
                return Refuser(dtpDate.txtDate, "Cette période n'existe pas. Vous devez créer un nouvel exercice financier.", "This period does not exist. You must create a new fiscal year.");
            if (periode.Fermer)
                return Refuser(dtpDate.txtDate, string.Format("Cette période {0} - {1} est fermée", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString()),
                    string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString()));

            payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fournisseur.IdPayable);
            if (payable == null) return Refuser(txtFournisseur, "Ce fournisseur n'a pas de payable", "This supplier has no payable");
            compteAPayer = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(payable.IdCompteAPayer);

            // Un payable en devise étrangère passe l'écart de change dans son compte de conversion.
            if (deviseEtrangere && compteAPayer != null && compteAPayer.IdDevise != parametreCompta.IdDeviseDefaut)
            {
                compteEcartChange = payable.IdCompteConversion.HasValue ? Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(payable.IdCompteConversion.Value) : null;
                if (compteEcartChange == null)
                    return Refuser(cmbDevise, "Le payable de ce fournisseur n'a pas de compte de conversion (écart de change)", "This supplier's payable has no conversion (exchange difference) account");
            }

            // Sans ligne de détail, le sous-total va au compte d'achat.
            if (typeFacture != Fournisseur.FactureFournisseur.Type.inscription && (lstDetails == null || lstDetails.Count == 0))
            {
                compteAchat = txtCompteAchat.Tag is int idCompte ? Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompte)
                    : string.IsNullOrWhiteSpace(txtCompteAchat.Text) ? null : Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteAchat.Text.Trim());
                if (compteAchat == null) return Refuser(txtCompteAchat, "Vous devez saisir un compte d'achat", "You must enter a purchase account");
            }

            // Une taxe saisie doit avoir son compte dans le groupe de taxes choisi.
            if ((Methodes.champDecimal(txtTaxe1.Text) != 0 && compteTaxe1 == null) || (Methodes.champDecimal(txtTaxe2.Text) != 0 && compteTaxe2 == null))
                return Refuser(cmbGroupeTaxe, "Vous devez choisir le groupe de taxes des taxes saisies", "You must choose the tax group of the taxes entered");

            return true;
        }

        /// <summary>
        /// Colonnes de la grille de détail. Sans type de commande : colonnes des lignes de facture (visible) ou des lignes GL d'une
        /// inscription (!visible). Avec un type : ses colonnes sont affichées, et celles de l'autre type seulement si des lignes de
        /// l'autre type sont aussi choisies (visible).
        /// </summary>
        private void ColumnVisibleState(Fournisseur.FactureFournisseur.Detail.TypeCommande? typeCommande, bool visible, Fournisseur.FactureFournisseur.Type? type = null)
        {
            DataGridViewColumn[] achat = { ColQte, ColCoutUnitaire, ColCoutCorrige, ColTotal, ColTotalCorrige };
            DataGridViewColumn[] service = { ColPaye, ColSolde, ColAPayer };
            if (typeCommande == null)
            {
                foreach (DataGridViewColumn c in new DataGridViewColumn[] { ColExclure, ColReference, ColLigne, ColProduit, ColDescription, ColSelectionner }.Concat(achat).Concat(service)) c.Visible = visible;
                foreach (DataGridViewColumn c in new DataGridViewColumn[] { ColCompte, ColDescriptionCompteGL, ColDebit, ColCredit, ColDeviseDefaut, ColSupprimer }) c.Visible = !visible;
                return;
            }
            bool estAchat = typeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.achat;
            foreach (DataGridViewColumn c in achat) c.Visible = estAchat || visible;
            foreach (DataGridViewColumn c in service) c.Visible = !estAchat || visible;
        }
    }
}
