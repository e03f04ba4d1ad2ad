using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;

namespace RENSATIX
{
    public static partial class Methodes
    {

        /// <summary>
        /// Returns false when any check refuses or the user declines; this happens before the first
        /// insert or delete below, so nothing is written in that case. It returns true only after
        /// every delete and update has been issued on commande. The checks run in a fixed order,
        /// and each shows its own message and stops, so only the first reason applies.
        /// </summary>
        public static bool RetrograderFacture(MySqlConnector.MySqlCommand commande, RENSATIX.Entites.Transaction.Facture facture, RENSATIX.Entites.Transaction transaction)
        {
            string a;
            // Both settings objects are loaded through the same command: parametre decides which
            // accounting checks apply, and param decides how the ledger is affected.
            RENSATIX.Entites.Parametre parametre = new RENSATIX.Entites.Parametre(commande, null, null, true);
            Entites.Parametre.Comptabilite param = new Entites.Parametre.Comptabilite(commande, null, null);

            // Ledger checks apply only when the accounting mode is not the acomba value; in that
            // mode, only the transfer-number test further down guards the accounting side.
            if ((parametre.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba))
            {
                //verifier si la facture est inscrite au GL
                Comptabilite.Client.InscriptionClient inscriptionClient;
                inscriptionClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
                Comptabilite.Exercice.Periode periodeFacture;
                periodeFacture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(commande, facture.Date);
                // With immediate impact, the test is on the period of the invoice date: a closed
                // period refuses, and a date with no period found passes. With transferred impact,
                // what counts instead is whether the client entry is already marked as written to
                // the ledger.
                if (param.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat && periodeFacture != null && periodeFacture.Fermer) //periode fermee
                {
                    if (Langue.IsAnglais())
                    {
                        a = string.Format("This period {0} - {1} is closed. You can not demote this invoice. You must apply a credit note.", periodeFacture.Debut.ToShortDateString(), periodeFacture.Fin.ToShortDateString());
                    }
                    else
                    {
                        a = string.Format("Cette période {0} - {1} est fermée. Vous ne pouvez pas rétrograder cette facture. Vous devez appliquer une note de crédit.",
                        periodeFacture.Debut.ToShortDateString(), periodeFacture.Fin.ToShortDateString());
                    }
                    MessageBox.Show(a, "Attention");
                    return false;
                }
                else if (param.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.transfere && inscriptionClient.InscritAuGL)
                {
                    if (Langue.IsAnglais())
                    {
                        a = "This invoice can not be demoted as it is registered in the ledger. You must apply a credit note.";
                    }
                    else
                    {
                        a = "Cette facture ne peut pas être rétrogradée car elle est inscrite au grand livre. Vous devez appliquer une note de crédit.";
                    }
                    MessageBox.Show(a, "Attention");
                    return false;
                }
            }

            // Any accounting mode other than none refuses once the invoice carries a non-blank
            // transfer number, even in the acomba mode where the ledger checks above were skipped.
            if (parametre.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.aucune)
            {
                if (!string.IsNullOrWhiteSpace(facture.NumeroAcomba))
                {
                    if (Langue.IsAnglais())
                    {
                        a = "This invoice can not be demoted because it is transferred to the accounting. You must apply a credit note.";
                    }
                    else
                    {
                        a = "Cette facture ne peut pas être rétrogradée puisqu'elle est tranférée à la comptabilité. Vous devez appliquer une note de crédit.";
                    }
                    MessageBox.Show(a, "Attention");
                    return false;
                }
            }

            // Renverse is nullable; null counts as not reversed.
            if (facture.Renverse.HasValue && facture.Renverse.Value)
            {
                if (Langue.IsAnglais())
                {
                    a = "This invoice can not be demoted because it has been reversed.";
                }
                else
                {
                    a = "Cette facture ne peut pas être rétrogradée puisqu'elle a été renversée.";
                }
                MessageBox.Show(a, "Attention");
                return false;
            }

            // The test reads the transaction's type, not the invoice, so a transaction of type
            // factureDirecte is refused whatever its invoice holds.
            if (transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
            {
                if (Langue.IsAnglais())
                {
                    a = "A cash sale can not be demoted to a purchase agreement. You must reverse the invoice.";
                }
                else
                {
                    a = "Une facture directe ne peut pas être rétrogradée en bon de vente. Vous devez renverser la facture.";
                }
                MessageBox.Show(a, "Attention");
                return false;
            }

            // A negative subtotal marks a credit note. Flat-rate invoices are exempt from this
            // test, so a negative flat-rate invoice can still be demoted. Example: a subtotal of
            // -150.00 on a regular invoice is refused.
            GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxPourFacture(commande, facture.Numero);
            if (facture.Type != Entites.Transaction.Facture.TypeDeFacture.forfaitaire && totaux.soustotal < 0)
            {
                if (Langue.IsAnglais())
                {
                    a = "A credit can not be demoted to a purchase agreement. You must reverse the credit.";
                }
                else
                {
                    a = "Une note de crédit ne peut pas être rétrogradée en bon de vente. Vous devez renverser la note.";
                }
                MessageBox.Show(a, "Attention");
                return false;
            }

            // Authorization is asked only after every data check has passed, so the user is
            // prompted only when demotion is possible.
            if (!frmAutorisation.Autoriser("RetrograderTransaction", ""))
            {
                return false;
            }

            if (Langue.IsAnglais())
            {
                a = "Would you like to demote this invoice?";
            }
            else
            {
                a = "Désirez-vous rétrograder cette facture?";
            }
            if (MessageBox.Show(a, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return false;
            }

            // The tracking header is written before anything is deleted, and records the user, the
            // branch, the invoice number and the demote action.
            Entites.SuiviTransaction.Entete entête;
            entête = new Entites.SuiviTransaction.Entete(commande, DateTime.Now, transaction.IdTransaction, Auth.Usager.Id,
                Entites.SuiviTransaction.ActionPosee.retrograderFacture, transaction.IdSuccursale, facture.Numero);
            entête.Facture = facture.Numero;
            entête.Insert2(commande);

            // Dependent rows go first: the holdback, then the details or flat-rate rows, then the
            // client ledger entry, and only then the invoice itself at facture.Delete.
            facture.DeleteRetenueContractuelle(commande);

            // For a regular invoice, each detail line fetched for it gets DeleteFacture and a
            // tracking row naming that line and its transaction.
            if (facture.Type != Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                foreach (Entites.Transaction.Detail d in Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture))
                {
                    d.DeleteFacture(commande);
                    RENSATIX.Entites.SuiviTransaction.Detail detSuivi;
                    detSuivi = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id,
                        RENSATIX.Entites.SuiviTransaction.ActionPosee.retrograderFacture, transaction.IdSuccursale, d.IdTransaction, commande);
                    detSuivi.Insert2(commande);
                }
            }
            else
            {
                // Flat-rate invoices instead delete their flat-rate tax details by invoice number
                // and their flat-rate rows by invoice id; their lines get no tracking rows here.
                TaxeFacture.DetailForfaitaire.DeleteParFacture(commande, facture.Numero);
                RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetForfaitaire.DeleteParFacture(commande, facture.IdFacture);

            }

            // The client ledger entry is fetched again here, since the one read during the checks
            // is out of scope. It is only fetched and deleted outside the acomba mode.
            Comptabilite.Client.InscriptionClient inscrip = null;
            if ((parametre.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba))
            {
                inscrip = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
                inscrip.Delete(commande);
            }
            facture.Delete(commande);
            // An empty or whitespace-only StrFacture sends this invoice number to the
            // unused-number table.
            if (string.IsNullOrWhiteSpace(transaction.StrFacture))
                Entites.Facture.Inutilise.Insert(commande, facture.Numero);

            Recevable cptrecev;
            // When the receivable's receivable account and deposit account are the same, payments
            // already sit on the deposit account and nothing is moved.
            cptrecev = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, transaction.IdRecevable);
            if (cptrecev.IdCompteARecevoir != cptrecev.IdCompteDepot)
            {//on transfère au dépot les paiements reliés au compte à recevoir
                List<Entites.Transaction.Paiement.GL> lstGls = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstGLsParFacture(commande, facture.IdFacture);
                // Payment GL lines are grouped by payment. In each group, only the first line on
                // the receivable account, found by List.Find, is moved. Example: a payment with a
                // bank line and a receivable line has only its receivable line rewritten to the
                // deposit account.
                foreach (IGrouping<int, Entites.Transaction.Paiement.GL> glGroupe in lstGls.GroupBy(gl => gl.IdPaiement))
                {
                    Entites.Transaction.Paiement.GL gl;
                    gl = glGroupe.ToList().Find(p => p.IdCompte == cptrecev.IdCompteARecevoir);//compte accès
                    if (gl != null)//gl==null, il est déjà au compte dépôt ou banque
                    {
                        // The deposit account is looked up once per payment that is moved.
                        CompteGL CompteDepot = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, cptrecev.IdCompteDepot);
                        // The sign of the amount decides the side: positive becomes a debit and
                        // zero or negative a credit. For example, 125.00 is a debit and -40.00 is
                        // a credit, and the amount is set again according to the category of the
                        // deposit account the line moves to.
                        decimal m = gl.GetMontant(false);
                        EcritureComptable.Detail.DebitCredit debitcredit = m > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
                        gl.SetMontant(m, debitcredit, CompteDepot.CategorieDuCompte);
                        gl.Update(commande, cptrecev.IdCompteDepot, debitcredit);
                    }
                }
            }
            // Detaching runs after the transfer above, which looks payment lines up by this
            // invoice id.
            Singleton.GetInstance.GetDatabase2.GetPaiementClient.RetirerFactureDesPaiements(commande, facture.IdFacture);
            // A transaction whose current type is an invoice type goes back to bonDeVente; other
            // types keep their type.
            if (transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
            {//la facture qu'on détruit est la courante
                transaction.UpdateTypeTransaction(commande, Entites.Transaction.TypeDeTransaction.bonDeVente);
            }
            return true;
        }

