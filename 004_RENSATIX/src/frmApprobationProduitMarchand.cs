using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;

namespace RENSATIX
{
    // Produits envoyés par les marchands : recherche, approbation ou rejet du stock ; ouverte pour un marchand, elle sert aussi à choisir un produit (produitSelectionne).
    public partial class frmApprobationProduitMarchand : QRibbonForm
    {
        public ProduitMarchand produitSelectionne;
        private readonly int idMarchand;
        private readonly bool modeSelection;

        public frmApprobationProduitMarchand()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Merchant products"; lblCode.Text = "Code"; lblDescription.Text = "Description"; chkIgnorerApprouve.Text = "Hide approved"; chkIgnorerRejette.Text = "Hide rejected";
                chkIgnorerSynchronise.Text = "Hide synchronized"; btnRechercher.Text = "Search"; btnApprouver.Text = "Approve"; btnRejeter.Text = "Reject"; btnSelectionner.Text = "Select";
            }
            btnSelectionner.Visible = false;
        }

        public frmApprobationProduitMarchand(int idmarchand, string codeProduit, int idProduitMarchandStock) : this()
        {
            idMarchand = idmarchand; modeSelection = true;
            txtCode.Text = codeProduit;
            btnApprouver.Visible = btnRejeter.Visible = false; btnSelectionner.Visible = true;
            Charger();
        }

        private void Charger()
        {
            dgvProduits.Rows.Clear();
            bool an = Langue.IsAnglais();
            foreach (var p in Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstProduitMarchandPourApprobation(idMarchand, txtCode.Text.Trim(), string.Empty, txtDescription.Text.Trim(), string.Empty, chkIgnorerApprouve.Checked, chkIgnorerRejette.Checked, chkIgnorerSynchronise.Checked))
            {
                int i = dgvProduits.Rows.Add(p.NomClient, p.CodeProduit, an ? p.DescriptionAn : p.DescriptionFr, p.NumeroStock, p.PrixDetail.ToString("N2"), p.Rejette ? (an ? "Rejected" : "Rejeté") : p.Approuve ? (an ? "Approved" : "Approuvé") : ProduitMarchand.Stock.StatutToString(p.StatutApprobation));
                dgvProduits.Rows[i].Tag = p;
            }
        }

        private ProduitMarchand Selection => dgvProduits.CurrentRow?.Tag as ProduitMarchand;

        private void btnRechercher_Click(object sender, EventArgs e) => Charger();

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (Selection == null) return;
            produitSelectionne = Selection;
            Close();
        }

        private void dgvProduits_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (modeSelection) btnSelectionner_Click(sender, e);
        }

        private void MettreAJour(bool approuve)
        {
            if (Selection == null) return;
            var stock = new ProduitMarchand.Stock { IdProduitMarchandStock = Selection.IdMarchandStock, Approuve = approuve, Rejette = !approuve };
            if (!approuve)
            {
                stock.Commentaire_Rejette = Microsoft.VisualBasic.Interaction.InputBox(Langue.IsAnglais() ? "Reason for rejection" : "Raison du rejet", Text, "");
            }
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                if (approuve) CopierApprouve(c.MySqlCommande);
                stock.UpdateStockMarchand(c.MySqlCommande);
                if (!approuve) stock.UpdateStockMarchandCommentaireRejection(c.MySqlCommande);
                stock.UpdateStatut(c.MySqlCommande, approuve ? ProduitMarchand.Stock.Statut.approuver : ProduitMarchand.Stock.Statut.rejeter);
                c.MySqlCommande.Connection.Close();
            }
            Charger();
        }

        // Copies approuvées que la synchronisation des marchands (ShopifySync mode 2) envoie : le produit, avec ses images,
        // caractéristiques et options, à sa première approbation, puis chaque stock approuvé.
        private void CopierApprouve(MySqlConnector.MySqlCommand commande)
        {
            var bd = Singleton.GetInstance.GetDatabase2.GetSolvaRia;
            if (bd.GetProduitApprouve(commande.Connection, Selection.IdProduitMarchand) == null)
            {
                bd.GetProduitMarchand(commande.Connection, Selection.IdProduitMarchand).InsertApprouve(commande);
                bd.GetLstImageProduitMarchand(commande, Selection.IdProduitMarchand).ForEach(i => i.InsertApprouve(commande));
                bd.GetCaracteristiquesParProduitMarchandPourAffichage(commande.Connection, Selection.IdProduitMarchand).ForEach(ca => ca.InsertApprouve(commande));
                foreach (var option in bd.GetOptionsParProduitMarchand(commande.Connection, Selection.IdProduitMarchand))
                {
                    var sousOptions = bd.GetSousOptionsParOptionMarchand(commande.Connection, option.IdMarchandOption);
                    option.InsertApprouve(commande);
                    sousOptions.ForEach(so => { so.IdMarchandOption = option.IdMarchandOption; so.InsertApprouve(commande); });
                }
            }
            if (bd.GetProduitApprouveStock(commande.Connection, Selection.IdMarchandStock) == null)
                bd.GetProduitMarchandStock(commande.Connection, Selection.IdMarchandStock).InsertApprouve(commande);
        }

        private void btnApprouver_Click(object sender, EventArgs e) => MettreAJour(true);

        private void btnRejeter_Click(object sender, EventArgs e) => MettreAJour(false);
    }
}
