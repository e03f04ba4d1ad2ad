/*
 * Keeps a copy of a priority in transactions_priorite_originale, separate from the live
 * transactions_priorite row. One constructor fills the display fields (seller, branch, order,
 * unit, dates, remaining quantity). The other fills the ids needed by Insert, which writes them by
 * position and then reads the new id back into IdPriorite. UpdateQte later changes only that
 * copied row's quantity.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class PrioriteOriginal
        {
            public int IdPriorite { get; set; }
            public int IdLivraison { get; }
            public int IdLigneTransaction { get; }
            public int IdLocalisationStock { get; }
            public int? IdLigneCommande { get; set; }
            public int? IdLigneTransfert { get; set; }
            public int IdSuccursale { get; }
            public DateTime Date { get; }
            public int Ordre { get; }
            public decimal Quantite { get; set; }
            public Priorite.ReserveSur QteReserveSur { get; }
            public string Vendeur;
            public string Succursale;
            public string Commande;
            public string UM;
            public string Transfert;
            public int Reference;
            public int Ligne;
            public DateTime DateRequise;
            public decimal QteRestantALivrer;
            

            /// <summary>
            /// Display constructor. IdLivraison and IdLocalisationStock stay 0 and IdLigneCommande
            /// and IdLigneTransfert stay null.
            /// </summary>
            public PrioriteOriginal(int idPriorite, int ordre, DateTime date, string vendeur, int reference, int ligne, decimal qte, Priorite.ReserveSur res, string succ, string comm, string um, DateTime dateRequise, decimal qteRestantALivrer, int idSucc, int idLigneTransac, string transfert)
            {
                IdPriorite = idPriorite;
                Ordre = ordre;
                Date = date;
                Vendeur = vendeur;
                Reference = reference;
                Ligne = ligne;
                Quantite = qte;
                QteReserveSur = res;
                Succursale = succ;
                Commande = comm;
                UM = um;
                DateRequise = dateRequise;
                QteRestantALivrer = qteRestantALivrer;
                IdSuccursale = idSucc;
                IdLigneTransaction = idLigneTransac;
                Transfert = transfert;
            }

            /// <summary>
            /// Insert constructor. The display fields (Vendeur, Succursale, Commande and the rest)
            /// stay at their defaults.
            /// </summary>
            public PrioriteOriginal(int idPriorite, int idLivraison, int idLigneTransac, int idLocStock, int idSucc, DateTime date, int ordre, decimal qte, Priorite.ReserveSur reserveSur)
            {
                IdPriorite = idPriorite;
                IdLivraison = idLivraison;
                IdLigneTransaction = idLigneTransac;
                IdLocalisationStock = idLocStock;
                IdSuccursale = idSucc;
                Date = date;
                Ordre = ordre;
                Quantite = qte;
                QteReserveSur = reserveSur;
            }

            /// <summary>
            /// Inserts on a connection of its own and overwrites IdPriorite with the id the
            /// database creates.
            /// </summary>
            public void Insert()
            {
                using (var cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.Add("@idLiv", System.Data.DbType.Int32).Value = IdLivraison;
                    command.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    command.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = IdLocalisationStock;
                    // IdLigneCommande and IdLigneTransfert are nullable, so either link can be
                    // left empty.
                    command.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
                    command.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
                    command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    // Date.Date drops the time, so only the day is stored.
                    command.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                    command.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    command.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
                    command.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;

                    // Values go in by column position. The leading null lets the table assign the
                    // id, and the order of this list, with ordre before qte, must match the
                    // table's column order, not the order in which the parameters were added.
                    command.CommandText = "insert into transactions_priorite_originale values(null, @idLiv, @idLigneTransac, @idLocStock, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // LastInsertedId is a long; the cast to int assumes ids stay within Int32.
                    IdPriorite = (int)command.LastInsertedId;
                }
            }

            /// <summary>
            /// Same insert on the caller's open command, and IdPriorite is taken from that
            /// command's last insert.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", System.Data.DbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idLocStock", MySqlDbType.Int32).Value = IdLocalisationStock;
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
                commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;

                commande.CommandText = "insert into transactions_priorite_originale values(null, @idLiv, @idLigneTransac, @idLocStock, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdPriorite = (int)commande.LastInsertedId;
            }

            /// <summary>
            /// Updates only the copied row in transactions_priorite_originale. The live priority
            /// and this object's Quantite property are left as they are.
            /// </summary>
            public void UpdateQte(decimal qte)
            {
                using (var cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                    command.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                    command.CommandText = "update transactions_priorite_originale set quantite = @qte where idtransactions_priorite_originale = @idPriorite;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }
    }
}
