/*
 * Computes pricing and installation figures for sales and transaction lines, and spells integers
 * as French or English words. The margin routine takes a cost or price and can convert it from a
 * foreign currency or a unit of measure. It asks the user through Yes/No dialogs before anything
 * changes, then looks up the category, supplier and manufacturer margin rules. The installation
 * routines read a transaction line's installation details and rewrite the line's totals, or
 * compare those details with the amounts recorded for installer orders. Each installation routine
 * comes in two forms: one uses the shared Singleton database accessors, and the other passes a
 * caller's MySqlCommand to a new GetDatabase2. Values also come from shared Singleton caches
 * (LstCategories2, LstMesures).
 */
using MimeKit;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SystemException = System.SystemException;
using static RENSATIX.Entites.Fournisseur;
using IEnumerable = System.Collections.IEnumerable;
using RENSATIX.Entites;
using Microsoft.VisualBasic.PowerPacks.Printing.Compatibility.VB6;
using Microsoft.VisualBasic;
using System.ServiceModel.Channels;
using System.Linq.Expressions;

namespace RENSATIX
{
	public static partial class Methodes
	{

        #region Calcul de la marge de profit

        /// <summary>
        /// Returns (escompteMax, margeMax). Only one is ever nonzero: margeMax in cost mode, and
        /// escompteMax in price mode when the margin rule has EscPrix. The result is (0, 0) when
        /// the user answers No, when no category matches idCategorie, or when no branch applies.
        /// The cost may be changed by currency or pmp conversion before CalculDetail sees it. When
        /// deviseEtrangere is true, exchRate must be nonzero, or the decimal division throws
        /// DivideByZeroException.
        /// </summary>
        public static (decimal, decimal) DeterminerMargeProfit2(MySqlCommand commande, decimal cout, decimal prix, decimal provision, int idCategorie, string numeroFournisseur, MontantValide mtnValide, bool affMsgInventaire, Produit.TypeConversion conversionMetreCarre, string fabricant, bool deviseEtrangere=false, decimal exchRate = 0, int idproduit = 0)
        {
            // Both stay null unless deviseEtrangere is true, and only the foreign-currency prompts
            // below read devise.IsoCode.
            Entites.Parametre.Comptabilite parametre = null;
            Comptabilite.Devise devise = null;
            var fournisseur = Singleton.GetInstance.GetDatabase2.GetFournisseur;
            // fr may be null. In that case the category's CalculProfit is used in cost mode, and
            // price mode gives (0, 0).
            Comptabilite.Fournisseur fr = fournisseur.GetFournisseurParNumero(commande, numeroFournisseur);
            if (deviseEtrangere == true)
            {
                parametre = new Entites.Parametre.Comptabilite(commande);
                devise = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(commande, parametre.IdDeviseDefaut);
                // Brings a foreign cost into the default currency, rounded to cents. For example,
                // 100 / 1.35 = 74.074… becomes 74.07.
                cout = Math.Round((cout / exchRate), 2, MidpointRounding.AwayFromZero);
                // For metrecarre, the cost is also divided by 10.764 and rounded again. This
                // matches the square-foot wording of the prompt shown later.
                if (conversionMetreCarre == Produit.TypeConversion.metrecarre)
                    cout = Math.Round((cout / 10.764m), 2, MidpointRounding.AwayFromZero);

            }

            /// on verifie si la mesure du produit est en pmp, si oui on convertit le cout selon l'unité de mesure du produit
            if (conversionMetreCarre == Produit.TypeConversion.pmp)
            {
                // Looks the product up by idproduit, which defaults to 0. If no product is found,
                // the cost is left unconverted.
                Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, idproduit);
                if (prod != null)
                {
                    (bool, decimal) retour = ConvertirPrix(prod, cout, Mesure.TypeUniteMesure.pmp, Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, 2, 0, 0, 0);
                    bool status = retour.Item1;
                    decimal convertCout = retour.Item2;

                    // A failed conversion keeps the cost as it was.
                    if (status == true)
                        cout = convertCout;
                }

            }


