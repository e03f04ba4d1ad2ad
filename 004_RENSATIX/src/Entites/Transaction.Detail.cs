/*
 * Writes single columns, or one group of columns, of a row in the transactions_detail table
 * through parameterized UPDATE statements keyed by IdLigneTransaction or by IdTransactionEnsemble.
 * Most operations come in two forms. One builds its own Connexion and opens and closes the
 * connection around a single ExecuteNonQuery. The other takes a MySqlCommand from the caller,
 * never opens or closes its connection, and so needs that connection open before the call; this
 * lets the caller run several updates on one connection. Every method adds its parameters, sets
 * CommandText, executes, then clears the parameters so the same command can be used again with the
 * same names. Many methods first turn zero or empty values into null so the column is written as
 * NULL.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// Rewrites every editable column of this line in one UPDATE on the caller's open
            /// command. The normalizing steps below assign to the object's own properties, so after
            /// the call the instance itself holds null where it held 0 or an empty string. Budget,
            /// qte_expedie, surcharge_achat, prix_regulier, ligne, idgroupe and idfacture are not
            /// in this statement and are set by the other methods.
            /// </summary>
            public void Update2(MySqlCommand commande, string database = null, string address = null)
            {
                // A null IdProduit compares unequal to 0 and stays null, so only an explicit 0 is
                // cleared.
                if (IdProduit == 0)
                    IdProduit = null;

                if (IdStock == 0)
                    IdStock = null;

                if (IdFournisseur == 0)
                    IdFournisseur = null;

                if (IdUniteMesure == 0)
                    IdUniteMesure = null;

                // Quantities and amounts of exactly 0 are stored as NULL rather than 0. Negative
                // values pass through unchanged.
                if (QteVendue == 0)
                    QteVendue = null;

                if (Cout == 0)
                    Cout = null;

                if (Prix == 0)
                    Prix = null;

                if (Escompte == 0)
                    Escompte = null;

                // Only an exact empty string is cleared. A whitespace-only value such as "  " is
                // written as is, unlike UpdateCommentaireProfitabilite, which also clears blanks.
                if (Description == string.Empty)
                    Description = null;

                if (Piece == string.Empty)
                    Piece = null;

                if (Note == string.Empty)
                    Note = null;

                if (ProvisionTransport == 0)
                    ProvisionTransport = null;

                // A date on day 1 of year 1, the default DateTime, is treated as unset. Only the
                // date part is compared, so 0001-01-01 at 10:30 also becomes null.
                if (DateExpedition.HasValue && DateExpedition.Value.Date == new DateTime(1,1,1).Date)
                    DateExpedition = null;


                // The key IdLigneTransaction is bound without normalization. If no row has this
                // id, the UPDATE simply changes nothing.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = IdStock;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@idUm", MySqlDbType.Int32).Value = IdUniteMesure;
                commande.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = QteVendue;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@piece", MySqlDbType.String).Value = Piece;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                commande.Parameters.Add("@prov", MySqlDbType.Decimal).Value = ProvisionTransport;
                // StatutDeLaCommande gets no zero-to-null mapping, so a status of 0 is stored as
                // 0.
                commande.Parameters.Add("@statutCommande", MySqlDbType.Int16).Value = StatutDeLaCommande;
                commande.Parameters.Add("@dateExpedition", MySqlDbType.Date).Value = DateExpedition;

                commande.CommandText = "update transactions_detail set idproduit = @idProd, idstock = @idStck, idfournisseur = @idFourn, idunite_mesure = @idUm, qte_vendue = @qteVendue, cout = @cout, prix = @prix, escompte = @esc, description = @descrip, piece = @piece, note = @note, provision_transport = @prov,statut_commande = @statutCommande,date_expedition = @dateExpedition where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                // Clearing only happens after ExecuteNonQuery returns. It leaves the command free
                // for the next method to add @idLigneTransac and the other names again.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sets the budget column of this line on a connection of its own. The total comes from
            /// the argument, not from a property, and the instance is not modified.
            /// </summary>
            public void UpdateBudget(decimal? totalVendant)
            {
                // A total of exactly 0 is stored as NULL. For example, 0m becomes null and 125.50m
                // stays 125.50. A null argument stays null.
                if (totalVendant.HasValue && totalVendant.Value == 0)
                    totalVendant = null;

                using (var Connexion = new Connexion(true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@budget", MySqlDbType.Decimal).Value = totalVendant;

                    commande.CommandText = "update transactions_detail set budget = @budget where idtransactions_detail = @id;";
                    // The connection is opened here and closed right after execution. The using
                    // block disposes the Connexion when it ends, including when ExecuteNonQuery
                    // throws before Close is reached.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same budget update as the overload above, run on the caller's command. The caller
            /// keeps that command's connection open, and this method leaves it open.
            /// </summary>
            public void UpdateBudget(MySqlCommand commande, decimal? totalVendant)
            {
                if (totalVendant.HasValue && totalVendant.Value == 0)
                    totalVendant = null;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@budget", MySqlDbType.Decimal).Value = totalVendant;

                commande.CommandText = "update transactions_detail set budget = @budget where idtransactions_detail = @id;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Stores the profitability comment for this line. Empty or whitespace-only text is
            /// written as NULL; for example, "   " becomes null.
            /// </summary>
            public void UpdateCommentaireProfitabilite(string comment)
            {
                if (string.IsNullOrWhiteSpace(comment))
                    comment = null;

                using (var Connexion = new Connexion(true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@comment", MySqlDbType.String).Value = comment;

                    commande.CommandText = "update transactions_detail set commentaire_profitabilite = @comment where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            public void UpdateCoutGeler(bool state)
            {
                using (var Connexion = new Connexion(true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;
                    // Convert.ToInt16 maps true to 1 and false to 0, which are the only values
                    // this method writes to cout_geler.
                    commande.Parameters.Add("@state", MySqlDbType.Int16).Value = Convert.ToInt16(state);

                    commande.CommandText = "update transactions_detail set cout_geler = @state where idtransactions_detail = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }


            /// <summary>
            /// Writes QteExpedie for this line. The database and address arguments are passed to
            /// the Connexion constructor to select where the update runs.
            /// </summary>
            public void UpdateExpedie(string database = null, string address = null)
            {
                using (var Connexion = new Connexion(database, address, true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    // Only a positive quantity is written. With 3.5 the value 3.5 is stored, while
                    // 0, -2 or null store NULL. A lifted comparison with null is false, which is
                    // why null also gives NULL. The property itself is left unchanged.
                    commande.Parameters.Add("@exp", MySqlDbType.Decimal).Value = QteExpedie > 0 ? QteExpedie : null;

                    commande.CommandText = "update transactions_detail set qte_expedie = @exp where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same qte_expedie update as UpdateExpedie, run on the caller's already-open command.
            /// The database and address arguments do not appear in the body.
            /// </summary>
            public void UpdateExpedie2(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@exp", MySqlDbType.Decimal).Value = QteExpedie > 0 ? QteExpedie : null;

                commande.CommandText = "update transactions_detail set qte_expedie = @exp where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            public void UpdateSurchargeAchat(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                // Only a positive purchase surcharge is stored. Zero, negative or null values
                // write NULL, and SurchargeAchat keeps its value in memory.
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = SurchargeAchat > 0 ? SurchargeAchat : null;

                commande.CommandText = "update transactions_detail set surcharge_achat = @surchargeAchat where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sets prix_regulier from the argument on the caller's command. A value of 0 becomes
            /// NULL; any other value, including negatives, is written as given.
            /// </summary>
            public void UpdatePrixRegulier(MySqlCommand commande, decimal? prixReg)
            {
                if (prixReg.HasValue && prixReg.Value == 0)
                    prixReg = null;

                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prixReg;

                commande.CommandText = "update transactions_detail set prix_regulier = @prix where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Connection-owning counterpart of the overload above, with the same zero-to-null
            /// rule, targeting the given database and address.
            /// </summary>
            public void UpdatePrixRegulier(decimal? prixReg, string database = null, string address = null)
            {
                if (prixReg.HasValue && prixReg.Value == 0)
                    prixReg = null;

                using (var Connexion = new Connexion(database, address, true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prixReg;

                    commande.CommandText = "update transactions_detail set prix_regulier = @prix where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Stores the line's position number. The int parameter is never null, so 0 is written
            /// as 0.
            /// </summary>
            public void UpdateLigne(int ligne, string database = null, string address = null)
            {
                using (var Connexion = new Connexion(database, address, true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;

                    commande.CommandText = "update transactions_detail set ligne = @ligne where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same position update on the caller's open command.
            /// </summary>
            public void UpdateLigne2(MySqlCommand commande, int ligne)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;

                commande.CommandText = "update transactions_detail set ligne = @ligne where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Unlike UpdateLigne, the WHERE clause matches idtransactions_ensemble. Every detail
            /// row sharing this line's ensemble id gets the same ligne value, not just this row.
            /// </summary>
            public void UpdateLigneTransactionEnsemble(int ligne, string database = null, string address = null)
            {
                using (var Connexion = new Connexion(database, address, true))
                {
                    

                    var commande = Connexion.MySqlCommande;

                    // IdTransactionEnsemble.Value throws InvalidOperationException when the id is
                    // null. That happens before any SQL runs, and the surrounding using still
                    // disposes the Connexion.
                    commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = IdTransactionEnsemble.Value;
                    commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;

                    commande.CommandText = "update transactions_detail set ligne = @ligne where idtransactions_ensemble = @idTransacEnsemble;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Ensemble-wide ligne update on the caller's command. It needs a non-null
            /// IdTransactionEnsemble for the same reason as above.
            /// </summary>
            public void UpdateLigneTransactionEnsemble2(MySqlCommand commande, int ligne)
            {
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = IdTransactionEnsemble.Value;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;

                commande.CommandText = "update transactions_detail set ligne = @ligne where idtransactions_ensemble = @idTransacEnsemble;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Assigns this single line to group idGroupe on a connection of its own. No
            /// zero-to-null mapping is applied to the group id.
            /// </summary>
            public void UpdateGroupe(int idGroupe)
            {
                using (var Connexion = new Connexion(true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;

                    commande.CommandText = "update transactions_detail set idgroupe = @idGr where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same single-row group assignment run on the caller's open command.
            /// </summary>
            public void UpdateGroupe(MySqlCommand commande, int idGroupe)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;

                commande.CommandText = "update transactions_detail set idgroupe = @idGr where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Moves every row with this line's idtransactions_ensemble into group idGroupe. It
            /// throws before executing if IdTransactionEnsemble is null.
            /// </summary>
            public void UpdateGroupeTransactionEnsemble(int idGroupe)
            {
                using (var Connexion = new Connexion(true))
                {
                    

                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = IdTransactionEnsemble.Value;
                    commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;

                    commande.CommandText = "update transactions_detail set idgroupe = @idGr where idtransactions_ensemble = @idTransacEnsemble;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Ensemble-wide group update on the caller's command, with the same non-null
            /// requirement on IdTransactionEnsemble.
            /// </summary>
            public void UpdateGroupeTransactionEnsemble(MySqlCommand commande, int idGroupe)
            {
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = IdTransactionEnsemble.Value;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;

                commande.CommandText = "update transactions_detail set idgroupe = @idGr where idtransactions_ensemble = @idTransacEnsemble;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Links this line to invoice idFact on a connection built from the given database and
            /// address. An idFact of 0 is written as 0.
            /// </summary>
            public void UpdateFacture(int idFact, string database = null, string address = null)
            {
                using (var Connexion = new Connexion(database, address, true))
                {
                    

                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                    commande.CommandText = "update transactions_detail set idfacture = @idFact where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Invoice link on the caller's command. The database and address arguments do not
            /// appear in the body.
            /// </summary>
            public void UpdateFacture2(MySqlCommand commande, int idFact, string database = null, string address = null)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                commande.CommandText = "update transactions_detail set idfacture = @idFact where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes Note exactly as held. An empty string is stored as an empty string, because
            /// the empty-to-null step exists only in Update2.
            /// </summary>
            public void UpdateNote(string database = null, string address = null)
            {
                using (var Connexion = new Connexion(database, address, true))
                {
                    

                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;

                    commande.CommandText = "update transactions_detail set note = @note where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same note update on the caller's open command, with no normalization of Note.
            /// </summary>
            public void UpdateNote(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;

                commande.CommandText = "update transactions_detail set note = @note where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Updates product, stock and description together from the arguments, not from the
            /// instance properties, which stay unchanged. These parameters use System.Data.DbType
            /// rather than MySqlDbType. A null idStock writes NULL, but 0 is written as 0, unlike
            /// UpdateStock.
            /// </summary>
            public void UpdateProduitStockEtDescription(int idProduit, int? idStock, string description)
            {
                using (var Connexion = new Connexion(true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idProd", System.Data.DbType.Int32).Value = idProduit;
                    commande.Parameters.Add("@idStck", System.Data.DbType.Int32).Value = idStock;
                    commande.Parameters.Add("@desc", System.Data.DbType.String).Value = description;
                    commande.CommandText = "update transactions_detail set idproduit = @idProd, idstock = @idStck, description = @desc where idtransactions_detail = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes IdStock on a connection of its own, first turning a stock id of 0 into null
            /// on the instance itself.
            /// </summary>
            public void UpdateStock(string database = null, string address = null)
            {
                if (IdStock == 0)
                    IdStock = null;

                using (var Connexion = new Connexion(database, address, true))
                {
                    

                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = IdStock;

                    commande.CommandText = "update transactions_detail set idstock = @idStck where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                }
            }

            /// <summary>
            /// Stock update on the caller's command. It applies the same 0-to-null change to
            /// IdStock and clears the parameters afterward so the command can be reused.
            /// </summary>
            public void UpdateStock2(MySqlCommand commande)
            {
                if (IdStock == 0)
                    IdStock = null;

                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = IdStock;

                commande.CommandText = "update transactions_detail set idstock = @idStck where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes Cout on a connection of its own. A cost of 0 is set to null on the instance
            /// before binding, so the column receives NULL.
            /// </summary>
            public void UpdateCout()
            {
                if (Cout == 0)
                    Cout = null;

                using (var Connexion = new Connexion(true))
                {
                    var commande = Connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;

                    commande.CommandText = "update transactions_detail set cout = @cout where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Cost update on the caller's already-open command, with the same 0-to-null change to
            /// the Cout property.
            /// </summary>
            public void UpdateCout(MySqlCommand commande)
            {
                if (Cout == 0)
                    Cout = null;

                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;

                commande.CommandText = "update transactions_detail set cout = @cout where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
        }
    }
}
