/*
 * Reads and deletes accounting report templates. A template is a row in modele_rapport, with
 * ordered groups in modele_rapport_groupe and links in modele_rapport_compte that place GL
 * accounts inside a group. Every method opens its own Connexion, binds its ids as parameters and
 * maps columns by position from select *, so changing a table's column order changes what each
 * field receives. Single lookups return null when nothing matches and keep the first row when
 * several do; list lookups return an empty list. Removing a template's structure deletes the
 * account links first, then the groups.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Has no fields, so one instance can serve any number of calls in any order.
        /// </summary>
        public class ModeleRapport
        {
            public ModeleRapport() { }

            /// <summary>
            /// Builds a template from modele_rapport: column 0 is passed as the id, the smallint
            /// codes in columns 2 and 3 are cast to the report type and module enums, and column 1
            /// becomes the name. Returns null for an unknown number.
            /// </summary>
            public Comptabilite.Comptabilite.Modele GetModele(int numero)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;
                    command.CommandText = "select * from modele_rapport where idmodele_rapport = @num;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Comptabilite.Modele modele = null;

                    if (reader.Read())
                    {
                        // A code with no matching enum member is still cast without error and
                        // keeps its raw number.
                        modele = new Comptabilite.Comptabilite.Modele(reader.GetInt32(0),
                            (Comptabilite.Comptabilite.Modele.Type)reader.GetInt16(2), (RENSATIX.Comptabilite.EcritureComptable.Module)reader.GetInt16(3));
                        modele.Nom = reader.GetString(1);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return modele;
                }
            }

            /// <summary>
            /// Returns every template of the given report type in the order the server yields them,
            /// since there is no order by. The list is empty when none exist.
            /// </summary>
            public List<Comptabilite.Comptabilite.Modele> GetLstModelesParTypeRapport(Comptabilite.Comptabilite.Modele.Type typeRapport)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    // The enum travels as its integer value, matching the smallint codes the
                    // readers cast back.
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeRapport;
                    command.CommandText = "select * from modele_rapport where type_rapport = @type;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Comptabilite.Comptabilite.Modele> lstMod = new List<Comptabilite.Comptabilite.Modele>();

                    while (reader.Read())
                    {
                        Comptabilite.Comptabilite.Modele modele = new Comptabilite.Comptabilite.Modele(reader.GetInt32(0),
                            (Comptabilite.Comptabilite.Modele.Type)reader.GetInt16(2), (RENSATIX.Comptabilite.EcritureComptable.Module)reader.GetInt16(3));
                        modele.Nom = reader.GetString(1);

                        lstMod.Add(modele);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return lstMod;
                }
            }

            /// <summary>
            /// Finds the group of a template at one position and of one group type. The first two
            /// columns go to the constructor. Columns 2 to 6 fill ordre, name, optional GL
            /// category, group type and restriction. Returns null when no group matches all three
            /// filters.
            /// </summary>
            public Comptabilite.Comptabilite.Modele.Regroupement GetGroupeParType(int idModele, int ordre, Comptabilite.Comptabilite.Modele.Regroupement.Type type)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idMod", MySqlDbType.Int32).Value = idModele;
                    command.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    command.CommandText = "select * from modele_rapport_groupe where idmodele = @idMod and ordre = @ordre and type_groupe = @type;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Comptabilite.Modele.Regroupement regroupement = null;

                    if (reader.Read())
                    {
                        regroupement = new Comptabilite.Comptabilite.Modele.Regroupement(reader.GetInt32(0), reader.GetInt32(1));

                        regroupement.Ordre = reader.GetInt16(2);
                        regroupement.Nom = reader.GetString(3);
                        // A null category is left unset instead of read, because GetInt16 throws
                        // on a null column.
                        if (!reader.IsDBNull(4))
                            regroupement.Categorie = (RENSATIX.Comptabilite.CompteGL.Categorie)reader.GetInt16(4);
                        regroupement.TypeRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Type)reader.GetInt16(5);
                        regroupement.RestrictionRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Restriction)reader.GetInt16(6);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return regroupement;
                }
            }

            /// <summary>
            /// Uses the same mapping as the overload above but without the position filter. When a
            /// template has several groups of the type, whichever row the server returns first
            /// wins, since nothing fixes the order.
            /// </summary>
            public Comptabilite.Comptabilite.Modele.Regroupement GetGroupeParType(int idModele, Comptabilite.Comptabilite.Modele.Regroupement.Type type)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idMod", MySqlDbType.Int32).Value = idModele;
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    command.CommandText = "select * from modele_rapport_groupe where idmodele = @idMod and type_groupe = @type;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Comptabilite.Modele.Regroupement regroupement = null;

                    if (reader.Read())
                    {
                        regroupement = new Comptabilite.Comptabilite.Modele.Regroupement(reader.GetInt32(0), reader.GetInt32(1));

                        regroupement.Ordre = reader.GetInt16(2);
                        regroupement.Nom = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            regroupement.Categorie = (RENSATIX.Comptabilite.CompteGL.Categorie)reader.GetInt16(4);
                        regroupement.TypeRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Type)reader.GetInt16(5);
                        regroupement.RestrictionRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Restriction)reader.GetInt16(6);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return regroupement;
                }
            }

            /// <summary>
            /// Looks up one group by its own id and returns null when it does not exist. The column
            /// mapping is the same as in the other group readers.
            /// </summary>
            public Comptabilite.Comptabilite.Modele.Regroupement GetGroupe(int idGroup)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idGroup", MySqlDbType.Int32).Value = idGroup;
                    command.CommandText = "select * from modele_rapport_groupe where idgroupe = @idGroup;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Comptabilite.Modele.Regroupement regroupement = null;

                    if (reader.Read())
                    {
                        regroupement = new Comptabilite.Comptabilite.Modele.Regroupement(reader.GetInt32(0), reader.GetInt32(1));

                        regroupement.Ordre = reader.GetInt16(2);
                        regroupement.Nom = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            regroupement.Categorie = (RENSATIX.Comptabilite.CompteGL.Categorie)reader.GetInt16(4);
                        regroupement.TypeRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Type)reader.GetInt16(5);
                        regroupement.RestrictionRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Restriction)reader.GetInt16(6);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return regroupement;
                }
            }

            /// <summary>
            /// Returns all groups of a template sorted by ordre. For groups at ordre 3 and 1, the
            /// one at 1 comes first. The list is empty when the template has none.
            /// </summary>
            public List<Comptabilite.Comptabilite.Modele.Regroupement> GetLstGroupes(int idModele)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idMod", MySqlDbType.Int32).Value = idModele;
                    command.CommandText = "select * from modele_rapport_groupe where idmodele = @idMod order by ordre;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Comptabilite.Comptabilite.Modele.Regroupement> groups = new List<Comptabilite.Comptabilite.Modele.Regroupement>();

                    while (reader.Read())
                    {
                        Comptabilite.Comptabilite.Modele.Regroupement regroupement = new Comptabilite.Comptabilite.Modele.Regroupement(reader.GetInt32(0), reader.GetInt32(1));

                        regroupement.Ordre = reader.GetInt16(2);
                        regroupement.Nom = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            regroupement.Categorie = (RENSATIX.Comptabilite.CompteGL.Categorie)reader.GetInt16(4);
                        regroupement.TypeRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Type)reader.GetInt16(5);
                        regroupement.RestrictionRegroupement = (Comptabilite.Comptabilite.Modele.Regroupement.Restriction)reader.GetInt16(6);

                        groups.Add(regroupement);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return groups;
                }
            }

            /// <summary>
            /// Finds where a GL account sits within one template. The join keeps only link rows
            /// whose group belongs to that template, so the same account placed in another template
            /// is ignored. The three leading columns of the link row feed the constructor. Returns
            /// null when the account is not in the template; if the account appears in more than
            /// one of its groups, only the first row read is used.
            /// </summary>
            public Comptabilite.Comptabilite.Modele.Compte GetCompteParIdCompteEtIdModele(int idCompte, int idModele)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idCmp", MySqlDbType.Int32).Value = idCompte;
                    command.Parameters.Add("@idMod", MySqlDbType.Int32).Value = idModele;
                    command.CommandText = "select c.* from modele_rapport_compte as c join modele_rapport_groupe as g on g.idgroupe = c.idgroupe and g.idmodele = @idMod where c.idcompte = @idCmp;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Comptabilite.Modele.Compte compte = null;

                    if (reader.Read())
                        compte = new Comptabilite.Comptabilite.Modele.Compte(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return compte;
                }
            }

            /// <summary>
            /// Returns the GL accounts linked to a group with their full account details, sorted by
            /// their position in the group. The select is every comptes_gl column followed by
            /// m.ordre, so ordre is read at index 18. That holds only while comptes_gl has exactly
            /// 18 columns, 0 to 17.
            /// </summary>
            public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteGL(int idGroupe)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idGroup", MySqlDbType.Int32).Value = idGroupe;
                    command.CommandText = "select c.*, m.ordre from modele_rapport_compte as m join comptes_gl as c on c.idcomptes_gl = m.idcompte where m.idgroupe = @idGroup order by m.ordre;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<RENSATIX.Comptabilite.CompteGL> comptes = new List<RENSATIX.Comptabilite.CompteGL>();

                    while (reader.Read())
                    {
                        // The two direct numbers are nullable constructor arguments, so they are
                        // read and null-checked before the object is built.
                        int? noComptaDirect = null, noCmplDirect = null;

                        if (!reader.IsDBNull(7))
                            noComptaDirect = reader.GetInt32(7);
                        if (!reader.IsDBNull(8))
                            noCmplDirect = reader.GetInt32(8);

                        // Columns 4, 6 and 9 are smallint flags. Convert.ToBoolean gives true for
                        // any non-zero value and false for 0.
                        RENSATIX.Comptabilite.CompteGL compte = new RENSATIX.Comptabilite.CompteGL(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                            (RENSATIX.Comptabilite.CompteGL.Categorie)reader.GetInt16(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), noComptaDirect, noCmplDirect);

                        compte.DefautDepotDirect = Convert.ToBoolean(reader.GetInt16(9));

                        // The optional banking and direct-deposit fields from here to column 17
                        // are assigned only when present, so otherwise the object keeps its
                        // defaults.
                        if (!reader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = reader.GetInt32(10);

                        if (!reader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = reader.GetInt32(11);

                        if (!reader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = reader.GetString(12);

                        if (!reader.IsDBNull(13))
                            compte.NumeroSuccursale = reader.GetString(13);

                        if (!reader.IsDBNull(14))
                            compte.NumeroCompte = reader.GetString(14);

                        if (!reader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = reader.GetString(15);

                        if (!reader.IsDBNull(16))
                            compte.UsernameDepotDirect = reader.GetString(16);

                        if (!reader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = reader.GetInt32(17);

                        // The link's position within the group, which the query appends after the
                        // comptes_gl columns.
                        compte.Ordre = reader.GetInt32(18);

                        comptes.Add(compte);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return comptes;
                }
            }

            /// <summary>
            /// Removes every account link in a template's groups. Call it before
            /// DeleteGroupeParModele: the join reaches the links through the group rows, so if the
            /// groups are already gone it matches nothing and the links remain.
            /// </summary>
            public void DeleteCompteParModele(int idMod)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idMod", MySqlDbType.Int32).Value = idMod;
                    command.CommandText = "delete c from modele_rapport_compte as c join modele_rapport_groupe as g on g.idgroupe = c.idgroupe and g.idmodele = @idMod;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes all groups of a template. The modele_rapport row itself is kept.
            /// </summary>
            public void DeleteGroupeParModele(int idMod)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@idMod", MySqlDbType.Int32).Value = idMod;
                    command.CommandText = "delete from modele_rapport_groupe where idmodele = @idMod;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }
    }
}
