/*
 * Reads manufacturing procedures, their workstations and their categories from MySQL through a
 * MySqlCommand that the caller supplies. Each method replaces the command text and adds its own
 * named parameters. It then runs a reader, maps rows by column position into ProcedeFabrication or
 * its nested types, disposes the reader and clears the parameters, so the next call on the same
 * command starts without them. The caller owns the command and its connection, and no method here
 * opens or closes either. Four methods step through procedures in code order, and others report
 * whether a record is referenced elsewhere.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Fabrication
        {
            /// <summary>
            /// Builds a search whose WHERE clause grows with each argument that is set. Parameters
            /// are bound only when the reader runs, so adding them before or after the text is
            /// assembled does not matter. The text follows SQL clause order: joins, then WHERE,
            /// then GROUP BY, ORDER BY and LIMIT. The result holds at most 1000 procedures sorted
            /// by code, each with its unit code in UM.
            /// </summary>
            public List<ProcedeFabrication> GetLstProcedeFabricationPourRecherche(MySqlCommand commande, string code, string description, string type, bool inclureInactif, int idcategorie)
            {
                // Prefix match: the code "AB" becomes "AB%", which matches "AB12" but not "XAB".
                if (!string.IsNullOrWhiteSpace(code))
                    commande.Parameters.Add("@code", MySqlDbType.String).Value = code + "%";

                if (!string.IsNullOrWhiteSpace(type))
                    commande.Parameters.Add("@type", MySqlDbType.String).Value = type + "%";

                // A value of 0 or less means no category filter, so neither this parameter nor the
                // join is added.
                if (idcategorie > 0)
                    commande.Parameters.Add("@idcategorie", MySqlDbType.Int32).Value = idcategorie;

                commande.CommandText = "SELECT pf.*,um.codefr FROM procede_fabrication as pf join unite_vente as um on um.id = pf.idunite_mesure ";

                if (idcategorie > 0)
                {
                    // A left join keeps procedures that have no category row; the category
                    // condition further down relies on that.
                    commande.CommandText += " left join procede_fabrication_categorie as pfc on pfc.idprocede = pf.idprocede ";
                }

                // 1=1 is always true, so every later filter can start with "and" whichever filters
                // are present.
                commande.CommandText += " where 1=1 ";


                if (!string.IsNullOrWhiteSpace(code))
                    commande.CommandText += " and pf.code like @code ";

                if (!string.IsNullOrWhiteSpace(type))
                    commande.CommandText += " and pf.type like @type ";

                if (!inclureInactif)
                    commande.CommandText += " and pf.actif = 1 ";

                // Keeps procedures with no category row at all, plus those linked to the requested
                // category. A procedure linked only to other categories is dropped.
                if (idcategorie > 0)
                    commande.CommandText += " and (pfc.idprocede is null or pfc.idcategorie = @idcategorie) ";

                if (!string.IsNullOrWhiteSpace(description))
                {
                    // Splits on single spaces; RemoveEmptyEntries discards the empty pieces that
                    // repeated spaces leave.
                    string[] keywords = description.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    // 1<>1 is false, so the group starts empty and each keyword adds an OR; a
                    // description matches if it contains any keyword. Example: "tube acier" yields
                    // "and (1<>1 or pf.description like @motcle0 or pf.description like @motcle1)"
                    // with values "%tube%" and "%acier%".
                    commande.CommandText += " and (1<>1 ";
                    int indexMotCle = 0;
                    foreach (string keyword in keywords)
                    {
                        // The post-increment yields @motcle0, @motcle1 and so on, giving each
                        // keyword its own parameter name.
                        string nomParametre = "@motcle" + indexMotCle++;
                        // Apostrophes become spaces, so "l'acier" is searched as "%l acier%".
                        commande.Parameters.Add(nomParametre, MySqlDbType.String).Value = "%" + keyword.Replace('\'', ' ') + "%";
                        commande.CommandText += $" or pf.description like {nomParametre} ";
                    }
                    commande.CommandText += ")";
                }

                // Grouping by idprocede collapses the repeated rows that the category join
                // produces when a procedure has several category rows.
                commande.CommandText += " group by pf.idprocede order by pf.code limit 1000;";

                MySqlDataReader lect = commande.ExecuteReader();
                List<ProcedeFabrication> lstprocedefabrication = new List<ProcedeFabrication>();

                while (lect.Read())
                {
                    // Positions 0 to 11 follow the column order that pf.* returns for
                    // procede_fabrication, so these arguments must change if the table's columns
                    // change. Columns 6 and 11 may be NULL and map to null.
                    ProcedeFabrication ProcedeFabrication1 = new ProcedeFabrication(lect.GetInt32(0), lect.GetString(1), lect.GetString(2), lect.GetDecimal(3), lect.GetDecimal(4), lect.GetInt32(5), lect.IsDBNull(6) ? null : lect.GetString(6), lect.GetBoolean(7), lect.GetBoolean(8), lect.GetBoolean(9), lect.GetBoolean(10), lect.IsDBNull(11) ? null : lect.GetString(11));
                    // Index 12 is um.codefr, the first column after all of pf.*.
                    ProcedeFabrication1.UM = lect.GetString(12);
                    lstprocedefabrication.Add(ProcedeFabrication1);
                }
                lect.Dispose();

                // Removes @code, @type, @idcategorie and the @motcle parameters, so a later call
                // on this command can add the same names again.
                commande.Parameters.Clear();

                return lstprocedefabrication;
            }

            /// <summary>
            /// Returns the distinct non-null type values in sorted order. Each filter keyword adds
            /// its own AND clause, so a type must contain every keyword, unlike the description
            /// search, which needs only one.
            /// </summary>
            public string[] GetTypeDistinct(MySqlCommand commande, string filtre = "")
            {
                commande.CommandText = "select distinct(type) from procede_fabrication where type is not null ";

                bool parametresAjoutes = false;

                if (!string.IsNullOrWhiteSpace(filtre))
                {
                    // Example: the filter "acier inox" adds "and type like @motcle0 and type like
                    // @motcle1" with values "%acier%" and "%inox%".
                    string[] keywords = filtre.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    int indexMotCle = 0;
                    foreach (string keyword in keywords)
                    {
                        string nomParametre = "@motcle" + indexMotCle++;
                        commande.Parameters.Add(nomParametre, MySqlDbType.String).Value = "%" + keyword + "%";
                        // Each fragment ends with a space, so the next "and" or the final "order
                        // by" joins cleanly.
                        commande.CommandText += $"and type like {nomParametre} ";
                        parametresAjoutes = true;
                    }
                }

                commande.CommandText += "order by type;";

                MySqlDataReader lect = commande.ExecuteReader();
                List<string> lstTypes = new List<string>();

                while (lect.Read())
                    lstTypes.Add(lect.GetString(0));

                lect.Dispose();

                // Parameters are cleared only when this method added some; without a filter, any
                // parameters already on the command are left in place.
                if (parametresAjoutes)
                    commande.Parameters.Clear();

                return lstTypes.ToArray();
            }
            /// <summary>
            /// Reports whether the procedure id appears either in transaction details or in a
            /// product fabrication's list of procedures.
            /// </summary>
            public bool ProcedeUtilise(MySqlCommand commande, int idprocede)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idprocede;
                commande.CommandText = "select idprocede_fabrication from transactions_detail_procede_fabrication where idprocede_fabrication = @id union all select idprocede_fabrication from produit_fabrication_procede where idprocede_fabrication = @id limit 1";
                MySqlDataReader lect = commande.ExecuteReader();
                bool utilise = false;

                // Only whether a row exists matters, so HasRows is checked without reading any
                // row.
                if (lect.HasRows)
                {
                    utilise = true;
                }

                lect.Dispose();
                commande.Parameters.Clear();

                return utilise;
            }
            /// <summary>
            /// Returns the procedure with the lowest code, or null when the table is empty.
            /// </summary>
            public ProcedeFabrication GetPremierProcedeFabrication(MySqlCommand commande)
            {
                commande.CommandText = "SELECT * FROM procede_fabrication order by code asc limit 1";

                MySqlDataReader lect = commande.ExecuteReader();

                ProcedeFabrication ProcedeFabrication1 = null;

                if (lect.Read())
                {
                    ProcedeFabrication1 = new ProcedeFabrication(lect.GetInt32(0), lect.GetString(1), lect.GetString(2), lect.GetDecimal(3), lect.GetDecimal(4), lect.GetInt32(5), lect.IsDBNull(6) ? null : lect.GetString(6), lect.GetBoolean(7), lect.GetBoolean(8), lect.GetBoolean(9), lect.GetBoolean(10), lect.IsDBNull(11) ? null : lect.GetString(11));
                }

                lect.Dispose();

                // Clears the parameters even though none were added here, so any parameters the
                // caller left on the command are dropped as well.
                commande.Parameters.Clear();

                return ProcedeFabrication1;
            }
            /// <summary>
            /// Returns the procedure with the highest code, or null when the table is empty.
            /// </summary>
            public ProcedeFabrication GetDernierProcedeFabrication(MySqlCommand commande)
            {
                commande.CommandText = "SELECT * FROM procede_fabrication order by code desc limit 1";

                MySqlDataReader lect = commande.ExecuteReader();

                ProcedeFabrication ProcedeFabrication1 = null;

                if (lect.Read())
                {
                    ProcedeFabrication1 = new ProcedeFabrication(lect.GetInt32(0), lect.GetString(1), lect.GetString(2), lect.GetDecimal(3), lect.GetDecimal(4), lect.GetInt32(5), lect.IsDBNull(6) ? null : lect.GetString(6), lect.GetBoolean(7), lect.GetBoolean(8), lect.GetBoolean(9), lect.GetBoolean(10), lect.IsDBNull(11) ? null : lect.GetString(11));
                }

                lect.Dispose();

                commande.Parameters.Clear();

                return ProcedeFabrication1;
            }
            /// <summary>
            /// Returns the next procedure in code order. With codes A, B and C, passing "B" returns
            /// C and passing "C" returns null. The given code does not have to exist in the table.
            /// </summary>
            public ProcedeFabrication GetProchainProcedeFabrication(MySqlCommand commande, string code)
            {
                commande.Parameters.Add("@code", MySqlDbType.String).Value = code;
                commande.CommandText = "SELECT * FROM procede_fabrication where code > @code order by code asc limit 1";

                MySqlDataReader lect = commande.ExecuteReader();

                ProcedeFabrication ProcedeFabrication1 = null;

                if (lect.Read())
                {
                    ProcedeFabrication1 = new ProcedeFabrication(lect.GetInt32(0), lect.GetString(1), lect.GetString(2), lect.GetDecimal(3), lect.GetDecimal(4), lect.GetInt32(5), lect.IsDBNull(6) ? null : lect.GetString(6), lect.GetBoolean(7), lect.GetBoolean(8), lect.GetBoolean(9), lect.GetBoolean(10), lect.IsDBNull(11) ? null : lect.GetString(11));
                }

                lect.Dispose();

                commande.Parameters.Clear();

                return ProcedeFabrication1;
            }
            /// <summary>
            /// Mirror of the next-procedure lookup: with codes A, B and C, passing "B" returns A
            /// and passing "A" returns null.
            /// </summary>
            public ProcedeFabrication GetPrecedentProcedeFabrication(MySqlCommand commande, string code)
            {
                commande.Parameters.Add("@code", MySqlDbType.String).Value = code;
                commande.CommandText = "SELECT * FROM procede_fabrication where code < @code order by code desc limit 1";

                MySqlDataReader lect = commande.ExecuteReader();

                ProcedeFabrication ProcedeFabrication1 = null;

                if (lect.Read())
                {
                    ProcedeFabrication1 = new ProcedeFabrication(lect.GetInt32(0), lect.GetString(1), lect.GetString(2), lect.GetDecimal(3), lect.GetDecimal(4), lect.GetInt32(5), lect.IsDBNull(6) ? null : lect.GetString(6), lect.GetBoolean(7), lect.GetBoolean(8), lect.GetBoolean(9), lect.GetBoolean(10), lect.IsDBNull(11) ? null : lect.GetString(11));
                }

                lect.Dispose();

                commande.Parameters.Clear();

                return ProcedeFabrication1;
            }


            /// <summary>
            /// Retourne la liste des procédés de fabrication associés à un stock fini (idstock).
            /// </summary>
            /// <param name="commande">La commande SQL préparée avec la connexion active.</param>
            /// <param name="idStock">L'identifiant du stock.</param>
            /// <returns>Une liste des procédés de fabrication associés.</returns>
            public List<ProcedeFabrication> GetLstProcedesFabricationParIdStockComplete(MySqlCommand commande, int idStock)
            {
                // Collects procedures along two paths joined by union all. The first follows
                // fabrications whose final stock is idStock. The second follows fabrications that
                // have a stock localisation row for idStock typed as extrant.
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idStock;
                // The enum value is converted to Int16 to match the declared parameter type.
                commande.Parameters.Add("@typeallocationextrant", MySqlDbType.Int16).Value = Convert.ToInt16(Entites.Produit.Fabrication.StockLocalisation.Type.extrant);
                commande.CommandText = "select pf.* from produit_fabrication as pfa join produit_fabrication_procede as pfp on pfp.idfabrication_produit = pfa.idfabrication_produit join procede_fabrication as pf on pf.idprocede = pfp.idprocede_fabrication where pfa.idstock_final = @idstock union all select pf.* from produit_fabrication_stocklocalisation as pfs join produit_fabrication_procede as pfp on pfp.idfabrication_produit = pfs.idfabrication_produit join procede_fabrication as pf on pf.idprocede = pfp.idprocede_fabrication where pfs.idstock = @idstock and pfs.type = @typeallocationextrant group by idprocede;";
                MySqlDataReader lect = commande.ExecuteReader();

                List<ProcedeFabrication> lstProcedeFabrications = new List<ProcedeFabrication>();

                while (lect.Read())
                {
                    // Uses the same positional mapping as the search, but without the unit column.
                    ProcedeFabrication pf = new ProcedeFabrication(
                        lect.GetInt32(0),
                        lect.GetString(1),
                        lect.GetString(2),
                        lect.GetDecimal(3),
                        lect.GetDecimal(4),
                        lect.GetInt32(5),
                        lect.IsDBNull(6) ? null : lect.GetString(6),
                        lect.GetBoolean(7),
                        lect.GetBoolean(8),
                        lect.GetBoolean(9),
                        lect.GetBoolean(10),
                        lect.IsDBNull(11) ? null : lect.GetString(11)
                    );

                    lstProcedeFabrications.Add(pf);
                }

                lect.Dispose();
                commande.Parameters.Clear();

                return lstProcedeFabrications;
            }

            public List<ProcedeFabrication.ProcedeFabricationPoste> GetLstProcedeFabricationPosteParIdProcede(MySqlCommand commande, int idprocede)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idprocede;
                // pfp.* is read as two integer columns, so pf.nom lands at index 2. A column added
                // to procede_fabrication_poste would shift that index.
                commande.CommandText = "SELECT pfp.*,pf.nom from procede_fabrication_poste as pfp join poste_fabrication as pf on pf.idposte_fabrication = pfp.idposte_fabrication where pfp.idprocede = @id;";

                MySqlDataReader lect = commande.ExecuteReader();

                List<ProcedeFabrication.ProcedeFabricationPoste> postes = new List<ProcedeFabrication.ProcedeFabricationPoste>();

                while (lect.Read())
                {
                    ProcedeFabrication.ProcedeFabricationPoste pfp = new ProcedeFabrication.ProcedeFabricationPoste(lect.GetInt32(0), lect.GetInt32(1));
                    pfp.NomPosteFabrication = lect.GetString(2);
                    postes.Add(pfp);
                }

                lect.Dispose();

                commande.Parameters.Clear();

                return postes;
            }

            public List<ProcedeFabrication.ProcedeFabricationCategorie> GetLstProcedeFabricationCategorieParIdProcede(MySqlCommand commande, int idprocede)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idprocede;
                // Returns every category link row for the procedure, each read as its first two
                // integer columns; the list is empty when there are none.
                commande.CommandText = "SELECT pfc.* from procede_fabrication_categorie as pfc where pfc.idprocede = @id;";

                MySqlDataReader lect = commande.ExecuteReader();

                List<ProcedeFabrication.ProcedeFabricationCategorie> categories = new List<ProcedeFabrication.ProcedeFabricationCategorie>();

                while (lect.Read())
                {
                    ProcedeFabrication.ProcedeFabricationCategorie pfc = new ProcedeFabrication.ProcedeFabricationCategorie(lect.GetInt32(0), lect.GetInt32(1));
                    categories.Add(pfc);
                }

                lect.Dispose();

                commande.Parameters.Clear();

                return categories;
            }

            /// <summary>
            /// True if at least one procedure has this category configured.
            /// </summary>
            public bool CategorieConfigureeDansProcede(MySqlCommand commande, int idcategorie)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idcategorie;
                commande.CommandText = "select idcategorie from procede_fabrication_categorie where idcategorie = @id limit 1";
                MySqlDataReader lect = commande.ExecuteReader();
                bool usedin = false;

                if (lect.HasRows)
                {
                    usedin = true;
                }

                lect.Dispose();
                commande.Parameters.Clear();

                return usedin;
            }

            public List<ProcedeFabrication.PosteFabrication> GetLstPosteFabrication(MySqlCommand commande)
            {
                // Applies no filter and no ORDER BY, so every workstation is returned in whatever
                // order the server yields.
                commande.CommandText = "SELECT pf.* from poste_fabrication as pf;";

                MySqlDataReader lect = commande.ExecuteReader();

                List<ProcedeFabrication.PosteFabrication> postes = new List<ProcedeFabrication.PosteFabrication>();

                while (lect.Read())
                {
                    // Reads the columns in table order as an int, a string and an int.
                    ProcedeFabrication.PosteFabrication pfp = new ProcedeFabrication.PosteFabrication(lect.GetInt32(0), lect.GetString(1), lect.GetInt32(2));
                    postes.Add(pfp);
                }

                lect.Dispose();

                commande.Parameters.Clear();

                return postes;
            }

            public ProcedeFabrication.PosteFabrication GetPosteFabricationParId(MySqlCommand commande, int idposte)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idposte;
                commande.CommandText = "SELECT pf.* from poste_fabrication as pf where pf.idposte_fabrication = @id;";

                MySqlDataReader lect = commande.ExecuteReader();

                ProcedeFabrication.PosteFabrication pfp = null;

                // Stays null when no workstation has this id.
                if (lect.Read())
                {
                    pfp = new ProcedeFabrication.PosteFabrication(lect.GetInt32(0), lect.GetString(1), lect.GetInt32(2));
                }

                lect.Dispose();

                commande.Parameters.Clear();

                return pfp;
            }

            public bool PosteFabricationUtilise(MySqlCommand commande, int idposte)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idposte;
                // A workstation counts as in use only when a fabrication currently points to it
                // and that fabrication's idstock_final is still 0.
                commande.CommandText = "SELECT pf.idfabrication_produit from produit_fabrication as pf where pf.idposte_fabrication_encours = @id and pf.idstock_final = 0;";

                MySqlDataReader lect = commande.ExecuteReader();

                bool utilise = false;

                if (lect.HasRows)
                {
                    utilise = true;
                }

                lect.Dispose();
                commande.Parameters.Clear();

                return utilise;
            }
        }
    }
}
