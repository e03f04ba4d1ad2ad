/*
 * Reads payables, their links to payment modes, and suppliers from MySQL tables and turns each
 * result row into a domain object by reading columns by position. Each method creates its own
 * Connexion in a using block, binds its parameters by name, sets the SQL, opens the connection,
 * reads rows, then closes the connection and clears the parameters before returning. No state is
 * kept between calls, so the methods can be called in any order. Lookups that expect one row
 * return null when nothing matches, and list methods return an empty list.
 */
using MySqlConnector;
using ControlesRensatix;
using System;
using System.Collections.Generic;
using static RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region "Payable"

        public partial class Payable
        {
            /// <summary>
            /// Loads one payable by id and returns null when no row matches. Because the query is
            /// select *, values are read by column position, so the order of the payable table's
            /// columns must match the constructor arguments and the indexes below. Adding or moving
            /// a column shifts every later index. Columns 10 and 11 are read without a null check
            /// and must hold a value, while column 12 may be NULL.
            /// </summary>
            public RENSATIX.Comptabilite.Payable GetPayableParId(int idPay)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande; // create a cmd pour la connexion
                    // The parameter is bound by name, so it may be added before CommandText is
                    // set.
                    cmd.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPay;

                    cmd.CommandText = "select * " +
                                        "from payable " +
                                        $"where idpayable = @idPay;";

                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Payable unPay = null;
                    // Only the first row is read, and any further rows are ignored.
                    if (myReader.Read())
                    {
                        unPay = new RENSATIX.Comptabilite.Payable(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetString(2), myReader.GetInt32(3), myReader.GetInt32(4), myReader.GetInt32(5), myReader.GetInt32(6), myReader.GetInt32(7), myReader.GetInt32(8), Convert.ToBoolean(myReader.GetBoolean(9)));

                        unPay.IdChequeFournisseurDefaut = myReader.GetInt32(10);
                        unPay.IdCompteFraisRetour = myReader.GetInt32(11);
                        // When column 12 is NULL, IdCompteConversion keeps whatever value the
                        // Payable object already had.
                        if (!myReader.IsDBNull(12))
                            unPay.IdCompteConversion = myReader.GetInt32(12);
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return unPay;
                }
            }

            /// <summary>
            /// Returns the highest idpayable by sorting in descending order and keeping one row.
            /// This is the largest id, not necessarily the row inserted last. For example, with ids
            /// 1, 4 and 7 it returns 7. When the table is empty, no row is read and the result
            /// stays 0.
            /// </summary>
            public int GetLastIdPayable()
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande; // create a cmd pour la connexion

                    cmd.CommandText = "select idpayable " +
                                        "from payable " +
                                        "order by idpayable desc limit 1;";

                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    int idPay = 0;
                    if (myReader.Read())
                        idPay = myReader.GetInt32(0);
                    cmd.Connection.Close();

                    return idPay;
                }
            }

            /// <summary>
            /// Lists the payment modes linked to a payable, with the mode name and the general
            /// ledger account number and description taken from inner joins. A link row whose mode
            /// or account has no match in those tables is dropped from the result. The list is
            /// sorted by mode name and is empty when the payable has no links.
            /// </summary>
            public List<RENSATIX.Comptabilite.Payable.ModePaiement> GetLstModePaiementParIdPayable(int idPay, bool seulementActif)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {

                    MySqlCommand cmd = uneConnexion.MySqlCommande; // create a cmd pour la connexion
                    cmd.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPay;

                    cmd.CommandText = "select dtl.idmode_paiement, dtl.idpayable, dtl.idcompte_gl, m.nom, c.numero, c.description, dtl.actif " +
                                        "from payable_mode_paiement as dtl " +
                                        "join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl " +
                                        "where dtl.idpayable = @idPay ";
                    // The optional filter must be appended before the order by clause, and the
                    // trailing spaces in each fragment keep the clauses apart. For example, with
                    // seulementActif true the text ends with "where dtl.idpayable = @idPay and
                    // dtl.actif = 1 order by m.nom;".
                    if (seulementActif)
                        cmd.CommandText += "and dtl.actif = 1 ";
                    cmd.CommandText += "order by m.nom;";

                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Payable.ModePaiement> lstMP = new List<RENSATIX.Comptabilite.Payable.ModePaiement>();
                    // actif is read as a 16-bit integer and converted, so any nonzero value
                    // becomes true.
                    while (myReader.Read())
                        lstMP.Add(new RENSATIX.Comptabilite.Payable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetString(3), myReader.GetString(4), myReader.GetString(5), Convert.ToBoolean(myReader.GetInt16(6))));

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return lstMP;
                }
            }

            /// <summary>
            /// Returns the active payment modes that have no link row for this payable. They are
            /// found with a left join followed by a test for a null link id.
            /// </summary>
            public List<RENSATIX.Comptabilite.ModePaiement> GetLstModePaiementNonActiverAuPayable(int idPay)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {

                    MySqlCommand cmd = uneConnexion.MySqlCommande; // create a cmd pour la connexion
                    cmd.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPay;

                    // The payable test sits in the ON clause, so links to other payables never
                    // count as a match. For example, if mode 3 is linked only to payable 2, then
                    // for idPay 5 the join finds no row, dtl.idpayable is null, and mode 3 is
                    // returned.
                    cmd.CommandText = "select mp.idmode_paiement, mp.nom, mp.type, mp.actif, mp.type_carte, mp.valeur_defaut " +
                                        "from mode_paiement_s as mp " +
                                        "left join payable_mode_paiement as dtl on dtl.idmode_paiement = mp.idmode_paiement and dtl.idpayable = @idPay " +
                                        "where dtl.idpayable is null and mp.actif = 1;";

                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.ModePaiement> lstMP = new List<RENSATIX.Comptabilite.ModePaiement>();
                    // type and type_carte are cast straight from small integers to enums, so a
                    // number with no named member still casts without error. A NULL valeur_defaut
                    // becomes a null decimal.
                    while (myReader.Read())
                        lstMP.Add(new RENSATIX.Comptabilite.ModePaiement(myReader.GetInt32(0), myReader.GetString(1), (RENSATIX.Comptabilite.ModePaiement.Type)myReader.GetInt16(2), Convert.ToBoolean(myReader.GetInt16(3)), (RENSATIX.Comptabilite.ModePaiement.TypeDeCarte)myReader.GetInt16(4), myReader.IsDBNull(5) ? (decimal?)null : myReader.GetDecimal(5)));

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return lstMP;
                }
            }

            /// <summary>
            /// Loads the single link between a payment mode and a payable and returns null when
            /// that pair has no row. Only the four link columns are selected, so the shorter
            /// ModePaiement constructor is used here, not the one that takes the joined name and
            /// account fields.
            /// </summary>
            public RENSATIX.Comptabilite.Payable.ModePaiement GetModePaiementParIdMPEtIdPayable(int idMP, int idPayable)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {

                    MySqlCommand cmd = uneConnexion.MySqlCommande; // create a cmd pour la connexion
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = idMP;
                    cmd.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = idPayable;

                    cmd.CommandText = "select dtl.idmode_paiement, dtl.idpayable, dtl.idcompte_gl, dtl.actif " +
                                        "from payable_mode_paiement as dtl " +
                                        "where dtl.idpayable = @idPayable and dtl.idmode_paiement = @idMP;";

                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Payable.ModePaiement mpPay = null;
                    // Only the first matching row is read.
                    if (myReader.Read())
                        mpPay = new RENSATIX.Comptabilite.Payable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), Convert.ToBoolean(myReader.GetInt16(3)));

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return mpPay;
                }
            }
        }
        #endregion

        #region "Fournisseur"
        public partial class Fournisseur
        {
            public Fournisseur()
            { }

            /// <summary>
            /// Looks up a supplier whose numero equals num exactly, without consulting cle_tri. The
            /// optional database, address, port, user and password arguments are passed unchanged
            /// to Connexion. Only the first row is read, and the result is null when no supplier
            /// matches.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetFournisseurParNumeroSansCleTri(string num, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address, true, port, user, pwd))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande; // create a cmd pour la connexion
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;

                    // Values are read by position from select *, so the column order of
                    // fournisseur_s must match the indexes used below.
                    cmd.CommandText = "select * from fournisseur_s where numero = @num;";

                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Fournisseur unFournisseur = null;
                    if (myReader.Read())
                    {
                        // Columns 0 to 7, 11 to 13, 16, 23, 40 and 41 are read without null checks
                        // and must hold values. Every other column is tested with IsDBNull first.
                        unFournisseur = new RENSATIX.Comptabilite.Fournisseur(myReader.GetInt32(0), myReader.GetString(1));
                        unFournisseur.Nom = myReader.GetString(2);
                        unFournisseur.Adresse = myReader.GetString(3);
                        unFournisseur.Ville = myReader.GetString(4);
                        unFournisseur.IdPays = myReader.GetInt32(5);
                        unFournisseur.IdProvince = myReader.GetInt32(6);
                        unFournisseur.CodePostal = myReader.GetString(7);
                        // For each nullable column, a NULL leaves the property at the value it had
                        // after construction.
                        if (!myReader.IsDBNull(8))
                            unFournisseur.CleTri = myReader.GetString(8);
                        if (!myReader.IsDBNull(9))
                            unFournisseur.Courriel = myReader.GetString(9);
                        if (!myReader.IsDBNull(10))
                            unFournisseur.SiteWeb = myReader.GetString(10);
                        // Small integer codes are cast to enums. A code with no matching member
                        // still casts, giving an enum value with no name.
                        unFournisseur.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)myReader.GetInt16(11);
                        unFournisseur.Langue = (Parametre.Langue)myReader.GetInt16(12);
                        unFournisseur.Actif = Convert.ToBoolean(myReader.GetInt16(13));
                        if (!myReader.IsDBNull(14))
                            unFournisseur.IdTaxeGroupe = myReader.GetInt32(14);
                        if (!myReader.IsDBNull(15))
                            unFournisseur.IdTermePaiement = myReader.GetInt32(15);
                        // IdPayable is read with GetInt16, unlike the other ids, which use
                        // GetInt32.
                        unFournisseur.IdPayable = myReader.GetInt16(16);
                        if (!myReader.IsDBNull(17))
                            unFournisseur.IdModePaiement = myReader.GetInt32(17);
                        if (!myReader.IsDBNull(18))
                            unFournisseur.IdCompteAchat = myReader.GetInt32(18);
                        if (!myReader.IsDBNull(19))
                            unFournisseur.IdPayeA = myReader.GetInt32(19);
                        if (!myReader.IsDBNull(20))
                            unFournisseur.NumeroTPS = myReader.GetString(20);
                        if (!myReader.IsDBNull(21))
                            unFournisseur.NumeroTVQ = myReader.GetString(21);
                        if (!myReader.IsDBNull(22))
                            unFournisseur.LimiteAchat = myReader.GetDecimal(22);
                        // The flag is stored as a small integer, and any nonzero value becomes
                        // true.
                        unFournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(myReader.GetInt16(23));
                        if (!myReader.IsDBNull(24))
                            unFournisseur.IdTypeFournisseurService = myReader.GetInt32(24);
                        if (!myReader.IsDBNull(25))
                            unFournisseur.IdModeLivraison = myReader.GetInt32(25);
                        if (!myReader.IsDBNull(26))
                            unFournisseur.IdVehicule = myReader.GetInt32(26);
                        if (!myReader.IsDBNull(27))
                            unFournisseur.TypeIdentificationFournisseur = (TypeIdentification)myReader.GetInt16(27);
                        if (!myReader.IsDBNull(28))
                            unFournisseur.NumeroIdentification = myReader.GetString(28);
                        if (!myReader.IsDBNull(29))
                            unFournisseur.NumeroRBQ = myReader.GetString(29);
                        if (!myReader.IsDBNull(30))
                            unFournisseur.NumeroCCQ = myReader.GetString(30);
                        if (!myReader.IsDBNull(31))
                            unFournisseur.NumeroNEQ = myReader.GetString(31);
                        if (!myReader.IsDBNull(32))
                            unFournisseur.Escompte = myReader.GetDecimal(32);
                        if (!myReader.IsDBNull(33))
                            unFournisseur.InstitutionDD = myReader.GetString(33);
                        if (!myReader.IsDBNull(34))
                            unFournisseur.SuccursaleDD = myReader.GetString(34);
                        if (!myReader.IsDBNull(35))
                            unFournisseur.CompteDD = myReader.GetString(35);
                        if (!myReader.IsDBNull(36))
                            unFournisseur.EscompteCoutImport = myReader.GetDecimal(36);
                        if (!myReader.IsDBNull(37))
                            unFournisseur.MargePrixImport = myReader.GetDecimal(37);
                        if (!myReader.IsDBNull(38))
                            unFournisseur.NomAffichage = myReader.GetString(38);
                        if (!myReader.IsDBNull(39))
                            unFournisseur.Commentaire = myReader.GetString(39);

                        // TypeHoraire uses the InstallationAssignation.Type enum, not one of the
                        // supplier's own enums.
                        unFournisseur.TypeHoraire = (InstallationAssignation.Type)myReader.GetInt16(40);
                        unFournisseur.IdDevise = myReader.GetInt32(41);
                        if (!myReader.IsDBNull(42))
                            unFournisseur.CouleurHoraire = myReader.GetString(42);
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return unFournisseur;
                }
            }

            /// <summary>
            /// Finds a supplier whose numero or cle_tri equals num, so several rows can match.
            /// Every matching row is mapped, and then one supplier is chosen. For example, if
            /// supplier X has numero "100" and supplier Y has cle_tri "100", both rows come back,
            /// and X is returned because its Numero equals num. If only Y matched, Y would be
            /// returned even though it matched through cle_tri.
            /// </summary>
            public RENSATIX.Comptabilite.Fournisseur GetFournisseurParNumero(string num, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address, true, port, user, pwd))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande; // create a cmd pour la connexion
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;

                    cmd.CommandText = "select * from fournisseur_s where numero = @num or cle_tri = @num;";

                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Fournisseur unFournisseur = null;
                    // Every row is collected here, because the choice among several matches can
                    // only be made after all rows are read.
                    List<RENSATIX.Comptabilite.Fournisseur> lstFmc = new List<RENSATIX.Comptabilite.Fournisseur>();
                    while (myReader.Read())
                    {
                        // The column mapping below repeats the one in
                        // GetFournisseurParNumeroSansCleTri, so a change to the table's columns
                        // must be made in both places.
                        unFournisseur = new RENSATIX.Comptabilite.Fournisseur(myReader.GetInt32(0), myReader.GetString(1));
                        unFournisseur.Nom = myReader.GetString(2);
                        unFournisseur.Adresse = myReader.GetString(3);
                        unFournisseur.Ville = myReader.GetString(4);
                        unFournisseur.IdPays = myReader.GetInt32(5);
                        unFournisseur.IdProvince = myReader.GetInt32(6);
                        unFournisseur.CodePostal = myReader.GetString(7);
                        if (!myReader.IsDBNull(8))
                            unFournisseur.CleTri = myReader.GetString(8);
                        if (!myReader.IsDBNull(9))
                            unFournisseur.Courriel = myReader.GetString(9);
                        if (!myReader.IsDBNull(10))
                            unFournisseur.SiteWeb = myReader.GetString(10);
                        unFournisseur.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)myReader.GetInt16(11);
                        unFournisseur.Langue = (Parametre.Langue)myReader.GetInt16(12);
                        unFournisseur.Actif = Convert.ToBoolean(myReader.GetInt16(13));
                        if (!myReader.IsDBNull(14))
                            unFournisseur.IdTaxeGroupe = myReader.GetInt32(14);
                        if (!myReader.IsDBNull(15))
                            unFournisseur.IdTermePaiement = myReader.GetInt32(15);
                        unFournisseur.IdPayable = myReader.GetInt16(16);
                        if (!myReader.IsDBNull(17))
                            unFournisseur.IdModePaiement = myReader.GetInt32(17);
                        if (!myReader.IsDBNull(18))
                            unFournisseur.IdCompteAchat = myReader.GetInt32(18);
                        if (!myReader.IsDBNull(19))
                            unFournisseur.IdPayeA = myReader.GetInt32(19);
                        if (!myReader.IsDBNull(20))
                            unFournisseur.NumeroTPS = myReader.GetString(20);
                        if (!myReader.IsDBNull(21))
                            unFournisseur.NumeroTVQ = myReader.GetString(21);
                        if (!myReader.IsDBNull(22))
                            unFournisseur.LimiteAchat = myReader.GetDecimal(22);
                        unFournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(myReader.GetInt16(23));
                        if (!myReader.IsDBNull(24))
                            unFournisseur.IdTypeFournisseurService = myReader.GetInt32(24);
                        if (!myReader.IsDBNull(25))
                            unFournisseur.IdModeLivraison = myReader.GetInt32(25);
                        if (!myReader.IsDBNull(26))
                            unFournisseur.IdVehicule = myReader.GetInt32(26);
                        if (!myReader.IsDBNull(27))
                            unFournisseur.TypeIdentificationFournisseur = (TypeIdentification)myReader.GetInt16(27);
                        if (!myReader.IsDBNull(28))
                            unFournisseur.NumeroIdentification = myReader.GetString(28);
                        if (!myReader.IsDBNull(29))
                            unFournisseur.NumeroRBQ = myReader.GetString(29);
                        if (!myReader.IsDBNull(30))
                            unFournisseur.NumeroCCQ = myReader.GetString(30);
                        if (!myReader.IsDBNull(31))
                            unFournisseur.NumeroNEQ = myReader.GetString(31);
                        if (!myReader.IsDBNull(32))
                            unFournisseur.Escompte = myReader.GetDecimal(32);
                        if (!myReader.IsDBNull(33))
                            unFournisseur.InstitutionDD = myReader.GetString(33);
                        if (!myReader.IsDBNull(34))
                            unFournisseur.SuccursaleDD = myReader.GetString(34);
                        if (!myReader.IsDBNull(35))
                            unFournisseur.CompteDD = myReader.GetString(35);
                        if (!myReader.IsDBNull(36))
                            unFournisseur.EscompteCoutImport = myReader.GetDecimal(36);
                        if (!myReader.IsDBNull(37))
                            unFournisseur.MargePrixImport = myReader.GetDecimal(37);
                        if (!myReader.IsDBNull(38))
                            unFournisseur.NomAffichage = myReader.GetString(38);
                        if (!myReader.IsDBNull(39))
                            unFournisseur.Commentaire = myReader.GetString(39);
                        unFournisseur.TypeHoraire = (InstallationAssignation.Type)myReader.GetInt16(40);
                        unFournisseur.IdDevise = myReader.GetInt32(41);
                        if (!myReader.IsDBNull(42))
                            unFournisseur.CouleurHoraire = myReader.GetString(42);

                        // Each mapped supplier is added to the list, and unFournisseur still
                        // points to the last one added.
                        lstFmc.Add(unFournisseur);
                    }
                    // The connection is closed before the choice is made, since the selection
                    // works only on the list already in memory.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Resetting to null is needed because the variable still holds the last row
                    // read. Without it, a result with several rows and no exact numero match would
                    // return that arbitrary last row. With exactly one row, that row is returned
                    // whether it matched on numero or on cle_tri. With several rows and a
                    // non-blank num, the first supplier whose Numero equals num, compared in lower
                    // case, is chosen. If none qualifies, Find gives null. With several rows and a
                    // blank num, the result stays null.
                    unFournisseur = null;

                    // Si on a trouvé 
                    if (lstFmc.Count == 1)
                        unFournisseur = lstFmc[0];
                    else if (lstFmc.Count > 1 && !String.IsNullOrWhiteSpace(num)) // Trouver le match exacte
                        unFournisseur = lstFmc.Find(f => !String.IsNullOrWhiteSpace(f.Numero) && f.Numero.ToLower() == num.ToLower());

                    // The result is null when no row matched, when several matched and num was
                    // blank, or when several matched and none had a Numero equal to num.
                    return unFournisseur;
                }
            }
        }
        #endregion

    }
}
