  /*
   * Decides which stock locations a delivered transaction line draws from, then records the
   * delivery against the chosen location. GetLstLocalisationIgnorerReserve builds the candidate
   * locations. GetValeurDistribue totals what other lines have already been given from the same
   * stock and location. TraiterSelectionLivraisonAvecEasyPost uses both to fill
   * lstLocalisationSelectionne, a form-level dictionary keyed by transaction line id, either
   * automatically or through a selection dialog. The two Enregistrer methods then write the
   * delivery row, the shipped quantity, the inventory movement and a tracking entry through the
   * MySqlCommand they are given.
   */
  using RENSATIX.Entites;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;

  namespace RENSATIX
  {
      public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
      {
          /// <summary>
          /// Builds the candidate locations for a line from the location-stock rows of its stock.
          /// Locations in other branches may be dropped after asking the user. For a delivery it
          /// also appends an on-order location for each qualifying branch. The result can be empty,
          /// and the caller handles that case.
          /// </summary>
          private List<Localisation> GetLstLocalisationIgnorerReserve(MySqlConnector.MySqlCommand commande, Transaction.Detail dtlTransac, Livraisons.TypeLivraison typeLivraison)
          {
              // The line's reserve only matters in the delivery branch below, where a positive
              // IdSuccursale narrows the on-order search to that one branch.
              Transaction.Detail.IgnorerReserve reserve = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(commande, dtlTransac.IdLigneTransaction);
              // IdStock.Value throws when IdStock is null, so callers must make sure the line has
              // a stock; the caller in this file checks HasValue first.
              List<LocalisationStock> lstLocStck = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(commande, dtlTransac.IdStock.Value, true, Singleton.GetInstance.Parametre.LocRetourBloque, false);
              List<Localisation> _lstLocalisation = new List<Localisation>();

              foreach (LocalisationStock lstLocStcktmp in lstLocStck)
              {
                  // Each location-stock row costs one extra location lookup on the same command.
                  Localisation loctmp = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, lstLocStcktmp.idLocalisation);

                  // The other-branch filter needs three things: the transaction has a branch, the
                  // location belongs to a different branch, and the type is remisParEntrepot. With
                  // the livraison type used in this file, every location is kept.
                  if (transactionEnCours.IdSuccursale > 0 && loctmp.IdSuccursale != transactionEnCours.IdSuccursale && typeLivraison == Livraisons.TypeLivraison.remisParEntrepot)
                  {
                      // QuestionAutreSuccursalePosee and PeutPrendreDansAutreSuccursale are form
                      // fields. Once the question has been asked, later rows and later calls reuse
                      // the stored answer instead of asking again.
                      if (!QuestionAutreSuccursalePosee)
                      {
                          QuestionAutreSuccursalePosee = true;
                          string message = string.Empty;
                          if (Langue.IsAnglais()) message = "Some items are available in other locations. Would you like to pick up these products at these locations?";
                          else message = "Certains produits sont disponibles dans d'autres emplacements. Désirez-vous prendre ces produits dans ces emplacements?";
                          // Answering No skips this location. PeutPrendreDansAutreSuccursale keeps
                          // its current value, so later other-branch locations are normally
                          // skipped by the check below as well.
                          if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                          {
                              continue;
                          }
                          else
                          {
                              PeutPrendreDansAutreSuccursale = true;
                          }
                      }
                      // This check handles the other-branch rows met after the question was
                      // already answered.
                      if (!PeutPrendreDansAutreSuccursale)
                      {
                          continue;
                      }
                  }
                  _lstLocalisation.Add(loctmp);
              }

              // For a delivery, an on-order location is added for each active branch whose
              // inventory shows a positive on-order quantity for this stock.
              if (typeLivraison == Livraisons.TypeLivraison.livraison)
              {
                  List<Succursale> lstSucc;

                  // Example: if the reserve names branch 3, only active branch 3 is checked; if
                  // branch 3 is inactive, no on-order location is added. With no reserve, every
                  // active branch is checked.
                  if (reserve != null && reserve.IdSuccursale > 0)
                      lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && s.numero == reserve.IdSuccursale);
                  else
                      lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);

                  foreach (Succursale succtmp in lstSucc)
                  {
                      if (Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, dtlTransac.IdStock.Value, succtmp.numero, true).encommande > 0)
                          _lstLocalisation.Add(Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, succtmp.numero));
                  }
              }

              return _lstLocalisation;
          }

          private decimal GetValeurDistribue(Int32 idstock, Int32 idlocalisation, Transaction.Detail dtlTransac)
          {
              decimal res = 0;
              foreach (KeyValuePair<int, List<frmSelectionnerLocalisation.Selection>> kp in lstLocalisationSelectionne)
              {
                  // The current line's own earlier selection is left out, so running the line
                  // again does not count its previous choice against itself.
                  if (kp.Key == dtlTransac.IdLigneTransaction)
                      continue;

                  // A line whose value is null contributes nothing.
                  if (kp.Value == null)
                  {
                      continue;
                  }

                  foreach (frmSelectionnerLocalisation.Selection s in kp.Value)
                  {
                      if (s.IdLocalisation == idlocalisation && s.IdStock == idstock)
                          res += s.Quantite;
                  }
              }
              return res;
          }

          /// <summary>
          /// For a detail line marked Livrer, works out how much to take and from which locations,
          /// and stores that under the line id in lstLocalisationSelectionne. It returns whether
          /// the line is still to be delivered and may clear Livrer on the way. Other line types
          /// return Livrer unchanged, and lines not to deliver lose any stored selection.
          /// </summary>
          private bool TraiterSelectionLivraisonAvecEasyPost(MySqlConnector.MySqlCommand commande, Transaction.Detail dtlTransac)
          {
              if (dtlTransac.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
              {
                  if (dtlTransac.Livrer)
                  {
                      Produit prod = null;
                      // If the line has no product id or no stock, nothing is selected and Livrer
                      // is returned as it is.
                      if (dtlTransac.IdProduit > 0 && dtlTransac.IdStock.HasValue)
                      {
                          prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
                          Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                          // Categories with no reservation mode that still manage inventory need
                          // no location selection, so Livrer is returned right away. Because of
                          // this return, later code that sees nonApplicable only runs for
                          // nonGestionInventaire categories.
                          if (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                          {
                              return dtlTransac.Livrer;
                          }
                          Stock stk = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, dtlTransac.IdStock.Value);

                          // succursale stays 0 in this method and is passed as 0 to the
                          // branch-location fallback below.
                          Int32 succursale = 0;
                          decimal qtePourStock = 0;
                          List<Localisation> lstLocalisation;
                          // For a reserved product, the quantity to place is the sum of the line's
                          // priority parts: on hand, on order and in transfer. Otherwise it is
                          // sold minus shipped, with nulls counted as 0. Example: sold 10, shipped
                          // 4 gives 6.
                          if (!prod.IgnorerReserve && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                          {
                              GetDatabase.StructPriorite priorite = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction);
                              qtePourStock = priorite.enmain + priorite.encommande + priorite.entransfert;
                          }
                          else
                              qtePourStock = (dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0) - (dtlTransac.QteExpedie.HasValue ? dtlTransac.QteExpedie.Value : 0);

                          // Reserved products get their candidates from GetLstLocalisation. The
                          // others use the reserve-ignoring list above, and both pass the
                          // livraison type.
                          if (!prod.IgnorerReserve && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)) lstLocalisation = GetLstLocalisation(commande, dtlTransac, Livraisons.TypeLivraison.livraison);
                          else lstLocalisation = GetLstLocalisationIgnorerReserve(commande, dtlTransac, Livraisons.TypeLivraison.livraison);

                          // With no candidate and a reservation mode in force, the user is told
                          // the product must be ordered, Livrer is cleared and false is returned.
                          if (lstLocalisation.Count == 0 && !(cat.ModeDeReservation == Categories.ModeReservation.nonApplicable))
                          {
                              string message = "";

                              if (Langue.IsAnglais()) message = "This product must be ordered";
                              else message = "Ce produit doit être commandé";
                              MessageBox.Show(message, "Attention");
                              dtlTransac.Livrer = false;
                              return false;
                          }
                          else if (lstLocalisation.Count == 0 && cat.ModeDeReservation == Categories.ModeReservation.nonApplicable)
                              lstLocalisation = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLstLocalisationsParSuccursale(commande, succursale, Singleton.GetInstance.Parametre.LocRetourBloque, true);

                          // With exactly one candidate no dialog is shown. The quantity available
                          // there is capped by the remaining need and by what other lines have
                          // already taken.
                          if (lstLocalisation.Count == 1)
                          {
                              decimal qteDispoDansLocalisation = 0;

                              decimal valeurDistribue = GetValeurDistribue(dtlTransac.IdStock.Value, lstLocalisation[0].Id, dtlTransac);

                              if (!prod.IgnorerReserve && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                              {
                                  // An on-order location in the reserved path takes the line's
                                  // on-order priority part, read again from the database; other
                                  // lines' allocations are not subtracted here.
                                  if (lstLocalisation[0].TypeDeLocalisation == Localisation.Type.enCommande)
                                  {
                                      qteDispoDansLocalisation = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction).encommande;
                                      qtePourStock -= qteDispoDansLocalisation;
                                  }
                                  else
                                  {
                                      // The location's stock, minus other lines' allocations and
                                      // floored at 0, caps the take. Example: 8 in stock, 5 given
                                      // to other lines, need 6: take 3, 3 still needed. With a
                                      // need of 2: take 2, nothing left.
                                      LocalisationStock locStck2 = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, lstLocalisation[0].Id, dtlTransac.IdStock.Value);
                                      // The reduced quantity is only used for the comparison
                                      // below; nothing here writes locStck2 back.
                                      locStck2.quantite -= valeurDistribue;
                                      if (locStck2.quantite < 0)
                                          locStck2.quantite = 0;

                                      if (qtePourStock > Convert.ToDecimal(locStck2.quantite))
                                          qteDispoDansLocalisation = Convert.ToDecimal(locStck2.quantite);
                                      else
                                          qteDispoDansLocalisation = qtePourStock;

                                      qtePourStock -= qteDispoDansLocalisation;
                                  }
                              }
                              else
                              {
                                  if (lstLocalisation[0].TypeDeLocalisation == Localisation.Type.enCommande)
                                  {
                                      // A non-reserved on-order location takes the branch's
                                      // on-order inventory minus other lines' allocations. Unlike
                                      // the stock-location branch, no floor at zero is applied.
                                      GetDatabase.StructInventaire v1 = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtlTransac.IdStock.Value, lstLocalisation[0].IdSuccursale, true);
                                      v1.encommande -= valeurDistribue;

                                      if (qtePourStock > v1.encommande)
                                      {
                                          qteDispoDansLocalisation = v1.encommande;
                                      }
                                      else
                                      {
                                          qteDispoDansLocalisation = qtePourStock;
                                      }

                                      qtePourStock -= qteDispoDansLocalisation;
                                  }
                                  else
                                  {
                                      LocalisationStock locStck2 = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, lstLocalisation[0].Id, dtlTransac.IdStock.Value);
                                      locStck2.quantite -= valeurDistribue;
                                      if (locStck2.quantite < 0)
                                          locStck2.quantite = 0;

                                      if (qtePourStock > Convert.ToDecimal(locStck2.quantite))
                                          qteDispoDansLocalisation = Convert.ToDecimal(locStck2.quantite);
                                      else
                                          qteDispoDansLocalisation = qtePourStock;

                                      qtePourStock -= qteDispoDansLocalisation;
                                  }
                              }

                              // Nothing available at the single location. If nothing is still
                              // needed either, the method returns false and leaves Livrer and any
                              // stored selection untouched.
                              if (qteDispoDansLocalisation <= 0)
                              {
                                  if (qtePourStock <= 0) return false;

                                  // In non-inventory-management mode, the whole remaining quantity
                                  // goes to the default location of the transaction's branch.
                                  // Otherwise the line cannot be delivered.
                                  if (Singleton.GetInstance.NonGestionInventaire)
                                  {
                                      (LocalisationStock locStck, Localisation loc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, dtlTransac.IdStock.Value);
                                      List<frmSelectionnerLocalisation.Selection> lstNv = new List<frmSelectionnerLocalisation.Selection>();
                                      lstNv.Add(new frmSelectionnerLocalisation.Selection(loc.Id, qtePourStock, loc.IdSuccursale, dtlTransac.IdStock.Value));
                                      // Replace-or-add keeps exactly one selection list per line,
                                      // so repeated calls overwrite the earlier choice instead of
                                      // stacking.
                                      if (lstLocalisationSelectionne.ContainsKey(dtlTransac.IdLigneTransaction))
                                      {
                                          lstLocalisationSelectionne[dtlTransac.IdLigneTransaction] = lstNv;
                                      }
                                      else
                                      {
                                          lstLocalisationSelectionne.Add(dtlTransac.IdLigneTransaction, lstNv);
                                      }
                                  }
                                  else
                                  {
                                      dtlTransac.Livrer = false;
                                      return false;
                                  }
                              }
                              else
                              {
                                  // Only qteDispoDansLocalisation is recorded here. Any remainder
                                  // still in qtePourStock is not assigned to a location in this
                                  // branch.
                                  List<frmSelectionnerLocalisation.Selection> lstNv = new List<frmSelectionnerLocalisation.Selection>();
                                  lstNv.Add(new frmSelectionnerLocalisation.Selection(lstLocalisation[0].Id, qteDispoDansLocalisation, lstLocalisation[0].IdSuccursale, dtlTransac.IdStock.Value));
                                  if (lstLocalisationSelectionne.ContainsKey(dtlTransac.IdLigneTransaction))
                                  {
                                      lstLocalisationSelectionne[dtlTransac.IdLigneTransaction] = lstNv;
                                  }
                                  else
                                  {
                                      lstLocalisationSelectionne.Add(dtlTransac.IdLigneTransaction, lstNv);
                                  }
                              }
                          }
                          else if (lstLocalisation.Count > 1)
                          {
                              // Several candidates: the user chooses through the dialog, which
                              // gets the quantity needed, the current branch, the line id, the
                              // candidate list and the shared selection dictionary.
                              frmSelectionnerLocalisation modal = new frmSelectionnerLocalisation(stk, qtePourStock, Auth.IdSuccursale, dtlTransac.IdLigneTransaction, frmSelectionnerLocalisation.AppelerPar.transactionLocalisationMultipleEasyPost, lstLocalisation, lstLocalisationSelectionne, dtlTransac);
                              modal.ShowDialog();

                              // A cancelled or empty choice falls back to the default location
                              // when in non-inventory-management mode with quantity left.
                              // Otherwise the line is marked not delivered.
                              if (modal.LstSelectionne == null || !(modal.LstSelectionne.Count > 0))
                              {
                                  if (Singleton.GetInstance.NonGestionInventaire && qtePourStock > 0)
                                  {
                                      (LocalisationStock locStck, Localisation loc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, dtlTransac.IdStock.Value);
                                      List<frmSelectionnerLocalisation.Selection> lstNv = new List<frmSelectionnerLocalisation.Selection>();
                                      lstNv.Add(new frmSelectionnerLocalisation.Selection(loc.Id, qtePourStock, loc.IdSuccursale, dtlTransac.IdStock.Value));
                                      if (lstLocalisationSelectionne.ContainsKey(dtlTransac.IdLigneTransaction))
                                      {
                                          lstLocalisationSelectionne[dtlTransac.IdLigneTransaction] = lstNv;
                                      }
                                      else
                                      {
                                          lstLocalisationSelectionne.Add(dtlTransac.IdLigneTransaction, lstNv);
                                      }
                                  }
                                  else
                                  {
                                      dtlTransac.Livrer = false;
                                      return false;
                                  }
                              }
                              else
                              {
                                  // The chosen total is subtracted. In non-inventory-management
                                  // mode any rest goes to the default location. Example: need 10,
                                  // chosen 7, so 3 is added for the default location.
                                  qtePourStock -= modal.LstSelectionne.Sum(s => s.Quantite);

                                  if (Singleton.GetInstance.NonGestionInventaire && qtePourStock > 0)
                                  {
                                      (LocalisationStock locStck, Localisation loc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, dtlTransac.IdStock.Value);
                                      modal.LstSelectionne.Add(new frmSelectionnerLocalisation.Selection(loc.Id, qtePourStock, loc.IdSuccursale, dtlTransac.IdStock.Value));
                                  }

                                  // The dialog's own list object is what gets stored for the line.
                                  if (lstLocalisationSelectionne.ContainsKey(dtlTransac.IdLigneTransaction))
                                  {
                                      lstLocalisationSelectionne[dtlTransac.IdLigneTransaction] = modal.LstSelectionne;
                                  }
                                  else
                                  {
                                      lstLocalisationSelectionne.Add(dtlTransac.IdLigneTransaction, modal.LstSelectionne);
                                  }
                              }
                          }
                          else if (Singleton.GetInstance.NonGestionInventaire)
                          {
                              (LocalisationStock locStck, Localisation loc) = Methodes.GetLocalisationStockPourLocDefaut(commande, transactionEnCours.IdSuccursale, dtlTransac.IdStock.Value);
                              // This branch is reached only when the candidate list is still empty
                              // after the fallback. In non-inventory-management mode the whole
                              // quantity goes to the default location.
                              List<frmSelectionnerLocalisation.Selection> lstNv = new List<frmSelectionnerLocalisation.Selection>();
                              lstNv.Add(new frmSelectionnerLocalisation.Selection(loc.Id, qtePourStock, loc.IdSuccursale, dtlTransac.IdStock.Value));
                              if (lstLocalisationSelectionne.ContainsKey(dtlTransac.IdLigneTransaction))
                              {
                                  lstLocalisationSelectionne[dtlTransac.IdLigneTransaction] = lstNv;
                              }
                              else
                              {
                                  lstLocalisationSelectionne.Add(dtlTransac.IdLigneTransaction, lstNv);
                              }
                          }
                      }
                  }
                  else
                  {
                      // A line that is not delivered drops its stored selection, so
                      // GetValeurDistribue stops counting it for other lines.
                      if (lstLocalisationSelectionne.ContainsKey(dtlTransac.IdLigneTransaction)) lstLocalisationSelectionne.Remove(dtlTransac.IdLigneTransaction);
                  }
              }
              // Returns Livrer, which the checks above may have set to false.
              return dtlTransac.Livrer;
          }

          /// <summary>
          /// Records qte delivered from location idloc for the line on delivery liv. It creates the
          /// location-stock row if needed, inserts the delivery-location row, raises the shipped
          /// quantity, lowers location stock, releases priorities for reserved products, and logs
          /// an inventory movement and a tracking entry.
          /// </summary>
          public void EnregistrerDtlLivraison(MySqlConnector.MySqlCommand commande, Livraisons liv, decimal qte, Transaction.Detail dtlTransac, LocalisationStock locStck, Produit prod, int idloc)
          {
              Int32 succursale = 0;
              // The branch comes from the location and stays 0 if the lookup returns null.
              Localisation loctmp = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, idloc);
              if (loctmp != null) succursale = loctmp.IdSuccursale;

              // A missing location-stock row is inserted with quantity 0, so the subtraction below
              // leaves it negative. Example: delivering 2 gives -2.
              if (locStck == null)
              {
                  locStck = new LocalisationStock(dtlTransac.IdStock.Value, idloc, 0);
                  locStck.Insert(commande, succursale);
              }
              // In this method codequantite stays 0 and creer stays true. So the shipped
              // subtraction removes nothing, the priority difference is always 0, and the creation
              // movement is always the one written.
              decimal codequantite = 0; // valeur utilise pour savoir le type de mouvements de l'inventaire est annuler et remettre ou creer, cela evite de faire un if avec toutes les valeurs
              bool creer = true;      //true si c'est un nouvelle mouvement false si on edite un existant
              var vlivloc = new LivraisonsLocalisation(liv.IdLivraison, dtlTransac.IdLigneTransaction, locStck.Id)
              {
                  QteLivree = qte,
                  Pieces = dtlTransac.Piece,
                  DetailCoupe = dtlTransac.Note
              };
              // Insert2 runs on every call, so each call adds its own delivery-location row.
              vlivloc.Insert2(commande);
              creer = true;
              // A null shipped quantity counts as 0. Example: shipped 4 plus qte 3 gives 7, which
              // is then saved.
              if (dtlTransac.QteExpedie == null) dtlTransac.QteExpedie = 0;
              dtlTransac.QteExpedie -= Convert.ToDecimal(codequantite);
              dtlTransac.QteExpedie += qte;
              dtlTransac.QteExpedie = (decimal)dtlTransac.QteExpedie;
              dtlTransac.UpdateExpedie2(commande);

              // The decrement happens in memory and is saved only in the case checked below.
              locStck.quantite -= qte;

              // The default location in non-inventory-management mode is not updated, so its stock
              // quantity is not kept there.
              bool local_non_gestion = (loctmp.TypeDeLocalisation == Localisation.Type.parDefault && Singleton.GetInstance.NonGestionInventaire);
              if (!local_non_gestion) locStck.Update(commande, succursale);

              Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
              // Reserved products in inventory-managed categories get their priorities adjusted.
              // Since codequantite is 0, valeuraenvoye is qte minus qte, which is 0, so
              // SupprimerPriorite is called with qte. Example: qte 5 releases 5.
              if (!prod.IgnorerReserve && !(cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
              {
                  decimal decimalvaleur = qte;//si l'edition ou la creation est plus grande c que l'original on envoie en plus a toute les priorites
                  //si plus petit on enleve tlm
                  decimal valeuraenvoye = qte - (codequantite == 0 ? qte : codequantite);
                  // The preparation form is created only to call its priority methods on the same
                  // command.
                  frmBonPreparation f = new frmBonPreparation();
                  if (valeuraenvoye < 0) f.RemettrePriorite(commande, dtlTransac, loctmp, locStck.Id, Math.Abs(valeuraenvoye));
                  else
                  {
                      if (valeuraenvoye > 0) decimalvaleur = valeuraenvoye;
                      f.SupprimerPriorite(commande, dtlTransac, loctmp, locStck.Id, decimalvaleur);
                  }
              }

              if (creer)
              {
                  // The movement quantity is the delivered quantity negated as a double. Example:
                  // qte 5 gives -5, recorded for the location's branch and location.
                  var minv = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, liv.Numero, string.Empty, Convert.ToDouble(qte) * -1, MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.creer, succursale, locStck.idLocalisation);
              }
              else
              {
                  // The modification movement would log the difference between the previous and
                  // the delivered quantity; with creer true it is not reached here.
                  var minv = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, liv.Numero, string.Empty, Convert.ToDouble(vlivloc.Avant - vlivloc.QteLivree), MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.modifier, succursale, locStck.idLocalisation);
              }

              // The tracking entry stamps the current time and user, the location's branch and the
              // delivered quantity.
              var suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraison, succursale, dtlTransac.IdTransaction);
              suivi.ValeurModifie = qte;
              suivi.Insert2(commande);
          }

          /// <summary>
          /// A variant of EnregistrerDtlLivraison. It leaves location stock and priorities alone,
          /// and it records the movement and tracking under the transaction's branch instead of the
          /// location's branch.
          /// </summary>
          public void EnregistrerDtlLivraisonServiceCommande(MySqlConnector.MySqlCommand commande, Livraisons liv, decimal qte, Transaction.Detail dtlTransac, LocalisationStock locStck, Produit prod, int idloc)
          {
              if (locStck == null)
              {
                  // The location is looked up only to give a new location-stock row its branch;
                  // the row starts at quantity 0.
                  Localisation loctmp = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, idloc);
                  locStck = new LocalisationStock(dtlTransac.IdStock.Value, idloc, 0);
                  locStck.Insert(commande, loctmp.IdSuccursale);
              }
              // As in the method above, codequantite stays 0 and creer stays true, so only the
              // creation movement is written.
              decimal codequantite = 0; // valeur utilise pour savoir le type de mouvements de l'inventaire est annuler et remettre ou creer, cela evite de faire un if avec toutes les valeurs
              bool creer = true;      //true si c'est un nouvelle mouvement false si on edite un existant
              var vlivloc = new LivraisonsLocalisation(liv.IdLivraison, dtlTransac.IdLigneTransaction, locStck.Id)
              {
                  QteLivree = qte,
                  Pieces = dtlTransac.Piece,
                  DetailCoupe = dtlTransac.Note
              };
              vlivloc.Insert2(commande);
              creer = true;
              // The shipped quantity rises by qte, with null counted as 0, and is saved.
              if (dtlTransac.QteExpedie == null) dtlTransac.QteExpedie = 0;
              dtlTransac.QteExpedie -= Convert.ToDecimal(codequantite);
              dtlTransac.QteExpedie += qte;
              dtlTransac.QteExpedie = (decimal)dtlTransac.QteExpedie;
              dtlTransac.UpdateExpedie2(commande);

              if (creer)
              {
                  // The movement uses transactionEnCours.IdSuccursale even when the location
                  // belongs to another branch.
                  var minv = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, liv.Numero, string.Empty, Convert.ToDouble(qte) * -1, MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.creer, transactionEnCours.IdSuccursale, locStck.idLocalisation);
              }
              else
              {
                  var minv = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, liv.Numero, string.Empty, Convert.ToDouble(vlivloc.Avant - vlivloc.QteLivree), MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.modifier, transactionEnCours.IdSuccursale, locStck.idLocalisation);
              }

              // The tracking entry uses the same transaction branch, the current user and qte.
              var suivi = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraison, transactionEnCours.IdSuccursale, dtlTransac.IdTransaction);
              suivi.ValeurModifie = qte;
              suivi.Insert2(commande);
          }
      }
  }
