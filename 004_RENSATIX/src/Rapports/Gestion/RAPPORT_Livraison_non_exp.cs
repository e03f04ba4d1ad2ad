/*
 * Defines report row types: delivery lines with cost and price totals split by location type,
 * supplier payment records, and per-transaction delivery status with a profit margin and bilingual
 * status text. Bilingual properties call Langue.IsAnglais() on every read, so they follow the
 * current language without storing translated text. Monetary totals are not stored; they are
 * computed on demand from a quantity and a unit value, rounded to two decimals with midpoint
 * values rounded away from zero. ProvinceLookupResult only holds a code and an error message.
 */
using System;
using System.Windows.Forms;
using RENSATIX.Entites;
using System.Linq;
using DevExpress.XtraRichEdit.Utils;
using DevExpress.LookAndFeel;

namespace RENSATIX.Rapports.Gestion
{
    /// <summary>
    /// Résultat d'une recherche de province.
    /// </summary>
    public class ProvinceLookupResult
    {
        /// <summary>
        /// Code de la province.
        /// </summary>
        public string ProvinceCode { get; set; }
        /// <summary>
        /// Message d'erreur éventuel.
        /// </summary>
        public string Erreur { get; set; }
    }

    /// <summary>
    /// Row for one delivery line. Every computed total multiplies QteLivre, never QtePreparer, so
    /// the prepared quantity affects no amount here.
    /// </summary>
    public class LivraisonNonExpedie
    {
        public int IdLivraison { get; set; }
        public int IdLigneTransaction { get; set; }
        public int IdSuccursale { get; set; }

        public string NumeroLivraison { get; set; }
        public DateTime DateLivraison { get; set; }
        public DateTime DateInstallation { get; set; }
        public DateTime DatePrevueSortiInventairePhysique { get; set; }
        public DateTime DateSortiInventaireRensatix { get; set; }
        public string StatutFr { get; set; } // Statut en français
        public string StatutAn { get; set; } // Statut en anglais

        public string CommandePrepare { get; set; }

        public string ProduitStock { get; set; }

        public string ProduitDescriptionFr { get; set; }    // Description française du produit
        public string ProduitDescriptionAn { get; set; }    // Description anglaise du produit

        public decimal QteLivre { get; set; }
        public decimal QtePreparer { get; set; }
        public string UM { get; set; }
        public string Succursale { get; set; }
        public decimal Cout { get; set; }
        public decimal Prix { get; set; }

        public decimal ProvisionTransport { get; set; }

