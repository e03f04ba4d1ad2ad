/*
 * Builds two accounting reports from the journal entry detail tables in MySQL: an income statement
 * laid out by a report template, and a balance sheet. Each method first turns its period arguments
 * into a list of period ids. It binds a filter parameter only when the matching argument is set,
 * then builds the SQL text in pieces so that optional branch, date, period and fiscal year
 * conditions end up inside the join clauses. Rows are read one by one into entity objects holding
 * summed debit and credit per account. After reading, the connection is closed and the parameters
 * are cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using MySqlConnector;
using ControlesRensatix;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportComptabilite
        {
            /// <summary>
            /// Returns income statement rows for revenue and expense accounts by joining four
            /// selects with union all. The first gives accounts placed in a group of template
            /// idModele. The second gives accounts not placed in it, under pseudo groups -1
            /// (revenue) or -2 (expense). The third gives one empty row per total-type group. The
            /// fourth gives a placeholder row per title-type group that has no activity.
            /// </summary>
            public List<Comptabilite.Comptabilite.EtatDesResultats> GetLstEtatDesResultatsAvecModele(Comptabilite.Exercice exercice, DateTime? date, Comptabilite.Exercice.Periode periodeDe, Comptabilite.Exercice.Periode periodeA, int idModele, int idSuccursale = 0)
            {
                // These period ids are turned into SQL by AppliquerConditionsParPeriode in each
                // branch below.
                List<int> lstId = MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periodeDe, periodeA);

                using (Connexion cnx = new Connexion(true))
                {

                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@revenu", MySqlDbType.Int16).Value = (int)Comptabilite.CompteGL.Categorie.revenus;
                    cmd.Parameters.Add("@depense", MySqlDbType.Int16).Value = (int)Comptabilite.CompteGL.Categorie.depenses;
                    cmd.Parameters.Add("@idModele", MySqlDbType.Int32).Value = idModele;
                    // @total and @titre are compared with m_g.type_groupe to pick total groups
                    // (third branch) and title groups (fourth branch).
                    cmd.Parameters.Add("@total", MySqlDbType.Int16).Value = 4;
                    cmd.Parameters.Add("@titre", MySqlDbType.Int16).Value = 1;

                    // Optional parameters are added under the same conditions that later append
                    // the SQL referencing them, so the two must stay in step.
                    if (exercice != null) cmd.Parameters.Add("@idExercice", MySqlDbType.Int32).Value = exercice.IdExercice;
                    if (date != null) cmd.Parameters.Add("@date", MySqlDbType.Date).Value = ((DateTime)date).Date;
                    if (idSuccursale > 0) cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    // Sums per account: debit_credit 0 goes to Debit and 1 goes to Credit. For
                    // example, details of 100 (0) and 40 (1) give Debit 100 and Credit 40. The
                    // constant last column is the no-activity flag, which is 0 for real accounts.
                    cmd.CommandText = "select c.idcomptes_gl, c.numero Numero, c.description, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, c.categorie Categorie, m_g.idgroupe, m_g.ordre OrdreGroupe, m_g.nom, m_c.ordre OrdreCompte, m_g.type_groupe, " +
                        "0 " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";

                    // Filters are appended to the ON clause of the inner join with
                    // ecriture_comptable, so entries failing them drop out just as a WHERE would
                    // do.
                    if (idSuccursale > 0) cmd.CommandText += "and e.idsuccursale = @idSucc ";

                    if (date != null)
                    {
                        // Keeps entries dated on or before @date, plus any entry whose period has
                        // ordre 0, whatever its date.
                        cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        // The returned text is concatenated into the same ON clause, before the
                        // next join.
                        cmd.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstId);
                    }
                    else if (periodeDe != null && periodeA != null)
                        cmd.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstId);

                    cmd.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";

                    // This ties the entries to the requested fiscal year through their period.
                    if (exercice != null) cmd.CommandText += "and p.idexercice = @idExercice ";

                    // The category test keeps only revenue and expense accounts. The inner joins
                    // on the template tables keep only accounts placed in a group of this
                    // template.
                    cmd.CommandText +=
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and (c.categorie = @revenu or c.categorie = @depense) " +
                        "join modele_rapport_compte as m_c on m_c.idcompte = dtl.idcompte " +
                        "join modele_rapport_groupe as m_g on m_g.idgroupe = m_c.idgroupe and m_g.idmodele = @idModele " +
                        "group by dtl.idcompte ";

                    // Second branch: the same sums, but IdGroupe is set to -1 for revenue or -2
                    // for expense, and the group and account orders are null so that these rows
                    // sort after the template groups.
                    cmd.CommandText +=
                        "union all " +
                        "select c.idcomptes_gl, c.numero Numero, c.description, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, c.categorie Categorie, if (c.categorie = @revenu, -1, -2), null OrdreGroupe, null, null OrdreCompte, null, " +
                        "0 " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";

                    if (idSuccursale > 0) cmd.CommandText += "and e.idsuccursale = @idSucc ";

                    if (date != null)
                    {
                        cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        cmd.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstId);
                    }
                    else if (periodeDe != null && periodeA != null)
                        cmd.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstId);

                    cmd.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";

                    if (exercice != null) cmd.CommandText += "and p.idexercice = @idExercice ";

                    // The correlated count is the number of placements of this account in the
                    // template. Since ifnull(...) <= 0, only accounts with no placement are kept,
                    // which keeps the first two branches disjoint.
                    cmd.CommandText +=
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and(c.categorie = @revenu or c.categorie = @depense) " +
                        "where ifnull((select count(m_c.idcompte) from modele_rapport_groupe as m_g join modele_rapport_compte as m_c on m_c.idgroupe = m_g.idgroupe where m_g.idmodele = @idModele and m_c.idcompte = dtl.idcompte), 0) <= 0 " +
                        "group by dtl.idcompte ";

                    // Third branch: one zero-amount row per total group, so each total line
                    // appears even when no account feeds it.
                    cmd.CommandText +=
                        "union all " +
                        "select 0, 0 Numero, '', 0 Debit, 0 Credit, 0 Categorie, m_g.idgroupe, m_g.ordre OrdreGroupe, m_g.nom, 0 OrdreCompte, m_g.type_groupe, " +
                        "0 " +
                        "from modele_rapport_groupe as m_g " +
                        "where m_g.idmodele = @idModele and m_g.type_groupe = @total ";

                    // Fourth branch: a row flagged 1, carrying the French no-activity text, for
                    // each title group whose accounts have no matching detail under the same
                    // filters.
                    cmd.CommandText +=
                        "union all " +
                        "select 0, 0 Numero, 'Aucunes activités pour la période sélectionnée', 0 Debit, 0 Credit, 0 Categorie, m_g.idgroupe, m_g.ordre OrdreGroupe, m_g.nom, 0 OrdreCompte, m_g.type_groupe, " +
                        "1 " +
                        "from modele_rapport_groupe as m_g " +
                        "where m_g.idmodele = @idModele and m_g.type_groupe = @titre and ifnull((select count(dtl.idcompte) " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";

                    if (idSuccursale > 0) cmd.CommandText += "and e.idsuccursale = @idSucc ";

                    if (date != null)
                    {
                        cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        cmd.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstId);
                    }
                    else if (periodeDe != null && periodeA != null)
                        cmd.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstId);

                    cmd.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";

                    if (exercice != null) cmd.CommandText += "and p.idexercice = @idExercice ";

                    // isnull() returns 1 for null and 0 otherwise, so null orders sort last. For
                    // example, groups with orders 1 and 2 come first, followed by the -1 and -2
                    // pseudo groups. Within a group, rows sort by account order, then category,
                    // then number.
                    cmd.CommandText +=
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and(c.categorie = @revenu or c.categorie = @depense) " +
                        "join modele_rapport_compte as m_c on m_c.idcompte = dtl.idcompte " +
                        "where m_c.idgroupe = m_g.idgroupe), 0) <= 0 " +
                        "order by isnull(OrdreGroupe), OrdreGroupe, isnull(OrdreCompte), OrdreCompte, Categorie, Numero;";

                    cmd.Connection.Open();
                    MySqlDataReader MyDBReader = cmd.ExecuteReader();

                    List<Comptabilite.Comptabilite.EtatDesResultats> lstEtat = new List<Comptabilite.Comptabilite.EtatDesResultats>();

                    while (MyDBReader.Read())
                    {
                        // Column indexes follow the select list shared by all four branches.
                        // Synthetic rows carry account id 0.
                        Comptabilite.Comptabilite.EtatDesResultats etat = new Comptabilite.Comptabilite.EtatDesResultats(MyDBReader.GetInt32(0));
                        etat.NumeroCompte = MyDBReader.GetString(1);
                        etat.DescriptionCompte = MyDBReader.GetString(2);
                        etat.Debit = MyDBReader.GetDecimal(3);
                        etat.Credit = MyDBReader.GetDecimal(4);
                        etat.CategorieCompte = (Comptabilite.CompteGL.Categorie)MyDBReader.GetInt16(5);
                        // Columns 6 to 10 can be null for second-branch rows, and column 6 gets
                        // its -1 or -2 there.
                        if (!MyDBReader.IsDBNull(6)) etat.IdGroupe = MyDBReader.GetInt32(6);
                        if (!MyDBReader.IsDBNull(7)) etat.OrdreGroupe = MyDBReader.GetInt32(7);
                        if (!MyDBReader.IsDBNull(8)) etat.NomGroupe = MyDBReader.GetString(8);
                        if (!MyDBReader.IsDBNull(9)) etat.OrdreCompte = MyDBReader.GetInt32(9);
                        if (!MyDBReader.IsDBNull(10)) etat.TypeGroupe = (Comptabilite.Comptabilite.Modele.Regroupement.Type)MyDBReader.GetInt16(10);
                        // Column 11 is the constant 0 or 1 set in each branch. A value of 1 marks
                        // a placeholder row.
                        etat.AucunesActivites = Convert.ToBoolean(MyDBReader.GetInt16(11));

                        lstEtat.Add(etat);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Pseudo groups have no template name, so they are named after their category.
                    lstEtat.FindAll(c => c.IdGroupe == -1)
                        .ForEach(c => c.NomGroupe = Comptabilite.Comptabilite.EtatDesResultats.sCategorieToString
                        (Comptabilite.CompteGL.Categorie.revenus));

                    lstEtat.FindAll(c => c.IdGroupe == -2)
                        .ForEach(c => c.NomGroupe = Comptabilite.Comptabilite.EtatDesResultats.sCategorieToString
                        (Comptabilite.CompteGL.Categorie.depenses));

                    // The SQL placeholder text is French, so the description is replaced when the
                    // interface is in English.
                    if (Langue.IsAnglais())
                        lstEtat.FindAll(c => c.AucunesActivites).ForEach(c => c.DescriptionCompte = "No activities for the selected period");

                    return lstEtat;
                }
            }

            /// <summary>
            /// Returns per-account debit and credit sums, with the account currency, for asset,
            /// liability and capital accounts. The rows are filtered by optional branch, date and a
            /// single period, and ordered by category then account number. Unlike the income
            /// statement, no template is used.
            /// </summary>
            public List<Comptabilite.Comptabilite.Bilan> GetLstBilan(Comptabilite.Exercice exercice, DateTime? date, Comptabilite.Exercice.Periode periode, int idSuccursale = 0)
            {
                // Only one period is passed here, and its ids are later written inline into the
                // SQL rather than through AppliquerConditionsParPeriode.
                List<int> lstId = MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periode);
                Parametre.Comptabilite parametres = new Parametre.Comptabilite(null, null);

                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = (int)Comptabilite.CompteGL.Categorie.actif;
                    cmd.Parameters.Add("@passif", MySqlDbType.Int16).Value = (int)Comptabilite.CompteGL.Categorie.passif;
                    cmd.Parameters.Add("@capital", MySqlDbType.Int16).Value = (int)Comptabilite.CompteGL.Categorie.capitaux;
                    cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = parametres.IdDeviseDefaut;

                    if (exercice != null) cmd.Parameters.Add("@idExercice", MySqlDbType.Int32).Value = exercice.IdExercice;
                    if (date != null) cmd.Parameters.Add("@date", MySqlDbType.Date).Value = ((DateTime)date).Date;
                    if (idSuccursale > 0) cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    cmd.CommandText = "select c.idcomptes_gl, c.numero, c.description, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, c.categorie, c.iddevise from ecriture_comptable_detail as dtl " +
                                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";

                    if (idSuccursale > 0) cmd.CommandText += "and e.idsuccursale = @idSucc ";

                    // This is the same date rule as in the income statement: entries up to @date,
                    // plus any entry in a period with ordre 0.
                    if (date != null) cmd.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";

                    // The loop below builds an OR list in the ON clause. For example, lstId [3, 4]
                    // yields "and (e.idperiode = 3 or e.idperiode = 4 ) ".
                    cmd.CommandText += "and (";

                    // This flag drops the leading "or" for the first id only.
                    bool bPremierElem = true;
                    foreach (int idPeriode in lstId)
                    {
                        if (bPremierElem)
                        {
                            // The ids are integers formatted straight into the text, not bound as
                            // parameters.
                            cmd.CommandText += string.Format("e.idperiode = {0} ", idPeriode);
                            bPremierElem = false;
                        }
                        else
                            cmd.CommandText += string.Format("or e.idperiode = {0} ", idPeriode);
                    }

                    // The closing parenthesis ends the OR list, which sits in the ON clause of the
                    // ecriture_comptable join. The category condition then limits the rows to
                    // asset, liability and capital accounts.
                    cmd.CommandText += ") " +
                                       "join exercice_periode as p on p.idexercice_periode = e.idperiode " +
                                       "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and (c.categorie = @actif or c.categorie = @passif or c.categorie = @capital) " +
                                       "group by dtl.idcompte " +
                                       "order by c.categorie, c.numero;";

                    cmd.Connection.Open();
                    MySqlDataReader MyDBReader = cmd.ExecuteReader();

                    List<Comptabilite.Comptabilite.Bilan> lstBilan = new List<Comptabilite.Comptabilite.Bilan>();

                    while (MyDBReader.Read())
                    {
                        // Column order follows the select list. Debit and credit are never null
                        // because of ifnull.
                        Comptabilite.Comptabilite.Bilan bilan = new Comptabilite.Comptabilite.Bilan(MyDBReader.GetInt32(0));
                        bilan.NumeroCompte = MyDBReader.GetString(1);
                        bilan.DescriptionCompte = MyDBReader.GetString(2);
                        bilan.Debit = MyDBReader.GetDecimal(3);
                        bilan.Credit = MyDBReader.GetDecimal(4);
                        bilan.CategorieCompte = (Comptabilite.CompteGL.Categorie)MyDBReader.GetInt16(5);
                        // iddevise is read from comptes_gl, so it is the account's own currency.
                        bilan.IdDevise = MyDBReader.GetInt32(6);
                        lstBilan.Add(bilan);
                    }

                    // Parameters are cleared once the rows have been copied into the list.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstBilan;
                }
            }


        }
    }
}
