/*
 * Loads branch (succursale) data from MySQL: a branch by name, its phones, its managers with their
 * user names, a user's default printers at a branch, branch parameters, the other branches it
 * serves, and its inventory masks. Each method opens its own Connexion, binds typed parameters on
 * the command it exposes, and reads columns by position. It then closes the connection and clears
 * the parameters before returning. Single-record lookups return null when no row matches, while
 * the four single-printer getters return string.Empty instead, and list methods return an empty
 * list. Where a query uses select *, the table's column order is what the index reads rely on.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Succursale
        {
            /// <summary>
            /// Va chercher une succursale par son nom
            /// </summary>
            /// <param name="Nom">Nom de la succursale</param>
            /// <param name="database">base de données</param>
            /// <param name="address">Adresse</param>
            public RENSATIX.Entites.Succursale GetSuccursaleParNom(string Nom, string database = null, string address = null)
            {
                // Stays null when the query finds no row, and is returned as such.
                RENSATIX.Entites.Succursale succ = null;

                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    // The value goes through LIKE, so % and _ inside Nom act as wildcards. A name
                    // without them behaves like an equality test under the column's collation.
                    cmd.Parameters.Add("@Nom", MySqlConnector.MySqlDbType.String).Value = Nom;

                    cmd.CommandText = @"SELECT * FROM succursale WHERE Nom like @Nom";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    if (reader.HasRows)
                    {
                        // Each row overwrites succ, so when the pattern matches several branches,
                        // the last row read is the one returned. For example, "Mont%" matching two
                        // branches returns the second row the server sends.
                        while (reader.Read())
                        {
                            // Column 4 goes through GetValue and Convert.ToBoolean, so it accepts
                            // whichever numeric or boolean type the driver returns. Columns 18, 20
                            // and 26 are Int16, where nonzero means true. Column 25 is cast to
                            // Parametre.Langue, a cast that does not check that the value names a
                            // member. Columns 28 and 29 are not read, and the logo argument is
                            // null.
                            succ = new RENSATIX.Entites.Succursale(reader.GetInt32(0),//numero
                                reader.GetString(1),//nom
                                reader.GetString(2),//adresse
                                reader.GetString(3),//ville
                                Convert.ToBoolean(reader.GetValue(4)),//estEntrepot 
                                reader.GetString(5),//province
                                reader.GetString(6),//pays
                                reader.GetString(7),//codepostal
                                reader.GetString(8),//adressecourriel
                                reader.GetString(9),//CourrielEnvoieFacture
                                reader.GetString(10),//CourrielSMTP
                                reader.GetString(11),//CourrielMotDePasse
                                reader.GetString(12),//CourrielPOP
                                reader.GetString(13),//CourrielIMAP
                                reader.GetInt32(14),//CourrielPort
                                reader.GetString(15),//InitialesPRK
                                reader.GetString(16),//TPSNo
                                reader.GetInt16(17),//CourrielAuthenticationTypeSMTP
                                Convert.ToBoolean(reader.GetInt16(18)),//CourrielAuthenticationSMTP
                                reader.GetInt16(19),//CourrielAuthenticationTypePOP
                                Convert.ToBoolean(reader.GetInt16(20)),//CourrielAuthenticationPOP 
                                reader.GetString(21),//TVQNo
                                reader.GetInt32(22),
                                reader.GetInt32(23),
                                reader.GetString(24),
                                (Parametre.Langue)(int) reader.GetInt16(25),
                                Convert.ToBoolean(reader.GetInt16(26)),
                                null,
                                reader.GetBoolean(30));

                            // The logo is a nullable blob. Its raw value is cast to byte[], and a
                            // NULL skips the assignment.
                            if (!reader.IsDBNull(27))
                                succ.LogoCompagnie = (byte[])reader.GetValue(27);
                        }
                    }
                    // The reader is done at this point, because the loop above consumed every
                    // matching row.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    
                    return succ;
                }
            }

            /// <summary>
            /// Returns every phone row of the branch, in server order; a branch without phones
            /// gives an empty list.
            /// </summary>
            public List<RENSATIX.Entites.Succursale.Telephone> GetLstTelephonesParSuccursale(int idSucc, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    cmd.CommandText = @"select * from succursale_telephone where idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Succursale.Telephone> lstTelephone = new List<RENSATIX.Entites.Succursale.Telephone>();

                    while (reader.Read())
                    {
                        // Column 3 may be NULL, so type stays null rather than reading a NULL
                        // through GetString.
                        string type = null;

                        if (!reader.IsDBNull(3))
                            type = reader.GetString(3);

                        // Column 4 is read as Int16 and cast to Parametre.TypeTelephone without a
                        // check that it names a member. A code with no matching member becomes an
                        // unnamed enum value rather than an error.
                        lstTelephone.Add(new RENSATIX.Entites.Succursale.Telephone(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetString(2),
                            type,
                            (Parametre.TypeTelephone)reader.GetInt16(4)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstTelephone;
                }
            }

            /// <summary>
            /// Builds a display list of branch managers. The inner join keeps only responsable rows
            /// whose numerousager matches a usager id. First and last name are joined with one
            /// space into the alias User, which both fills column 2 and sets the sort order.
            /// </summary>
            public List<RENSATIX.Entites.Succursale.Responsable> GetLstResponsableParSuccursalePourAffichage(int idSucc)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    cmd.CommandText = @"select r.numerosuccursale, r.numerousager, concat(u.prenom, ' ', u.nom) User, u.courriel from succursale_responsable as r join usager as u on u.id = r.numerousager where r.numerosuccursale = @idSucc order by User;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Succursale.Responsable> lstResponsable = new List<RENSATIX.Entites.Succursale.Responsable>();

                    // Each row gives branch number, user number, display name and email, in that
                    // order.
                    while (reader.Read())
                        lstResponsable.Add(new RENSATIX.Entites.Succursale.Responsable(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetString(2),
                            reader.GetString(3)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResponsable;
                }
            }

            /// <summary>
            /// Default printers for one user at one branch. Only the first row for the pair is
            /// mapped, and null is returned when the pair has no row.
            /// </summary>
            public RENSATIX.Entites.Succursale.ImprimanteDefaut GetImprimantesDefaut(int idsuccursale, int idusager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                    cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    cmd.CommandText = @"SELECT * FROM succursale_imprimante_defaut where idusager = @idUser  and idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Entites.Succursale.ImprimanteDefaut imprDefaut = null;

                    if (reader.Read())
                    {
                        // The constructor gets the two ids and four nulls. Each printer column, 2
                        // to 5, is nullable and is copied only when it holds a value.
                        imprDefaut = new RENSATIX.Entites.Succursale.ImprimanteDefaut(reader.GetInt32(0), reader.GetInt32(1), null, null, null, null);

                        if (!reader.IsDBNull(2))
                            imprDefaut.ImprimanteCueillette = reader.GetString(2);
                        
                        if (!reader.IsDBNull(3))
                            imprDefaut.ImprimanteLivraison = reader.GetString(3);
                        
                        if (!reader.IsDBNull(4))
                            imprDefaut.ImprimanteRecu = reader.GetString(4);
                        
                        if (!reader.IsDBNull(5))
                            imprDefaut.ImprimanteEtiquette = reader.GetString(5);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return imprDefaut;
                }
            }
            /// <summary>
            /// Reads only the imprimante_etiquette column for the user and branch pair. Unlike
            /// GetImprimantesDefaut, it returns string.Empty both when no row exists and when the
            /// column is NULL, so a caller cannot tell those two cases apart.
            /// </summary>
            public string GetImprimanteEtiquetteDefaut(int idsuccursale, int idusager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                    cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    cmd.CommandText = @"SELECT imprimante_etiquette FROM succursale_imprimante_defaut where idusager = @idUser  and idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    string imprimante_etiquette = string.Empty;

                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            imprimante_etiquette = reader.GetString(0);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return imprimante_etiquette;
                }
            }
            /// <summary>
            /// Same pattern as GetImprimanteEtiquetteDefaut, applied to the imprimante_cueillette
            /// column: string.Empty when there is no row or the value is NULL.
            /// </summary>
            public string GetImprimanteCueilletteDefaut(int idsuccursale, int idusager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                    cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    cmd.CommandText = @"SELECT imprimante_cueillette FROM succursale_imprimante_defaut where idusager = @idUser  and idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    string imprimante_cueillette = string.Empty;

                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            imprimante_cueillette = reader.GetString(0);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return imprimante_cueillette;
                }
            }
            /// <summary>
            /// Same pattern for the imprimante_livraison column, with the same string.Empty result
            /// for no row or NULL.
            /// </summary>
            public string GetImprimanteLivraisonDefaut(int idsuccursale, int idusager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                    cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    cmd.CommandText = @"SELECT imprimante_livraison FROM succursale_imprimante_defaut where idusager = @idUser  and idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    string imprimante_livraison = string.Empty;

                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            imprimante_livraison = reader.GetString(0);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return imprimante_livraison;
                }
            }
            /// <summary>
            /// Same pattern for the imprimante_recu column, with the same string.Empty result for
            /// no row or NULL.
            /// </summary>
            public string GetImprimanteRecuDefaut(int idsuccursale, int idusager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                    cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idusager;
                    cmd.CommandText = @"SELECT imprimante_recu FROM succursale_imprimante_defaut where idusager = @idUser  and idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    string imprimante_recu = string.Empty;

                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            imprimante_recu = reader.GetString(0);

                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return imprimante_recu;
                }
            }

            /// <summary>
            /// Branch parameters from succursale_parametre. Only the first row is used, and null is
            /// returned when the branch has none.
            /// </summary>
            public RENSATIX.Entites.Succursale.ParametreDefaut GetParametreDefaut(int idsuccursale, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                    cmd.CommandText = @"SELECT * FROM succursale_parametre where idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Entites.Succursale.ParametreDefaut param = null;

                    if (reader.Read())
                    {
                        // Column 0 is read as Int32 and columns 1 to 3 as Int16, passed in that
                        // order. A NULL in any of them would fail these reads, since none is
                        // checked.
                        param = new RENSATIX.Entites.Succursale.ParametreDefaut(
                            reader.GetInt32(0),
                            reader.GetInt16(1),
                            reader.GetInt16(2),
                            reader.GetInt16(3));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return param;
                }
            }

            /// <summary>
            /// Lists the other active branches, each with a flag saying whether it is linked to
            /// idsuccursale in succursale_entrepot_desservi. With doitDesservirSuccursale set, only
            /// the linked ones are returned.
            /// </summary>
            public List<RENSATIX.Entites.Succursale.EntrepotDesservi> GetLstEntrepotDesservi(int idsuccursale, bool doitDesservirSuccursale = false, 
                string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                    // The @idSucc condition sits in the ON clause rather than the WHERE, so
                    // branches without a link still come back, with sed.idsuccursale NULL. The
                    // WHERE keeps Statut=1 and leaves out the branch itself. The trailing space
                    // keeps the appended fragments apart.
                    cmd.CommandText = @"SELECT s.numero, s.nom, s.est_entrepot, sed.idsuccursale FROM succursale as s " +
                        "left join succursale_entrepot_desservi as sed on sed.idsuccursale_entrepot_desservi = s.numero and sed.idsuccursale = @idSucc " +
                        "where s.Statut=1 and s.numero != @idSucc ";

                    // Example: for branch 5, with active branches 3 and 7 and a link from 5 to 7,
                    // both 3 and 7 come back without the flag, with only 7 selected. With the
                    // flag, only 7 comes back.
                    if (doitDesservirSuccursale)
                        cmd.CommandText += " and sed.idsuccursale is not null ";

                    // ORDER BY is appended last, after the optional filter, because a condition
                    // placed after it would not be valid SQL.
                    cmd.CommandText += " order by s.nom;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Succursale.EntrepotDesservi> lstEdessi = new List<RENSATIX.Entites.Succursale.EntrepotDesservi>();

                    while (reader.Read())
                    {
                        RENSATIX.Entites.Succursale.EntrepotDesservi edess = new RENSATIX.Entites.Succursale.EntrepotDesservi(idsuccursale, reader.GetInt32(0));
                        edess.Nom = reader.GetString(1);
                        edess.EstEntrepot = reader.GetBoolean(2);

                        // A non-NULL column 3 means a link row exists. Selectionner is only ever
                        // set to true here; otherwise it keeps its initial value.
                        if (!reader.IsDBNull(3))
                            edess.Selectionner = true;

                        // Keeps the loaded selection beside Selectionner, so a later change to
                        // Selectionner can be compared with the value read from the database.
                        edess.SelectionnerOriginale = edess.Selectionner;

                        lstEdessi.Add(edess);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstEdessi;
                }
            }

            /// <summary>
            /// Returns the inventory mask rows of the branch. Only the first two columns of each
            /// row, read as Int32, are passed to the entity; a branch with none gives an empty
            /// list.
            /// </summary>
            public List<RENSATIX.Entites.Succursale.SucursaleInventaireMasque> GetLstCategorieInventaireParSuccursale(int idSucc, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    cmd.CommandText = @"select * from succursale_inventaire_masque where idsuccursale = @idSucc;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Succursale.SucursaleInventaireMasque> lstMasque = new List<RENSATIX.Entites.Succursale.SucursaleInventaireMasque>();

                    while (reader.Read())
                        lstMasque.Add(new RENSATIX.Entites.Succursale.SucursaleInventaireMasque(reader.GetInt32(0), reader.GetInt32(1)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstMasque;
                }
            }


        }
    }
}
