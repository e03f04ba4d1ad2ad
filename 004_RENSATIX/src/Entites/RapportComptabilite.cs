/*
 * Builds accounting report rows from the ecriture_comptable tables through MySqlConnector:
 * balance-sheet lines per account and model group, the entry lines of one account, and per-account
 * totals over a range of periods. Each method first works out which period ids to include. It then
 * assembles the SQL text by concatenation, repeating the same branch, date and "e.idperiode = n"
 * filters in every sub-select. Next it opens the connection from a Connexion, reads the rows into
 * objects and closes the connection. The balance-sheet method also renames and reorders rows in
 * memory after reading.
 */
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Class permetant de recuperer les donnees suivant les rapport de la comptabilité.
        /// </summary>
        public partial class RapportComptabilite
        {
            #region Fonctions


            /// <summary>
            /// Avoir la liste des bilans en fonction du modèle.
            /// </summary>
            /// <param name="exercice">Par fonction de l'exercice.</param>
            /// <param name="date">Afficher de la date à l'exercice.</param>
            /// <param name="periode">Par fonction de la période.</param>
            /// <param name="idModele">Par fonction du modèles.</param>
            /// <param name="idSuccursale">Par rapport à un succursale.</param>
            /// <returns>Retourne une liste de bilans.</returns>
            public List<Bilan> GetLstBilanAvecModele(RENSATIX.Comptabilite.Exercice exercice, DateTime? date, RENSATIX.Comptabilite.Exercice.Periode periode, int idModele, int idSuccursale = 0)
            {
                // These period ids drive the "e.idperiode = n" OR chains below, which are built
                // three times, once per sub-select that reads entries.
                List<int> plages = MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periode);

                Parametre.Comptabilite ParamCompte = new Parametre.Comptabilite();

                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    // These category values restrict the first two union parts and the group
                    // fallback to actif, passif and capitaux accounts.
                    cmd.Parameters.Add("@actif", MySqlConnector.MySqlDbType.Int16).Value = (int)RENSATIX.Comptabilite.CompteGL.Categorie.actif;
                    cmd.Parameters.Add("@passif", MySqlConnector.MySqlDbType.Int16).Value = (int)RENSATIX.Comptabilite.CompteGL.Categorie.passif;
                    cmd.Parameters.Add("@capital", MySqlConnector.MySqlDbType.Int16).Value = (int)RENSATIX.Comptabilite.CompteGL.Categorie.capitaux;
                    cmd.Parameters.Add("@idDev", MySqlConnector.MySqlDbType.Int32).Value = ParamCompte.IdDeviseDefaut;
                    cmd.Parameters.Add("@idModele", MySqlConnector.MySqlDbType.Int32).Value = idModele;
                    // These group type values pick the total groups for the third union part and
                    // the title groups for the fourth.
                    cmd.Parameters.Add("@total", MySqlConnector.MySqlDbType.Int16).Value = (int)Modele.Regroupement.Type.total;
                    cmd.Parameters.Add("@titre", MySqlConnector.MySqlDbType.Int16).Value = (int)Modele.Regroupement.Type.titre;

                    // Each optional parameter is added only when its value is given, and the SQL
                    // text below refers to @date and @idSucc only under the same conditions.
                    if (exercice != null)
                        cmd.Parameters.Add("@idExercice", MySqlConnector.MySqlDbType.Int32).Value = exercice.IdExercice;

                    if (date != null)
                        cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Value.Date;

                    if (idSuccursale > 0)
                        cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSuccursale;
                    //Toutes les compte de modéle.
                    cmd.CommandText = @"select c.idcomptes_gl, c.numero Numero, c.description, " +
                        "ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, c.categorie Categorie, " +
                        "m_g.idgroupe, m_g.ordre OrdreGroupe, m_g.nom, m_c.ordre OrdreCompte, m_g.type_groupe, 0, c.iddevise " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    // The branch and date filters sit in the join condition on ecriture_comptable,
                    // so entries that fail them drop out as in a where clause.
                    if (idSuccursale > 0)
                        cmd.CommandText += "and e.idsuccursale = @idSucc ";
                    // Entries dated on or after the given day are excluded, except that an entry
                    // whose period has ordre 0 is kept regardless of its date.
                    if (date != null)
                        cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    // Builds "(e.idperiode = a or e.idperiode = b ...)"; for plages [12, 13, 14]
                    // the text is "(e.idperiode = 12 or e.idperiode = 13 or e.idperiode = 14 )".
                    cmd.CommandText += "and (";
                    bool premierPlage = true;
                    foreach (var item in plages)
                    {
                        if (premierPlage)
                        {
                            cmd.CommandText += $"e.idperiode = {item} ";
                            premierPlage = false;
                        }
                        else
                            cmd.CommandText += $"or e.idperiode = {item} ";
                    }
                    // Inner joins keep only detail lines of balance-sheet accounts that belong to
                    // a group of the chosen model. Grouping by account then gives one row per
                    // account: Debit sums the lines with debit_credit 0 and Credit sums those with
                    // 1.
                    cmd.CommandText += ") join exercice_periode as p on p.idexercice_periode = e.idperiode " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and (c.categorie = @actif or c.categorie = @passif or c.categorie = @capital) " +
                        "join modele_rapport_compte as m_c on m_c.idcompte = dtl.idcompte " +
                        "join modele_rapport_groupe as m_g on m_g.idgroupe = m_c.idgroupe and m_g.idmodele = @idModele " +
                        "group by dtl.idcompte ";
                    //Comptes non lié à un groupe.
                    cmd.CommandText += "union all " +
                        "select c.idcomptes_gl, c.numero Numero, c.description, " +
                        "ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, c.categorie Categorie, " +
                        "if (c.categorie = @actif, -1, if (c.categorie = @passif, -2, -3)), null OrdreGroupe, null, " +
                        "null OrdreCompte, null, 0, c.iddevise " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    if (idSuccursale > 0)
                        cmd.CommandText += "and e.idsuccursale = @idSucc ";
                    if (date != null)
                        cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    cmd.CommandText += "and (";
                    premierPlage = true;
                    foreach (var item in plages)
                    {
                        if (premierPlage)
                        {
                            cmd.CommandText += $"e.idperiode = {item} ";
                            premierPlage = false;
                        }
                        else
                            cmd.CommandText += $"or e.idperiode = {item} ";
                    }
                    // The where clause keeps only accounts that no group of the model contains. In
                    // the select, their group id column is set to -1, -2 or -3 by category, and
                    // the group names are filled in at the end of the method.
                    cmd.CommandText += ") join exercice_periode as p on p.idexercice_periode = e.idperiode " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and (c.categorie = @actif or c.categorie = @passif or c.categorie = @capital) " +
                        "where ifnull((select count(m_c.idcompte) from modele_rapport_groupe as m_g join modele_rapport_compte as m_c on m_c.idgroupe = m_g.idgroupe " +
                        "where m_g.idmodele = @idModele and m_c.idcompte = dtl.idcompte), 0) <= 0 " +
                        "group by dtl.idcompte ";
                    //Regroupement de total.
                    cmd.CommandText += "union all " +
                        "select 0, 0 Numero, '', 0 Debit, 0 Credit, m_g.categorie_compte Categorie, m_g.idgroupe, m_g.ordre OrdreGroupe, m_g.nom, 0 OrdreCompte, m_g.type_groupe, 0, 102 " +
                        "from modele_rapport_groupe as m_g " +
                        "where m_g.idmodele = @idModele and m_g.type_groupe = @total ";
                    //Regroupement sans compte associé.
                    cmd.CommandText += "union all " +
                        "select 0, 0 Numero, 'Aucunes activités pour la période sélectionnée', 0 Debit, 0 Credit, m_g.categorie_compte Categorie, m_g.idgroupe, m_g.ordre OrdreGroupe, m_g.nom, 0 OrdreCompte, m_g.type_groupe, 1, 102 " +
                        "from modele_rapport_groupe as m_g " +
                        "where m_g.idmodele = @idModele and m_g.type_groupe = @titre " +
                        "and ifnull((select count(dtl.idcompte) from modele_rapport_compte AS m_c " +
                        "join ecriture_comptable_detail AS dtl on dtl.idcompte = m_c.idcompte join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    // The third union part adds one zero-amount row per total group of the model.
                    // The fourth adds one row per title group whose accounts have no detail lines
                    // under the same branch, date and period filters, and its column 11 is set to
                    // 1.
                    if (idSuccursale > 0)
                        cmd.CommandText += "and e.idsuccursale = @idSucc ";
                    if (date != null)
                        cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    cmd.CommandText += "and (";
                    premierPlage = true;
                    foreach (var item in plages)
                    {
                        if (premierPlage)
                        {
                            cmd.CommandText += $"e.idperiode = {item} ";
                            premierPlage = false;
                        }
                        else
                            cmd.CommandText += $"or e.idperiode = {item} ";
                    }
                    // isnull() sorts rows with a null group or account order after the ordered
                    // ones in the same category, so the ungrouped accounts of a category come
                    // after its model groups.
                    cmd.CommandText += ") where m_c.idgroupe = m_g.idgroupe), 0) <= 0 " +
                        "order by Categorie, isnull(OrdreGroupe), OrdreGroupe, isnull(OrdreCompte), OrdreCompte, Categorie, Numero;";

                    // The connection is opened only once the whole text is built, and it is closed
                    // after every row has been read.
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

                    List<Bilan> bilans = new List<Bilan>();
                    while (reader.Read())
                    {
                        // Column order follows the select lists: 0 account id, 1 number, 2
                        // description, 3 debit, 4 credit, 5 category. The synthetic group rows
                        // carry id 0 and number "0".
                        var c = new Bilan(reader.GetInt32(0));
                        c.NumeroCompte = reader.GetString(1);
                        c.DescriptionCompte = reader.GetString(2);
                        c.Debit = reader.GetDecimal(3);
                        c.Credit = reader.GetDecimal(4);
                        c.CategorieCompte = (RENSATIX.Comptabilite.CompteGL.Categorie)reader.GetInt16(5);

                        // Columns 7 to 10 are null for ungrouped accounts, while column 6 holds
                        // their -1, -2 or -3, so each column is read only when it is present.
                        if (!reader.IsDBNull(6))
                            c.IdGroupe = reader.GetInt32(6);
                        if (!reader.IsDBNull(7))
                            c.OrdreGroupe = reader.GetInt32(7);
                        if (!reader.IsDBNull(8))
                            c.NomGroupe = reader.GetString(8);
                        if (!reader.IsDBNull(9))
                            c.OrdreCompte = reader.GetInt32(9);
                        if (!reader.IsDBNull(10))
                            c.TypeGroupe = (Modele.Regroupement.Type)reader.GetInt16(10);

                        // Column 11 is the literal 0 or 1 from the select, and it is 1 only for
                        // title groups with no activity.
                        c.AucunesActivites = Convert.ToBoolean(reader.GetInt16(11));
                        c.IdDevise = reader.GetInt32(12);

                        bilans.Add(c);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // The pseudo group ids from the second union part get the category name as
                    // their group name.
                    bilans.FindAll(c => c.IdGroupe == -1).ForEach(c => c.NomGroupe = RENSATIX.Comptabilite.CompteGL.CategorieToString(RENSATIX.Comptabilite.CompteGL.Categorie.actif, false));
                    bilans.FindAll(c => c.IdGroupe == -2).ForEach(c => c.NomGroupe = RENSATIX.Comptabilite.CompteGL.CategorieToString(RENSATIX.Comptabilite.CompteGL.Categorie.passif, false));
                    bilans.FindAll(c => c.IdGroupe == -3).ForEach(c => c.NomGroupe = RENSATIX.Comptabilite.CompteGL.CategorieToString(RENSATIX.Comptabilite.CompteGL.Categorie.capitaux, false));
                    // The SQL supplies the French no-activity text, which is replaced here when
                    // the interface language is English.
                    if (Langue.IsAnglais())
                        bilans.FindAll(c => c.AucunesActivites).ForEach(c => c.DescriptionCompte = "No activities for the selected period");

                    // Moves a total row to the end of its category. For example, actif rows sit at
                    // indices 0 to 4 and the total is at index 2, so FindLastIndex gives 4. After
                    // Remove, the other rows occupy 0 to 3, and Insert at 4 places the total right
                    // after them. When the total is already last, it lands back in the same place.
                    var totalActif = bilans.Find(c => c.CategorieCompte == 0 && c.TypeGroupe == Modele.Regroupement.Type.total);
                    var indexDernierElementActif = bilans.FindLastIndex(c => c.CategorieCompte == RENSATIX.Comptabilite.CompteGL.Categorie.actif);
                    if (totalActif != null && indexDernierElementActif >= 0)
                    {
                        bilans.Remove(totalActif);
                        bilans.Insert(indexDernierElementActif, totalActif);
                    }
                    // The last index is taken before Remove, which is why inserting at it lands
                    // just past the remaining rows of the category.
                    var totalPassif = bilans.Find(c => c.CategorieCompte == RENSATIX.Comptabilite.CompteGL.Categorie.passif && c.TypeGroupe == Modele.Regroupement.Type.total);
                    var indexDernierElementPassif = bilans.FindLastIndex(c => c.CategorieCompte == RENSATIX.Comptabilite.CompteGL.Categorie.passif);
                    if (totalPassif != null && indexDernierElementPassif >= 0)
                    {
                        bilans.Remove(totalPassif);
                        bilans.Insert(indexDernierElementPassif, totalPassif);
                    }
                    var totalCapital = bilans.Find(c => c.CategorieCompte == RENSATIX.Comptabilite.CompteGL.Categorie.capitaux && c.TypeGroupe == Modele.Regroupement.Type.total);
                    var indexDernierElementCapital = bilans.FindLastIndex(c => c.CategorieCompte == RENSATIX.Comptabilite.CompteGL.Categorie.capitaux);
                    if (totalCapital != null && indexDernierElementCapital >= 0)
                    {
                        bilans.Remove(totalCapital);
                        bilans.Insert(indexDernierElementCapital, totalCapital);
                    }

                    return bilans;
                }
            }

            /// <summary>
            /// Avoir la liste des écritures pour un compte donné par période.
            /// </summary>
            /// <param name="idCompteGl">Par rapport au compte.</param>
            /// <param name="exercice">Par rapport à un exercice.</param>
            /// <param name="date">Par rapport à une date.</param>
            /// <param name="periodeDe">Par périodeDe.</param>
            /// <param name="periodeA">Par periodeA.</param>
            /// <param name="groupByEcriture">Regrouper par écriture</param>
            /// <returns>Retourne une liste des détails de la balance.</returns>
            public List<RENSATIX.Comptabilite.CompteGL.AffBalance.Detail> GetLstDetailDeBalance(int idCompteGl, RENSATIX.Comptabilite.Exercice exercice, DateTime? date, RENSATIX.Comptabilite.Exercice.Periode periodeDe, RENSATIX.Comptabilite.Exercice.Periode periodeA, bool groupByEcriture = false)
            {
                // plages stays null unless both bounds are given, and it is then used only when no
                // date is supplied.
                List<int> plages = null;
                if (periodeDe != null && periodeA != null)
                {
                    plages = new List<int>();
                    plages.Add(periodeDe.IdPeriode);

                    var lastPeriode = periodeDe;
                    var dernierDebut = periodeDe.Debut;
                    // Walks day by day from the start of periodeDe to the end of periodeA. While
                    // the day lies inside the current period it advances. Otherwise it looks up
                    // the period for that day and records its id once. When the looked-up period
                    // covers that day, the next pass resumes stepping through it.
                    while (dernierDebut.Date <= periodeA.Fin.Date)
                    {
                        if (dernierDebut.Date >= lastPeriode.Debut.Date && dernierDebut.Date <= lastPeriode.Fin.Date)
                            dernierDebut = dernierDebut.AddDays(1);
                        else
                        {
                            lastPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dernierDebut, null, null);
                            if (!plages.Contains(lastPeriode.IdPeriode))
                                plages.Add(lastPeriode.IdPeriode);
                            dernierDebut.AddDays(1);
                        }
                    }
                }


                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idCmp", MySqlConnector.MySqlDbType.Int32).Value = idCompteGl;
                    if (exercice != null)
                        cmd.Parameters.Add("@idEx", MySqlConnector.MySqlDbType.Int32).Value = exercice.IdExercice;
                    if (date != null)
                        cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Value.Date;

                    // Column order matches the Detail constructor below: entry id, date, type,
                    // number, description, debit, credit, currency code, annule and period ordre.
                    cmd.CommandText = @"select e.idecriture_comptable, e.date Date, e.type, e.numero, ifnull(e.description, ''), ";
                    // With grouping, the amounts are summed per entry. Otherwise each detail line
                    // is its own row, with its amount in Debit or Credit according to
                    // debit_credit.
                    if (groupByEcriture)
                        cmd.CommandText += "sum(if (dtl.debit_credit = 0, dtl.montant, 0)) Debit, sum(if (dtl.debit_credit = 1, dtl.montant, 0)) Credit, ";
                    else
                        cmd.CommandText += "if (dtl.debit_credit = 0, dtl.montant, 0) Debit, if (dtl.debit_credit = 1, dtl.montant, 0) Credit, ";
                    cmd.CommandText += "d.iso_code, e.annule, p.ordre " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";

                    // A date filter takes precedence, and the period list is applied only when
                    // there is no date.
                    if (date != null)
                        cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    else if (periodeDe != null && periodeA != null)
                    {
                        cmd.CommandText += "and (";
                        bool premierPlage = true;
                        foreach (var item in plages)
                        {
                            if (premierPlage)
                            {
                                cmd.CommandText += $"e.idperiode = {item} ";
                                premierPlage = false;
                            }
                            else
                                cmd.CommandText += $"or e.idperiode = {item} ";
                        }
                        cmd.CommandText += ") ";
                    }

                    cmd.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";
                    // Restricting the period join to the exercise drops entries whose period
                    // belongs to another exercise.
                    if (exercice != null)
                        cmd.CommandText += "and p.idexercice = @idEx ";

                    cmd.CommandText += "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte join devise as d on d.iddevise = c.iddevise " +
                        $"where dtl.idcompte = @idCmp ";
                    // The group by matches the sum() form chosen above, giving one row per entry
                    // for the account.
                    if (groupByEcriture)
                        cmd.CommandText += "group by dtl.idecriture ";
                    // Periods with ordre 0 map to 0 and all others map to null. In descending
                    // order the nulls come last, so ordre 0 entries appear first and the rest
                    // follow by date.
                    cmd.CommandText += "order by if (p.ordre = 0, p.ordre, null) desc, Date;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.CompteGL.AffBalance.Detail> affBlc = new List<RENSATIX.Comptabilite.CompteGL.AffBalance.Detail>();
                    // The entry number is read as an integer and passed on as text, and annule is
                    // read as a 0 or 1 flag.
                    while (reader.Read())
                        affBlc.Add(new RENSATIX.Comptabilite.CompteGL.AffBalance.Detail(reader.GetInt32(0), idCompteGl, reader.GetDateTime(1), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)reader.GetInt16(2),
                            Convert.ToString(reader.GetInt32(3)), reader.GetString(4), reader.GetDecimal(5), reader.GetDecimal(6), reader.GetString(7), Convert.ToBoolean(reader.GetInt16(8)),
                            reader.GetInt32(9)));

                    // Parameters are cleared after reading, so the command carries none of this
                    // call's values afterwards.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return affBlc;
                }
            }

            /// <summary>
            /// Avoir la liste des bilans par période.
            /// </summary>
            /// <param name="periodeDe">Par rapport de la période de.</param>
            /// <param name="periodeA">Par rapport de la période à.</param>
            /// <param name="idSuccursale">Par succursale.</param>
            /// <returns></returns>
            public List<RENSATIX.Comptabilite.CompteGL.AffBalance> GetLstBalanceParPeriode(RENSATIX.Comptabilite.Exercice.Periode periodeDe, RENSATIX.Comptabilite.Exercice.Periode periodeA, int idSuccursale = 0)
            {
                // ParamCompte supplies the default currency id for @idDev.
                Parametre.Comptabilite ParamCompte = new Parametre.Comptabilite();
                List<int> plages = new List<int>();
                // Both bounds are dereferenced here, so neither may be null. The walk below
                // collects the period ids in the same way as in GetLstDetailDeBalance.
                plages.Add(periodeDe.IdPeriode);

                var lastPeriode = periodeDe;
                var dernierDebut = periodeDe.Debut;
                while (dernierDebut.Date <= periodeA.Fin.Date)
                {
                    if (dernierDebut.Date >= lastPeriode.Debut.Date && dernierDebut.Date <= lastPeriode.Fin.Date)
                        dernierDebut = dernierDebut.AddDays(1);
                    else
                    {
                        lastPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dernierDebut, null, null);
                        if (!plages.Contains(lastPeriode.IdPeriode))
                            plages.Add(lastPeriode.IdPeriode);
                        dernierDebut.AddDays(1);
                    }
                }

                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idDev", MySqlConnector.MySqlDbType.Int32).Value = ParamCompte.IdDeviseDefaut;
                    if (idSuccursale > 0)
                        cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSuccursale;

                    //Avec les ecritures directes.
                    cmd.CommandText = "select p.ordre Ordre, p.description Descrip, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, p.fermer Fermer, e.idperiode Periode, dtl.idcompte IdCompte, c.iddevise " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    // The branch filter is added only for a positive branch id, so 0 covers every
                    // branch.
                    if(idSuccursale > 0)
                        cmd.CommandText += "and e.idsuccursale = @idSucc ";
                    // Every period in the range goes into one OR chain, so the sums below cover
                    // the whole range.
                    cmd.CommandText += "and (";
                    bool premierPlage = true;
                    foreach (var item in plages)
                    {
                        if (premierPlage)
                        {
                            cmd.CommandText += $"e.idperiode = {item} ";
                            premierPlage = false;
                        }
                        else
                            cmd.CommandText += $"or e.idperiode = {item} ";
                    }
                    // Unlike the balance-sheet query, this one has no category restriction.
                    // Grouping by account yields one row per account, ordered by account number.
                    cmd.CommandText += ") join exercice_periode as p on p.idexercice_periode = e.idperiode " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                        "group by dtl.idcompte " +
                        "order by c.numero;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

                    List<RENSATIX.Comptabilite.CompteGL.AffBalance> affBlc = new List<RENSATIX.Comptabilite.CompteGL.AffBalance>();
                    // Constructor arguments follow the select order: period ordre, description,
                    // debit, credit, fermer flag, period id, account id and account currency.
                    while (reader.Read())
                        affBlc.Add(new RENSATIX.Comptabilite.CompteGL.AffBalance(reader.GetInt16(0), reader.GetString(1), reader.GetDecimal(2), reader.GetDecimal(3), Convert.ToBoolean(reader.GetInt16(4)),
                        reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return affBlc;
                }
            }

            #endregion Fonctions
        }
    }
}
