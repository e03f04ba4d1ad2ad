/*
 * Maps an installation request tied to a transaction to rows of transactions_demande_installation
 * and writes it through MySqlCommand. Insert and Update first turn placeholder values (ids of 0 or
 * less, blank comments, DateTime.MinValue dates) into null on the object, then bind every column.
 * Insert lets the database generate the request id and copies it back, and Update and Delete match
 * on that id. Delete and DeleteBatch also remove the request's detail and pj rows. StatutToString
 * turns the status into an English or French label.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class DemandeInstallation
        {
            #region Proprietes
            /// <summary>
            /// Generated by the database: Insert sends null for it and then stores LastInsertedId
            /// here. Update and Delete find the row by this value.
            /// </summary>
            public int IdDemandeInstallation { get; set; }
            public int IdTransaction { get; set; }
            public string Numero { get; set; }
            public DateTime DateDebut { get; set; }
            public DateTime DateFin { get; set; }
            public string Commentaire { get; set; }
            public bool DemandeModifie { get; set; }
            public Statut StatutDemande { get; set; }
            public int IdUsagerCreation { get; set; }
            public DateTime DateCreation { get; set; }
            public int? IdHoraire { get; set; }
            /// <summary>
            /// StatutStr and NomFournisseur are plain fields. The constructor does not set them,
            /// and Insert and Update do not send them.
            /// </summary>
            public string StatutStr;
            public int IdFournisseur { get; set; }
            public string NomFournisseur;
            public string CommentaireFournisseur { get; set; }
            public DateTime? DateEnvoye { get; set; }
            public DateTime? DateAccepteRefus { get; set; }
            public int? IdCommandePoseur { get; set; }
            public bool Traite { get; set; }
            #endregion

            #region Constructeurs
            /// <summary>
            /// Copies each argument as given. The nullable ids and dates may still hold 0 or
            /// DateTime.MinValue, which Insert and Update convert to null.
            /// </summary>
            public DemandeInstallation(int iddemandeins, string numero, int idtransac, DateTime datedebut, DateTime datefin,
                string commentaire, bool demande_modifie, Statut status, int idusagercreation, DateTime datecreation, int? idhoraire, 
                int idfournisseur, string commentairefournisseur, DateTime? dateenvoye, DateTime? dateaccepterefus, int? idcommandeposeur, bool traite)
            {
                this.IdDemandeInstallation = iddemandeins;
                this.Numero = numero;
                this.IdTransaction = idtransac;
                this.DateDebut = datedebut;
                this.DateFin = datefin;
                this.Commentaire = commentaire;
                this.DemandeModifie = demande_modifie;
                this.StatutDemande = status;
                this.IdUsagerCreation = idusagercreation;
                this.DateCreation = datecreation;
                this.IdHoraire = idhoraire;
                this.IdFournisseur = idfournisseur;
                this.CommentaireFournisseur = commentairefournisseur;
                this.DateEnvoye = dateenvoye;
                this.DateAccepteRefus = dateaccepterefus;
                this.IdCommandePoseur = idcommandeposeur;
                this.Traite = traite;
            }
            #endregion

            #region Insert, Update, Delete
            /// <summary>
            /// Normalizes the object in place before binding. For example, IdHoraire 0 or -3
            /// becomes null, a comment of "  " becomes null, and a DateEnvoye equal to
            /// DateTime.MinValue becomes null, so each is stored as NULL. IdHoraire 5 and a real
            /// date pass through unchanged.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (this.IdHoraire != null)
                {
                    if (this.IdHoraire <= 0)
                    {
                        this.IdHoraire = null;
                    }


                }

                if (this.IdCommandePoseur != null)
                {
                    if (this.IdCommandePoseur <= 0)
                    {
                        this.IdCommandePoseur = null;
                    }
                }
                // A null, empty or whitespace-only comment is stored as NULL.
                if (string.IsNullOrWhiteSpace(this.Commentaire))
                    this.Commentaire = null;
                if (string.IsNullOrWhiteSpace(this.CommentaireFournisseur))
                    this.CommentaireFournisseur = null;
                if (this.DateEnvoye != null)
                {
                    if (this.DateEnvoye == DateTime.MinValue)
                    {
                        this.DateEnvoye = null;
                    }
                }
                if (this.DateAccepteRefus != null)
                {
                    if (this.DateAccepteRefus == DateTime.MinValue)
                    {
                        this.DateAccepteRefus = null;
                    }
                }

                commande.Parameters.Add("@numero", MySqlDbType.String).Value = this.Numero;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@datedebut", MySqlDbType.DateTime).Value = this.DateDebut;
                commande.Parameters.Add("@datefin", MySqlDbType.DateTime).Value = this.DateFin;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.Commentaire;
                // Booleans are sent as 0 or 1, and the status enum is sent as its numeric value
                // converted to Int16.
                commande.Parameters.Add("@demande_modifie", MySqlDbType.Int16).Value = Convert.ToInt16(this.DemandeModifie);
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt16(this.StatutDemande);
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = this.IdUsagerCreation;
                commande.Parameters.Add("@date_creation", MySqlDbType.DateTime).Value = this.DateCreation;
                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = this.IdHoraire;
                commande.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = this.IdFournisseur;
                commande.Parameters.Add("@commentaire_fournisseur", MySqlDbType.String).Value = this.CommentaireFournisseur;
                commande.Parameters.Add("@dateenvoye", MySqlDbType.DateTime).Value = this.DateEnvoye;
                commande.Parameters.Add("@date_accepte_refus", MySqlDbType.DateTime).Value = this.DateAccepteRefus;
                commande.Parameters.Add("@idcommande_poseur", MySqlDbType.Int32).Value = this.IdCommandePoseur;
                commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(this.Traite);
                // This is a positional insert, so the values must follow the table's column order.
                // The leading null lets the database generate iddemande_installation.
                commande.CommandText = "insert into transactions_demande_installation values(null,@numero,@idTransac,@datedebut,@datefin,@commentaire,@demande_modifie,@statut,@idusager,@date_creation, @idhoraire,@idfournisseur,@commentaire_fournisseur,@dateenvoye,@date_accepte_refus,@idcommande_poseur,@traite);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                // Copies the generated key back, cast from long to int, so a later Update or
                // Delete on this object targets the new row.
                this.IdDemandeInstallation = (int)commande.LastInsertedId;
            }

            /// <summary>
            /// Repeats Insert's normalization, then rewrites the editable columns of the row whose
            /// id is IdDemandeInstallation. Numero, IdTransaction, IdUsagerCreation and
            /// DateCreation are not in the statement and keep their inserted values.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (this.IdHoraire != null)
                {
                    if (this.IdHoraire <= 0)
                    {
                        this.IdHoraire = null;
                    }


                }
                if (this.IdCommandePoseur != null)
                {
                    if (this.IdCommandePoseur <= 0)
                    {
                        this.IdCommandePoseur = null;
                    }
                }
                if (string.IsNullOrWhiteSpace(this.Commentaire))
                    this.Commentaire = null;
                if (string.IsNullOrWhiteSpace(this.CommentaireFournisseur))
                    this.CommentaireFournisseur = null;
                if (this.DateEnvoye != null)
                {
                    if (this.DateEnvoye == DateTime.MinValue)
                    {
                        this.DateEnvoye = null;
                    }
                }
                if (this.DateAccepteRefus != null)
                {
                    if (this.DateAccepteRefus == DateTime.MinValue)
                    {
                        this.DateAccepteRefus = null;
                    }
                }

                commande.Parameters.Add("@iddemande", MySqlDbType.Int32).Value = this.IdDemandeInstallation;
                commande.Parameters.Add("@datedebut", MySqlDbType.DateTime).Value = this.DateDebut;
                commande.Parameters.Add("@datefin", MySqlDbType.DateTime).Value = this.DateFin;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.Commentaire;
                commande.Parameters.Add("@demande_modifie", MySqlDbType.Int16).Value = Convert.ToInt16(this.DemandeModifie);
                // Here the enum object itself is given as the parameter value, with type Int32.
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = this.StatutDemande;
                commande.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = this.IdFournisseur;
                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = this.IdHoraire;
                commande.Parameters.Add("@commentaire_fournisseur", MySqlDbType.String).Value = this.CommentaireFournisseur;
                commande.Parameters.Add("@dateenvoye", MySqlDbType.DateTime).Value = this.DateEnvoye;
                commande.Parameters.Add("@date_accepte_refus", MySqlDbType.DateTime).Value = this.DateAccepteRefus;
                commande.Parameters.Add("@idcommande_poseur", MySqlDbType.Int32).Value = this.IdCommandePoseur;
                commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(this.Traite);

                commande.CommandText = "update transactions_demande_installation set datedebut = @datedebut, datefin = @datefin, commentaire = @commentaire, demande_modifie = @demande_modifie, statut = @statut, idhoraire = @idhoraire, idfournisseur = @idfournisseur, commentaire_fournisseur = @commentaire_fournisseur, date_envoye = @dateenvoye, date_accepte_refus = @date_accepte_refus, idcommande_poseur = @idcommande_poseur,traite = @traite where iddemande_installation = @iddemande;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@iddemande", MySqlDbType.Int32).Value = this.IdDemandeInstallation;
                // Runs three statements in one command, all keyed on the same id, in the order
                // written: the request row, then its detail rows, then its pj rows.
                commande.CommandText = "delete from transactions_demande_installation where iddemande_installation = @iddemande; delete from transactions_demande_installation_detail where iddemande_installation = @iddemande; delete from transactions_demande_installation_pj where iddemande_installation = @iddemande; ";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion

            #region Methodes
            /// <summary>
            /// Returns an English label when isAnglais is true, otherwise a French one. For
            /// example, Statut.accepte with false gives "Accepté", and any value outside the four
            /// handled cases returns an empty string.
            /// </summary>
            public static string StatutToString(Statut status, bool isAnglais)
            {
                string retour = string.Empty;
                switch (status)
                {
                    case Statut.enattente:
                        if (isAnglais)
                        {
                            retour = "Pending";
                        }
                        else
                        {
                            retour = "En attente";
                        }
                        break;
                    case Statut.envoye:
                        if (isAnglais)
                        {
                            retour = "Submitted";
                        }
                        else
                        {
                            retour = "Envoyé";
                        }
                        break;
                    case Statut.accepte:
                        if (isAnglais)
                        {
                            retour = "Accepted";
                        }
                        else
                        {
                            retour = "Accepté";
                        }
                        break;
                    case Statut.refuse:
                        if (isAnglais)
                        {
                            retour = "Declined";
                        }
                        else
                        {
                            retour = "Refusé";
                        }
                        break;
                    default:
                        return string.Empty;
                }
                return retour;
            }

            /// <summary>
            /// Uses its own Connexion instead of a command from the caller. For each id, in list
            /// order, it opens the connection, runs the same three deletes as Delete, and closes it
            /// again, and an empty list runs nothing. Each id executes separately, so an exception
            /// stops the loop with the earlier ids already deleted.
            /// </summary>
            public static void DeleteBatch(System.Collections.Generic.List<int> demandesIds, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    var commande = connexion.MySqlCommande;
                    foreach (var id in demandesIds)
                    {
                        // Clearing first is needed because the one command is reused for every id,
                        // and @iddemande would otherwise be added a second time.
                        commande.Parameters.Clear();
                        commande.Parameters.Add("@iddemande", MySqlDbType.Int32).Value = id;
                        commande.CommandText = "DELETE FROM transactions_demande_installation WHERE iddemande_installation = @iddemande; DELETE FROM transactions_demande_installation_detail WHERE iddemande_installation = @iddemande; DELETE FROM transactions_demande_installation_pj WHERE iddemande_installation = @iddemande;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                    }
                }
            }
            #endregion
        }
    }
}
