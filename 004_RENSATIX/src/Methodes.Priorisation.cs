/*
 * Reserves quantities of a stock item for a transaction line by writing Priorite records against a
 * branch and the warehouses it serves. The QteAPrioriser… methods work out how much to reserve for
 * a new or edited detail line. They use its sold, shipped and reserved quantities, the category's
 * reservation mode and the available inventory, then pass that amount to an EnregistrerPriorite…
 * method. EnregistrerPriorite2 and EnregistrerPrioriteMobile visit branches in order and split the
 * amount over four sources in a fixed sequence: the order quantity already tied to the line,
 * on-hand stock, transfers, then open orders. Variants ending in 2 read settings and branches from
 * the shared singleton and send every query through the caller's MySqlCommand. Mobile variants
 * take the settings, branch list, user id, database and address as arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.GetDatabase;
using MySqlConnector;
using Stock = RENSATIX.Entites.Stock;
using Succursale = RENSATIX.Entites.Succursale;
using Priorite = RENSATIX.Entites.Transaction.Priorite;

namespace RENSATIX
{
    public static partial class Methodes
    {
        #region --------------------------------------------------- Méthodes Statiques (utilisées par plusieurs forms) -------------------------------------
        #region Version v2, soit utilisation netframework 4.6.2

        #region Méthodes nécessaires à la gestion de priorisation
        /// <summary>
        /// Spreads qteRes over branches until it is used up, inserting one Priorite per piece
        /// through InsertSansOrdre2 on the caller's command. For example, qteRes 10 with no order
        /// linked to the line, 4 free on hand and transfer lines of 3 and 4 gives an inventaire
        /// priority of 4, then transfert priorities of 3 and 3. Nothing is returned, so any
        /// quantity still left after the last branch stays unreserved.
        /// </summary>
        public static void EnregistrerPriorite2(MySqlCommand commande, int idLigneTransac, decimal qteRes, int idStck, int idSucc, int referenceTransaction)
        {
            List<Succursale> succursales = new();

            // A positive idSucc starts the list with that one branch. Zero or a negative value
            // uses every branch whose statut is true, in list order, and adds no served
            // warehouses.
            if (idSucc > 0)
                succursales.Add(Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc));
            else
                succursales = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);

            // The warehouses served by the chosen branch are appended after it, so the branch's
            // own stock is tried first.
            if (idSucc > 0)
            {
                List<Succursale.EntrepotDesservi> lstEntDesservis = Singleton.GetInstance
                    .GetDatabase2.GetSuccursale.GetLstEntrepotDesservi(commande, idSucc, true);

                // The sort key is EstEntrepot == false, and false sorts before true, so entries
                // flagged as warehouses come first. Served entries with no match in LstSuccursales
                // are dropped.
                lstEntDesservis.OrderBy(s => s.EstEntrepot == false).ToList().ForEach(e =>
                {
                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == e.IdEntrepotDesservi);
                    if (succ != null)
                    {
                        succursales.Add(succ);
                    }
                });
            }

            // Running remainder shared by every branch and every source below. Each insert lowers
            // it, and reaching zero ends both loops.
            decimal qteAReserver = qteRes;

            foreach (Succursale succ in succursales)
            {
                // Inventory counts for this stock at this branch, with special locations left out;
                // the blocked-return location setting is passed to the query.
                StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire
                    .GetInventaireParStckEtSuccSansLocSpeciaux(commande, idStck, succ.numero, Singleton.GetInstance.Parametre.LocRetourBloque, true);

                // Totals already reserved for this stock at this branch, split into the enmain,
                // encommande and entransfert sources. They are subtracted below so that
                // reservations are not counted twice.
                StructPriorite priorite = Singleton.GetInstance.GetDatabase2.GetFacturation
                    .GetPrioriteParStckEtSucc(commande, idStck, succ.numero);

                // This query depends only on the transaction line, so each branch visited gets the
                // same result. A null result counts as zero.
                StructDisponibleParCommande? qteDispoParCommandeOnTransactionOri = Singleton.GetInstance.GetDatabase2.GetFacturation.GetQteDispoEnCommandeParIdLigneTransac(commande, idLigneTransac);
                decimal qteDispoCommandeOnTransactionOri = qteDispoParCommandeOnTransactionOri.HasValue == true ? qteDispoParCommandeOnTransactionOri.Value.Quantite : decimal.Zero;

                decimal qteEnTransfert = decimal.Zero;
                // Transfer quantities are read only when more than one branch is active. Otherwise
                // qteEnTransfert stays zero, which turns off the transfer pass and the transfer
                // test just below.
                if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) > 1)
                    qteEnTransfert = Singleton.GetInstance.GetDatabase2.GetInventaire.GetQteEnTransfertParStckEtSucc(commande, idStck, succ.numero);

                // A branch is considered only if it has stock available or transfer quantity not
                // yet reserved. A branch that has only open orders is skipped, and its order
                // quantity is never reached.
                if (inv.disponible > decimal.Zero || (qteEnTransfert - priorite.entransfert) > decimal.Zero)
                {
                    decimal qteReserveSurInv = decimal.Zero;
                    decimal qteReserveSurTsf = decimal.Zero;
                    decimal qteReserveSurCom = decimal.Zero;

                    // Free on-hand quantity. With enmain 6 and 2 already reserved, 4 is free. It
                    // stays zero when everything is already reserved.
                    if (inv.enmain > decimal.Zero && priorite.enmain < inv.enmain)
                        qteReserveSurInv = inv.enmain - priorite.enmain;

                    // The line's own order quantity is taken off as well, because it is reserved
                    // separately just below. With encommande 10, 4 already reserved and 2 linked
                    // to this line, 4 remain. The test is true exactly when that result is
                    // positive.
                    if (inv.encommande > decimal.Zero && ((priorite.encommande - qteDispoCommandeOnTransactionOri) < inv.encommande))
                        qteReserveSurCom = inv.encommande - priorite.encommande - qteDispoCommandeOnTransactionOri;

                    // Transfer quantity not yet reserved at this branch.
                    if (qteEnTransfert > decimal.Zero && priorite.entransfert < qteEnTransfert)
                        qteReserveSurTsf = qteEnTransfert - priorite.entransfert;

                    // First source is the order quantity already linked to this line. It either
                    // covers the whole remainder or is used in full, and the priority keeps that
                    // order line's id.
                    if (qteDispoCommandeOnTransactionOri > decimal.Zero && qteDispoCommandeOnTransactionOri >= qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.commande);
                        qteAReserver = decimal.Zero;

                        nouvellePrio.IdLigneCommande = qteDispoParCommandeOnTransactionOri.Value.IdLigneCommande;

                        nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);
                    }
                    else if (qteDispoCommandeOnTransactionOri > decimal.Zero && qteDispoCommandeOnTransactionOri < qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteDispoCommandeOnTransactionOri, Priorite.ReserveSur.commande);
                        qteAReserver -= qteDispoCommandeOnTransactionOri;

                        nouvellePrio.IdLigneCommande = qteDispoParCommandeOnTransactionOri.Value.IdLigneCommande;

                        nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);
                    }

                    // Second source is on-hand stock, capped by qteReserveSurInv. These priorities
                    // carry no order or transfer line id.
                    if (qteAReserver > decimal.Zero && qteReserveSurInv > decimal.Zero && qteReserveSurInv >= qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.inventaire);
                        qteAReserver = decimal.Zero;

                        nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);
                    }
                    else if (qteAReserver > decimal.Zero && qteReserveSurInv > decimal.Zero && qteReserveSurInv < qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteReserveSurInv, Priorite.ReserveSur.inventaire);

                        qteAReserver -= qteReserveSurInv;

                        nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);
                    }

                    // Third source is transfers. qteReserveSurTsf only decides whether the pass
                    // runs; each priority is capped by the quantity of a single transfer line
                    // returned for this line, not by qteReserveSurTsf.
                    if (qteAReserver > decimal.Zero && qteReserveSurTsf > decimal.Zero)
                    {
                        List<StructDisponibleParTransfert> lstTransferts = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDisponibleParTransfert(commande, idStck, succ.numero, idLigneTransac);

                        foreach (StructDisponibleParTransfert t in lstTransferts)
                        {
                            // A transfer line either covers the whole remainder, or all of its own
                            // quantity is reserved and the loop moves to the next line.
                            if (t.Quantite >= qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.transfert);
                                qteAReserver = decimal.Zero;

                                nouvellePrio.IdLigneTransfert = t.IdLigneTransfert;

                                nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);

                            }
                            else if (t.Quantite < qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, t.Quantite, Priorite.ReserveSur.transfert);
                                qteAReserver -= t.Quantite;

                                nouvellePrio.IdLigneTransfert = t.IdLigneTransfert;

                                nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);

                            }

                            // Stops reading transfer lines as soon as nothing is left to reserve.
                            if (qteAReserver <= decimal.Zero) break;
                        }
                    }

                    // Fourth and last source is open orders. It follows the same pattern as
                    // transfers: the free order quantity only opens the pass, and each order line
                    // caps its own priority, which keeps its IdLigneCommande.
                    if (qteAReserver > decimal.Zero && qteReserveSurCom > decimal.Zero)
                    {
                        List<StructDisponibleParCommande> lstCommandes = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDisponibleParCommande(commande, idStck, succ.numero, idLigneTransac);
                        foreach (StructDisponibleParCommande c in lstCommandes)
                        {
                            if (c.Quantite >= qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.commande);

                                nouvellePrio.IdLigneCommande = c.IdLigneCommande;

                                nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);

                                qteAReserver = decimal.Zero;

                            }
                            else if (c.Quantite < qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, c.Quantite, Priorite.ReserveSur.commande);

                                nouvellePrio.IdLigneCommande = c.IdLigneCommande;

                                nouvellePrio.InsertSansOrdre2(commande, idStck, true, referenceTransaction);

                                qteAReserver -= c.Quantite;
                            }

                            // Stops reading order lines once the remainder reaches zero.
                            if (qteAReserver <= decimal.Zero) break;
                        }
                    }
                }
                // Does not visit further branches or served warehouses after the full quantity is
                // placed.
                if (qteAReserver <= decimal.Zero) break;
            }
        }

        /// <summary>
        /// Runs the same branch and source sequence as EnregistrerPriorite2 but does not touch the
        /// singleton. Settings come from param, branches from lstSucc, and each insert goes through
        /// InsertSansOrdreMobile2 with the user id, database and address.
        /// </summary>
        public static void EnregistrerPrioriteMobile(MySqlCommand commande, int idLigneTransac, decimal qteRes, int idStck, int idSucc, int referenceTransaction, Parametre param, List<Succursale> lstSucc, int idusager, String database, String address)
        {
            // A new GetDatabase2 is created on each call, and every query it makes still runs on
            // the caller's command.
            GetDatabase2 getDatabase2 = new();

            List<Succursale> succursales = new();

            // Branches are chosen from lstSucc: the given branch first when idSucc is positive,
            // otherwise every entry whose statut is true.
            if (idSucc > 0)
                succursales.Add(lstSucc.Find(s => s.numero == idSucc));
            else
                succursales = lstSucc.FindAll(s => s.statut == true);

            if (idSucc > 0)
            {
                List<Succursale.EntrepotDesservi> lstEntDesservis = getDatabase2.GetSuccursale.GetLstEntrepotDesservi(commande, idSucc, true);

                // Flagged warehouses come first, as in EnregistrerPriorite2. Served entries
                // missing from lstSucc are skipped.
                lstEntDesservis.OrderBy(s => s.EstEntrepot == false).ToList().ForEach(e =>
                {
                    Succursale succ = lstSucc.Find(s => s.numero == e.IdEntrepotDesservi);
                    if (succ != null)
                    {
                        succursales.Add(succ);
                    }
                });
            }

            decimal qteAReserver = qteRes;

            foreach (Succursale succ in succursales)
            {
                StructInventaire inv = getDatabase2.GetInventaire
                    .GetInventaireParStckEtSuccSansLocSpeciaux(commande, idStck, succ.numero, param.LocRetourBloque, true);

                StructPriorite priorite = getDatabase2.GetFacturation
                    .GetPrioriteParStckEtSucc(commande, idStck, succ.numero);

                StructDisponibleParCommande? qteDispoParCommandeOnTransactionOri = getDatabase2.GetFacturation.GetQteDispoEnCommandeParIdLigneTransac(commande, idLigneTransac);
                decimal qteDispoCommandeOnTransactionOri = qteDispoParCommandeOnTransactionOri.HasValue == true ? qteDispoParCommandeOnTransactionOri.Value.Quantite : decimal.Zero;

                decimal qteEnTransfert = decimal.Zero;
                // The more-than-one-active-branch test counts lstSucc, so the caller's list
                // decides whether transfers are considered.
                if (lstSucc.Count(s => s.statut == true) > 1)
                    qteEnTransfert = getDatabase2.GetInventaire.GetQteEnTransfertParStckEtSucc(commande, idStck, succ.numero);

                // Same gate as EnregistrerPriorite2: a branch with neither stock available nor
                // unreserved transfer quantity is passed over.
                if (inv.disponible > decimal.Zero || (qteEnTransfert - priorite.entransfert) > decimal.Zero)
                {
                    decimal qteReserveSurInv = decimal.Zero;
                    decimal qteReserveSurTsf = decimal.Zero;
                    decimal qteReserveSurCom = decimal.Zero;

                    if (inv.enmain > decimal.Zero && priorite.enmain < inv.enmain)
                        qteReserveSurInv = inv.enmain - priorite.enmain;

                    if (inv.encommande > decimal.Zero && ((priorite.encommande - qteDispoCommandeOnTransactionOri) < inv.encommande))
                        qteReserveSurCom = inv.encommande - priorite.encommande - qteDispoCommandeOnTransactionOri;

                    if (qteEnTransfert > decimal.Zero && priorite.entransfert < qteEnTransfert)
                        qteReserveSurTsf = qteEnTransfert - priorite.entransfert;

                    // The source order is unchanged: the order already linked to the line, then
                    // on-hand stock, then transfer lines, then order lines.
                    if (qteDispoCommandeOnTransactionOri > decimal.Zero && qteDispoCommandeOnTransactionOri >= qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.commande);
                        qteAReserver = decimal.Zero;

                        nouvellePrio.IdLigneCommande = qteDispoParCommandeOnTransactionOri.Value.IdLigneCommande;

                        // The mobile insert also receives the user id, database and address given
                        // to this method.
                        nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);
                    }
                    else if (qteDispoCommandeOnTransactionOri > decimal.Zero && qteDispoCommandeOnTransactionOri < qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteDispoCommandeOnTransactionOri, Priorite.ReserveSur.commande);
                        qteAReserver -= qteDispoCommandeOnTransactionOri;

                        nouvellePrio.IdLigneCommande = qteDispoParCommandeOnTransactionOri.Value.IdLigneCommande;

                        nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);
                    }

                    if (qteAReserver > decimal.Zero && qteReserveSurInv > decimal.Zero && qteReserveSurInv >= qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.inventaire);
                        qteAReserver = decimal.Zero;

                        nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);
                    }
                    else if (qteAReserver > decimal.Zero && qteReserveSurInv > decimal.Zero && qteReserveSurInv < qteAReserver)
                    {
                        Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteReserveSurInv, Priorite.ReserveSur.inventaire);

                        qteAReserver -= qteReserveSurInv;

                        nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);
                    }

                    if (qteAReserver > decimal.Zero && qteReserveSurTsf > decimal.Zero)
                    {
                        List<StructDisponibleParTransfert> lstTransferts = getDatabase2.GetFacturation.GetDisponibleParTransfert(commande, idStck, succ.numero, idLigneTransac);

                        foreach (StructDisponibleParTransfert t in lstTransferts)
                        {
                            if (t.Quantite >= qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.transfert);
                                qteAReserver = decimal.Zero;

                                nouvellePrio.IdLigneTransfert = t.IdLigneTransfert;

                                nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);

                            }
                            else if (t.Quantite < qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, t.Quantite, Priorite.ReserveSur.transfert);
                                qteAReserver -= t.Quantite;

                                nouvellePrio.IdLigneTransfert = t.IdLigneTransfert;

                                nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);

                            }

                            if (qteAReserver <= decimal.Zero) break;
                        }
                    }

                    if (qteAReserver > decimal.Zero && qteReserveSurCom > decimal.Zero)
                    {
                        List<StructDisponibleParCommande> lstCommandes = getDatabase2.GetFacturation.GetDisponibleParCommande(commande, idStck, succ.numero, idLigneTransac);
                        foreach (StructDisponibleParCommande c in lstCommandes)
                        {
                            if (c.Quantite >= qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, qteAReserver, Priorite.ReserveSur.commande);

                                nouvellePrio.IdLigneCommande = c.IdLigneCommande;

                                nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);

                                qteAReserver = decimal.Zero;

                            }
                            else if (c.Quantite < qteAReserver)
                            {
                                Priorite nouvellePrio = new(0, idLigneTransac, succ.numero, DateTime.Now, 0, c.Quantite, Priorite.ReserveSur.commande);

                                nouvellePrio.IdLigneCommande = c.IdLigneCommande;

                                nouvellePrio.InsertSansOrdreMobile2(commande, idStck, true, referenceTransaction, idusager, database, address);

                                qteAReserver -= c.Quantite;
                            }

                            if (qteAReserver <= decimal.Zero) break;
                        }
                    }
                }
                if (qteAReserver <= decimal.Zero) break;
            }
        }

        /// <summary>
        /// Picks the branch and quantity to reserve for a newly added detail line, then calls
        /// EnregistrerPriorite. Modes other than the two tested add no reservation. Assumes
        /// QteVendue (in genereStock mode) and IdStock have values, since .Value is read directly.
        /// </summary>
        public static void QteAPrioriserPourNouveauDetail(StructInventaire inv, Detail dtl, Categories categorie, int idSucc, decimal? qteAPrioriser, int idSuccursaleTransaction)
        {
            // When the detail belongs to the transaction's own branch, stock available in the
            // other branches it serves is added to inv.disponible. The tests below then see the
            // combined amount.
            if (idSuccursaleTransaction > 0 && idSucc == idSuccursaleTransaction)
                inv.disponible += Singleton.GetInstance.GetDatabase.GetInventaire
                    .GetInventaireParStckEtAutresSuccursaleDesservi(dtl.IdStock.GetValueOrDefault(), idSuccursaleTransaction, true).disponible;

            // With nothing available, the reservation goes to the configured ordering branch when
            // one is set (above zero), otherwise to the transaction's branch.
            if (inv.disponible <= decimal.Zero && Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0)
                idSucc = Singleton.GetInstance.Parametre.IdSuccursaleCommande;
            else if (inv.disponible <= decimal.Zero && !(Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0))
                idSucc = idSuccursaleTransaction;

            // genereStock reserves whatever is still unshipped, even when nothing is available.
            // For example, sold 8 and shipped 3 reserves 5.
            if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                EnregistrerPriorite(dtl.IdLigneTransaction, dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero), dtl.IdStock.Value, idSucc);
            }
            else if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
            {
                // reserveQteDisponible adds nothing when no stock is available; the branch change
                // above has no effect in that case.
                if (inv.disponible > decimal.Zero)
                {
                    if (!qteAPrioriser.HasValue)
                    {
                        decimal qteAReserver = decimal.Zero;
                        // Without an explicit quantity it reserves the smaller of the sold
                        // quantity and the available quantity. Sold 5 with 3 available reserves 3;
                        // sold 2 with 3 available reserves 2. A missing QteVendue counts as zero.
                        if (inv.disponible > (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : decimal.Zero))
                            qteAReserver = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : decimal.Zero;
                        else qteAReserver = inv.disponible;

                        // A zero result, from no sale recorded, skips the call. An explicit
                        // qteAPrioriser is passed on unchanged and is not capped by availability.
                        if (qteAReserver > decimal.Zero)
                            EnregistrerPriorite(dtl.IdLigneTransaction, qteAReserver, dtl.IdStock.Value, idSucc);
                    }
                    else
                        EnregistrerPriorite(dtl.IdLigneTransaction, qteAPrioriser.Value, dtl.IdStock.Value, idSucc);

                }
            }
        }

        /// <summary>
        /// Same decisions as QteAPrioriserPourNouveauDetail, but all reads run on the caller's
        /// command and the reservation goes through EnregistrerPriorite2 with referenceTransaction.
        /// </summary>
        public static void QteAPrioriserPourNouveauDetail2(MySqlCommand commande, StructInventaire inv, Detail dtl, Categories categorie, int idSucc, decimal? qteAPrioriser, int idSuccursaleTransaction, int referenceTransaction)
        {
            // Adds the availability of the other branches served by the transaction's branch, read
            // through the same command.
            if (idSuccursaleTransaction > 0 && idSucc == idSuccursaleTransaction)
                inv.disponible += Singleton.GetInstance.GetDatabase2.GetInventaire
                    .GetInventaireParStckEtAutresSuccursaleDesservi(commande, dtl.IdStock.GetValueOrDefault(), idSuccursaleTransaction, true).disponible;


            // Redirects to the configured ordering branch, or else to the transaction's branch,
            // when nothing is available.
            if (inv.disponible <= decimal.Zero && Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0)
                idSucc = Singleton.GetInstance.Parametre.IdSuccursaleCommande;
            else if (inv.disponible <= decimal.Zero && !(Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0))
                idSucc = idSuccursaleTransaction;

            if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                // genereStock reserves the unshipped quantity, sold minus shipped, where a missing
                // shipped quantity counts as zero.
                EnregistrerPriorite2(commande, dtl.IdLigneTransaction, dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero), dtl.IdStock.Value, idSucc, referenceTransaction);
            }
            else if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
            {


                if (inv.disponible > decimal.Zero)
                {
                    if (!qteAPrioriser.HasValue)
                    {
                        decimal qteAReserver = decimal.Zero;
                        // Reserves min(sold, available) when no explicit quantity is given, and
                        // skips the call when the result is zero.
                        if (inv.disponible > (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : decimal.Zero))
                            qteAReserver = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : decimal.Zero;
                        else qteAReserver = inv.disponible;

                        if (qteAReserver > decimal.Zero)
                            EnregistrerPriorite2(commande, dtl.IdLigneTransaction, qteAReserver, dtl.IdStock.Value, idSucc, referenceTransaction);
                    }
                    else
                        EnregistrerPriorite2(commande, dtl.IdLigneTransaction, qteAPrioriser.Value, dtl.IdStock.Value, idSucc, referenceTransaction);

                }
            }
        }

        /// <summary>
        /// Mobile version of the new-detail logic. Settings come from param, branches from lstSucc,
        /// and reservations go through EnregistrerPrioriteMobile with the user id, database and
        /// address.
        /// </summary>
        public static void QteAPrioriserPourNouveauDetailMobile(MySqlCommand commande, StructInventaire inv, Detail dtl, Categories categorie, int idSucc, decimal? qteAPrioriser, int idSuccursaleTransaction, int referenceTransaction, Parametre param, List<Succursale> lstSucc, int idusager, String database, String address)
        {
            // A new GetDatabase2 serves the one availability query below, which runs on the
            // caller's command.
            GetDatabase2 getDatabase2 = new();

            if (idSuccursaleTransaction > 0 && idSucc == idSuccursaleTransaction)
                inv.disponible += getDatabase2.GetInventaire
                    .GetInventaireParStckEtAutresSuccursaleDesservi(commande, dtl.IdStock.GetValueOrDefault(), idSuccursaleTransaction, true).disponible;


            // The ordering-branch fallback reads IdSuccursaleCommande from param instead of the
            // singleton.
            if (inv.disponible <= decimal.Zero && param.IdSuccursaleCommande > 0)
                idSucc = param.IdSuccursaleCommande;
            else if (inv.disponible <= decimal.Zero && !(param.IdSuccursaleCommande > 0))
                idSucc = idSuccursaleTransaction;

            if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                // In genereStock mode this variant passes the full QteVendue, with nothing
                // subtracted for QteExpedie.
                EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, dtl.QteVendue.Value, dtl.IdStock.Value, idSucc, referenceTransaction, param, lstSucc, idusager, database, address);
            }
            else if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
            {
                if (inv.disponible > decimal.Zero)
                {
                    if (!qteAPrioriser.HasValue)
                    {
                        decimal qteAReserver = decimal.Zero;
                        // Same rule as the other variants: the smaller of sold and available, with
                        // zero skipped and an explicit qteAPrioriser passed unchanged.
                        if (inv.disponible > (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : decimal.Zero))
                            qteAReserver = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : decimal.Zero;
                        else qteAReserver = inv.disponible;

                        if (qteAReserver > decimal.Zero)
                            EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, qteAReserver, dtl.IdStock.Value, idSucc, referenceTransaction, param, lstSucc, idusager, database, address);
                    }
                    else
                        EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, qteAPrioriser.Value, dtl.IdStock.Value, idSucc, referenceTransaction, param, lstSucc, idusager, database, address);

                }
            }
        }

        /// <summary>
        /// Adjusts reservations after an existing detail line is edited, comparing the new sold
        /// quantity with qteVendueOriginal. It adds through EnregistrerPriorite or removes through
        /// dtl.DeletePriorite. Unlike the new-detail methods, it never redirects to another branch
        /// when nothing is available.
        /// </summary>
        public static void QteAprioriserPourDetailExistant(StructInventaire inv, Detail dtl, Stock stck, Categories categorie, int? idStockOriginal, decimal? qteVendueOriginal, int idSucc, int idSuccursaleTransaction)
        {
            // Availability from the other branches served by the transaction's branch is added
            // when the detail is on that branch.
            if (idSuccursaleTransaction > 0 && idSucc == idSuccursaleTransaction)
                inv.disponible += Singleton.GetInstance.GetDatabase.GetInventaire
                    .GetInventaireParStckEtAutresSuccursaleDesservi(dtl.IdStock.GetValueOrDefault(), idSuccursaleTransaction, true).disponible;

            // When stck.numero is above 1 and there is no original stock id, the whole unshipped
            // quantity is reserved, whatever the category mode or availability.
            if (stck.numero > 1 && !idStockOriginal.HasValue)
            {
                EnregistrerPriorite(dtl.IdLigneTransaction, dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero), dtl.IdStock.Value, idSucc);
            }
            else if (dtl.QteVendue.Value > (qteVendueOriginal.HasValue ? qteVendueOriginal.Value : decimal.Zero))
            {
                // The sold quantity went up, so the increase is reserved; a missing original
                // counts as zero. For example, original 5 and new 8 gives 3.
                decimal qteAReserver = dtl.QteVendue.Value - (qteVendueOriginal.HasValue ? qteVendueOriginal.Value : decimal.Zero);

                // genereStock reserves the increase even when no stock is available.
                if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    EnregistrerPriorite(dtl.IdLigneTransaction, qteAReserver, dtl.IdStock.Value, idSucc);
                }
                else if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                {
                    // If the line has no reservation yet, the increase is replaced by the full
                    // unshipped quantity, so the earlier units are covered too.
                    if (!dtl.QteReserve.HasValue)
                        qteAReserver = dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero);

                    if (qteAReserver > decimal.Zero && inv.disponible > decimal.Zero)
                    {
                        decimal qtePrio = decimal.Zero;
                        // The reservation is capped by availability. With 3 wanted and 2
                        // available, 2 are reserved.
                        if (inv.disponible > qteAReserver)
                            qtePrio = qteAReserver;
                        else qtePrio = inv.disponible;

                        EnregistrerPriorite(dtl.IdLigneTransaction, qtePrio, dtl.IdStock.Value, idSucc);
                    }
                }
            }
            else if (qteVendueOriginal.HasValue && dtl.QteVendue.Value < qteVendueOriginal.Value)
            {
                // The sold quantity went down, so the existing reservation is reduced or, in one
                // case, created.
                if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    // genereStock removes exactly the decrease, original minus new, at the
                    // transaction's branch.
                    decimal qteADelete = qteVendueOriginal.Value - dtl.QteVendue.Value;
                    dtl.DeletePriorite(stck.id, qteADelete, idSuccursaleTransaction);
                }
                else if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && dtl.QteReserve.HasValue)
                {
                    // Only the amount reserved beyond what is still unshipped is removed. With 6
                    // reserved, 4 sold and 1 shipped, 3 remain unshipped, so 3 are removed; if the
                    // reservation is at or below the unshipped quantity, nothing is removed.
                    decimal qteADelete = dtl.QteReserve.Value > (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero)) ? dtl.QteReserve.Value - (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero)) : decimal.Zero;

                    if (qteADelete > decimal.Zero)
                        dtl.DeletePriorite(stck.id, qteADelete, idSuccursaleTransaction);
                }
                else if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && !dtl.QteReserve.HasValue)
                {
                    // A line with no reservation gets one for its unshipped quantity, capped by
                    // availability, provided sold, unshipped and available quantities are all
                    // positive.
                    if (dtl.QteVendue.Value > decimal.Zero && inv.disponible > decimal.Zero && (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero)) > decimal.Zero)
                    {
                        decimal qtePrio = decimal.Zero;

                        if (inv.disponible > (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero)))
                            qtePrio = (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero));
                        else qtePrio = inv.disponible;

                        EnregistrerPriorite(dtl.IdLigneTransaction, qtePrio, dtl.IdStock.Value, idSucc);
                    }
                }

            }
            else if (qteVendueOriginal.HasValue && dtl.QteVendue.Value == qteVendueOriginal.Value)
            {
                // Quantity unchanged: the unreserved part of the unshipped quantity is topped up,
                // whatever the category mode. With sold 10, shipped 2 and reserved 5, 3 remain to
                // reserve.
                decimal vendu = (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : decimal.Zero)) - (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : decimal.Zero);

                if (vendu > decimal.Zero && inv.disponible > decimal.Zero)
                {
                    decimal qteAPrio = decimal.Zero;
                    // Capped by availability; with 1 available in the example above, only 1 is
                    // reserved.
                    if (inv.disponible > vendu)
                        qteAPrio = vendu;
                    else qteAPrio = inv.disponible;

                    EnregistrerPriorite(dtl.IdLigneTransaction, qteAPrio, dtl.IdStock.Value, idSucc);
                }
            }
        }
        #endregion
        #endregion
        #endregion --------------------------------------------------- Méthodes Statiques -------------------------------------
    }
}
