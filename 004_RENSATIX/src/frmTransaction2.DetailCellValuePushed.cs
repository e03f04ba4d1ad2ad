/*
 * Writes values the user commits in the virtual-mode transaction detail grid back into lstDetail
 * and, for most columns, into the database. The single handler picks a branch from the row's
 * TypeLigne and the edited column's name. Group title edits rename the group and copy the name to
 * the group's total row through a recursive call. Edits in the line column reorder groups or lines
 * on one shared MySQL connection, then reload the grid through RemplirTblDetail2. The
 * reserved-quantity column adjusts stock priorities, locally and then in other branches through
 * the shared QteReserveParSucc field. Checkbox columns set per-line flags and pass them to set
 * members through TraiterEnsembleClick.
 */
using DevExpress.XtraPdfViewer.Bars;
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Form = System.Windows.Forms.Form;
using MySqlConnector;
using static RENSATIX.Entites.GetDatabase;
using ListBox = System.Windows.Forms.ListBox;
using DevExpress.XtraGrid.Tab;
using Syncfusion.Drawing;
using DevExpress.LookAndFeel;
using Usager = RENSATIX.Entites.Usager;
using Equipe = RENSATIX.Entites.Equipe;
using Notification = RENSATIX.Entites.Notification;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Raised by the DataGridView in virtual mode when a cell value is committed; lstDetail is
        /// the backing list, so e.RowIndex indexes it directly.
        /// </summary>
        private void dgvDetail_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Header pushes (RowIndex -1), indexes past the list, and any push that arrives while
            // AfficherTblDetailEnCours is set are all dropped, so nothing reaches lstDetail or the
            // database in those cases.
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count && !AfficherTblDetailEnCours)
            {
                // Group title row, description column: renames the group in the database and in
                // memory, then mirrors the name onto the matching total row.
                if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.titreGroupe && dgvDetail.Columns[e.ColumnIndex].Name == ColDescription.Name)
                {
                    // A blank or null entry is ignored, so a group can never be renamed to an
                    // empty name; the previous description stays in place.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString())) { return; }
                    // The group is read fresh by IdGroupe; the .Value here assumes that every
                    // title row carries a group id.
                    Entites.Transaction.Groupe groupe = Singleton.GetInstance.GetDatabase.GetFacturation.GetGroupeTransactionParId(lstDetail[e.RowIndex].IdGroupe.Value);
                    if (groupe == null) { return; }
                    // The stored name is uppercased, so typing "salon" saves "SALON" both in the
                    // group and in the row description below.
                    groupe.UpdateNom(e.Value.ToString().ToUpper());

                    lstDetail[e.RowIndex].Description = e.Value.ToString().ToUpper();
                    // The total row is the totalGroupe row with the same IdGroupe; if none exists,
                    // Find returns null and IndexOf gives -1.
                    Entites.Transaction.Detail totalGroupe = lstDetail.Find(d => d.IdGroupe == lstDetail[e.RowIndex].IdGroupe && d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe);
                    // Builds synthetic event args aimed at the total row's description cell; with
                    // a row index of -1 the recursive call fails the guard at the top and does
                    // nothing.
                    DataGridViewCellValueEventArgs nv = new DataGridViewCellValueEventArgs(dgvDetail.Columns[ColDescription.Name].Index, lstDetail.IndexOf(totalGroupe));
                    nv.Value = e.Value.ToString().ToUpper();
                    // The recursive call, with a null sender, lands in the totalGroupe branch just
                    // below and sets that row's description to the same uppercased text.
                    dgvDetail_CellValuePushed(null, nv);
                }
                else if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe && dgvDetail.Columns[e.ColumnIndex].Name == ColDescription.Name)
                {
                    // Total rows only take the text in memory, with no uppercasing and no database
                    // write; the cast requires the value to be a string or null.
                    lstDetail[e.RowIndex].Description = (string)e.Value;
                }

                else if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.titreGroupe && dgvDetail.Columns[e.ColumnIndex].Name == ColLigne.Name)
                {
                    // A blank or null entry leaves the group where it is.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString())) { return; }


                    // Uppercasing lets a lowercase letter be read the same way as a capital letter
                    // in the fallback parse below.
                    string valeurChangementLigne = e.Value.ToString().ToUpper();
                    int ordreDesire = 0;
                    // A number is taken as the target order. Otherwise a single letter is taken as
                    // its alphabet position, because 'A' minus 64 is 1: "C" gives 3 and "c" also
                    // gives 3 after uppercasing. Text longer than one character makes
                    // Convert.ToChar throw FormatException, which leaves the order at 0.
                    try
                    {
                        //user a inscrit un chiffre. valeur devenue désiréligne. type devenue désiréligne
                        ordreDesire = Convert.ToInt32(valeurChangementLigne);
                    }
                    catch (FormatException ex) { try { if (ordreDesire <= 0) { ordreDesire = (Convert.ToChar(valeurChangementLigne) - 64); } } catch (FormatException ex1) { } }
                    // Zero, negative and unparsed entries stop here before any connection is
                    // opened.
                    if (ordreDesire <= 0) { return; }

                    // One connection is opened for the whole reorder; every update and the reload
                    // below share its command, and each exit path closes and disposes it.
                    Connexion conn = new Connexion(true);
                    conn.MySqlCommande.Connection.Open();
                    MySqlCommand commande = conn.MySqlCommande;

                    // The loops below treat list position as matching Ordre, and Last() is used as
                    // the highest order, so this list is expected in ascending Ordre.
                    List<Entites.Transaction.Groupe> lstGroupe = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstGroupeExistantParTransac(commande, transactionEnCours.IdTransaction);
                    Entites.Transaction.Groupe groupeOriginal = lstGroupe.Find(gr => gr.IdGroupe == lstDetail[e.RowIndex].IdGroupe);

                    // Clamps to the last group: with orders 1 to 4, typing 9 moves the group to 4.
                    if (ordreDesire > lstGroupe.Last().Ordre) { ordreDesire = lstGroupe.Last().Ordre; }
                    // Moving a group to its own order changes nothing, so the connection is
                    // released and the handler returns without any writes.
                    if (ordreDesire == groupeOriginal.Ordre) { conn.MySqlCommande.Connection.Close(); conn.Dispose(); return; }
                    // groupeAPoussey is the group that currently holds the target order; it marks
                    // where the shifting of neighbours stops.
                    Entites.Transaction.Groupe groupeAPoussey = lstGroupe.Find(gr => gr.Ordre == ordreDesire);

                    // Moving down. With orders 1 to 5 and group 2 moved to 4, the groups holding 3
                    // and 4 drop to 2 and 3, and the moved group then takes 4.
                    if (ordreDesire > groupeOriginal.Ordre)
                    {
                        for (int i = lstGroupe.IndexOf(groupeOriginal) + 1; i <= lstGroupe.IndexOf(groupeAPoussey); i++)
                        {
                            //tous les enregistrements après l'enregistrement changé… (pas l'enregistrement changé)
                            //donc i > indexItemChange
                            //et pour toutes les lignes entre l'enregistrement changé et où il est allé… (inclut où il est allé) i <= indexFinal
                            //on descend les ordres d'une ligne (-1)
                            lstGroupe[i].UpdateOrdre(commande, lstGroupe[i].Ordre - 1);
                        }
                    }
                    else
                    {
                        // Moving up. With group 4 moved to 2, the groups holding 3 and then 2 rise
                        // to 4 and 3, and the moved group then takes 2.
                        for (int i = (lstGroupe.IndexOf(groupeOriginal) - 1); i >= lstGroupe.IndexOf(groupeAPoussey); i--)
                        {
                            //tous les enregistrements avant l'enregistrement changé… (pas l'enregistrement changé)
                            //et jusqu'à l'enregistrement devant où il est allé... (inclut où il est allé)
                            //on augmente les ordres d'une ligne (+1)
                            lstGroupe[i].UpdateOrdre(commande, lstGroupe[i].Ordre + 1);
                        }
                    }
                    // The moved group is written only after its neighbours have shifted, so the
                    // orders end as one unbroken sequence with no duplicates.
                    groupeOriginal.UpdateOrdre(commande, ordreDesire);
                    // Group order decides where the detail lines fall, so the transaction's line
                    // numbers are renumbered on the same command.
                    Singleton.GetInstance.GetDatabase2.GetFacturation.ResequencerNumeroDeLigne(commande, transactionEnCours.IdTransaction);
                    // The reload gets a Parametre built on the open command, so it runs inside
                    // this same connection before it is closed.
                    Entites.Parametre lstRetour = new Entites.Parametre(commande, null, null, true);
                    RemplirTblDetail2(commande, lstRetour, true, 0);
                    conn.MySqlCommande.Connection.Close();
                    conn.Dispose();
                    // Returns without reaching Refresh at the end of the method; the reload above
                    // is the last step of this branch.
                    return;
                }
                else if ((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColLigne.Name)
                {
                    // A blank or null entry leaves the line where it is.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString())) { return; }


                    string valeurChangementLigne = e.Value.ToString().ToUpper();
                    int ligneDesire = 0;
                    // Only whole numbers are accepted here; letters or any other text leave
                    // ligneDesire at 0 and return on the next check.
                    try
                    {
                        //user a inscrit un chiffre. valeur devenue désiréligne. type devenue désiréligne
                        ligneDesire = Convert.ToInt32(valeurChangementLigne);
                    }
                    catch (FormatException _) { }
                    if (ligneDesire <= 0) { return; }

                    // indexSelect starts as the edited row's list index and is shifted if a
                    // temporary adjustment row is inserted above it.
                    Entites.Transaction.Detail detailEnCours = lstDetail[e.RowIndex];
                    int indexSelect = e.RowIndex;
                    // A detail that belongs to a set (IdTransactionEnsemble set) cannot be moved
                    // on its own; only the set row or a standalone detail can move.
                    if (detailEnCours.IdTransactionEnsemble != null && detailEnCours.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail)
                    { return; }
                    //le detail est bien un detail et non un ensemble, tel que demandé à la ligne du dessus
                    //ajustement si ligne retour
                    bool ajustementInsere = false;
                    // If a return adjustment line is held but is missing from lstDetail, it is
                    // inserted for the time being so that list positions line up with Ligne
                    // numbers during the move.
                    if (dtlCodeAjustementRetour != null)
                    {
                        if (lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction) == null)
                        {
                            int ligneajustement = dtlCodeAjustementRetour.Ligne;
                            ajustementInsere = true;
                            // The adjustment goes before the standalone detail or set row whose
                            // Ligne is one past its own. For example, an adjustment with Ligne 3
                            // goes before the row with Ligne 4, or at the end if no such row
                            // exists.
                            Entites.Transaction.Detail dtlApres = lstDetail.Find(d => ((d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == null) || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && d.Ligne == ligneajustement + 1);
                            if (dtlApres == null) { lstDetail.Add(dtlCodeAjustementRetour); }
                            else
                            {
                                lstDetail.Insert(lstDetail.IndexOf(dtlApres), dtlCodeAjustementRetour);
                            }
                            int indexDetail = lstDetail.IndexOf(dtlCodeAjustementRetour);
                            // If the insertion lands at or above the edited row, that row has
                            // moved down one index: edited at 5 and inserted at 2 makes
                            // indexSelect 6.
                            if (indexDetail >= 0 && indexDetail <= indexSelect)
                            {
                                indexSelect++;
                            }

                        }
                    }

                    // Clamps to the highest Ligne among detail and set rows, read from the last
                    // such row in list order: if the last line is 12, typing 40 becomes 12.
                    if (ligneDesire > lstDetail.Last(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble).Ligne) { ligneDesire = lstDetail.Last(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble).Ligne; }
                    // Moving a line to its own number changes nothing; the temporary adjustment
                    // row is taken back out before returning.
                    if (ligneDesire == detailEnCours.Ligne)
                    {
                        if (ajustementInsere)
                        {
                            if (lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction) != null)
                            {
                                // RemoveAll drops every detail row with the adjustment's
                                // IdLigneTransaction, so lstDetail goes back to its loaded
                                // content.
                                lstDetail.RemoveAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction);
                            }
                        }
                        return;
                    }

                    // A line inside a group may only move within the range of that group's detail
                    // and set rows.
                    if (detailEnCours.IdGroupe != null && detailEnCours.IdGroupe.Value > 0)
                    {
                        List<Entites.Transaction.Detail> lstDtlGroupe = lstDetail.FindAll(d => (d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && d.IdGroupe == detailEnCours.IdGroupe);
                        if (ligneDesire < lstDtlGroupe.First().Ligne || ligneDesire > lstDtlGroupe.Last().Ligne)
                        {
                            string messageAffiche;
                            if (Langue.IsAnglais()) { messageAffiche = "The selected line must be within the group to which this retail line belongs"; } else { messageAffiche = "La ligne sélectionnée doit être à l'intérieur du groupe auquel appartient cette ligne de détail"; }
                            // Each refusal path removes the temporary adjustment row before
                            // showing its message, so lstDetail does not keep the extra row.
                            if (ajustementInsere)
                            {
                                if (lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction) != null)
                                {
                                    lstDetail.RemoveAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction);

                                }
                            }
                            MessageBox.Show(messageAffiche, "Attention");
                            return;
                        }
                    }

                    // detailRemplacant is the row that now holds the target line number; the loops
                    // below shift rows up to and including its index.
                    Entites.Transaction.Detail detailRemplacant = lstDetail.Find(dtl => (dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dtl.Ligne == ligneDesire);
                    // The target may not belong to another group; an ungrouped line aimed at a
                    // grouped line is refused too, because a null IdGroupe differs from any value.
                    if (detailRemplacant.IdGroupe != null && detailRemplacant.IdGroupe.Value > 0 && detailEnCours.IdGroupe != detailRemplacant.IdGroupe)
                    {
                        string messageAffiche;
                        if (Langue.IsAnglais()) { messageAffiche = "This retail line does not belong to this group"; } else { messageAffiche = "Cette ligne de détail n'appartient pas à ce groupe"; }
                        if (ajustementInsere)
                        {
                            if (lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction) != null)
                            {
                                lstDetail.RemoveAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction);

                            }
                        }
                        MessageBox.Show(messageAffiche, "Attention");
                        return;
                    }

                    // A busy cursor is shown while the database is updated; all writes and the
                    // reload share one connection.
                    Cursor = System.Windows.Forms.Cursors.AppStarting;
                    Connexion conn = new Connexion(true);
                    conn.MySqlCommande.Connection.Open();
                    MySqlCommand commande = conn.MySqlCommande;
                    if (ligneDesire > detailEnCours.Ligne)
                    {
                        for (int i = indexSelect + 1; i <= lstDetail.IndexOf(detailRemplacant); i++)
                        {
                            //tous les enregistrements après l'enregistrement changé… (pas l'enregistrement changé)
                            //donc i > indexItemChange
                            //et pour toutes les lignes entre l'enregistrement changé et où il est allé… (inclut où il est allé) i <= indexFinal

                            if (lstDetail[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail &&
                                lstDetail[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble ||
                                (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail &&
                                lstDetail[i].IdTransactionEnsemble != null && lstDetail[i].IdTransactionEnsemble > 0))
                            {

                            }
                            else
                            {
                                // Standalone details are renumbered through UpdateLigne2 and set
                                // rows through UpdateLigneTransactionEnsemble2, both on the shared
                                // command.
                                if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail)
                                {
                                    lstDetail[i].UpdateLigne2(commande, lstDetail[i].Ligne - 1);
                                }
                                else
                                {
                                    lstDetail[i].UpdateLigneTransactionEnsemble2(commande, lstDetail[i].Ligne - 1);
                                }
                            }

                            //on descend les ordres d'une ligne (-1)

                        }
                    }
                    else
                    {
                        for (int i = (indexSelect - 1); i >= lstDetail.IndexOf(detailRemplacant); i--)
                        {
                            //tous les enregistrements avant l'enregistrement changé… (pas l'enregistrement changé)
                            //et jusqu'à l'enregistrement devant où il est allé... (inclut où il est allé)
                            //on augmente les ordres d'une ligne (+1)

                            if (lstDetail[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.detail &&
                                lstDetail[i].TypeLigne != Entites.Transaction.Detail.TypeDeLigne.ensemble ||
                                (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail &&
                                lstDetail[i].IdTransactionEnsemble != null && lstDetail[i].IdTransactionEnsemble > 0))
                            {

                            }
                            else
                            {
                                if (lstDetail[i].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail)
                                {
                                    lstDetail[i].UpdateLigne2(commande, lstDetail[i].Ligne + 1);
                                }
                                else
                                {
                                    lstDetail[i].UpdateLigneTransactionEnsemble2(commande, lstDetail[i].Ligne + 1);
                                }
                            }

                        }
                    }

                    // The moved row is written last, with the same split between set rows and
                    // standalone details, so the target number is free by the time it is assigned.
                    if (detailEnCours.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble)
                    {
                        detailEnCours.UpdateLigneTransactionEnsemble2(commande, ligneDesire);
                    }
                    else
                    {
                        detailEnCours.UpdateLigne2(commande, ligneDesire);
                    }

                    // The grid is reloaded through the still-open command before the cursor is
                    // restored and the connection is released.
                    Entites.Parametre param = new Entites.Parametre(commande, null, null, true);
                    RemplirTblDetail2(commande, param, true, 0);
                    Cursor = System.Windows.Forms.Cursors.Default;
                    conn.MySqlCommande.Connection.Close();
                    conn.Dispose();
                    return;
                }
                else if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && dgvDetail.Columns[e.ColumnIndex].Name == ColQteReserve.Name)
                {


                    Entites.Transaction.Detail detail = lstDetail[e.RowIndex];
                    // Nothing is done without a value or without a quantity sold to reserve
                    // against.
                    if ((e.Value == null || detail.QteVendue == null)) { return; }
                    decimal valeurChamp = Methodes.champDecimal(e.Value);
                    // The action is blocked unless the current user is the seller, or a member of
                    // the seller's team when the seller is a team; a blocked user can still go on
                    // through the "ignorer_reserve" authorization dialog.
                    bool bloqueAction = true;
                    Usager usagerVendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transactionEnCours.IdUsagerVendeur, null, null, true);
                    if (usagerVendeur.EstEquipe)
                    {
                        List<Equipe> equipe = Equipe.getListeDesmembres(usagerVendeur.Id);
                        foreach (Equipe e1 in equipe)
                        {
                            if (e1.IdVendeur == Auth.Usager.Id)
                            {
                                bloqueAction = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (Auth.Usager.Id == transactionEnCours.IdUsagerVendeur)
                            bloqueAction = false;
                    }
                    if (bloqueAction)
                    {
                        if (!frmAutorisation.Autoriser("ignorer_reserve", ""))
                            return;

                    }

                    // Refuses a negative value, a value above what is sold but not yet shipped
                    // (sold 10 and shipped 4 allow at most 6), an unchanged value, or a line
                    // without a stock item. A null shipped or reserved quantity counts as 0.
                    if (valeurChamp < 0 || valeurChamp > detail.QteVendue - (detail.QteExpedie == null ? 0 : detail.QteExpedie) || valeurChamp == (detail.QteReserve == null ? 0 : detail.QteReserve.Value) || detail.IdStock == null)
                    {
                        return;
                    }

                    // The product's category supplies the reservation mode used for clearing the
                    // line and for reserving in other branches.
                    Entites.Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
                    Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // Setting zero deletes the line's priority on its stock in the transaction's
                    // branch; in genereStock mode the generated stock is also removed.
                    if (valeurChamp == 0)
                    {
                        detail.DeletePriorite(detail.IdStock.Value, transactionEnCours.IdSuccursale);

                        if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                        { detail.RemoveStock(); }
                    }
                    else
                    {
                        // Availability is read for this stock in the transaction's branch before
                        // deciding how much can be reserved there.
                        Entites.GetDatabase.StructInventaire invPourFaire = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(detail.IdStock.Value, transactionEnCours.IdSuccursale, false);
                        Entites.Stock stckPourFaire = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.IdStock.Value);
                        // A decrease releases only the difference: reserved 5 and set to 3 deletes
                        // 2 from the priority.
                        if (valeurChamp < (detail.QteReserve == null ? 0 : detail.QteReserve.Value))
                        {
                            decimal diff = (detail.QteReserve == null ? 0 : detail.QteReserve.Value) - valeurChamp;
                            if (diff > 0)
                            {
                                detail.DeletePriorite(stckPourFaire.id, diff, transactionEnCours.IdSuccursale);
                            }
                        }
                        else if (valeurChamp > (detail.QteReserve == null ? 0 : detail.QteReserve.Value))
                        {
                            decimal diff = valeurChamp - (detail.QteReserve == null ? 0 : detail.QteReserve.Value);
                            if (diff > 0 && invPourFaire.disponible > 0)
                            {
                                decimal valeurApply2 = 0;
                                if (invPourFaire.disponible > diff)
                                {
                                    valeurApply2 = diff;
                                    diff = 0;
                                }
                                else
                                {
                                    valeurApply2 = invPourFaire.disponible;
                                    diff = diff - invPourFaire.disponible;
                                }
                                Methodes.EnregistrerPriorite(detail.IdLigneTransaction, valeurApply2, detail.IdStock.Value, transactionEnCours.IdSuccursale);
                            }
                            // Whatever is still missing goes to other branches: inventory is
                            // re-read after the local priority was recorded, and
                            // ReserverAutreSuccursale fills QteReserveParSucc with branch id to
                            // quantity pairs.
                            if (diff > 0)
                            {
                                Entites.GetDatabase.StructInventaire invCourante = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(detail.IdStock.Value, transactionEnCours.IdSuccursale, false);
                                ReserverAutreSuccursale(cat, diff, invCourante, stckPourFaire);
                                if (QteReserveParSucc != null && QteReserveParSucc.Count > 0)
                                {
                                    // Each branch's share is applied against that branch's own
                                    // inventory for the same stock.
                                    foreach (KeyValuePair<int, decimal> paire in QteReserveParSucc)
                                    {
                                        Entites.GetDatabase.StructInventaire invPourSucc = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(detail.IdStock.Value, paire.Key, false);
                                        Methodes.QteAPrioriserPourNouveauDetail(invPourSucc, detail, cat, paire.Key, paire.Value, transactionEnCours.IdSuccursale);
                                    }
                                }
                            }
                            // QteReserveParSucc is a form field shared with
                            // ReserverAutreSuccursale; clearing it keeps this edit's split out of
                            // the next one.
                            QteReserveParSucc = null;
                        }
                    }
                    // Decided before QteReserve is overwritten: true only when a positive
                    // reservation is cleared to zero, because an unchanged value already returned
                    // above.
                    bool afficher = false;
                    if (detail.QteReserve != valeurChamp && valeurChamp == 0)
                    {
                        afficher = true;
                    }
                    detail.QteReserve = valeurChamp;

                    // The grid is redrawn with the new reservation before the reminder dialog
                    // opens modally for the cleared line.
                    RemplirTblDetail(false);
                    if (afficher)
                    {
                        frmRappelTransaction frm = new frmRappelTransaction(transactionEnCours.IdTransaction, detail);
                        ((Form)frm).ShowDialog();
                    }
                    return;
                }
                else if (((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColMesurer.Name))
                {
                    if (e.Value.GetType() != typeof(bool)) { return; }
                    lstDetail[e.RowIndex].Mesurer = (bool)e.Value;
                    if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble &&
                        lstDetail[e.RowIndex].IdTransactionEnsemble != null)
                    {
                        TraiterEnsembleClick(ColMesurer.Name, lstDetail[e.RowIndex].IdTransactionEnsemble.Value,
                            lstDetail[e.RowIndex].Mesurer);
                    }

                }
                else if (((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColTransfert.Name))
                {
                    if (e.Value.GetType() != typeof(bool)) { return; }
                    lstDetail[e.RowIndex].Transferer = (bool)e.Value;
                    if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble &&
                        lstDetail[e.RowIndex].IdTransactionEnsemble != null)
                    {
                        TraiterEnsembleClick(ColTransfert.Name, lstDetail[e.RowIndex].IdTransactionEnsemble.Value,
                            lstDetail[e.RowIndex].Transferer);
                    }

                }
                else if (((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColFabrication.Name))
                {
                    if (e.Value.GetType() != typeof(bool)) { return; }
                    lstDetail[e.RowIndex].Fabriquer = (bool)e.Value;
                    if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble &&
                        lstDetail[e.RowIndex].IdTransactionEnsemble != null)
                    {
                        TraiterEnsembleClick(ColFabrication.Name, lstDetail[e.RowIndex].IdTransactionEnsemble.Value,
                            lstDetail[e.RowIndex].Fabriquer);
                    }

                }
                else if ((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColCommander.Name)
                {
                    if (e.Value == null) { return; }
                    if (e.Value.GetType() != typeof(bool)) { return; }
                    // After the two checks above, valeur is always the pushed bool; the fallback
                    // to true cannot be reached.
                    bool valeur = e.Value != null && e.Value.GetType() == typeof(bool) ? (bool)e.Value : true;
                    // A non-null status from EnvoyerAuCommande, together with an unchecked box,
                    // sends control to the cancellation path below.
                    Entites.Transaction.Detail.Statut? nouveauStatutReservation = lstDetail[e.RowIndex].EnvoyerAuCommande();
                    if (!valeur && nouveauStatutReservation != null)
                    {
                        string texteDemandeDannuler = String.Empty;
                        // A line that is already part of a supplier order cannot be cancelled; the
                        // message names the order number when the order is found.
                        if (lstDetail[e.RowIndex].FaitPartieDuneCommande())
                        {
                            CommandeFournisseur cmd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParIdLigneTransaction(lstDetail[e.RowIndex].IdLigneTransaction);
                            if (cmd != null)
                            {
                                if (Langue.IsAnglais()) { texteDemandeDannuler = "You cannot cancel this order request because the product has already been ordered in the order # " + cmd.NoCommande; } else { texteDemandeDannuler = "Vous ne pouvez pas annuler cette demande de commande car le produit a déjà été commandé dans la commande # " + cmd.NoCommande; }
                                MessageBox.Show(texteDemandeDannuler, "Attention");
                                return;
                            }
                            else
                            {
                                if (Langue.IsAnglais()) { texteDemandeDannuler = "A purchase order is already underway"; } else { texteDemandeDannuler = "Un bon de commande est déjà en cours"; }
                                MessageBox.Show(texteDemandeDannuler, "Attention");
                                return;
                            }
                        }
                        // The prompt wording follows the status: aCommander or
                        // aReserveChezFournisseur. Any other status leaves the prompt empty.
                        if (nouveauStatutReservation == Entites.Transaction.Detail.Statut.aCommander)
                        {
                            if (Langue.IsAnglais()) { texteDemandeDannuler = "This product will be removed from the list of products to be ordered and a notice of cancellation will be sent to the order desk. Would you like to continue?"; } else { texteDemandeDannuler = "Ce produit sera retiré de la liste des produits à commander et une notification d'annulation sera envoyée au bureau des commandes. Désirez-vous continuer?"; }
                        }
                        else if (nouveauStatutReservation == Entites.Transaction.Detail.Statut.aReserveChezFournisseur)
                        {
                            if (Langue.IsAnglais()) { texteDemandeDannuler = "This product will be removed from the list of products to reserve and a notice of cancellation will be sent to the order desk. Would you like to continue?"; } else { texteDemandeDannuler = "Ce produit sera retiré de la liste des produits à réserver et une notification d'annulation sera envoyée au bureau des commandes. Désirez-vous continuer?"; }

                        }
                        // The row index is captured before the modal prompt, and it is used for
                        // every later access in this path.
                        int lignePos = e.RowIndex;
                        if (MessageBox.Show(texteDemandeDannuler, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                        // On Yes, the order request is deleted, and a notification is then built
                        // for the commande user group.
                        lstDetail[lignePos].DeleteACommander();
                        Notification noti = new Notification();
                        noti.AGroupeUsager = Notification.GroupNotification.commande;
                        noti.AUsager = 0;
                        // The notification text and, further down, its type both follow the same
                        // status that chose the prompt.
                        if (nouveauStatutReservation == Entites.Transaction.Detail.Statut.aCommander)
                        {
                            if (Langue.IsAnglais()) { noti.Commentaire = string.Format("this product {0} has been removed from the list of products to order because it is need to be modified or deleted", lstDetail[lignePos].Description); } else { noti.Commentaire = string.Format("Ce produit {0} a été retiré de la liste des produits à commander puisqu'il a besoin d'être modifié ou supprimé", lstDetail[lignePos].Description); }
                        }
                        else if (nouveauStatutReservation == Entites.Transaction.Detail.Statut.aReserveChezFournisseur)
                        {
                            if (Langue.IsAnglais()) { noti.Commentaire = string.Format("this product {0} has been removed from the list of products to reserve because it is need to be modified or deleted", lstDetail[lignePos].Description); } else { noti.Commentaire = string.Format("Ce produit {0} a été retiré de la liste des produits à réserver puisqu'il a besoin d'être modifié ou supprimé", lstDetail[lignePos].Description); }

                        }
                        noti.commentaireGlobal = string.Empty;
                        noti.Date = DateTime.Now;
                        noti.DeUsager = Auth.Usager.Id;
                        noti.idLigneTransaction = lstDetail[lignePos].IdLigneTransaction;
                        // The notification carries the sending user, the line id, the transaction
                        // reference and its branch so the order desk can trace the cancellation.
                        noti.numReference = transactionEnCours.Reference.ToString();
                        if (nouveauStatutReservation == Entites.Transaction.Detail.Statut.aCommander)
                            noti.typeNotification = Notification.TypeNotification.commandeAnnulee;
                        else if (nouveauStatutReservation == Entites.Transaction.Detail.Statut.aReserveChezFournisseur)
                            noti.typeNotification = Notification.TypeNotification.commandeReserveChezFournAnnule;
                        noti.IdSuccursale = transactionEnCours.IdSuccursale;
                        noti.Insert();
                        // The whole form is refreshed through the menu handler, and the method
                        // returns before the flag is touched.
                        qitmRafraichir_MenuItemActivated(null, null);
                        return;
                    }
                    // Checking on a standalone detail needs a description and a quantity sold
                    // above zero; in genereStock mode it also needs the line not to be in an order
                    // already.
                    if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail)
                    {
                        if (String.IsNullOrWhiteSpace(lstDetail[e.RowIndex].Description))
                        {
                            string texteImpossible;
                            if (Langue.IsAnglais()) { texteImpossible = "You must enter a description before sending this product to the order desk"; } else { texteImpossible = "Vous devez saisir une description avant d'envoyer ce produit à l'approvisionnement"; }
                            MessageBox.Show(texteImpossible, "Attention");
                            return;
                        }
                        if (lstDetail[e.RowIndex].QteVendue == null || lstDetail[e.RowIndex].QteVendue <= 0)
                        {
                            string texteImpossible;
                            if (Langue.IsAnglais()) { texteImpossible = "You must enter a sales quantity before sending this product to the order desk"; } else { texteImpossible = "Vous devez saisir une quantité vendue avant d'envoyer ce produit à l'approvisionnement"; }
                            MessageBox.Show(texteImpossible, "Attention");
                            return;
                        }
                        // A genereStock line already tied to an order is refused; the message
                        // names the order number when the order is found, or says an order is
                        // pending when it is not.
                        if (lstDetail[e.RowIndex].FaitPartieDuneCommande() && lstDetail[e.RowIndex].Categorie != null && lstDetail[e.RowIndex].Categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                        {
                            string texteImpossible;
                            CommandeFournisseur cmd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParIdLigneTransaction(lstDetail[e.RowIndex].IdLigneTransaction);
                            if (cmd != null)
                            {
                                if (Langue.IsAnglais()) { texteImpossible = "This product is part of order # " + cmd.NoCommande + " and cannot be reordered. To reorder this product you must add an additional retail line."; } else { texteImpossible = "Ce produit fait partie de la commande # " + cmd.NoCommande + " et ne peut pas être commandé à nouveau. Pour commander à nouveau ce produit vous devez ajouter une ligne de détail supplémentaire."; }
                                MessageBox.Show(texteImpossible, "Attention");
                                return;
                            }
                            else
                            {
                                if (Langue.IsAnglais()) { texteImpossible = "This product is already part of a pending order"; } else { texteImpossible = "Ce produit fait déjà partie d'une commande en attente"; }
                                MessageBox.Show(texteImpossible, "Attention");
                                return;
                            }

                        }

                        // The flag is only set in memory here; the database is not touched in this
                        // branch.
                        lstDetail[e.RowIndex].Commander = valeur;

                    }
                    else if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && lstDetail[e.RowIndex].IdTransactionEnsemble != null)
                    {
                        lstDetail[e.RowIndex].Commander = valeur;
                        TraiterEnsembleClick(ColCommander.Name, lstDetail[e.RowIndex].IdTransactionEnsemble.Value,
                            lstDetail[e.RowIndex].Commander);
                    }
                }
                else if ((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColCommandeFS.Name)
                {
                    if (e.Value.GetType() != typeof(bool)) { return; }
                    lstDetail[e.RowIndex].CommandeFs = (bool)e.Value;
                    if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble &&
                        lstDetail[e.RowIndex].IdTransactionEnsemble != null)
                    {
                        TraiterEnsembleClick(ColCommandeFS.Name, lstDetail[e.RowIndex].IdTransactionEnsemble.Value,
                            lstDetail[e.RowIndex].CommandeFs);
                    }

                }
                else if ((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColLivrer.Name)
                {
                    if (e.Value.GetType() != typeof(bool)) { return; }
                    lstDetail[e.RowIndex].Livrer = (bool)e.Value;
                    if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble &&
                        lstDetail[e.RowIndex].IdTransactionEnsemble != null)
                    {
                        TraiterEnsembleClick(ColLivrer.Name, lstDetail[e.RowIndex].IdTransactionEnsemble.Value,
                            lstDetail[e.RowIndex].Livrer);
                    }
                    ChangerTitreSurSelectionLivraison();


                }
                else if ((lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail || lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble) && dgvDetail.Columns[e.ColumnIndex].Name == ColFacturer.Name)
                {
                    if (e.Value.GetType() != typeof(bool)) { return; }
                    if ((bool)e.Value)
                    {
                        if (lstDetail[e.RowIndex].InventaireCamionNonConfirme)
                        {
                            return;
                        }
                    }
                    lstDetail[e.RowIndex].Facturer = (bool)e.Value;
                    if (lstDetail[e.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble &&
                        lstDetail[e.RowIndex].IdTransactionEnsemble != null)
                    {
                        TraiterEnsembleClick(ColFacturer.Name, lstDetail[e.RowIndex].IdTransactionEnsemble.Value,
                            lstDetail[e.RowIndex].Facturer);
                    }

                }
                else
                {
                    return;
                }

            }
            else
            {
                return;
            }

            // Reached by the description branches and by checkbox changes that were not refused;
            // the branches that reload or redraw the grid themselves return before this line.
            this.Refresh();
        }
    }
}
