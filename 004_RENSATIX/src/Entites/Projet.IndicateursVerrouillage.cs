// Membres lus par frmGenererSoumission (outil de conception de soumission)
namespace RENSATIX.Entites
{
    public partial class Projet
    {
        // Indicateurs de verrouillage de la ligne (facturée, bon de livraison, bon de commande, saisie de facture)
        public bool Facture, PourBdg, BonDeCommande, SaisiDeFacture, BonDeCDepuisCouches, PourBC;
        public int IdSousGroupeDerive { get; set; } // Sous-groupe d'origine d'une installation détaillée
    }
}
