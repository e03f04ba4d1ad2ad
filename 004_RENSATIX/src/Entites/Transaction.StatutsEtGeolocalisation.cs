/*
 * Persists status changes of a transaction to MySQL, converts it to and from the interface model,
 * builds its type and order-status labels, and stores its map positions through a nested class.
 * Most writes come in pairs. One overload builds its own Connexion, opens it, runs the statement
 * and closes it. The other runs on a MySqlCommand the caller passes in, expects that command's
 * connection to be open already, and clears the parameters afterwards so the next statement on the
 * same command starts empty. Confirming an order also rewrites the linked customer order and its
 * catalogue status. Deleting a quote runs a multi-statement cascade script, and the model
 * conversions copy members by matching name through reflection.
 */
using System;
using System.Reflection;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        /// <summary>
        /// Stores the flag as 0 or 1, since Convert.ToInt16 turns false into 0 and true into 1, in
        /// the avisera column of the row whose idtransactions equals this IdTransaction. The
        /// database and address arguments choose the Connexion, which this method opens and closes
        /// itself.
        /// </summary>
        public void UpdateAvisera(bool avisera, string database = null, string address = null)
        {
            using (RENSATIX.Connexion c = new RENSATIX.Connexion(database, address))
            {
                MySqlCommand cmd = c.MySqlCommande;

                cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                cmd.Parameters.Add("@avisera", MySqlDbType.Int16).Value = Convert.ToInt16(avisera);
                cmd.CommandText = $"update transactions set avisera = @avisera where idtransactions = @idTransac;";
                // The connection is opened only once the parameters and SQL are in place, and it
                // is closed explicitly before the using block disposes the Connexion.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // Clearing leaves the command with an empty parameter list, so a later statement
                // on it does not inherit @idTransac or @avisera.
                cmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Nothing here opens or closes a connection, so the caller's command must already be open,
        /// and the update takes part in whatever transaction the caller holds on it.
        /// </summary>
        public void UpdateAvisera(MySqlCommand commande, bool avisera)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
            commande.Parameters.Add("@avisera", MySqlDbType.Int16).Value = Convert.ToInt16(avisera);
            commande.CommandText = $"update transactions set avisera = @avisera where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Runs in three steps, each with its own work: it writes commande_confirme on its own
        /// connection, loads the customer order for this transaction, then saves the approver
        /// fields on a second connection and pushes the flag to the catalogue. For example, passing
        /// true stores 1 and stamps the signed-in user and the current time on the order.
        /// </summary>
        public void UpdateCommandeConfirme(bool commandeconfirme, string database = null, string address = null)
        {
            using (RENSATIX.Connexion c = new RENSATIX.Connexion(database, address))
            {
                MySqlCommand cmd = c.MySqlCommande;

                cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                cmd.Parameters.Add("@commandeconfirme", MySqlDbType.Int16).Value = Convert.ToInt16(commandeconfirme);
                cmd.CommandText = $"update transactions set commande_confirme = @commandeconfirme where idtransactions = @idTransac;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }

            // The customer order is read only after the flag update has been committed on its own
            // connection, so the two writes do not share a transaction.
            GetDatabase get = new GetDatabase();
            // The same database and address are passed so the order is read from the same server
            // the flag was written to. A null result means no customer order is linked, and then
            // only the flag changes.
            var commande = get.GetFacturation.GetCommandeClientParIdTransaction(this.IdTransaction, database, address);
            if (commande != null)
            {
                // A second Connexion is opened before commande.Update receives its command, which
                // matches how the command-taking overloads in this file expect an open connection.
                using (Connexion connexion = new Connexion(database, address))
                {
                    connexion.MySqlCommande.Connection.Open();
                    // Confirming stamps the current user and time as approver; unconfirming clears
                    // both so the order reads as never approved.
                    if (commandeconfirme)
                    {
                        commande.IdUsagerApprobation = Auth.Usager.Id;
                        commande.DateApprobation = DateTime.Now;
                    }
                    else
                    {
                        commande.IdUsagerApprobation = null;
                        commande.DateApprobation = null;
                    }
                    commande.Update(connexion.MySqlCommande);
                    connexion.MySqlCommande.Connection.Close();
                }

                // The cast assumes a found order always carries an IdCommandeClient; a null value
                // throws here after both database writes have run.
                CatalalogueProduitFournisseur.CatalogueProduit.UpdateStatutCommandeClient(commande.IdCommandeClient, commande.Compagnie, commandeconfirme);
            }
        }
        /// <summary>
        /// An idusager of 0 or less falls back to the signed-in user as approver.
        /// </summary>
        public void UpdateCommandeConfirme(MySqlCommand commande, bool commandeconfirme, int idusager = 0)
        {
            // Unlike the overload above, the flag write, the order lookup and the order Update all
            // run on the caller's single command and open connection. This lets one caller
            // transaction cover all three.
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
            commande.Parameters.Add("@commandeconfirme", MySqlDbType.Int16).Value = Convert.ToInt16(commandeconfirme);
            commande.CommandText = $"update transactions set commande_confirme = @commandeconfirme where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            // This lookup is handed the same command, so it reads on the connection that just
            // wrote the flag.
            GetDatabase2 get = new GetDatabase2();
            var c = get.GetFacturation.GetCommandeClientParIdTransaction(commande, this.IdTransaction);
            if (c != null)
            {
                if (commandeconfirme)
                {
                    // For example, idusager 57 records user 57 as approver, while the default 0
                    // (or any negative value) records Auth.Usager.Id.
                    c.IdUsagerApprobation = idusager > 0 ? idusager : Auth.Usager.Id;
                    c.DateApprobation = DateTime.Now;    
                }
                else
                {
                    c.IdUsagerApprobation = null;
                    c.DateApprobation = null;
                }
                c.Update(commande);
                // The catalogue status is updated only after the order row has been saved through
                // the caller's command.
                CatalalogueProduitFournisseur.CatalogueProduit.UpdateStatutCommandeClient(c.IdCommandeClient, c.Compagnie, commandeconfirme);
            }
        }

        /// <summary>
        /// Writes expedie_par as a string on the caller's already open command; the value is passed
        /// through with no check on its content.
        /// </summary>
        public void UpdateExpediePar(MySqlCommand commande, string expediePar)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
            commande.Parameters.Add("@expPar", MySqlDbType.String).Value = expediePar;
            commande.CommandText = $"update transactions set expedie_par = @expPar where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Sets which user receives the notifications redirected for this transaction. For example,
        /// 12 stores 12, while null, 0 or −3 all leave the column without a user.
        /// </summary>
        public void UpdateUsagerNotifRedirection(int? idUsagerRedirection, string database = null, string address = null)
        {
            using (RENSATIX.Connexion c = new RENSATIX.Connexion(database, address))
            {
                MySqlCommand cmd = c.MySqlCommande;

                cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                // Zero or negative ids are stored as no redirection, the same as null.
                if (idUsagerRedirection.HasValue && idUsagerRedirection.Value > 0) cmd.Parameters.Add("@idusagernotif", MySqlDbType.Int32).Value = idUsagerRedirection.Value;
                else  cmd.Parameters.Add("@idusagernotif", MySqlDbType.Int32).Value = null;
                // Only the idusager_notif_redirection column of this transaction's row changes.
                cmd.CommandText = $"update transactions set idusager_notif_redirection = @idusagernotif where idtransactions = @idTransac;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Only quotes (soumission) are deleted; any other type returns without touching the
        /// database. With no idusager given, the signed-in user is recorded as approver of pending
        /// cancellations.
        /// </summary>
        public void Delete(int? idusager = null, string database = null, string address = null)
        {
            if(this.TypeTransaction == TypeDeTransaction.soumission)
            {
                // For example, Delete() on a quote with no idusager records the signed-in user's
                // id. The id is used only by the final update of the script.
                if (idusager == null) idusager = Auth.Usager.Id;

                using (RENSATIX.Connexion c = new RENSATIX.Connexion(database, address))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    // @idusager ends up in idusager_approuve of each commande client line of this
                    // transaction that still has demande_annulation = 1. Such lines are marked
                    // approved as of current_date() and no longer requested.
                    cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                    // The script deletes child rows through joins back to client_s_activite, so
                    // every join-based delete must run before the client_s_note and
                    // client_s_activite rows it goes through; moving those two deletes earlier
                    // leaves the child rows behind. Only activities with type_activite = 1 for
                    // this transaction are touched.
                    cmd.CommandText = @"delete from transactions where idtransactions = @idTransac;
delete from transactions_detail where idtransaction = @idTransac;
delete from transactions_groupe where idtransaction = @idTransac;
delete from note_pj where idnotepj = @idTransac;
delete from projet_multiple_client where idtransaction = @idTransac;
delete p.* from client_s_note_pj as p join client_s_note as n join client_s_activite as a on n.idclient_note = p.idclient_s_note_pj and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete ia.* from installationassignation as ia join installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id and occ.IdAssignation = ia.Id where a.type_activite = 1 and a.idtransaction = @idTransac;
delete  occ.* from  installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id where a.type_activite = 1 and a.idtransaction = @idTransac;
delete r.* from client_s_note_rappel as r join client_s_note as n join client_s_activite as a on n.idclient_note = r.idnote_rappel and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete rv.* from client_s_note_rendezvous_rappel as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idrendezvous and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete pa.* from client_s_note_rendezvous_participants as pa join client_s_note as n join client_s_activite as a on n.idclient_note = pa.idnote and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete rv.* from client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idnote_rendezvous and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete n.* from client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite where a.type_activite = 1 and a.idtransaction = @idTransac;
delete a.* from client_s_activite as a where a.type_activite = 1 and a.idtransaction = @idTransac;
update transactions_detail_commande_client set annulation_approuve = 1,demande_annulation = 0,date_approuve = current_date(),idusager_approuve = @idusager where idtransaction = @idTransac and demande_annulation = 1;";
                    // Raised to 120 seconds because the whole multi-statement script runs as one
                    // command.
                    cmd.CommandTimeout = 120;
                    // The whole script goes out in one ExecuteNonQuery, and this method begins no
                    // transaction around it.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }     
        }
        /// <summary>
        /// Same script as the overload above, run on the caller's command; the caller owns the open
        /// connection and any transaction around it.
        /// </summary>
        public void Delete(MySqlCommand commande, int? idusager = null)
        {
            // This overload sets no CommandTimeout, so the long script runs under whatever timeout
            // the caller's command already has. The caller's connection must also be open.
            if (this.TypeTransaction == TypeDeTransaction.soumission)
            {
                if (idusager == null) idusager = Auth.Usager.Id;

                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                // This script must stay identical to the one in the overload above, and the same
                // ordering of the join-based deletes before the note and activity deletes applies
                // here.
                commande.CommandText = @"delete from transactions where idtransactions = @idTransac;
delete from transactions_detail where idtransaction = @idTransac;
delete from transactions_groupe where idtransaction = @idTransac;
delete from note_pj where idnotepj = @idTransac;
delete from projet_multiple_client where idtransaction = @idTransac;
delete p.* from client_s_note_pj as p join client_s_note as n join client_s_activite as a on n.idclient_note = p.idclient_s_note_pj and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete ia.* from installationassignation as ia join installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id and occ.IdAssignation = ia.Id where a.type_activite = 1 and a.idtransaction = @idTransac;
delete  occ.* from  installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id where a.type_activite = 1 and a.idtransaction = @idTransac;
delete r.* from client_s_note_rappel as r join client_s_note as n join client_s_activite as a on n.idclient_note = r.idnote_rappel and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete rv.* from client_s_note_rendezvous_rappel as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idrendezvous and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete pa.* from client_s_note_rendezvous_participants as pa join client_s_note as n join client_s_activite as a on n.idclient_note = pa.idnote and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete rv.* from client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idnote_rendezvous and a.idactivite = n.idactivite where a.idtransaction = @idTransac and a.type_activite = 1;
delete n.* from client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite where a.type_activite = 1 and a.idtransaction = @idTransac;
delete a.* from client_s_activite as a where a.type_activite = 1 and a.idtransaction = @idTransac;
update transactions_detail_commande_client set annulation_approuve = 1,demande_annulation = 0,date_approuve = current_date(),idusager_approuve = @idusager where idtransaction = @idTransac and demande_annulation = 1;";
                // As in the other overload, a non-quote transaction skips this block entirely and
                // the command is left untouched.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Going back to a quote also clears the facture number; any other target type keeps it.
        /// The in-memory type changes only after the update succeeds.
        /// </summary>
        public void Retrograder(TypeDeTransaction type)
        {
            // Uses the Connexion(bool) constructor rather than a database and address, so this
            // overload cannot be pointed at another server by its caller.
            using (RENSATIX.Connexion c = new RENSATIX.Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;

                cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                // The enum is stored by its numeric value, so the number kept in type_transaction
                // follows the enum's declared values.
                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                // For example, moving a facture back to bonDeVente keeps its facture number, while
                // moving it back to soumission stores null in facture.
                if (type != TypeDeTransaction.soumission) cmd.CommandText = $"update transactions set type_transaction = @type where idtransactions = @idTransac;";
                else cmd.CommandText = $"update transactions set type_transaction = @type, facture = null where idtransactions = @idTransac;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                this.TypeTransaction = type;
            }
        }
        /// <summary>
        /// Same two SQL choices as the overload above, run on the caller's open command. If
        /// ExecuteNonQuery throws, TypeTransaction keeps its old value.
        /// </summary>
        public void Retrograder(MySqlCommand commande, TypeDeTransaction type)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
            if (type != TypeDeTransaction.soumission) commande.CommandText = $"update transactions set type_transaction = @type where idtransactions = @idTransac;";
            else commande.CommandText = $"update transactions set type_transaction = @type, facture = null where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            this.TypeTransaction = type;
        }

        /// <summary>
        /// Turns a quote into a sales order: type 2 is stored with StrFacture as the number and the
        /// transaction date reset to today. The stored 2 and bonDeVente set below must stay in
        /// step.
        /// </summary>
        public void SoumissionABV()
        {
            // Opens its own Connexion(true) and writes the type, the number and the date in one
            // update of this transaction's row.
            using (RENSATIX.Connexion c = new RENSATIX.Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;

                cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                // StrFacture is written exactly as it is held, so whatever it contains at call
                // time becomes the stored facture number.
                cmd.Parameters.Add("@fact", MySqlDbType.String).Value = this.StrFacture;
                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 2;
                // curdate() is evaluated by the MySQL server, so the new date_transaction is the
                // server's date, not the client's clock.
                cmd.CommandText = $"update transactions set type_transaction = @type, facture = @fact, date_transaction = curdate() where idtransactions = @idTransac;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                this.TypeTransaction = TypeDeTransaction.bonDeVente;
            }
        }
        /// <summary>
        /// Same update as the overload above on the caller's command; the in-memory type is set
        /// only once ExecuteNonQuery returns without throwing.
        /// </summary>
        public void SoumissionABV(MySqlCommand commande)
        {

            // Needs the caller's connection already open; the command is left with no parameters
            // afterwards.
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
            commande.Parameters.Add("@fact", MySqlDbType.String).Value = this.StrFacture;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 2;
            commande.CommandText = $"update transactions set type_transaction = @type, facture = @fact, date_transaction = curdate() where idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            this.TypeTransaction = TypeDeTransaction.bonDeVente;
        }


        /// <summary>
        /// nonapplicable and unknown types give an empty label; unlike the static overload,
        /// complete has a label here.
        /// </summary>
        public string TypeTransactionToString()
        {
            // Reads the language from Langue.IsAnglais() at every call, whereas the static
            // overload can be given a language explicitly.
            switch (this.TypeTransaction)
            {
                case TypeDeTransaction.annule: return Langue.IsAnglais() ? "Canceled" : "Annulé";
                case TypeDeTransaction.bonDeVente: return Langue.IsAnglais() ? "Purchase agreement" : "Bon de vente";
                case TypeDeTransaction.facture: return Langue.IsAnglais() ? "Invoice" : "Facture";
                case TypeDeTransaction.factureDirecte: return Langue.IsAnglais() ? "Cash sale" : "Facture directe";
                case TypeDeTransaction.soumission: return Langue.IsAnglais() ? "Quotation" : "Soumission";
                case TypeDeTransaction.appelservice: return Langue.IsAnglais() ? "Service call" : "Appel de service";
                case Transaction.TypeDeTransaction.nonapplicable: return string.Empty;
                case Transaction.TypeDeTransaction.complete: return Langue.IsAnglais() ? "Completed" : "Complété";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Status takes the most advanced stage reached: any shipped quantity wins over prepared,
        /// prepared over confirmed, otherwise it is a new order.
        /// </summary>
        public void SetStatut(bool isAnglais)
        {
            // For example, QteExpedie 3 with QtePrepare 5 gives expedie. QteExpedie 0 with
            // QtePrepare 0 and CommandeConfirme true gives confirme. All three at zero or false
            // gives nouvellecommande.
            if(this.QteExpedie > 0)
            {
                this.StatutDeLaCommande = StatutCommande.expedie;
            }
            else if(this.QtePrepare > 0)
            {
                this.StatutDeLaCommande = StatutCommande.prepare;
            }
            else if (this.CommandeConfirme)
            {
                this.StatutDeLaCommande = StatutCommande.confirme;
            }
            else
            {
                this.StatutDeLaCommande = StatutCommande.nouvellecommande;
            }

            // Statut is derived from the stage chosen above, with isAnglais choosing the language,
            // so the two fields agree only when both are set through this method.
            this.Statut = Transaction.TypeStatutCommandeToString(this.StatutDeLaCommande, isAnglais);
        }

        /// <summary>
        /// Writes idprojet_contracteur for this transaction on the caller's open command; no
        /// overload here opens its own connection.
        /// </summary>
        public void UpdateIdProjet(MySqlCommand commande)
        {
            // Ids of zero or less are treated as no project and stored as NULL; this also changes
            // the in-memory value to null.
            if (this.IdProjetContracteur <= 0) this.IdProjetContracteur = null;

            // The cast to object lets the ?? fall back to DBNull.Value, so a null project id is
            // sent as SQL NULL.
            commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = this.IdProjetContracteur ?? (object)DBNull.Value;
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
            commande.CommandText = $" UPDATE transactions SET idprojet_contracteur = @idProj WHERE idtransactions = @idTransac;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// complete has no case of its own and maps to nonapplicable through the default branch.
        /// </summary>
        public Interfaces.Entites.Transaction.TypeDeTransaction TypeTransactionToInterface()
        {
            // Each case maps a member to the interface member of the same name. A member added to
            // either enum needs its own case here, or it silently becomes nonapplicable.
            switch (this.TypeTransaction)
            {
                case TypeDeTransaction.annule: return Interfaces.Entites.Transaction.TypeDeTransaction.annule;
                case TypeDeTransaction.appelservice: return Interfaces.Entites.Transaction.TypeDeTransaction.appelservice;
                case TypeDeTransaction.bonDeVente: return Interfaces.Entites.Transaction.TypeDeTransaction.bonDeVente;
                case TypeDeTransaction.facture: return Interfaces.Entites.Transaction.TypeDeTransaction.facture;
                case TypeDeTransaction.factureDirecte: return Interfaces.Entites.Transaction.TypeDeTransaction.factureDirecte;
                case TypeDeTransaction.nonapplicable: return Interfaces.Entites.Transaction.TypeDeTransaction.nonapplicable;
                case TypeDeTransaction.soumission: return Interfaces.Entites.Transaction.TypeDeTransaction.soumission;
                default: return Interfaces.Entites.Transaction.TypeDeTransaction.nonapplicable;
            }
        }
        /// <summary>
        /// Members are copied by matching name only; same-named members must have assignable types
        /// or SetValue throws. Members with no match on this class keep what the constructor set.
        /// </summary>
        public Interfaces.Entites.Transaction TransactionToInterfaces()
        {
            // The interface object starts from the constructor with IdTransaction and Reference,
            // and same-named members found below are then copied onto it.
            Interfaces.Entites.Transaction transaction = new Interfaces.Entites.Transaction(this.IdTransaction, this.Reference);

            // Walks the interface object's public properties and looks up a public property of the
            // same name on this class. Names present only on the interface are skipped.
            foreach (PropertyInfo pr in transaction.GetType().GetProperties())
            {
                PropertyInfo p = this.GetType().GetProperty(pr.Name);
                // The type and online-store enums are declared in each model: their value is carried by number.
                if(p != null) pr.SetValue(transaction, pr.PropertyType.IsEnum ? Enum.ToObject(pr.PropertyType, Convert.ToInt64(p.GetValue(this))) : p.GetValue(this));
            }

            // Public fields are copied the same way, by matching name, but with no enum
            // conversion.
            foreach (FieldInfo pr in transaction.GetType().GetFields())
            {
                FieldInfo p = this.GetType().GetField(pr.Name);
                if (p != null) pr.SetValue(transaction, p.GetValue(this));
            }
            return transaction;
        }
        /// <summary>
        /// Copies every public property and field whose name also exists on the interface object;
        /// names without a match keep their defaults.
        /// </summary>
        public Transaction(Interfaces.Entites.Transaction transaction)
        {
            // This direction passes values through unchanged. An enum declared separately in each
            // model therefore makes SetValue throw here, unlike TransactionToInterfaces, which
            // converts enums by number.
            foreach (PropertyInfo p in this.GetType().GetProperties())
            {
                PropertyInfo pr = transaction.GetType().GetProperty(p.Name);
                if (pr != null) p.SetValue(this, pr.GetValue(transaction));
            }

            // Fields follow the same matching-name rule as the properties above, with values
            // copied as they are.
            foreach (FieldInfo p in this.GetType().GetFields())
            {
                FieldInfo f = transaction.GetType().GetField(p.Name);
                if (f != null) p.SetValue(this, f.GetValue(transaction));
            }
        }

        /// <summary>
        /// With isAnglais null the current application language decides. Types not listed, complete
        /// and nonapplicable included, give an empty string.
        /// </summary>
        public static string TypeTransactionToString(TypeDeTransaction type, bool? isAnglais = null)
        {
            // The language is resolved once before the switch. For example, (facture, true) gives
            // "Invoice", and (facture, null) gives "Invoice" or "Facture" depending on
            // Langue.IsAnglais().
            if (isAnglais == null) isAnglais = Langue.IsAnglais();
            switch (type)
            {
                case TypeDeTransaction.annule: return isAnglais.Value ? "Canceled" : "Annulé";
                case TypeDeTransaction.bonDeVente: return isAnglais.Value ? "Purchase agreement" : "Bon de vente";
                case TypeDeTransaction.facture: return isAnglais.Value ? "Invoice" : "Facture";
                case TypeDeTransaction.factureDirecte: return isAnglais.Value ? "Cash sale" : "Facture directe";
                case TypeDeTransaction.soumission: return isAnglais.Value ? "Quotation" : "Soumission";
                case TypeDeTransaction.appelservice: return isAnglais.Value ? "Service call" : "Appel de service";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Turns the stage chosen by SetStatut into an uppercase label in the given language; any
        /// stage not listed gives an empty string.
        /// </summary>
        public static string TypeStatutCommandeToString(StatutCommande type, bool isAnglais)
        {
            switch (type)
            {
                case StatutCommande.expedie: return isAnglais ? "SHIPPED NOT INVOICED" : "EXPÉDIÉ NON FACTURÉ";
                case StatutCommande.prepare: return isAnglais ? "PREPARED NOT SHIPPED" : "PRÉPARÉ NON EXPÉDIÉ";
                case StatutCommande.confirme: return isAnglais ? "CONFIRMED NOT PREPARED" : "CONFIRMÉ NON PRÉPARÉ";
                case StatutCommande.nouvellecommande: return isAnglais ? "NEW ORDER" : "NOUVELLE COMMANDE";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// One stored position of a transaction; IdGeolocalisation is filled only after an insert.
        /// </summary>
        public class GeolocalisationTransaction
        {
            /// <summary>
            /// Holds the key that Insert reads back from the server; it stays at 0 until then.
            /// </summary>
            public int IdGeolocalisation { get; set; }

            public int IdTransaction { get; set; }

            /// <summary>
            /// Longitude and latitude are sent as MySQL decimals, with no range check in this
            /// class.
            /// </summary>
            public decimal Longitude { get; set; }

            public decimal Latitude { get; set; }

            public GeolocalisationTransaction() { }

            /// <summary>
            /// Sets all four values, including an existing IdGeolocalisation, so it suits a row
            /// that is already stored.
            /// </summary>
            public GeolocalisationTransaction(int idGeolocalisation, int idTransaction, decimal longitude, decimal latitude)
            {
                this.IdGeolocalisation = idGeolocalisation;
                this.IdTransaction = idTransaction;
                this.Longitude = longitude;
                this.Latitude = latitude;
            }

            /// <summary>
            /// Inserts one row on its own Connexion(true) and records the generated key, converted
            /// to Int32, in IdGeolocalisation.
            /// </summary>
            public void Insert()
            {
                using (RENSATIX.Connexion c = new RENSATIX.Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    cmd.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = this.IdTransaction;
                    cmd.Parameters.Add("@long", MySqlDbType.Decimal).Value = this.Longitude;
                    cmd.Parameters.Add("@lat", MySqlDbType.Decimal).Value = this.Latitude;

                    cmd.CommandText = "INSERT INTO transactions_geolocalisation (idtransaction, longitude, latitude) VALUES (@idtransaction, @long, @lat);";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    // LastInsertedId must be read before the connection is closed.
                    this.IdGeolocalisation = Convert.ToInt32(cmd.LastInsertedId);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same insert on the caller's command, which must already have an open connection; no
            /// connection is opened or closed here.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@long", MySqlDbType.Decimal).Value = this.Longitude;
                commande.Parameters.Add("@lat", MySqlDbType.Decimal).Value = this.Latitude;

                commande.CommandText = "INSERT INTO transactions_geolocalisation (idtransaction, longitude, latitude) VALUES (@idtransaction, @long, @lat);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // LastInsertedId is kept on the command after execution, so reading it after the
                // parameter clear still gives this row's id.
                this.IdGeolocalisation = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Removes every stored position for the transaction, not just one row.
            /// </summary>
            public static void DeleteGeolocalisationParIdTransaction(MySqlCommand commande, int idtransaction)
            {
                // Runs on the caller's open command, so the delete can join the caller's
                // transaction.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idtransaction;
                commande.CommandText = $"delete from transactions_geolocalisation where idtransaction = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Same delete on its own Connexion(true), opened and closed here; it removes every row
            /// for the id, and zero rows when none exist.
            /// </summary>
            public static void DeleteGeolocalisationParIdTransaction(int idtransaction)
            {
                using (RENSATIX.Connexion c = new RENSATIX.Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idtransaction;
                    commande.CommandText = $"delete from transactions_geolocalisation where idtransaction = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
    }
}