        /// <summary>
        /// Returns true when the discounted price covers cost plus the category's minimum profit
        /// share. A zero cost passes before the category is read, so a zero-cost item passes even
        /// in a category whose AucuneIncidenceEnInv is escompte, which otherwise fails. A null
        /// category skips that rule.
        /// </summary>
        public static bool MargeAcceptable(decimal cout, decimal prix, decimal escompte, Entites.Categories categorie)
        {
            //on vérifie si un prix 'standard' respecte au moins la marge
            bool _retour = false;
            if (cout == 0)
            {//le produit 0 $ est un cas particulier
                return true;
            }
            if (categorie != null)
            {
                if (categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.escompte)
                {
                    return _retour;
                }
            }
            // Discounts of 1 or more are read as percentages: 5 becomes 0.05, and 1 becomes 0.01,
            // not 100%. Values below 1 are already fractions, so 0.5 stays 50%.
            if (escompte >= 1)
            {
                escompte = escompte/100;//entrée 5 ou 5%, remettre à 0.05
            }
            // The discounted price is rounded to cents, half away from zero, before the
            // comparison.
            prix = Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero);
            // Example: cost 10, ProfitMinimum 0.25 and price 14 with 10% off gives 12.60, which is
            // at least 12.50, so it passes. A null category counts as no minimum profit.
            if (cout + (categorie != null ? categorie.ProfitMinimum : 0) * cout <= prix)
            {
                _retour = true;
            }
            return _retour;
        }

        /// <summary>
        /// Checks a price and its fractional discount against the user's permission level, and asks
        /// for VendreProduitSousMarge authorization when the net price is too low. On refusal, both
        /// prix and escompte are restored to the previous values through the ref parameters.
        /// Nothing is checked when stck is null or the level is neither standard nor limite.
        /// </summary>
        public static void ValiderPrixAvecAuthorization(Entites.Stock stck, decimal cout, ref decimal prix, ref decimal escompte, Entites.Categories categorie,
            decimal prixPrecedent, decimal escomptePrecedent, decimal provision)
        {
            string m;
            if (Langue.IsAnglais())
            {
                m = "Product sold below profit margin";
            }
            else
            {
                m = "Produit vendu sous la marge de profit";
            }
            if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.standard && stck != null)
            {
                // EscMaximal is a percentage: 15 gives e = 0.15. prix1a is retail less that
                // maximum discount, so a retail price of 100.00 gives prix1a = 85.00.
                decimal e = Convert.ToDecimal(Auth.Usager.Permissions.EscMaximal) / 100;
                decimal oPrix = Convert.ToDecimal(stck.PrixDetail);
                decimal prix1;
                prix1 = 0;
                decimal prix1a = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                decimal cout2 = cout + provision;
                // prix1 is the margin floor. When the category sets ProfitMinimum, it is cost plus
                // provision marked up by that share: cost 40 with provision 10 and ProfitMinimum
                // 0.3 gives 65.00. Otherwise, with no category, a reservation mode or no inventory
                // management, it is the discounted retail price. Any other category leaves prix1
                // at 0, so its margin test cannot fail for a non-negative net price.
                if (categorie!=null && categorie.ProfitMinimum != 0)
                    prix1 = Math.Round(cout2 + (cout2 * categorie.ProfitMinimum), 2, MidpointRounding.AwayFromZero);
                else if (categorie==null || (categorie!=null 
                    && (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable 
                    || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)))
                    prix1 = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                Entites.Produit produit;
                produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit);
                // A promotion is active when its price is positive, its start date is set (not the
                // DateTime default) and reached, and its end date is unset or not yet passed,
                // comparing dates only. An active promotion lowers either floor that is above the
                // promotion price and never raises one.
                if (produit.PrixPromotion > 0 && produit.DuPromotion.Date != new DateTime(1, 1, 1).Date &&
                        DateTime.Now.Date >= produit.DuPromotion.Date && (produit.AuPromotion.Date == new DateTime(1, 1, 1).Date
                        || DateTime.Now.Date <= produit.AuPromotion.Date))
                {
                    if (Convert.ToDecimal(produit.PrixPromotion) < prix1)
                        prix1 = Convert.ToDecimal(produit.PrixPromotion);
                    if (Convert.ToDecimal(produit.PrixPromotion) < prix1a)
                        prix1a = Convert.ToDecimal(produit.PrixPromotion);
                }
                // The first group of categories, when e is positive, is held to prix1a. Every
                // other case, including e = 0 or a net price at or above prix1a, falls through to
                // the prix1 test. Example: price 100.00 with escompte 0.20 nets 80.00, below a
                // prix1a of 85.00, so authorization is asked.
                if((categorie == null || (categorie != null 
                    && (categorie.ModeDeReservation!= Entites.Categories.ModeReservation.nonApplicable 
                    || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))) && e>0
                    && Math.Round(prix-(prix*escompte), 2, MidpointRounding.AwayFromZero) < prix1a)
                {
                    // A refused authorization restores both values; a granted one keeps the user's
                    // price and discount.
                    if (!frmAutorisation.Autoriser("VendreProduitSousMarge", m))
                    {
                        prix = prixPrecedent; escompte = escomptePrecedent;
                    }
                }
                else if (Math.Round(prix-(prix*escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                {
                    if (!frmAutorisation.Autoriser("VendreProduitSousMarge", m))
                    {
                        prix = prixPrecedent;  escompte = escomptePrecedent;
                    }
                }
            }
            else if (stck != null && Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.limite)
            {
                // The limite level ignores cost and category. It compares the net price with the
                // active promotion price if there is one, and otherwise with retail; while a
                // promotion is active, retail is not checked at all. A net of 95.00 against a
                // retail price of 100.00 asks for authorization.
                decimal prix1 = Math.Round(prix-(prix*escompte), 2, MidpointRounding.AwayFromZero);
                Entites.Produit produit2;
                produit2 = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stck.idProduit);
                if (produit2.PrixPromotion > 0 && produit2.DuPromotion.Date != new DateTime(1, 1, 1).Date &&
                        DateTime.Now.Date >= produit2.DuPromotion.Date && (produit2.AuPromotion.Date == new DateTime(1, 1, 1).Date
                        || DateTime.Now.Date <= produit2.AuPromotion.Date))
                {
                    if (prix1 < Convert.ToDecimal(produit2.PrixPromotion))
                    {
                        if (!frmAutorisation.Autoriser("VendreProduitSousMarge", m))
                        {
                            prix = prixPrecedent; 
                            escompte = escomptePrecedent;
                        }
                    }
                }
                else if (prix1 < Convert.ToDecimal(stck.PrixDetail))
                {
                    if (!frmAutorisation.Autoriser("VendreProduitSousMarge", m))
                    {
                        prix = prixPrecedent; 
                        escompte = escomptePrecedent;
                    }
                }
            }
        }

        /// <summary>
        /// Same authorization flow as ValiderPrixAvecAuthorization, but without promotion prices or
        /// the category grouping. Any category without ProfitMinimum falls back to the discounted
        /// retail floor, and prix1a applies whenever e is positive.
        /// </summary>
        public static void ValiderEscompteAvecAuthorization(Entites.Stock stck, decimal cout, ref decimal prix, ref decimal escompte, Entites.Categories categorie,
            decimal prixPrecedent, decimal escPrecedent, decimal provision)
        {
            //on vérifie les marges, res ligne de détail, escompte seulement 
            string m;
            if (Langue.IsAnglais())
            {
                m = "Product sold below profit margin";
            }
            else
            {
                m = "Produit vendu sous la marge de profit";
            }
            // prixNet is used only by the limite branch; the standard branch recomputes the same
            // value inline.
            decimal prixNet = Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero);

            if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.standard && stck != null)
            {
                decimal e = Convert.ToDecimal(Auth.Usager.Permissions.EscMaximal) / 100;
                decimal oPrix = Convert.ToDecimal(stck.PrixDetail);
                decimal prix1;
                prix1 = 0;
                decimal prix1a = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                decimal cout2 = cout + provision;
                if (categorie != null && categorie.ProfitMinimum != 0)
                    prix1 = Math.Round(cout2 + (cout2 * categorie.ProfitMinimum), 2, MidpointRounding.AwayFromZero);
                else
                    prix1 = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                if (e > 0 && Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1a)
                {
                    if (!frmAutorisation.Autoriser("VendreProduitSousMarge", m))
                    {
                        prix = prixPrecedent; 
                        escompte = escPrecedent;
                    }
                }
                else if (Math.Round(prix-(prix*escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                {
                    if (!frmAutorisation.Autoriser("VendreProduitSousMarge", m))
                    {
                        prix = prixPrecedent; 
                        escompte = escPrecedent;
                    }
                }
            }
            else if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.limite && stck != null)
            {
                // Under limite, any net price below retail requires authorization, whatever the
                // cost.
                if (prixNet < Convert.ToDecimal(stck.PrixDetail))
                {
                    if (!frmAutorisation.Autoriser("VendreProduitSousMarge", m))
                    {
                        prix = prixPrecedent;
                        escompte = escPrecedent;
                    }
                }
            }
        }
        /// <summary>
        /// Enforces the same floors without prompting: a failing price is replaced by
        /// prixPrecedent, and escompte, passed by value, is never changed. Later tests run on the
        /// possibly restored price, so each rule sees the value the previous one left.
        /// </summary>
        public static void ValiderPrixSansAuthorization(Entites.Stock stck, decimal cout, ref decimal prix, decimal escompte, Entites.Categories categorie,
            decimal prixPrecedent, decimal provision, RENSATIX.Entites.Transaction.ProfitabiliteDetail prof)
        {//le prix et l'escompte ne peuvent pas être modifié
            if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.standard && stck != null)
            {
                decimal e = Convert.ToDecimal(Auth.Usager.Permissions.EscMaximal) / 100;
                decimal oPrix = Convert.ToDecimal(stck.PrixDetail);
                decimal prix1;
                prix1 = 0;
                decimal prix1a = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                decimal cout2 = cout + provision;
                if (categorie != null && categorie.ProfitMinimum != 0)
                    prix1 = Math.Round(cout2 + (cout2 * categorie.ProfitMinimum), 2, MidpointRounding.AwayFromZero);
                else
                    prix1 = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                if (e > 0 && Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1a)
                {
                    prix = prixPrecedent;
                }
                // This test is not an else. After a revert at the prix1a test, the restored price
                // is measured against prix1 as well, and a second revert leaves the same value.
                if (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                {
                    prix = prixPrecedent;
                }
            }
            else if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.limite && stck != null && prix < Convert.ToDecimal(stck.PrixDetail))
            {
                // The limite test here compares the gross price, before discount, with retail: a
                // price of 90.00 under a retail price of 100.00 reverts even with no discount.
                prix = prixPrecedent;
            }
            else if (stck == null && Auth.Usager.Permissions.VendreProduitSousLaMarge != Entites.Permission.VendreProduitSousMarge.illimite)
            {//produit non inventaire
                // Without stock, the floor is cost plus provision marked up by the global
                // DefautProfit: cost 20 with no provision and a DefautProfit of 0.25 gives 25.00.
                // Users at the illimite level skip it.
                decimal cout1 = cout + provision;
                decimal prix1 = Math.Round(cout1 + (cout1 * Convert.ToDecimal(Entites.Singleton.GetInstance.Parametre.DefautProfit)), 2, MidpointRounding.AwayFromZero);
                if (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                    prix = prixPrecedent;
            }
            // The remaining checks need the line's profitability record and are skipped when prof
            // is null.
            if (prof != null)
            {
                if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
                {
                    decimal paye = prof.GetMontantInstallationPaye();
                    // prix2 is the line total from the quantity and the record's own discount, not
                    // the escompte argument, taken as an absolute value. Example: 3 units at 20.00
                    // less 0.10 give 54.00; with 60.00 of installation already paid and no right
                    // to credit it, the price reverts. When that test does not revert, a frozen
                    // cost reverts it instead.
                    decimal prix2 = Math.Abs(Math.Round((prof.QteVendue * Math.Round(prix - (prix * prof.Escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                    if (paye > 0 && !Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && prix2 < paye)
                        prix = prixPrecedent;
                    else if (prof.IsCoutGelerSansMsg())
                        prix = prixPrecedent;
                }
                // Runs for every category. ValiderPrixInferieurForfaitaire shows its own message
                // when the line total falls below the flat-rate allocation.
                if (!ValiderPrixInferieurForfaitaire(prof.IdLigneTransaction, prof.QteVendue, prix, prof.Escompte))
                    prix = prixPrecedent;
            }
        }

        /// <summary>
        /// Same rules as ValiderPrixSansAuthorization, except that the installation payment, frozen
        /// cost and flat-rate allocation are read through commande.
        /// </summary>
        public static void ValiderPrixSansAuthorization2(MySqlConnector.MySqlCommand commande, Entites.Stock stck, decimal cout, ref decimal prix, decimal escompte,
            Entites.Categories categorie,
            decimal prixPrecedent, decimal provision, RENSATIX.Entites.Transaction.ProfitabiliteDetail prof)
        {//le prix et l'escompte ne peuvent pas être modifié
            if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.standard && stck != null)
            {
                decimal e = Convert.ToDecimal(Auth.Usager.Permissions.EscMaximal) / 100;
                decimal oPrix = Convert.ToDecimal(stck.PrixDetail);
                decimal prix1;
                prix1 = 0;
                decimal prix1a = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                decimal cout2 = cout + provision;
                if (categorie != null && categorie.ProfitMinimum != 0)
                    prix1 = Math.Round(cout2 + (cout2 * categorie.ProfitMinimum), 2, MidpointRounding.AwayFromZero);
                else
                    prix1 = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                if (e > 0 && Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1a)
                {
                    prix = prixPrecedent;
                }
                if (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                {
                    prix = prixPrecedent;
                }
            }
            else if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.limite && stck != null && prix < Convert.ToDecimal(stck.PrixDetail))
            {
                prix = prixPrecedent;
            }
            else if (stck == null && Auth.Usager.Permissions.VendreProduitSousLaMarge != Entites.Permission.VendreProduitSousMarge.illimite)
            {//produit non inventaire
                decimal cout1 = cout + provision;
                decimal prix1 = Math.Round(cout1 + (cout1 * Convert.ToDecimal(Entites.Singleton.GetInstance.Parametre.DefautProfit)), 2, MidpointRounding.AwayFromZero);
                if (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                    prix = prixPrecedent;
            }
            if (prof != null)
            {
                if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
                {
                    decimal paye = prof.GetMontantInstallationPaye2(commande);
                    decimal prix2 = Math.Abs(Math.Round((prof.QteVendue * Math.Round(prix - (prix * prof.Escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                    if (paye > 0 && !Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && prix2 < paye)
                        prix = prixPrecedent;
                    else if (prof.IsCoutGelerSansMsg2(commande))
                        prix = prixPrecedent;
                }
                if (!ValiderPrixInferieurForfaitaire2(commande, prof.IdLigneTransaction, prof.QteVendue, prix, prof.Escompte))
                    prix = prixPrecedent;
            }
        }

        /// <summary>
        /// Same rules again, but the permission, the settings and the language come from the
        /// arguments instead of the logged-in user and the singleton. Returns the message from the
        /// flat-rate check. It returns an empty string when that check passes or prof is null;
        /// margin and installation reverts also return empty.
        /// </summary>
        public static string ValiderPrixSansAuthorizationMobile(MySqlConnector.MySqlCommand commande, Entites.Stock stck, decimal cout, ref decimal prix, decimal escompte,
            Entites.Categories categorie,
            decimal prixPrecedent, decimal provision, RENSATIX.Entites.Transaction.ProfitabiliteDetail prof, Entites.Permission permission, 
            Entites.Parametre param, bool isAnglais)
        {//le prix et l'escompte ne peuvent pas être modifié
            string _retour = String.Empty;
            if (permission.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.standard && stck != null)
            {
                decimal e = Convert.ToDecimal(permission.EscMaximal) / 100;
                decimal oPrix = Convert.ToDecimal(stck.PrixDetail);
                decimal prix1;
                prix1 = 0;
                decimal prix1a = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                decimal cout2 = cout + provision;
                if (categorie != null && categorie.ProfitMinimum != 0)
                    prix1 = Math.Round(cout2 + (cout2 * categorie.ProfitMinimum), 2, MidpointRounding.AwayFromZero);
                else
                    prix1 = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                if (e > 0 && Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1a)
                {
                    prix = prixPrecedent;
                }
                if (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                {
                    prix = prixPrecedent;
                }
            }
            else if (permission.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.limite && stck != null && prix < Convert.ToDecimal(stck.PrixDetail))
            {
                prix = prixPrecedent;
            }
            else if (stck == null && permission.VendreProduitSousLaMarge != Entites.Permission.VendreProduitSousMarge.illimite)
            {//produit non inventaire
                decimal cout1 = cout + provision;
                decimal prix1 = Math.Round(cout1 + (cout1 * Convert.ToDecimal(param.DefautProfit)), 2, MidpointRounding.AwayFromZero);
                if (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                    prix = prixPrecedent;
            }
            if (prof != null)
            {
                if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
                {
                    decimal paye = prof.GetMontantInstallationPaye2(commande);
                    decimal prix2 = Math.Abs(Math.Round((prof.QteVendue * Math.Round(prix - (prix * prof.Escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                    if (paye > 0 && !permission.AuthoriserCrediterInstallationPaye && prix2 < paye)
                        prix = prixPrecedent;
                    else if (prof.IsCoutGelerSansMsg2(commande))
                        prix = prixPrecedent;
                }
                // A non-blank message reverts the price and is handed back to the caller.
                _retour = ValiderPrixInferieurForfaitaireMobile(commande, prof.IdLigneTransaction, prof.QteVendue, prix, prof.Escompte, isAnglais);
                if (!string.IsNullOrWhiteSpace(_retour))
                    prix = prixPrecedent;
            }

            return _retour;
        }

        /// <summary>
        /// Variant for callers without a Stock object. Stock presence is read from prof.IdStock,
        /// retail from prof.PrixDetailStock, and the installation payment and frozen cost from
        /// fields already on prof. There is no DefautProfit floor for non-inventory products, and
        /// VendantFacture is passed along to the flat-rate check.
        /// </summary>
        public static void ValiderPrixSansAuthorization(decimal cout, ref decimal prix, decimal escompte, Entites.Categories categorie,
            decimal prixPrecedent, decimal provision, RENSATIX.Entites.Transaction.ProfitabiliteDetail prof)
        {//le prix et l'escompte ne peuvent pas être modifié
            if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.standard && prof.IdStock > 0)
            {
                decimal e = Convert.ToDecimal(Auth.Usager.Permissions.EscMaximal) / 100;
                decimal oPrix = prof.PrixDetailStock;
                decimal prix1;
                prix1 = 0;
                decimal prix1a = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                decimal cout2 = cout + provision;
                if (categorie != null && categorie.ProfitMinimum != 0)
                    prix1 = Math.Round(cout2 + (cout2 * categorie.ProfitMinimum), 2, MidpointRounding.AwayFromZero);
                else
                    prix1 = Math.Round(oPrix - (oPrix * e), 2, MidpointRounding.AwayFromZero);
                if (e > 0 && Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1a)
                {
                    prix = prixPrecedent;
                }
                if (Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero) < prix1)
                {
                    prix = prixPrecedent;
                }
            }
            else if (Auth.Usager.Permissions.VendreProduitSousLaMarge == Entites.Permission.VendreProduitSousMarge.limite && prof.IdStock > 0 && prix < prof.PrixDetailStock)
            {
                prix = prixPrecedent;
            }
            if (prof != null)
            {
                if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
                {
                    decimal paye = prof.MtnPayeFourn;
                    decimal prix2 = Math.Abs(Math.Round((prof.QteVendue * Math.Round(prix - (prix * prof.Escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                    if (paye > 0 && !Auth.Usager.Permissions.AuthoriserCrediterInstallationPaye && prix2 < paye)
                        prix = prixPrecedent;
                    else if (prof.CoutGeler)
                        prix = prixPrecedent;
                }
                if (!ValiderPrixInferieurForfaitaire(prof.IdLigneTransaction, prof.QteVendue, prix, prof.Escompte, prof.VendantFacture))
                    prix = prixPrecedent;
            }
        }
        /// <summary>
        /// Returns false after a message when the line total is below the amount allocated to this
        /// line by a flat-rate invoice, read from tot[1]. A zero or negative allocation always
        /// passes. The unit net price is rounded to cents before being multiplied by the quantity,
        /// then rounded again. Example: 2 units at 50.00 less 0.10 give 90.00, which is under an
        /// allocation of 100.00, so the result is false.
        /// </summary>
        public static bool ValiderPrixInferieurForfaitaire(int idLigneTransac, decimal qte, decimal prix, decimal esc)
        {
            decimal prixNet = Math.Round(qte * Math.Round(prix - (prix*esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            decimal[] tot = Entites.TaxeFacture.DetailForfaitaire.GetTotauxParIdLigneTransac(idLigneTransac);
            if (tot[1] > 0 && prixNet < tot[1])
            {
                string m;
                if (Langue.IsAnglais())
                {
                    m = string.Format("You can modify the total of the retail line up to the amount allocated in the flat rate bill. Amount allocated : {0}", tot[1].ToString("C"));
                }
                else
                {
                    m = string.Format("Vous pouvez modifier le total de la ligne de détail jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {0}", tot[1].ToString("C"));
                }
                MessageBox.Show(m, "Attention");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same test as ValiderPrixInferieurForfaitaire, with the allocation read through commande
        /// via GetForfaitaire.
        /// </summary>
        public static bool ValiderPrixInferieurForfaitaire2(MySqlConnector.MySqlCommand commande, int idLigneTransac, decimal qte, decimal prix, decimal esc)
        {
            decimal prixNet = Math.Round(qte * Math.Round(prix - (prix*esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            decimal[] tot = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetTotauxParIdLigneTransac(commande, idLigneTransac);
            if (tot[1] > 0 && prixNet < tot[1])
            {
                string m;
                if (Langue.IsAnglais())
                {
                    m = string.Format("You can modify the total of the retail line up to the amount allocated in the flat rate bill. Amount allocated : {0}", tot[1].ToString("C"));
                }
                else
                {
                    m = string.Format("Vous pouvez modifier le total de la ligne de détail jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {0}", tot[1].ToString("C"));
                }
                MessageBox.Show(m, "Attention");
                return false;
            }
            return true;
        }
    }
}
