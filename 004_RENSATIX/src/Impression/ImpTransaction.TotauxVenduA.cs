/*
 * Builds the state for printing a transaction and draws the printed page's totals, payments and
 * "sold to" blocks. The PDF constructor copies its print options into fields and labels each
 * detail line that belongs to an ensemble. CalculerTotaux picks one source for the figures: an
 * invoice when idFacture is positive, otherwise the current transaction, registration or
 * multi-transaction, checked in that order. It then draws the subtotal, up to two taxes and the
 * total at fixed coordinates, and for non-quote documents the payment rows and the amount due.
 * Payment rows resume from the compteurPaiement counter on each call and set HasMorePages when
 * rows remain. ImprimerVenduA draws the buyer's name, address, phones and an optional customer
 * name in the top-left block.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Font = System.Drawing.Font;

namespace RENSATIX.Impression
{
    public partial class ImpTransaction : PrintDocument
    {
        public partial class PDF
        {
            /// <summary>
            /// Index of the next payment row to print. A new PDF instance starts it at zero.
            /// </summary>
            private int compteurPaiement = 0;

            public PDF(Entites.Transaction transac, List<Entites.Transaction.Detail> lstDtl, bool affQte, bool affPrix, bool simpleInterLigne, int idConditionVenteUtilise, int idConditionVenteVersoUtilise, int idFact, bool affDtlIns, RENSATIX.Comptabilite.Client.InscriptionClient inscription, bool affDossierClient, Entites.Transaction.MultiTransaction multiTransaction)
            {
                this.transactionEnCours = transac;
                inscriptionEnCours = inscription;
                this.lstDtlEnCours = lstDtl;
                this.afficherQte = affQte;
                this.afficherPrix = affPrix;
                this.simpleInterLigne = simpleInterLigne;
                this.idConditionVenteUtilise = idConditionVenteUtilise;
                this.idConditionVenteVersoUtilise = idConditionVenteVersoUtilise;
                this.idFacture = idFact;
                this.afficherDtlIns = affDtlIns;
                this.afficherDossierClient = affDossierClient;
                this.multiTransaction = multiTransaction;

                // A fresh print run starts at the first page and the first detail line.
                page = 0;
                compteur = 0;

                // Count restarts only when the ensemble id changes. A run of the same id broken by
                // lines without an ensemble keeps counting where it left off.
                int currentEnsembleId = 0;
                int ensembleCount = 0;

                // The labels are written onto the detail objects of the list passed in, so the
                // caller's objects carry them after construction.
                foreach (Entites.Transaction.Detail dtl in lstDtlEnCours)
                {
                    // A null or zero id never switches the current ensemble. A negative id
                    // switches it, but the next test keeps such a line from being labelled.
                    if (dtl.IdTransactionEnsemble.HasValue && dtl.IdTransactionEnsemble.Value != 0 && dtl.IdTransactionEnsemble.Value != currentEnsembleId)
                    {
                        currentEnsembleId = dtl.IdTransactionEnsemble.Value;
                        ensembleCount = 0; // Réinitialiser le compteur pour chaque nouvel ensemble
                    }

                    // Only positive ids get a label. Other details keep whatever
                    // LigneTransactionEnsemble they already had.
                    if (dtl.IdTransactionEnsemble.HasValue && dtl.IdTransactionEnsemble.Value > 0)
                    {
                        ensembleCount++;
                        dtl.LigneTransactionEnsemble = dtl.Ligne.ToString() + "." + ensembleCount.ToString();
                    }
                }
            }

            /// <summary>
            /// Exactly one of the transaction, registration or multi-transaction is normally set.
            /// The printing code tests them in that order.
            /// </summary>
            private Entites.Transaction transactionEnCours;
            private Entites.Transaction.MultiTransaction multiTransaction;
            private List<Entites.Transaction.Detail> lstDtlEnCours;
            private RENSATIX.Comptabilite.Client.InscriptionClient inscriptionEnCours;
            private List<Entites.Transaction.ProfitabiliteDetail> lstProfitabilite;
            private int page;
            private int compteur;
            private int idConditionVenteUtilise;
            private int idConditionVenteVersoUtilise;
            private int idFacture;
            private bool afficherQte;
            private bool afficherPrix;
            private bool simpleInterLigne;
            private bool hasMorePage;
            private bool profitSurProv;
            private bool afficherDtlIns;
            private bool afficherDossierClient;
            /// <summary>
            /// Cleared when payments spill onto another page, a verso template is set and the
            /// printer cannot print duplex.
            /// </summary>
            private bool ImprimerVerso;
            /// <summary>
            /// Leaves every field at its default: null references, zero ids and false flags.
            /// </summary>
            public PDF() { }


            private frmProfitabilite frmProfitabilite = null;
        }

        /// <summary>
        /// Works out subtotal, taxes, total and amount paid, then draws them in the bottom-right
        /// area. Amount text is right-aligned by measuring each string. Payments are drawn a few
        /// rows at a time, and HasMorePages is set on ev when more rows remain. The client argument
        /// is read for its language and receivable, so it must not be null on the paths that use
        /// those.
        /// </summary>
        private void CalculerTotaux(PrintPageEventArgs ev, RENSATIX.Comptabilite.Client client)
        {
            Graphics graph = ev.Graphics;
            Font miniFont = new Font("Segoe UI", 8);
            Font miniFontBold = new Font("Segoe UI", 9, FontStyle.Bold);
            Font ultraMiniFont = new Font("Segoe UI", 7);
            SolidBrush brush = new SolidBrush(Color.Black);
            // Far alignment right-aligns text inside its rectangle. Only the holdback lines pass
            // this format. The other amounts are aligned by measuring.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            // Starts from the struct's default and is filled by whichever branch below applies.
            Entites.GetDatabase.StructTotaux totaux = new Entites.GetDatabase.StructTotaux();
            decimal totalPaye = 0;
            bool afficherDevise = false;
            Devise devis = null;
            RENSATIX.Comptabilite.Recevable recevable = null;

            // Receivable lookup follows the same priority as the totals: transaction, then
            // registration, then the multi-transaction through the client's receivable.
            if (transactionEnCours != null)
                recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, transactionEnCours.IdRecevable);
            else if (inscriptionEnCours != null)
                recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscriptionEnCours.IdRecevable);
            else if (multiTransaction != null)
                recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, client.IdRecevable);

            if (recevable != null)
            {
                Entites.Parametre.Comptabilite comptabilite = new Entites.Parametre.Comptabilite(commande, null, null);
                // When the receivable's currency differs from the accounting default, the TOTAL
                // and amount-due labels gain the currency's ISO code.
                if (comptabilite.IdDeviseDefaut != recevable.IdDevise)
                {
                    afficherDevise = true;
                    devis = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(commande, recevable.IdDevise);
                }
            }

            // An invoice id takes precedence. Its stored subtotal, tax amounts and tax labels are
            // used as they are, with no exemptions re-applied.
            if (idFacture > 0)
            {
                Entites.Transaction.Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                totaux = new Entites.GetDatabase.StructTotaux(facture.SousTotal, facture.Taxe1, facture.Taxe2,
                    facture.LibelleTaxe1, facture.LibelleTaxe2);
                totalPaye = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParFacture(commande, idFacture);

                // Only a positive holdback rate produces a holdback line.
                if (facture.RetenueContractuelle.HasValue && facture.RetenueContractuelle.Value > 0)
                {
                    // If the holdback is not yet applied to the invoice, the eligible amount is
                    // printed. Otherwise the subtotal before holdback is printed.
                    bool isFactureRetenue = Singleton.GetInstance.GetDatabase2.GetFacturation.RetenueAppliquerSurFacture(commande, idFacture);
                    if (!isFactureRetenue)
                    {
                        // Example: subtotal 1000.00 at rate 0.10 gives 100.00. Taxes of 5% and
                        // 9.975% round separately to 5.00 and 9.98, so the line ends with 114.98.
                        decimal montantConstructeur = Math.Round(totaux.soustotal * facture.RetenueContractuelle.Value, 2, MidpointRounding.AwayFromZero);
                        decimal montantConstructeurTaxe = 0;
                        // The tax group is read from the current transaction, registration or
                        // multi-transaction, whichever is set.
                        Taxe.Groupe taxeGroupeConstructeur = null;
                        if (transactionEnCours != null)
                            taxeGroupeConstructeur = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, transactionEnCours.IdTaxeGroupe);
                        else if (inscriptionEnCours != null)
                            taxeGroupeConstructeur = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, inscriptionEnCours.IdTaxeGroupe);
                        else if (multiTransaction != null)
                            taxeGroupeConstructeur = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, multiTransaction.IdGroupeTaxe);

                        // Without a tax group the tax part stays 0 and the line shows only the
                        // holdback amount.
                        if (taxeGroupeConstructeur != null)
                        {
                            foreach (Taxe taxe in taxeGroupeConstructeur.LstTaxes)
                            {
                                montantConstructeurTaxe += Math.Round(montantConstructeur * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                            }
                        }


                        // Language follows the client's setting, not the application's. Only
                        // English and French wording exist.
                        string montantConstructeurTexte;
                        if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                            montantConstructeurTexte = String.Format("Eligible for contractual holdback : {0:C} * {1:P} + {2:C} (tx) = {3}"
                                            , totaux.soustotal, facture.RetenueContractuelle.Value, montantConstructeurTaxe, (montantConstructeur + montantConstructeurTaxe).ToString("C"));
                        else
                            montantConstructeurTexte = String.Format("Admissible à la retenue contractuelle : {0:C} * {1:P} + {2:C} (tx) = {3}"
                                            , totaux.soustotal, facture.RetenueContractuelle.Value, montantConstructeurTaxe, (montantConstructeur + montantConstructeurTaxe).ToString("C"));
                        // Drawn at y 885 and right-aligned to the page width less 52, just above
                        // the subtotal block.
                        graph.DrawString(montantConstructeurTexte, ultraMiniFont, brush,
                            new System.Drawing.Rectangle(0, 885, ev.PageBounds.Width - 52, ultraMiniFont.Height), format);
                    }
                    else
                    {
                        // For multi-transaction invoices the amount comes from the
                        // multi-transaction's holdback detail. Otherwise it comes from the
                        // invoice's holdback detail line.
                        decimal montantRetenueContrac = 0;
                        // Si on est sur une multiTransaction, la retenue n'est pas dans le header mais dans le retenueMontant des details
                        if (facture.IdMultiTransaction > 0)
                        {
                            var dtl = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetRetenueContractuelle(commande, facture.IdMultiTransaction);
                            // Amount = billed quantity × holdback amount per unit. It stays 0 when
                            // there is no detail or no amount.
                            if (dtl != null && dtl.RetenueMontant.HasValue)
                                montantRetenueContrac = dtl.QuantiteFacturer * dtl.RetenueMontant.Value;
                        }
                        else
                        {
                            Entites.Transaction.Detail  dtl = Singleton.GetInstance.GetDatabase2.GetFacturation.GetRetenueParFacture(commande, idFacture);
                            // Amount = quantity sold × price on the holdback line, used only when
                            // the line has a price.
                            if (dtl != null && dtl.Prix.HasValue)
                                montantRetenueContrac = dtl.QteVendue.Value * dtl.Prix.Value;
                        }
                        // A zero amount draws nothing. Otherwise the figure is the subtotal minus
                        // that amount, keeping whatever sign the amount carries.
                        if (montantRetenueContrac != 0)
                        {
                            // On a chargé la retenue contractuelle
                            decimal sousTotalAvantRetenue = totaux.soustotal - montantRetenueContrac;
                            String texteRetenue;
                            if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                                texteRetenue = "* Subtotal before holdback";
                            else
                                texteRetenue = "* Sous-total avant retenue";
                            // The label starts at x 550. The amount is right-aligned in a 128-wide
                            // box ending at x 798, on the same y 885 row.
                            graph.DrawString(texteRetenue, ultraMiniFont, brush, new System.Drawing.Rectangle(550, 885, 300, ultraMiniFont.Height));
                            graph.DrawString(sousTotalAvantRetenue.ToString("C"), ultraMiniFont, brush,
                                new System.Drawing.Rectangle(670, 885, 128, ultraMiniFont.Height), format);
                        }
                    }

                }
            }
            else
            {
                // Without an invoice, a transaction's totals and amount paid come from the
                // database, then tax exemptions are applied.
                if (transactionEnCours != null)
                {
                    totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(commande, transactionEnCours.IdTransaction);
                    totalPaye = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParTransac(commande, transactionEnCours.IdTransaction);

                    //Vérifier si le client est exempté de taxe
                    foreach (RENSATIX.Comptabilite.Client.Exemption exe in Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemptionParClient(commande, transactionEnCours.IdClient))
                    {
                        Taxe taxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exe.IdTaxe);
                        // Exemptions are matched to totals by tax abbreviation. A match zeroes
                        // that tax, and an exempted tax that matches neither label changes
                        // nothing.
                        if (taxe.Abreviation == totaux.libelleTaxe1)
                            totaux.taxe1 = 0;
                        else if (taxe.Abreviation == totaux.libelleTaxe2)
                            totaux.taxe2 = 0;
                    }

                    // Exemptions on the transaction's receivable zero taxes the same way, so
                    // either the client or the receivable can exempt a tax.
                    foreach(RENSATIX.Comptabilite.Recevable.Exemption exe in Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstExemptionParRecevable(commande, transactionEnCours.IdRecevable))
                    {
                        Taxe taxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exe.IdTaxe);
                        if (taxe.Abreviation == totaux.libelleTaxe1)
                            totaux.taxe1 = 0;
                        else if (taxe.Abreviation == totaux.libelleTaxe2)
                            totaux.taxe2 = 0;
                    }

                }
                else if (inscriptionEnCours != null)
                {
                    // For a registration, the totals are rebuilt from its accounting detail lines
                    // instead of being read from stored totals.
                    totalPaye = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParInscription(commande, inscriptionEnCours.IdInscriptionClient);

                    if (recevable == null)
                        recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscriptionEnCours.IdRecevable);

                    // On refait le calcul des totaux ici à partir des détails de l'inscription
                    List<RENSATIX.Comptabilite.Client.InscriptionClient.Detail> lstDtl = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetLstDetailParInscription(commande, inscriptionEnCours.IdInscriptionClient);
                    List<Taxe> lstTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetLstTaxe(commande);
                    decimal totalDebit = 0, totalCredit = 0, taxe1 = 0, taxe2 = 0;
                    // Keyed by tax-collection account and holding at most two accounts. A third
                    // distinct tax account is not added and falls into the subtotal instead.
                    Dictionary<int, decimal> dicMontantPourCptTaxe = new Dictionary<int, decimal>(); // Montant par compte de taxe, à imprimer à coté des taxes
                    foreach (RENSATIX.Comptabilite.Client.InscriptionClient.Detail dtl in lstDtl)
                    {
                        if (dtl.Ordre == 1)
                            continue; // Banque (Dû Client)
                        else if (lstTaxe.Count(t => t.IdComptePercue == dtl.IdCompte) > 0 && (dicMontantPourCptTaxe.ContainsKey(dtl.IdCompte) || dicMontantPourCptTaxe.Count < 2))
                        {
                            if (dicMontantPourCptTaxe.ContainsKey(dtl.IdCompte))
                                dicMontantPourCptTaxe[dtl.IdCompte] += dtl.GetMontant(false);
                            else
                                dicMontantPourCptTaxe.Add(dtl.IdCompte, dtl.GetMontant(false));
                        }
                        else
                        {
                            // Debits and credits are summed separately. Lines that are neither are
                            // ignored.
                            if (dtl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                                totalDebit += dtl.GetMontant(true);
                            else if (dtl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                                totalCredit += dtl.GetMontant(true);
                        }
                    }

                    // Ensuite on calcule le sous total
                    totaux.soustotal = totalCredit - totalDebit;

                    // On va chercher les taxes
                    Taxe.Groupe grpTaxe = null;
                    // The group is loaded only for a positive id. Without one, every tax amount
                    // goes through the ordered fallback below.
                    if (inscriptionEnCours.IdTaxeGroupe > 0)
                        grpTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, inscriptionEnCours.IdTaxeGroupe);

                    // On a un groupe, on peut déterminer le montant en fonction du groupe
                    if (grpTaxe != null)
                    {
                        // A group tax of order 1 feeds taxe1 and one of order 2 feeds taxe2, each
                        // also setting the label.
                        foreach (Taxe t in grpTaxe.LstTaxes)
                        {
                            if (dicMontantPourCptTaxe.ContainsKey(t.IdComptePercue))
                            {
                                if (t.Ordre == 1)
                                {
                                    taxe1 += dicMontantPourCptTaxe[t.IdComptePercue];
                                    totaux.libelleTaxe1 = t.Abreviation;
                                }
                                else if (t.Ordre == 2)
                                {
                                    taxe2 += dicMontantPourCptTaxe[t.IdComptePercue];
                                    totaux.libelleTaxe2 = t.Abreviation;
                                }

                                // A matched account is removed whatever its order. A group tax of
                                // any other order is therefore dropped without being counted.
                                dicMontantPourCptTaxe.Remove(t.IdComptePercue);
                            }
                        }
                    }

                    // Le reste n'appartient a aucun groupe, on les met dans l'ordre
                    int taxe = 1;
                    // Accounts left over are taken in the dictionary's enumeration order. The
                    // first is added to taxe1 and any other to taxe2, on top of amounts the group
                    // step already put there. The label is replaced only when a tax with that
                    // collection account exists.
                    foreach (KeyValuePair<int, decimal> pair in dicMontantPourCptTaxe)
                    {
                        var t = lstTaxe.Find(x => x.IdComptePercue == pair.Key);
                        if (taxe == 1)
                        {
                            taxe1 += pair.Value;
                            if (t != null)
                                totaux.libelleTaxe1 = t.Abreviation;
                        }
                        else
                        {
                            taxe2 += pair.Value;
                            if (t != null)
                                totaux.libelleTaxe2 = t.Abreviation;
                        }
                        taxe++;
                    }

                    // Only now are the computed tax amounts copied into the totals, overriding
                    // nothing else.
                    totaux.taxe1 = taxe1;
                    totaux.taxe2 = taxe2;
                }
                else if (multiTransaction != null)
                {
                    // In transactions mode each line's amount to bill is added as is, and the
                    // billing mode is not read.
                    foreach (Entites.Transaction.MultiTransaction.VMRechercheDetailTransac vm in Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichage(commande, multiTransaction.IdMultiTransaction))
                    {
                        if (multiTransaction.Mode == Entites.Transaction.MultiTransaction.ModeTransaction.transactions)
                        {
                            totaux.soustotal += vm.TotalAFacturer;
                            continue;
                        }

                        var mode = vm.ModeFacturation;
                        if (mode == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            // Discount per unit is rounded first. Example: price 50.00 with
                            // discount 0.10 gives 45.00, and a billed quantity of 3 gives 135.00.
                            decimal prixDtl = vm.Prix - Math.Round(vm.Prix * vm.Escompte, 2, MidpointRounding.AwayFromZero);
                            totaux.soustotal += Math.Round(vm.QuantiteFacturer * prixDtl, 2, MidpointRounding.AwayFromZero);
                        }
                        else if (mode == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // In percentage mode the billed quantity is a percent of the full
                            // line. Example: 10 sold at 45.00 is 450.00, and 25 billed gives 0.25
                            // × 450.00 = 112.50.
                            decimal montantDtl = Math.Round(vm.QuantiteVendue * (vm.Prix - Math.Round(vm.Prix * vm.Escompte, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                            decimal pourcentage = vm.QuantiteFacturer / 100;
                            totaux.soustotal += Math.Round(pourcentage * montantDtl, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    // The tax list is loaded on demand when the group arrived without it.
                    Taxe.Groupe tx_grp = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, multiTransaction.IdGroupeTaxe);
                    if (tx_grp.LstTaxes == null)
                        tx_grp.GetLstTaxe(commande);

                    // Only the first two taxes of the group are used. Each is computed once on the
                    // whole subtotal and rounded. Example: 1000.00 at 5% gives 50.00.
                    for (int x = 0; x < 2; x++)
                    {
                        if (x == 0 && tx_grp.LstTaxes.Count > 0)
                        {
                            totaux.taxe1 = Math.Round(totaux.soustotal * tx_grp.LstTaxes[0].Taux, 2, MidpointRounding.AwayFromZero);
                            totaux.libelleTaxe1 = tx_grp.LstTaxes[0].Abreviation;
                        }
                        else if (x == 1 && tx_grp.LstTaxes.Count > 1)
                        {
                            totaux.taxe2 = Math.Round(totaux.soustotal * tx_grp.LstTaxes[1].Taux, 2, MidpointRounding.AwayFromZero);
                            totaux.libelleTaxe2 = tx_grp.LstTaxes[1].Abreviation;
                        }
                    }

                    //Vérifier si le client est exempté de taxe
                    foreach (RENSATIX.Comptabilite.Client.Exemption exe in Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemptionParClient(commande, multiTransaction.IdClient))
                    {
                        Taxe taxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exe.IdTaxe);
                        if (taxe.Abreviation == totaux.libelleTaxe1)
                            totaux.taxe1 = 0;
                        else if (taxe.Abreviation == totaux.libelleTaxe2)
                            totaux.taxe2 = 0;
                    }
                    foreach (RENSATIX.Comptabilite.Recevable.Exemption exe in Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstExemptionParRecevable(commande, client.IdRecevable))
                    {
                        Taxe taxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exe.IdTaxe);
                        if (taxe.Abreviation == totaux.libelleTaxe1)
                            totaux.taxe1 = 0;
                        else if (taxe.Abreviation == totaux.libelleTaxe2)
                            totaux.taxe2 = 0;
                    }
                }
            }

            int x_pos = 0;

            #region "SOUS-TOTAL/SUB TOTAL"

            graph.DrawString("SOUS-TOTAL/SUB TOTAL", miniFont, brush,
                new System.Drawing.Rectangle(550, 905, 300, miniFont.Height));
            // Amounts are right-aligned by hand: a string 60 wide gives x_pos 50 and is drawn from
            // x 740, so every amount ends at x 800.
            SizeF sizeF = graph.MeasureString(totaux.soustotal.ToString("C"), miniFont);
            x_pos = Convert.ToInt32(110 - sizeF.Width);
            graph.DrawString(totaux.soustotal.ToString("C"), miniFont, brush,
                new System.Drawing.Rectangle(690 + x_pos, 905, 200, miniFont.Height));

            #endregion

            // The first tax row is always drawn, even when its label or amount is empty.
            graph.DrawString(totaux.libelleTaxe1, miniFont, brush,
                new System.Drawing.Rectangle(550, 905 + (miniFont.Height), 220, miniFont.Height));
            sizeF = graph.MeasureString(totaux.taxe1.ToString("C"), miniFont);
            x_pos = 110 - Convert.ToInt32(sizeF.Width);
            graph.DrawString(totaux.taxe1.ToString("C"), miniFont, brush,
                new System.Drawing.Rectangle(690 + x_pos, 905 + (miniFont.Height), 200, miniFont.Height));

            // The second tax row is skipped when its label is the empty string. The TOTAL row
            // still sits on the third row below the subtotal, leaving that row blank.
            if (totaux.libelleTaxe2 != "")
            {
                graph.DrawString(totaux.libelleTaxe2, miniFont, brush,
                    new System.Drawing.Rectangle(550, 905 + (miniFont.Height * 2), 220, miniFont.Height));
                sizeF = graph.MeasureString(totaux.taxe2.ToString("C"), miniFont);
                x_pos = 110 - Convert.ToInt32(sizeF.Width);
                graph.DrawString(totaux.taxe2.ToString("C"), miniFont, brush,
                    new System.Drawing.Rectangle(690 + x_pos, 905 + (miniFont.Height * 2), 200, miniFont.Height));
            }

            #region "TOTAL"

            // Tax amounts already zeroed by exemptions add nothing here.
            decimal total = totaux.soustotal + totaux.taxe1 + totaux.taxe2;
            // Reading devis.IsoCode is safe because afficherDevise is set only together with
            // devis.
            graph.DrawString(afficherDevise == true ? "TOTAL (" + devis.IsoCode + ")" : "TOTAL", miniFont, brush,
                new System.Drawing.Rectangle(550, 905 + (miniFont.Height * 3), 220, miniFont.Height));
            sizeF = graph.MeasureString(total.ToString("C"), miniFont);
            x_pos = 110 - Convert.ToInt32(sizeF.Width);
            graph.DrawString(total.ToString("C"), miniFont, brush,
                new System.Drawing.Rectangle(690 + x_pos, 905 + (miniFont.Height * 3), 200, miniFont.Height));

            #endregion

            #region "PAIEMENTS"
            // On affiche type de paiement/date de paiement/montant si la transaction n'est pas une soumission ou si c'est une inscription
            if ((transactionEnCours != null && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission) || inscriptionEnCours != null)
            {
                // Payment rows start one blank row below TOTAL.
                int y_pos = 905 + (miniFont.Height * 5);
                List<Entites.Transaction.Paiement> lsPaiement = new List<Entites.Transaction.Paiement>();
                // Payments follow the same source priority as the totals: invoice, then
                // transaction, then registration.
                if (idFacture > 0)
                    lsPaiement = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParFacture(commande, idFacture);
                else if (transactionEnCours != null)
                    lsPaiement = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParTransac(commande, transactionEnCours.IdTransaction);
                else if (inscriptionEnCours != null)
                    lsPaiement = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParInscriptionClient(commande, inscriptionEnCours.IdInscriptionClient);

                // On cherche le plus long type de paiement pour avoir la longueur required
                string plusLong = string.Empty;
                // The widest payment-mode name is measured so the date column starts right after
                // it on every row.
                foreach (Entites.Transaction.Paiement paie in lsPaiement)
                {
                    string texte = String.Empty;
                    RENSATIX.Comptabilite.ModePaiement mode = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(commande, paie.IdModePaiement);
                    if (mode != null)
                        texte = mode.Nom;
                    if (texte.Length > plusLong.Length)
                        plusLong = texte;
                }

                // On ajuste le placement
                SizeF taillePlusLong = graph.MeasureString(plusLong, ultraMiniFont);

                // Counts the rows drawn by this call only, while compteurPaiement carries over
                // between pages.
                int maxArticleAfficheACePaiement = 0;
                hasMorePayments = false;
                // Printing resumes at the first payment not yet drawn by an earlier call.
                while (compteurPaiement < lsPaiement.Count)
                {

                    String texte = String.Empty;
                    RENSATIX.Comptabilite.ModePaiement mode = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(commande, lsPaiement[compteurPaiement].IdModePaiement);
                    if (mode != null)
                        texte = mode.Nom;

                    // Mode names are drawn in lowercase. A missing mode leaves the name empty but
                    // still draws the date and amount.
                    graph.DrawString(texte.ToLowerInvariant(), ultraMiniFont, brush,
                        new System.Drawing.Rectangle(550, y_pos, 220, ultraMiniFont.Height));
                    graph.DrawString("  " + lsPaiement[compteurPaiement].Date.ToShortDateString(), ultraMiniFont, brush,
                        new System.Drawing.Rectangle(550 + Convert.ToInt32(taillePlusLong.Width), y_pos, 220, ultraMiniFont.Height));
                    sizeF = graph.MeasureString(lsPaiement[compteurPaiement].Montant.ToString("C"), ultraMiniFont);
                    x_pos = 110 - Convert.ToInt32(sizeF.Width);
                    graph.DrawString(lsPaiement[compteurPaiement].Montant.ToString("C"), ultraMiniFont, brush,
                        new System.Drawing.Rectangle(690 + x_pos, y_pos, 200, ultraMiniFont.Height));

                    y_pos += ultraMiniFont.Height;
                    compteurPaiement++;
                    maxArticleAfficheACePaiement++;
                    // Stops once both counters pass 3 and payments remain, so each call draws at
                    // most four rows. Example: with 6 payments, the first page draws rows 0 to 3
                    // and the next draws 4 and 5.
                    if (compteurPaiement > 3 && maxArticleAfficheACePaiement > 3 && compteurPaiement < lsPaiement.Count)
                    {
                        ev.HasMorePages = true;
                        // When a verso template is set but the printer cannot print duplex, the
                        // verso is switched off for the pages that follow.
                        if (idConditionVenteVersoUtilise > 0 && PrinterSettings.CanDuplex == false)
                            ImprimerVerso = false;
                        hasMorePayments = true;
                        break;
                    }
                }

                // Maintenant on calcule les écarts de caisse à ajouter à la liste
                if (idFacture > 0 && !hasMorePayments)
                {
                    foreach (Entites.Transaction.Paiement paie in Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstEcartDeCaissePourAffichageParFacture(commande, idFacture))
                    {
                        // These rows take the mode name in English or French from
                        // Langue.IsAnglais(), not from the client's language, and advance the same
                        // counters as payments.
                        graph.DrawString((Langue.IsAnglais() ? paie.ModePaiementAn : paie.ModePaiementFr).ToLowerInvariant(), ultraMiniFont, brush,
                        new System.Drawing.Rectangle(550, y_pos, 220, ultraMiniFont.Height));
                        graph.DrawString("  " + paie.Date.ToShortDateString(), ultraMiniFont, brush,
                            new System.Drawing.Rectangle(550 + Convert.ToInt32(taillePlusLong.Width), y_pos, 220, ultraMiniFont.Height));
                        sizeF = graph.MeasureString(paie.Montant.ToString("C"), ultraMiniFont);
                        x_pos = 110 - Convert.ToInt32(sizeF.Width);
                        graph.DrawString(paie.Montant.ToString("C"), ultraMiniFont, brush,
                            new System.Drawing.Rectangle(690 + x_pos, y_pos, 200, ultraMiniFont.Height));

                        y_pos += ultraMiniFont.Height;
                        compteurPaiement++;
                        maxArticleAfficheACePaiement++;
                        if (compteurPaiement > 4 && maxArticleAfficheACePaiement > 4 && compteurPaiement < lsPaiement.Count)
                        {
                            ev.HasMorePages = true;
                            if (idConditionVenteVersoUtilise > 0 && PrinterSettings.CanDuplex == false)
                                ImprimerVerso = false;
                            hasMorePayments = true;
                            break;
                        }
                    }
                }

                // The amount due is placed at a fixed height (line 9), or just below the last
                // payment row when the rows reach that height.
                decimal montantAPayer = total - totalPaye;
                // With a line height of 13, the fixed position is 900 + 117 = 1017. If the rows
                // already reached 1030, the amount due is drawn at 1030.
                int yAPayer = Math.Max(900 + (miniFont.Height * 9), y_pos);

                #region "TOTAL DÛ/DUE"

                // Drawn in bold, with the ISO code when the receivable's currency is not the
                // default.
                graph.DrawString(afficherDevise == true ? "À PAYER/DUE (" + devis.IsoCode + ")" : "À PAYER/DUE", miniFontBold, brush,
                    new System.Drawing.Rectangle(550, yAPayer, 220, miniFontBold.Height));
                sizeF = graph.MeasureString(montantAPayer.ToString("C"), miniFontBold);
                x_pos = 110 - Convert.ToInt32(sizeF.Width);
                graph.DrawString(montantAPayer.ToString("C"), miniFontBold, brush,
                    new System.Drawing.Rectangle(690 + x_pos, yAPayer, 200, miniFontBold.Height));

                #endregion

            }
            else if (transactionEnCours != null && transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
            {
                // Pas de section paiement pour une soumission
            }
            #endregion

        }

        /// <summary>
        /// Draws the heading, name, address, city line and phone numbers at x 50 starting from y
        /// 155, one font height per row. When client is given, the phone list is shortened and a
        /// customer line is added on row 6.
        /// </summary>
        private void ImprimerVenduA(Graphics graph, RENSATIX.Comptabilite.Client venduA, RENSATIX.Comptabilite.Client client, Font miniFont, SolidBrush brush, Entites.Transaction.TypeDeTransaction type_transaction)
        {
            #region "Vendu à\Sold to"

            List<RENSATIX.Comptabilite.Client.Telephone> lstTel = Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(commande, venduA.IdClient);
            // One slot per phone. A phone type outside the four cases leaves its slot null.
            String[] telephone = new String[lstTel.Count];
            bool ret = false;
            for (int i = 0; i < lstTel.Count; i++)
            {
                switch (lstTel[i].TypeTelephone)
                {
                    case Entites.Parametre.TypeTelephone.fax:
                        telephone[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTel[i].Numero, ref ret);
                        break;
                    case Entites.Parametre.TypeTelephone.cellulaire:
                        telephone[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTel[i].Numero, ref ret);
                        break;
                    case Entites.Parametre.TypeTelephone.telephone:
                        telephone[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTel[i].Numero, ref ret);
                        break;
                    case Entites.Parametre.TypeTelephone.pagette:
                        telephone[i] = "Pagette/Pager : " + Methodes.formatTelephone(lstTel[i].Numero, ref ret);
                        break;
                }
            }

            // A company shows only its name. Any other client type shows first name and last name.
            string nomvenduA = (venduA.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                            ? venduA.Nom
                                            : venduA.Prenom + " " + venduA.Nom);

            // Invoices say "invoiced to". Every other document type says "sold to".
            graph.DrawString(type_transaction == Entites.Transaction.TypeDeTransaction.facture ? "FACTURÉ À/INVOICED TO" : "VENDU À/SOLD TO : ", miniFont, brush,
            new System.Drawing.Rectangle(35, 155, 340, miniFont.Height));
            graph.DrawString(nomvenduA, miniFont, brush,
            new System.Drawing.Rectangle(50, Convert.ToInt32(155 + (miniFont.GetHeight() * 1)), 365, Convert.ToInt32(miniFont.GetHeight() * 1)));
            graph.DrawString(venduA.Adresse, miniFont, brush,
            new System.Drawing.Rectangle(50, Convert.ToInt32(155 + (miniFont.GetHeight() * 2)), 365, Convert.ToInt32(miniFont.GetHeight() * 2)));
            // City, province name looked up by id, and postal code share the third row below the
            // heading.
            graph.DrawString(venduA.Ville + " (" + Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, venduA.IdProvince) + "), "
                + venduA.CodePostal, miniFont, brush,
            new System.Drawing.Rectangle(50, Convert.ToInt32(155 + (miniFont.GetHeight() * 3)), 365, Convert.ToInt32(miniFont.GetHeight() * 3)));
            // Phones use rows 4 and up. Without a customer, up to three are drawn. With one, only
            // two are drawn so that row 6 stays free for the customer line.
            for (int i = 0; i < telephone.Length; i++)
            {
                if (client == null)
                {
                    if (i > 2)
                    {
                        break;
                    }
                }
                else
                {
                    if (i > 1)
                    {
                        break;
                    }
                }
                graph.DrawString(telephone[i], miniFont, brush,
                    new System.Drawing.Rectangle(50, Convert.ToInt32(155 + (miniFont.GetHeight() * (i + 4))), 340, miniFont.Height));
            }

            if (client != null)
            {
                string nomClient = (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie
                                            ? client.Nom
                                            : client.Prenom + " " + client.Nom);
                // The customer line sits on row 6, and the name is passed through
                // Methodes.ToLowerFirstLetterCapitalize before drawing.
                graph.DrawString("Client/Customer : " + Methodes.ToLowerFirstLetterCapitalize(nomClient), miniFont, brush,
                    new System.Drawing.Rectangle(50, Convert.ToInt32(155 + (miniFont.GetHeight() * 6)), 365, Convert.ToInt32(miniFont.GetHeight() * 2)));
            }
            #endregion
        }
    }
}
