/*
 * Reads branch (succursale), contractor project and installation occurrence rows from MySQL and
 * turns them into entity objects or lists of them. Every method borrows a MySqlCommand supplied by
 * the caller, overwrites its CommandText, adds any named parameters it needs, runs ExecuteReader,
 * and disposes the reader before returning. Each method that adds parameters also clears the
 * collection afterward, so the same command can be passed to the next method without leftover
 * names. Rows are mostly mapped by column position rather than by name, so constructor argument
 * order is tied to the column order of each table read with SELECT *.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        /// <summary>
        /// Classe qui retourne des objets provenant de la base de donnee pour la classe Succursale.
        /// </summary>
        public partial class Succursale
        {
            /// <summary>
            /// Retourne la premiere succursale active.
            /// </summary>
            /// <param name="commande">La commande mySQL</param>
            public RENSATIX.Entites.Succursale GetPremiereSuccursaleActive(MySqlCommand commande)
            {
                // The query keeps at most one row with statut 1. No ORDER BY is given, so which
                // active branch comes first is left to the server.
                commande.CommandText = "SELECT * FROM succursale where statut = 1 limit 1;";
                MySqlDataReader reader = commande.ExecuteReader();

                // Stays null when no active branch exists, and null is then what the caller
                // receives.
                RENSATIX.Entites.Succursale succActive = null;

                while (reader.Read())
                {
                    // Columns are read by index from SELECT *, so this mapping depends on the
                    // table's column order. Column 4 goes through Convert.ToBoolean on the raw
                    // value, while columns 18, 20 and 26 are read as Int16 first, with any nonzero
                    // value giving true. Column 25 is cast to Parametre.Langue through int, and
                    // columns 28 and 29 are not read.
                    succActive = new RENSATIX.Entites.Succursale(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        Convert.ToBoolean(reader.GetValue(4)),
                        reader.GetString(5),
                        reader.GetString(6),
                        reader.GetString(7),
                        reader.GetString(8),
                        reader.GetString(9),
                        reader.GetString(10),
                        reader.GetString(11),
                        reader.GetString(12),
                        reader.GetString(13),
                        reader.GetInt32(14),
                        reader.GetString(15),
                        reader.GetString(16),
                        reader.GetInt16(17),
                        Convert.ToBoolean(reader.GetInt16(18)),
                        reader.GetInt16(19),
                        Convert.ToBoolean(reader.GetInt16(20)),
                        reader.GetString(21),
                        reader.GetInt32(22),
                        reader.GetInt32(23),
                        reader.GetString(24),
                        (Parametre.Langue)(int)reader.GetInt16(25),
                        Convert.ToBoolean(reader.GetInt16(26)),
                        null,
                        reader.GetBoolean(30));
                    // The byte array in column 27 is read only when it is not NULL; otherwise
                    // LogoCompagnie is left as the constructor set it.
                    if (!reader.IsDBNull(27)) succActive.LogoCompagnie = (byte[])reader.GetValue(27);
                    // Leaves after the first row; with LIMIT 1 there is no second row to read.
                    break;
                }
                // The reader must be disposed before the shared command or its connection can run
                // another query.
                reader.Dispose();
                // Clears any parameters left on the command, even though this query uses none.
                commande.Parameters.Clear();

                return succActive;
            }

            /// <summary>
            /// Retourne les succursale a afficher.
            /// </summary>
            /// <param name="commande">La commande MySQL.</param>
            public List<RENSATIX.Entites.Succursale> GetLstSuccursalePourAffichage(MySqlCommand commande)
            {
                // Each branch row carries its phone numbers flattened into one string.
                // group_concat joins every succursale_telephone number with ", ", and ifnull turns
                // a branch without phones into an empty string; for example, two numbers A and B
                // give "A, B". Rows are sorted by name, and inactive branches are included.
                commande.CommandText =
                    "select s.numero, s.nom, s.adresse, s.statut, s.ville, s.idpays, s.idprovince, s.code_postal, " +
                    "ifnull((select group_concat(t.numero separator ', ') from succursale_telephone as t where t.idsuccursale = s.numero), ''), " +
                    "s.e_cueillette_na,s.est_entrepot from succursale as s order by nom;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Entites.Succursale> lstSucc = new List<RENSATIX.Entites.Succursale>();
                while (reader.Read())
                {
                    // Only the fields below are filled after the parameterless constructor; every
                    // other property keeps its default, so callers of this list should not rely on
                    // them.
                    RENSATIX.Entites.Succursale unSucc = new RENSATIX.Entites.Succursale();
                    unSucc.numero = reader.GetInt32(0);
                    unSucc.nom = reader.GetString(1);
                    unSucc.adresse = reader.GetString(2);
                    // Status here, and the pickup and warehouse flags below, are read as Int16,
                    // with any nonzero value becoming true.
                    unSucc.statut = Convert.ToBoolean(reader.GetInt16(3));
                    unSucc.Ville = reader.GetString(4);
                    unSucc.IdPays = reader.GetInt32(5);
                    unSucc.IdProvince = reader.GetInt32(6);
                    unSucc.CodePostal = reader.GetString(7);
                    unSucc.telephone = reader.GetString(8);
                    unSucc.ECueilletteNA = Convert.ToBoolean(reader.GetInt16(9));
                    unSucc.EstEntrepot = Convert.ToBoolean(reader.GetInt16(10));
                    lstSucc.Add(unSucc);
                }
                // No parameters are added by this method, so none are cleared.
                reader.Dispose();

                return lstSucc;
            }

            /// <summary>
            /// Retourne la liste des succursale.
            /// </summary>
            public List<RENSATIX.Entites.Succursale> GetLstSuccursales(MySqlCommand commande, bool seulementActif)
            {
                // With seulementActif, only rows with Statut = 1 are kept; otherwise every branch
                // is returned, in no stated order.
                if (seulementActif)
                    commande.CommandText = "SELECT * FROM succursale where Statut=1;";
                else
                    commande.CommandText = "SELECT * FROM succursale;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Entites.Succursale> lstSucc = new List<RENSATIX.Entites.Succursale>();
                while (reader.Read())
                {
                    // Uses the same positional mapping as GetPremiereSuccursaleActive, including
                    // the logo set afterward from column 27. A change to the table's columns has
                    // to be mirrored in all three copies of this mapping.
                    RENSATIX.Entites.Succursale unSucc = new RENSATIX.Entites.Succursale(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        Convert.ToBoolean(reader.GetValue(4)),
                        reader.GetString(5),
                        reader.GetString(6),
                        reader.GetString(7),
                        reader.GetString(8),
                        reader.GetString(9),
                        reader.GetString(10),
                        reader.GetString(11),
                        reader.GetString(12),
                        reader.GetString(13),
                        reader.GetInt32(14),
                        reader.GetString(15),
                        reader.GetString(16),
                        reader.GetInt16(17),
                        Convert.ToBoolean(reader.GetInt16(18)),
                        reader.GetInt16(19),
                        Convert.ToBoolean(reader.GetInt16(20)),
                        reader.GetString(21),
                        reader.GetInt32(22),
                        reader.GetInt32(23),
                        reader.GetString(24),
                        (Parametre.Langue)(int)reader.GetInt16(25),
                        Convert.ToBoolean(reader.GetInt16(26)),
                        null,
                        reader.GetBoolean(30));
                    if (!reader.IsDBNull(27)) unSucc.LogoCompagnie = (byte[])reader.GetValue(27);
                    // Every row read is added, so an empty table gives an empty list, never null.
                    lstSucc.Add(unSucc);
                }
                reader.Dispose();

                return lstSucc;
            }

            /// <summary>
            /// Retourne le numero de la succursale par son nom.
            /// </summary>
            /// <param name="commande">la commande MySQL</param>
            /// <param name="nom">Le nom de la succursale</param>
            public int GetIdSuccursaleParNom(MySqlCommand commande, string nom)
            {
                // Specifier les parametres de la requete.
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                // LIKE makes % and _ inside nom act as wildcards, and the comparison follows the
                // column's collation, so several branches can match; only the first row returned
                // is used.
                commande.CommandText = "select numero from succursale where nom like @nom;";
                MySqlDataReader reader = commande.ExecuteReader();

                // Stays 0 when no branch matches, and 0 is then returned.
                int succNo = 0;
                while (reader.Read())
                {
                    succNo = reader.GetInt32(0);
                    break;
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return succNo;
            }

            /// <summary>
            /// Retourne l'objet succursale a l'id recu en parametre.
            /// </summary>
            /// <param name="commande">La commande MySQL.</param>
            /// <param name="id">L'identifiant de la succursale.</param>
            public RENSATIX.Entites.Succursale GetSuccursaleParId(MySqlCommand commande, int id)
            {
                // The parameter is added before CommandText is set; both only need to be in place
                // before ExecuteReader.
                commande.Parameters.Add("@Numero", MySqlDbType.Int32).Value = id;

                // The equality is written parameter first, which matches the same rows as Numero =
                // @Numero.
                commande.CommandText = "SELECT * FROM succursale WHERE @Numero = Numero";

                MySqlDataReader reader = commande.ExecuteReader();

                // Null is returned when no branch has this numero.
                RENSATIX.Entites.Succursale succursale = null;

                while (reader.Read())
                {
                    // Column mapping is identical to the other full-row readers in this class,
                    // with columns 28 and 29 skipped.
                    succursale = new RENSATIX.Entites.Succursale(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        Convert.ToBoolean(reader.GetValue(4)),
                        reader.GetString(5),
                        reader.GetString(6),
                        reader.GetString(7),
                        reader.GetString(8),
                        reader.GetString(9),
                        reader.GetString(10),
                        reader.GetString(11),
                        reader.GetString(12),
                        reader.GetString(13),
                        reader.GetInt32(14),
                        reader.GetString(15),
                        reader.GetString(16),
                        reader.GetInt16(17),
                        Convert.ToBoolean(reader.GetInt16(18)),
                        reader.GetInt16(19),
                        Convert.ToBoolean(reader.GetInt16(20)),
                        reader.GetString(21),
                        reader.GetInt32(22),
                        reader.GetInt32(23),
                        reader.GetString(24),
                        (Parametre.Langue)(int)reader.GetInt16(25),
                        Convert.ToBoolean(reader.GetInt16(26)),
                        null,
                        reader.GetBoolean(30));
                    if (!reader.IsDBNull(27)) succursale.LogoCompagnie = (byte[])reader.GetValue(27);
                    break;
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return succursale;
            }

            /// <summary>
            /// Retourne le parametre par defaut de la succursale.
            /// </summary>
            /// <param name="commande">La commande MySQL.</param>
            /// <param name="idsuccursale">L'identifiant de la succursale.</param>
            public RENSATIX.Entites.Succursale.ParametreDefaut GetParametreDefaut(MySqlCommand commande, int idsuccursale)
            {
                // succursale_parametre is looked up by branch id, and only the first matching row
                // is used.
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsuccursale;

                commande.CommandText = "SELECT * FROM succursale_parametre where idsuccursale = @idSucc;";

                MySqlDataReader reader = commande.ExecuteReader();

                // Remains null when the branch has no parameter row.
                RENSATIX.Entites.Succursale.ParametreDefaut param = null;

                while (reader.Read())
                {
                    // Column 0 is read as Int32 and columns 1 to 3 as Int16, in the order
                    // ParametreDefaut's constructor takes them.
                    param = new RENSATIX.Entites.Succursale.ParametreDefaut(
                        reader.GetInt32(0),
                        reader.GetInt16(1),
                        reader.GetInt16(2),
                        reader.GetInt16(3));
                    break;
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return param;
            }

            /// <summary>
            /// Retourne le nom de la succursale a l'id recu en parametre.
            /// </summary>
            /// <param name="commande">La commande MySQL.</param>
            /// <param name="id">L'identifiant de la succursale.</param>
            public string GetSuccursaleNomParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@Numero", MySqlDbType.Int32).Value = id;

                // On fait la requete.
                commande.CommandText = "SELECT Nom FROM succursale WHERE @Numero = Numero";

                MySqlDataReader reader = commande.ExecuteReader();

                // Starts empty so that an unknown id yields "" rather than null.
                string succursaleNom = "";

                // HasRows only skips the loop when nothing matched. If several rows came back, the
                // loop would keep the last name read.
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        succursaleNom = reader.GetString(0);
                    }
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return succursaleNom;
            }

            /// <summary>
            /// Retourne la liste des entrepots disponible pour desserir la succursale recu en parametre.
            /// </summary>
            /// <param name="commande">La commande MySQL.</param>
            /// <param name="idsuccursale">L'id de la succursale.</param>
            /// <param name="doitDesservirSuccursale">Retourne uniquement les entrepot qui desservent la succursale.</param>
            public List<RENSATIX.Entites.Succursale.EntrepotDesservi> GetLstEntrepotDesservi(MySqlCommand commande, int idsuccursale, bool doitDesservirSuccursale = false)
            {
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsuccursale;

                // The link table is left-joined with both conditions in the ON clause, so every
                // active branch other than the requested one appears, and sed.idsuccursale is NULL
                // when it has no link row for the requested branch. For example, for branch 3 with
                // active branches 1, 2, 3 and 4 and a single link row from 3 to 2, the result is
                // 1, 2 and 4, with only 2 marked.
                commande.CommandText = "SELECT s.numero, s.nom, s.est_entrepot, sed.idsuccursale " +
                    "FROM succursale as s left join succursale_entrepot_desservi as sed " +
                    "on sed.idsuccursale_entrepot_desservi = s.numero and sed.idsuccursale = @idSucc where s.Statut=1 " +
                    "and s.numero != @idSucc ";
                // This filter keeps only linked rows; in the example above, only branch 2 is
                // returned.
                if (doitDesservirSuccursale)
                    commande.CommandText += " and sed.idsuccursale is not null ";
                // ORDER BY must stay the last clause appended, after the optional filter.
                commande.CommandText += " order by s.nom;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Entites.Succursale.EntrepotDesservi> lstSuccursale = new List<RENSATIX.Entites.Succursale.EntrepotDesservi>();
                while (reader.Read())
                {
                    // The requested branch id is stored with each row, together with the
                    // candidate's numero from column 0.
                    RENSATIX.Entites.Succursale.EntrepotDesservi desservi = new RENSATIX.Entites.Succursale.EntrepotDesservi(
                        idsuccursale,
                        reader.GetInt32(0));
                    desservi.Nom = reader.GetString(1);
                    // est_entrepot is read with GetBoolean here, while other readers in this file
                    // convert Int16 flags.
                    desservi.EstEntrepot = reader.GetBoolean(2);
                    // A non-NULL link column means the requested branch already has this candidate
                    // in its link table.
                    if (!reader.IsDBNull(3))
                        desservi.Selectionner = true;
                    // The loaded selection is copied into SelectionnerOriginale, so both hold the
                    // same value when the list is returned.
                    desservi.SelectionnerOriginale = desservi.Selectionner;
                    lstSuccursale.Add(desservi);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return lstSuccursale;
            }

            /// <summary>
            /// Retourne la liste des Telephone d'une succursale
            /// </summary>
            /// <param name="commande">la commande MySQL</param>
            /// <param name="idSucc">L'id de la succursale desservir</param>
            public List<RENSATIX.Entites.Succursale.Telephone> GetLstTelephonesParSuccursale(MySqlCommand commande, int idSucc)
            {
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // SELECT * is mapped by position: columns 0 and 1 as Int32, column 2 as the number
                // string, column 3 as an optional description and column 4 as the phone type.
                commande.CommandText = "select * from succursale_telephone where idsuccursale = @idSucc;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Entites.Succursale.Telephone> lstTelephones = new List<RENSATIX.Entites.Succursale.Telephone>();
                while (reader.Read())
                {
                    // The description column may be NULL, in which case null is passed to the
                    // constructor.
                    string desc = null;
                    if (!reader.IsDBNull(3)) desc = reader.GetString(3);

                    // Column 4 is read as Int16 and cast directly to Parametre.TypeTelephone.
                    lstTelephones.Add(new RENSATIX.Entites.Succursale.Telephone(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        desc,
                        (Parametre.TypeTelephone)reader.GetInt16(4)));
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return lstTelephones;
            }
        }

        /// <summary>
        /// Classe qui retourne des objets provenant de la base de donnee pour la classe Projet.
        /// </summary>
        public class Projet
        {
            /// <summary>
            /// Holds no state; every method works only through the command it receives.
            /// </summary>
            public Projet()
            { }

            /// <summary>
            /// Obtient l'objet projet decrit en parametre.
            /// </summary>
            public ProjetContracteur GetProjet(MySqlCommand commande, int idProjet)
            {
                // The project is looked up by its id, and null is returned when no row matches.
                commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = idProjet;

                commande.CommandText = "select * from projet_contracteur where id = @idProj;";

                MySqlDataReader reader = commande.ExecuteReader();

                ProjetContracteur projetCont = null;
                while (reader.Read())
                {
                    // Columns 4, 6 and 14 may be NULL, so they are checked first and become null
                    // values of int?, DateTime? and decimal?, since the typed getters throw on
                    // NULL.
                    int? idUsagerCreation = null;
                    if (!reader.IsDBNull(4))
                        idUsagerCreation = reader.GetInt32(4);

                    DateTime? DateDeCreation = null;
                    if (!reader.IsDBNull(6))
                        DateDeCreation = reader.GetDateTime(6);

                    decimal? deposit = null;
                    if (!reader.IsDBNull(14))
                        deposit = reader.GetDecimal(14);

                    // Column 5 is cast from Int16 to ProjetContracteur.Statut, and column 13 is
                    // read as a boolean; the remaining columns go to the constructor in table
                    // order.
                    projetCont = new ProjetContracteur(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        idUsagerCreation,
                        (ProjetContracteur.Statut)reader.GetInt16(5),
                        DateDeCreation,
                        reader.GetInt32(7),
                        reader.GetString(8),
                        reader.GetString(9),
                        reader.GetString(10),
                        reader.GetInt32(11),
                        reader.GetInt32(12),
                        reader.GetBoolean(13),
                        deposit);
                    // Stops after the first row.
                    break;
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return projetCont;
            }

            /// <summary>
            /// Obtient l'objet projet ayant le nom decrit en parametre.
            /// </summary>
            public ProjetContracteur GetProjetParNom(MySqlCommand commande, string nomProjet)
            {
                commande.Parameters.Add("@nomProjet", MySqlDbType.String).Value = nomProjet;

                // The name is compared with =, not LIKE, and LIMIT 1 returns a single project even
                // when several share the name.
                commande.CommandText = "select * from projet_contracteur where nom = @nomProjet limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();

                ProjetContracteur projetCont = null;
                while (reader.Read())
                {
                    int? idUsagerCreation = null;
                    if (!reader.IsDBNull(4))
                        idUsagerCreation = reader.GetInt32(4);

                    DateTime? DateDeCreation = null;
                    if (!reader.IsDBNull(6))
                        DateDeCreation = reader.GetDateTime(6);

                    decimal? deposit = null;
                    if (!reader.IsDBNull(14))
                        deposit = reader.GetDecimal(14);

                    projetCont = new ProjetContracteur(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        idUsagerCreation,
                        (ProjetContracteur.Statut)reader.GetInt16(5),
                        DateDeCreation,
                        reader.GetInt32(7),
                        reader.GetString(8),
                        reader.GetString(9),
                        reader.GetString(10),
                        reader.GetInt32(11),
                        reader.GetInt32(12),
                        reader.GetBoolean(13),
                        deposit);
                    break;
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return projetCont;
            }

            /// <summary>
            /// Obtient la liste des projets ayant le numero decrit en parametre.
            /// </summary>
            public List<ProjetContracteur> GetLstProjetParNumero(MySqlCommand commande, string numeroProjet)
            {
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = numeroProjet;

                // Several projects can share the same Num, so every match is returned; an unknown
                // number gives an empty list.
                commande.CommandText = "select * from projet_contracteur where Num = @numero;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<ProjetContracteur> lstProjCont = new List<ProjetContracteur>();
                while (reader.Read())
                {
                    int? idUsagerCreation = null;
                    if (!reader.IsDBNull(4))
                        idUsagerCreation = reader.GetInt32(4);

                    DateTime? DateDeCreation = null;
                    if (!reader.IsDBNull(6))
                        DateDeCreation = reader.GetDateTime(6);

                    decimal? deposit = null;
                    if (!reader.IsDBNull(14))
                        deposit = reader.GetDecimal(14);

                    // Uses the same nullable handling and column mapping as GetProjet.
                    ProjetContracteur projetCont = new ProjetContracteur(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        idUsagerCreation,
                        (ProjetContracteur.Statut)reader.GetInt16(5),
                        DateDeCreation,
                        reader.GetInt32(7),
                        reader.GetString(8),
                        reader.GetString(9),
                        reader.GetString(10),
                        reader.GetInt32(11),
                        reader.GetInt32(12),
                        reader.GetBoolean(13),
                        deposit);
                    lstProjCont.Add(projetCont);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return lstProjCont;
            }

            /// <summary>
            /// Retourne si un projet existe dans une transaction.
            /// </summary>
            public bool ProjetExisteDansTransaction(MySqlCommand commande, int idProjet)
            {
                commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = idProjet;
                // The annule transaction type is bound as an Int16 parameter so that cancelled
                // transactions are not counted.
                commande.Parameters.Add("@annule", MySqlDbType.Int16).Value = Transaction.TypeDeTransaction.annule;

                // Any remaining transaction that refers to the project is enough.
                commande.CommandText = "select idtransactions from transactions where idprojet_contracteur = @idProj and type_transaction != @annule;";

                MySqlDataReader reader = commande.ExecuteReader();

                bool projetExisteDansTransaction = false;

                // Only HasRows is checked and no row is read, so the number of matching
                // transactions does not matter.
                if (reader.HasRows)
                {
                    projetExisteDansTransaction = true;
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return projetExisteDansTransaction;
            }
        }

        /// <summary>
        /// Classe qui retourne des objets provenant de la base de donnee pour la classe Occurence.
        /// </summary>
        public partial class Occurence
        {
            /// <summary>
            /// Holds no state, like Projet.
            /// </summary>
            public Occurence()
            { }

            /// <summary>
            /// Retourne les occurence d'une date recu en parametre ou son statut n'est pas annule.
            /// </summary>
            /// <param name="reference">La reference de l'occurence (le numero de la soumission/transaction).</param>
            /// <param name="lstFourns">La liste des fournisseurs pour lesquels le magasin l'achete.</param>
            /// <returns>La liste des occurences trouver. S'il en n'a pas, la liste est vide.</returns>
            public List<InstallationOccurence> GetOccurence(MySqlCommand commande, int reference, List<RENSATIX.Comptabilite.Fournisseur> lstFourns, DateTime date, InstallationAssignation.Type type)
            {
                // The date's time part is dropped with date.Date, and the SQL compares date() of
                // both sides, so any time on the same day matches.
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                // @nbreFs holds the supplier count that each occurrence's match count must equal.
                commande.Parameters.Add("@nbreFs", MySqlDbType.Int32).Value = lstFourns.Count;
                // Occurrences are joined to their assignment, so only those whose assignment has
                // this reference and type are kept. The schedule tables are left-joined, so an
                // occurrence with no schedule still appears. The status must equal the typeentite
                // id having type 7 and numero 1, 2 or 3.
                commande.CommandText =
                    "select occ.*,h.lieu from installationoccurence as occ " +
                    "join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type = @type " +
                    "left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id " +
                    "left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail " +
                    "left join horaire as h on h.idhoraire = hd.idhoraire " +
                    "where date(occ.date) = date(@date) and " +
                    "(occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 1) or " +

                    "occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 2) or " +

                    "occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 3)) ";
                // An empty supplier list adds no condition, so occurrences are returned whatever
                // suppliers they are linked to.
                if (lstFourns.Count > 0)
                {
                    // For each occurrence, the subquery counts its installationoccurence_fs rows
                    // whose supplier is in the list, and keeps the occurrence only when that count
                    // equals the list size. For example, with suppliers 5 and 9, an occurrence
                    // linked to 5 and 9 counts 2 and is kept. One linked only to 5 counts 1 and is
                    // dropped. One linked to 5, 9 and 12 still counts 2 and is kept.
                    commande.CommandText +=
                        "and (select count(occFs.idoccurence) from installationoccurence_fs as occFs where occFs.idoccurence = occ.id and (";

                    bool premier = true;
                    int indexFs = 0;
                    foreach (RENSATIX.Comptabilite.Fournisseur fourn in lstFourns)
                    {
                        // Each supplier gets its own numbered parameter (@idFs0, @idFs1 and so
                        // on), so ids are bound rather than written into the SQL text.
                        string nomParamFs = "@idFs" + indexFs++;
                        commande.Parameters.AddWithValue(nomParamFs, fourn.IdFournisseur);
                        // The first condition has no leading "or", so the group reads "a or b or
                        // c".
                        if (premier)
                        {
                            commande.CommandText += string.Format("occFs.idfournisseur = {0} ", nomParamFs);
                            premier = false;
                        }
                        else
                            commande.CommandText += string.Format("or occFs.idfournisseur = {0} ", nomParamFs);
                    }
                    // Closes the OR group and the subquery before comparing the count. If the same
                    // supplier appears twice in the list, a single link row counts once and cannot
                    // reach @nbreFs.
                    commande.CommandText += ")) = @nbreFs;";
                }

                MySqlDataReader reader = commande.ExecuteReader();

                List<InstallationOccurence> lstOCC = new List<InstallationOccurence>();
                while (reader.Read())
                {
                    // occ.* is mapped by position, so the installationoccurence column order must
                    // match these indexes; columns 13 and 14 are assigned as properties after
                    // construction.
                    InstallationOccurence occ = new InstallationOccurence(
                        reader.GetInt32(0), //id
                        reader.GetInt32(1), //idassignation
                        reader.GetDateTime(2), //date
                        (InstallationTemps)reader.GetInt32(3), //temps
                        reader.GetInt32(4), //nomjours
                        reader.GetInt32(5), //idUClient
                        reader.GetString(6), //adresse
                        reader.GetDateTime(7), //heureDebut
                        reader.GetDateTime(8), //heureFin
                        reader.GetDateTime(9), //Date_Soumis
                        reader.GetDateTime(10), //Heure_Soumis
                        reader.GetDateTime(11), //temsTotal
                        reader.GetDateTime(12), //timestamp
                        reader.GetString(15),  //lieu
                        reader.GetInt32(16));  //IdProjetContracteur
                    occ.IdFournService = reader.GetInt32(13);
                    occ.IdUsagerAnnulation = reader.GetInt32(14);
                    // The assignment type is not read from the row; the requested type is copied
                    // onto each occurrence.
                    occ.TypeAssignation = type;
                    // Column 17 comes after every installationoccurence column read here, and is
                    // stored in ExpedieA only when it is not NULL.
                    if (!reader.IsDBNull(17)) occ.ExpedieA = reader.GetString(17);

                    lstOCC.Add(occ);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return lstOCC;
            }

            /// <summary>
            /// Retourne un objet Occurence selon l'id passer en parametre.
            /// </summary>
            /// <param name="ceId">L'id de l'occurence a chercher.</param>
            /// <returns>L'objet Occurence trouver.</returns>
            public InstallationOccurence GetOccurenceParId(MySqlCommand commande, int ceId)
            {
                // Only the installationoccurence table is read, so unlike GetOccurence, neither
                // ExpedieA nor TypeAssignation is set on the result.
                commande.CommandText = "SELECT * FROM installationoccurence WHERE Id = @Id";
                // The parameter is created without a value and filled on the next line; both must
                // happen before ExecuteReader.
                commande.Parameters.Add("@Id", MySqlDbType.Int32);
                commande.Parameters["@Id"].Value = ceId;
                // On fait la requete.
                MySqlDataReader reader = commande.ExecuteReader();

                // Null is returned when no occurrence has this id.
                InstallationOccurence occurence = null;
                while (reader.Read())
                {
                    occurence = new InstallationOccurence(
                        reader.GetInt32(0), //id
                        reader.GetInt32(1), //idassignation
                        reader.GetDateTime(2), //date
                        (InstallationTemps)reader.GetInt32(3), //temps
                        reader.GetInt32(4), //nomjours
                        reader.GetInt32(5), //idUClient
                        reader.GetString(6), //adresse
                        reader.GetDateTime(7), //heureDebut
                        reader.GetDateTime(8), //heureFin
                        reader.GetDateTime(9), //Date_Soumis
                        reader.GetDateTime(10), //Heure_Soumis
                        reader.GetDateTime(11), //temsTotal
                        reader.GetDateTime(12), //timestamp
                        reader.GetString(15),  //lieu
                        reader.GetInt32(16));  //IdProjetContracteur
                    occurence.IdFournService = reader.GetInt32(13);
                    occurence.IdUsagerAnnulation = reader.GetInt32(14);
                    break;
                }
                reader.Dispose();
                // Clearing removes @Id, so the command can be passed to another method without a
                // leftover parameter.
                commande.Parameters.Clear();

                return occurence;
            }
        }
    }
}
