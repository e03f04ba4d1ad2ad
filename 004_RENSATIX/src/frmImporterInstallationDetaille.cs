using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Choix des bons de travail (installations et contrôles détaillés) d'une ligne de transaction
    /// à livrer ou à commander au poseur. LstSelectionner reste nul si l'usager annule.
    /// </summary>
    public partial class frmImporterInstallationDetaille : QRibbonForm
    {
        public enum AppelePar { livraison, commandeFS }

        public List<Transaction.BonDeTravail> LstSelectionner;
        private List<Transaction.BonDeTravail> lstBonDeTravail;
        private AppelePar appelePar;

        /// <summary>Vrai quand il n'y a qu'un bon de travail à importer : aucun choix à faire.</summary>
        public bool ImporterAutomatiquement => lstBonDeTravail.Count == 1;

        public frmImporterInstallationDetaille(int idTransaction, int idLigneTransaction, List<Transaction.BonDeTravail> lstExistants, AppelePar appelePar)
        {
            InitializeComponent();
            this.appelePar = appelePar;
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Import work orders";
                qitmAnnuler.Title = "Cancel";
                qitmSelectionner.Title = "Select";
                ColProduit.HeaderText = "Product";
                ColQuantite.HeaderText = "Quantity";
                ColQteLivre.HeaderText = appelePar == AppelePar.livraison ? "Delivered" : "Ordered";
                ColQteALivrer.HeaderText = "To import";
            }
            else if (appelePar == AppelePar.commandeFS)
                ColQteLivre.HeaderText = "Commandé";
            lstBonDeTravail = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstDetaillePourImportationParIdLigneTransac(idLigneTransaction);
            foreach (var bdt in lstBonDeTravail)
            {
                // Un bon déjà dans la livraison est coché avec sa quantité; sinon le solde est proposé.
                var existant = lstExistants?.Find(x => x.IdDetailInstallation == bdt.IdDetailInstallation && x.IdDetailControle == bdt.IdDetailControle);
                bdt.QteALivrer = existant != null ? existant.QteALivrer : Math.Max(0, bdt.Balance);
                dgvBonDeTravail.Rows.Add(existant != null, bdt.Produit, bdt.Description, Methodes.DecimalToString(bdt.Quantite) + " " + bdt.UM, Methodes.DecimalToString(bdt.QteLivre), bdt.QteALivrer);
            }
        }

        /// <summary>
        /// Sans dialogue (ou à la confirmation) : prend les bons cochés, ou, si aucun n'est coché,
        /// tous ceux qui ont encore une quantité à importer.
        /// </summary>
        public void Selectionner()
        {
            dgvBonDeTravail.EndEdit();
            LstSelectionner = new List<Transaction.BonDeTravail>();
            for (int i = 0; i < lstBonDeTravail.Count; i++)
                if (Convert.ToBoolean(dgvBonDeTravail.Rows[i].Cells[ColSelectionner.Index].Value))
                {
                    lstBonDeTravail[i].QteALivrer = Convert.ToDecimal(dgvBonDeTravail.Rows[i].Cells[ColQteALivrer.Index].Value);
                    LstSelectionner.Add(lstBonDeTravail[i]);
                }
            if (LstSelectionner.Count == 0)
                LstSelectionner = lstBonDeTravail.FindAll(b => b.QteALivrer > 0 || appelePar == AppelePar.commandeFS);
            LstSelectionner.ForEach(b => b.Selectionner = true);
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            LstSelectionner = null;
            Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Selectionner();
            Close();
        }

        private void dgvBonDeTravail_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(Langue.IsAnglais() ? "Invalid quantity" : "Quantité invalide", "Attention");
        }
    }
}
