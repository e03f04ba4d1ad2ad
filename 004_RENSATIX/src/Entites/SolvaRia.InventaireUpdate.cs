/*
 * Reads inventory-update headers and their product rows from MySQL into
 * Solvaria_Regroupement.InventaireUpdate objects and nested ProduitUpdate objects. Each method
 * opens its own Connexion in a using block, binds parameters on the command that Connexion
 * exposes, runs a select, builds objects by column position, closes the connection and returns
 * either a list or a single object that stays null when no row matches. Because the queries use
 * select *, every ordinal depends on the physical column order of produit_update and
 * inventaire_update, and adding or reordering a column shifts every mapping. The four nullable
 * date columns of inventaire_update are passed as null to the constructor and assigned afterwards
 * only when the column is not NULL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class SolvaRia
        {
            /// <summary>
            /// Returns every produit_update row whose idinventaire_update equals the argument, or
            /// an empty list when none match. database, address and pooling are passed unchanged to
            /// the Connexion constructor.
            /// </summary>
            public List<Solvaria_Regroupement.InventaireUpdate.ProduitUpdate> getLstProduitsParIdventaireUpdate(int idinventaireUpdate, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexionMy = new Connexion(database, address, pooling))
                {
                    MySqlCommand MyCommande = connexionMy.MySqlCommande;
                    // The id is bound as an Int32 parameter rather than written into the SQL text.
                    // The string.Format on the next line has no placeholders, so it returns the
                    // text as written.
                    MyCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idinventaireUpdate;
                    MyCommande.CommandText = string.Format("select * from produit_update where idinventaire_update = @id;");
                    MyCommande.Connection.Open();
                    MySqlDataReader myReader = MyCommande.ExecuteReader();

                    List<Solvaria_Regroupement.InventaireUpdate.ProduitUpdate> retour = new List<Solvaria_Regroupement.InventaireUpdate.ProduitUpdate>();

                    while (myReader.Read())
                    {
                        // Columns 0 to 42 are mapped in order onto the ProduitUpdate constructor,
                        // so the constructor's parameter order and the table's column order must
                        // match. Only column 38 is checked for NULL; a NULL in any other column
                        // makes its typed Get call throw. Columns 31 and 38 are read as Int16 and
                        // cast to enums, and a C# enum cast accepts any integer, so a stored value
                        // outside the enum is not rejected here.
                        Solvaria_Regroupement.InventaireUpdate.ProduitUpdate p = new Solvaria_Regroupement.InventaireUpdate.ProduitUpdate(
                            myReader.GetInt32(0),
                            myReader.GetInt32(1),
                            myReader.GetInt32(2),
                            myReader.GetString(3),
                            myReader.GetString(4),
                            myReader.GetString(5),
                            myReader.GetString(6),
                            myReader.GetBoolean(7),                            
                            myReader.GetDecimal(8),
                            myReader.GetDecimal(9),
                            myReader.GetDecimal(10),
                            myReader.GetDecimal(11),
                            myReader.GetBoolean(12),
                            myReader.GetBoolean(13),
                            myReader.GetBoolean(14),
                            myReader.GetBoolean(15),
                            myReader.GetFloat(16),
                            myReader.GetFloat(17),
                           myReader.GetString(18),
                            myReader.GetString(19),
                            myReader.GetDecimal(20),
                            myReader.GetDecimal(21),
                            myReader.GetInt32(22),
                            myReader.GetInt32(23),
                            myReader.GetString(24),
                            myReader.GetInt32(25),
                            myReader.GetString(26),
                            myReader.GetString(27),
                            myReader.GetString(28),
                            myReader.GetString(29),
                            myReader.GetString(30),
                            (Entites.Produit.ControleDeLaQuantite)myReader.GetInt16(31),
                            myReader.GetString(32),
                            myReader.GetDecimal(33),
                            myReader.GetBoolean(34),
                            myReader.GetBoolean(35),
                            myReader.GetBoolean(36),
                            myReader.GetDecimal(37),
                            myReader.IsDBNull(38) ? (Entites.Produit.MesurePoid?)null : (Entites.Produit.MesurePoid)myReader.GetInt16(38),
                            myReader.GetDecimal(39),
                            myReader.GetDecimal(40),
                            myReader.GetBoolean(41),
                            myReader.GetDecimal(42)
                            );
                        // The list keeps the order the server returns, and the query has no order
                        // by clause.
                        retour.Add(p);
                    }
                    // The connection is closed explicitly before returning; the using block still
                    // disposes the Connexion when the method exits.
                    MyCommande.Connection.Close();

                    return retour;

                }
            }


            /// <summary>
            /// Looks up one product row by inventory-update id and product id together, and returns
            /// null when no row matches. Only the first returned row is used if several exist.
            /// </summary>
            public Solvaria_Regroupement.InventaireUpdate.ProduitUpdate getProduitUpdateParIdInvEtIdProduit(int idinventaireUpdate, int idproduit)
            {
                using (Connexion connexionMy = new Connexion(true))
                {
                    MySqlCommand MyCommande = connexionMy.MySqlCommande;
                    MyCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idinventaireUpdate;
                    MyCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                    MyCommande.CommandText = string.Format("select * from produit_update where idinventaire_update = @id and idproduit = @idProd;");
                    MyCommande.Connection.Open();
                    MySqlDataReader myReader = MyCommande.ExecuteReader();
                    Solvaria_Regroupement.InventaireUpdate.ProduitUpdate retour = null;
                    // if rather than while, so any rows after the first are ignored.
                    if (myReader.Read())
                    {

                        // Same 43-column mapping as the list method above; a change to
                        // produit_update has to be made in both places.
                        retour = new Solvaria_Regroupement.InventaireUpdate.ProduitUpdate(
                            myReader.GetInt32(0),
                            myReader.GetInt32(1),
                            myReader.GetInt32(2),
                            myReader.GetString(3),
                            myReader.GetString(4),
                            myReader.GetString(5),
                            myReader.GetString(6),
                            myReader.GetBoolean(7),
                            myReader.GetDecimal(8),
                            myReader.GetDecimal(9),
                            myReader.GetDecimal(10),
                            myReader.GetDecimal(11),
                            myReader.GetBoolean(12),
                            myReader.GetBoolean(13),
                            myReader.GetBoolean(14),
                            myReader.GetBoolean(15),
                            myReader.GetFloat(16),
                            myReader.GetFloat(17),
                           myReader.GetString(18),
                            myReader.GetString(19),
                            myReader.GetDecimal(20),
                            myReader.GetDecimal(21),
                            myReader.GetInt32(22),
                            myReader.GetInt32(23),
                            myReader.GetString(24),
                            myReader.GetInt32(25),
                            myReader.GetString(26),
                            myReader.GetString(27),
                            myReader.GetString(28),
                            myReader.GetString(29),
                            myReader.GetString(30),
                            (Entites.Produit.ControleDeLaQuantite)myReader.GetInt16(31),
                            myReader.GetString(32),
                            myReader.GetDecimal(33),
                            myReader.GetBoolean(34),
                            myReader.GetBoolean(35),
                            myReader.GetBoolean(36),
                            myReader.GetDecimal(37),
                            myReader.IsDBNull(38) ? (Entites.Produit.MesurePoid?)null : (Entites.Produit.MesurePoid)myReader.GetInt16(38),
                            myReader.GetDecimal(39),
                            myReader.GetDecimal(40),
                            myReader.GetBoolean(41),
                            myReader.GetDecimal(42)
                            );
                    }

                    // Unlike the inventory-level readers below, this method does not clear the
                    // command's parameters after closing.
                    MyCommande.Connection.Close();

                    return retour;

                }
            }


            /// <summary>
            /// Loads the inventaire_update header with the given id, or returns null. Product rows
            /// are not loaded here; getLstProduitsParIdventaireUpdate reads them separately.
            /// </summary>
            public Solvaria_Regroupement.InventaireUpdate getInventaireParIdInventaireUpdate(int idinventaireUpdate)
            {
                using (Connexion connexionMy = new Connexion(true))
                {
                    MySqlCommand MyCommande = connexionMy.MySqlCommande;
                    MyCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idinventaireUpdate;
                    MyCommande.CommandText = string.Format("select * from inventaire_update where idinventaire_update = @id;");
                    MyCommande.Connection.Open();
                    MySqlDataReader myReader = MyCommande.ExecuteReader();
                    Solvaria_Regroupement.InventaireUpdate retour = null;
                    if (myReader.Read())
                    {

                        // Column 7 is read as Int16 and turned into a bool with Convert.ToBoolean,
                        // so 0 gives false and any other value, for example 2, gives true. Columns
                        // 12 and 13 are read with GetBoolean directly. The nulls stand for columns
                        // 3, 4, 10 and 11, which are filled in below.
                        retour = new Solvaria_Regroupement.InventaireUpdate(
                            myReader.GetInt32(0),
                            myReader.GetDateTime(1),
                            myReader.GetDateTime(2),
                            null,
                            null,
                            myReader.GetString(5),
                            (Solvaria_Regroupement.InventaireUpdate.TypeUpdate)myReader.GetInt16(6),
                            Convert.ToBoolean(myReader.GetInt16(7)),
                            myReader.GetString(8),
                            myReader.GetInt32(9),
                            null, null,
                            myReader.GetBoolean(12),
                            myReader.GetBoolean(13));

                        // Each nullable date is assigned only when the column holds a value, so
                        // the matching property keeps whatever the constructor set from its null
                        // argument.
                        if (!myReader.IsDBNull(3))
                            retour.DateFinPromotion = myReader.GetDateTime(3);
                        if (!myReader.IsDBNull(4))
                            retour.DateFinCoutantPromotion = myReader.GetDateTime(4);
                        if (!myReader.IsDBNull(10))
                            retour.DateComplete = myReader.GetDateTime(10);
                        if (!myReader.IsDBNull(11))
                            retour.DateSynchronisationNouveauProduitEnLigne = myReader.GetDateTime(11);
                    }

                    MyCommande.Connection.Close();
                    // Clearing after the read leaves the connection's command with no parameters
                    // when the method returns.
                    MyCommande.Parameters.Clear();

                    return retour;

                }
            }



            /// <summary>
            /// Finds an inventory update by exact file name, since the parameter carries no
            /// wildcard, and returns the first match or null. database and address go to the
            /// two-argument Connexion constructor.
            /// </summary>
            public Solvaria_Regroupement.InventaireUpdate GetInventaireParNomFichier(string nomfichier, string database = null, string address = null)
            {
                using (Connexion connexionMy = new Connexion(database, address))
                {
                    MySqlCommand MyCommande = connexionMy.MySqlCommande;
                    MyCommande.Parameters.Add("@nom", MySqlDbType.VarString).Value = nomfichier;
                    MyCommande.CommandText = string.Format("select * from inventaire_update where nomFichier = @nom;");
                    MyCommande.Connection.Open();
                    MySqlDataReader myReader = MyCommande.ExecuteReader();
                    Solvaria_Regroupement.InventaireUpdate retour = null;
                    if (myReader.Read())
                    {

                        // Same header mapping as getInventaireParIdInventaireUpdate; the two must
                        // stay in step with the inventaire_update column order.
                        retour = new Solvaria_Regroupement.InventaireUpdate(
                            myReader.GetInt32(0),
                            myReader.GetDateTime(1),
                            myReader.GetDateTime(2),
                            null,
                            null,
                            myReader.GetString(5),
                            (Solvaria_Regroupement.InventaireUpdate.TypeUpdate)myReader.GetInt16(6),
                            Convert.ToBoolean(myReader.GetInt16(7)),
                            myReader.GetString(8),
                            myReader.GetInt32(9),
                            null, null,
                            myReader.GetBoolean(12),
                            myReader.GetBoolean(13)
                            );

                        if (!myReader.IsDBNull(3))
                            retour.DateFinPromotion = myReader.GetDateTime(3);
                        if (!myReader.IsDBNull(4))
                            retour.DateFinCoutantPromotion = myReader.GetDateTime(4);
                        if (!myReader.IsDBNull(10))
                            retour.DateComplete = myReader.GetDateTime(10);
                        if (!myReader.IsDBNull(11))
                            retour.DateSynchronisationNouveauProduitEnLigne = myReader.GetDateTime(11);
                    }

                    MyCommande.Connection.Close();
                    MyCommande.Parameters.Clear();

                    return retour;

                }
            }

            /// <summary>
            /// Searches inventory updates with optional filters: numero as an id prefix,
            /// description and completepar as contains matches, type as an exact value when it is
            /// zero or more, and date as a year, year-month or full day. When afficherUploaded is
            /// false, rows with uploaded_ftp equal to 1 are excluded. Each placeholder is added
            /// under the same condition as its SQL clause, so the text never names a parameter that
            /// was not bound.
            /// </summary>
            public List<Solvaria_Regroupement.InventaireUpdate> getLstInventairePourRecherche(string numero, string description, int type, string date, string completepar, bool afficherUploaded)
            {
                using (Connexion connexionMy = new Connexion(true))
                {
                    MySqlCommand MyCommande = connexionMy.MySqlCommande;

                    // A trailing % makes a prefix match; numero 12 becomes 12% and matches ids 12,
                    // 120 and 1234, because LIKE compares the id as text. description and
                    // completepar are wrapped in % on both sides.
                    if (!string.IsNullOrWhiteSpace(numero)) MyCommande.Parameters.Add("@numero", MySqlDbType.VarString).Value = string.Format("{0}%", numero);
                    if (!string.IsNullOrWhiteSpace(description)) MyCommande.Parameters.Add("@description", MySqlDbType.VarString).Value = string.Format("%{0}%", description);
                    if (type >= 0) MyCommande.Parameters.Add("@type", MySqlDbType.Int16).Value = type;
                    if (!string.IsNullOrWhiteSpace(completepar)) MyCommande.Parameters.Add("@usagercompletion", MySqlDbType.VarString).Value = string.Format("%{0}%", completepar);

                    // The date is parsed by length only: eight characters split 4/2/2 into year,
                    // month and day, six split 4/2 into year and month, and four give the year
                    // alone. Any other length leaves all three at zero, so no date filter is
                    // added.
                    int annee = 0; int mois = 0; int jour = 0;
                    if (!string.IsNullOrWhiteSpace(date))
                    {
                        if (date.Length >= 4)
                        {
                            // A non-numeric part throws FormatException, which is swallowed. Parts
                            // parsed before the failure keep their values; with eight characters
                            // where only the month is not numeric, the year filter alone is
                            // applied.
                            try
                            {
                                if (date.Length == 8)
                                {
                                    annee = Convert.ToInt32(date.Substring(0, 4));
                                    mois = Convert.ToInt32(date.Substring(4, 2));
                                    jour = Convert.ToInt32(date.Substring(6, 2));
                                }
                                else if (date.Length == 6)
                                {
                                    annee = Convert.ToInt32(date.Substring(0, 4));
                                    mois = Convert.ToInt32(date.Substring(4, 2));
                                }
                                else if (date.Length == 4)
                                    annee = Convert.ToInt32(date);
                            }
                            catch (FormatException) { }

                            // A part that stays zero adds no parameter. The year 0000 therefore
                            // applies no year filter, even though the text parsed.
                            if (annee > 0) MyCommande.Parameters.Add("@year", MySqlDbType.Int32).Value = annee;
                            if (mois > 0) MyCommande.Parameters.Add("@month", MySqlDbType.Int32).Value = mois;
                            if (jour > 0) MyCommande.Parameters.Add("@day", MySqlDbType.Int32).Value = jour;

                        }
                    }

                    // where 1 = 1 lets every optional clause start with and. The left join keeps
                    // inventories that no user completed, and ifnull turns the missing name into
                    // an empty string so that GetString(14) further down never meets NULL.
                    MyCommande.CommandText = string.Format("select inv.*,ifnull(u.NomUsager,'') Usager from inventaire_update as inv left join usager as u on u.id = inv.idusager_complete where 1 = 1 ");

                    if (!string.IsNullOrWhiteSpace(numero))
                        MyCommande.CommandText += " and inv.idinventaire_update like @numero ";
                    if (!string.IsNullOrWhiteSpace(description))
                        MyCommande.CommandText += " and inv.description like @description ";
                    if (type >= 0)
                        MyCommande.CommandText += " and inv.type_update = @type ";
                    // Matching on ifnull(u.NomUsager,'') means inventories with no completing user
                    // have an empty name and so never match a non-blank completepar.
                    if (!string.IsNullOrWhiteSpace(completepar))
                        MyCommande.CommandText += " and ifnull(u.NomUsager,'') like @usagercompletion ";
                    if (!string.IsNullOrWhiteSpace(date))
                    {
                        // These use the same greater-than-zero tests as the parameter additions
                        // above, so each of @year, @month and @day appears in the SQL only when it
                        // was bound.
                        if (annee > 0) MyCommande.CommandText += " and year(inv.date_creation) = @year ";
                        if (mois > 0) MyCommande.CommandText += " and month(inv.date_creation) = @month ";
                        if (jour > 0) MyCommande.CommandText += " and day(inv.date_creation) = @day ";

                    }
                    // In SQL, NULL != 1 is not true, so when this clause is added rows whose
                    // uploaded_ftp is NULL are excluded as well as rows equal to 1.
                    if (!afficherUploaded) MyCommande.CommandText += " and inv.uploaded_ftp != 1 ";

                    MyCommande.Connection.Open();
                    MySqlDataReader myReader = MyCommande.ExecuteReader();

                    List<Solvaria_Regroupement.InventaireUpdate> retour = new List<Solvaria_Regroupement.InventaireUpdate>();

                    while (myReader.Read())
                    {
                        // Columns 0 to 13 come from inv.*, which assumes inventaire_update has
                        // exactly 14 columns; the joined Usager column then lands at ordinal 14.
                        Solvaria_Regroupement.InventaireUpdate inv = new Solvaria_Regroupement.InventaireUpdate(
                            myReader.GetInt32(0),
                            myReader.GetDateTime(1),
                            myReader.GetDateTime(2),
                            null,
                            null,
                            myReader.GetString(5),
                            (Solvaria_Regroupement.InventaireUpdate.TypeUpdate)myReader.GetInt16(6),
                            Convert.ToBoolean(myReader.GetInt16(7)),
                            myReader.GetString(8),
                            myReader.GetInt32(9),
                            null, null,
                            myReader.GetBoolean(12),
                            myReader.GetBoolean(13));
                        if (!myReader.IsDBNull(3))
                            inv.DateFinPromotion = myReader.GetDateTime(3);
                        if (!myReader.IsDBNull(4))
                            inv.DateFinCoutantPromotion = myReader.GetDateTime(4);
                        if (!myReader.IsDBNull(10))
                            inv.DateComplete = myReader.GetDateTime(10);
                        if (!myReader.IsDBNull(11))
                            inv.DateSynchronisationNouveauProduitEnLigne = myReader.GetDateTime(11);

                        // NomUsagerComplete is an empty string when no user completed the
                        // inventory, because of the ifnull in the select.
                        inv.NomUsagerComplete = myReader.GetString(14);

                        retour.Add(inv);
                    }

                    MyCommande.Connection.Close();
                    MyCommande.Parameters.Clear();

                    return retour;


                }
            }

            /// <summary>
            /// Lists inventory updates of type nouveau, optionally narrowed by id prefix and
            /// description, newest first. Results are capped at 500 rows.
            /// </summary>
            public List<Solvaria_Regroupement.InventaireUpdate> getLstMiseAJourNouveauxProduits(string numero, string description)
            {
                using (Connexion connexionMy = new Connexion(true))
                {
                    MySqlCommand MyCommande = connexionMy.MySqlCommande;

                    if (!string.IsNullOrWhiteSpace(numero)) MyCommande.Parameters.Add("@numero", MySqlDbType.VarString).Value = string.Format("{0}%", numero);
                    if (!string.IsNullOrWhiteSpace(description)) MyCommande.Parameters.Add("@description", MySqlDbType.VarString).Value = string.Format("%{0}%", description);
                    // The enum value is bound as an Int16 parameter, so it is compared against
                    // type_update by its numeric value.
                    MyCommande.Parameters.Add("@type_nouveau", MySqlDbType.Int16).Value = Solvaria_Regroupement.InventaireUpdate.TypeUpdate.nouveau;

                    MyCommande.CommandText = string.Format("select inv.* from inventaire_update as inv where inv.type_update = @type_nouveau ");

                    if (!string.IsNullOrWhiteSpace(numero))
                        MyCommande.CommandText += " and inv.idinventaire_update like @numero ";
                    if (!string.IsNullOrWhiteSpace(description))
                        MyCommande.CommandText += " and inv.description like @description ";

                    // Rows are sorted by date_synchro_nouveaux_produits, or by date_debut when
                    // that is NULL, in descending order. Past 500 matches, the oldest rows by that
                    // key are left out.
                    MyCommande.CommandText += " order by ifnull(inv.date_synchro_nouveaux_produits,inv.date_debut) desc limit 500 ";

                    MyCommande.Connection.Open();
                    MySqlDataReader myReader = MyCommande.ExecuteReader();

                    List<Solvaria_Regroupement.InventaireUpdate> retour = new List<Solvaria_Regroupement.InventaireUpdate>();

                    while (myReader.Read())
                    {
                        Solvaria_Regroupement.InventaireUpdate inv = new Solvaria_Regroupement.InventaireUpdate(
                            myReader.GetInt32(0),
                            myReader.GetDateTime(1),
                            myReader.GetDateTime(2),
                            null,
                            null,
                            myReader.GetString(5),
                            (Solvaria_Regroupement.InventaireUpdate.TypeUpdate)myReader.GetInt16(6),
                            Convert.ToBoolean(myReader.GetInt16(7)),
                            myReader.GetString(8),
                            myReader.GetInt32(9),
                            null, null,
                            myReader.GetBoolean(12),
                            myReader.GetBoolean(13));
                        if (!myReader.IsDBNull(3))
                            inv.DateFinPromotion = myReader.GetDateTime(3);
                        if (!myReader.IsDBNull(4))
                            inv.DateFinCoutantPromotion = myReader.GetDateTime(4);
                        if (!myReader.IsDBNull(10))
                            inv.DateComplete = myReader.GetDateTime(10);
                        if (!myReader.IsDBNull(11))
                            inv.DateSynchronisationNouveauProduitEnLigne = myReader.GetDateTime(11);
                        // DateSynchronisationEnLigne gets the new-product sync date when one
                        // exists and DateDebut otherwise, so it is assigned for every row
                        // returned.
                        if (inv.DateSynchronisationNouveauProduitEnLigne != null)
                            inv.DateSynchronisationEnLigne = inv.DateSynchronisationNouveauProduitEnLigne.Value;
                        else
                            inv.DateSynchronisationEnLigne = inv.DateDebut;


                        retour.Add(inv);
                    }

                    MyCommande.Connection.Close();
                    // Clearing here, as in the other inventory-level readers, leaves the command
                    // with no parameters after the read.
                    MyCommande.Parameters.Clear();

                    return retour;


                }
            }
        }


    }
}
