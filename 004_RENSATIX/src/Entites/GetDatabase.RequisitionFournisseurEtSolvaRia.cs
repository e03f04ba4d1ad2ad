/*
 * Loads supplier requisitions, their detail lines and SolvaRia file records from a MySQL database
 * and maps each result row into an entity object by column position. Every method follows the same
 * sequence: it builds a Connexion, takes its MySqlCommande, sets parameters and SQL, opens the
 * connection, reads with a MySqlDataReader, then closes the connection. The `using` declaration
 * disposes the Connexion when the method exits. The requisition methods and three of the SolvaRia
 * methods accept an optional database and address, and some also take a pooling flag. The rest
 * always call Connexion(true), so their callers cannot choose the target. No method holds state
 * between calls, so the methods can be called in any order.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {

        /// <summary>
        /// Requisitions fournisseur
        /// </summary>
        public partial class RequisitionsFournisseur
        {
            /// <summary>
            /// retourne la dernier requisition du fournisseur
            /// </summary>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public RequisitionFournisseur? GetRequisitionFournisseurDernier(string? database = null, string? address = null)
            {
                // Starts as null and stays null when the table is empty: max() then yields NULL,
                // the outer WHERE matches nothing and Read returns false.
                RequisitionFournisseur? requisitionFournisseur = null;
                using Connexion c = new Connexion(database, address);
                MySqlCommand mysql = c.MySqlCommande;
                // The subquery picks the highest id. For example, with ids 3, 7 and 9 the row with
                // id 9 is returned. Columns are read by position, so this depends on the column
                // order of requisition_fournisseur under select *.
                mysql.CommandText = "select * from requisition_fournisseur where idrequisition_fournisseur = (select max(idrequisition_fournisseur) from requisition_fournisseur);";
                // The connection must be open before ExecuteReader runs, or the reader cannot be
                // created.
                mysql.Connection.Open();
                MySqlDataReader DataReader = mysql.ExecuteReader();

                // The id is the table's key, so at most one row is expected, and only the first
                // row is read.
                if (DataReader.Read())
                {
                    // The constructor takes the non-null columns 0–3, 7, 8 and 15. The nullable
                    // columns 4–6 and 9–14 are passed as null here and filled in below only when
                    // present. Columns 7 and 8 are cast from Int16 to enums, and C# accepts values
                    // that match no named member.
                    requisitionFournisseur = new RequisitionFournisseur(DataReader.GetInt32(0), DataReader.GetInt32(1), DataReader.GetInt32(2), DataReader.GetDateTime(3), null, null, null,
                        (RequisitionFournisseur.Status)DataReader.GetInt16(7), (RequisitionFournisseur.ModeDeRetour)DataReader.GetInt16(8), null, null, null, null, null, null, DataReader.GetInt32(15));

                    // Each IsDBNull check keeps the property at its constructor value of null when
                    // the database column is NULL, instead of calling a typed getter on a NULL
                    // value.
                    if (!DataReader.IsDBNull(4)) requisitionFournisseur.DateFermeture = DataReader.GetDateTime(4);
                    if (!DataReader.IsDBNull(5)) requisitionFournisseur.DateEnCours = DataReader.GetDateTime(5);
                    if (!DataReader.IsDBNull(6)) requisitionFournisseur.DateEnTransit = DataReader.GetDateTime(6);
                    if (!DataReader.IsDBNull(9)) requisitionFournisseur.Transporteur = DataReader.GetString(9);
                    if (!DataReader.IsDBNull(10)) requisitionFournisseur.ExpedieA1 = DataReader.GetString(10);
                    if (!DataReader.IsDBNull(11)) requisitionFournisseur.ExpedieA2 = DataReader.GetString(11);
                    if (!DataReader.IsDBNull(12)) requisitionFournisseur.ExpedieA3 = DataReader.GetString(12);
                    if (!DataReader.IsDBNull(13)) requisitionFournisseur.ExpedieA4 = DataReader.GetString(13);
                    if (!DataReader.IsDBNull(14)) requisitionFournisseur.Description = DataReader.GetString(14);
                }

                // Closes the connection explicitly before the Connexion is disposed at the end of
                // the method.
                mysql.Connection.Close();
                // Clears any parameters from the shared command object. This method adds none, but
                // the call keeps the same ending as its sibling methods.
                mysql.Parameters.Clear();
                return requisitionFournisseur;
            }

            /// <summary>
            /// Retourne l'element suivant
            /// </summary>
            /// <param name="id"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public RequisitionFournisseur? GetRequisitionFournisseurProchain(int id, string? database = null, string? address = null)
            {
                // Stays null when no requisition has a higher id than the one given, so the caller
                // can tell it has reached the end.
                RequisitionFournisseur? requisitionFournisseur = null;
                using Connexion c = new Connexion(database, address);
                MySqlCommand mysql = c.MySqlCommande;
                // Binds the id as an Int32 parameter instead of placing it in the SQL text.
                mysql.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                // Finds the smallest id strictly greater than @id. With ids 3, 7 and 9, id = 7
                // returns 9. Id = 9 makes min() NULL, so no row comes back and the method returns
                // null. Id = 5 also returns 7, so the given id does not have to exist.
                mysql.CommandText = "select * from requisition_fournisseur where idrequisition_fournisseur = (select min(idrequisition_fournisseur) from requisition_fournisseur where idrequisition_fournisseur > @id);";
                mysql.Connection.Open();
                MySqlDataReader DataReader = mysql.ExecuteReader();

                // At most one row can match, because the subquery returns a single key value.
                if (DataReader.Read())
                {
                    // Uses the same column mapping as GetRequisitionFournisseurDernier. Any change
                    // to the table or the constructor must be made in all three navigation
                    // methods.
                    requisitionFournisseur = new RequisitionFournisseur(DataReader.GetInt32(0), DataReader.GetInt32(1), DataReader.GetInt32(2), DataReader.GetDateTime(3), null, null, null,
                        (RequisitionFournisseur.Status)DataReader.GetInt16(7), (RequisitionFournisseur.ModeDeRetour)DataReader.GetInt16(8), null, null, null, null, null, null, DataReader.GetInt32(15));

                    // Leaves the optional dates and shipping fields null when their columns are
                    // NULL.
                    if (!DataReader.IsDBNull(4)) requisitionFournisseur.DateFermeture = DataReader.GetDateTime(4);
                    if (!DataReader.IsDBNull(5)) requisitionFournisseur.DateEnCours = DataReader.GetDateTime(5);
                    if (!DataReader.IsDBNull(6)) requisitionFournisseur.DateEnTransit = DataReader.GetDateTime(6);
                    if (!DataReader.IsDBNull(9)) requisitionFournisseur.Transporteur = DataReader.GetString(9);
                    if (!DataReader.IsDBNull(10)) requisitionFournisseur.ExpedieA1 = DataReader.GetString(10);
                    if (!DataReader.IsDBNull(11)) requisitionFournisseur.ExpedieA2 = DataReader.GetString(11);
                    if (!DataReader.IsDBNull(12)) requisitionFournisseur.ExpedieA3 = DataReader.GetString(12);
                    if (!DataReader.IsDBNull(13)) requisitionFournisseur.ExpedieA4 = DataReader.GetString(13);
                    if (!DataReader.IsDBNull(14)) requisitionFournisseur.Description = DataReader.GetString(14);
                }

                // Closes the connection, then removes the @id parameter so the command object ends
                // with no parameters attached.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return requisitionFournisseur;
            }

            /// <summary>
            /// Retourne l'element precedent
            /// </summary>
            /// <param name="id"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public RequisitionFournisseur? GetRequisitionFournisseurPrecedent(int id, string? database = null, string? address = null)
            {
                // Stays null when no lower id exists, which marks the first requisition.
                RequisitionFournisseur? requisitionFournisseur = null;
                using Connexion c = new Connexion(database, address);
                MySqlCommand mysql = c.MySqlCommande;
                mysql.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                // Mirrors the next-requisition query, using max() over ids strictly below @id.
                // With ids 3, 7 and 9, id = 7 returns 3. Id = 3 finds no lower id and returns
                // null.
                mysql.CommandText = "select * from requisition_fournisseur where idrequisition_fournisseur = (select max(idrequisition_fournisseur) from requisition_fournisseur where idrequisition_fournisseur < @id);";
                mysql.Connection.Open();
                MySqlDataReader DataReader = mysql.ExecuteReader();

                // Reads the single row if there is one. Otherwise the null set above is returned.
                if (DataReader.Read())
                {
                    // Builds the entity with the same positional mapping as the other two
                    // requisition lookups.
                    requisitionFournisseur = new RequisitionFournisseur(DataReader.GetInt32(0), DataReader.GetInt32(1), DataReader.GetInt32(2), DataReader.GetDateTime(3), null, null, null,
                        (RequisitionFournisseur.Status)DataReader.GetInt16(7), (RequisitionFournisseur.ModeDeRetour)DataReader.GetInt16(8), null, null, null, null, null, null, DataReader.GetInt32(15));

                    // Only non-NULL columns overwrite the nulls passed to the constructor.
                    if (!DataReader.IsDBNull(4)) requisitionFournisseur.DateFermeture = DataReader.GetDateTime(4);
                    if (!DataReader.IsDBNull(5)) requisitionFournisseur.DateEnCours = DataReader.GetDateTime(5);
                    if (!DataReader.IsDBNull(6)) requisitionFournisseur.DateEnTransit = DataReader.GetDateTime(6);
                    if (!DataReader.IsDBNull(9)) requisitionFournisseur.Transporteur = DataReader.GetString(9);
                    if (!DataReader.IsDBNull(10)) requisitionFournisseur.ExpedieA1 = DataReader.GetString(10);
                    if (!DataReader.IsDBNull(11)) requisitionFournisseur.ExpedieA2 = DataReader.GetString(11);
                    if (!DataReader.IsDBNull(12)) requisitionFournisseur.ExpedieA3 = DataReader.GetString(12);
                    if (!DataReader.IsDBNull(13)) requisitionFournisseur.ExpedieA4 = DataReader.GetString(13);
                    if (!DataReader.IsDBNull(14)) requisitionFournisseur.Description = DataReader.GetString(14);
                }

                // Closes the connection and drops the @id parameter.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return requisitionFournisseur;
            }

            /// <summary>
            /// Retourne la liste des détails pour une requisition fournisseur
            /// </summary>
            /// <param name="idRequisitionFournisseur"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public List<RequisitionFournisseur.Detail> GetLstDtlParIdRequisitionFournisseur(int idRequisitionFournisseur, string? database = null, string? address = null)
            {
                using Connexion c = new Connexion(database, address);
                // Returns the raw detail rows of one requisition, with no joins to other tables.
                MySqlCommand mysql = c.MySqlCommande;
                mysql.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisitionFournisseur;
                // select * is read by position, so the first four columns of
                // requisition_fournisseur_detail must match the Detail constructor's argument
                // order.
                mysql.CommandText = "select * from requisition_fournisseur_detail where idrequisition_fournisseur = @id;";
                // Opens the connection just before the reader needs it.
                mysql.Connection.Open();
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // The list is created empty, so an unknown id returns an empty list rather than
                // null.
                List<RequisitionFournisseur.Detail> lst = new List<RequisitionFournisseur.Detail>();
                // Reads every matching detail row, in the order the server returns it, since there
                // is no ORDER BY.
                while (DataReader.Read())
                {
                    // Columns 0–2 are read as Int32 and column 3 as a decimal quantity.
                    RequisitionFournisseur.Detail detail = new RequisitionFournisseur.Detail(DataReader.GetInt32(0), DataReader.GetInt32(1), DataReader.GetInt32(2), DataReader.GetDecimal(3));
                    lst.Add(detail);
                }
                // Closes the connection and clears @id once all rows have been read.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Reexecute la requete et va rechercher le produit correspondant
            /// </summary>
            /// <param name="idRequisitionFournisseur"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public List<RequisitionFournisseur.Detail> GetLstDtlParIdRequisitionFournisseurPourAffichage(int idRequisitionFournisseur, string? database = null, string? address = null)
            {
                using Connexion c = new Connexion(database, address);
                // Uses the same four detail columns as the method above, plus display fields
                // joined from the transaction line, stock, product and unit tables.
                MySqlCommand mysql = c.MySqlCommande;
                // The same @id filter as the plain detail list, so both methods select the same
                // requisition's lines before joins.
                mysql.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisitionFournisseur;
                // Positions 0–3 are rd.*, so this mapping requires requisition_fournisseur_detail
                // to have exactly four columns. Inner joins drop any detail line whose transaction
                // line, stock, product or unit row is missing. The ifnull wrappers replace NULL
                // ids, quantities and unit codes with 0 or ''. Rows are sorted by transaction line
                // number, then by transaction line id.
                mysql.CommandText = "select rd.*,ifnull(dtl.idproduit,0),ifnull(dtl.idstock,0),dtl.ligne,stck.numero,p.numero,dtl.description,ifnull(dtl.qte_vendue,0), ifnull(dtl.qte_expedie,0),ifnull(um.codefr,''),ifnull(um.codean,''),ifnull(dtl.cout,0),ifnull(um.id,0) from requisition_fournisseur_detail as rd join transactions_detail as dtl on dtl.idtransactions_detail = rd.idligne_transaction join stock as stck on stck.id = dtl.idstock join produit as p on p.id = dtl.idproduit join unite_vente as um on um.id = dtl.idunite_mesure where idrequisition_fournisseur = @id order by dtl.ligne,dtl.idtransactions_detail;";
                // The connection is opened only after the command text and parameter are set.
                mysql.Connection.Open();
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // Starts empty, so a requisition with no joinable lines gives an empty list.
                List<RequisitionFournisseur.Detail> lst = new List<RequisitionFournisseur.Detail>();
                while (DataReader.Read())
                {
                    // The constructor takes the same four base columns as
                    // GetLstDtlParIdRequisitionFournisseur.
                    RequisitionFournisseur.Detail detail = new RequisitionFournisseur.Detail(DataReader.GetInt32(0), DataReader.GetInt32(1), DataReader.GetInt32(2), DataReader.GetDecimal(3));
                    // Column 4 is ifnull(dtl.idproduit,0), so a missing product id arrives as 0.
                    detail.IdProduit = DataReader.GetInt32(4);
                    detail.IdStock = DataReader.GetInt32(5);
                    // dtl.ligne, stck.numero, p.numero and dtl.description have no ifnull default,
                    // unlike the columns around them.
                    detail.Ligne = DataReader.GetInt32(6);
                    // Holds the stock number, which is only copied into Stock further down.
                    int stck = DataReader.GetInt32(7);
                    // Stock is set as text only when the number is greater than 1. A stock number
                    // of 0 or 1 leaves Stock unchanged.
                    if (stck > 1) detail.Stock = stck.ToString();
                    // Column 8 is the product number, p.numero.
                    detail.CodeProduit = DataReader.GetString(8);
                    detail.Description = DataReader.GetString(9);
                    // Columns 10 and 11 default to 0 through ifnull when the transaction line has
                    // no sold or shipped quantity.
                    detail.QteVendue = DataReader.GetDecimal(10);
                    detail.QteExpedie = DataReader.GetDecimal(11);
                    // Picks the unit code for the current language. Column 12 (codefr) is used
                    // when Langue.IsAnglais() is false, and column 13 (codean) otherwise. Both
                    // default to ''.
                    if (!Langue.IsAnglais()) detail.UM = DataReader.GetString(12);
                    else detail.UM = DataReader.GetString(13);
                    // Column 14 is the line cost and column 15 the unit id, both defaulting to 0.
                    detail.Cout = DataReader.GetDecimal(14);
                    detail.IdUm = DataReader.GetInt32(15);

                    // Each joined row becomes one Detail, in the SQL sort order.
                    lst.Add(detail);
                }
                // Closes the connection and clears @id before returning.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return lst;
            }
            /// <summary>
            /// Retourne la liste pour l'impression
            /// </summary>
            /// <param name="idRequisitionFournisseur"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public List<Entites.Livraisons.Impression> GetInformationPourImpression(int idRequisitionFournisseur, string? database = null, string? address = null)
            {
                using Connexion c = new Connexion(database, address);
                // Collects per-line quantity, weight and packing values for printing, joining the
                // same tables as the display query except the unit table.
                MySqlCommand mysql = c.MySqlCommande;
                mysql.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisitionFournisseur;
                // The inner joins keep only detail lines that have a transaction line, stock and
                // product. Product weight, weight unit and boxes per pallet default to 0 through
                // ifnull, while stck.contenant_total has no default. There is no ORDER BY, so row
                // order is left to the server.
                mysql.CommandText = "select rd.idligne_transaction,stck.id,rd.quantite, ifnull(p.poid,0), ifnull(p.um_poid,0), stck.contenant_total, ifnull(stck.boite_par_palette,0) from requisition_fournisseur_detail as rd join transactions_detail as dtl on dtl.idtransactions_detail = rd.idligne_transaction join stock as stck on stck.id = dtl.idstock join produit as p on p.id = dtl.idproduit where idrequisition_fournisseur = @id;";
                mysql.Connection.Open();
                // Columns are read by position in the order of the select list above.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // Returns an empty list when the requisition has no joinable lines.
                List<Entites.Livraisons.Impression> lst = new List<Entites.Livraisons.Impression>();
                while (DataReader.Read())
                {
                    // Each Impression is filled one property at a time from the seven selected
                    // columns.
                    Entites.Livraisons.Impression impression = new Entites.Livraisons.Impression();
                    impression.IdLigneTransaction = DataReader.GetInt32(0);
                    impression.IdStock = DataReader.GetInt32(1);
                    // QteLivre takes the quantity stored on the requisition detail line
                    // (rd.quantite).
                    impression.QteLivre = DataReader.GetDecimal(2);
                    impression.Poid = DataReader.GetDecimal(3);
                    // The weight unit is read as Int16 and cast to Produit.MesurePoid. A missing
                    // value becomes 0 through ifnull.
                    impression.MesurePoid = (Entites.Produit.MesurePoid)DataReader.GetInt16(4);
                    impression.ContenantTotal = DataReader.GetDecimal(5);
                    // Boxes per pallet is 0 when the stock row has no value.
                    impression.BoiteParPalette = DataReader.GetDecimal(6);

                    // One entry per joined detail line.
                    lst.Add(impression);
                }
                // Closes the connection and clears @id.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return lst;
            }
        }

        /// <summary>
        /// Solvaria
        /// </summary>
        public partial class SolvaRia
        {
            /// <summary>
            /// Retourne si le ficheir a déjà été traité
            /// </summary>
            /// <param name="fichier"></param>
            /// <returns></returns>
            public bool FichierTraite(string fichier)
            {
                using Connexion c = new Connexion(true);
                // Uses the Connexion(true) overload, since this method takes no database or
                // address.
                MySqlCommand mysql = c.MySqlCommande;
                // The file name is bound as a string parameter and compared for exact equality.
                mysql.Parameters.Add("@fichier", MySqlDbType.String).Value = fichier;
                // limit 1 is enough, because the method only tests whether a match exists.
                mysql.CommandText = "select idsolvaria from solvaria where fichier = @fichier limit 1;";
                mysql.Connection.Open();
                // The reader is opened only to test for rows, and no row is actually read.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // HasRows is true when at least one solvaria row has this file name, meaning the
                // file has already been recorded.
                bool ok = DataReader.HasRows;
                // Closes the connection and clears @fichier before returning the result.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return ok;
            }
            /// <summary>
            /// Retourne les données
            /// </summary>
            /// <param name="idSolvaRia"></param>
            /// <returns></returns>
            public RENSATIX.Entites.SolvaRia? GetFichierSolvaRia(int idSolvaRia)
            {
                using Connexion c = new Connexion(true);
                // Looks up one SolvaRia record by its key, using the Connexion(true) overload.
                MySqlCommand mysql = c.MySqlCommande;
                mysql.Parameters.Add("@id", MySqlDbType.Int32).Value = idSolvaRia;
                // select * is mapped by position, so the first four solvaria columns must be id,
                // date and two strings in constructor order.
                mysql.CommandText = "select * from solvaria where idsolvaria = @id;";
                mysql.Connection.Open();
                // An unknown id gives no row, and the method returns null.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                RENSATIX.Entites.SolvaRia? solvaRia = null;
                // Columns 2 and 3 are read with GetString and have no NULL check.
                if (DataReader.Read()) solvaRia = new Entites.SolvaRia(DataReader.GetInt32(0), DataReader.GetDateTime(1), DataReader.GetString(2), DataReader.GetString(3));
                // Closes the connection and clears @id.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return solvaRia;
            }

            /// <summary>
            /// Retourne les données
            /// </summary>
            /// <param name="nom"></param>
            /// <returns></returns>
            public RENSATIX.Entites.SolvaRia? GetFichierSolvaRiaParNomFichier(string nom, string? database = null, string? address = null, bool pooling = true)
            {
                using Connexion c = new Connexion(database, address, pooling);
                // Same lookup as GetFichierSolvaRia, but by file name and on a connection built
                // from the given database, address and pooling flag.
                MySqlCommand mysql = c.MySqlCommande;
                mysql.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                // Unlike FichierTraite there is no limit. If several rows share the name, only the
                // first one read is returned, and without ORDER BY which row comes first is not
                // fixed.
                mysql.CommandText = "select * from solvaria where fichier = @nom;";
                mysql.Connection.Open();
                // Runs the name lookup on the connection opened above.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                RENSATIX.Entites.SolvaRia? solvaRia = null;
                // Uses the same four-column mapping as the other SolvaRia lookups, and returns
                // null when nothing matches.
                if (DataReader.Read()) solvaRia = new Entites.SolvaRia(DataReader.GetInt32(0), DataReader.GetDateTime(1), DataReader.GetString(2), DataReader.GetString(3));
                // Closes the connection and clears @nom.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return solvaRia;
            }
            /// <summary>
            /// Retourne les données
            /// </summary>
            /// <param name="num"></param>
            /// <returns></returns>
            public RENSATIX.Entites.SolvaRia? GetFichierSolvaRiaParNumeroFichier(string num, string? database = null, string? address = null, bool pooling = true)
            {
                using Connexion c = new Connexion(database, address, pooling);
                // Looks up by numero_fichier instead of by name, with the same optional connection
                // settings.
                MySqlCommand mysql = c.MySqlCommande;
                mysql.Parameters.Add("@num", MySqlDbType.String).Value = num;
                // Only the first matching row is used, as in the lookup by name.
                mysql.CommandText = "select * from solvaria where numero_fichier = @num;";
                mysql.Connection.Open();
                // A number with no match leaves the result null.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                RENSATIX.Entites.SolvaRia? solvaRia = null;
                // Builds the entity from columns 0–3 when a row is found.
                if (DataReader.Read()) solvaRia = new Entites.SolvaRia(DataReader.GetInt32(0), DataReader.GetDateTime(1), DataReader.GetString(2), DataReader.GetString(3));
                // Closes the connection and clears @num.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return solvaRia;
            }

            /// <summary>
            /// Retourne la liste pour l'historique des fichiers
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.SolvaRia> GetLstFichierPourHistorique()
            {
                using Connexion c = new Connexion(true);
                // Uses the Connexion(true) overload, and this query has no parameters.
                MySqlCommand mysql = c.MySqlCommande;
                // The inner join drops files that have no solvaria_fichier row. A file with
                // several such rows appears once per row, each with its own update type. The list
                // runs newest first, and idsolvaria breaks ties between rows with the same date.
                mysql.CommandText = "select f.*,ff.type_update from solvaria as f join solvaria_fichier as ff on ff.idsolvaria = f.idsolvaria order by date desc,idsolvaria desc";
                // Opens the connection for the history query.
                mysql.Connection.Open();
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // Empty when no file has a solvaria_fichier row.
                List<RENSATIX.Entites.SolvaRia> lst = new List<RENSATIX.Entites.SolvaRia>();
                // Each row becomes a separate entry, so a file can appear more than once.
                while (DataReader.Read())
                {
                    // Columns 0–3 come from f.*, mapped like the single-file lookups.
                    RENSATIX.Entites.SolvaRia solvaria = new RENSATIX.Entites.SolvaRia(DataReader.GetInt32(0), DataReader.GetDateTime(1), DataReader.GetString(2), DataReader.GetString(3));

                    // type_update is the fifth column, right after the four solvaria columns read
                    // by the constructor.
                    int type = DataReader.GetInt16(4);
                    // Turns the numeric update type into a label in the current language. For
                    // example, type 3 gives "New products" in English and "Nouveaux produits"
                    // otherwise. A value outside 0–4 matches no branch and leaves TypeUpdate
                    // unset.
                    if (type == 1)
                    {
                        solvaria.TypeUpdate = (Langue.IsAnglais() ? "Full list/ prices edit" : "Liste complète / Modification de prix");
                    }
                    else if (type == 3)
                    {
                        solvaria.TypeUpdate = (Langue.IsAnglais() ? "New products" : "Nouveaux produits");
                    }
                    else if (type == 0)
                    {
                        // Type 0 uses the same label in both languages.
                        solvaria.TypeUpdate = "Promotion";
                    }
                    else if (type == 2)
                    {
                        solvaria.TypeUpdate = (Langue.IsAnglais() ? "Products withdrawal" : "Retrait de produits");
                    }
                    else if (type == 4)
                    {
                        solvaria.TypeUpdate = (Langue.IsAnglais() ? "Product code edit" : "Changement code produit");
                    }

                    // The entry is added whether or not a label was assigned.
                    lst.Add(solvaria);
                }
                // Closes the connection. Clearing parameters has no effect here, because none were
                // added.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Retourne les erreurs d'un fichier en question
            /// </summary>
            /// <param name="idSolvaria"></param>
            /// <returns></returns>
            public List<RENSATIX.Entites.SolvaRia.Erreur> GetLstErreursParFichier(int idSolvaria)
            {
                using Connexion c = new Connexion(true);
                // Uses the Connexion(true) overload to read the errors recorded for one file.
                MySqlCommand mysql = c.MySqlCommande;
                mysql.Parameters.Add("@idFl", MySqlDbType.Int32).Value = idSolvaria;
                // The left join keeps errors whose numero_fournisseur matches no supplier. For
                // those rows f.nom is NULL. Errors are grouped by type_erreur, ascending.
                mysql.CommandText = "select fe.*,f.nom from solvaria_erreur as fe left join fournisseur_s as f on f.numero = fe.numero_fournisseur where fe.idsolvaria = @idFl order by type_erreur;";
                mysql.Connection.Open();
                // Reads the rows for the file id bound as @idFl.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // An id with no errors returns an empty list.
                List<RENSATIX.Entites.SolvaRia.Erreur> lst = new List<RENSATIX.Entites.SolvaRia.Erreur>();
                while (DataReader.Read())
                {
                    // Columns 0–8 come from fe.*, so solvaria_erreur must list an id, a file id,
                    // six strings and an Int16 error type in that order. The type is cast to
                    // Erreur.Type.
                    RENSATIX.Entites.SolvaRia.Erreur erreur = new RENSATIX.Entites.SolvaRia.Erreur(DataReader.GetInt32(0), DataReader.GetInt32(1), DataReader.GetString(2), DataReader.GetString(3), DataReader.GetString(4), DataReader.GetString(5), DataReader.GetString(6), DataReader.GetString(7), (RENSATIX.Entites.SolvaRia.Erreur.Type)DataReader.GetInt16(8));
                    // Column 9 is the joined supplier name. It is set only when a supplier
                    // matched, and otherwise stays at the constructor's value.
                    if (!DataReader.IsDBNull(9)) erreur.NomFournisseurRegroupement = DataReader.GetString(9);
                    lst.Add(erreur);
                }
                // Closes the connection and clears @idFl.
                mysql.Connection.Close();
                mysql.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Retourne la liste de référencement SolvaRia
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.SolvaRia.Referencement> GetLstReferencement(string? database = null, string? address = null, bool pooling = true)
            {
                using Connexion c = new Connexion(database, address, pooling);
                // Reads the whole referencement table on a connection built from the optional
                // database, address and pooling flag.
                MySqlCommand mysql = c.MySqlCommande;
                // No WHERE clause, so every referencement row is returned in server order.
                mysql.CommandText = "select * from solvaria_referencement;";
                mysql.Connection.Open();
                // Each row is mapped by position with select *.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // Empty when the table has no rows.
                List<RENSATIX.Entites.SolvaRia.Referencement> lst = new List<RENSATIX.Entites.SolvaRia.Referencement>();
                while (DataReader.Read()) lst.Add(new RENSATIX.Entites.SolvaRia.Referencement(DataReader.GetInt32(0), DataReader.GetString(1), DataReader.GetInt32(2), (RENSATIX.Entites.SolvaRia.Erreur.Type)DataReader.GetInt16(3)));
                // Closes the connection. No parameters were added, and this method does not clear
                // them.
                mysql.Connection.Close();
                return lst;
            }
            /// <summary>
            /// Retourne la liste des catégories de regroupement
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.SolvaRia.CategorieRegroupement> GetLstCategorieRegroupement(string? database = null, string? address = null)
            {
                using Connexion c = new Connexion(database, address);
                // Reads category rows for regroupement synchronisation.
                MySqlCommand mysql = c.MySqlCommande;
                // Only categories with synchroniser_maj_regroupement = 1 are returned, as id, code
                // and the French and English descriptions.
                mysql.CommandText = "select idcategories,code,descriptionfr,descriptionan from categories where synchroniser_maj_regroupement = 1;";
                mysql.Connection.Open();
                // Columns are read in the order of the select list.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // Returns an empty list when no category carries the flag.
                List<RENSATIX.Entites.SolvaRia.CategorieRegroupement> lst = new List<RENSATIX.Entites.SolvaRia.CategorieRegroupement>();
                while (DataReader.Read()) lst.Add(new RENSATIX.Entites.SolvaRia.CategorieRegroupement(DataReader.GetInt32(0),DataReader.GetString(1), DataReader.GetString(2), DataReader.GetString(3)));
                // Closes the connection before returning the list.
                mysql.Connection.Close();
                return lst;
            }
            /// <summary>
            /// Retourne la liste de référencement SolvaRia pour les unites de vente
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.SolvaRia.UMRegroupement> GetLstUniteVenteRegroupement(string? database = null, string? address = null)
            {
                using Connexion c = new Connexion(database, address);
                // Lists every sales unit, with no filter.
                MySqlCommand mysql = c.MySqlCommande;
                // Only the id and the French and English codes are selected, in the order the
                // UMRegroupement constructor takes them.
                mysql.CommandText = "select Id,CodeFr,CodeAn from unite_vente;";
                mysql.Connection.Open();
                // Columns 1 and 2 are read with GetString and have no NULL check.
                MySqlDataReader DataReader = mysql.ExecuteReader();
                // Empty when unite_vente has no rows.
                List<RENSATIX.Entites.SolvaRia.UMRegroupement> lst = new List<RENSATIX.Entites.SolvaRia.UMRegroupement>();
                while (DataReader.Read()) lst.Add(new RENSATIX.Entites.SolvaRia.UMRegroupement(DataReader.GetInt32(0), DataReader.GetString(1), DataReader.GetString(2)));
                // Closes the connection. No parameters were added to this command.
                mysql.Connection.Close();
                return lst;
            }
        }

    }
}
