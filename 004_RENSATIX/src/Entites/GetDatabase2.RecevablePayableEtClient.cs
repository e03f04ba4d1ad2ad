/*
 * Reads accounts-receivable payment modes, payable records with their payment modes, and client
 * records from MySQL, and turns each row into a Comptabilite object. Every method takes a prepared
 * MySqlCommand from the caller, sets its parameters and CommandText, runs a reader, maps the
 * columns by position, then disposes the reader. Methods that add parameters clear them before
 * returning, so the caller can reuse the same command for the next call. Single-record lookups
 * return null when no row matches. List lookups return an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region Recevable
        public partial class Recevable
        {
            /// <summary>
            /// Obtient la liste des modes de paiement du recevable à partir de l'id recevable spécifié
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="idRec">Id du recevable</param>
            /// <param name="seulementActif">Si true, prend seulement les mode de paiement actif, sinon tous</param>
            /// <returns>Retourne la liste de mode de paiement</returns>
            public List<Comptabilite.Recevable.ModePaiement> GetLstModePaiementParIdRec(MySqlCommand commande, int idRec, bool seulementActif)
            {
                // Requette mysql
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                // Both inner joins drop any recevable_mode_paiement row whose mode has no match in
                // mode_paiement_s or whose GL account has no match in comptes_gl. The ten selected
                // columns, in this order, are the indexes 0 to 9 that the mapping loop reads.
                commande.CommandText = "select dtl.idmode_paiement, dtl.idrecevable, dtl.idcompte_gl, m.nom, c.numero, c.description, " +
                                       "dtl.actif, m.type, m.type_carte, m.valeur_defaut " +
                                       "from recevable_mode_paiement as dtl " +
                                       // Le nom du mode de paiement
                                       "join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                                       // Le numero et la description du compte GL à l'intérieur du recevable
                                       "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl " +
                                       "where dtl.idrecevable = @idRec ";

                // The filter is appended with "and" because the base text already ends in a where
                // clause. The trailing space on each fragment keeps the pieces apart, for example
                // "... = @idRec and dtl.actif = 1 order by m.nom;".
                if (seulementActif)
                    commande.CommandText += "and dtl.actif = 1 ";

                // The sort clause must be appended after the optional filter, otherwise the filter
                // would land after "order by" and the SQL would be invalid.
                commande.CommandText += "order by m.nom;";

                // Exécute la requette
                MySqlDataReader myReader = commande.ExecuteReader();
                // The list is created before reading, so a recevable with no matching modes yields
                // an empty list, never null.
                List<Comptabilite.Recevable.ModePaiement> lstDtl = new List<Comptabilite.Recevable.ModePaiement>();

                // Remplire l'objet avec les données
                while (myReader.Read())
                {
                    // Columns 3 to 5 are read with GetString and no null check, so name, account
                    // number and description must be non-null in the database. actif is read as
                    // Int16 and converted, so 0 gives false and any other value gives true. type
                    // and type_carte are cast straight to their enums, for example 2 becomes the
                    // member whose value is 2. Only valeur_defaut (column 9) may be NULL, and it
                    // maps to a null decimal.
                    lstDtl.Add(new Comptabilite.Recevable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2),
                                                                       myReader.GetString(3), myReader.GetString(4), myReader.GetString(5),
                                                                       Convert.ToBoolean(myReader.GetInt16(6)),
                                                                       (Comptabilite.ModePaiement.Type)myReader.GetInt16(7),
                                                                       (Comptabilite.ModePaiement.TypeDeCarte)myReader.GetInt16(8),
                                                                       myReader.IsDBNull(9) ? (decimal?)null : myReader.GetDecimal(9)));
                }

                // The reader is closed before the method returns, because a MySQL connection
                // allows only one open reader at a time and the caller's next query on this
                // command would otherwise fail.
                myReader.Dispose();
                // Removing @idRec lets the next method add its own parameters to the same command
                // without finding a leftover entry.
                commande.Parameters.Clear();
                return lstDtl;
            }

            /// <summary>
            /// Obtient le mode de paiement du recevable à partir de l'id mode de paiement (idMP) et l'id recevable spécifié
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="idMP">Id du mode de paiement</param>
            /// <param name="idRec">Id du recevable</param>
            /// <returns>Retourne le mode de paiement</returns>
            public Comptabilite.Recevable.ModePaiement GetModePaiementParIdMPEtIdRec(MySqlCommand commande, int idMP, int idRec)
            {
                // Requette mysql
                commande.Parameters.Add("@idMP", MySqlDbType.Int32).Value = idMP;
                // Both parameters are bound before the text that refers to them is set. Their
                // order does not matter because they are matched by name.
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                // No join is done here, so the result carries only the four link columns and uses
                // the short ModePaiement constructor. Name, GL number and description are not
                // filled.
                commande.CommandText = "select dtl.idmode_paiement, dtl.idrecevable, dtl.idcompte_gl, dtl.actif " +
                                       "from recevable_mode_paiement as dtl " +
                                       "where dtl.idrecevable = @idRec and dtl.idmode_paiement = @idMP;";

                // Exécute la requette
                MySqlDataReader myReader = commande.ExecuteReader();

                // mp stays null when the pair (idRec, idMP) has no row. Only the first row is
                // read, so at most one mode is returned.
                Comptabilite.Recevable.ModePaiement mp = null;
                // Remplire l'objet avec les données
                if (myReader.Read())
                    mp = new Comptabilite.Recevable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), Convert.ToBoolean(myReader.GetInt16(3)));

                // The reader is closed before the parameters are cleared, so the command is left
                // ready for another query with no bound values.
                myReader.Dispose();
                commande.Parameters.Clear();
                return mp;
            }

            /// <summary>
            /// Obtient la liste des modes de paiement du recevable utilisé dans le Pos à partir de l'id recevable spécifié
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="idRec">Id du recevable</param>
            /// <param name="seulementActif">Si true, prend seulement les mode de paiement actif, sinon tous</param>
            /// <returns>Retourne la liste de mode de paiement</returns>
            public List<Comptabilite.Recevable.ModePaiement> GetLstModePaiementParIdRecPourPos(MySqlCommand commande, int idRec, bool seulementActif)
            {
                // Requette mysql
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                // This query is the same as GetLstModePaiementParIdRec with one more inner join on
                // pos_mode_paiement, so only modes present in that table are returned. Each
                // matching pos_mode_paiement row produces its own result row. Column order 0 to 9
                // is unchanged, which lets the same mapping be used.
                commande.CommandText = "select dtl.idmode_paiement, dtl.idrecevable, dtl.idcompte_gl, m.nom, c.numero, c.description, " +
                                       "dtl.actif, m.type, m.type_carte, m.valeur_defaut from recevable_mode_paiement as dtl " +
                                       "join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                                       "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl " +
                                       "join pos_mode_paiement as pmp on pmp.idmode_paiement = m.idmode_paiement " +
                                       "where dtl.idrecevable = @idRec ";

                // The filter uses "and" because the where clause on @idRec is already in place.
                if (seulementActif)
                    commande.CommandText += "and dtl.actif = 1 ";

                // The sort is added last so that the optional filter stays inside the where
                // clause.
                commande.CommandText += "order by m.nom;";

                // Exécute la requette
                MySqlDataReader myReader = commande.ExecuteReader();
                // With no matching rows the loop never runs and an empty list is returned.
                List<Comptabilite.Recevable.ModePaiement> lstDtl = new List<Comptabilite.Recevable.ModePaiement>();

                // Remplire l'objet avec les données
                while (myReader.Read())
                {
                    // This mapping matches the one in GetLstModePaiementParIdRec: non-null text
                    // columns 3 to 5, actif as non-zero meaning true, enum casts for type and
                    // type_carte, and a nullable valeur_defaut.
                    lstDtl.Add(new Comptabilite.Recevable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2),
                                                                       myReader.GetString(3), myReader.GetString(4), myReader.GetString(5),
                                                                       Convert.ToBoolean(myReader.GetInt16(6)),
                                                                       (Comptabilite.ModePaiement.Type)myReader.GetInt16(7),
                                                                       (Comptabilite.ModePaiement.TypeDeCarte)myReader.GetInt16(8),
                                                                       myReader.IsDBNull(9) ? (decimal?)null : myReader.GetDecimal(9)));
                }

                // The reader is disposed before the return so the connection can run another
                // command.
                myReader.Dispose();
                commande.Parameters.Clear();
                return lstDtl;
            }
        }
        #endregion Recevable

        #region Payable
        /// <summary>
        /// Unlike Recevable and Client, this class is not partial, so all its payable queries live
        /// in this block. It holds no fields, and each method works only through the command it
        /// receives.
        /// </summary>
        public class Payable
        {
            public Payable()
            {

            }

            /// <summary>
            /// Obtient le payable à partir de son id
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="idPay">Id du payable</param>
            /// <returns>Retourne le payable</returns>
            public Comptabilite.Payable GetPayableParId(MySqlCommand commande, int idPay)
            {
                // Requête
                commande.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPay;
                // select * makes every index below depend on the payable table's physical column
                // order. Adding or moving a column in that table shifts what indexes 0 to 12 read.
                commande.CommandText = "select * from payable where idpayable = @idPay;";

                // Exécuter la requête
                MySqlDataReader myReader = commande.ExecuteReader();
                // py remains null when no payable has this id.
                Comptabilite.Payable py = null;
                if (myReader.Read())
                {
                    // Columns 0 to 9 go through the constructor. Column 2 is read as a string and
                    // columns 0, 1 and 3 to 8 as integers, all without null checks, so they must
                    // be non-null. Column 9 is read as a boolean.
                    py = new Comptabilite.Payable(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetString(2), myReader.GetInt32(3),
                                                  myReader.GetInt32(4), myReader.GetInt32(5), myReader.GetInt32(6), myReader.GetInt32(7), myReader.GetInt32(8), Convert.ToBoolean(myReader.GetBoolean(9)));
                    // Avec le nouvelle refonte cché à l'utilisatuer
                    py.IdChequeFournisseurDefaut = myReader.GetInt32(10);
                    // Columns 10 and 11 are required integers. A NULL in either would make
                    // GetInt32 throw.
                    py.IdCompteFraisRetour = myReader.GetInt32(11);
                    // Column 12 is the only optional one. When it is NULL, IdCompteConversion
                    // keeps whatever value the Payable constructor gave it.
                    if (!myReader.IsDBNull(12))
                        py.IdCompteConversion = myReader.GetInt32(12);
                }

                // The reader must be closed before the return so the same connection can run
                // another command.
                myReader.Dispose();
                // Clearing @idPay leaves the command without parameters for the caller's next use.
                commande.Parameters.Clear();
                return py;
            }

            /// <summary>
            /// Obtient la liste des payables
            /// </summary>
            /// <returns>Retourne la liste des payables</returns>
            public List<Comptabilite.Payable> GetLstPayables(MySqlCommand commande, bool seulementActif)
            {
                // Requette
                commande.CommandText = $"select * from payable {(seulementActif ? "where actif = 1" : string.Empty)} order by numero;";

                // Exécuter la requete
                MySqlDataReader myReader = commande.ExecuteReader();

                // Remplire la liste
                List<Comptabilite.Payable> lst = new List<Comptabilite.Payable>();
                // Each row becomes a new Payable, sorted by numero. With seulementActif false the
                // query has no where clause and every payable is returned.
                while (myReader.Read())
                {

                    // The column mapping matches GetPayableParId exactly, so any change to the
                    // payable table's column order has to be applied in both places.
                    Comptabilite.Payable py = new Comptabilite.Payable(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetString(2),
                                                  myReader.GetInt32(3), myReader.GetInt32(4), myReader.GetInt32(5),
                                                  myReader.GetInt32(6), myReader.GetInt32(7), myReader.GetInt32(8), Convert.ToBoolean(myReader.GetBoolean(9)));
                    // Avec le nouvelle refonte cché à l'utilisatuer
                    py.IdChequeFournisseurDefaut = myReader.GetInt32(10);
                    // Column 11 has no null check, so every payable row must have a value there.
                    py.IdCompteFraisRetour = myReader.GetInt32(11);
                    // A NULL conversion account leaves IdCompteConversion at its constructor value
                    // for this row only.
                    if (!myReader.IsDBNull(12))
                        py.IdCompteConversion = myReader.GetInt32(12);

                    // Rows are added in reader order, which is the order by numero set in the
                    // query.
                    lst.Add(py);
                }

                // No parameter was added, so there is nothing to clear. Only the reader is closed.
                myReader.Dispose();
                return lst;
            }

            /// <summary>
            /// Obtient la liste des modes de paiement du payable
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="seulementActif">Si true, prend seulement les mode de paiement actif, sinon tous</param>
            /// <returns>Retourne la liste de mode de paiement</returns>
            public List<Comptabilite.Payable.ModePaiement> GetLstModePaiementPayable(MySqlCommand commande, bool seulementActif)
            {
                // Requette mysql
                commande.CommandText = "select dtl.idmode_paiement, dtl.idpayable, dtl.idcompte_gl, m.nom, c.numero, c.description, dtl.actif " +
                                       "from payable_mode_paiement as dtl " +
                                       // Le nom du mode de paiement
                                       "join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                                       // Le numero et la description du compte GL à l'intérieur du payable
                                       "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl ";

                // The base text has no where clause, so the filter starts with "where". The result
                // covers the payment modes of every payable, not just one.
                if (seulementActif)
                    commande.CommandText += "where dtl.actif = 1 ";

                // The sort is added after the optional filter so that a where clause, when
                // present, comes before "order by".
                commande.CommandText += "order by m.nom;";

                // Exécute la requette
                MySqlDataReader myReader = commande.ExecuteReader();
                // An empty list is returned when no rows match.
                List<Comptabilite.Payable.ModePaiement> lstDtl = new List<Comptabilite.Payable.ModePaiement>();

                // Remplire l'objet avec les données
                while (myReader.Read())
                    lstDtl.Add(new Comptabilite.Payable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2),
                                                                                myReader.GetString(3), myReader.GetString(4), myReader.GetString(5),
                                                                                Convert.ToBoolean(myReader.GetInt16(6))));

                // The reader is closed so the connection can run another command. No parameters
                // were added, so none need clearing.
                myReader.Dispose();
                return lstDtl;
            }

            /// <summary>
            /// Obtient la liste des modes de paiement du payable à partir de l'id du payable spécifié
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="idPay">Id du payable</param>
            /// <param name="seulementActif">Si true, prend seulement les mode de paiement actif, sinon tous</param>
            /// <returns>Retourne la liste de mode de paiement</returns>
            public List<Comptabilite.Payable.ModePaiement> GetLstModePaiementParIdPayable(MySqlCommand commande, int idPay, bool seulementActif = true)
            {
                // Requette mysql
                commande.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPay;
                // The inner joins keep only rows whose mode and GL account both exist. Seven
                // columns are selected, matching indexes 0 to 6 in the loop.
                commande.CommandText = "select dtl.idmode_paiement, dtl.idpayable, dtl.idcompte_gl, m.nom, c.numero, c.description, dtl.actif " +
                                       "from payable_mode_paiement as dtl " +
                                       "join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                                       "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl " +
                                       "where dtl.idpayable = @idPay ";

                // seulementActif defaults to true, so callers that omit it get only active modes.
                // "and" extends the where clause on @idPay.
                if (seulementActif)
                    commande.CommandText += "and dtl.actif = 1 ";

                // Adding the sort last keeps the optional filter ahead of "order by".
                commande.CommandText += "order by m.nom;";

                // Exécute la requette
                MySqlDataReader myReader = commande.ExecuteReader();
                // A payable with no modes yields an empty list.
                List<Comptabilite.Payable.ModePaiement> lstDtl = new List<Comptabilite.Payable.ModePaiement>();

                // Remplire l'objet avec les données
                while (myReader.Read())
                    lstDtl.Add(new Comptabilite.Payable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2),
                                                                                myReader.GetString(3), myReader.GetString(4), myReader.GetString(5),
                                                                                Convert.ToBoolean(myReader.GetInt16(6))));

                // The reader is closed before the clear, so the command can be reused on the same
                // connection.
                myReader.Dispose();
                // Clearing @idPay prevents it from staying bound on the next query.
                commande.Parameters.Clear();
                return lstDtl;
            }

            /// <summary>
            /// Obtient le mode de paiement du payable à partir de l'id du mode de paiement et l'id du payable spécifié
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="idMP">Id du mode de paiement</param>
            /// <param name="idPayable">Id du payable</param>
            /// <returns>Retourne le mode de paiement</returns>
            public Comptabilite.Payable.ModePaiement GetModePaiementParIdMPEtIdPayable(MySqlCommand commande, int idMP, int idPayable)
            {
                // Requette mysql
                commande.Parameters.Add("@idMP", MySqlDbType.Int32).Value = idMP;
                // The parameter names here differ from the recevable version (@idPayable instead
                // of @idRec). They only need to match the text set next.
                commande.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = idPayable;
                // No join is done, so the result holds only the link columns and is built with the
                // short four-argument constructor.
                commande.CommandText = "select dtl.idmode_paiement, dtl.idpayable, dtl.idcompte_gl, dtl.actif " +
                                       "from payable_mode_paiement as dtl " +
                                       "where dtl.idpayable = @idPayable and dtl.idmode_paiement = @idMP;";

                // Exécute la requette
                MySqlDataReader myReader = commande.ExecuteReader();

                // Remplire l'objet avec les données
                Comptabilite.Payable.ModePaiement mp = null;
                // Only the first row is read. When no row matches, null is returned.
                if (myReader.Read())
                    mp = new Comptabilite.Payable.ModePaiement(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), Convert.ToBoolean(myReader.GetInt16(3)));

                // The reader is disposed before the parameters are cleared, leaving the command
                // with no open reader and no bound values.
                myReader.Dispose();
                commande.Parameters.Clear();
                return mp;
            }
        }
        #endregion Payable

        #region Client
        public partial class Client
        {
            public Client()
            {

            }

            /// <summary>
            /// Obtient les détails d'un client à partir de son numéro spécifié
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="numero">Numéro du client</param>
            public Comptabilite.Client GetClientParNumero(MySqlCommand commande, string numero)
            {
                // Requête
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                // select * ties indexes 0 to 36 to the column order of client_s. The same mapping
                // appears in GetClientParId, so any change must be made in both places.
                commande.CommandText = "select * from client_s where numero = @num;";

                // Exécuter la requête
                MySqlDataReader myReader = commande.ExecuteReader();
                // client stays null when no row has this numero. Only the first matching row is
                // used.
                Comptabilite.Client client = null;
                // Columns checked with IsDBNull are optional. When they are NULL, the property
                // keeps the value set by the Client constructor. Columns without the check must be
                // non-null or the typed getter throws.
                if (myReader.Read())
                {
                    // Columns 0 and 1 are passed to the constructor, and column 1 must be a
                    // non-null string.
                    client = new Comptabilite.Client(myReader.GetInt32(0), myReader.GetString(1));

                    if (!myReader.IsDBNull(2))
                        client.CleTri = myReader.GetString(2);
                    if (!myReader.IsDBNull(3))
                        client.Nom = myReader.GetString(3);
                    if (!myReader.IsDBNull(4))
                        client.Prenom = myReader.GetString(4);

                    // Address, city and postal code (5 to 7) have no null check and are required
                    // here.
                    client.Adresse = myReader.GetString(5);
                    client.Ville = myReader.GetString(6);
                    client.CodePostal = myReader.GetString(7);
                    client.IdPays = myReader.GetInt32(8);
                    client.IdProvince = myReader.GetInt32(9);

                    if (!myReader.IsDBNull(10))
                        client.IdTaxeGroupe = myReader.GetInt32(10);
                    if (!myReader.IsDBNull(11))
                        client.IdTermePaiement = myReader.GetInt32(11);

                    // IdRecevable is required and is read without a guard, unlike the optional ids
                    // around it.
                    client.IdRecevable = myReader.GetInt32(12);

                    if (!myReader.IsDBNull(13))
                        client.IdTypeVente = myReader.GetInt32(13);

                    // The small integer is cast straight to the enum. A value with no matching
                    // member still casts without error.
                    client.TypeDeClient = (Comptabilite.Client.TypeClient)myReader.GetInt16(14);
                    client.IdCredit = myReader.GetInt32(15);

                    if (!myReader.IsDBNull(16))
                        client.LimiteCredit = myReader.GetDecimal(16);

                    if (!myReader.IsDBNull(17))
                        client.Courriel = myReader.GetString(17);
                    if (!myReader.IsDBNull(18))
                        client.SiteWeb = myReader.GetString(18);

                    if (!myReader.IsDBNull(19))
                        client.IdVendeur = myReader.GetInt32(19);
                    if (!myReader.IsDBNull(20))
                        client.IdFacturerA = myReader.GetInt32(20);


                    // Flag columns are stored as integers: 0 gives false and any other value gives
                    // true.
                    client.CompteCharge = Convert.ToBoolean(myReader.GetInt16(21));
                    client.AppliquerRabaisFacturation = Convert.ToBoolean(myReader.GetInt16(22));
                    // The language code is cast to Parametre.Langue by its numeric value.
                    client.LangueDuClient = (Parametre.Langue)myReader.GetInt16(23);
                    client.Actif = Convert.ToBoolean(myReader.GetInt16(24));
                    client.DesactiverCourriel = Convert.ToBoolean(myReader.GetInt16(25));
                    if (!myReader.IsDBNull(26))
                        client.RetenueContractuelle = myReader.GetDecimal(26);
                    if (!myReader.IsDBNull(27))
                        client.NumeroNEQ = myReader.GetString(27);
                    client.ImprimerCodeProduit = Convert.ToBoolean(myReader.GetInt16(28));

                    // A NULL creation date leaves DateCreation at its constructor value.
                    if (!myReader.IsDBNull(29))
                        client.DateCreation = myReader.GetDateTime(29);

                    client.DesactiverSuivis = Convert.ToBoolean(myReader.GetInt16(30));
                    // NumeroDOS is read with GetString and no null check, so it must be non-null
                    // in client_s.
                    client.NumeroDOS = myReader.GetString(31);

                    if (!myReader.IsDBNull(32))
                        client.IdBanniere = myReader.GetInt32(32);

                    // The statement-sending mode is an enum stored as a small integer and cast by
                    // value.
                    client.EnvoieEtatCompte = (Comptabilite.Client.EnvoieEtatDeCompte)myReader.GetInt16(33);

                    if (!myReader.IsDBNull(34))
                        client.NumeroMarchand = myReader.GetString(34);

                    if (!myReader.IsDBNull(35))
                        client.NumeroCompteChezTransporteur = myReader.GetString(35);

                    // Column 36 is the last one read. Any column added after it in client_s is
                    // ignored here.
                    client.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)myReader.GetInt16(36);
                }
                // The reader is closed before Clear and the return, so the connection can run
                // another command.
                myReader.Dispose();
                // Clearing @num leaves the command free of parameters for the caller's next query.
                commande.Parameters.Clear();
                return client;
            }

            /// <summary>
            /// Obtient les détails d'un client à partir de son id spécifié
            /// </summary>
            /// <param name="commande">Commande mysql préparée</param>
            /// <param name="idClient">Id du client</param>
            public Comptabilite.Client GetClientParId(MySqlCommand commande, int idClient)
            {
                // Requête
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;
                // This query is the same as GetClientParNumero except that it filters on idclient
                // instead of numero. Both rely on the same select * column order.
                commande.CommandText = "select * from client_s where idclient = @id;";

                // Exécuter la requête
                MySqlDataReader myReader = commande.ExecuteReader();
                // client stays null when no client has this id.
                Comptabilite.Client client = null;
                if (myReader.Read())
                {
                    // Id and the column-1 string are passed to the constructor. Everything else is
                    // set through properties below.
                    client = new Comptabilite.Client(myReader.GetInt32(0), myReader.GetString(1));

                    // NULL optional columns are skipped, so the constructor defaults stay in place
                    // for those properties.
                    if (!myReader.IsDBNull(2))
                        client.CleTri = myReader.GetString(2);
                    if (!myReader.IsDBNull(3))
                        client.Nom = myReader.GetString(3);
                    if (!myReader.IsDBNull(4))
                        client.Prenom = myReader.GetString(4);

                    // Columns 5 to 9 are required. A NULL in any of them makes the typed getter
                    // throw.
                    client.Adresse = myReader.GetString(5);
                    client.Ville = myReader.GetString(6);
                    client.CodePostal = myReader.GetString(7);
                    client.IdPays = myReader.GetInt32(8);
                    client.IdProvince = myReader.GetInt32(9);

                    if (!myReader.IsDBNull(10))
                        client.IdTaxeGroupe = myReader.GetInt32(10);
                    if (!myReader.IsDBNull(11))
                        client.IdTermePaiement = myReader.GetInt32(11);

                    // The receivable id is read without a null check, so every client row must
                    // have one.
                    client.IdRecevable = myReader.GetInt32(12);

                    if (!myReader.IsDBNull(13))
                        client.IdTypeVente = myReader.GetInt32(13);

                    // The client-type code is cast directly to TypeClient by its numeric value.
                    client.TypeDeClient = (Comptabilite.Client.TypeClient)myReader.GetInt16(14);
                    client.IdCredit = myReader.GetInt32(15);

                    if (!myReader.IsDBNull(16))
                        client.LimiteCredit = myReader.GetDecimal(16);

                    if (!myReader.IsDBNull(17))
                        client.Courriel = myReader.GetString(17);
                    if (!myReader.IsDBNull(18))
                        client.SiteWeb = myReader.GetString(18);

                    if (!myReader.IsDBNull(19))
                        client.IdVendeur = myReader.GetInt32(19);
                    if (!myReader.IsDBNull(20))
                        client.IdFacturerA = myReader.GetInt32(20);


                    // These integer flags become booleans, where non-zero means true.
                    client.CompteCharge = Convert.ToBoolean(myReader.GetInt16(21));
                    client.AppliquerRabaisFacturation = Convert.ToBoolean(myReader.GetInt16(22));
                    client.LangueDuClient = (Parametre.Langue)myReader.GetInt16(23);
                    client.Actif = Convert.ToBoolean(myReader.GetInt16(24));
                    client.DesactiverCourriel = Convert.ToBoolean(myReader.GetInt16(25));
                    if (!myReader.IsDBNull(26))
                        client.RetenueContractuelle = myReader.GetDecimal(26);
                    if (!myReader.IsDBNull(27))
                        client.NumeroNEQ = myReader.GetString(27);
                    client.ImprimerCodeProduit = Convert.ToBoolean(myReader.GetInt16(28));

                    // DateCreation is set only when the column holds a date.
                    if (!myReader.IsDBNull(29))
                        client.DateCreation = myReader.GetDateTime(29);

                    client.DesactiverSuivis = Convert.ToBoolean(myReader.GetInt16(30));
                    // Column 31 has no null guard and must hold a string.
                    client.NumeroDOS = myReader.GetString(31);

                    if (!myReader.IsDBNull(32))
                        client.IdBanniere = myReader.GetInt32(32);

                    // The statement-sending setting is stored as a small integer and cast to
                    // EnvoieEtatDeCompte.
                    client.EnvoieEtatCompte = (Comptabilite.Client.EnvoieEtatDeCompte)myReader.GetInt16(33);

                    if (!myReader.IsDBNull(34))
                        client.NumeroMarchand = myReader.GetString(34);

                    if (!myReader.IsDBNull(35))
                        client.NumeroCompteChezTransporteur = myReader.GetString(35);

                    // The billing type in column 36 is the last field mapped.
                    client.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)myReader.GetInt16(36);
                }
                // The reader is disposed so the connection can run another command.
                myReader.Dispose();
                commande.Parameters.Clear();
                // The parameters are cleared above, so the shared command is left ready for reuse.
                // The result is null when no client matched the id.
                return client;
            }
        }
        #endregion Client
    }
}
