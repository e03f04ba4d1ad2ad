/*
 * Reads receivable payment modes, tax exemptions and client records from a MySQL database through
 * the nested GetDatabase.Recevable and GetDatabase.Client classes. Each method takes the same
 * path. It builds its own Connexion in a using block, binds parameters on that connection's
 * MySqlCommande and sets the SQL. It then opens the connection, walks the reader by column ordinal
 * into Comptabilite objects, and closes the connection and clears the parameters before returning.
 * No state is kept between calls: single-row lookups return null when nothing matches, and list
 * queries return an empty list. The three client readers map the same 37 ordinal positions of
 * client_s, so all three depend on that table's column order.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {


        public partial class Recevable
        {
            /// <summary>
            /// Lists the payment modes linked to one receivable, each with its GL account number
            /// and description, sorted by mode name. When seulementActif is false, inactive links
            /// are included. The database and address arguments go straight to Connexion, and null
            /// values are handed over as they are.
            /// </summary>
            public List<Comptabilite.Recevable.ModePaiement> GetLstModePaiementParIdRecPourParametrePos(int idRec, bool seulementActif, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address: address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // The receivable id is bound as a parameter rather than pasted into the SQL;
                    // only the fixed active filter below is spliced into the text.
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;


                    // An empty string adds no filter. With seulementActif true, "and dtl.actif = 1
                    // " is inserted between the where condition and "order by". Its trailing space
                    // keeps the two clauses apart in the final text.
                    string ssActif = "";
                    if (seulementActif)
                        ssActif = "and dtl.actif = 1 ";

                    // The inner joins drop any link whose mode or GL account row is missing. The
                    // left join on pos_mode_paiement keeps every link. The if() column turns the
                    // presence of a matching POS row into 1 and its absence into 0, and that value
                    // feeds Selectionner below.
                    cmd.CommandText = $"select dtl.idmode_paiement, dtl.idrecevable, dtl.idcompte_gl, m.nom, c.numero, c.description, dtl.actif, m.type,if(pmp.idmode_paiement is null,0,1), m.type_carte, m.valeur_defaut " +
                        $"from recevable_mode_paiement as dtl " +
                        $"join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                        $"join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl " +
                        $"left join pos_mode_paiement as pmp on pmp.idmode_paiement = m.idmode_paiement " +
                        $"where dtl.idrecevable = @idRec {ssActif}" +
                        $"order by m.nom;";
                    connexion.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();


                    List<Comptabilite.Recevable.ModePaiement> lst = new List<Comptabilite.Recevable.ModePaiement>();
                    while (reader.Read())
                    {

                        // Columns are read by position, so the order here must match the select
                        // list above: 0 mode, 1 receivable, 2 GL account, 3 name, 4 account
                        // number, 5 description, 6 active flag, 7 type, 8 POS flag, 9 card type,
                        // 10 default value.
                        int idMP = reader.GetInt32(0);
                        int idRecevable = reader.GetInt32(1);
                        int idCompGL = reader.GetInt32(2);
                        string nomMP = reader.GetString(3);
                        string numero = reader.GetString(4);
                        string description = reader.GetString(5);
                        // The active flag is stored as an integer; Convert.ToBoolean turns 0 into
                        // false and any non-zero value into true, so 1 gives true.
                        bool actif = Convert.ToBoolean(reader.GetInt16(6));
                        // The stored number is cast straight to the enum with no range check, so
                        // any value read becomes a Type, named member or not.
                        Comptabilite.ModePaiement.Type leType = (Comptabilite.ModePaiement.Type)reader.GetInt16(7);

                        // Column 9 is read before column 8 because the POS flag in column 8 is
                        // only applied after the object is built.
                        Comptabilite.ModePaiement.TypeDeCarte typeDeCarte = (Comptabilite.ModePaiement.TypeDeCarte)reader.GetInt16(9);

                        // valeur_defaut may be NULL in the database. A NULL stays null here, while
                        // a stored 0 becomes 0m, so callers can tell the two apart.
                        decimal? validateurDef;
                        if (!reader.IsDBNull(10))
                            validateurDef = reader.GetDecimal(10);
                        else
                            validateurDef = null;

                        // The constructor receives the mode id, then the GL account id, then the
                        // receivable id. This is not the order of the select list, where the
                        // receivable comes before the account.
                        Comptabilite.Recevable.ModePaiement modeTrouve = new Comptabilite.Recevable.ModePaiement(idMP, idCompGL, idRecevable, nomMP, numero, description, actif, leType, typeDeCarte, validateurDef);
                        // GetBoolean reads the 0/1 from the if() column: 1 when the mode appears
                        // in pos_mode_paiement, 0 otherwise.
                        modeTrouve.Selectionner = reader.GetBoolean(8);
                        lst.Add(modeTrouve);
                    }
                    // The connection is closed and the parameters are removed before returning, so
                    // the command object carries no bound values once the method ends.
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;

                }


            }

            /// <summary>
            /// Fetches the single link between one payment mode and one receivable, or returns null
            /// when that pair has no row in recevable_mode_paiement. Only the ids and the active
            /// flag are loaded, so the name, account and type fields are left to the short
            /// constructor.
            /// </summary>
            public Comptabilite.Recevable.ModePaiement GetModePaiementParIdMPEtIdRec(int idMP, int idRec, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address: address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = idMP;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;

                    cmd.CommandText = "select dtl.idmode_paiement, dtl.idrecevable, dtl.idcompte_gl, dtl.actif " +
                        "from recevable_mode_paiement as dtl where dtl.idrecevable = @idRec and dtl.idmode_paiement = @idMP;";
                    connexion.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    Comptabilite.Recevable.ModePaiement modeTrouve = null;
                    // Only the first row is read; if the pair appeared more than once, the extra
                    // rows would be ignored.
                    if (reader.Read())
                        modeTrouve = new Comptabilite.Recevable.ModePaiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), Convert.ToBoolean(reader.GetInt16(3)));
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return modeTrouve;
                }


            }

            /// <summary>
            /// Lists the active payment modes not yet linked to the given receivable, for example
            /// as candidates to add. It always uses the default Connexion, with no database or
            /// address override.
            /// </summary>
            public List<Comptabilite.ModePaiement> GetLstModePaiementNonActiverAuRecevale(int idRec)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;


                    // This is an anti-join. Putting dtl.idrecevable = @idRec in the ON clause
                    // rather than in WHERE means links to other receivables don't count. Example:
                    // active modes 1, 2 and 3, with receivable 5 linked to 1 and 3: modes 1 and 3
                    // find a joined row, mode 2 gets NULL, so only mode 2 is returned. Moved into
                    // WHERE, the same test would return nothing.
                    cmd.CommandText = "select mp.idmode_paiement, mp.nom, mp.type, mp.actif, mp.type_carte, mp.valeur_defaut " +
                        "from mode_paiement_s as mp " +
                        "left join recevable_mode_paiement as dtl on dtl.idmode_paiement = mp.idmode_paiement and dtl.idrecevable = @idRec " +
                        "where dtl.idrecevable is null and mp.actif = 1;";
                    connexion.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.ModePaiement> lstModePaiement = new List<Comptabilite.ModePaiement>();
                    while (reader.Read())
                    {
                        decimal? validateurDef;
                        if (!reader.IsDBNull(5))
                            validateurDef = reader.GetDecimal(5);
                        else
                            validateurDef = null;
                        // Because the query keeps only mp.actif = 1, every mode built here
                        // receives true for its active flag. The default value follows the same
                        // NULL-to-null rule as in the first method.
                        lstModePaiement.Add(new Comptabilite.ModePaiement(reader.GetInt32(0), reader.GetString(1), (Comptabilite.ModePaiement.Type)reader.GetInt16(2), Convert.ToBoolean(reader.GetInt16(3)), (Comptabilite.ModePaiement.TypeDeCarte)reader.GetInt16(4), validateurDef));

                    }
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lstModePaiement;

                }


            }

            /// <summary>
            /// Lists the taxes a receivable is exempted from. Each entry carries the tax
            /// abbreviation, description and rate, plus a currency label built by the query. Inner
            /// joins drop any exemption whose tax or currency row is missing.
            /// </summary>
            public List<Comptabilite.Recevable.Exemption> GetLstExemptionParRecevable(int idRec, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address: address))
                {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;


                    // concat builds the label from the currency's ISO code and symbol. For
                    // example, iso_code "CAD" with symbol "$" gives "CAD ($)", which arrives as
                    // column 5.
                    cmd.CommandText = "select ex.idtaxe, ex.idrecevable, tx.abbreviation, tx.description, tx.taux, concat(d.iso_code,' (', d.symbol ,')') " +
                        "from recevable_exemption as ex " +
                        "join taxe_s as tx on tx.idtaxe = ex.idtaxe " +
                        "join devise as d on d.iddevise = tx.iddevise where ex.idrecevable = @idRec;";



                    connexion.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.Recevable.Exemption> lstExemption = new List<Comptabilite.Recevable.Exemption>();
                    // Each row becomes one Exemption, in select order: tax id, receivable id,
                    // abbreviation, description, rate as decimal, then the currency label.
                    while (reader.Read())
                        lstExemption.Add(new Comptabilite.Recevable.Exemption(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2)
                            , reader.GetString(3), reader.GetDecimal(4),
                            reader.GetString(5)));

                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lstExemption;
                }


            }


        }



        public partial class Client
        {

            /// <summary>
            /// Parameterless constructor with an empty body; the lookups below read no instance
            /// fields, so any instance can serve them.
            /// </summary>
            public Client()
            {

            }



            /// <summary>
            /// Loads the client whose numero equals the given string, or returns null when none
            /// matches. select * is mapped by ordinal, so the columns of client_s must stay in the
            /// order read below. If several rows share the number, only the first one returned is
            /// used.
            /// </summary>
            public RENSATIX.Comptabilite.Client GetClientParNumero(string numero, string database = null, string address = null)
            {
                RENSATIX.Comptabilite.Client leClient = null;

                using (Connexion connexion = new Connexion(database, address: address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    // The number is bound as a string parameter, so its value is never spliced
                    // into the SQL text.
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = numero;

                    cmd.CommandText = "select * from client_s where numero = @num;";
                    connexion.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    if (reader.Read())
                    {
                        // Columns 0 and 1 go to the constructor. The other columns are assigned
                        // one by one, and nullable ones are first checked with IsDBNull so that a
                        // NULL leaves the property at whatever the constructor set.
                        leClient = new RENSATIX.Comptabilite.Client(reader.GetInt32(0), reader.GetString(1));
                        if (!reader.IsDBNull(2))
                            leClient.CleTri = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            leClient.Nom = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            leClient.Prenom = reader.GetString(4);

                        // Address, city, postal code, country and province are read without a null
                        // check, so these columns are expected to hold a value in every row.
                        leClient.Adresse = reader.GetString(5);
                        leClient.Ville = reader.GetString(6);
                        leClient.CodePostal = reader.GetString(7);
                        leClient.IdPays = reader.GetInt32(8);
                        leClient.IdProvince = reader.GetInt32(9);

                        if (!reader.IsDBNull(10))
                            leClient.IdTaxeGroupe = reader.GetInt32(10);

                        if (!reader.IsDBNull(11))
                            leClient.IdTermePaiement = reader.GetInt32(11);

                        leClient.IdRecevable = reader.GetInt32(12);

                        if (!reader.IsDBNull(13))
                            leClient.IdTypeVente = reader.GetInt32(13);

                        // Enum fields such as TypeDeClient, LangueDuClient, EnvoieEtatCompte and
                        // TypeFacturation are stored as small integers and cast directly to their
                        // enum types.
                        leClient.TypeDeClient = (RENSATIX.Comptabilite.Client.TypeClient)reader.GetInt16(14);
                        leClient.IdCredit = reader.GetInt32(15);

                        if (!reader.IsDBNull(16))
                            leClient.LimiteCredit = reader.GetDecimal(16);

                        if (!reader.IsDBNull(17))
                            leClient.Courriel = reader.GetString(17);

                        if (!reader.IsDBNull(18))
                            leClient.SiteWeb = reader.GetString(18);

                        if (!reader.IsDBNull(19))
                            leClient.IdVendeur = reader.GetInt32(19);

                        if (!reader.IsDBNull(20))
                            leClient.IdFacturerA = reader.GetInt32(20);

                        // The flag columns (21 to 25, 28 and 30) are integers; Convert.ToBoolean
                        // maps 0 to false and any other value to true.
                        leClient.CompteCharge = Convert.ToBoolean(reader.GetInt16(21));
                        leClient.AppliquerRabaisFacturation = Convert.ToBoolean(reader.GetInt16(22));
                        leClient.LangueDuClient = (Parametre.Langue)reader.GetInt16(23);
                        leClient.Actif = Convert.ToBoolean(reader.GetInt16(24));
                        leClient.DesactiverCourriel = Convert.ToBoolean(reader.GetInt16(25));

                        if (!reader.IsDBNull(26))
                            leClient.RetenueContractuelle = reader.GetDecimal(26);
                        if (!reader.IsDBNull(27))
                            leClient.NumeroNEQ = reader.GetString(27);

                        leClient.ImprimerCodeProduit = Convert.ToBoolean(reader.GetInt16(28));

                        if (!reader.IsDBNull(29))
                            leClient.DateCreation = reader.GetDateTime(29);

                        leClient.DesactiverSuivis = Convert.ToBoolean(reader.GetInt16(30));

                        // NumeroDOS is read without a null check, unlike the neighbouring
                        // NumeroNEQ and NumeroMarchand.
                        leClient.NumeroDOS = reader.GetString(31);

                        if (!reader.IsDBNull(32))
                            leClient.IdBanniere = reader.GetInt32(32);

                        leClient.EnvoieEtatCompte = (RENSATIX.Comptabilite.Client.EnvoieEtatDeCompte)reader.GetInt16(33);

                        if (!reader.IsDBNull(34))
                            leClient.NumeroMarchand = reader.GetString(34);

                        if (!reader.IsDBNull(35))
                            leClient.NumeroCompteChezTransporteur = reader.GetString(35);

                        // Column 36 is the last one mapped. Any column added after it in client_s
                        // is ignored, but a column inserted earlier would shift every ordinal
                        // after it.
                        leClient.TypeFacturation = (RENSATIX.Comptabilite.Client.TypeDeFacturation)reader.GetInt16(36);
                    }
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return leClient;
                }




            }


            /// <summary>
            /// Same mapping as GetClientParNumero, keyed on the numeric client id instead. The
            /// pooling argument is handed to Connexion along with the database and address. Any
            /// change to the client_s column order must be applied here and in the other two client
            /// readers alike.
            /// </summary>
            public RENSATIX.Comptabilite.Client GetClientParId(int idClient, string database = null, string address = null, bool pooling = true)
            {

                RENSATIX.Comptabilite.Client leClient = null;

                using (Connexion connexion = new Connexion(database, address: address, pooling: pooling))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // The id is bound as Int32 to match the idclient column.
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;



                    cmd.CommandText = "select * from client_s where idclient = @id;";
                    connexion.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    if (reader.Read())
                    {
                        leClient = new RENSATIX.Comptabilite.Client(reader.GetInt32(0), reader.GetString(1));
                        if (!reader.IsDBNull(2))
                            leClient.CleTri = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            leClient.Nom = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            leClient.Prenom = reader.GetString(4);

                        leClient.Adresse = reader.GetString(5);
                        leClient.Ville = reader.GetString(6);
                        leClient.CodePostal = reader.GetString(7);
                        leClient.IdPays = reader.GetInt32(8);
                        leClient.IdProvince = reader.GetInt32(9);

                        if (!reader.IsDBNull(10))
                            leClient.IdTaxeGroupe = reader.GetInt32(10);

                        if (!reader.IsDBNull(11))
                            leClient.IdTermePaiement = reader.GetInt32(11);

                        leClient.IdRecevable = reader.GetInt32(12);

                        if (!reader.IsDBNull(13))
                            leClient.IdTypeVente = reader.GetInt32(13);

                        leClient.TypeDeClient = (RENSATIX.Comptabilite.Client.TypeClient)reader.GetInt16(14);
                        leClient.IdCredit = reader.GetInt32(15);

                        if (!reader.IsDBNull(16))
                            leClient.LimiteCredit = reader.GetDecimal(16);

                        if (!reader.IsDBNull(17))
                            leClient.Courriel = reader.GetString(17);

                        if (!reader.IsDBNull(18))
                            leClient.SiteWeb = reader.GetString(18);

                        if (!reader.IsDBNull(19))
                            leClient.IdVendeur = reader.GetInt32(19);

                        if (!reader.IsDBNull(20))
                            leClient.IdFacturerA = reader.GetInt32(20);

                        leClient.CompteCharge = Convert.ToBoolean(reader.GetInt16(21));
                        leClient.AppliquerRabaisFacturation = Convert.ToBoolean(reader.GetInt16(22));
                        leClient.LangueDuClient = (Parametre.Langue)reader.GetInt16(23);
                        leClient.Actif = Convert.ToBoolean(reader.GetInt16(24));
                        leClient.DesactiverCourriel = Convert.ToBoolean(reader.GetInt16(25));

                        if (!reader.IsDBNull(26))
                            leClient.RetenueContractuelle = reader.GetDecimal(26);

                        if (!reader.IsDBNull(27))
                            leClient.NumeroNEQ = reader.GetString(27);

                        leClient.ImprimerCodeProduit = Convert.ToBoolean(reader.GetInt16(28));

                        if (!reader.IsDBNull(29))
                            leClient.DateCreation = reader.GetDateTime(29);

                        leClient.DesactiverSuivis = Convert.ToBoolean(reader.GetInt16(30));

                        leClient.NumeroDOS = reader.GetString(31);

                        if (!reader.IsDBNull(32))
                            leClient.IdBanniere = reader.GetInt32(32);

                        leClient.EnvoieEtatCompte = (RENSATIX.Comptabilite.Client.EnvoieEtatDeCompte)reader.GetInt16(33);


                        if (!reader.IsDBNull(34))
                            leClient.NumeroMarchand = reader.GetString(34);


                        if (!reader.IsDBNull(35))
                            leClient.NumeroCompteChezTransporteur = reader.GetString(35);

                        leClient.TypeFacturation = (RENSATIX.Comptabilite.Client.TypeDeFacturation)reader.GetInt16(36);
                    }
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return leClient;
                }

            }

            /// <summary>
            /// Returns the client with the lowest numero under the database's ordering of that
            /// column, or null when client_s is empty. It uses the default Connexion and takes no
            /// parameters, so nothing needs binding, though the parameters are still cleared at the
            /// end.
            /// </summary>
            public RENSATIX.Comptabilite.Client GetPremierClient()
            {

                RENSATIX.Comptabilite.Client leClient = null;

                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    // order by numero with limit 1 leaves at most one row, so the single Read
                    // below is enough; the mapping is the same 37-column one used by the other two
                    // client readers.
                    cmd.CommandText = "select * from client_s order by numero limit 1;";
                    connexion.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    if (reader.Read())
                    {
                        leClient = new RENSATIX.Comptabilite.Client(reader.GetInt32(0), reader.GetString(1));
                        if (!reader.IsDBNull(2))
                            leClient.CleTri = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            leClient.Nom = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                            leClient.Prenom = reader.GetString(4);

                        leClient.Adresse = reader.GetString(5);
                        leClient.Ville = reader.GetString(6);
                        leClient.CodePostal = reader.GetString(7);
                        leClient.IdPays = reader.GetInt32(8);
                        leClient.IdProvince = reader.GetInt32(9);

                        if (!reader.IsDBNull(10))
                            leClient.IdTaxeGroupe = reader.GetInt32(10);

                        if (!reader.IsDBNull(11))
                            leClient.IdTermePaiement = reader.GetInt32(11);

                        leClient.IdRecevable = reader.GetInt32(12);

                        if (!reader.IsDBNull(13))
                            leClient.IdTypeVente = reader.GetInt32(13);

                        leClient.TypeDeClient = (RENSATIX.Comptabilite.Client.TypeClient)reader.GetInt16(14);
                        leClient.IdCredit = reader.GetInt32(15);

                        if (!reader.IsDBNull(16))
                            leClient.LimiteCredit = reader.GetDecimal(16);

                        if (!reader.IsDBNull(17))
                            leClient.Courriel = reader.GetString(17);

                        if (!reader.IsDBNull(18))
                            leClient.SiteWeb = reader.GetString(18);

                        if (!reader.IsDBNull(19))
                            leClient.IdVendeur = reader.GetInt32(19);

                        if (!reader.IsDBNull(20))
                            leClient.IdFacturerA = reader.GetInt32(20);

                        leClient.CompteCharge = Convert.ToBoolean(reader.GetInt16(21));
                        leClient.AppliquerRabaisFacturation = Convert.ToBoolean(reader.GetInt16(22));
                        leClient.LangueDuClient = (Parametre.Langue)reader.GetInt16(23);
                        leClient.Actif = Convert.ToBoolean(reader.GetInt16(24));
                        leClient.DesactiverCourriel = Convert.ToBoolean(reader.GetInt16(25));

                        if (!reader.IsDBNull(26))
                            leClient.RetenueContractuelle = reader.GetDecimal(26);

                        if (!reader.IsDBNull(27))
                            leClient.NumeroNEQ = reader.GetString(27);

                        leClient.ImprimerCodeProduit = Convert.ToBoolean(reader.GetInt16(28));

                        if (!reader.IsDBNull(29))
                            leClient.DateCreation = reader.GetDateTime(29);

                        leClient.DesactiverSuivis = Convert.ToBoolean(reader.GetInt16(30));

                        leClient.NumeroDOS = reader.GetString(31);

                        if (!reader.IsDBNull(32))
                            leClient.IdBanniere = reader.GetInt32(32);

                        leClient.EnvoieEtatCompte = (RENSATIX.Comptabilite.Client.EnvoieEtatDeCompte)reader.GetInt16(33);


                        if (!reader.IsDBNull(34))
                            leClient.NumeroMarchand = reader.GetString(34);


                        if (!reader.IsDBNull(35))
                            leClient.NumeroCompteChezTransporteur = reader.GetString(35);

                        leClient.TypeFacturation = (RENSATIX.Comptabilite.Client.TypeDeFacturation)reader.GetInt16(36);
                    }
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return leClient;
                }

            }

        }
    }

}
