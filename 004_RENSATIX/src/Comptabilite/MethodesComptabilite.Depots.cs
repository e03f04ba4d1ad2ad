/*
 * Attaches a transaction's client deposits to an invoice and posts the GL settlement for each one.
 * It also records sample payments and settlements, and computes the two tax amounts for a
 * subtotal. The desktop variants read and write through the shared singleton database and show
 * message boxes. The mobile variants pass the caller's MySqlCommand into every read and write, and
 * return the error text instead of showing it. EpurerDepot and EpurerDepotMobile walk the deposit
 * details and split the last one when the invoice uses only part of it. For each detail whose
 * control account differs from the receivable account, they call GenererReglementDepot or
 * GenererReglementDepotMobile, which inserts a ReglementDepot header and then its receivable line
 * and counterpart line.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Windows.Forms;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.GetDatabase2;
using static RENSATIX.Entites.Paiement;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.Paiement;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        #region Méthodes pour générer GL


        /// <summary>
        /// When factureEnEntier is true, every deposit detail of the transaction is attached to the
        /// invoice. Otherwise details are used in list order until totalFacture runs out. A null
        /// ins is passed on as inscription id 0.
        /// </summary>
        public static void EpurerDepot(RENSATIX.Entites.Transaction transac, RENSATIX.Entites.Transaction.Facture facture, decimal? exchRate, bool factureEnEntier,
                    decimal totalFacture, RENSATIX.Comptabilite.Client.InscriptionClient ins, bool prendreDateDuJour)
        {
            RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite();
            // The receivable supplies the account ids that decide whether a detail needs a
            // settlement entry at all.
            Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transac.IdRecevable);
            if (factureEnEntier)
            {
                foreach (RENSATIX.Entites.Transaction.Paiement.Detail dtlPmt in Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDepotParTransac(transac.IdTransaction, null))
                {
                    // The detail is attached to the invoice before the skip check, so it stays
                    // linked even when no settlement is posted for it.
                    dtlPmt.UpdateFacture(facture.IdFacture, ins != null ? ins.IdInscriptionClient : 0);
                    int? idCompteControle = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdCompteControle(dtlPmt.IdDetail);
                    // GenererReglementDepot credits rec.IdCompteARecevoir and uses the detail's
                    // control account, or rec.IdCompteDepot when there is none, as the
                    // counterpart. When these are the same account, both lines would hit one
                    // account, so the detail is skipped.
                    if ((idCompteControle.HasValue && idCompteControle.Value == rec.IdCompteARecevoir) || (!idCompteControle.HasValue && rec.IdCompteARecevoir == rec.IdCompteDepot)) { continue; }
                    GenererReglementDepot(transac, facture, exchRate, dtlPmt, prendreDateDuJour);
                }
            }
            else
            {
                foreach (RENSATIX.Entites.Transaction.Paiement.Detail dtlPmt in Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDepotParTransac(transac.IdTransaction, null))
                {
                    // The whole detail fits in what is left of the invoice. Example: totalFacture
                    // 100 with details 60 then 70: the 60 is taken here and leaves 40, and the 70
                    // goes to the split branch.
                    if (dtlPmt.Montant <= totalFacture)
                    {
                        dtlPmt.UpdateFacture(facture.IdFacture, ins != null ? ins.IdInscriptionClient : 0);
                        int? idCompteControle = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdCompteControle(dtlPmt.IdDetail);
                        if (!((idCompteControle.HasValue && idCompteControle.Value == rec.IdCompteARecevoir) || (!idCompteControle.HasValue && rec.IdCompteARecevoir == rec.IdCompteDepot)))
                            GenererReglementDepot(transac, facture, exchRate, dtlPmt, prendreDateDuJour);
                        totalFacture -= dtlPmt.Montant;
                    }
                    else
                    {
                        // Here mtnFacture holds the part the invoice does not use, not the
                        // invoiced part. Continuing the example: 70 - 40 = 30, so the original
                        // detail drops to 40 and is saved.
                        decimal mtnFacture = dtlPmt.Montant - totalFacture;
                        dtlPmt.Montant -= mtnFacture;
                        dtlPmt.UpdateMontant();
                        dtlPmt.UpdateFacture(facture.IdFacture, ins != null ? ins.IdInscriptionClient : 0);
                        // The remainder becomes a new detail, with id 0 and no invoice. It keeps
                        // the payment, transaction, inscription and Acomba number, so it stays
                        // available as an unsettled deposit.
                        RENSATIX.Entites.Transaction.Paiement.Detail dtlPmtS = new RENSATIX.Entites.Transaction.Paiement.Detail(0, dtlPmt.IdPaiement, dtlPmt.IdTransaction,
                            null, dtlPmt.IdInscriptionClient, mtnFacture, null, dtlPmt.NumeroAcomba);
                        dtlPmtS.Insert();
                        // Each GL line of the original detail is reduced by the remainder, and a
                        // twin line carrying the remainder is added to the new detail. The amounts
                        // still add up to the pre-split line.
                        foreach (RENSATIX.Entites.Transaction.Paiement.GL gL in Singleton.GetInstance.GetDatabase.GetFacturation.GetLstPaiementGLsParDetail(dtlPmt.IdDetail))
                        {
                            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(gL.IdCompte);
                            decimal mtnGl = gL.GetMontant(true);
                            mtnGl -= mtnFacture;
                            EcritureComptable.Detail.DebitCredit ecritureGL = gL.EcritureDebitCredit;
                            // The side follows the sign and the control flag. A control line is
                            // credit when positive and debit otherwise, and a non-control line is
                            // the reverse. Example: a control line at 70 reduced by 30 leaves 40
                            // and stays credit.
                            if (gL.CompteControle && mtnGl > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            else if (gL.CompteControle && mtnGl <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnGl > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnGl <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            gL.SetMontant(mtnGl, ecritureGL, compte.CategorieDuCompte);
                            gL.Update(gL.IdCompte, ecritureGL);
                            // The side is re-read from the updated line before the twin's side is
                            // chosen from the sign of the remainder.
                            ecritureGL = gL.EcritureDebitCredit;
                            if (gL.CompteControle && mtnFacture > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            else if (gL.CompteControle && mtnFacture <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnFacture > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnFacture <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            // This line is built only after dtlPmtS has been inserted, and it
                            // takes dtlPmtS.IdDetail together with the original account and order.
                            RENSATIX.Entites.Transaction.Paiement.GL gLS = new RENSATIX.Entites.Transaction.Paiement.GL(0, dtlPmtS.IdPaiement, dtlPmtS.IdDetail,
                                gL.IdCompte, gL.Ordre, mtnFacture, ecritureGL, gL.CompteControle);
                            gLS.SetMontant(mtnFacture, gLS.EcritureDebitCredit, compte.CategorieDuCompte);
                            gLS.Insert();
                        }
                        // Only the reduced original detail (40 in the example) is settled here.
                        // The 30 remainder gets no settlement.
                        int? idCompteControle = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdCompteControle(dtlPmt.IdDetail);
                        if (!((idCompteControle.HasValue && idCompteControle.Value == rec.IdCompteARecevoir) || (!idCompteControle.HasValue && rec.IdCompteARecevoir == rec.IdCompteDepot)))
                            GenererReglementDepot(transac, facture, exchRate, dtlPmt, prendreDateDuJour);
                        // After the split, dtlPmt.Montant equals the remaining total, so
                        // totalFacture becomes 0 and the loop stops.
                        totalFacture -= dtlPmt.Montant;
                    }
                    // The check follows the processing, so the first detail is always handled.
                    // With totalFacture 0 and a detail of 50, the detail is split into 0 and 50.
                    if (totalFacture <= 0)
                        break;
                }
            }
        }


        /// <summary>
        /// Same algorithm as EpurerDepot, with every read and write made through commande. Each
        /// posted settlement overwrites msgErreur. The returned string is therefore the one from
        /// the last settlement call, or empty if none was made.
        /// </summary>
        public static string EpurerDepotMobile(MySqlCommand commande, RENSATIX.Entites.Transaction transac, RENSATIX.Entites.Transaction.Facture facture, decimal? exchRate,
            bool factureEnEntier, decimal totalFacture, RENSATIX.Comptabilite.Client.InscriptionClient ins, bool isAnglais, bool prendreDateDuJour)
        {
            string msgErreur = string.Empty;
            RENSATIX.Entites.GetDatabase2 getDb = new RENSATIX.Entites.GetDatabase2();
            // The receivable comes through commande and supplies the account ids compared for each
            // detail.
            Recevable rec = getDb.GetRecevable.GetRecevableParId(commande,transac.IdRecevable);
            if (factureEnEntier)
            {
                foreach (RENSATIX.Entites.Transaction.Paiement.Detail dtlPmt in getDb.GetFacturation.GetLstDepotParTransac(commande,transac.IdTransaction))
                {
                    // As in the desktop path, the detail is linked to the invoice even if the skip
                    // test below then bypasses the settlement.
                    dtlPmt.UpdateFacture(commande,facture.IdFacture, ins != null ? ins.IdInscriptionClient : 0);
                    int? idCompteControle = getDb.GetFacturation.GetIdCompteControle(commande,dtlPmt.IdDetail);
                    // This skips the settlement when the receivable account and the counterpart
                    // account would be the same.
                    if ((idCompteControle.HasValue && idCompteControle.Value == rec.IdCompteARecevoir) || (!idCompteControle.HasValue && rec.IdCompteARecevoir == rec.IdCompteDepot)) { continue; }
                    msgErreur = GenererReglementDepotMobile(commande,transac.IdRecevable, transac.IdClient, transac.IdTransaction,facture, exchRate, dtlPmt, isAnglais, prendreDateDuJour);
                }
            }
            else
            {
                foreach (RENSATIX.Entites.Transaction.Paiement.Detail dtlPmt in getDb.GetFacturation.GetLstDepotParTransac(commande,transac.IdTransaction))
                {
                    // Details are taken whole while they fit in the remaining invoice total.
                    if (dtlPmt.Montant <= totalFacture)
                    {
                        dtlPmt.UpdateFacture(commande, facture.IdFacture, ins != null ? ins.IdInscriptionClient : 0);
                        int? idCompteControle = getDb.GetFacturation.GetIdCompteControle(commande,dtlPmt.IdDetail);
                        if (!((idCompteControle.HasValue && idCompteControle.Value == rec.IdCompteARecevoir) || (!idCompteControle.HasValue && rec.IdCompteARecevoir == rec.IdCompteDepot)))
                            msgErreur = GenererReglementDepotMobile(commande, transac.IdRecevable, transac.IdClient, transac.IdTransaction, facture, exchRate, dtlPmt, isAnglais, prendreDateDuJour);
                        totalFacture -= dtlPmt.Montant;
                    }
                    else
                    {
                        // mtnFacture is the unused remainder of this detail, the only one that
                        // crosses the invoice total.
                        decimal mtnFacture = dtlPmt.Montant - totalFacture;
                        dtlPmt.Montant -= mtnFacture;
                        dtlPmt.UpdateMontant(commande);
                        dtlPmt.UpdateFacture(commande,facture.IdFacture, ins != null ? ins.IdInscriptionClient : 0);
                        RENSATIX.Entites.Transaction.Paiement.Detail dtlPmtS = new RENSATIX.Entites.Transaction.Paiement.Detail(0, dtlPmt.IdPaiement, dtlPmt.IdTransaction,
                            null, dtlPmt.IdInscriptionClient, mtnFacture, null, dtlPmt.NumeroAcomba);
                        dtlPmtS.Insert(commande);
                        // GL lines are read through the singleton's GetDatabase2 rather than
                        // getDb, but still through commande.
                        foreach (RENSATIX.Entites.Transaction.Paiement.GL gL in Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPaiementGLsParDetail(commande,dtlPmt.IdDetail))
                        {
                            CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande,gL.IdCompte);
                            decimal mtnGl = gL.GetMontant(true);
                            mtnGl -= mtnFacture;
                            EcritureComptable.Detail.DebitCredit ecritureGL = gL.EcritureDebitCredit;
                            // The side is chosen with the same sign and control-flag rule as in
                            // EpurerDepot.
                            if (gL.CompteControle && mtnGl > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            else if (gL.CompteControle && mtnGl <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnGl > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnGl <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            gL.SetMontant(mtnGl, ecritureGL, compte.CategorieDuCompte);
                            gL.Update(commande,gL.IdCompte, ecritureGL);
                            ecritureGL = gL.EcritureDebitCredit;
                            if (gL.CompteControle && mtnFacture > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            else if (gL.CompteControle && mtnFacture <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnFacture > 0) ecritureGL = EcritureComptable.Detail.DebitCredit.debit;
                            else if (!gL.CompteControle && mtnFacture <= 0) ecritureGL = EcritureComptable.Detail.DebitCredit.credit;
                            // The twin GL line goes on the new detail inserted just above and
                            // carries the remainder.
                            RENSATIX.Entites.Transaction.Paiement.GL gLS = new RENSATIX.Entites.Transaction.Paiement.GL(0, dtlPmtS.IdPaiement, dtlPmtS.IdDetail,
                                gL.IdCompte, gL.Ordre, mtnFacture, ecritureGL, gL.CompteControle);
                            gLS.SetMontant(mtnFacture, gLS.EcritureDebitCredit, compte.CategorieDuCompte);
                            gLS.Insert(commande);
                        }
                        int? idCompteControle = getDb.GetFacturation.GetIdCompteControle(commande,dtlPmt.IdDetail);
                        // Only the reduced original detail is settled. The split-off remainder
                        // stays unsettled.
                        if (!((idCompteControle.HasValue && idCompteControle.Value == rec.IdCompteARecevoir) || (!idCompteControle.HasValue && rec.IdCompteARecevoir == rec.IdCompteDepot)))
                            msgErreur = GenererReglementDepotMobile(commande, transac.IdRecevable, transac.IdClient, transac.IdTransaction, facture, exchRate, dtlPmt, isAnglais, prendreDateDuJour);
                        // This brings totalFacture to zero, so the check below ends the loop.
                        totalFacture -= dtlPmt.Montant;
                    }
                    if (totalFacture <= 0)
                        break;
                }
            }
            // Empty when no settlement was posted or the last one succeeded. Otherwise it holds
            // that call's period message.
            return msgErreur;
        }


        /// <summary>
        /// Posts one deposit settlement: the deposit/control account is debited and the receivable
        /// account credited for a positive amount, and the sides are reversed for a negative one.
        /// If no open period exists for the current date, a message box is shown and nothing is
        /// written.
        /// </summary>
        public static void GenererReglementDepot(RENSATIX.Entites.Transaction transac, RENSATIX.Entites.Transaction.Facture facture, decimal? exchRate,
            RENSATIX.Entites.Transaction.Paiement.Detail dtlPmt, bool prendreDateDuJour)
        {
            // Without an Acomba number, the full detail amount is settled.
            decimal mtnFacture = dtlPmt.Montant;
            if (!string.IsNullOrWhiteSpace(dtlPmt.NumeroAcomba))
            {
                // With an Acomba number, only the unused part is settled, and a null UsedAmount
                // counts as 0. Example: Montant -80 and UsedAmount 30 give 80 - 30 = 50, made -50
                // below. A fully used detail returns without writing anything.
                mtnFacture = Math.Abs(dtlPmt.Montant) - (Math.Abs(dtlPmt.UsedAmount != null ? dtlPmt.UsedAmount.Value : 0));
                if (mtnFacture == 0) return;
                if (dtlPmt.Montant < 0) mtnFacture *= -1;
            }
            RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite();
            // The receivable decides whether currency conversion applies and supplies the
            // receivable and fallback deposit accounts.
            Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transac.IdRecevable);
            // The period is looked up for the current time, even when the entry is dated from the
            // invoice or payment below.
            Exercice.Periode exercice = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
            // On a missing or closed period, only the box is shown. The caller gets no signal, and
            // no header or line is written.
            if (exercice == null) MessageBox.Show(Langue.IsAnglais() ? "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window." :
                "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .", "Attention");
            else if (exercice.Fermer) MessageBox.Show(Langue.IsAnglais() ? $"This period {exercice.Debut.ToShortDateString()} - {exercice.Fin.ToShortDateString()} is closed" : $"Cette période {exercice.Debut.ToShortDateString()} - {exercice.Fin.ToShortDateString()} est fermé", "Attention");
            else
            {
                bool conversionDevise = false;
                // Conversion is needed when the receivable's currency is not the default one.
                // Whether each line is converted also depends on that line's account currency.
                if (rec.IdDevise != comptabilite.IdDeviseDefaut) conversionDevise = true;
                // immediate and valide are both true only when the GL impact setting is immediat.
                bool immediate = comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat;
                bool valide = comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat;
                DateTime date = DateTime.Now;
                // Without today's date, the entry takes the later of the invoice and payment
                // dates. Example: invoice on the 3rd and payment on the 7th give the 7th.
                if (!prendreDateDuJour)
                {
                    RENSATIX.Entites.Transaction.Paiement pmt = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParId(dtlPmt.IdPaiement);
                    date = facture.Date;
                    if (pmt.Date > facture.Date) date = pmt.Date;
                }
                // The header is inserted before its lines, because both lines take
                // regDepot.IdReglementDepot.
                ReglementDepot regDepot = new ReglementDepot(0, dtlPmt.IdPaiement, transac.IdTransaction, transac.IdClient, transac.IdRecevable, exercice.IdPeriode, date, immediate, valide, dtlPmt.IdDetail);
                regDepot.Insert();
                CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir);
                // The receivable line is credit for a positive amount and debit for zero or
                // negative. It starts at zero until SetMontant gives it the amount.
                ReglementDepot.Detail regDepotDetail = new ReglementDepot.Detail(0, regDepot.IdReglementDepot, compte.IdCompteGL, (int)ReglementDepot.Detail.TypeCompte.RecevoirDepotClient, decimal.Zero, mtnFacture > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                decimal mtnGenerer = mtnFacture;
                // Only a line on a default-currency account is converted, by dividing by exchRate
                // and rounding to cents away from zero. Example: 115.00 / 1.35 = 85.185… gives
                // 85.19. exchRate.Value throws InvalidOperationException if the rate is null here.
                if (conversionDevise && compte.IdDevise == comptabilite.IdDeviseDefaut)
                {
                    mtnGenerer = Math.Round((mtnGenerer / exchRate.Value), 2, MidpointRounding.AwayFromZero);
                }
                regDepotDetail.SetMontant(mtnGenerer, regDepotDetail.EcritureDebitCredit, compte.CategorieDuCompte);
                regDepotDetail.Insert();
                int? idCompteControle = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdCompteControle(dtlPmt.IdDetail);
                // Without a control account on the detail, the receivable's deposit account is the
                // counterpart.
                if (idCompteControle == null) idCompteControle = rec.IdCompteDepot;
                CompteGL compteControl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompteControle.Value);
                // The amount is reset to the unconverted value, because the counterpart account's
                // currency is checked on its own.
                mtnGenerer = mtnFacture;
                if (conversionDevise && compteControl.IdDevise == comptabilite.IdDeviseDefaut)
                {
                    mtnGenerer = Math.Round((mtnGenerer / exchRate.Value), 2, MidpointRounding.AwayFromZero);
                }
                // The counterpart takes the side opposite the receivable line: debit for a
                // positive amount and credit otherwise.
                ReglementDepot.Detail regDepotControl = new ReglementDepot.Detail(0, regDepot.IdReglementDepot, compteControl.IdCompteGL, (int)ReglementDepot.Detail.TypeCompte.Contrepartie, decimal.Zero, mtnFacture > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                regDepotControl.SetMontant(mtnGenerer, regDepotControl.EcritureDebitCredit, compteControl.CategorieDuCompte);
                regDepotControl.Insert();
            }
        }


        /// <summary>
        /// Same posting as GenererReglementDepot, but it takes ids instead of a transaction and
        /// works through commande. It returns the period message in the chosen language instead of
        /// showing it. It returns an empty string on success and also when an Acomba detail has
        /// nothing left to settle.
        /// </summary>
        public static string GenererReglementDepotMobile(MySqlCommand commande, int idRecevable, int idClient, int idTransaction, RENSATIX.Entites.Transaction.Facture facture, decimal? exchRate,
            RENSATIX.Entites.Transaction.Paiement.Detail dtlPmt, bool isAnglais, bool prendreDateDuJour)
        {
            RENSATIX.Entites.GetDatabase2 getDb = new RENSATIX.Entites.GetDatabase2();
            decimal mtnFacture = dtlPmt.Montant;
            // As on the desktop, an Acomba detail settles only its unused amount, signed like
            // Montant.
            if (!string.IsNullOrWhiteSpace(dtlPmt.NumeroAcomba))
            {
                mtnFacture = Math.Abs(dtlPmt.Montant) - (Math.Abs(dtlPmt.UsedAmount != null ? dtlPmt.UsedAmount.Value : 0));
                if (mtnFacture == 0) return string.Empty;
                if (dtlPmt.Montant < 0) mtnFacture *= -1;
            }
            // The accounting settings are read through commande, the same as every other lookup
            // here.
            RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite(commande);
            Recevable rec = getDb.GetRecevable.GetRecevableParId(commande,idRecevable);
            DateTime date = DateTime.Now;
            if (!prendreDateDuJour)
            {
                RENSATIX.Entites.Transaction.Paiement pmt = getDb.GetPaiementClient.GetPaiementParId(commande,dtlPmt.IdPaiement);
                // The date is fixed before the period lookup, so the period matches the entry date
                // and not necessarily today.
                date = pmt.Date > facture.Date ? pmt.Date : facture.Date;
            }
            Exercice.Periode exercice = getDb.GetExercice.GetPeriodeParDate(commande,date);
            // A missing or closed period returns before the header is inserted, so nothing is
            // written.
            if (exercice == null)
                return isAnglais ? "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window." :
                    "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
            else if (exercice.Fermer)
                return isAnglais ? $"This period {exercice.Debut.ToShortDateString()} - {exercice.Fin.ToShortDateString()} is closed" :
                    $"Cette période {exercice.Debut.ToShortDateString()} - {exercice.Fin.ToShortDateString()} est fermé";
            else
            {
                bool conversionDevise = false;
                if (rec.IdDevise != comptabilite.IdDeviseDefaut) conversionDevise = true;
                // As on the desktop, both flags come from the same GL impact setting.
                bool immediate = comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat;
                bool valide = comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat;
                // The header is inserted first, because both detail lines need its id.
                ReglementDepot regDepot = new ReglementDepot(0, dtlPmt.IdPaiement, idTransaction, idClient, idRecevable, exercice.IdPeriode, date, immediate, valide, dtlPmt.IdDetail);
                regDepot.Insert(commande);
                CompteGL compte = getDb.GetCompteGL.GetCompteParId(commande,rec.IdCompteARecevoir);
                ReglementDepot.Detail regDepotDetail = new ReglementDepot.Detail(0, regDepot.IdReglementDepot, compte.IdCompteGL, (int)ReglementDepot.Detail.TypeCompte.RecevoirDepotClient, decimal.Zero, mtnFacture > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                decimal mtnGenerer = mtnFacture;
                // The receivable line is converted by exchRate only when its account is in the
                // default currency and the receivable's is not.
                if (conversionDevise && compte.IdDevise == comptabilite.IdDeviseDefaut)
                {
                    mtnGenerer = Math.Round((mtnGenerer / exchRate.Value), 2, MidpointRounding.AwayFromZero);
                }
                regDepotDetail.SetMontant(mtnGenerer, regDepotDetail.EcritureDebitCredit, compte.CategorieDuCompte);
                regDepotDetail.Insert(commande);
                // The counterpart falls back to the receivable's deposit account when the detail
                // has no control account.
                int? idCompteControle = getDb.GetFacturation.GetIdCompteControle(commande,dtlPmt.IdDetail);
                if (idCompteControle == null) idCompteControle = rec.IdCompteDepot;
                CompteGL compteControl = getDb.GetCompteGL.GetCompteParId(commande,idCompteControle.Value);
                // The amount is reset before the counterpart's own currency check.
                mtnGenerer = mtnFacture;
                if (conversionDevise && compteControl.IdDevise == comptabilite.IdDeviseDefaut)
                {
                    mtnGenerer = Math.Round((mtnGenerer / exchRate.Value), 2, MidpointRounding.AwayFromZero);
                }
                // The counterpart takes the side opposite the receivable line.
                ReglementDepot.Detail regDepotControl = new ReglementDepot.Detail(0, regDepot.IdReglementDepot, compteControl.IdCompteGL, (int)ReglementDepot.Detail.TypeCompte.Contrepartie, decimal.Zero, mtnFacture > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                regDepotControl.SetMontant(mtnGenerer, regDepotControl.EcritureDebitCredit, compteControl.CategorieDuCompte);
                regDepotControl.Insert(commande);
                return string.Empty;
            }
        }


        /// <summary>
        /// Records a sample payment as two GL lines: line 1 on the receivable's sample-deposit
        /// account (credit when positive) and line 2 on the payment method's account (debit when
        /// positive). The receivable must have IdCompteDepotEchantillon set.
        /// </summary>
        public static void GenererInscriptionPaiementEchantillonClient(MySqlCommand commande, RENSATIX.Entites.Echantillons.Paiement pmt)
        {
            RENSATIX.Entites.GetDatabase2 getDb = new RENSATIX.Entites.GetDatabase2();
            Recevable rec = getDb.GetRecevable.GetRecevableParId(commande,pmt.IdRecevable);
            // IdCompteDepotEchantillon.Value throws InvalidOperationException when the receivable
            // has no sample-deposit account.
            CompteGL compteControl = getDb.GetCompteGL.GetCompteParId(commande,rec.IdCompteDepotEchantillon.Value);
            RENSATIX.Entites.Echantillons.Paiement.GL gLContrepartie = new RENSATIX.Entites.Echantillons.Paiement.GL(0, pmt.IdEchantillonPaiement, compteControl.IdCompteGL, 1, decimal.Zero, pmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
            // The signed payment amount goes to SetMontant along with the side chosen from its
            // sign.
            gLContrepartie.SetMontant(pmt.Montant, gLContrepartie.EcritureDebitCredit, compteControl.CategorieDuCompte);
            gLContrepartie.Insert(commande);
            // The payment method's GL account is resolved per receivable, so one method can post
            // to different accounts for different receivables.
            Recevable.ModePaiement modePaiement = getDb.GetRecevable.GetModePaiementParIdMPEtIdRec(commande,pmt.IdModePaiement, pmt.IdRecevable);
            CompteGL compte = getDb.GetCompteGL.GetCompteParId(commande,modePaiement.IdCompteGL);
            RENSATIX.Entites.Echantillons.Paiement.GL glComptant = new RENSATIX.Entites.Echantillons.Paiement.GL(0, pmt.IdEchantillonPaiement, compte.IdCompteGL, 2, decimal.Zero, pmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
            glComptant.SetMontant(pmt.Montant, glComptant.EcritureDebitCredit, compte.CategorieDuCompte);
            glComptant.Insert(commande);
        }


        /// <summary>
        /// Records a settlement of a sample deposit. A header is written with the given period,
        /// date, method, branch, terminal and reference. Then mtnRemis is debited to the
        /// receivable's sample-deposit account and credited to the payment method's account. Unlike
        /// the other posting methods, the sides here are fixed and do not depend on the amount's
        /// sign. No open or closed check is made on per.
        /// </summary>
        public static void GenererReglementEchantillon(MySqlCommand commande, RENSATIX.Entites.Echantillons.Paiement pmt, Exercice.Periode per, DateTime date, decimal mtnRemis, int idModePaiement,
            int idSuccursale, int? terminalpaiement, string refidpaiement)
        {
            RENSATIX.Entites.GetDatabase2 getDb = new RENSATIX.Entites.GetDatabase2();
            Recevable rec = getDb.GetRecevable.GetRecevableParId(commande,pmt.IdRecevable);
            RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite(commande);
            // Both flags are true only when the GL impact setting is immediat.
            bool immediate = comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat;
            bool valide = comptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat;
            RENSATIX.Entites.Echantillons.Reglement reglement = new RENSATIX.Entites.Echantillons.Reglement(0, pmt.IdEchantillonPaiement, per.IdPeriode, idModePaiement, date,
                immediate, valide, idSuccursale, terminalpaiement, refidpaiement);
            // The header is inserted before its two lines, which take reglement.IdReglement.
            reglement.Insert(commande);
            CompteGL compteDepotClient = getDb.GetCompteGL.GetCompteParId(commande,rec.IdCompteDepotEchantillon.Value);
            RENSATIX.Entites.Echantillons.Reglement.Detail regDevControl = new RENSATIX.Entites.Echantillons.Reglement.Detail(0, reglement.IdReglement, compteDepotClient.IdCompteGL, (int)RENSATIX.Entites.Echantillons.Reglement.Detail.TypeCompte.RecevoirDepotClient, decimal.Zero, EcritureComptable.Detail.DebitCredit.debit);
            regDevControl.SetMontant(mtnRemis, regDevControl.EcritureDebitCredit, compteDepotClient.CategorieDuCompte);
            regDevControl.Insert(commande);
            // The method's account is resolved from idModePaiement, not from the sample payment's
            // own method.
            Recevable.ModePaiement modePaiement = getDb.GetRecevable.GetModePaiementParIdMPEtIdRec(commande,idModePaiement, pmt.IdRecevable);
            CompteGL compte = getDb.GetCompteGL.GetCompteParId(commande,modePaiement.IdCompteGL);
            RENSATIX.Entites.Echantillons.Reglement.Detail regMP = new RENSATIX.Entites.Echantillons.Reglement.Detail(0, reglement.IdReglement, compte.IdCompteGL, (int)RENSATIX.Entites.Echantillons.Reglement.Detail.TypeCompte.ComptantOuRecuAdepot, decimal.Zero, EcritureComptable.Detail.DebitCredit.credit);
            regMP.SetMontant(mtnRemis, regMP.EcritureDebitCredit, compte.CategorieDuCompte);
            regMP.Insert(commande);
        }


        /// <summary>
        /// Returns st unchanged along with two tax amounts computed on sttaxable. Only the first
        /// two taxes of the transaction's tax group are used, and any further ones are ignored. A
        /// tax named in a client or receivable exemption has its rate set to zero when its
        /// abbreviation matches.
        /// </summary>
        public static StructTotaux GetTotauxParSousTotal(decimal st, decimal sttaxable, int idTransac)
        {
            RENSATIX.Entites.Transaction Transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null, null, true);
            // Rates start at 0, so a missing group yields zero tax amounts.
            decimal tx1 = default, tx2 = default;
            string abrev1 = string.Empty, abrev2 = string.Empty;
            Taxe.Groupe groupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Transaction.IdTaxeGroupe);
            if (groupe != null)
            {
                // Index 0 fills the first tax slot and index 1 the second. Later indexes change
                // nothing.
                for (int i = 0; i < groupe.LstTaxes.Count; i++)
                {
                    if (i == 0)
                    {
                        tx1 = groupe.LstTaxes[i].Taux;
                        abrev1 = groupe.LstTaxes[i].Abreviation;
                    }
                    else if (i == 1)
                    {
                        tx2 = groupe.LstTaxes[i].Taux;
                        abrev2 = groupe.LstTaxes[i].Abreviation;
                    }
                }
            }
            foreach (Client.Exemption exemption in Singleton.GetInstance.GetDatabase.GetClient.GetLstExemptionParClient(Transaction.IdClient))
            {
                Taxe taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParId(exemption.IdTaxe);
                // Exemptions match by abbreviation. Because of the else-if, two taxes with the
                // same abbreviation have only the first slot zeroed.
                if (taxe.Abreviation == abrev1) tx1 = 0; else if (taxe.Abreviation == abrev2) tx2 = 0;
            }
            // Receivable exemptions are applied the same way after the client ones. Zeroing is
            // idempotent, so overlap between the two lists does no harm.
            foreach (Recevable.Exemption exemption in Singleton.GetInstance.GetDatabase.GetRecevable.GetLstExemptionParRecevable(Transaction.IdRecevable))
            {
                Taxe taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParId(exemption.IdTaxe);
                if (taxe.Abreviation == abrev1) tx1 = 0; else if(taxe.Abreviation == abrev2) tx2 = 0;
            }


            // Each tax is rounded to cents away from zero. Example: 123.45 × 0.05 = 6.1725 gives
            // 6.17, and 123.45 × 0.09975 = 12.3141375 gives 12.31.
            decimal mtnTx1 = Math.Round(sttaxable * tx1, 2, MidpointRounding.AwayFromZero);
            decimal mtnTx2 = Math.Round(sttaxable * tx2, 2, MidpointRounding.AwayFromZero);
            return new StructTotaux(st, mtnTx1, mtnTx2, abrev1, abrev2);
        }


        /// <summary>
        /// Same computation as GetTotauxParSousTotal, with every lookup made through commande.
        /// </summary>
        public static StructTotaux GetTotauxParSousTotal2(MySqlCommand commande, decimal st, decimal sttaxable, int idTransac)
        {
            RENSATIX.Entites.GetDatabase2 getDb = new RENSATIX.Entites.GetDatabase2();
            RENSATIX.Entites.Transaction Transaction = getDb.GetFacturation.GetTransactionParId(commande,idTransac);
            decimal tx1 = default, tx2 = default;
            string abrev1 = string.Empty, abrev2 = string.Empty;
            Taxe.Groupe groupe = getDb.GetTaxe.GetGroupeParId(commande,Transaction.IdTaxeGroupe);
            if (groupe != null)
            {
                // The group's tax list is loaded through commande when it is still null, before
                // the loop reads its Count.
                if (groupe.LstTaxes == null) groupe.GetLstTaxeMobile2(commande);
                for (int i = 0; i < groupe.LstTaxes.Count; i++)
                {
                    if (i == 0)
                    {
                        tx1 = groupe.LstTaxes[i].Taux;
                        abrev1 = groupe.LstTaxes[i].Abreviation;
                    }
                    else if (i == 1)
                    {
                        tx2 = groupe.LstTaxes[i].Taux;
                        abrev2 = groupe.LstTaxes[i].Abreviation;
                    }
                }
            }
            foreach (Client.Exemption exemption in getDb.GetClient.GetLstExemptionParClient(commande,Transaction.IdClient))
            {
                Taxe taxe = getDb.GetTaxe.GetTaxeParId(commande,exemption.IdTaxe);
                // The exemption is matched by abbreviation, as in the desktop version.
                if (taxe.Abreviation == abrev1) tx1 = 0; else if (taxe.Abreviation == abrev2) tx2 = 0;
            }
            foreach (Recevable.Exemption exemption in getDb.GetRecevable.GetLstExemptionParRecevable(commande,Transaction.IdRecevable))
            {
                Taxe taxe = getDb.GetTaxe.GetTaxeParId(commande,exemption.IdTaxe);
                if (taxe.Abreviation == abrev1) tx1 = 0; else if (taxe.Abreviation == abrev2) tx2 = 0;
            }


            // Each tax is rounded to cents away from zero, the same as in the desktop version.
            decimal mtnTx1 = Math.Round(sttaxable * tx1, 2, MidpointRounding.AwayFromZero);
            decimal mtnTx2 = Math.Round(sttaxable * tx2, 2, MidpointRounding.AwayFromZero);
            return new StructTotaux(st, mtnTx1, mtnTx2, abrev1, abrev2);
        }
        #endregion
    }
}
