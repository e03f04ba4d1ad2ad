/*
 * Builds the rows of the balance sheet (Bilan) and the income statement (EtatDesResultats), works
 * out what a payment term grants on an invoice, and splits a client entry's receivable into
 * subtotal and tax. Both report builders first load the current rows from the database, with or
 * without a report model, and then, if a comparison is asked for, load a second set of rows. They
 * merge that set into the first by GL account, moving its amounts into the Comparatif fields, and
 * then re-sort. The balance sheet also adds net income rows, so that it can balance with an open
 * prior year and the running year's result. Both AppliquerTermePaiement overloads share one
 * calculation and differ only in how the term is read. They read it either through the shared
 * singleton database or through a MySqlCommand the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Linq;
using System.Data;
using MySqlConnector;
using static RENSATIX.Comptabilite.Comptabilite;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Builds the balance sheet list. When idModele &gt; 0 the rows follow that model's groups
        /// and order; otherwise they follow plain account category and number. The
        /// exercicePrecedentComparatif argument is overwritten before it is read, so the value
        /// passed in is never used.
        /// </summary>
        public static List<Bilan> GenererBilan(Exercice exercice, DateTime? date, Exercice.Periode periodeDe, Exercice exercicePrecedent, int idSuccursale, int idModele, Exercice exerciceComparatif, Exercice exercicePrecedentComparatif, Exercice.Periode periodeDeComparatif, RENSATIX.Entites.Parametre.Comptabilite param_compt)
        {
            List<Bilan> lstTmpBilan;

            // The model variant returns group title and total rows along with account rows; later
            // steps rely on them through IdGroupe, OrdreGroupe and TypeGroupe.
            if (idModele > 0)
                lstTmpBilan = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstBilanAvecModele(exercice, date, periodeDe, idModele, idSuccursale);
            else
                lstTmpBilan = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstBilan(exercice, date, periodeDe, idSuccursale);

            // While the previous year is still open, its result has not yet been closed into
            // retained earnings. It is added to the BNR account here, so that equity includes it.
            if (exercicePrecedent != null && !exercicePrecedent.Fermer)
            {
                //Vérifier s'il y a le solde du compte de BNR dans la liste
                Bilan bnr_b = lstTmpBilan.Find(b => b.GetIdCompteGL() == param_compt.IdCompteBNR);
                //Vérifier si le bénéfice / perte net d'exercice précédent est déjà ajouté dans le compte de BNR
                decimal benefice_net_exercice_precedent = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNet(exercicePrecedent, null, null, idSuccursale);
                // A positive result (profit) is added to Credit and a negative one (loss) to
                // Debit. A zero result changes nothing, and no BNR row is created for it.
                if (benefice_net_exercice_precedent != 0 && bnr_b != null)
                {
                    //Le bénéfice net d'exercice précédent doit être positionné dans le compte de BNR
                    bnr_b.Credit = bnr_b.Credit + (benefice_net_exercice_precedent > 0 ? benefice_net_exercice_precedent : 0);
                    bnr_b.Debit = bnr_b.Debit + (benefice_net_exercice_precedent < 0 ? benefice_net_exercice_precedent : 0);

                }
                else if (benefice_net_exercice_precedent != 0 && bnr_b == null)
                {
                    // No BNR row came back from the query, so one is built from the GL account
                    // record to take its number and currency.
                    CompteGL bnr_rb = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(param_compt.IdCompteBNR);
                    bnr_b = new Bilan(param_compt.IdCompteBNR);
                    bnr_b.CategorieCompte = CompteGL.Categorie.capitaux;
                    bnr_b.Credit = (benefice_net_exercice_precedent > 0 ? benefice_net_exercice_precedent : 0);
                    bnr_b.Debit = (benefice_net_exercice_precedent < 0 ? benefice_net_exercice_precedent : 0);
                    bnr_b.DescriptionCompte = Langue.IsAnglais() ? "Net Income / Loss" : "Bénéfice / Perte net";
                    bnr_b.NumeroCompte = bnr_rb.Numero;
                    bnr_b.IdDevise = bnr_rb.IdDevise;
                    // The new row is appended at the end. In the no-comparison path nothing
                    // re-sorts the list afterwards, so the row stays last.
                    lstTmpBilan.Add(bnr_b);
                }
            }

            // The current year's running result up to the date or period is shown as its own
            // equity row. This is needed because income and expense accounts are not part of the
            // balance sheet list.
            decimal benefice_net_exercice_en_cour = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNetPourAnneeEnCours(exercice, date, periodeDe, idSuccursale);
            // The id -5 and the number "999999999" set this row apart from real GL accounts. The
            // final filter keeps only rows whose GetIdCompteGL() is > 0 when both totals are zero,
            // so this row's fate there depends on what GetIdCompteGL returns for it.
            Bilan tmpBilan = new Bilan(-5);

            tmpBilan.CategorieCompte = CompteGL.Categorie.capitaux;
            tmpBilan.Credit = (benefice_net_exercice_en_cour > 0 ? benefice_net_exercice_en_cour : 0);
            tmpBilan.Debit = (benefice_net_exercice_en_cour < 0 ? benefice_net_exercice_en_cour : 0);
            tmpBilan.DescriptionCompte = Langue.IsAnglais() ? "Net Income / Loss" : "Bénéfice / Perte net";
            tmpBilan.NumeroCompte = "999999999";
            tmpBilan.IdDevise = param_compt.IdDeviseDefaut;

            // With a model, the result row is placed inside the model's layout instead of being
            // appended.
            if (idModele > 0)
            {
                Modele.Regroupement group_b_net = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetGroupeParType(idModele, Modele.Regroupement.Type.beneficePerteNet);
                // This looks for a row sharing the Ordre of the model's beneficePerteNet group,
                // other than that group's own row. If found, the result row is slotted into that
                // group.
                Bilan group = lstTmpBilan.Find(b => b.OrdreGroupe == group_b_net.Ordre && b.TypeGroupe != Modele.Regroupement.Type.beneficePerteNet);
                if (group != null && group.TypeGroupe != Modele.Regroupement.Type.total)
                {
                    tmpBilan.IdGroupe = group.IdGroupe;
                    tmpBilan.OrdreGroupe = group.OrdreGroupe;
                    tmpBilan.NomGroupe = group.NomGroupe;
                    tmpBilan.TypeGroupe = Modele.Regroupement.Type.titre;
                    // The row is inserted just after the last row carrying that group's IdGroupe.
                    // For example, if that group's rows sit at indexes 10 to 13, it goes in at 14.
                    lstTmpBilan.Insert(lstTmpBilan.FindLastIndex(b => b.IdGroupe == group.IdGroupe) + 1, tmpBilan);
                }
                else
                    lstTmpBilan.Insert(lstTmpBilan.FindIndex(b => b.CategorieCompte == CompteGL.Categorie.capitaux && b.TypeGroupe == Modele.Regroupement.Type.total), tmpBilan);
            }
            else
                lstTmpBilan.Add(tmpBilan);

            // A comparison runs when a whole comparative year or a comparative start period is
            // given. exoTmpComparatif is only used to find the year before it.
            if (exerciceComparatif != null || periodeDeComparatif != null)
            {
                Exercice exoTmpComparatif;
                if (exerciceComparatif != null)
                    exoTmpComparatif = exerciceComparatif;
                else
                    exoTmpComparatif = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeDeComparatif.IdExercice);

                // The comparative year's own predecessor is looked up here, so that its open
                // result can be carried into BNR just like the current side.
                exercicePrecedentComparatif = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exoTmpComparatif.Numero);

                // When a point-in-time date is used with a comparative year, the date is moved to
                // the same month and day inside the comparative year. The months are walked
                // backwards from that year's end to its start.
                if (exerciceComparatif != null && date != null)
                {
                    DateTime premBoucle = exerciceComparatif.Fin;
                    while (premBoucle.Date >= exerciceComparatif.Debut.Date)
                    {
                        if (premBoucle.Month == date.Value.Month)
                        {
                            // This steps the day back until it exists in the target year. For
                            // example, 2024-02-29 against a 2023 year fails on "2023-2-29",
                            // becomes 2024-02-28, then parses. The date ends up as 2023-02-28.
                            while (!DateTime.TryParse($"{premBoucle.Year}-{premBoucle.Month}-{date.Value.Day}", out DateTime tmpJour))
                                date = date.Value.AddDays(-1);
                            date = new DateTime(premBoucle.Year, premBoucle.Month, date.Value.Day);
                            // Only the first matching month, counting back from the year's end, is
                            // used. If no month matches, date is left unchanged.
                            break;
                        }
                        premBoucle = premBoucle.AddMonths(-1);
                    }
                }
                // The comparative rows always come from the plain query, even when a model is
                // chosen. Group data for rows missing from the current side is filled in further
                // down.
                List<Bilan> lstTmpBilanComparatif = Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstBilan(exerciceComparatif, date, periodeDeComparatif, idSuccursale);
                // The same BNR adjustment as the current side, applied to the comparative year's
                // predecessor.
                if (exercicePrecedentComparatif != null && !exercicePrecedentComparatif.Fermer)
                {
                    //Vérifier s'il y a le solde du compte de BNR dans la liste
                    Bilan bnr_b = lstTmpBilanComparatif.Find(b => b.GetIdCompteGL() == param_compt.IdCompteBNR);
                    //Vérifier si le bénéfice / perte net d'exercice précédent est déjà ajouté dans le compte de BNR
                    decimal benefice_net_exercice_precedent = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNet(exercicePrecedentComparatif, null, null, idSuccursale);
                    if (benefice_net_exercice_precedent != 0 && bnr_b != null)
                    {
                        //Le bénéfice net d'exercice précédent doit être positionné dans le compte de BNR
                        bnr_b.Credit = bnr_b.Credit + (benefice_net_exercice_precedent > 0 ? benefice_net_exercice_precedent : 0);
                        bnr_b.Debit = bnr_b.Debit + (benefice_net_exercice_precedent < 0 ? benefice_net_exercice_precedent : 0);

                    }
                    else if (benefice_net_exercice_precedent != 0 && bnr_b == null)
                    {
                        CompteGL bnr_rb = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(param_compt.IdCompteBNR);
                        bnr_b = new Bilan(param_compt.IdCompteBNR);
                        bnr_b.CategorieCompte = CompteGL.Categorie.capitaux;
                        bnr_b.Credit = (benefice_net_exercice_precedent > 0 ? benefice_net_exercice_precedent : 0);
                        bnr_b.Debit = (benefice_net_exercice_precedent < 0 ? benefice_net_exercice_precedent : 0);
                        bnr_b.DescriptionCompte = Langue.IsAnglais() ? "Net Income / Loss" : "Bénéfice / Perte net";
                        bnr_b.NumeroCompte = bnr_rb.Numero;
                        bnr_b.IdDevise = bnr_rb.IdDevise;
                        lstTmpBilanComparatif.Add(bnr_b);
                    }
                }
                // The comparative year's running result becomes its own -5 row. It is simply
                // appended, since it is merged by account id below.
                decimal benefice_net_exercice_en_cour_comparatif = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNetPourAnneeEnCours(exerciceComparatif, date, periodeDeComparatif, idSuccursale);
                Bilan tmpBilan_comparatif = new Bilan(-5);

                tmpBilan_comparatif.CategorieCompte = CompteGL.Categorie.capitaux;
                tmpBilan_comparatif.Credit = (benefice_net_exercice_en_cour_comparatif > 0 ? benefice_net_exercice_en_cour_comparatif : 0);
                tmpBilan_comparatif.Debit = (benefice_net_exercice_en_cour_comparatif < 0 ? benefice_net_exercice_en_cour_comparatif : 0);
                tmpBilan_comparatif.DescriptionCompte = Langue.IsAnglais() ? "Net Income / Loss" : "Bénéfice / Perte net";
                tmpBilan_comparatif.NumeroCompte = "999999999";
                tmpBilan_comparatif.IdDevise = param_compt.IdDeviseDefaut;


                lstTmpBilanComparatif.Add(tmpBilan_comparatif);

                // Merge step: each comparative row either lends its amounts to the current row
                // with the same GL account id, or joins the list as a new row.
                foreach (Bilan comparatif in lstTmpBilanComparatif)
                {
                    // Matching is by GetIdCompteGL() only. The first current row with that id
                    // receives the comparative Debit and Credit.
                    Bilan item = lstTmpBilan.Find(b => b.GetIdCompteGL() == comparatif.GetIdCompteGL());
                    if (item != null)
                    {
                        item.DebitComparatif = comparatif.Debit;
                        item.CreditComparatif = comparatif.Credit;
                    }
                    else
                    {
                        // An account with no current row still needs a place in the layout. With a
                        // model, it is taken from the model's account entry and group.
                        if (idModele > 0)
                        {
                            Modele.Compte cptModele = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetCompteParIdCompteEtIdModele(comparatif.GetIdCompteGL(), idModele);
                            if (cptModele != null)
                            {
                                Modele.Regroupement group = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetGroupe(cptModele.IdGroupe);
                                comparatif.IdGroupe = group.IdRegroupement;
                                comparatif.OrdreGroupe = group.Ordre;
                                comparatif.NomGroupe = group.Nom;
                                comparatif.OrdreCompte = cptModele.Ordre;
                                comparatif.TypeGroupe = Modele.Regroupement.Type.titre;
                                // Once a real account joins a group, that group's placeholder rows
                                // are removed. These are rows with no GL account (id <= 0) that
                                // are flagged AucunesActivites.
                                lstTmpBilan.RemoveAll(c => c.IdGroupe == group.IdRegroupement && c.GetIdCompteGL() <= 0 && c.AucunesActivites);
                            }
                            else
                            {
                                // An account not in the model is parked in a pseudo group by
                                // category: -1 for assets, -2 for liabilities, -3 for equity.
                                if (comparatif.CategorieCompte == CompteGL.Categorie.actif)
                                    comparatif.IdGroupe = -1;
                                else if (comparatif.CategorieCompte == CompteGL.Categorie.passif)
                                    comparatif.IdGroupe = -2;
                                else if (comparatif.CategorieCompte == CompteGL.Categorie.capitaux)
                                    comparatif.IdGroupe = -3;
                            }
                        }
                        // The row's amounts belong to the comparison, so they are moved into the
                        // Comparatif fields and the current Debit and Credit are zeroed. The row
                        // then shows only a comparative figure.
                        comparatif.DebitComparatif = comparatif.Debit;
                        comparatif.CreditComparatif = comparatif.Credit;
                        comparatif.Debit = 0;
                        comparatif.Credit = 0;
                        comparatif.IdDevise = param_compt.IdDeviseDefaut;
                        lstTmpBilan.Add(comparatif);
                    }
                }

                // Re-sorting is needed because merged rows were appended at the end.
                if (idModele > 0)
                {
                    // Within each category, rows with OrdreGroupe 0 sort after ordered ones,
                    // because !Convert.ToBoolean(0) is true and true sorts after false. The same
                    // rule applies to OrdreCompte. Ties fall back to the account number.
                    lstTmpBilan = lstTmpBilan.OrderBy(r => r.CategorieCompte)
                                       .ThenBy(r => !Convert.ToBoolean(r.OrdreGroupe))
                                       .ThenBy(r => r.OrdreGroupe)
                                       .ThenBy(r => !Convert.ToBoolean(r.OrdreCompte))
                                       .ThenBy(r => r.OrdreCompte)
                                       .ThenBy(r => r.CategorieCompte)
                                       .ThenBy(r => r.NumeroCompte)
                                       .ToList();

                    /*Metre le total actif au-dessous de la dernière ligne d'actif*/
                    Bilan toalActif = lstTmpBilan.Find(c => c.CategorieCompte == CompteGL.Categorie.actif && c.TypeGroupe == Modele.Regroupement.Type.total);
                    // Each category total is moved onto the last index of its category after being
                    // removed. A category without a total row is left as it is.
                    int indexDernierActif = lstTmpBilan.FindLastIndex(c => c.CategorieCompte == CompteGL.Categorie.actif);
                    // Computing the last index before Remove is what makes this work. For example,
                    // with asset rows at 0 to 4 and the total at 1, removing the total shifts the
                    // rest to 0 to 3. Inserting at 4 then places the total right after them.
                    if (toalActif != null && indexDernierActif >= 0)
                    {
                        lstTmpBilan.Remove(toalActif);
                        lstTmpBilan.Insert(indexDernierActif, toalActif);
                    }
                    /*Fin Metre le total activ au-dessous de la dernière ligne d'actif*/

                    /*Metre le total passif au-dessous de la dernière ligne de passif*/
                    Bilan toalPassif = lstTmpBilan.Find(c => c.CategorieCompte == CompteGL.Categorie.passif && c.TypeGroupe == Modele.Regroupement.Type.total);
                    int indexDernierPassif = lstTmpBilan.FindLastIndex(c => c.CategorieCompte == CompteGL.Categorie.passif);
                    // The same repositioning for the liabilities total.
                    if (toalPassif != null && indexDernierPassif >= 0)
                    {
                        lstTmpBilan.Remove(toalPassif);
                        lstTmpBilan.Insert(indexDernierPassif, toalPassif);
                    }
                    /*Fin Metre le total passif au-dessous de la dernière ligne de passif*/

                    /*Metre le total capitaux au-dessous de la dernière ligne de capitaux*/
                    Bilan toalCapitaux = lstTmpBilan.Find(c => c.CategorieCompte == CompteGL.Categorie.capitaux && c.TypeGroupe == Modele.Regroupement.Type.total);
                    int indexDernierCapitaux = lstTmpBilan.FindLastIndex(c => c.CategorieCompte == CompteGL.Categorie.capitaux);
                    // The same repositioning for the equity total.
                    if (toalCapitaux != null && indexDernierCapitaux >= 0)
                    {
                        lstTmpBilan.Remove(toalCapitaux);
                        lstTmpBilan.Insert(indexDernierCapitaux, toalCapitaux);
                    }
                    /*Fin Metre le total capitaux au-dessous de la dernière ligne de capitaux*/

                }
                else
                    lstTmpBilan = lstTmpBilan.OrderBy(b => b.CategorieCompte).ThenBy(b => b.NumeroCompte).ToList();
            }
            // This runs whether or not there is a comparison. It drops real account rows (id > 0)
            // whose current and comparative totals are both zero. Rows with no GL account, such as
            // titles, totals and pseudo rows, are always kept.
            lstTmpBilan.RemoveAll(b => b.GetIdCompteGL() > 0 && b.Total == 0 && b.TotalComparatif == 0);
            return lstTmpBilan;
        }

        /// <summary>
        /// Builds the income statement list and optionally merges in a comparative year or period.
        /// It follows the same merge and re-sort pattern as GenererBilan, but has no BNR or net
        /// income rows and no final zero-row filter.
        /// </summary>
        public static List<EtatDesResultats> GenererEtatDesResultats(Exercice exercice, DateTime? date, Exercice.Periode periodeDe, Exercice.Periode periodeA, int idSuccursale, int idModele,
            Exercice exerciceComparatif, Exercice.Periode periodeDeComparatif, Exercice.Periode periodeAComparatif)
        {
            List<EtatDesResultats> lstTmpEtatResultat;
            if (idModele > 0)
                lstTmpEtatResultat = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstEtatDesResultatsAvecModele(exercice, date, periodeDe, periodeA, idModele, idSuccursale);
            else
                lstTmpEtatResultat = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstEtatDesResultats(exercice, date, periodeDe, periodeA, idSuccursale);
            // A comparative period needs both its start and its end. A start alone does not
            // trigger the comparison here, unlike the balance sheet.
            if (exerciceComparatif != null || (periodeDeComparatif != null && periodeAComparatif != null))
            {
                // This shifts the date into the comparative year's matching month, with the same
                // day clamping as in GenererBilan.
                if (exerciceComparatif != null && date != null)
                {
                    DateTime premBoucle = exerciceComparatif.Fin;
                    while (premBoucle.Date >= exerciceComparatif.Debut.Date)
                    {
                        if (premBoucle.Month == date.Value.Month)
                        {
                            while (!DateTime.TryParse($"{premBoucle.Year}-{premBoucle.Month}-{date.Value.Day}", out DateTime tmpJour))
                                date = date.Value.AddDays(-1);
                            date = new DateTime(premBoucle.Year, premBoucle.Month, date.Value.Day);
                            break;
                        }
                        premBoucle = premBoucle.AddMonths(-1);
                    }
                }
                List<EtatDesResultats> lstTmpEtatResultatComparatif;
                // Here the comparative side uses the model query when a model is chosen.
                if (idModele > 0)
                    lstTmpEtatResultatComparatif = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstEtatDesResultatsAvecModele(exerciceComparatif, date, periodeDeComparatif, periodeAComparatif, idModele, idSuccursale);
                else
                    lstTmpEtatResultatComparatif = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstEtatDesResultats(exerciceComparatif, date, periodeDeComparatif, periodeAComparatif, idSuccursale);

                foreach (EtatDesResultats comparatif in lstTmpEtatResultatComparatif)
                {
                    // Group title and total rows from the comparative side are skipped. Only real
                    // accounts are merged, so the current side's model rows are not duplicated.
                    if (comparatif.GetIdCompteGL() <= 0) continue;
                    EtatDesResultats item = lstTmpEtatResultat.Find(b => b.GetIdCompteGL() == comparatif.GetIdCompteGL());
                    if (item != null)
                    {
                        item.DebitComparatif = comparatif.Debit;
                        item.CreditComparatif = comparatif.Credit;
                    }
                    else
                    {
                        if (idModele > 0)
                        {
                            Modele.Compte cptModele = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetCompteParIdCompteEtIdModele(comparatif.GetIdCompteGL(), idModele);
                            if (cptModele != null)
                            {
                                Modele.Regroupement group = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetGroupe(cptModele.IdGroupe);
                                comparatif.IdGroupe = group.IdRegroupement;
                                comparatif.OrdreGroupe = group.Ordre;
                                comparatif.NomGroupe = group.Nom;
                                comparatif.OrdreCompte = cptModele.Ordre;
                                comparatif.TypeGroupe = Modele.Regroupement.Type.titre;
                                // As in the balance sheet, placeholder rows with no activity are
                                // dropped from a group once a real account lands in it.
                                lstTmpEtatResultat.RemoveAll(c => c.IdGroupe == group.IdRegroupement && c.GetIdCompteGL() <= 0 && c.AucunesActivites);
                            }
                            else
                            {
                                // Accounts outside the model go to pseudo group -1 for revenue or
                                // -2 for expenses. Other categories keep the IdGroupe they already
                                // have.
                                if (comparatif.CategorieCompte == CompteGL.Categorie.revenus)
                                    comparatif.IdGroupe = -1;
                                else if (comparatif.CategorieCompte == CompteGL.Categorie.depenses)
                                    comparatif.IdGroupe = -2;
                            }
                        }
                        // This moves the amounts into the comparative columns, so the row shows
                        // only the comparative figure.
                        comparatif.DebitComparatif = comparatif.Debit;
                        comparatif.CreditComparatif = comparatif.Credit;
                        comparatif.Debit = 0;
                        comparatif.Credit = 0;
                        lstTmpEtatResultat.Add(comparatif);
                    }
                }

                // The model ordering here does not lead with CategorieCompte. Model group order
                // decides first, and unordered groups and accounts come last.
                if (idModele > 0)
                    lstTmpEtatResultat = lstTmpEtatResultat.OrderBy(r => !Convert.ToBoolean(r.OrdreGroupe))
                                       .ThenBy(r => r.OrdreGroupe)
                                       .ThenBy(r => !Convert.ToBoolean(r.OrdreCompte))
                                       .ThenBy(r => r.OrdreCompte)
                                       .ThenBy(r => r.CategorieCompte)
                                       .ThenBy(r => r.NumeroCompte)
                                       .ToList();
                else
                    lstTmpEtatResultat = lstTmpEtatResultat.OrderBy(b => b.CategorieCompte).ThenBy(b => b.NumeroCompte).ToList();
            }
            // With no comparison requested, the list comes back exactly as the database call
            // returned it, without re-sorting.
            return lstTmpEtatResultat;
        }

        /// <summary>
        /// Works out what a payment term allows for an invoice. It is either an instalment schedule
        /// or an early-payment discount if paid by a deadline. A null or non-positive id returns
        /// the default result untouched.
        /// </summary>
        public static TermePaiement.StResultatTermePaiement AppliquerTermePaiement(int? idTermePmt, DateTime dateFact, DateTime datePmt, decimal sousTotal, decimal total)
        {
            TermePaiement.StResultatTermePaiement res = new TermePaiement.StResultatTermePaiement();
            if (!idTermePmt.HasValue || idTermePmt.Value <= 0) return res;
            TermePaiement termeSelectionne = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId(idTermePmt.Value);

            // An instalment term takes precedence over any discount. For example, a total of
            // 100.00 over 3 payments gives 33.333…, which rounds away from zero to 33.33 per
            // instalment.
            if (termeSelectionne.TypeTerme == TermePaiement.TypeDeTerme.paiementPeriodique && termeSelectionne.NbrePaiement.HasValue && termeSelectionne.NbrePaiement.Value > 0)
            {
                res.IntervallePaiement = termeSelectionne.IntervallePaiement;
                // This reads TypePeriodicite.Value, so an instalment term needs a periodicity set.
                res.TypePeriodicite = termeSelectionne.TypePeriodicite.Value;
                res.MtnPermis = Math.Round(total / termeSelectionne.NbrePaiement.Value, 2, MidpointRounding.AwayFromZero);
                res.PaiementPeriodique = true;
            }
            else
            if (termeSelectionne.Escompte.HasValue && termeSelectionne.Escompte.Value > 0)
            {
                // The deadline defaults to the invoice date. For term types not handled below, or
                // when their settings are missing, the discount applies only if payment is on or
                // before that date.
                DateTime dateLimite = dateFact;
                switch (termeSelectionne.TypeTerme)
                {
                    case TermePaiement.TypeDeTerme.payableSelonDateFacture:
                        // Net-days term: the deadline is the invoice date plus EscomptePermis
                        // days.
                        if (termeSelectionne.EscomptePermis.HasValue && termeSelectionne.EscomptePermis.Value > 0)
                            dateLimite = dateFact.AddDays(termeSelectionne.EscomptePermis.Value);
                        break;
                    case TermePaiement.TypeDeTerme.payableFinDuMois:
                    case TermePaiement.TypeDeTerme.payableSelonDateFixe:
                        // End-of-month and fixed-date terms: the deadline is day EscomptePermis of
                        // the month that comes NbreMoisSuivantEsc months after the invoice.
                        if (termeSelectionne.EscomptePermis.HasValue && termeSelectionne.EscomptePermis.Value > 0 && termeSelectionne.NbreMoisSuivantEsc.HasValue && termeSelectionne.NbreMoisSuivantEsc.Value > 0)
                        {
                            int tmpDateCreation = termeSelectionne.EscomptePermis.Value;
                            // The day is stepped down until Methodes.DateValide accepts it for
                            // that month. For example, day 31 in a 30-day month becomes 30.
                            while (!Methodes.DateValide(dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Year, dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Month, tmpDateCreation))
                                tmpDateCreation--;

                            dateLimite = new DateTime(dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Year, dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Month, tmpDateCreation);
                        }
                        break;
                    default:
                        break;
                }

                // Only the date parts are compared, so payment at any time on the deadline day
                // still qualifies.
                if (datePmt.Date <= dateLimite.Date)
                {
                    res.EscomptePermis = true;
                    res.EscomptePermisJusquau = dateLimite;
                    // Escompte is used as a fraction of the subtotal. For example, 250.00 × 0.02
                    // gives a discount of 5.00. MtnPermis holds this amount here, and the
                    // instalment amount in the periodic case.
                    res.MtnPermis = Math.Round(sousTotal * termeSelectionne.Escompte.Value, 2, MidpointRounding.AwayFromZero);
                    res.AbrTermePaiement = termeSelectionne.Abreviation;
                }
            }

            return res;
        }

        /// <summary>
        /// This does the same calculation as the overload above, but reads the term through the
        /// caller's MySqlCommand using a new GetDatabase2. It can therefore run on the caller's
        /// connection or transaction.
        /// </summary>
        public static TermePaiement.StResultatTermePaiement AppliquerTermePaiement(MySqlCommand commande, int? idTermePmt, DateTime dateFact, DateTime datePmt, decimal sousTotal, decimal total)
        {
            TermePaiement.StResultatTermePaiement res = new TermePaiement.StResultatTermePaiement();
            if (!idTermePmt.HasValue || idTermePmt.Value <= 0) return res;
            TermePaiement termeSelectionne = new Entites.GetDatabase2().GetTermePaiement.GetTermePaiementParId(commande, idTermePmt.Value);
            // Unlike the other overload, a term that is not found here gives the default result
            // rather than being read further.
            if (termeSelectionne == null) return res;

            if (termeSelectionne.TypeTerme == TermePaiement.TypeDeTerme.paiementPeriodique && termeSelectionne.NbrePaiement.HasValue && termeSelectionne.NbrePaiement.Value > 0)
            {
                res.IntervallePaiement = termeSelectionne.IntervallePaiement;
                res.TypePeriodicite = termeSelectionne.TypePeriodicite.Value;
                res.MtnPermis = Math.Round(total / termeSelectionne.NbrePaiement.Value, 2, MidpointRounding.AwayFromZero);
                res.PaiementPeriodique = true;
            }
            else
            if (termeSelectionne.Escompte.HasValue && termeSelectionne.Escompte.Value > 0)
            {
                DateTime dateLimite = dateFact;
                switch (termeSelectionne.TypeTerme)
                {
                    case TermePaiement.TypeDeTerme.payableSelonDateFacture:
                        if (termeSelectionne.EscomptePermis.HasValue && termeSelectionne.EscomptePermis.Value > 0)
                            dateLimite = dateFact.AddDays(termeSelectionne.EscomptePermis.Value);
                        break;
                    case TermePaiement.TypeDeTerme.payableFinDuMois:
                    case TermePaiement.TypeDeTerme.payableSelonDateFixe:
                        if (termeSelectionne.EscomptePermis.HasValue && termeSelectionne.EscomptePermis.Value > 0 && termeSelectionne.NbreMoisSuivantEsc.HasValue && termeSelectionne.NbreMoisSuivantEsc.Value > 0)
                        {
                            int tmpDateCreation = termeSelectionne.EscomptePermis.Value;
                            while (!Methodes.DateValide(dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Year, dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Month, tmpDateCreation))
                                tmpDateCreation--;

                            dateLimite = new DateTime(dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Year, dateFact.AddMonths(termeSelectionne.NbreMoisSuivantEsc.Value).Month, tmpDateCreation);
                        }
                        break;
                    default:
                        break;
                }

                if (datePmt.Date <= dateLimite.Date)
                {
                    res.EscomptePermis = true;
                    res.EscomptePermisJusquau = dateLimite;
                    res.MtnPermis = Math.Round(sousTotal * termeSelectionne.Escompte.Value, 2, MidpointRounding.AwayFromZero);
                    res.AbrTermePaiement = termeSelectionne.Abreviation;
                }
            }

            return res;
        }

        /// <summary>
        /// Splits a client entry's receivable amount into a subtotal before tax and a total tax. It
        /// uses the entry's detail lines and the collected-tax accounts of every tax. If the
        /// receivable line is not found, the default zero totals are returned.
        /// </summary>
        public static Entites.GetDatabase.StructTotaux RecupererSousTotalRecevable(int idInscriptionClient)
        {
            Entites.GetDatabase.StructTotaux res = new Entites.GetDatabase.StructTotaux();
            var regleRecevable = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParId(idInscriptionClient);
            List<RENSATIX.Comptabilite.Client.InscriptionClient.Detail> detailsInscription = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstDetailParInscription(regleRecevable.IdInscriptionClient);
            List<RENSATIX.Comptabilite.Taxe> lstTaxes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();
            // The receivable record supplies the receivable account that identifies the main line
            // among the details.
            Recevable rec = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(regleRecevable.IdRecevable);
            Client.InscriptionClient.Detail detRecevable = null;
            // A credit-type entry carries the receivable on the credit side and the taxes on the
            // debit side. The other type is the mirror image.
            if (regleRecevable.TypeInscription == Client.InscriptionClient.Type.credit)
            {
                // Only the first credit line on the receivable account is used.
                detRecevable = detailsInscription.Find(d => d.IdCompte == rec.IdCompteARecevoir && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit);
                if (detRecevable == null) return res;
                res.soustotal = detRecevable.GetMontant(false);
                foreach (var dtl in detailsInscription.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit))
                {
                    // A debit line counts as tax when its account is the collected-tax account of
                    // any tax in the list.
                    if (lstTaxes.Exists(d => d.IdComptePercue == dtl.IdCompte))
                    {
                        // On this side the subtotal is adjusted with GetMontant(true), while the
                        // tax total uses GetMontant(false).
                        res.soustotal = res.soustotal + dtl.GetMontant(true);
                        res.totalTaxe = res.totalTaxe + dtl.GetMontant(false);
                    }
                }
            }
            else
            {
                // Non-credit entries: the receivable is the first debit line on the receivable
                // account, and taxes are credit lines.
                detRecevable = detailsInscription.Find(d => d.IdCompte == rec.IdCompteARecevoir && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit);
                if (detRecevable == null) return res;
                res.soustotal = detRecevable.GetMontant(false);
                foreach (var dtl in detailsInscription.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit))
                {
                    if (lstTaxes.Exists(d => d.IdComptePercue == dtl.IdCompte))
                    {
                        // Tax is taken out of the receivable to get the subtotal. For example, a
                        // receivable of 115.00 with tax lines of 5.00 and 10.00 gives a soustotal
                        // of 100.00 and a totalTaxe of 15.00.
                        res.soustotal = res.soustotal - dtl.GetMontant(false);
                        res.totalTaxe = res.totalTaxe + dtl.GetMontant(false);
                    }
                }
            }
            return res;
        }
    }
}
