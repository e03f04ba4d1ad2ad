using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Taxe;
using RENSATIX.Entites;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
#if false // déjà déclaré dans ImpTransac.cs
        bool imprimerPrix;

        int page;
#endif

        #region Commande Poseur

#if false // déjà déclaré dans ImpTransac.cs
        CommandePoseur commandePoseur;

        List<CommandePoseur.Detail> lstDtlCommandePoseur;

        Livraisons livraison;
#endif

        #region Pied page commande poseur

        private void PiedPageCommandePoseur(PdfPage page)
        {
            //Création du graphic

            PdfGraphics graphics = page.Graphics;

            //Création des fonts

            PdfStandardFont police = new PdfStandardFont(PdfFontFamily.Helvetica, 10);

            PdfStandardFont policeTerm = new PdfStandardFont(PdfFontFamily.Helvetica, 6);

            //Création des brushes et pens

            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);

            //Création des Layout

            //Alignement à droite

            PdfStringFormat formatDroite = new PdfStringFormat();

            formatDroite.Alignment = PdfTextAlignment.Right;

            //Alignement centré

            PdfStringFormat formatCentre = new PdfStringFormat();

            formatCentre.Alignment = PdfTextAlignment.Center;

            #region Entrée

            #region fournisseur

            // The provider is used later with no null check, both for its name and, in the
            // default-tax case, for its payable.
            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(commandePoseur.IdFournisseurService, false);

            Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(commandePoseur.IdTransaction, null, null, true);

            #endregion

            #endregion

            #region ZONE CENTRALE

            #region Taxe

            Groupe taxeGroupe = null;

            // Prices are drawn only when imprimerPrix is set. Any other order type prints no price
            // block.
            if (imprimerPrix && commandePoseur.TypeCommande == CommandePoseur.Type.commande)
            {
                taxeGroupe = transac != null ? Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(transac.IdTaxeGroupe) : null;

                // An empty tax group is handled like a missing one, so the default group is used
                // whenever the transaction gives no usable tax.
                if (taxeGroupe == null || !(taxeGroupe.LstTaxes.Count > 0))
                {
                    //Taxe par défaut
                    Entites.Parametre parametre = new Entites.Parametre(null, null, true);

                    // With acomba accounting the default comes from the global parameter;
                    // otherwise it comes from the provider's payable, which needs the provider and
                    // its payable to exist.
                    if (parametre.GestionDeLaComptabilite == Entites.Parametre.GestionComptabilite.acomba)
                        taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(
                            Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);
                    else
                    {
                        Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fournisseur.IdPayable);
                        taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payable.IdGroupeTaxeDefaut);
                    }
                }

                string taxe1 = string.Empty;
                string taxe2 = string.Empty;

                decimal pourc1 = default;
                decimal pourc2 = default;

                // Only groups of one or two taxes fill the labels and rates. A group with more
                // taxes, or an empty or missing group, prints an empty label and zero amounts.
                if (taxeGroupe?.LstTaxes.Count == 1)
                {
                    //Taxe principale

                    taxe1 = taxeGroupe.LstTaxes[0].Numero;
                    pourc1 = taxeGroupe.LstTaxes[0].Taux;
                }
                else if (taxeGroupe?.LstTaxes.Count == 2)
                {
                    taxe1 = taxeGroupe.LstTaxes[0].Numero;
                    pourc1 = taxeGroupe.LstTaxes[0].Taux;

                    taxe2 = taxeGroupe.LstTaxes[1].Numero;
                    pourc2 = taxeGroupe.LstTaxes[1].Taux;
                }

                // When the first tax in the group has order 2, the two labels and rates swap so
                // the tax with order 1 always prints on the first line. With a single tax this
                // moves it to the second line and leaves the first line with an empty label and a
                // zero amount.
                if (taxeGroupe?.LstTaxes.Count > 0 && taxeGroupe.LstTaxes[0].Ordre == 2)
                {
                    var temp = taxe1;
                    var tempPourc = pourc1;

                    taxe1 = taxe2;
                    pourc1 = pourc2;

                    taxe2 = temp;
                    pourc2 = tempPourc;
                }

                // Each line is cost times quantity, and only the sum is rounded to cents. Example:
                // 3 lines of 0.333 × 1 add up to 0.999, which rounds to 1.00.
                decimal sousTotal = Math.Round(lstDtlCommandePoseur.Sum(dtl => dtl.Cout * Convert.ToDecimal(dtl.Quantite)), 2, MidpointRounding.AwayFromZero);

                // Each tax is rounded on its own from the rounded subtotal, and the total adds
                // these rounded amounts. Example: a subtotal of 100.00 at 0.05 and 0.09975 gives
                // 5.00 and 9.98 (9.975 rounded away from zero), for a total of 114.98.
                decimal montant1 = Math.Round(sousTotal * pourc1, 2, MidpointRounding.AwayFromZero);
                decimal montant2 = Math.Round(sousTotal * pourc2, 2, MidpointRounding.AwayFromZero);

                // The price block sits in the right column from y = 685, one police line per row:
                // subtotal, tax 1, tax 2, then total on the fourth row even when tax 2 is not
                // drawn.
                graphics.DrawString("SOUS-TOTAL/SUB TOTAL", police, brush, new RectangleF(380, 685, 300, police.Height));
                graphics.DrawString(sousTotal.ToString("C"), police, brush, new RectangleF(520, 685, 80, police.Height), formatDroite);

                graphics.DrawString(taxe1, police, brush, new RectangleF(380, 685 + police.Height * 1, 220, police.Height));
                graphics.DrawString(montant1.ToString("C"), police, brush, new RectangleF(520, 685 + police.Height * 1, 80, police.Height), formatDroite);

                // The second tax line is drawn only when it has a label, but montant2 is still
                // added to the total.
                if (!string.IsNullOrWhiteSpace(taxe2))
                {
                    graphics.DrawString(taxe2, police, brush, new RectangleF(380, 685 + police.Height * 2, 220, police.Height));
                    graphics.DrawString(montant2.ToString("C"), police, brush, new RectangleF(520, 685 + police.Height * 2, 80, police.Height), formatDroite);
                }

                //Total
                graphics.DrawString("TOTAL", police, brush, new RectangleF(380, 685 + police.Height * 3, 220, police.Height));
                graphics.DrawString(Math.Round(sousTotal + montant1 + montant2, 2, MidpointRounding.AwayFromZero).ToString("C"), police, brush, new RectangleF(520, 685 + police.Height * 3, 80, police.Height), formatDroite);
            }
            else if (imprimerPrix && commandePoseur.TypeCommande == CommandePoseur.Type.heure)
            {
                // Hourly orders add up the raw quantities as hours; the amount is not taxed and is
                // printed directly as the total.
                decimal heureTotale = lstDtlCommandePoseur.Sum(dtl => dtl.Quantite);

                decimal sousTotal = Math.Round(lstDtlCommandePoseur.Sum(dtl => dtl.Cout * Convert.ToDecimal(dtl.Quantite)), 2, MidpointRounding.AwayFromZero);
                
                graphics.DrawString("TOTAL HEURE/TOTAL HOUR", police, brush, new RectangleF(380, 685, 300, police.Height));
                graphics.DrawString(heureTotale.ToString("N2"), police, brush, new RectangleF(520, 685, 80, police.Height), formatDroite);

                graphics.DrawString("TOTAL", police, brush, new RectangleF(380, 685 + police.Height * 1, 220, police.Height));
                graphics.DrawString(sousTotal.ToString("C"), police, brush, new RectangleF(520, 685 + police.Height * 1, 80, police.Height), formatDroite);

            }

            #endregion

            #region Valeurs

            SizeF taille;

            // The value column for provider, period and salesperson starts after the width of the
            // longest label, plus 5 points, so that every value lines up. The label measured is
            // not one of the labels drawn here.
            if (Langue.IsAnglais())
            {
                graphics.DrawString("Service provider : ", police, brush, new RectangleF(20, 685, 300, police.Height));
                graphics.DrawString("Duration of work : ", police, brush, new RectangleF(20, 685 + police.Height, 300, police.Height));
                graphics.DrawString("Salesperson : ", police, brush, new RectangleF(20, 685 + police.Height * 2, 300, police.Height));
                // Drawn in the 6-point font, so 12 of its lines put it below the four 10-point
                // rows of the footer.
                graphics.DrawString("Printed by : " + Auth.Usager.Prenom + " " + Auth.Usager.Nom, policeTerm, brush, new RectangleF(17, 685 + policeTerm.Height * 12, 300, policeTerm.Height));

                //Déterminer la position X départ du fournisseur
                taille = police.MeasureString("Expected delivery date : ");
            }
            else
            {
                graphics.DrawString("Fourn. de service : ", police, brush, new RectangleF(20, 685, 300, police.Height));
                graphics.DrawString("Période des travaux : ", police, brush, new RectangleF(20, 685 + police.Height, 300, police.Height));
                graphics.DrawString("Vendeur : ", police, brush, new RectangleF(20, 685 + police.Height * 2, 300, police.Height));
                graphics.DrawString("Imprimé par : " + Auth.Usager.Prenom + " " + Auth.Usager.Nom, policeTerm, brush, new RectangleF(17, 685 + policeTerm.Height * 12, 300, policeTerm.Height));

                //Déterminer la position X départ du fournisseur
                taille = police.MeasureString("Date de livraison prévue : ");
            }

            // When neither date is set, the period stays empty and the line shows only its label.
            string periodeTravaux = string.Empty;
            if (Langue.IsAnglais())
            {
                if (commandePoseur.DebutTravaux.HasValue && commandePoseur.FinTravaux.HasValue)
                    periodeTravaux = string.Format("From {0} to {1}", commandePoseur.DebutTravaux.Value.ToShortDateString(), commandePoseur.FinTravaux.Value.ToShortDateString());
                else if (commandePoseur.DebutTravaux.HasValue)
                    periodeTravaux = string.Format("From {0} to ...", commandePoseur.DebutTravaux.Value.ToShortDateString());
                else if (commandePoseur.FinTravaux.HasValue)
                    periodeTravaux = string.Format("... to {0}", commandePoseur.FinTravaux.Value.ToShortDateString());
            }
            else
            {
                if (commandePoseur.DebutTravaux.HasValue && commandePoseur.FinTravaux.HasValue)
                    periodeTravaux = string.Format("Du {0} au {1}", commandePoseur.DebutTravaux.Value.ToShortDateString(), commandePoseur.FinTravaux.Value.ToShortDateString());
                else if (commandePoseur.DebutTravaux.HasValue)
                    periodeTravaux = string.Format("Du {0} au ...", commandePoseur.DebutTravaux.Value.ToShortDateString());
                else if (commandePoseur.FinTravaux.HasValue)
                    periodeTravaux = string.Format("... Au {0}", commandePoseur.FinTravaux.Value.ToShortDateString());
            }

            // The display name is used first, with the legal name as a fallback. The check that
            // follows gives the same result as this line.
            string nomFournisseur = !string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.NomAffichage : fournisseur.Nom;

            if (string.IsNullOrWhiteSpace(nomFournisseur))
                nomFournisseur = fournisseur.Nom;

            graphics.DrawString(nomFournisseur, police, brush, new RectangleF(20 + taille.Width + 5, 685, 300, police.Height));
            graphics.DrawString(periodeTravaux, police, brush, new RectangleF(20 + taille.Width + 5, 685 + police.Height, 300, police.Height));

            string vendeur = string.Empty;
            // Without a transaction, the salesperson line is left blank and the user lookup is
            // skipped.
            if (transac != null)
                vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(transac.IdUsagerVendeur);

            graphics.DrawString(vendeur, police, brush, new RectangleF(20 + taille.Width + 5, 685 + police.Height * 2, 300, police.Height));
            // Uses the page counter field, not the page parameter, which shadows it inside this
            // method.
            graphics.DrawString("Page : " + this.page.ToString(), police, brush, new RectangleF(20, 685 + police.Height * 3, 100, police.Height));

            #endregion

            #endregion

            #region Conditions

            string conditions = string.Empty;

            bool first = true;

            // Joins all conditions with bullets, and the first one has no leading separator. With
            // no conditions the text stays empty and draws nothing.
            foreach (CommandePoseur.Conditions condition in CommandePoseur.Conditions.GetLstConditions())
            {
                if (first)
                {
                    conditions = condition.Description;

                    first = false;
                }
                else
                    conditions += " • " + condition.Description;
            }

            //Print rectangle with multiple string
            graphics.DrawString(conditions, policeTerm, brush, new RectangleF(10,
                 685 + police.Height * 5,
                 page.Size.Width - 20, policeTerm.Height * 4), formatCentre);

            #endregion

        }

        #endregion

        #endregion
    }
}
