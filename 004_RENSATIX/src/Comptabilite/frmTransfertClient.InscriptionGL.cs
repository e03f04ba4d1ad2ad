using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.ListView.Columns;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.TransfertClient;
using static RENSATIX.Comptabilite.EcritureComptable;
using Paiement = RENSATIX.Comptabilite.Client.TransfertClient.Paiement;
namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertClient : QRibbonForm
    {
#if false // déjà déclaré dans frmTransfertClient.DelaiValidation.cs
        private static int VALIDATION_DELAY;
#endif
        /// <summary>
        /// Posts one pending entry to the general ledger through the given command, based on its
        /// module. idFact and idClient are returned for the caller. idClient stays unchanged for
        /// ecartCaisse, and idFact is only set for transaction.
        /// </summary>
        private void InscrireAuGL(MySqlConnector.MySqlCommand commande, InscriptionGL ins, ref int? idFact, ref int idClient)
        {
            switch (ins.ModuleClient)
            {
                case InscriptionGL.Module.transaction:
                    InscriptionClient inscriptionClient = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParId(commande, ins.IdInscription);
                    idFact = inscriptionClient.IdFacture;
                    idClient = inscriptionClient.IdClient;
                    inscriptionClient.InscrireAuGL(commande);
                    // For an invoice with a seller flagged EstEquipe, the split between team
                    // members is written once per invoice number. RepartitionExiste stops
                    // duplicates across calls and across several transactions of the same invoice.
                    if (idFact.HasValue)
                    {
                        List<Entites.Transaction> trans = new List<Entites.Transaction>();
                        Entites.Transaction.Facture factureParId = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFact.Value);
                        // A single IdTransaction takes priority over IdMultiTransaction. When
                        // neither is positive, no split is written.
                        if (factureParId.IdTransaction > 0)
                            trans.Add(Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, factureParId.IdTransaction));
                        else if (factureParId.IdMultiTransaction > 0)
                            trans.AddRange(Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionsParIdMultiTransaction(commande, factureParId.IdMultiTransaction));
                        foreach (Entites.Transaction tr in trans)
                        {
                            Usager usagerParId = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, tr.IdUsagerVendeur);
                            if (usagerParId.EstEquipe && !Singleton.GetInstance.GetDatabase2.GetEquipe.RepartitionExiste(commande, factureParId.Numero))
                            {
                                foreach (Equipe equipe in Singleton.GetInstance.GetDatabase2.GetEquipe.GetLstMembres(commande, usagerParId.Id))
                                    new repartition()
                                    {
                                        NoFacture = factureParId.Numero,
                                        IdVendeur = equipe.IdVendeur,
                                        Participation = equipe.Participation,
                                        Taux = Singleton.GetInstance.GetDatabase2.GetUsager.GetTauxParUsager(commande, equipe.IdVendeur)
                                    }.Nouveau(commande);
                            }
                        }
                        break;
                    }
                    break;
                case InscriptionGL.Module.paiementEtEscomptePaiement:
                    Entites.Transaction.Paiement paiementParId = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetPaiementParId(commande, ins.IdInscription);
                    idClient = paiementParId.IdClient;
                    paiementParId.InscrireAuGL(commande);
                    break;
                case InscriptionGL.Module.echantillon:
                    Entites.Echantillons echantillonParId = Singleton.GetInstance.GetDatabase2.GetEchantillon.GetEchantillonParId(commande, ins.IdInscription);
                    Entites.Echantillons.Paiement depotParIdEchan = Singleton.GetInstance.GetDatabase2.GetEchantillon.GetDepotParIdEchan(commande, ins.IdInscription);
                    idClient = echantillonParId.IdClient;
                    depotParIdEchan.InscrireAuGL(commande);
                    break;
                case InscriptionGL.Module.reglementDepot:
                    // IdReglement.Value throws when IdReglement is null, so settlement entries
                    // must always carry one.
                    Entites.Transaction.ReglementDepot reglementParId = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetReglementParId(commande, ins.IdReglement.Value);
                    idClient = reglementParId.IdClient;
                    reglementParId.InscrireAuGL(commande);
                    break;
                case InscriptionGL.Module.reglementEchantillon:
                    Entites.Echantillons echantillonParId1 = Singleton.GetInstance.GetDatabase2.GetEchantillon.GetEchantillonParId(commande, ins.IdInscription);
                    Entites.Echantillons.Reglement reglementParId1 = Singleton.GetInstance.GetDatabase2.GetEchantillon.GetReglementParId(commande, ins.IdReglement.Value);
                    idClient = echantillonParId1.IdClient;
                    reglementParId1.InscrireAuGL(commande);
                    break;
                case InscriptionGL.Module.ecartCaisse:
                    EcartCaisse ecartCaisse = Singleton.GetInstance.GetDatabase2.GetEcartCaisse.GetEcartCaisse(commande, ins.IdInscription);
                    ecartCaisse.InscrireAuGL(commande);
                    break;
            }
        }
        private void AjouterTotauxPaiement()
        {
            // For each receivable this inserts a header above its lines, then below them a Payment
            // total, a Deposit total and one total per payment method. Each group is enumerated
            // from lstPaiements while the list grows, and GroupBy buffers the whole source on the
            // first MoveNext, so later inserts do not change the groups. The inserted lines carry
            // the same IdRecevable as the group (or the default one), so headers and totals from
            // earlier groups are not picked up by the TypeLigne.detail filters.
            using (IEnumerator<IGrouping<int, Paiement>> groupesRecevable = lstPaiements.GroupBy(p => p.IdRecevable).GetEnumerator())
            {
                while (groupesRecevable.MoveNext())
                {
                    IGrouping<int, Paiement> pair = groupesRecevable.Current;
                    // Captured before any insert, so the header lands at the position of the
                    // group's first line. Groups follow first-appearance order, and each later
                    // group's lines are found again with IndexOf after the earlier inserts have
                    // moved them.
                    int index1 = lstPaiements.IndexOf(pair.ToList()[0]);

                    Paiement pmt = new Paiement {
                        Montant = 0.0m,
                        Escompte = new decimal?(0M),
                        Recevable = pair.ToList()[0].Recevable,
                        TypeDeLigne = Paiement.TypeLigne.entete
                    };
                    // Sums every detail line of this receivable into the header. Escompte becomes
                    // null as soon as one detail has a null Escompte and stays null for the rest
                    // of the group, because the lifted addition only keeps a value when both
                    // operands have one.
                    lstPaiements.FindAll(dtl => dtl.TypeDeLigne == Paiement.TypeLigne.detail && dtl.IdRecevable == pair.Key).ForEach(dtl =>
                    {
                        pmt.Montant += dtl.Montant;
                        Paiement paiement1 = pmt;
                        decimal? escompte1 = paiement1.Escompte;
                        decimal? escompte2 = dtl.Escompte;
                        decimal? nullable;
                        if ((escompte1.HasValue & escompte2.HasValue))
                            nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                        else
                            nullable = new decimal?();

                        paiement1.Escompte = nullable;
                    });
                    lstPaiements.Insert(index1, pmt);
                    // Searched again after the header insert, so the position includes the header.
                    // The last line of the group gets the thick divider, and the totals go
                    // directly under it.
                    int index2 = lstPaiements.IndexOf(pair.ToList().Last()) + 1;
                    lstPaiements[index2 - 1].DividerHeight = 3;
                    Paiement paiement2 = new Paiement();
                    paiement2.Montant = 0.0m;
                    paiement2.Escompte = 0.0m;
                    paiement2.NomClient = Langue.IsAnglais() ? "Payment" : "Paiement";
                    paiement2.TypeDeLigne = Paiement.TypeLigne.autre;
                    Paiement totalPmt = paiement2;

                    // Payment and refund lines count together here. A null TypePaiement is read as
                    // the enum default through GetValueOrDefault, so it can fall into this total
                    // depending on that default.
                    lstPaiements.FindAll(dtl => (dtl.TypeDeLigne == Paiement.TypeLigne.detail && dtl.IdRecevable == pair.Key) && (dtl.TypePaiement.GetValueOrDefault() == Entites.Transaction.Paiement.Type.paiement || dtl.TypePaiement.GetValueOrDefault() == Entites.Transaction.Paiement.Type.remboursement)).ForEach(dtl =>
                    {
                        totalPmt.Montant += dtl.Montant;
                        Paiement paiement3 = totalPmt;
                        decimal? escompte1 = paiement3.Escompte;
                        decimal? escompte2 = dtl.Escompte;
                        decimal? nullable;
                        if ((escompte1.HasValue & escompte2.HasValue))
                            nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                        else
                            nullable = new decimal?();

                        paiement3.Escompte = nullable;
                    });

                    // After this insert, index2 is moved on by one so the Deposit total comes
                    // right after the Payment total.
                    lstPaiements.Insert(index2, totalPmt);
                    ++index2;
                    Paiement paiement4 = new Paiement();
                    paiement4.Montant = 0.0m;
                    paiement4.Escompte = 0.0m;
                    paiement4.NomClient = Langue.IsAnglais() ? "Deposit" : "Dépôt";
                    paiement4.TypeDeLigne = Paiement.TypeLigne.autre;
                    paiement4.DividerHeight = 3;
                    Paiement totalDepot = paiement4;
                    // Here the nullable comparison is lifted, so a line with a null TypePaiement
                    // never counts as a deposit, even though the Payment filter above treats null
                    // as the default value.
                    lstPaiements.FindAll(dtl => dtl.TypeDeLigne == Paiement.TypeLigne.detail && dtl.IdRecevable == pair.Key && dtl.TypePaiement == Entites.Transaction.Paiement.Type.depot).ForEach(dtl =>
                    {
                        totalDepot.Montant += dtl.Montant;
                        Paiement paiement3 = totalDepot;
                        decimal? escompte1 = paiement3.Escompte;
                        decimal? escompte2 = dtl.Escompte;
                        decimal? nullable;
                        if ((escompte1.HasValue & escompte2.HasValue))
                            nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                        else
                            nullable = new decimal?();

                        paiement3.Escompte = nullable;
                    });
                    lstPaiements.Insert(index2, totalDepot);

                    // The grouping runs on the snapshot pair.ToList(), which holds only the
                    // original lines. Each method total is placed one row further down, so the
                    // methods appear in first-seen order after the Deposit total.
                    foreach (IGrouping<int, Paiement> mp in pair.ToList().GroupBy(p => p.IdModePaiement))
                    {
                        ++index2;
                        Paiement paiement3 = new Paiement();
                        paiement3.Montant = 0.0m;
                        paiement3.Escompte = 0.0m;
                        paiement3.NomClient = mp.ToList()[0].ModePaiement;
                        paiement3.TypeDeLigne = Paiement.TypeLigne.autre;
                        Paiement mpPmt = paiement3;
                        lstPaiements.FindAll(dtl => dtl.TypeDeLigne == Paiement.TypeLigne.detail && dtl.IdRecevable == pair.Key && dtl.IdModePaiement == mp.Key).ForEach(dtl =>
                        {
                            mpPmt.Montant += dtl.Montant;
                            Paiement paiement5 = mpPmt;
                            decimal? escompte1 = paiement5.Escompte;
                            decimal? escompte2 = dtl.Escompte;
                            decimal? nullable;
                            if ((escompte1.HasValue & escompte2.HasValue))
                                nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                            else
                                nullable = new decimal?();

                            paiement5.Escompte = nullable;
                        });
                        lstPaiements.Insert(index2, mpPmt);
                    }
                }
            }
        }

        /// <summary>
        /// This works like AjouterTotauxPaiement, but groups by receivable and then by DatePaye.
        /// The group key and the sums both use the day part (.Date), so all times on the same day
        /// form one group.
        /// </summary>
        private void AjouterTotauxPaiementParJour()
        {
            IEnumerable<IGrouping<int, Paiement>> groupings = lstPaiements.GroupBy(p => p.IdRecevable);
            using (IEnumerator<IGrouping<int, Paiement>> groupesRecevable = groupings.GetEnumerator())
            {
                while (groupesRecevable.MoveNext())
                {
                    IGrouping<int, Paiement> rec = groupesRecevable.Current;
                    IEnumerable<IGrouping<DateTime, Paiement>> source1 = rec.GroupBy(p => p.DatePaye.Date);
                    using (IEnumerator<IGrouping<DateTime, Paiement>> groupesJour = source1.GetEnumerator())
                    {
                        while (groupesJour.MoveNext())
                        {
                            IGrouping<DateTime, Paiement> pair = groupesJour.Current;
                            // Taken from the day group's first line after earlier inserts, so it
                            // always points to the current position.
                            int index1 = lstPaiements.IndexOf(pair.ToList()[0]);

                            Paiement pmt = new Paiement {
                                Montant = 0.0m,
                                Escompte = new decimal?(0M),
                                Recevable = pair.ToList()[0].Recevable,
                                TypeDeLigne = Paiement.TypeLigne.entete
                            };
                            lstPaiements.FindAll(dtl => dtl.TypeDeLigne == Paiement.TypeLigne.detail && dtl.IdRecevable == rec.Key && dtl.DatePaye.Date == pair.Key.Date).ForEach(dtl =>
                            {
                                pmt.Montant += dtl.Montant;
                                Paiement paiement = pmt;
                                decimal? escompte1 = paiement.Escompte;
                                decimal? escompte2 = dtl.Escompte;
                                decimal? nullable;
                                if ((escompte1.HasValue & escompte2.HasValue))
                                    nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                                else
                                    nullable = new decimal?();

                                paiement.Escompte = nullable;
                            });
                            lstPaiements.Insert(index1, pmt);
                            // Same layout as the per-receivable totals: the header goes above, and
                            // the Payment, Deposit and per-method lines go under the last line of
                            // the day.
                            int index2 = lstPaiements.IndexOf(pair.ToList().Last()) + 1;
                            lstPaiements[index2 - 1].DividerHeight = 3;
                            Paiement paiement1 = new Paiement();
                            paiement1.Montant = 0.0m;
                            paiement1.Escompte = 0.0m;
                            paiement1.NomClient = Langue.IsAnglais() ? "Payment" : "Paiement";
                            paiement1.TypeDeLigne = Paiement.TypeLigne.autre;
                            Paiement totalPmt = paiement1;
                            lstPaiements.FindAll(dtl => dtl.TypeDeLigne == Paiement.TypeLigne.detail 
                            && dtl.IdRecevable == rec.Key 
                            && dtl.DatePaye.Date == pair.Key.Date
                            && (dtl.TypePaiement.GetValueOrDefault() == Entites.Transaction.Paiement.Type.paiement || dtl.TypePaiement.GetValueOrDefault() == Entites.Transaction.Paiement.Type.remboursement)).ForEach(dtl =>
                            {
                                totalPmt.Montant += dtl.Montant;
                                Paiement paiement2 = totalPmt;
                                decimal? escompte1 = paiement2.Escompte;
                                decimal? escompte2 = dtl.Escompte;
                                decimal? nullable;
                                if ((escompte1.HasValue & escompte2.HasValue))
                                    nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                                else
                                    nullable = new decimal?();

                                paiement2.Escompte = nullable;
                            });
                            lstPaiements.Insert(index2, totalPmt);
                            ++index2;
                            Paiement paiement3 = new Paiement();
                            paiement3.Montant = 0.0m;
                            paiement3.Escompte = 0.0m;
                            paiement3.NomClient = Langue.IsAnglais() ? "Deposit" : "Dépôt";
                            paiement3.TypeDeLigne = Paiement.TypeLigne.autre;
                            paiement3.DividerHeight = 3;
                            Paiement totalDepot = paiement3;
                            lstPaiements.FindAll(dtl => dtl.TypeDeLigne == Paiement.TypeLigne.detail 
                            && dtl.IdRecevable == rec.Key 
                            && dtl.DatePaye.Date == pair.Key.Date
                            && dtl.TypePaiement == Entites.Transaction.Paiement.Type.depot).ForEach(dtl =>
                            {
                                totalDepot.Montant += dtl.Montant;
                                Paiement paiement2 = totalDepot;
                                decimal? escompte1 = paiement2.Escompte;
                                decimal? escompte2 = dtl.Escompte;
                                decimal? nullable;
                                if ((escompte1.HasValue & escompte2.HasValue))
                                    nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                                else
                                    nullable = new decimal?();

                                paiement2.Escompte = nullable;
                            });
                            lstPaiements.Insert(index2, totalDepot);
                            // Built from the snapshot, so the header and totals inserted above
                            // never show up as a payment method.
                            IEnumerable<IGrouping<int, Paiement>> source2 = pair.ToList().GroupBy(p => p.IdModePaiement);
                            using (IEnumerator<IGrouping<int, Paiement>> groupesModePaiement = source2.GetEnumerator())
                            {
                                while (groupesModePaiement.MoveNext())
                                {
                                    IGrouping<int, Paiement> mp = groupesModePaiement.Current;
                                    ++index2;
                                    Paiement paiement2 = new Paiement();
                                    paiement2.Montant = 0.0m;
                                    paiement2.Escompte = 0.0m;
                                    paiement2.NomClient = mp.ToList()[0].ModePaiement;
                                    paiement2.TypeDeLigne = Paiement.TypeLigne.autre;
                                    Paiement mpPmt = paiement2;
                                    lstPaiements.FindAll(dtl => dtl.TypeDeLigne == Paiement.TypeLigne.detail && dtl.IdRecevable == rec.Key && dtl.DatePaye.Date == pair.Key.Date && dtl.IdModePaiement == mp.Key).ForEach(dtl =>
                                    {
                                        mpPmt.Montant += dtl.Montant;
                                        Paiement paiement4 = mpPmt;
                                        decimal? escompte1 = paiement4.Escompte;
                                        decimal? escompte2 = dtl.Escompte;
                                        decimal? nullable;
                                        if ((escompte1.HasValue & escompte2.HasValue))
                                            nullable = new decimal? (escompte1.GetValueOrDefault() + escompte2.GetValueOrDefault());
                                        else
                                            nullable = new decimal?();

                                        paiement4.Escompte = nullable;
                                    });
                                    lstPaiements.Insert(index2, mpPmt);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a Tab jump from each currency or user field straight to its receivable combo, and
        /// Shift+Tab back. Every other case goes to the default tab order.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (forward)
            {
                if (cmbDeviseLstFactures.Focused)
                {
                    cmbRecevableLstFactures.Focus();
                    return true;
                }
                if (cmbDeviseJournalVente.Focused)
                {
                    cmbRecevableJournalVente.Focus();
                    return true;
                }
                if (txtUsagerLstPaiements.Focused)
                {
                    cmbRecevableLstPaiements.Focus();
                    return true;
                }
                if (cmbDeviseInscription.Focused)
                {
                    cmbRecevableInscription.Focus();
                    return true;
                }
            }
            else
            {
                if (cmbRecevableLstFactures.Focused)
                {
                    cmbDeviseLstFactures.Focus();
                    return true;
                }
                if (cmbRecevableJournalVente.Focused)
                {
                    cmbDeviseJournalVente.Focus();
                    return true;
                }
                if (cmbRecevableLstPaiements.Focused)
                {
                    txtUsagerLstPaiements.Focus();
                    return true;
                }
                if (cmbRecevableInscription.Focused)
                {
                    cmbDeviseInscription.Focus();
                    return true;
                }
            }
            return base.ProcessTabKey(forward);
        }
        /// <summary>
        /// Fires once after typing stops. The timer is disposed before the refresh so a period tick
        /// cannot start a second one.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            if (this.IsDisposed || !this.IsHandleCreated) return;
            // The timer callback runs on a thread-pool thread, so the table refresh goes through
            // Invoke to reach the UI thread. Only the table of the selected tab is refilled.
            this.Invoke(new Action(() =>
            {
                if (customTabCtrl1.SelectedTab == tabInscriptions)
                    RemplirTblInscription(true);
                else if (customTabCtrl1.SelectedTab == tabJournalVentes)
                    RemplirTblJournalVente(true);
                else if (customTabCtrl1.SelectedTab == tabPaiements)
                    RemplirTblPaiement(true);
                else if (customTabCtrl1.SelectedTab == tabInscriptionsGL)
                    RemplirTblInscriptionGL(true);
            }));
        }

        /// <summary>
        /// Restarts the delay on every keystroke, so the refresh happens VALIDATION_DELAY ms after
        /// the last change. Changes made in code, where the control does not have focus, are
        /// ignored.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (!control.ContainsFocus)
                return;

            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Adds text to description, one part for each distinct module in lst, separated by ", ".
        /// The wording follows ins and not the group, so every part is based on the same entry's
        /// type.
        /// </summary>
        private void FillDescription(List<InscriptionGL> lst, ref string description, InscriptionGL ins, Recevable recevable)
        {
            foreach (IGrouping<InscriptionGL.Module, InscriptionGL> grouping in lst.GroupBy(g => g.ModuleClient))
            {
                if (!string.IsNullOrWhiteSpace(description))
                    description += ", ";
                switch (grouping.Key)
                {
                    case InscriptionGL.Module.transaction:
                        if (ins.TypeInscriptionAff == TypeInscription.facture)
                        {
                            if (!string.IsNullOrWhiteSpace(ins.Facture))
                                description = description + (Langue.IsAnglais() ? "Customer Invoice" : "Facture client") + " # " + ins.Facture + (Langue.IsAnglais() ? ", Entry # " : ", Inscription");
                            else
                                description += (Langue.IsAnglais() ? "Customer Invoice" : "Facture client");
                        }
                        else if (ins.TypeInscriptionAff == TypeInscription.credit)
                        {
                            if (!string.IsNullOrWhiteSpace(ins.Facture))
                                description = description + (Langue.IsAnglais() ? "Customer Credit" : "Crédit client") + " # " + ins.Facture + (Langue.IsAnglais() ? ", Entry # " : ", Inscription");
                            else
                                description += (Langue.IsAnglais() ? "Customer Credit" : "Crédit client");
                        }
                        else if (ins.TypeInscriptionAff == TypeInscription.ajustement)
                            description += (Langue.IsAnglais() ? "Customer Adjustment" : "Ajustement client");
                        break;
                    case InscriptionGL.Module.paiementEtEscomptePaiement:
                        if (ins.TypeInscriptionAff == TypeInscription.depot)
                            description += (Langue.IsAnglais() ? "Customer Deposit" : "Dépôt client");
                        else if (ins.TypeInscriptionAff == TypeInscription.paiement)
                            description += (Langue.IsAnglais() ? "Customer Payment" : "Paiement client");
                        else if (ins.TypeInscriptionAff == TypeInscription.remboursement)
                            description += (Langue.IsAnglais() ? "Customer Refund" : "Remboursement client");
                        break;
                    case InscriptionGL.Module.reglementDepot:
                        description += (Langue.IsAnglais() ? "Reverse Customer Deposit" : "Renversement dépôt client");
                        break;
                    case InscriptionGL.Module.echantillon:
                        description += (Langue.IsAnglais() ? "Sample Deposit" : "Dépôt sur échantillon");
                        break;
                    case InscriptionGL.Module.reglementEchantillon:
                        description += (Langue.IsAnglais() ? "Sample Refund" : "Remboursement d'échantillon");
                        break;
                    case InscriptionGL.Module.ecartCaisse:
                        description += (Langue.IsAnglais() ? "Balance Discrepancy" : "Écart de caisse");
                        break;
                    default:
                        // Used only for modules without their own label. It adds the receivable
                        // description, the date in short format and the customer name.
                        description += (Langue.IsAnglais() ? string.Format("General Ledger transfer. {0}, {1} ({2})", recevable.Description, ins.Date.ToShortDateString(), ins.NomClient) : string.Format("Transfert au grand livre. {0}, {1} ({2})", recevable.Description, ins.Date.ToShortDateString(), ins.NomClient));
                        break;
                }
            }
            // Number, customer name and comment are added once after all the module parts, with
            // the name and the comment each on a new line.
            if (!string.IsNullOrWhiteSpace(ins.Numero))
                description += string.Format(" # {0} ", ins.Numero);
            if (!string.IsNullOrWhiteSpace(ins.NomClient))
                description += string.Format("\n{0}", ins.NomClient);
            if (!string.IsNullOrWhiteSpace(ins.Commentaire))
                description += string.Format("\n{0}", ins.Commentaire);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
    }
}