            #region 1

            // In cost mode with an existing price above zero, the user must confirm that the
            // retail price will be replaced. If the price is zero or less, nothing is asked.
            if (mtnValide == MontantValide.cout)
            {
                if (prix > 0)
                {
                    string message = "";

                    // Foreign-currency prompts show the ISO code of the default currency and the
                    // converted cost, formatted with "C" in the current culture.
                    if (deviseEtrangere == true)
                    {
                        if (conversionMetreCarre == Produit.TypeConversion.metrecarre)
                        {
                            if (Langue.IsAnglais())
                                message = string.Format("Do you want to change the retail price{0} based on {1} square feet cost ({2})?", (affMsgInventaire ? " in inventory" : string.Empty), devise.IsoCode, cout.ToString("C"));
                            else
                                message = string.Format("Voulez-vous modifier le prix de détail{0} basé sur le coût {1} en pied carré ({2})?", (affMsgInventaire ? " dans l'inventaire" : string.Empty), devise.IsoCode, cout.ToString("C"));
                        }
                        else
                        {
                            if (Langue.IsAnglais())
                                message = string.Format("Do you want to change the retail price{0} based on {1} cost ({2})?", (affMsgInventaire ? " in inventory" : string.Empty), devise.IsoCode, cout.ToString("C"));
                            else
                                message = string.Format("Voulez-vous modifier le prix de détail{0} basé sur le coût {1} ({2})?", (affMsgInventaire ? " dans l'inventaire" : string.Empty), devise.IsoCode, cout.ToString("C"));
                        }
                    }
                    else
                    {

                        if (Langue.IsAnglais())
                            message = string.Format("Do you want to change the retail price{0}?", (affMsgInventaire ? " in inventory" : string.Empty));
                        else
                            message = string.Format("Voulez-vous modifier le prix de détail{0}?", (affMsgInventaire ? " dans l'inventaire" : string.Empty));
                    }
                    // Answering No stops here with (0, 0), before any margin lookup.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return new(0, 0);
                }
            }
            #endregion

