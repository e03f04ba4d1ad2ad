/*
 * Posts general-ledger lines for a client payment. For each payment detail it picks a deposit or
 * receivable account and writes a sequence-1 line on it. It then writes an opposite sequence-2
 * line on a counterpart account. If the detail has a non-zero discount, it also writes a pair of
 * discount lines. When the receivable's currency is not the default currency in the accounting
 * settings, amounts bound for default-currency accounts are divided by an exchange rate and
 * rounded to two decimals, and the first method also adds a sequence-3 exchange gain/loss line. A
 * payment dated before its invoice also triggers a deposit settlement, and the command-based
 * methods turn a returned error message into an InvalidOperationException.
 */
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Chooses the sequence-1 account for each detail. A detail with neither invoice nor client
        /// inscription goes to the deposit account. A detail with an invoice, when the receivable
        /// and deposit accounts differ, goes to the deposit account if the payment predates the
        /// invoice and to the receivable account otherwise. Every other case goes to the receivable
        /// account. The counterpart account comes from the payment mode configured for this
        /// receivable, and all reads and inserts go through the caller's command.
        /// </summary>
        public static void GenererInscriptionPaiementClient(MySqlCommand commande, Entites.Transaction.Paiement pmt, decimal? exchRate, bool isAnglais)
        {
            GetDatabase2 gdb = new GetDatabase2();
            // Settings are read through the same command; IdDeviseDefaut is the reference for
            // every currency test below.
            Entites.Parametre.Comptabilite comp = new Entites.Parametre.Comptabilite(commande);

            Recevable rec = gdb.GetRecevable.GetRecevableParId(commande, pmt.IdRecevable);

            // True when the receivable is kept in a currency other than the default; this selects
            // the multi-currency branches and the gain/loss posting.
            bool devise = false;
            if (rec.IdDevise != comp.IdDeviseDefaut)
                devise = true;

            Devise dev = null;
            CompteGL compGpGlDev = null;
            if (devise)
            {
                dev = gdb.GetDevise.GetDeviseParId(commande, rec.IdDevise);
                // Only needed in the foreign-currency path; Value throws when the currency has no
                // gain/loss account set, so such a currency cannot be posted here.
                compGpGlDev = gdb.GetCompteGL.GetCompteParId(commande, dev.IdCompteGainsPertes.Value);

            }
            // An empty detail list posts nothing and raises nothing.
            List<Entites.Transaction.Paiement.Detail> lstdtl = gdb.GetPaiementClient.GetLstDetailPaiement(commande, pmt.IdPaiement);

            foreach (Entites.Transaction.Paiement.Detail dtl in lstdtl)
            {
                CompteGL compMontAp;
                // Stays null unless the date rule below routes the detail to the deposit account;
                // a non-null value triggers the settlement after this detail's lines are inserted.
                Entites.Transaction.Facture fcr = null;
                if (!dtl.IdFacture.HasValue && !dtl.IdInscriptionClient.HasValue)
                    compMontAp = gdb.GetCompteGL.GetCompteParId(commande, rec.IdCompteDepot);
                else if (dtl.IdFacture.HasValue && rec.IdCompteARecevoir != rec.IdCompteDepot)
                {
                    Entites.Transaction.Facture fact = gdb.GetFacturation.GetFactureParId(commande, dtl.IdFacture.Value);
                    // Only the date parts are compared, so a payment made on the invoice's own day
                    // counts as not early. A payment on the 10th against an invoice dated the 12th
                    // goes to the deposit account.
                    if (pmt.Date.Date < fact.Date.Date)
                    {
                        compMontAp = gdb.GetCompteGL.GetCompteParId(commande, rec.IdCompteDepot);
                        fcr = fact;
                    }
                    else
                        compMontAp = gdb.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);
                }
                else
                    compMontAp = gdb.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);


				// Keyed by both the payment mode and the receivable, so the same mode can map to
				// different accounts per receivable; the result is the same for every detail of
				// the payment.
				Recevable.ModePaiement mpgl = gdb.GetRecevable.GetModePaiementParIdMPEtIdRec(commande, pmt.IdModePaiement, pmt.IdRecevable);

                CompteGL compChaporExist = gdb.GetCompteGL.GetCompteParId(commande, mpgl.IdCompteGL);

				// Same-currency path: both lines carry dtl.Montant unchanged, so the pair balances
				// by construction.
				if (!devise)
                {
                    // Sequence 1 is the deposit or receivable line. A positive amount credits it,
                    // and a negative amount (a refund) reverses both sides.
                    Entites.Transaction.Paiement.GL glCmtp = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                        compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
                    decimal montant = dtl.Montant;
                    glCmtp.SetMontant(montant, glCmtp.EcritureDebitCredit, compMontAp.CategorieDuCompte);
                    glCmtp.Insert(commande);

                    // The counterpart side is always the opposite of sequence 1, so a refund
                    // (negative amount) also swaps this line.
                    Entites.Transaction.Paiement.GL glCeap = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                        compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
                    montant = dtl.Montant;
                    glCeap.SetMontant(montant, glCeap.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
                    glCeap.Insert(commande);

                    // A null or zero discount writes no discount lines; otherwise they are added
                    // after both payment lines of this detail.
                    if (dtl.Escompte != null && dtl.Escompte != 0)
                        GenererEscomptePaiementClient(commande, comp, dtl, exchRate, rec);


                }
                else
                {

                    // Four cases depending on whether the sequence-1 account and the counterpart
                    // account are each in the default currency; only default-currency accounts get
                    // converted amounts.
                    if (compMontAp.IdDevise == comp.IdDeviseDefaut && compChaporExist.IdDevise == comp.IdDeviseDefaut)
                    {
                        Entites.Transaction.Paiement.GL glCmtpd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                          compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
                        decimal montant = dtl.Montant;
                        // Converted at the invoice's rate when the detail has one, else at the
                        // payment rate. For example 115 at an invoice rate of 1.15 gives 100.00.
                        montant = Math.Round(montant / (dtl.ExchangeRateFacture ?? exchRate.Value), 2, MidpointRounding.AwayFromZero);
                        glCmtpd.SetMontant(montant, glCmtpd.EcritureDebitCredit, compMontAp.CategorieDuCompte);
                        glCmtpd.Insert(commande);

                        Entites.Transaction.Paiement.GL glCeapd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                            compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
                        montant = dtl.Montant;
                        // The counterpart is always converted at the payment rate; exchRate must
                        // be non-null here, or Value throws.
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        glCeapd.SetMontant(montant, glCeapd.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
                        glCeapd.Insert(commande);

                        //génération GL de gain
                        decimal montantgl = montant - Math.Round(dtl.Montant / (dtl.ExchangeRateFacture ?? exchRate.Value), 2, MidpointRounding.AwayFromZero);

                        // Gain/loss is the payment-rate amount minus the invoice-rate amount. With
                        // 115, invoice rate 1.15 and payment rate 1.10, that is 104.55 - 100.00 =
                        // 4.55, credited. A negative result is debited, and zero is written as a
                        // credit.
                        Entites.Transaction.Paiement.GL gldif = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail, dev.IdCompteGainsPertes.Value, 3, 0,
                            montantgl >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, false);
                        // The amount is set with the category of the currency's gain/loss account,
                        // loaded before the loop.
                        gldif.SetMontant(montantgl, gldif.EcritureDebitCredit, compGpGlDev.CategorieDuCompte);
                        gldif.Insert(commande);

                        if (dtl.Escompte != null && dtl.Escompte != 0)
                            GenererEscomptePaiementClient(commande, comp, dtl, exchRate, rec);


                    }
                    else if (compMontAp.IdDevise == comp.IdDeviseDefaut && compChaporExist.IdDevise != comp.IdDeviseDefaut)
                    {
                        // Sequence-1 account in default currency, counterpart in the receivable's
                        // currency: only sequence 1 is converted.
                        Entites.Transaction.Paiement.GL glCmtpd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                                compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
                        decimal montant = dtl.Montant;
                        montant = Math.Round(montant / (dtl.ExchangeRateFacture ?? exchRate.Value), 2, MidpointRounding.AwayFromZero);
                        glCmtpd.SetMontant(montant, glCmtpd.EcritureDebitCredit, compMontAp.CategorieDuCompte);
                        glCmtpd.Insert(commande);

                        Entites.Transaction.Paiement.GL glCeapd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                            compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
                        montant = dtl.Montant;
                        // Here the counterpart keeps the unconverted amount, so montant still
                        // holds dtl.Montant for the gain/loss formula.
                        glCeapd.SetMontant(montant, glCeapd.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
                        glCeapd.Insert(commande);

                        //génération GL de gain
                        decimal montantgl = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero) - Math.Round(dtl.Montant / (dtl.ExchangeRateFacture ?? exchRate.Value), 2, MidpointRounding.AwayFromZero);

                        // Because montant was not converted, the payment-rate conversion is
                        // recomputed inline. The result matches the first case: 115 at 1.10 minus
                        // 115 at 1.15 gives 4.55.
                        Entites.Transaction.Paiement.GL gldif = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail, dev.IdCompteGainsPertes.Value, 3, 0,
                            montantgl >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, false);
                        gldif.SetMontant(montantgl, gldif.EcritureDebitCredit, compGpGlDev.CategorieDuCompte);
                        gldif.Insert(commande);


                        if (dtl.Escompte != null && dtl.Escompte != 0)
                            GenererEscomptePaiementClient(commande, comp, dtl, exchRate, rec);


                    }
                    else if (compMontAp.IdDevise != comp.IdDeviseDefaut && compChaporExist.IdDevise == comp.IdDeviseDefaut)
                    {
                        // Sequence-1 account in the receivable's currency, counterpart in default
                        // currency: sequence 1 stays raw and only the counterpart is converted.
                        Entites.Transaction.Paiement.GL glCmtpd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                              compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
                        decimal montant = dtl.Montant;
                        glCmtpd.SetMontant(montant, glCmtpd.EcritureDebitCredit, compMontAp.CategorieDuCompte);
                        glCmtpd.Insert(commande);

                        Entites.Transaction.Paiement.GL glCeapd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                            compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
                        montant = dtl.Montant;
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        glCeapd.SetMontant(montant, glCeapd.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
                        glCeapd.Insert(commande);

                        //génération GL de gain
                        decimal montantgl = montant - Math.Round(dtl.Montant / (dtl.ExchangeRateFacture ?? exchRate.Value), 2, MidpointRounding.AwayFromZero);

                        // Same gain/loss formula as the first case, with montant already holding
                        // the payment-rate amount.
                        Entites.Transaction.Paiement.GL gldif = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail, dev.IdCompteGainsPertes.Value, 3, 0,
                            montantgl >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, false);
                        gldif.SetMontant(montantgl, gldif.EcritureDebitCredit, compGpGlDev.CategorieDuCompte);
                        gldif.Insert(commande);


                        if (dtl.Escompte != null && dtl.Escompte != 0)
                            GenererEscomptePaiementClient(commande, comp, dtl, exchRate, rec);

                    }
                    else if (compMontAp.IdDevise != comp.IdDeviseDefaut && compChaporExist.IdDevise != comp.IdDeviseDefaut)
                    {
                        // Both accounts are in the receivable's currency: both lines carry the raw
                        // amount and no sequence-3 line is written.
                        Entites.Transaction.Paiement.GL glCmtpd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                             compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
                        decimal montant = dtl.Montant;
                        glCmtpd.SetMontant(montant, glCmtpd.EcritureDebitCredit, compMontAp.CategorieDuCompte);
                        glCmtpd.Insert(commande);

                        Entites.Transaction.Paiement.GL glCeapd = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
                            compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
                        montant = dtl.Montant;
                        glCeapd.SetMontant(montant, glCeapd.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
                        glCeapd.Insert(commande);

                        if (dtl.Escompte != null && dtl.Escompte != 0)
                            GenererEscomptePaiementClient(commande, comp, dtl, exchRate, rec);


                    }
                }

                // Runs after the detail's GL lines are inserted. It needs dtl.IdInscriptionClient,
                // whose Value throws if the detail has an invoice but no inscription.
                if (fcr != null)
                {
                    RENSATIX.Comptabilite.Client.InscriptionClient inscp = gdb.GetInscriptionClient.GetInscriptionParId(commande, dtl.IdInscriptionClient.Value);

                    // The settlement uses the inscription's receivable, IdFactureA and exchange
                    // rate together with the invoice's transaction. A non-empty return message
                    // stops the loop with an exception, so later details are not posted.
                    string retmsgerr = GenererReglementDepotMobile(commande, inscp.IdRecevable, inscp.IdFactureA, fcr.IdTransaction, fcr, inscp.ExchangeRate, dtl, isAnglais, false);
                    if (!string.IsNullOrEmpty(retmsgerr))
                        throw new InvalidOperationException(retmsgerr);

                }
            }
        }

        /// <summary>
        /// Variant without a command: data goes through Singleton.GetInstance.GetDatabase and each
        /// line is inserted with the parameterless Insert. The counterpart account comes from the
        /// online parameters instead of the payment mode. Both lines use exchRate only, so no
        /// gain/loss line is produced.
        /// </summary>
        public static void GenererInscriptionPaiementClientPourEcommRegroupement(Entites.Transaction.Paiement pmt, decimal? exchRate)
        {
			// Settings are loaded without a command, unlike the other methods that pass one.
			Entites.Parametre.Comptabilite comp = new Entites.Parametre.Comptabilite();
			ParametreEnLigne pel = new ParametreEnLigne();


			Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(pmt.IdRecevable);

			bool devise = false;
			if (rec.IdDevise != comp.IdDeviseDefaut)
				devise = true;

			

			// Each detail is posted on its own; an empty list does nothing.
			List<Entites.Transaction.Paiement.Detail> lstdtl = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstDetailPaiement(pmt.IdPaiement);

			foreach (Entites.Transaction.Paiement.Detail dtl in lstdtl)
			{
				CompteGL compMontAp;
				if (!dtl.IdFacture.HasValue && !dtl.IdInscriptionClient.HasValue)
					compMontAp = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteDepot);
				else if (dtl.IdFacture.HasValue && rec.IdCompteARecevoir != rec.IdCompteDepot)
				{
					Entites.Transaction.Facture fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(dtl.IdFacture.Value);

					// Same date-only comparison as the command-based method; an early payment is
					// routed to the deposit account.
					if (pmt.Date.Date < fact.Date.Date)
					{
						//on génère un facture de dépot
						compMontAp = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteDepot);

						// The Value here requires the invoiced detail to also carry a client
						// inscription.
						RENSATIX.Comptabilite.Client.InscriptionClient inscp2 = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParId(dtl.IdInscriptionClient.Value);

						// The settlement runs before this detail's GL lines, during account
						// selection. It gets the invoice's transaction, the invoice and the
						// inscription's rate.
						GenererReglementDepot(Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(fact.IdTransaction), fact, inscp2.ExchangeRate, dtl, false);

					}
					else
						compMontAp = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir);
				}
				else
					compMontAp = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir);

				Entites.Transaction.Paiement.GL glCmtp = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
						compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
				decimal montant = dtl.Montant;
                // Converted only when the receivable is foreign and this account is in the default
                // currency. For example 230 at a rate of 1.15 gives 200.00.
                if (devise && compMontAp.IdDevise == comp.IdDeviseDefaut)
                {
                    montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                }
				glCmtp.SetMontant(montant, glCmtp.EcritureDebitCredit, compMontAp.CategorieDuCompte);
				glCmtp.Insert();

				// Value throws when the online parameters have no receivable GL account
				// configured.
				CompteGL compChaporExist = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(pel.IdCompteGLARecevoir.Value);

				Entites.Transaction.Paiement.GL glCeap = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
					compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
				montant = dtl.Montant;
                // Both lines use the same exchRate, so converted amounts match and no exchange
                // difference arises.
                if (devise && compChaporExist.IdDevise == comp.IdDeviseDefaut)
                {
                    montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                }
				glCeap.SetMontant(montant, glCeap.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
				glCeap.Insert();

				// Calls the command-less discount overload, which also inserts without a command.
				if (dtl.Escompte != null && dtl.Escompte != 0)
					GenererEscomptePaiementClient(comp, dtl, exchRate, rec);

			}
		}

		/// <summary>
		/// Command-based form of the previous method; reads go through the shared
		/// Singleton.GetInstance.GetDatabase2 with the caller's command.
		/// </summary>
		public static void GenererInscriptionPaiementClientPourEcommRegroupement(MySqlCommand commande, Entites.Transaction.Paiement pmt, decimal? exchRate)
		{
			Entites.Parametre.Comptabilite comp = new Entites.Parametre.Comptabilite(commande);
			ParametreEnLigne pel = new ParametreEnLigne(commande);


			Recevable rec = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, pmt.IdRecevable);

			bool devise = false;
			if (rec.IdDevise != comp.IdDeviseDefaut)
				devise = true;

			List<Entites.Transaction.Paiement.Detail> lstdtl = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstDetailPaiement(commande, pmt.IdPaiement);

			foreach (Entites.Transaction.Paiement.Detail dtl in lstdtl)
			{
				CompteGL compMontAp;
				if (!dtl.IdFacture.HasValue && !dtl.IdInscriptionClient.HasValue)
					compMontAp = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, rec.IdCompteDepot);
				else if (dtl.IdFacture.HasValue && rec.IdCompteARecevoir != rec.IdCompteDepot)
				{
					Entites.Transaction.Facture fact = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, dtl.IdFacture.Value);

					if (pmt.Date.Date < fact.Date.Date)
					{
						//on génère un facture de dépot
						compMontAp = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, rec.IdCompteDepot);

						RENSATIX.Comptabilite.Client.InscriptionClient inscp2 = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParId(commande, dtl.IdInscriptionClient.Value);

						// The settlement takes its receivable, client and transaction ids from the
						// invoice's transaction. The single-payment method instead uses the
						// inscription's receivable and IdFactureA.
						Entites.Transaction transctfournDep = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, fact.IdTransaction);

						// A message returned by the settlement is turned into an exception, as in
						// the single-payment method.
						string retmsgerr = GenererReglementDepotMobile(commande, transctfournDep.IdRecevable, transctfournDep.IdClient, transctfournDep.IdTransaction,
							   fact, inscp2.ExchangeRate, dtl, Langue.IsAnglais(), false);
						if (!string.IsNullOrEmpty(retmsgerr))
							throw new InvalidOperationException(retmsgerr);

					}
					else
						compMontAp = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);
				}
				else
					compMontAp = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);

				Entites.Transaction.Paiement.GL glCmtp = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
						compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
				decimal montant = dtl.Montant;
				// Same conversion rule as the command-less variant: only a foreign receivable
				// posted to a default-currency account is divided by exchRate.
				if (devise && compMontAp.IdDevise == comp.IdDeviseDefaut)
				{
					montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
				}
				glCmtp.SetMontant(montant, glCmtp.EcritureDebitCredit, compMontAp.CategorieDuCompte);
				glCmtp.Insert(commande);

				// Counterpart taken from the online parameters read through the command; Value
				// throws if that account is unset.
				CompteGL compChaporExist = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, pel.IdCompteGLARecevoir.Value);

				Entites.Transaction.Paiement.GL glCeap = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
					compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
				montant = dtl.Montant;
				if (devise && compChaporExist.IdDevise == comp.IdDeviseDefaut)
				{
					montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
				}
				glCeap.SetMontant(montant, glCeap.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
				glCeap.Insert(commande);

				// Discount lines go through the command overload, so they join the same command as
				// the payment lines.
				if (dtl.Escompte != null && dtl.Escompte != 0)
					GenererEscomptePaiementClient(commande, comp, dtl, exchRate, rec);

			}
		}

		/// <summary>
		/// Same posting as the previous overload, but with its own GetDatabase2 instance and the
		/// (decimal) cast instead of Value. Both throw when exchRate is null and a conversion is
		/// needed.
		/// </summary>
		public static void GenererInscriptionPaiementClientPourEcommRegroupementMobile(MySqlCommand commande, Entites.Transaction.Paiement pmt, decimal? exchRate)
		{
			GetDatabase2 gdb2 = new GetDatabase2();
			Entites.Parametre.Comptabilite comp = new Entites.Parametre.Comptabilite(commande);
			ParametreEnLigne pel = new ParametreEnLigne(commande);


			Recevable rec = gdb2.GetRecevable.GetRecevableParId(commande, pmt.IdRecevable);

			bool devise = false;
			if (rec.IdDevise != comp.IdDeviseDefaut)
				devise = true;

			List<Entites.Transaction.Paiement.Detail> lstdtl = gdb2.GetPaiementClient.GetLstDetailPaiement(commande, pmt.IdPaiement);

			foreach (Entites.Transaction.Paiement.Detail dtl in lstdtl)
			{
				CompteGL compMontAp;
				if (!dtl.IdFacture.HasValue && !dtl.IdInscriptionClient.HasValue)
					compMontAp = gdb2.GetCompteGL.GetCompteParId(commande, rec.IdCompteDepot);
				else if (dtl.IdFacture.HasValue && rec.IdCompteARecevoir != rec.IdCompteDepot)
				{
					Entites.Transaction.Facture fact = gdb2.GetFacturation.GetFactureParId(commande, dtl.IdFacture.Value);

					if (pmt.Date.Date < fact.Date.Date)
					{
						//on génère un facture de dépot
						compMontAp = gdb2.GetCompteGL.GetCompteParId(commande, rec.IdCompteDepot);

						RENSATIX.Comptabilite.Client.InscriptionClient inscp2 = gdb2.GetInscriptionClient.GetInscriptionParId(commande, dtl.IdInscriptionClient.Value);

						Entites.Transaction transctfournDep = gdb2.GetFacturation.GetTransactionParId(commande, fact.IdTransaction);

						string retmsgerr = GenererReglementDepotMobile(commande, transctfournDep.IdRecevable, transctfournDep.IdClient, transctfournDep.IdTransaction,
							   fact, inscp2.ExchangeRate, dtl, Langue.IsAnglais(), false);
						if (!string.IsNullOrEmpty(retmsgerr))
							throw new InvalidOperationException(retmsgerr);

					}
					else
						compMontAp = gdb2.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);
				}
				else
					compMontAp = gdb2.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);

				Entites.Transaction.Paiement.GL glCmtp = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
						compMontAp.IdCompteGL, 1, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
				decimal montant = dtl.Montant;
				if (devise && compMontAp.IdDevise == comp.IdDeviseDefaut)
				{
					// The cast of a null exchRate throws, so callers must pass a rate whenever the
					// receivable is foreign and an account is in the default currency.
					montant = Math.Round(montant / (decimal)exchRate, 2, MidpointRounding.AwayFromZero);
				}
				glCmtp.SetMontant(montant, glCmtp.EcritureDebitCredit, compMontAp.CategorieDuCompte);
				glCmtp.Insert(commande);

				CompteGL compChaporExist = gdb2.GetCompteGL.GetCompteParId(commande, pel.IdCompteGLARecevoir.Value);

				Entites.Transaction.Paiement.GL glCeap = new Entites.Transaction.Paiement.GL(0, pmt.IdPaiement, dtl.IdDetail,
					compChaporExist.IdCompteGL, 2, 0, dtl.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
				montant = dtl.Montant;
				if (devise && compChaporExist.IdDevise == comp.IdDeviseDefaut)
				{
					montant = Math.Round(montant / (decimal)exchRate, 2, MidpointRounding.AwayFromZero);
				}
				glCeap.SetMontant(montant, glCeap.EcritureDebitCredit, compChaporExist.CategorieDuCompte);
				glCeap.Insert(commande);

				if (dtl.Escompte != null && dtl.Escompte != 0)
					GenererEscomptePaiementClient(commande, comp, dtl, exchRate, rec);

			}
		}

		/// <summary>
		/// Posts a detail's discount without a command. Sequence 1 always goes to the receivable
		/// account, even when the payment itself went to the deposit account, and sequence 2 goes
		/// to the discount account. Conversion always uses exchRate, never the invoice rate.
		/// </summary>
		public static void GenererEscomptePaiementClient(Entites.Parametre.Comptabilite comp, Entites.Transaction.Paiement.Detail dtlPmt, decimal? exchRate,
            Recevable rec)
        {

            bool devise = false;
            if (rec.IdDevise != comp.IdDeviseDefaut)
                devise = true;

            CompteGL compMontAReceroir = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir);

            // A discount of zero or more credits the receivable account. The payment lines use > 0,
            // so the sign rule differs slightly.
            Entites.Transaction.Paiement.GL glCmeap = new Entites.Transaction.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail,
                compMontAReceroir.IdCompteGL, 1, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
			// Escompte.Value throws on null; callers only invoke this after checking the discount
			// is non-null and non-zero.
			decimal montant = dtlPmt.Escompte.Value;
			if (devise && compMontAReceroir.IdDevise == comp.IdDeviseDefaut)
			{
				montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
			}
			glCmeap.SetMontant(montant, glCmeap.EcritureDebitCredit, compMontAReceroir.CategorieDuCompte);
            glCmeap.Insert();

            // The discount account is read from the receivable; conversion is decided separately
            // for it by its own currency.
            CompteGL compEscP = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteEscPaiement);

            Entites.Transaction.Paiement.GL glCeapap = new Entites.Transaction.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail,
                compEscP.IdCompteGL, 2, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
			montant = dtlPmt.Escompte.Value;
			if (devise && compEscP.IdDevise == comp.IdDeviseDefaut)
			{
				montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
			}
			glCeapap.SetMontant(montant, glCeapap.EcritureDebitCredit, compEscP.CategorieDuCompte);
            glCeapap.Insert();


        }

        /// <summary>
        /// Command-based discount posting with the same rules; both lines are inserted through the
        /// caller's command after that detail's payment lines.
        /// </summary>
        public static void GenererEscomptePaiementClient(MySqlCommand commande, Entites.Parametre.Comptabilite comp, Entites.Transaction.Paiement.Detail dtlPmt, decimal? exchRate,
           Recevable rec)
        {

			// A fresh GetDatabase2 is created per call, so each detail with a discount builds its
			// own instance.
			GetDatabase2 gdb = new GetDatabase2();

			bool devise = false;
			if (rec.IdDevise != comp.IdDeviseDefaut)
				devise = true;

			// As in the other overload, the discount always reverses against the receivable
			// account, whichever account the payment line used.
			CompteGL compMontAReceroir = gdb.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);

            Entites.Transaction.Paiement.GL glCmeap = new Entites.Transaction.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail,
                compMontAReceroir.IdCompteGL, 1, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, true);
            decimal montant = dtlPmt.Escompte.Value;
			if (devise && compMontAReceroir.IdDevise == comp.IdDeviseDefaut)
			{
				montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
			}
			glCmeap.SetMontant(montant, glCmeap.EcritureDebitCredit, compMontAReceroir.CategorieDuCompte);
            glCmeap.Insert(commande);

            CompteGL compEscP = gdb.GetCompteGL.GetCompteParId(commande, rec.IdCompteEscPaiement);

            Entites.Transaction.Paiement.GL glCeapap = new Entites.Transaction.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail,
                compEscP.IdCompteGL, 2, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit, false);
			montant = dtlPmt.Escompte.Value;
			// For example a discount of 23 at a rate of 1.15 converts to 20.00 when this account
			// is in the default currency; otherwise it stays 23.
			if (devise && compEscP.IdDevise == comp.IdDeviseDefaut)
			{
				montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
			}
			glCeapap.SetMontant(montant, glCeapap.EcritureDebitCredit, compEscP.CategorieDuCompte);
            glCeapap.Insert(commande);

        }
    }
}