        public Localisation.Type TypeLocalisation { get; set; }
        /// <summary>
        /// The language is checked on each read, and only the matching field is returned. If that
        /// language's field was never set, the result is null even when the other language has
        /// text.
        /// </summary>
        public string Statut
        {
            get
            {
                return Langue.IsAnglais() ? StatutAn : StatutFr;
            }
        }
        public string ProduitDescription
        {
            get
            {
                return Langue.IsAnglais() ? ProduitDescriptionAn : ProduitDescriptionFr;
            }
        }
        /// <summary>
        /// Returns null when the date part equals DateTime's default (year 1, January 1), so an
        /// unset date can show as blank rather than as year 1. Only the date part is tested; any
        /// other value is returned with its time of day kept.
        /// </summary>
        public DateTime? DateLivraisonStr
        {
            get
            {
                DateTime? item = null;
                if (DateLivraison.Date != new DateTime(1, 1, 1))
                    item = DateLivraison;
                return item;
            }
        }
        /// <summary>
        /// Rounding example: QteLivre 3 and Cout 1.235 give 3.705, which rounds away from zero to
        /// 3.71. Banker's rounding would give 3.70 instead.
        /// </summary>
        public decimal TotalCout
        {
            get
            {
                return Math.Round(QteLivre * Cout, 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// This and TotalCoutEnInv split the same rounded product on TypeLocalisation. At most one
        /// of them is non-zero for a row, and together they always add up to TotalCout.
        /// </summary>
        public decimal TotalCoutEnCommande
        {
            get
            {
                if (TypeLocalisation == Localisation.Type.enCommande)
                    return Math.Round(QteLivre * Cout, 2, MidpointRounding.AwayFromZero);
                else
                    return 0;
            }
        }
        public decimal TotalCoutEnInv
        {
            get
            {
                if (TypeLocalisation != Localisation.Type.enCommande)
                    return Math.Round(QteLivre * Cout, 2, MidpointRounding.AwayFromZero);
                else
                    return 0;
            }
        }
        /// <summary>
        /// The provision is added to the unit cost before multiplying. For example, QteLivre 2,
        /// Cout 10 and ProvisionTransport 1.5 give 2 × 11.5 = 23.00. Rows of type enCommande return
        /// 0, the same as TotalCoutEnInv.
        /// </summary>
        public decimal TotalCoutEnInvIncluantProvision
        {
            get
            {
                if (TypeLocalisation != Localisation.Type.enCommande)
                    return Math.Round(QteLivre * (Cout + ProvisionTransport), 2, MidpointRounding.AwayFromZero);
                else
                    return 0;
            }
        }
        /// <summary>
        /// Price counterpart of TotalCoutEnInv. It uses Prix instead of Cout and is zero for
        /// enCommande rows.
        /// </summary>
        public decimal TotalPrixEnInv
        {
            get
            {
                if (TypeLocalisation != Localisation.Type.enCommande)
                    return Math.Round(QteLivre * Prix, 2, MidpointRounding.AwayFromZero);
                else
                    return 0;
            }
        }
    }
    /// <summary>
    /// Payment record. The parameterless constructor leaves every property at its default. The
    /// other constructor sets all six properties, with the payment number as its last argument even
    /// though it is declared before Montant.
    /// </summary>
    public class PayerAuFS
    {
        public int PoseurID { get; set; }
        public string NoFournisseur { get; set; }
        public string NomFS { get; set; }
        public int NumeroPaiment { get; set; }
        public decimal Montant { get; set; }
        public DateTime Date { get; set; }
        public PayerAuFS()
        { }
        public PayerAuFS(int idPoseur, string noFourn, string nomFs, decimal mtn, DateTime date, int pmtNumber)
        {
            PoseurID = idPoseur;
            NoFournisseur = noFourn;
            NomFS = nomFs;
            Montant = mtn;
            Date = date;
            NumeroPaiment = pmtNumber;
        }
    }
    public class StatutBV
    {
        /// <summary>
        /// pLivre is the first member (value 0), so a new StatutBV whose Statut is never assigned
        /// reads as pLivre, not na.
        /// </summary>
        public enum StatutDuBV { pLivre, eLivre, nLivre, na }
        public int Reference { get; set; }
        public int IdTransaction { get; set; }
        public DateTime DateTransaction { get; set; }
        public string Client { get; set; }
        public string Vendeur { get; set; }
        public decimal CoutLivre { get; set; }
        public decimal PrixLivre { get; set; }
        public decimal CoutNonLivre { get; set; }
        public decimal PrixNonLivre { get; set; }
        public decimal CoutIns { get; set; }
        public decimal PrixIns { get; set; }
        /// <summary>
        /// Returns a margin ratio, not an amount: prices of 120 + 80 against costs of 100 + 50 give
        /// (200 − 150) / 200 = 0.25. When the combined price is zero, the ratio is 0 instead of a
        /// division by zero. Only the Livre and NonLivre figures are used; the Ins, SansIncidence
        /// and TexteSeulement values play no part.
        /// </summary>
        public decimal Profit
        {
            get
            {
                decimal diff = ((PrixLivre + PrixNonLivre) - (CoutLivre + CoutNonLivre));
                decimal valeur = 0;
                if ((PrixLivre + PrixNonLivre) != 0)
                    valeur = diff / (PrixLivre + PrixNonLivre);
                return valeur;
            }
        }
        public decimal QteExp { get; set; }
        public decimal QteRes { get; set; }
        public decimal QteReelleExp { get; set; }
        public decimal CoutSansIncidence { get; set; }
        public decimal PrixSansIncidence { get; set; }

        public decimal CoutTexteSeulement { get; set; }

        public decimal PrixTexteSeulement { get; set; }

        public StatutDuBV Statut { get; set; }

        /// <summary>
        /// Selects the wording family used by StatutToString: shipped wording when true, issued
        /// wording when false.
        /// </summary>
        public bool SelonQteExpedie { get; set; }
        /// <summary>
        /// Chooses one of four switches from SelonQteExpedie and the current language. In each
        /// switch, the default arm handles na and any out-of-range value. It yields "N/A" under
        /// shipped wording and "???" under issued wording, in both languages.
        /// </summary>
        public string StatutToString
        {
            get
            {
                if (SelonQteExpedie)
                {
                    if (Langue.IsAnglais())
                    {
                        switch (Statut)
                        {
                            case StatutDuBV.eLivre:
                                return "P.S. entirely shipped";
                            case StatutDuBV.nLivre:
                                return "No P.S. shipped from P.S. issued";
                            case StatutDuBV.pLivre:
                                return "P.S. partially shipped";
                            default:
                                return "N/A";
                        }
                    }
                    else
                    {
                        switch (Statut)
                        {
                            case StatutDuBV.eLivre:
                                return "B.P. entièrement expédié";
                            case StatutDuBV.nLivre:
                                return "Aucun B.P. expédié des B.P. émis";
                            case StatutDuBV.pLivre:
                                return "B.P. partiellement expédié";
                            default:
                                return "N/A";
                        }
                    }
                }
                else
                {
                    if (Langue.IsAnglais())
                    {
                        switch (Statut)
                        {
                            case StatutDuBV.eLivre:
                                return "P.S. entirely issued";
                            case StatutDuBV.nLivre:
                                return "No P.S. issued";
                            case StatutDuBV.pLivre:
                                return "P.S. partially issued";
                            default:
                                return "???";
                        }
                    }
                    else
                    {
                        switch (Statut)
                        {
                            case StatutDuBV.eLivre:
                                return "B.P. entièrement émis";
                            case StatutDuBV.nLivre:
                                return "Aucun B.P. émis";
                            case StatutDuBV.pLivre:
                                return "B.P partiellement émis";
                            default:
                                return "???";
                        }
                    }
                }
            }
        }
    }
}
