/*
 * Reads and updates delivery records in the livraisons table and their line details in
 * livraisons_localisation, looked up by id, by number, by transaction line or by occurrence. Every
 * method follows the same sequence: create a Connexion, take its MySqlCommand, bind parameters,
 * set the SQL, open the connection, run it, close the connection and clear the parameters. The
 * using block disposes the Connexion when the method ends. Rows are mapped by column position from
 * select *, so each method depends on the table's column order staying the same. The delivery-row
 * mapping is repeated in seven methods.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Livraison
        {
            public Livraison()
            {

            }

            /// <summary>
            /// Returns null when no row matches; only the first row is read if several share the
            /// id. A null database or address is passed straight to Connexion.
            /// </summary>
            public Livraisons GetLivraisonParId(int idLivraison, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    // The id is bound as a parameter rather than concatenated into the SQL text,
                    // so it is sent as a typed Int32 value.
                    cmdMy.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;

                    cmdMy.CommandText = "select * from livraisons where idlivraisons = @id;";

                    cmdMy.Connection.Open();
                    // The connection must be opened before ExecuteReader; running the command on a
                    // closed connection fails.
                    var dr = cmdMy.ExecuteReader();

                    Livraisons l = null;

                    if (dr.Read())
                    {
                        // The constructor takes columns 0, 3, 1, 9 and 11 in that order, not in
                        // table order. Column 11 is read as a short and cast to TypeLivraison, and
                        // the cast accepts any value, including one the enum does not name.
                        l = new Livraisons(dr.GetInt32(0), dr.GetInt32(3), dr.GetString(1), dr.GetInt32(9), (Livraisons.TypeLivraison)dr.GetInt16(11));

                        l.IdFournService = dr.GetInt32(2);
                        l.Date = dr.GetDateTime(4);
                        l.ModeDeLivraison = dr.GetInt32(5);
                        // Flag columns are stored as small integers: Convert.ToBoolean maps 0 to
                        // false and any other value to true, so 1 or 2 both give true.
                        l.Imprime = Convert.ToBoolean(dr.GetInt16(6));
                        l.Commentaire = dr.GetString(7);
                        l.IdOccurence = dr.GetInt32(8);
                        l.IdOccurenceLivraison = dr.GetInt32(10);
                        l.DocRemis = Convert.ToBoolean(dr.GetInt16(12));
                        l.MaterielSurPlace = Convert.ToBoolean(dr.GetInt16(13));
                        l.IdSuccursale = dr.GetInt32(14);

                        // Columns 15 to 17 are the only ones read with a null check; when NULL,
                        // NbreUnites, Etages and HeuresReserveAscenceur keep whatever value the
                        // Livraisons constructor gave them.
                        if (!dr.IsDBNull(15))
                            l.NbreUnites = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            l.Etages = dr.GetString(16);
                        if (!dr.IsDBNull(17))
                            l.HeuresReserveAscenceur = dr.GetString(17);
                    }

                    cmdMy.Connection.Close();
                    // Clearing the parameters leaves the command taken from the connexion with no
                    // leftover bindings such as @id.
                    cmdMy.Parameters.Clear();

                    return l;
                }
            }

            /// <summary>
            /// Same mapping and null result as GetLivraisonParId, but the match is on the text
            /// column numero. If several rows share the number, the first one the server returns is
            /// used.
            /// </summary>
            public Livraisons GetLivraisonParNumero(string numLiv, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@num", MySqlDbType.String).Value = numLiv;

                    cmdMy.CommandText = "select * from livraisons where numero = @num;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    Livraisons l = null;

                    if (dr.Read())
                    {
                        l = new Livraisons(dr.GetInt32(0), dr.GetInt32(3), dr.GetString(1), dr.GetInt32(9), (Livraisons.TypeLivraison)dr.GetInt16(11));

                        l.IdFournService = dr.GetInt32(2);
                        l.Date = dr.GetDateTime(4);
                        l.ModeDeLivraison = dr.GetInt32(5);
                        l.Imprime = Convert.ToBoolean(dr.GetInt16(6));
                        l.Commentaire = dr.GetString(7);
                        l.IdOccurence = dr.GetInt32(8);
                        l.IdOccurenceLivraison = dr.GetInt32(10);
                        l.DocRemis = Convert.ToBoolean(dr.GetInt16(12));
                        l.MaterielSurPlace = Convert.ToBoolean(dr.GetInt16(13));
                        l.IdSuccursale = dr.GetInt32(14);

                        if (!dr.IsDBNull(15))
                            l.NbreUnites = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            l.Etages = dr.GetString(16);
                        if (!dr.IsDBNull(17))
                            l.HeuresReserveAscenceur = dr.GetString(17);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return l;
                }
            }

            /// <summary>
            /// Connexion is built with true instead of a database and address, so these detail
            /// queries cannot be pointed at another database by the caller. Returns an empty list
            /// when the delivery has no detail rows.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstDetailLivraison(int idLiv, bool seulementIncidenceEnInventaire)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;


                    // With the flag set, the inner joins drop any detail row that lacks a matching
                    // transaction line, product or category. The category condition then keeps
                    // only rows whose mode_reservation is not 3 or whose aucune_incidence is 5.
                    if (!seulementIncidenceEnInventaire)
                        cmdMy.CommandText = "select * from livraisons_localisation where idlivraison = @idLiv;";
                    else
                        cmdMy.CommandText = "select ll.* from livraisons_localisation as ll " +
                                             "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit " +
                                             "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) " +
                                             "where ll.idlivraison = @idLiv;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<LivraisonsLocalisation> nomDef = new List<LivraisonsLocalisation>();

                    while (dr.Read())
                    {
                        // Columns 0 to 2 go to the constructor; quantities at 3 and 6 are read as
                        // decimals. Columns 4 and 5 have no null check here, unlike the optional
                        // columns of livraisons.
                        LivraisonsLocalisation o = new LivraisonsLocalisation(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                        o.QteLivree = dr.GetDecimal(3);
                        o.DetailCoupe = dr.GetString(4);
                        o.Pieces = dr.GetString(5);
                        o.Avant = dr.GetDecimal(6);

                        nomDef.Add(o);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }

            /// <summary>
            /// Same detail mapping as GetLstDetailLivraison, but filtered on the transaction line,
            /// so the result can span several deliveries.
            /// </summary>
            public List<LivraisonsLocalisation> GetLstDetailLivraisonParIdLigneTransaction(int idLigneTransac)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    cmdMy.CommandText = "select * from livraisons_localisation where iddetail_transac = @idLigneTransac;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<LivraisonsLocalisation> nomDef = new List<LivraisonsLocalisation>();

                    while (dr.Read())
                    {
                        LivraisonsLocalisation o = new LivraisonsLocalisation(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                        o.QteLivree = dr.GetDecimal(3);
                        o.DetailCoupe = dr.GetString(4);
                        o.Pieces = dr.GetString(5);
                        o.Avant = dr.GetDecimal(6);

                        nomDef.Add(o);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }

            /// <summary>
            /// Matches only the idoccurence_livraison column; GetLstLivraisonParIdOccurence matches
            /// idoccurence, and GetLstLivraisonParIdOccEtIdOccLiv matches both.
            /// </summary>
            public List<Livraisons> GetLstLivraisonParIdOccurenceLivraison(int idOcc, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;

                    cmdMy.CommandText = "select * from livraisons where idoccurence_livraison = @idOcc;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<Livraisons> nomDef = new List<Livraisons>();

                    while (dr.Read())
                    {
                        Livraisons l = new Livraisons(dr.GetInt32(0), dr.GetInt32(3), dr.GetString(1), dr.GetInt32(9), (Livraisons.TypeLivraison)dr.GetInt16(11));

                        l.IdFournService = dr.GetInt32(2);
                        l.Date = dr.GetDateTime(4);
                        l.ModeDeLivraison = dr.GetInt32(5);
                        l.Imprime = Convert.ToBoolean(dr.GetInt16(6));
                        l.Commentaire = dr.GetString(7);
                        l.IdOccurence = dr.GetInt32(8);
                        l.IdOccurenceLivraison = dr.GetInt32(10);
                        l.DocRemis = Convert.ToBoolean(dr.GetInt16(12));
                        l.MaterielSurPlace = Convert.ToBoolean(dr.GetInt16(13));
                        l.IdSuccursale = dr.GetInt32(14);

                        if (!dr.IsDBNull(15))
                            l.NbreUnites = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            l.Etages = dr.GetString(16);
                        if (!dr.IsDBNull(17))
                            l.HeuresReserveAscenceur = dr.GetString(17);


                        nomDef.Add(l);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }

            /// <summary>
            /// Returns true when the occurrence is referenced by either idoccurence or
            /// idoccurence_livraison of at least one delivery.
            /// </summary>
            public bool ExisteParOccurence(int idOcc, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;

                    // Limit 1 is enough because only the presence of a row is tested, not its
                    // content.
                    cmdMy.CommandText = "select idlivraisons from livraisons where idoccurence = @idOcc or idoccurence_livraison = @idOcc limit 1;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    // HasRows is read before closing; no row is ever consumed.
                    bool existe = dr.HasRows;

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return existe;
                }

            }

            /// <summary>
            /// Moves deliveries from one occurrence to another in a single round trip of two
            /// statements.
            /// </summary>
            public void UpdateDate(int vieuxIdOcc, DateTime date, int newIdOcc, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@vieux", MySqlDbType.Int32).Value = vieuxIdOcc;
                    cmdMy.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                    cmdMy.Parameters.Add("@new", MySqlDbType.Int32).Value = newIdOcc;

                    // The first statement changes both date and idoccurence for deliveries owned
                    // by the old occurrence. The second only repoints idoccurence_livraison, so
                    // those deliveries keep their date. For example, vieux 10 and new 12: rows
                    // with idoccurence 10 get the new date and idoccurence 12, and rows with
                    // idoccurence_livraison 10 get 12 with no date change.
                    cmdMy.CommandText = "update livraisons set date = @date, idoccurence = @new where idoccurence = @vieux;" +
                                        "update livraisons set idoccurence_livraison = @new where idoccurence_livraison = @vieux;";

                    cmdMy.Connection.Open();
                    cmdMy.ExecuteNonQuery();
                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();
                }
            }

            /// <summary>
            /// The or condition returns each matching delivery once, even when both columns equal
            /// idOcc.
            /// </summary>
            public List<Livraisons> GetLstLivraisonParIdOccEtIdOccLiv(int idOcc, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;

                    cmdMy.CommandText = "select * from livraisons where idoccurence = @idOcc or idoccurence_livraison = @idOcc;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<Livraisons> nomDef = new List<Livraisons>();

                    while (dr.Read())
                    {
                        Livraisons l = new Livraisons(dr.GetInt32(0), dr.GetInt32(3), dr.GetString(1), dr.GetInt32(9), (Livraisons.TypeLivraison)dr.GetInt16(11));

                        l.IdFournService = dr.GetInt32(2);
                        l.Date = dr.GetDateTime(4);
                        l.ModeDeLivraison = dr.GetInt32(5);
                        l.Imprime = Convert.ToBoolean(dr.GetInt16(6));
                        l.Commentaire = dr.GetString(7);
                        l.IdOccurence = dr.GetInt32(8);
                        l.IdOccurenceLivraison = dr.GetInt32(10);
                        l.DocRemis = Convert.ToBoolean(dr.GetInt16(12));
                        l.MaterielSurPlace = Convert.ToBoolean(dr.GetInt16(13));
                        l.IdSuccursale = dr.GetInt32(14);

                        if (!dr.IsDBNull(15))
                            l.NbreUnites = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            l.Etages = dr.GetString(16);
                        if (!dr.IsDBNull(17))
                            l.HeuresReserveAscenceur = dr.GetString(17);


                        nomDef.Add(l);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }

            /// <summary>
            /// Same filter as GetLstLivraisonParIdOccEtIdOccLiv, plus the reserved time from
            /// routage_detail.
            /// </summary>
            public List<Livraisons> GetLstLivraisonParIdOccEtIdOccLivAvecTempsReserve(int idOcc, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;

                    // With the left join, a delivery with no routage row is still returned, with
                    // ifnull giving 0. A delivery with several routage rows appears once per row.
                    cmdMy.CommandText = "select l.*,ifnull(rd.temps_reserve,0) from livraisons as l " +
                                               "left join routage_detail as rd on rd.idlivraison = l.idlivraisons " +
                                               "where l.idoccurence = @idOcc or l.idoccurence_livraison = @idOcc;";


                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<Livraisons> nomDef = new List<Livraisons>();

                    while (dr.Read())
                    {
                        Livraisons l = new Livraisons(dr.GetInt32(0), dr.GetInt32(3), dr.GetString(1), dr.GetInt32(9), (Livraisons.TypeLivraison)dr.GetInt16(11));

                        l.IdFournService = dr.GetInt32(2);
                        l.Date = dr.GetDateTime(4);
                        l.ModeDeLivraison = dr.GetInt32(5);
                        l.Imprime = Convert.ToBoolean(dr.GetInt16(6));
                        l.Commentaire = dr.GetString(7);
                        l.IdOccurence = dr.GetInt32(8);
                        l.IdOccurenceLivraison = dr.GetInt32(10);
                        l.DocRemis = Convert.ToBoolean(dr.GetInt16(12));
                        l.MaterielSurPlace = Convert.ToBoolean(dr.GetInt16(13));
                        l.IdSuccursale = dr.GetInt32(14);

                        if (!dr.IsDBNull(15))
                            l.NbreUnites = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            l.Etages = dr.GetString(16);
                        if (!dr.IsDBNull(17))
                            l.HeuresReserveAscenceur = dr.GetString(17);

                        // The extra column sits at position 18, right after the 18 livraisons
                        // columns, so adding a column to livraisons would shift it.
                        int temps = dr.GetInt16(18);
                        // Only positive values are converted through InstallationTemps and
                        // TempsReserveToString; 0, from no routage row or an unset time, gives an
                        // empty string.
                        if (temps > 0)
                            l.TempsReserve = InstallationOccurence.TempsReserveToString((InstallationTemps)temps);
                        else
                            l.TempsReserve = string.Empty;

                        nomDef.Add(l);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }

            public List<Livraisons> GetLstLivraisonParIdOccurence(int idOcc, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;

                    cmdMy.CommandText = "select * from livraisons where idoccurence = @idOcc;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<Livraisons> nomDef = new List<Livraisons>();

                    while (dr.Read())
                    {
                        Livraisons l = new Livraisons(dr.GetInt32(0), dr.GetInt32(3), dr.GetString(1), dr.GetInt32(9), (Livraisons.TypeLivraison)dr.GetInt16(11));

                        l.IdFournService = dr.GetInt32(2);
                        l.Date = dr.GetDateTime(4);
                        l.ModeDeLivraison = dr.GetInt32(5);
                        l.Imprime = Convert.ToBoolean(dr.GetInt16(6));
                        l.Commentaire = dr.GetString(7);
                        l.IdOccurence = dr.GetInt32(8);
                        l.IdOccurenceLivraison = dr.GetInt32(10);
                        l.DocRemis = Convert.ToBoolean(dr.GetInt16(12));
                        l.MaterielSurPlace = Convert.ToBoolean(dr.GetInt16(13));
                        l.IdSuccursale = dr.GetInt32(14);

                        if (!dr.IsDBNull(15))
                            l.NbreUnites = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            l.Etages = dr.GetString(16);
                        if (!dr.IsDBNull(17))
                            l.HeuresReserveAscenceur = dr.GetString(17);

                        nomDef.Add(l);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }

            /// <summary>
            /// Collects deliveries whose occurrence has the status with Numero 5 and an occurrence
            /// date later than one month before now.
            /// </summary>
            public List<Livraisons> GetLstLivraisonAvecOccurenceAnnulePourScript()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    // Find returns null when no status with Numero 5 is loaded in the singleton
                    // list, and reading Id then throws before any query runs.
                    cmdMy.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    // AddMonths moves back one calendar month and clamps the day to the last valid
                    // day of that month.
                    cmdMy.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now.AddMonths(-1);

                    // The two halves join through idoccurence and idoccurence_livraison
                    // respectively. Union all keeps duplicates, so a delivery whose two columns
                    // both point to qualifying occurrences is listed twice.
                    cmdMy.CommandText = "select l.* from livraisons as l join installationoccurence as occ on occ.id = l.idoccurence where occ.statut = @ann and occ.Date > @date " +
                                        " union all select l.* from livraisons as l join installationoccurence as occ on occ.id = l.idoccurence_livraison where occ.statut = @ann and occ.Date > @date ;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<Livraisons> nomDef = new List<Livraisons>();

                    while (dr.Read())
                    {
                        Livraisons l = new Livraisons(dr.GetInt32(0), dr.GetInt32(3), dr.GetString(1), dr.GetInt32(9), (Livraisons.TypeLivraison)dr.GetInt16(11));

                        l.IdFournService = dr.GetInt32(2);
                        l.Date = dr.GetDateTime(4);
                        l.ModeDeLivraison = dr.GetInt32(5);
                        l.Imprime = Convert.ToBoolean(dr.GetInt16(6));
                        l.Commentaire = dr.GetString(7);
                        l.IdOccurence = dr.GetInt32(8);
                        l.IdOccurenceLivraison = dr.GetInt32(10);
                        l.DocRemis = Convert.ToBoolean(dr.GetInt16(12));
                        l.MaterielSurPlace = Convert.ToBoolean(dr.GetInt16(13));
                        l.IdSuccursale = dr.GetInt32(14);

                        if (!dr.IsDBNull(15))
                            l.NbreUnites = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            l.Etages = dr.GetString(16);
                        if (!dr.IsDBNull(17))
                            l.HeuresReserveAscenceur = dr.GetString(17);

                        nomDef.Add(l);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }
        }
    }
}
