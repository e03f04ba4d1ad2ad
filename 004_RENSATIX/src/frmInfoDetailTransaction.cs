using System.Collections.Generic;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Information d'une ligne de transaction (lecture seule) : produit, quantités, prix, statut, note ; les lignes de l'ensemble sont listées dessous.
    public partial class frmInfoDetailTransaction : QRibbonForm
    {
        public frmInfoDetailTransaction(Transaction.Detail detail, Transaction transaction, List<Transaction.Detail> lstLignesEnsemble, frmTransaction2 parent)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            if (an) Text = "Line information";
            void Ligne(string fr, string en, object valeur) => dgvInfo.Rows.Add(an ? en : fr, valeur?.ToString());
            Ligne("Référence", "Reference", transaction?.Reference);
            Ligne("Ligne", "Line", detail.LigneAffichage ?? detail.Ligne.ToString());
            Ligne("Produit", "Product", detail.ProduitStock);
            Ligne("Description", "Description", detail.Description);
            Ligne("Unité de mesure", "Unit", detail.UM);
            Ligne("Quantité vendue", "Quantity sold", detail.QteVendue?.ToString("N2"));
            Ligne("Quantité réservée", "Quantity reserved", detail.QteReserve?.ToString("N2"));
            Ligne("Quantité expédiée", "Quantity shipped", detail.QteExpedie?.ToString("N2"));
            Ligne("Quantité non livrée", "Quantity not delivered", detail.QteNonLivre.ToString("N2"));
            Ligne("Prix", "Price", detail.Prix?.ToString("C"));
            Ligne("Escompte", "Discount", detail.Escompte?.ToString("P"));
            Ligne("Total", "Total", detail.Total.ToString("C"));
            Ligne("Statut", "Status", detail.StrStatut);
            Ligne("Succursale", "Branch", detail.Succursale);
            Ligne("Pièce", "Room", detail.Piece);
            Ligne("Note", "Note", detail.Note);
            foreach (var d in lstLignesEnsemble ?? new List<Transaction.Detail>())
                if (d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble == detail.IdTransactionEnsemble && d.IdLigneTransaction != detail.IdLigneTransaction)
                    Ligne("Ligne de l'ensemble", "Set line", d.Description);
        }
    }
}
