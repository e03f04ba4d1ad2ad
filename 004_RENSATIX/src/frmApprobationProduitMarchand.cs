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
        // caractéristiques et options, puis chaque stock approuvé. À sa première approbation chacun est inséré, aux suivantes
        // sa copie prend ce que le marchand a changé ; InsertApprouve laisse la catégorie du produit à UpdateApprouve.
        private void CopierApprouve(MySqlConnector.MySqlCommand commande)
        {
            var bd = Singleton.GetInstance.GetDatabase2.GetSolvaRia;
            int id = Selection.IdProduitMarchand;
            var produit = bd.GetProduitMarchand(commande.Connection, id);
            // Le marchand nomme sa catégorie : c'est celle de la compagnie qui porte la même description.
            bool Pareil(string a, string b) => !string.IsNullOrWhiteSpace(b) && string.Equals(a?.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
            produit.IdCategorie = Singleton.GetInstance.LstCategories2.Find(c => Pareil(c.DescriptionFr, produit.CategorieDescriptionFr) || Pareil(c.DescriptionAn, produit.CategorieDescriptionAn))?.IdCategorie ?? 0;
            if (bd.GetProduitApprouve(commande.Connection, id) == null) produit.InsertApprouve(commande);
            produit.UpdateApprouve(commande);
            // Les images et les options approuvées se reconnaissent à leur ordre, les caractéristiques à leur caractéristique filtre.
            var images = bd.GetLstImageProduitApprouve(commande, id);
            foreach (var image in bd.GetLstImageProduitMarchand(commande, id))
            {
                var approuvee = images.Find(i => i.Ordre == image.Ordre);
                if (approuvee == null) image.InsertApprouve(commande);
                else { approuvee.AltText = image.AltText; approuvee.UpdateAltTextApprouve(commande); }
            }
            var caracteristiques = bd.GetCaracteristiquesParProduitApprouve(commande.Connection, id);
            foreach (var ca in bd.GetCaracteristiquesParProduitMarchandPourAffichage(commande.Connection, id))
                if (caracteristiques.Exists(c => c.IdCaracteristiqueFiltre == ca.IdCaracteristiqueFiltre)) ca.UpdateApprouve(commande); else ca.InsertApprouve(commande);
            var options = bd.GetOptionsParProduitApprouve(commande.Connection, id);
            foreach (var option in bd.GetOptionsParProduitMarchand(commande.Connection, id))
            {
                var sousOptions = bd.GetSousOptionsParOptionMarchand(commande.Connection, option.IdMarchandOption);
                var approuvee = options.Find(o => o.Ordre == option.Ordre);
                if (approuvee == null) option.InsertApprouve(commande);
                else { option.IdMarchandOption = approuvee.IdMarchandOption; option.UpdateApprouve(commande); }
                var sousApprouvees = bd.GetSousOptionsParOptionApprouve(commande.Connection, option.IdMarchandOption);
                foreach (var so in sousOptions)
                {
                    so.IdMarchandOption = option.IdMarchandOption;
                    var sa = sousApprouvees.Find(s => s.Ordre == so.Ordre);
                    if (sa == null) so.InsertApprouve(commande);
                    else { so.IdMarchandSousOption = sa.IdMarchandSousOption; so.UpdateApprouve(commande); }
                }
            }
            var stock = bd.GetProduitMarchandStock(commande.Connection, Selection.IdMarchandStock);
            if (bd.GetProduitApprouveStock(commande.Connection, Selection.IdMarchandStock) == null) stock.InsertApprouve(commande);
            else stock.UpdateApprouve(commande);
        }

        private void btnApprouver_Click(object sender, EventArgs e) => MettreAJour(true);

        private void btnRejeter_Click(object sender, EventArgs e) => MettreAJour(false);
    }
}
