/*
 * Stores installation requests, their detail lines and their attachment links in MySQL through
 * MySqlConnector commands. UpdateTraiterEnBatch and the PieceJointe methods that take database and
 * address each build their own Connexion, then open and close its connection around one statement.
 * Detail's methods and PieceJointe's second Insert run on a command the caller supplies instead;
 * that command's connection must already be open, because these methods never open it. Every
 * method sets named parameters, runs one statement and then clears the parameter collection, so
 * the same command can carry the next statement.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELMEVEX;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class DemandeInstallation
        {
            /// <summary>
            /// Numbered states of an installation request, 0 through 3. The explicit values keep
            /// each state's number fixed even if the members are reordered.
            /// </summary>
            public enum Statut
            {
                enattente = 0,
                envoye = 1,
                accepte = 2,
                refuse = 3,
            }

            /// <summary>
            /// Sets the traite flag on every request whose id is in demandesIds, with one update
            /// statement on a connection of its own.
            /// </summary>
            public static void UpdateTraiterEnBatch(List<int> demandesIds, bool traite, string database = null, string address = null)
            {
                using (Connexion cnx = new Connexion(database, address))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    // The bool goes in as 1 or 0 through Convert.ToInt16.
                    commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(traite);
                    commande.CommandText = "update transactions_demande_installation set traite = @traite where ";
                    string condition = string.Empty;
                    // Builds an OR chain from the ids. An empty condition marks the first id,
                    // which gets no leading "or". For ids 4 and 9, the statement ends with "where
                    // iddemande_installation = 4 or iddemande_installation = 9". The ids are ints,
                    // so only their digits enter the text.
                    foreach (int id in demandesIds)
                    {
                        if (string.IsNullOrWhiteSpace(condition)) condition += " iddemande_installation = " + id.ToString();
                        else condition += " or iddemande_installation = " + id.ToString();
                    }
                    commande.CommandText += condition;
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            public partial class Detail
            {
                public int IdDetail { get; set; }
                public int IdDemandeInstallation { get; set; }
                public string Description { get; set; }
                public Detail(int iddetail, int iddemandeins, string desc)
                {
                    this.IdDetail = iddetail;
                    this.IdDemandeInstallation = iddemandeins;
                    this.Description = desc;
                }
                /// <summary>
                /// Adds one detail line for IdDemandeInstallation. The first column is given null
                /// so the database sets it. The new id is not read back, so IdDetail keeps the
                /// value it was constructed with.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@iddemandeins", MySqlDbType.Int32).Value = this.IdDemandeInstallation;
                    commande.Parameters.Add("@desc", MySqlDbType.String).Value = this.Description;
                    commande.CommandText = "insert into transactions_demande_installation_detail values(null,@iddemandeins,@desc);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Rewrites only the description of the row found by IdDetail;
                /// IdDemandeInstallation is not sent.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@iddetail", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.Parameters.Add("@desc", MySqlDbType.String).Value = this.Description;
                    commande.CommandText = "update transactions_demande_installation_detail set description = @desc where iddetail = @iddetail;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Removes the single detail row matched by IdDetail.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@iddetail", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.CommandText = "delete from transactions_demande_installation_detail where iddetail = @iddetail;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Link between an installation request and an attachment, identified only by the pair
            /// of ids, with no id of its own.
            /// </summary>
            public class PieceJointe
            {
                public int IdDemandeInstallation { get; set; }
                public int IdPieceJointe { get; set; }
                public PieceJointe(int idDemandeIns, int idPj)
                {
                    this.IdDemandeInstallation = idDemandeIns;
                    this.IdPieceJointe = idPj;
                }
                /// <summary>
                /// Inserts the link on a connection of its own. The values list names no columns,
                /// so the table's columns must be in the order request id, then attachment id.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (Connexion cnx = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDemandeIns", MySqlDbType.Int32).Value = this.IdDemandeInstallation;
                        commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = this.IdPieceJointe;
                        commande.CommandText = "insert into transactions_demande_installation_pj values(@idDemandeIns, @idPj);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same insert as the overload above, but on the caller's command, whose connection
                /// must already be open.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idDemandeIns", MySqlDbType.Int32).Value = this.IdDemandeInstallation;
                    commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = this.IdPieceJointe;
                    commande.CommandText = "insert into transactions_demande_installation_pj values(@idDemandeIns, @idPj);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Returns true when at least one row holds this exact pair of ids. HasRows is read
                /// before the connection closes, while the reader can still answer.
                /// </summary>
                public bool Exist(string database = null, string address = null)
                {
                    using (Connexion cnx = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDemandeIns", MySqlDbType.Int32).Value = this.IdDemandeInstallation;
                        commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = this.IdPieceJointe;
                        commande.CommandText = "select * from transactions_demande_installation_pj where iddemande_installation = @idDemandeIns and idpiece_jointe = @idPj;";
                        commande.Connection.Open();
                        var reader = commande.ExecuteReader();
                        bool exist = reader.HasRows;
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        return exist;
                    }
                }
                /// <summary>
                /// Deletes every row holding this pair. When nothing matches, nothing is deleted
                /// and the statement still succeeds.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion cnx = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDemandeIns", MySqlDbType.Int32).Value = this.IdDemandeInstallation;
                        commande.Parameters.Add("@idPj", MySqlDbType.Int32).Value = this.IdPieceJointe;
                        commande.CommandText = "delete from transactions_demande_installation_pj where iddemande_installation = @idDemandeIns and idpiece_jointe = @idPj;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }
        }
    }
}
