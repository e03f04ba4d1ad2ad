/*
 * Saves changes to one row of transactions_priorite: its quantity, its reserve source, its order,
 * its linked order line and transaction line, or its deletion. Most operations come in two forms.
 * One opens its own Connexion, and the other runs on a MySqlCommand from the caller whose
 * connection must already be open, because that form never opens it. Mobile forms also take a
 * database name and address. After a quantity change or a delete, the code can build a
 * MouvementInv for the linked detail line, and it then calls Methodes.UpdateInventaireEnLigne for
 * the branch and transaction line. Parameters are cleared after every statement so the same
 * command can run the next one.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Priorite
        {
            /// <summary>
            /// Where a priority's quantity is reserved from. It is stored in reserve_sur as its
            /// integer value (inventaire 0, commande 1, transfert 2, aucun 3), so reordering the
            /// members would change the meaning of rows already saved.
            /// </summary>
            public enum ReserveSur
            {
                inventaire,
                commande,
                transfert,
                aucun
            }

            public enum TypeLigne
            {
                detail,
                priorite
            }

            /// <summary>
            /// Replaces the row's quantite with qte rather than adding to it, using a connection of
            /// its own that is opened and closed here. The IdPriorite and IdLigneTransaction
            /// already on the object pick the row and the detail line.
            /// </summary>
            public void UpdateQte(decimal qte, Boolean inscrireMouvement)
            {
                MySqlCommand command;
                using (var cn = new Connexion(true))
                {
                    command = cn.MySqlCommande;
                    command.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                    command.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                    command.CommandText = "update transactions_priorite set quantite = @qte where idtransactions_priorite = @idPriorite;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }

                // The movement is built only on request. The detail line is fetched by
                // IdLigneTransaction, and the reference comes from a second lookup on that
                // detail's transaction id.
                if (inscrireMouvement)
                {
                    var oLabl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(IdLigneTransaction);
                    if (oLabl != null)
                    {
                        // A detail with no product or stock id gives 0 for that field. The decimal
                        // qte becomes a double, so 2.5 is passed as 2.5 with action modifier.
                        var mouvement = new MouvementInv(oLabl.IdProduit ?? 0,
                                                                 oLabl.IdStock ?? 0,
                                                                 Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(oLabl.IdTransaction).ToString(),
                                                                 String.Empty,
                                                                 Convert.ToDouble(qte),
                                                                 MouvementInv.Provenance.bv,
                                                                 MouvementInv.ActionPosee.modifier,
                                                                 IdSuccursale);
                    }
                }

                // This runs whether or not a movement was asked for and whether or not the detail
                // line was found.
                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction);
            }

            /// <summary>
            /// Same update as UpdateQte, but on the caller's command, so it runs inside whatever
            /// the caller has set up on that connection. The reference is passed in by the caller
            /// instead of being looked up.
            /// </summary>
            public void UpdateQte2(MySqlCommand commande, decimal qte, Boolean inscrireMouvement, Int32 referenceTransaction)
            {
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                commande.CommandText = "update transactions_priorite set quantite = @qte where idtransactions_priorite = @idPriorite;";

                commande.ExecuteNonQuery();
                // Clearing here matters because GetDetailParId and MouvementInv reuse the same
                // command right after, and they must not start with @idPriorite and @qte still
                // attached.
                commande.Parameters.Clear();

                if (inscrireMouvement)
                {
                    var oLabl = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
                    if (oLabl != null)
                    {
                        var mouvement = new MouvementInv(commande,
                                                         oLabl.IdProduit ?? 0,
                                                         oLabl.IdStock ?? 0,
                                                         referenceTransaction.ToString(),
                                                         String.Empty,
                                                         Convert.ToDouble(qte),
                                                         MouvementInv.Provenance.bv,
                                                         MouvementInv.ActionPosee.modifier,
                                                         IdSuccursale);
                    }
                }

                // Called with the branch and transaction line only; the caller's command is not
                // handed on here.
                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction);
            }

            /// <summary>
            /// Writes quantite and reserve_sur in a single statement, so the two cannot be saved
            /// apart. For example, qte 4 with ReserveSur.transfert stores quantite 4 and
            /// reserve_sur 2.
            /// </summary>
            public void UpdateQte2PlusReserveSur(MySqlCommand commande, decimal qte, ReserveSur reserveSur, Boolean inscrireMouvement, Int32 referenceTransaction)
            {
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;
                commande.Parameters.Add("@reserveSur", System.Data.DbType.Int16).Value = (Int32)reserveSur;

                commande.CommandText = "update transactions_priorite set quantite = @qte, reserve_sur = @reserveSur where idtransactions_priorite = @idPriorite;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                if (inscrireMouvement)
                {
                    var oLabl = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
                    if (oLabl != null)
                    {
                        var mouvement = new MouvementInv(commande,
                                                                 oLabl.IdProduit ?? 0,
                                                                 oLabl.IdStock   ?? 0,
                                                                 referenceTransaction.ToString(),
                                                                 String.Empty,
                                                                 Convert.ToDouble(qte),
                                                                 MouvementInv.Provenance.bv,
                                                                 MouvementInv.ActionPosee.modifier,
                                                                 IdSuccursale);
                    }
                }

                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction);
            }

            /// <summary>
            /// Mobile form that targets the given database and address. The caller supplies the
            /// detail line dtl and the provenance prov, so no detail lookup is made here.
            /// </summary>
            public void UpdateQteMobile(decimal qte, Boolean inscrireMouvement, Detail dtl, int reference, MouvementInv.Provenance prov, int idusager, string database, string address)
            {
                MySqlCommand command;
                using (var cn = new Connexion(database, address, true))
                {
                    command = cn.MySqlCommande;
                    command.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                    command.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                    command.CommandText = "update transactions_priorite set quantite = @qte where idtransactions_priorite = @idPriorite;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }

                if (inscrireMouvement)
                {
                    // A null dtl skips the movement only; the inventory refresh below still runs.
                    if (dtl != null)
                    {
                        var c = new GetDatabase();
                        // Built with two extra arguments (0 and true) and then written explicitly
                        // through InsertDuMobile with the user id and the same database and
                        // address.
                        var mouvement = new MouvementInv(dtl.IdProduit ?? 0,
                           dtl.IdStock ?? 0,
                           reference.ToString(),
                           String.Empty,
                           Convert.ToDouble(qte),
                           prov,
                           MouvementInv.ActionPosee.modifier,
                           IdSuccursale,
                           0,
                           true);

                        mouvement.InsertDuMobile(idusager, database, address, true);
                    }
                }

                // The refresh goes to the same database and address as the update.
                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address);
            }

            /// <summary>
            /// Does every step on the caller's command: the update, the detail lookup through a new
            /// GetDatabase2, the movement insert and the inventory refresh. The provenance is fixed
            /// to bv.
            /// </summary>
            public void UpdateQteMobile2(MySqlCommand commande, decimal qte, Boolean inscrireMouvement, Int32 referenceTransaction, Int32 idusager, string database, string address)
            {
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                commande.CommandText = "update transactions_priorite set quantite = @qte where idtransactions_priorite = @idPriorite;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                if (inscrireMouvement)
                {
                    var c = new GetDatabase2();
                    var dtl = c.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
                    if (dtl != null)
                    {
                        var mouvement = new MouvementInv(dtl.IdProduit ?? 0,
                                                         dtl.IdStock   ?? 0,
                                                         referenceTransaction.ToString(),
                                                         String.Empty,
                                                         Convert.ToDouble(qte),
                                                         MouvementInv.Provenance.bv,
                                                         MouvementInv.ActionPosee.modifier,
                                                         IdSuccursale,
                                                         0,
                                                         true);
                        // The movement is written on the caller's command with the user id.
                        mouvement.InsertDuMobile2(commande, idusager);
                    }
                }

                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address, commande);
            }

            /// <summary>
            /// Changes only reserve_sur. No movement is built and no inventory refresh runs.
            /// </summary>
            public void UpdateReserveSur(ReserveSur reserveSur)
            {
                using (var cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                    command.Parameters.Add("@res", MySqlDbType.Int16).Value = (Int32)reserveSur;

                    command.CommandText = "update transactions_priorite set reserve_sur = @res where idtransactions_priorite = @idPriorite;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Stores ordre exactly as given. Other priorities' orders are not shifted, so keeping
            /// them distinct is up to the caller.
            /// </summary>
            public void UpdateOrdre(int ordre)
            {
                using (var cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPriorite;
                    command.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;

                    command.CommandText = "update transactions_priorite set ordre = @ordre where idtransactions_priorite = @id;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes the object's current IdLigneCommande, so set that property before calling.
            /// Database and address default to null and are handed to Connexion as they are.
            /// </summary>
            public void UpdateIdLigneCommande(string database = null, string address = null)
            {
                using (var cn = new Connexion(database, address, true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                    command.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;

                    command.CommandText = "update transactions_priorite set idlignecommande = @idLigneComm where idtransactions_priorite = @idPriorite;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same write on the caller's open command.
            /// </summary>
            public void UpdateIdLigneCommande(MySqlCommand commande)
            {
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;

                commande.CommandText = "update transactions_priorite set idlignecommande = @idLigneComm where idtransactions_priorite = @idPriorite;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Moves the row to another transaction detail line. The object's IdLigneTransaction is
            /// not changed here, so later calls on this object still use the old line.
            /// </summary>
            public void UpdateIdLigneTransaction(int idLigneTransac)
            {
                using (var cn = new Connexion(true))
                {
                    var command = cn.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPriorite;
                    command.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    command.CommandText = "update transactions_priorite set idtransactions_detail = @idLigneTransac where idtransactions_priorite = @id;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes the row, then optionally builds a movement that reverses the quantity the
            /// object still holds. Quantite is read from the object, not from the deleted row.
            /// </summary>
            public void Delete(Boolean inscrireMouvement)
            {
                MySqlCommand command;
                using (var cn = new Connexion(true))
                {
                    command = cn.MySqlCommande;
                    command.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;

                    command.CommandText = "delete from transactions_priorite where idtransactions_priorite = @idPriorite;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }

                if (inscrireMouvement)
                {
                    var oLabl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(IdLigneTransaction);
                    if (oLabl != null)
                    {
                        var mouvement = new MouvementInv(oLabl.IdProduit ?? 0,
                                                                 oLabl.IdStock ?? 0,
                                                                 Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(oLabl.IdTransaction).ToString(),
                                                                 String.Empty,
                                                                 -Convert.ToDouble(Quantite),
                                                                 MouvementInv.Provenance.bv,
                                                                 MouvementInv.ActionPosee.detruire,
                                                                 IdSuccursale);
                    }
                }

                // Refreshes the inventory even when no movement was requested.
                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction);
            }

            /// <summary>
            /// Delete on the caller's command, with the reference supplied by the caller instead of
            /// looked up.
            /// </summary>
            public void Delete2(MySqlCommand commande, Boolean inscrireMouvement, Int32 referenceTransaction)
            {
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;

                commande.CommandText = "delete from transactions_priorite where idtransactions_priorite = @idPriorite;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                if (inscrireMouvement)
                {
                    var oLabl = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
                    if (oLabl != null)
                    {
                        var mouvement = new MouvementInv(commande,
                                                                 oLabl.IdProduit ?? 0,
                                                                 oLabl.IdStock ?? 0,
                                                                 referenceTransaction.ToString(),
                                                                 String.Empty,
                                                                 -Convert.ToDouble(Quantite),
                                                                 MouvementInv.Provenance.bv,
                                                                 MouvementInv.ActionPosee.detruire,
                                                                 IdSuccursale);
                    }
                }

                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction);
            }

            /// <summary>
            /// Mobile delete against the given database and address. It uses the caller's dtl and
            /// prov, and writes the negated quantity through InsertDuMobile.
            /// </summary>
            public void DeleteMobile(Boolean inscrireMouvement, Detail dtl, int reference, MouvementInv.Provenance prov, int idusager, string database, string address)
            {
                MySqlCommand command;
                using (var cn = new Connexion(database, address, true))
                {
                    command = cn.MySqlCommande;
                    command.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;

                    command.CommandText = "delete from transactions_priorite where idtransactions_priorite = @idPriorite;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }

                if (inscrireMouvement)
                {
                    // A null dtl skips the movement only; the inventory refresh below still runs.
                    if (dtl != null)
                    {
                        var c = new GetDatabase();
                        var mouvement = new MouvementInv(dtl.IdProduit ?? 0,
                          dtl.IdStock ?? 0,
                          reference.ToString(),
                          String.Empty,
                          -Convert.ToDouble(Quantite),
                          prov,
                          MouvementInv.ActionPosee.detruire,
                          IdSuccursale,
                          0,
                          true);

                        mouvement.InsertDuMobile(idusager, database, address, true);
                    }
                }

                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address);
            }

            /// <summary>
            /// Mobile delete run entirely on the caller's command. The detail is looked up through
            /// a new GetDatabase2, the movement is written with InsertDuMobile2, and the refresh
            /// receives the command too.
            /// </summary>
            public void DeleteMobile2(MySqlCommand commande, Boolean inscrireMouvement, Int32 referenceTransaction, Int32 idusager, string database, string address)
            {
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = IdPriorite;

                commande.CommandText = "delete from transactions_priorite where idtransactions_priorite = @idPriorite;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                if (inscrireMouvement)
                {
                    var c = new GetDatabase2();
                    var dtl = c.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
                    if (dtl != null)
                    {
                        var mouvement = new MouvementInv(dtl.IdProduit ?? 0,
                                                         dtl.IdStock ?? 0,
                                                         referenceTransaction.ToString(),
                                                         String.Empty,
                                                         -Convert.ToDouble(Quantite),
                                                         MouvementInv.Provenance.bv,
                                                         MouvementInv.ActionPosee.detruire,
                                                         IdSuccursale,
                                                         0,
                                                         true);
                        mouvement.InsertDuMobile2(commande, idusager);
                    }
                }

                Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address, commande);
            }

			/// <summary>
			/// Sets traite to 1 on every transactions_transfert_detail row linked to this
			/// priority's transaction line, not just one row, on the caller's open command.
			/// </summary>
			public void TraiterATransferer(MySqlCommand commande)
			{
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "update transactions_transfert_detail set traite = 1 where idlignetransaction = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Label for QteReserveSur in English or French, chosen by Langue.IsAnglais on every
            /// call. The value aucun is shown as pending.
            /// </summary>
            public String ReserveSurToString()
            {
                switch(QteReserveSur)
                {
                    case ReserveSur.inventaire:
                        return Langue.IsAnglais() ? "Reserved in inventory" : "Réservé en inventaire";

                    case ReserveSur.commande:
                        return Langue.IsAnglais() ? "Reserved on order" : "Réservé en commande";

                    case ReserveSur.transfert:
                        return Langue.IsAnglais() ? "Reserved on transfer" : "Réservé en transfert";

                    case ReserveSur.aucun:
                        return Langue.IsAnglais() ? "Pending" : "En attente";

                    // Reached only by an integer outside the four members, such as 7 cast to
                    // ReserveSur, which gives an empty label.
                    default:
                        return String.Empty;
                }
            }

            /// <summary>
            /// Returns a new array on each call, in declaration order, so callers may change it
            /// without touching other callers' copies.
            /// </summary>
            public static ReserveSur[] GetLstEnum()
            {
                return new[] { ReserveSur.inventaire, ReserveSur.commande, ReserveSur.transfert, ReserveSur.aucun };
            }
        }
    }
}
