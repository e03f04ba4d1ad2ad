/*
 * Prints one supplier invoice's account entries with debit and credit columns, setting the title,
 * supplier name and invoice line directly.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraInscription : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraInscription(Fournisseur.FactureFournisseur facture, List<Fournisseur> fournisseurs, List<TermePaiement> termesPmt, List<CompteGL> comptes, List<Devise> devises, List<Fournisseur.FactureFournisseur.Exportation.Inscription> details, List<Fournisseur.FactureFournisseur.Exportation.Paiement> pmts)
        {
            InitializeComponent();
            // Find returns null when no supplier or currency matches; the company line is then
            // empty and the currency suffix is dropped.
            Fournisseur fournisseur = fournisseurs.Find(f => f.IdFournisseur == facture.IdFournisseur);
            Devise devise = devises.Find(d => d.IdDevise == facture.IdDevise);
            pTitle.Value = Langue.IsAnglais() ? "SUPPLIER ENTRY" : "INSCRIPTION FOURNISSEUR";
            pCompany.Value = fournisseur?.Nom;
            // e.g. "F-12 - <long date> - CAD"; the long date follows the current culture.
            pParam.Value = facture.Numero + " - " + facture.Date.ToLongDateString() + (devise != null ? " - " + devise.IsoCode : "");
            DisplayName = facture.Numero;
            DataSource = details;
        }
    }
}