            decimal escompteMax = 0;
            decimal margeMax = 0;
            // The category comes from the cached LstCategories2 list, not from the database, so a
            // category missing from the cache gives (0, 0).
            Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCategorie);
            if (categorie != null && fr != null)
            {
                // The margin rule is specific to the category, supplier and manufacturer together.
                // A null rule falls back to the category's own CalculProfit.
                Categories.MargeProfit marge = Singleton.GetInstance.GetDatabase2.GetCategorie.GetMargeProfit(commande, categorie.IdCategorie, fr.IdFournisseur, fabricant);
                // Without a rule, only cost mode computes anything. Price mode with no rule
                // returns (0, 0).
                if (marge == null && mtnValide == MontantValide.cout)
                {
                    margeMax = CalculDetail(cout, categorie.CalculProfit, provision);
                    // A negative result from CalculDetail is clamped to zero, so callers never
                    // receive a negative margin.
                    if (margeMax <= 0)
                        margeMax = 0;
                }
                else if (marge != null)
                {
                    // A rule's MajCout overrides the category rate only when it is set and above
                    // zero. Otherwise the next branch uses CalculProfit.
                    if (mtnValide == MontantValide.cout && marge.MajCout.HasValue && marge.MajCout.Value > 0)
                    {
                        margeMax = CalculDetail(cout, marge.MajCout.Value, provision);
                        if (margeMax <= 0)
                            margeMax = 0;
                    }
                    else if (mtnValide == MontantValide.cout)
                    {
                        margeMax = CalculDetail(cout, categorie.CalculProfit, provision);
                        if (margeMax <= 0)
                            margeMax = 0;
                    }
                    else if (mtnValide == MontantValide.prix && marge.EscPrix.HasValue)
                    {
                        // Price mode asks whether the cost should change, but only if a cost above
                        // zero already exists.
                        string message = "";
                        if (Langue.IsAnglais())
                            message = string.Format("Do you want to change the cost{0}?", (affMsgInventaire ? " in inventory" : string.Empty));
                        else
                            message = string.Format("Voulez-vous modifier le coût{0}?", (affMsgInventaire ? " dans l'inventaire" : string.Empty));

                        if (cout > 0)
                        {
                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return new(0, 0);
                        }

                        // Applies EscPrix as a fraction of the price. For example, with prix 200
                        // and EscPrix 0.25, the result is 200 − 50 = 150.
                        escompteMax = prix - Math.Round(prix * marge.EscPrix.Value, 2, MidpointRounding.AwayFromZero);
                        // EscAdditionnel is applied to that result without rounding. With 0.10,
                        // 150 becomes 150 − 15 = 135.
                        if (marge.EscAdditionnel.HasValue && marge.EscAdditionnel.Value > 0)
                            escompteMax -= escompteMax * marge.EscAdditionnel.Value;
                        if (escompteMax <= 0)
                            escompteMax = 0;
                    }
                }
            }
            else if (categorie != null && mtnValide == MontantValide.cout)
            {
                // With a category but no matching supplier, the category rate applies in cost mode
                // only.
                margeMax = CalculDetail(cout, categorie.CalculProfit, provision);
                if (margeMax <= 0)
                    margeMax = 0;
            }
            // Builds the tuple with discount first and margin second. Callers must read it in that
            // order.
            return new(escompteMax, margeMax);
        }

        /// <summary>
        /// Rewrites a transaction line so its cost and price equal the sums of its installation
        /// details, with the quantity forced to 1. Outside quotes (soumission), it also logs the
        /// price and cost changes as DuJour entries. The old line values are read before they are
        /// overwritten, because the change amounts depend on them.
        /// </summary>
        public static void UpdatePrixDePose(Entites.Transaction transac, int idLigneTransaction)
        {
            int qte = 1;

            Entites.Transaction.Detail ld = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idLigneTransaction);
            List<Entites.Transaction.InstallationDetaille> lstDetail = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(idLigneTransaction, false);

            // Each detail is rounded to cents before summing, so the total can differ from
            // rounding the overall product. For example, two details of 1 × 0.005 give 0.02, not
            // 0.01.
            decimal coutDetail = lstDetail.Sum(d => Math.Round(d.Quantite * d.Cout, 2, MidpointRounding.AwayFromZero));
            decimal coutLigneTransac = ld.Cout.HasValue ? ld.Cout.Value : 0;
            decimal prov = ld.ProvisionTransport.HasValue ? ld.ProvisionTransport.Value : 0;

            decimal prixDetail = lstDetail.Sum(d => Math.Round(d.Quantite * (d.Prix.HasValue ? d.Prix.Value : 0), 2, MidpointRounding.AwayFromZero));
            decimal prixLigneTransac = ld.Prix.HasValue ? ld.Prix.Value : 0;
            decimal escompte = ld.Escompte.HasValue ? ld.Escompte.Value : 0;

            // prixCalcul is the detail total after the line's discount, and prixCalculSoumis is
            // the old line price after the same discount. For example, with 300 against 250 and a
            // discount of 0.1, these are 270 and 225, so 45 is logged.
            decimal prixCalcul = Math.Round((1 * Math.Round((prixDetail - prixDetail * escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero); // prix total
            // The transport provision is added to both cost figures. It cancels out in the
            // subtraction, so only the gap between the stored cost and the detail sum is logged.
            decimal coutCalculSoumis = Math.Round((1 * (coutDetail + prov)), 2, MidpointRounding.AwayFromZero); // cout total
            decimal prixCalculSoumis = Math.Round((1 * Math.Round((prixLigneTransac - prixLigneTransac * escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero); // prix total
            decimal coutCalcul = Math.Round((1 * (coutLigneTransac + prov)), 2, MidpointRounding.AwayFromZero); // cout total



            /// On aligne les prix et cout des installations dans la table TransactionLigne.
            ld.QteVendue = qte;
            // From here on, ld holds the new values. Any comparison must use the local copies
            // taken above.
            ld.Cout = lstDetail.Sum(d => Math.Round(d.Quantite * d.Cout, 2, MidpointRounding.AwayFromZero));
            ld.Prix = lstDetail.Sum(d => Math.Round(d.Quantite * (d.Prix.HasValue ? d.Prix.Value : 0), 2, MidpointRounding.AwayFromZero));
            ld.PrixRegulier = lstDetail.Sum(d => Math.Round(d.Quantite * (d.Prix.HasValue ? d.Prix.Value : 0), 2, MidpointRounding.AwayFromZero));
            // Saves the new quantity, cost, price and regular price through the shared database
            // access.
            ld.UpdateVendueCoutPrixEtPrixReg();

            // Quotes have their line rewritten but get no DuJour entries.
            if (transac.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
            {
                // The change test compares undiscounted totals, while the logged amount is the
                // discounted difference.
                if (prixLigneTransac != prixDetail)
                {
                    // A price change is logged with cost 0, and the cost change below is logged
                    // with price 0. Up to two separate entries can be written.
                    Entites.Transaction.DuJour duJour = new(0, transac.IdTransaction, DateTime.Now, 0, prixCalcul - prixCalculSoumis, transac.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.modificationPrix, transac.IdSuccursale);
                    duJour.Insert();
                }

                if (coutLigneTransac != coutDetail)
                {
                    Entites.Transaction.DuJour duJour = new(0, transac.IdTransaction, DateTime.Now, coutCalcul - coutCalculSoumis, 0, transac.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.modificationCout, transac.IdSuccursale);
                    duJour.Insert();
                }
            }
        }
        /// <summary>
        /// Same steps as the overload above, but every read, the line update
        /// (UpdateVendueCoutPrixEtPrixReg) and the DuJour inserts (Insert2) go through the given
        /// command. This lets them share whatever connection or transaction the caller set on it.
        /// </summary>
        public static void UpdatePrixDePose(MySqlCommand commande, Entites.Transaction transac, int idLigneTransaction)
        {
            int qte = 1;
            // A new GetDatabase2 is created per call instead of using the Singleton accessor.
            Entites.GetDatabase2 getDatabase2 = new();
            Entites.Transaction.Detail ld = getDatabase2.GetFacturation.GetDetailParId(commande, idLigneTransaction);
            List<Entites.Transaction.InstallationDetaille> lstDetail = getDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(commande, idLigneTransaction, false);

            decimal coutDetail = lstDetail.Sum(d => Math.Round(d.Quantite * d.Cout, 2, MidpointRounding.AwayFromZero));
            decimal coutLigneTransac = ld.Cout.HasValue ? ld.Cout.Value : 0;
            decimal prov = ld.ProvisionTransport.HasValue ? ld.ProvisionTransport.Value : 0;

            decimal prixDetail = lstDetail.Sum(d => Math.Round(d.Quantite * (d.Prix.HasValue ? d.Prix.Value : 0), 2, MidpointRounding.AwayFromZero));
            decimal prixLigneTransac = ld.Prix.HasValue ? ld.Prix.Value : 0;
            decimal escompte = ld.Escompte.HasValue ? ld.Escompte.Value : 0;

            decimal prixCalcul = Math.Round((1 * Math.Round((prixDetail - prixDetail * escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero); // prix total
            decimal coutCalculSoumis = Math.Round((1 * (coutDetail + prov)), 2, MidpointRounding.AwayFromZero); // cout total
            decimal prixCalculSoumis = Math.Round((1 * Math.Round((prixLigneTransac - prixLigneTransac * escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero); // prix total
            decimal coutCalcul = Math.Round((1 * (coutLigneTransac + prov)), 2, MidpointRounding.AwayFromZero); // cout total



            /// On aligne les prix et cout des installations dans la table TransactionLigne.
            ld.QteVendue = qte;
            ld.Cout = lstDetail.Sum(d => Math.Round(d.Quantite * d.Cout, 2, MidpointRounding.AwayFromZero));
            ld.Prix = lstDetail.Sum(d => Math.Round(d.Quantite * (d.Prix.HasValue ? d.Prix.Value : 0), 2, MidpointRounding.AwayFromZero));
            ld.PrixRegulier = lstDetail.Sum(d => Math.Round(d.Quantite * (d.Prix.HasValue ? d.Prix.Value : 0), 2, MidpointRounding.AwayFromZero));
            ld.UpdateVendueCoutPrixEtPrixReg(commande);

            if (transac.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
            {
                if (prixLigneTransac != prixDetail)
                {
                    Entites.Transaction.DuJour duJour = new(0, transac.IdTransaction, DateTime.Now, 0, prixCalcul - prixCalculSoumis, transac.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.modificationPrix, transac.IdSuccursale);
                    duJour.Insert2(commande);
                }

                if (coutLigneTransac != coutDetail)
                {
                    Entites.Transaction.DuJour duJour = new(0, transac.IdTransaction, DateTime.Now, coutCalcul - coutCalculSoumis, 0, transac.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.modificationCout, transac.IdSuccursale);
                    duJour.Insert2(commande);
                }
            }

        }
        #endregion

        #region Traitements monnaies en lettres
        /// <summary>
        /// Spells a non-negative integer in French by recursion: millions, then thousands, then
        /// hundreds, then a final part below 100. Negative values get the prefix "Moins". Math.Abs
        /// throws OverflowException for int.MinValue.
        /// </summary>
        public static string NumberToWordsFr(int number)
        {
            if (number == 0)
                return "Zéro";

            if (number < 0)
                return "Moins " + NumberToWordsFr(Math.Abs(number));

            string words = "";

            // Each higher group is spelled by a recursive call on its quotient. The remainder then
            // moves on to the next group.
            if ((number / 1000000) > 0)
            {
                words += NumberToWordsFr(number / 1000000) + " Million ";
                number %= 1000000;
            }
            if ((number / 1000) > 0)
            {
                words += NumberToWordsFr(number / 1000) + " Mille ";
                number %= 1000;
            }
            // A hundreds digit of 1 gives only " Cent", with no number before it. Other digits are
            // spelled first: 200 gives "deux Cent ".
            if ((number / 100) > 0)
            {
                if (Math.Abs(number / 100) != 1)
                    words += NumberToWordsFr(number / 100) + " Cent ";
                else
                    words += " Cent ";
                number %= 100;
            }
            if (number > 0)
            {
                // unites covers 0–19 so that the seventies and nineties can borrow the teen words
                // 10–19.
                string[] unites = { "zéro", "un", "deux", "trois", "quatre", "cinq", "six", "sept", "huit", "neuf", "dix", "onze", "douze", "treize", "quatorze", "quinze", "seize", "dix-sept", "dix-huit", "dix-neuf" };
                // Indexes 7 and 9 repeat the words for 60 and 80. The following step adds a teen
                // word to them, so 70 is spelled as 60 + 10.
                string[] dizaines = { "zéro", "dix", "vingt", "trente", "quarante", "cinquante", "soixante", "soixante", "quatre-vingt", "quatre-vingt" };

                if (number < 20)
                    words += unites[number];
                else
                {
                    words += dizaines[number / 10];
                    // For tens 7 or 9, a suffix is added even when the units digit is 0. For
                    // example, 70 gives "soixante-dix", 71 gives "soixante-onze", and 95 gives
                    // "quatre-vingt-quinze".
                    if (number % 10 > 0 || (((number / 10) == 7) || ((number / 10) == 9)))
                    {
                        if (((number / 10) == 7) || ((number / 10) == 9))
                            words += "-" + unites[(number % 10) + 10];
                        else
                            words += "-" + unites[number % 10];
                    }
                }
            }
            // Group words keep their trailing space, so round numbers end with a space.
            return words;
        }

        /// <summary>
        /// English counterpart of NumberToWordsFr, with the same grouping and recursion. For
        /// example, 1234 gives "one thousand two hundred and thirty-four".
        /// </summary>
        public static string NumberToWordsAn(int number)
        {
            if (number == 0)
                return "zero";

            if (number < 0)
                return "minus " + NumberToWordsAn(Math.Abs(number));

            string words = "";

            if ((number / 1000000) > 0)
            {
                words += NumberToWordsAn(number / 1000000) + " million ";
                number %= 1000000;
            }
            if ((number / 1000) > 0)
            {
                words += NumberToWordsAn(number / 1000) + " thousand ";
                number %= 1000;
            }
            if ((number / 100) > 0)
            {
                words += NumberToWordsAn(number / 100) + " hundred ";
                number %= 100;
            }
            if (number > 0)
            {
                // "and" is inserted only when a higher group was already written and a remainder
                // below 100 is left. So 105 gives "one hundred and five", but 5 gives "five".
                if (words != "")
                    words += "and ";

                string[] unites = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
                string[] dizaines = { "zero", "ten", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

                if (number < 20)
                    words += unites[number];
                else
                {
                    words += dizaines[number / 10];
                    // A zero units digit adds nothing, so 40 gives "forty".
                    if (number % 10 > 0)
                        words += "-" + unites[number % 10];
                }
            }
            // Round numbers keep the trailing space from their last group: 200 gives "two hundred
            // ".
            return words;
        }

        #endregion


        /// <summary>
        /// Lists the installation lines, or installation details, whose amount granted to
        /// installers differs from their full cost. The result is an empty list when the
        /// transaction has no installer orders.
        /// </summary>
        public static List<stGestionInstallation> ConfirmerCoutInstallationSelonGestionInstallation(int idTransaction)
        {
            List<CommandePoseur> lstCommandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstcommandePoseurPourRecherche(idTransaction);

            if (lstCommandePoseur.Count == 0)
                return new();

            List<stGestionInstallation> lstGestion = new();

            var lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransac(idTransaction);

            foreach (var ld in lstDetails)
            {
                Produit prod = null;

                if (ld.IdProduit.HasValue && ld.IdProduit.Value > 0)
                    prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(ld.IdProduit.Value);

                // Lines without a product, or with an unknown product, are skipped.
                if (prod == null)
                    continue;

                Entites.Categories categorie = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(prod.categorie);
                // Only products in a category flagged as installation are checked.
                if (categorie == null || categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.installation)
                    continue;

                var lstDetail = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(ld.IdLigneTransaction, false);
                // When a line has installation details, each detail is checked on its own.
                // Otherwise the line as a whole is compared.
                if (lstDetail.Count > 0)
                {
                    foreach (var details in lstDetail)
                    {
                        List<CommandePoseur.Detail> lst = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstDetailParInstallationDetaille(details.IdInsDetaille);
                        // A detail with no installer-order detail is not reported, even though
                        // nothing has been granted for it.
                        if (lst.Count == 0)
                            continue;

                        // Full cost of a detail is its quantity times its cost, rounded to cents.
                        // For example, 3 × 12.335 = 37.005 becomes 37.01, so a grant of 37.00 is
                        // reported.
                        decimal balanceMax = Math.Round(details.Quantite * details.Cout, 2, MidpointRounding.AwayFromZero);
                        decimal montantOctroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParInstallationDetaille(details.IdInsDetaille);

                        // Over-grants are reported as well as under-grants, because any inequality
                        // counts.
                        if (montantOctroye != balanceMax)
                            lstGestion.Add(new stGestionInstallation(ld.IdLigneTransaction, details.IdInsDetaille));
                    }
                }
                else
                {
                    List<CommandePoseur.Detail> lst = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstDetailParIdLigneTransaction(ld.IdLigneTransaction);
                    if (lst.Count == 0)
                        continue;
                    // Missing quantity or cost counts as 0. If installer details exist, a line
                    // with no cost is reported whenever any amount was granted.
                    decimal qte = ld.QteVendue.HasValue ? ld.QteVendue.Value : 0;
                    decimal cout = ld.Cout.HasValue ? ld.Cout.Value : 0;
                    decimal balanceMax = Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    // Asks for the amount granted for the whole line. The second argument is
                    // passed as 0.
                    decimal montantOctroye = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(ld.IdLigneTransaction, 0);

                    if (montantOctroye != balanceMax)
                        lstGestion.Add(new stGestionInstallation(ld.IdLigneTransaction));
                }
            }



            return lstGestion;
        }

        /// <summary>
        /// Same checks as the overload above, with every query run through the given command on a
        /// new GetDatabase2.
        /// </summary>
        public static List<stGestionInstallation> ConfirmerCoutInstallationSelonGestionInstallation(MySqlCommand commande, int idTransaction)
        {
            GetDatabase2 getDatabase2 = new();

            List<CommandePoseur> lstCommandePoseur = getDatabase2.GetCommandePoseur.GetLstcommandePoseurPourRecherche(commande, idTransaction);

            if (lstCommandePoseur.Count == 0)
                return new();

            List<stGestionInstallation> lstGestion = new();

            var lstDetails = getDatabase2.GetFacturation.GetLstDetailParTransac(commande, idTransaction);

            foreach (var ld in lstDetails)
            {
                Produit prod = null;

                if (ld.IdProduit.HasValue && ld.IdProduit.Value > 0)
                    prod = getDatabase2.GetProduit.GetProduitParId(commande, ld.IdProduit.Value);

                if (prod == null)
                    continue;

                Entites.Categories categorie = getDatabase2.GetCategorie.GetCategorieParId(commande, prod.categorie);
                if (categorie == null || categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.installation)
                    continue;

                var lstDetail = getDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(commande, ld.IdLigneTransaction, false);
                if (lstDetail.Count > 0)
                {
                    foreach (var details in lstDetail)
                    {
                        List<CommandePoseur.Detail> lst = getDatabase2.GetCommandePoseur.GetLstDetailParInstallationDetaille(commande, details.IdInsDetaille);
                        if (lst.Count == 0)
                            continue;

                        decimal balanceMax = Math.Round(details.Quantite * details.Cout, 2, MidpointRounding.AwayFromZero);
                        decimal montantOctroye = getDatabase2.GetCommandePoseur.GetOctroyeParInstallationDetaille(commande, details.IdInsDetaille);

                        if (montantOctroye != balanceMax)
                            lstGestion.Add(new stGestionInstallation(ld.IdLigneTransaction, details.IdInsDetaille));
                    }
                }
                else
                {
                    List<CommandePoseur.Detail> lst = getDatabase2.GetCommandePoseur.GetLstDetailParIdLigneTransaction(commande, ld.IdLigneTransaction);
                    if (lst.Count == 0)
                        continue;
                    decimal qte = ld.QteVendue.HasValue ? ld.QteVendue.Value : 0;
                    decimal cout = ld.Cout.HasValue ? ld.Cout.Value : 0;
                    decimal balanceMax = Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    decimal montantOctroye = getDatabase2.GetCommandePoseur.GetOctroyeParTransactionDetail(commande, ld.IdLigneTransaction, 0);

                    if (montantOctroye != balanceMax)
                        lstGestion.Add(new stGestionInstallation(ld.IdLigneTransaction));
                }
            }

            return lstGestion;
        }


    }
}
