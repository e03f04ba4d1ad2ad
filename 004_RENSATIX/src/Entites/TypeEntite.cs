/*
 * Looks up rows of the typeentite table and turns them into ids, numbers, texts or
 * Entites.TypeEntite objects. Each row carries an id, a Type grouping, a Numero within that type,
 * a Code and French and English descriptions. Every method opens its own Connexion, runs one
 * command, reads only what it needs and closes the connection, so calls are independent of each
 * other. The overloads taking database and address (and pooling) target another database or
 * server, while the others use Connexion's defaults. Missing rows give 0, an empty string or null
 * in the reader-based methods, while the ExecuteScalar-based ones unbox the returned scalar
 * straight to int.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TypeEntite
        {
            /// <summary>
            /// Returns the id of the type 7 row whose numero is num. The pooling flag is handed to
            /// Connexion along with database and address.
            /// </summary>
            public int GetIdParNumeroInstallation(Int32 num
                                                  , string database = null
                                                  , string address = null
                                                  , bool pooling = true)
            {
                using (var con = new Connexion(database, address, pooling))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = num;
                    // Type 7 is fixed in the query, so only rows of that grouping are searched.
                    cmd.CommandText = "select id from typeentite where type = 7 and numero = @num;";
                    con.MySqlCommande.Connection.Open();
                    // ExecuteScalar returns the id column of the first matching row, which is
                    // unboxed directly to int.
                    var resultat = (int)cmd.ExecuteScalar();
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return resultat;
                }
            }

            /// <summary>
            /// Reads numero for the given id through a reader and returns 0 when no row has that
            /// id.
            /// </summary>
            public int GetNumeroParId(int idStatut
                                      , string database = null
                                      , string address = null)
            {
                using (var con = new Connexion(database, address))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idStatut;
                    cmd.CommandText = "select numero from typeentite where id = @id; ";
                    con.MySqlCommande.Connection.Open();
                    var resultat = 0;
                    using (var lecteur = cmd.ExecuteReader())
                        if (lecteur.Read())
                            resultat = lecteur.GetInt32(0);
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return resultat;
                }
            }

            /// <summary>
            /// Returns the id of the row with numero 1 and type 7, or 0 if there is none. A call
            /// with no arguments binds to the parameterless overload further down, because C#
            /// prefers the candidate that needs no default arguments.
            /// </summary>
            public int GetIdInstallationEnAttente(string database = null
                                                  , string address = null)
            {
                using (var con = new Connexion(database, address))
                {
                    var cmd = con.MySqlCommande;
                    cmd.CommandText = "select id from typeentite where numero = 1 and type = 7; ";
                    con.MySqlCommande.Connection.Open();
                    var resultat = 0;
                    using (var lecteur = cmd.ExecuteReader())
                        if (lecteur.Read())
                            resultat = lecteur.GetInt32(0);
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return resultat;
                }
            }

            /// <summary>
            /// Returns a two-element array, with [0] the French text and [1] the English text. Both
            /// elements stay null when the id is not found, so callers must check the elements
            /// rather than the array.
            /// </summary>
            public string[] GetDescriptionParId(int idType
                                                , string database = null
                                                , string address = null)
            {
                using (var con = new Connexion(database, address))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idType;
                    cmd.CommandText = "select descriptionfr, descriptionan from typeentite where id = @id;";
                    con.MySqlCommande.Connection.Open();
                    var resultat = new string[2];
                    using (var lecteur = cmd.ExecuteReader())
                        if (lecteur.Read())
                        {
                            resultat[0] = lecteur.GetString(0);
                            resultat[1] = lecteur.GetString(1);
                        }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return resultat;
                }
            }

            /// <summary>
            /// Returns one description per row of the given type, in the order the server sends
            /// them, since there is no ORDER BY.
            /// </summary>
            public List<string> GetListeDescription(TypesEntite type, bool Anglais)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // The enum is cast to int and sent as the Type value, so the enum's numeric
                    // values must match the Type numbers stored in the table.
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    cmd.CommandText = "SELECT DescriptionFr, DescriptionAn FROM typeentite WHERE Type = @type;";
                    con.MySqlCommande.Connection.Open();

                    var lecteur = cmd.ExecuteReader();
                    List<string> lstTypeEntite = new List<string>();
                    while (lecteur.Read())
                    {
                        string desc;
                        if (Anglais)
                            desc = lecteur.GetString(1); //Anglais
                        else
                            desc = lecteur.GetString(0); //Français
                        lstTypeEntite.Add(desc);
                    }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstTypeEntite;
                }
            }

            /// <summary>
            /// Finds a row of the given type whose French or English description equals
            /// description, so text in either language is accepted. Only the first matching row is
            /// used.
            /// </summary>
            public Entites.TypeEntite GetEntiteParDescription(TypesEntite leType, string description)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@description", MySqlDbType.String).Value = description;
                    cmd.Parameters.Add("@leType", MySqlDbType.Int16).Value = (int)leType;
                    cmd.CommandText =
                        "SELECT * FROM typeentite WHERE (DescriptionFr=@description or DescriptionAn=@description) and Type=@leType;";
                    con.MySqlCommande.Connection.Open();

                    var lecteur = cmd.ExecuteReader();
                    Entites.TypeEntite typeentite = null;

                    try
                    {
                        if (lecteur.Read())
                        {
                            // Column 1 holds the Type and is passed as the fourth constructor
                            // argument, so the select * column order must match these positions.
                            typeentite = new Entites.TypeEntite(lecteur.GetInt32(0), lecteur.GetString(2), lecteur.GetString(3),
                                (TypesEntite)lecteur.GetInt16(1), lecteur.GetInt32(4), lecteur.GetString(5), lecteur.GetString(6));
                            con.MySqlCommande.Connection.Close();
                            return typeentite;
                        }
                        else
                        {
                            con.MySqlCommande.Connection.Close();                            
                            return null;
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception raised while reading or building the entity is absorbed
                        // here and reported as null, the same result as no match.
                        string msg = e.Message;
                        return null;
                    }
                }
            }

            /// <summary>
            /// Returns the description of the row with this id in the language reported by
            /// Langue.IsAnglais(), or an empty string when no row matches.
            /// </summary>
            public string GetValeurParId(int id)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "SELECT * FROM typeentite WHERE id=@id";
                    con.MySqlCommande.Connection.Open();

                    var lecteur = cmd.ExecuteReader();
                    Entites.TypeEntite typeentite = null;
                    // The loop keeps the last row read.
                    while (lecteur.Read())
                    {
                        typeentite = new Entites.TypeEntite(lecteur.GetInt32(0), lecteur.GetString(2), lecteur.GetString(3),
                            (TypesEntite)(int)lecteur.GetInt16(1), lecteur.GetInt32(4), lecteur.GetString(5), lecteur.GetString(6));
                    }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    if (typeentite == null)
                    {
                        return "";
                    }

                    if (!Langue.IsAnglais())
                    {
                        return typeentite.DescriptionFr;
                    }
                    else
                    {
                        return typeentite.DescriptionAn;
                    }
                }
            }


            /// <summary>
            /// Returns the id of the row of this type with the given Code, or 0 when none matches.
            /// If several rows match, the last one read is kept.
            /// </summary>
            public int GetIdParCode(TypesEntite leType, string code)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    cmd.Parameters.Add("@leType", MySqlDbType.Int16).Value = (int)leType;
                    cmd.CommandText = "SELECT * FROM typeentite WHERE Code=@code and Type=@leType;";
                    con.MySqlCommande.Connection.Open();

                    var lecteur = cmd.ExecuteReader();
                    Entites.TypeEntite typeentite = null;
                    while (lecteur.Read())
                    {
                        typeentite = new Entites.TypeEntite(lecteur.GetInt32(0), lecteur.GetString(2), lecteur.GetString(3),
                            (TypesEntite)(int)lecteur.GetInt16(1), lecteur.GetInt32(4), lecteur.GetString(5), lecteur.GetString(6));
                    }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    if (typeentite == null)
                    {
                        return 0;
                    }

                    return typeentite.Id;
                }
            }

            public int GetDernierId()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // This command runs on a new Connexion, so the highest id in the table is read
                    // instead of a session-scoped value. An empty table gives 0.
                    cmd.CommandText = "SELECT IFNULL(MAX(id), 0) FROM typeentite;";
                    con.MySqlCommande.Connection.Open();
                    var lecteur = cmd.ExecuteReader();
                    // The aggregate always yields exactly one row, so the result of Read is not
                    // checked.
                    lecteur.Read();
                    var derniereID = lecteur.GetInt32(0);
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return derniereID;
                }
            }

            /// <summary>
            /// Runs the same query as the overload with database and address. A call passing only
            /// idStatut binds here, since C# prefers the candidate that needs no default arguments.
            /// </summary>
            public int GetNumeroParId(int idStatut)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idStatut;
                    cmd.CommandText = "select numero from typeentite where id = @id;";
                    con.MySqlCommande.Connection.Open();
                    var resultat = 0;
                    using (var lecteur = cmd.ExecuteReader())
                        if (lecteur.Read())
                            resultat = lecteur.GetInt32(0);
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return resultat;
                }
            }

            /// <summary>
            /// Unlike the reader-based overload above, this version returns whatever ExecuteScalar
            /// yields for the row with numero 1 and type 7, unboxed to int.
            /// </summary>
            public int GetIdInstallationEnAttente()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.CommandText = "select id from typeentite where numero = 1 and type = 7;";
                    con.MySqlCommande.Connection.Open();
                    var resultat = (int)cmd.ExecuteScalar();
                    con.MySqlCommande.Connection.Close();
                    return resultat;
                }
            }

            /// <summary>
            /// Returns the id of the row with numero 2 and type 7, read the same way as the method
            /// above.
            /// </summary>
            public int GetIdInstallationBLPrepare()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.CommandText = "select id from typeentite where numero = 2 and type = 7;";
                    con.MySqlCommande.Connection.Open();
                    var resultat = (int)cmd.ExecuteScalar();
                    con.MySqlCommande.Connection.Close();
                    return resultat;
                }
            }

            /// <summary>
            /// Returns the id of the row with numero 9 and type 7, read the same way.
            /// </summary>
            public int GetIdInstallationComplete()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.CommandText = "select id from typeentite where numero = 9 and type = 7;";
                    con.MySqlCommande.Connection.Open();
                    var resultat = (int)cmd.ExecuteScalar();
                    con.MySqlCommande.Connection.Close();
                    return resultat;
                }
            }

            /// <summary>
            /// Deletes the row with this id. When no row matches, the statement affects nothing and
            /// no error is raised, because the row count from ExecuteNonQuery is not examined.
            /// </summary>
            public void Delete(int idType)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idType;
                    cmd.CommandText = "delete from typeentite where id = @id;";
                    con.MySqlCommande.Connection.Open();
                    cmd.ExecuteNonQuery();
                    con.MySqlCommande.Connection.Close();
                }
            }


            /// <summary>
            /// Because the comparison uses LIKE, % and _ in description act as wildcards, so 'Ins%'
            /// would match any description starting with Ins. The id of the first row read is
            /// returned, or 0 when none matches.
            /// </summary>
            public int GetIdTypeEntiteParDescription(TypesEntite type, string description)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    cmd.CommandText = "select id from typeentite where type = @type and (descriptionfr like @descrip or descriptionan like @descrip);";
                    con.MySqlCommande.Connection.Open();
                    
                    var lecteur = cmd.ExecuteReader();
                    var resultat = 0;
                    if (lecteur.Read()) resultat = lecteur.GetInt32(0);
                    
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    
                    return resultat;
                }
            }

            /// <summary>
            /// Reads the type 5 row with this Numero and returns its French text when Francais is
            /// true, and its English text otherwise. The entity is built as TypesEntite.Statut, and
            /// the last matching row read is the one used.
            /// </summary>
            public string GetStatut(int numero, bool Francais)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // AddWithValue infers the parameter type from the int argument, unlike the
                    // explicit MySqlDbType used by the other methods.
                    cmd.Parameters.AddWithValue("@Numero", numero);
                    cmd.CommandText = "SELECT * FROM typeentite WHERE Type = 5 AND Numero = @Numero";
                    con.MySqlCommande.Connection.Open();

                    var lecteur = cmd.ExecuteReader();
                    Entites.TypeEntite typeentite = null;
                    while (lecteur.Read())
                        typeentite = new Entites.TypeEntite(lecteur.GetInt32(1), lecteur.GetString(2), lecteur.GetString(3), TypesEntite.Statut
                                                    , lecteur.GetInt32(4), lecteur.GetString(5), lecteur.GetString(6));

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    if (Francais)
                        return typeentite.DescriptionFr;
                    else
                        return typeentite.DescriptionAn;
                }
            }

            /// <summary>
            /// Same as the overload with database and address. A call with only idType binds here,
            /// because C# prefers candidates that need no default arguments.
            /// </summary>
            public string[] GetDescriptionParId(int idType)
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idType;
                    cmd.CommandText = "select descriptionfr, descriptionan from typeentite where id = @id;";
                    con.MySqlCommande.Connection.Open();
                    string[] resultat = new string[2];
                    using (var lecteur = cmd.ExecuteReader())
                        if (lecteur.Read())
                        {
                            resultat[0] = lecteur.GetString(0);
                            resultat[1] = lecteur.GetString(1);
                        }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return resultat;
                }
            }
        }
    }
}
