/*
 * Reads and deletes rows of transactions_forfaitaire, turning each row into a
 * Transaction.Forfaitaire through the same positional column mapping. Rows are fetched by
 * transaction, by invoice or singly by id. The by-transaction read joins transactions_facture,
 * which also brings its renverse flag. The delete removes every row of one invoice. Each method
 * opens its own Connexion in a using block, binds its id as a parameter, runs the command, closes
 * the connection and clears the parameters before returning.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Forfaitaire
        {
            /// <summary>
            /// Gets the lines of every invoice whose idtransaction equals idTransac, so an unknown
            /// id yields an empty list. The reader works by column position: dtl.* fills indexes 0
            /// to 10, which puts f.renverse at index 11. A change to the table's column order or
            /// count would shift it.
            /// </summary>
            public List<Transaction.Forfaitaire> GetLstDtlForfaitaireParTransac(int idTransac, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.CommandText = "select dtl.*, f.renverse from transactions_forfaitaire as dtl " +
                                      "join transactions_facture as f on f.idtransactions_facture = dtl.idtransactions_facture and f.idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    MySqlDataReader lect = cmd.ExecuteReader();
                    var dtl = new List<Transaction.Forfaitaire>();
                    while (lect.Read())
                    {
                        int? idSc = null;
                        int? idCot = null;
                        int? idType = null;
                        string note = null;
                        decimal? mt = null;

                        // Columns 2, 3, 4, 6 and 9 may be NULL and map to null values. Columns 0,
                        // 1, 5, 7, 8 and 10 are read without a check, so a NULL in any of them
                        // makes the read throw.
                        if (!lect.IsDBNull(2)) idSc = lect.GetInt32(2);
                        if (!lect.IsDBNull(3)) idCot = lect.GetInt32(3);
                        if (!lect.IsDBNull(4)) idType = lect.GetInt32(4);
                        if (!lect.IsDBNull(6)) note = lect.GetString(6);
                        if (!lect.IsDBNull(9)) mt = lect.GetDecimal(9);

                        // Note and Cout are not constructor arguments, so they are set through the
                        // initializer. Column 10 is read as a short and cast to the Type enum.
                        dtl.Add(new Transaction.Forfaitaire(lect.GetInt32(0), lect.GetInt32(1), idSc, idCot, idType, lect.GetString(5), lect.GetDecimal(8), mt, (Transaction.Forfaitaire.Type)lect.GetInt16(10)) { Note = note, Cout = lect.GetDecimal(7) });
                        // Renverser is set on the item just added, and only when renverse is not
                        // NULL. Convert.ToBoolean turns 0 into false and any other value, such as
                        // 1, into true.
                        if (!lect.IsDBNull(11)) dtl[dtl.Count - 1].Renverser = Convert.ToBoolean(lect.GetInt16(11));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return dtl;
                }
            }

            /// <summary>
            /// Uses the same mapping as the by-transaction read, but filters on the invoice id
            /// directly and reads no renverse column, so Renverser keeps whatever the constructor
            /// gives it.
            /// </summary>
            public List<Transaction.Forfaitaire> GetLstDtlForfaitaireParFacture(int idFacture, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    cmd.CommandText = "select dtl.* from transactions_forfaitaire as dtl " +
                                      "where dtl.idtransactions_facture = @idFact;";
                    cmd.Connection.Open();
                    MySqlDataReader lect = cmd.ExecuteReader();
                    var dtl = new List<Transaction.Forfaitaire>();
                    while (lect.Read())
                    {
                        int? idSc = null;
                        int? idCot = null;
                        int? idType = null;
                        string note = null;
                        decimal? mt = null;

                        if (!lect.IsDBNull(2)) idSc = lect.GetInt32(2);
                        if (!lect.IsDBNull(3)) idCot = lect.GetInt32(3);
                        if (!lect.IsDBNull(4)) idType = lect.GetInt32(4);
                        if (!lect.IsDBNull(6)) note = lect.GetString(6);
                        if (!lect.IsDBNull(9)) mt = lect.GetDecimal(9);

                        dtl.Add(new Transaction.Forfaitaire(lect.GetInt32(0), lect.GetInt32(1), idSc, idCot, idType, lect.GetString(5), lect.GetDecimal(8), mt, (Transaction.Forfaitaire.Type)lect.GetInt16(10)) { Note = note, Cout = lect.GetDecimal(7) });
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return dtl;
                }
            }

            /// <summary>
            /// Returns the line with id idDtl, or null when no row matches; at most one row is
            /// read.
            /// </summary>
            public Transaction.Forfaitaire GetDetailForfaitaireParId(int idDtl, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtl;
                    cmd.CommandText = "select * from transactions_forfaitaire where idtransactions_forfaitaire = @idDtl;";
                    cmd.Connection.Open();
                    MySqlDataReader lect = cmd.ExecuteReader();
                    Transaction.Forfaitaire dtl = null;
                    if (lect.Read())
                    {
                        int? idSc = null;
                        int? idCot = null;
                        int? idType = null;
                        string note = null;
                        decimal? mt = null;

                        if (!lect.IsDBNull(2)) idSc = lect.GetInt32(2);
                        if (!lect.IsDBNull(3)) idCot = lect.GetInt32(3);
                        if (!lect.IsDBNull(4)) idType = lect.GetInt32(4);
                        if (!lect.IsDBNull(6)) note = lect.GetString(6);
                        if (!lect.IsDBNull(9)) mt = lect.GetDecimal(9);

                        dtl = new Transaction.Forfaitaire(lect.GetInt32(0), lect.GetInt32(1), idSc, idCot, idType, lect.GetString(5), lect.GetDecimal(8), mt, (Transaction.Forfaitaire.Type)lect.GetInt16(10)) { Note = note, Cout = lect.GetDecimal(7) };
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return dtl;
                }
            }

            /// <summary>
            /// Deletes every line of invoice idFacture in one statement; an invoice with no lines
            /// raises nothing, since the affected count is not checked. Unlike the reads, it takes
            /// no database or address and builds its Connexion with true.
            /// </summary>
            public void DeleteParFacture(int idFacture)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    cmd.CommandText = "delete from transactions_forfaitaire where idtransactions_facture = @idFact;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
