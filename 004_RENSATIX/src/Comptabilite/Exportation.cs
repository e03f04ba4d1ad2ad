/*
 * Defines three plain record types for supplier invoice data: an invoice line, an accounting entry
 * line and a payment, none of which reads the database. The invoice line works out a unit cost and
 * a line total from its order type. A purchase prefers a redistributed modified total, a service
 * prefers the paid amount, and otherwise Cout is used. The entry line turns one signed amount into
 * text for either a debit or a credit column and leaves the other column empty.
 */
using System;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public partial class FactureFournisseur
        {
            /// <summary>
            /// Only a container for the nested record types; it holds no state of its own.
            /// </summary>
            public class Exportation
            {
                public Exportation() { }
                public class Facture
                {
                    #region Variables public.
                    public int IdFacture;
                    public string DescriptionProduitFr;
                    public string DescriptionProduitAn;
                    public decimal Cout;
                    /// <summary>
                    /// When set on a purchase line, this replaces Quantite × Cout in GetTotal and
                    /// is spread over Quantite in GetCoutUnitaire.
                    /// </summary>
                    public decimal? TotalModifie;
                    /// <summary>
                    /// Read only for service lines, where it stands in for the line total.
                    /// </summary>
                    public decimal? MontantPaye;
                    public Detail.TypeCommande TypeCommande;
                    #endregion

                    #region Variables get/set.
                    public string Reference { get; set; }
                    public string CodeProduit { get; set; }
                    public string UM { get; set; }
                    public decimal Quantite { get; set; }
                    #endregion

                    #region Constructeur.
                    public Facture() { }
                    #endregion

                    #region Propriétés.
                    /// <summary>
                    /// Picks the English or French description from the current language before
                    /// passing it to ToLowerFirstLetterCapitalize; the other language is never used
                    /// as a fallback.
                    /// </summary>
                    public string GetDescriptionProduit
                    { get { return Methodes.ToLowerFirstLetterCapitalize(RENSATIX.Langue.IsAnglais() ? DescriptionProduitAn : DescriptionProduitFr); } }

                    /// <summary>
                    /// When Quantite is nonzero, this unit cost times Quantite gives GetTotal up to
                    /// decimal rounding. For example, a purchase with TotalModifie 120 and Quantite
                    /// 8 gives 15.
                    /// </summary>
                    public decimal GetCoutUnitaire
                    {
                        get
                        {
                            // The Quantite != 0 test keeps the division from dividing by zero; a
                            // purchase with a modified total but zero quantity drops to the next
                            // branch and returns Cout.
                            if (TypeCommande == Detail.TypeCommande.achat && TotalModifie != null && Quantite != 0)
                            {
                                return ((decimal)TotalModifie / Quantite);//on calcul le pris avec le total modifier (redistribuer).
                            }
                            else if (TypeCommande == Detail.TypeCommande.achat)
                            {
                                return Cout;
                            }
                            else if (TypeCommande == Detail.TypeCommande.service && MontantPaye != null && Quantite != 0)
                            {
                                // A null MontantPaye falls back to Cout.
                                return ((decimal)MontantPaye / Quantite);
                            }
                            // Reached by service lines without a usable MontantPaye or quantity,
                            // and by any other order type.
                            return Cout;//par défaut on l'utilise.
                        }
                    }
                    /// <summary>
                    /// For a purchase, the modified total wins over quantity × cost. For a service,
                    /// the amount paid is the total; a null MontantPaye falls back to quantity × cost.
                    /// </summary>
                    public decimal GetTotal
                    {
                        get
                        {
                            if (TypeCommande == Detail.TypeCommande.achat && TotalModifie != null)
                            {
                                return ((decimal)TotalModifie);//on calcul le pris avec le total modifier (redistribuer).
                            }
                            else if (TypeCommande == Detail.TypeCommande.achat)
                            {
                                return Quantite * Cout;
                            }
                            else if (TypeCommande == Detail.TypeCommande.service && MontantPaye != null)
                            {
                                return (decimal)MontantPaye;
                            }
                            return Quantite * Cout;//par défaut on l'utilise.
                        }
                    }
                    #endregion
                }
                /// <summary>
                /// One line of an accounting entry; its getters read only Montant and DebitCredit.
                /// </summary>
                public class Inscription
                {
                    #region Variables public.
                    public int IdFacture;
                    public int Ordre;
                    public decimal Montant;
                    public EcritureComptable.Detail.DebitCredit DebitCredit;
                    #endregion

                    #region Variables get/set.
                    public string Compte { get; set; }
                    public string Description { get; set; }
                    #endregion

                    #region Constructeur.
                    public Inscription() { }
                    #endregion

                    #region Propriétés.
                    /// <summary>
                    /// Shows the absolute amount only for a debit line, so a Montant of -45.10
                    /// marked debit displays as 45.10 while GetCredit returns an empty string. The
                    /// text follows the current culture's decimal format.
                    /// </summary>
                    public string GetDebit
                    {
                        get
                        {
                            if (DebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                                return Math.Abs(Montant).ToString();
                            else return string.Empty;
                        }
                    }
                    /// <summary>
                    /// Mirror of GetDebit: for any line at most one of the two returns text.
                    /// </summary>
                    public string GetCredit
                    {
                        get
                        {
                            if (DebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                                return Math.Abs(Montant).ToString();
                            else return string.Empty;
                        }
                    }
                    #endregion

                }
                /// <summary>
                /// Payment values linked to an invoice by IdFacture; it has no behaviour.
                /// </summary>
                public class Paiement
                {
                    #region Variables public.
                    public int IdFacture;
                    #endregion

                    #region Variables get/set.
                    public DateTime Date { get; set; }
                    public decimal Montant { get; set; }
                    public decimal Escompte { get; set; }
                    public string ModeDePaiement { get; set; }
                    #endregion

                    #region Constructeur.
                    public Paiement() { }
                    #endregion



                }
            }


        }
    }
}
