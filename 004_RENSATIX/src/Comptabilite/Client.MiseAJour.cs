/*
 * Writes a client's fields back to the client_s table, changes single columns, or deletes the row,
 * always keyed by IdClient. Most methods follow one pattern: create a Connexion, take its command,
 * bind named parameters, set the SQL, open, execute, close and clear the parameters. The overloads
 * that take a MySqlCommand run on a command the caller supplies instead, so its connection must
 * already be open and several calls can share it. The two full Update methods first rewrite blank
 * strings and non-positive ids or amounts on this instance to null, then send every column in one
 * UPDATE. The banner methods also change rows in transactions from an effective day onward. The
 * row count from ExecuteNonQuery is discarded, so an IdClient with no matching row passes
 * silently.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        /// <summary>
        /// Saves every editable column of this client through its own connection; database and
        /// address are handed to Connexion unchanged and default to null. The normalisation below
        /// mutates this instance, so after the call the caller sees null where it had set blank
        /// text or zero.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            // Blank or whitespace-only text becomes null, so the column receives null rather than
            // an empty string. For example, a Nom of "   " is stored as null. Adresse, Ville,
            // CodePostal and NumeroDOS are not normalised and are written exactly as given.
            if (string.IsNullOrWhiteSpace(this.CleTri))
                this.CleTri = null;
            if (string.IsNullOrWhiteSpace(this.Nom))
                this.Nom = null;
            if (string.IsNullOrWhiteSpace(this.Prenom))
                this.Prenom = null;
            // Reference ids at or below zero are treated as "none". For example, an IdTaxeGroupe
            // of 0 becomes null, so no group id 0 is stored. IdPays, IdProvince, IdRecevable and
            // IdCredit are not filtered this way.
            if (this.IdTaxeGroupe != null && this.IdTaxeGroupe <= 0)
                this.IdTaxeGroupe = null;
            if (this.IdTermePaiement != null && this.IdTermePaiement <= 0)
                this.IdTermePaiement = null;
            if (this.IdTypeVente != null && this.IdTypeVente <= 0)
                this.IdTypeVente = null;
            // A credit limit of zero or less is dropped to null, so a limit of exactly 0 cannot be
            // saved through Update; 0 and -50 both end up null.
            if (this.LimiteCredit != null && this.LimiteCredit <= 0)
                this.LimiteCredit = null;
            if (string.IsNullOrWhiteSpace(this.Courriel))
                this.Courriel = null;
            if (string.IsNullOrWhiteSpace(this.SiteWeb))
                this.SiteWeb = null;
            if (this.IdVendeur != null && this.IdVendeur <= 0)
                this.IdVendeur = null;
            if (this.IdFacturerA != null && this.IdFacturerA <= 0)
                this.IdFacturerA = null;
            // The same rule applies to the contractual holdback: 0 or a negative amount is saved
            // as null.
            if (this.RetenueContractuelle != null && this.RetenueContractuelle <= 0)
                this.RetenueContractuelle = null;
            if (string.IsNullOrWhiteSpace(this.NumeroNEQ))
                this.NumeroNEQ = null;
            if (this.IdBanniere != null && this.IdBanniere <= 0)
                this.IdBanniere = null;
            if (string.IsNullOrWhiteSpace(this.NumeroMarchand))
                this.NumeroMarchand = null;
            if (string.IsNullOrWhiteSpace(this.NumeroCompteChezTransporteur))
                this.NumeroCompteChezTransporteur = null;
            // The using block disposes the Connexion even if the command throws. The Close call
            // further down is then skipped, and any cleanup is left to disposal.
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = con.MySqlCommande;
                // Parameters are matched by name in the SQL, so the order in which they are added
                // does not matter. Each name must still match a placeholder in the UPDATE text
                // exactly.
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@cleTri", MySqlDbType.Text).Value = this.CleTri;
                commande.Parameters.Add("@nom", MySqlDbType.Text).Value = this.Nom;
                commande.Parameters.Add("@prenom", MySqlDbType.Text).Value = this.Prenom;
                commande.Parameters.Add("@adr", MySqlDbType.Text).Value = this.Adresse;
                commande.Parameters.Add("@ville", MySqlDbType.Text).Value = this.Ville;
                commande.Parameters.Add("@postal", MySqlDbType.Text).Value = this.CodePostal;
                commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = this.IdPays;
                commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = this.IdProvince;
                commande.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = this.IdTaxeGroupe;
                commande.Parameters.Add("@idTermeP", MySqlDbType.Int32).Value = this.IdTermePaiement;
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = this.IdRecevable;
                commande.Parameters.Add("@typeVente", MySqlDbType.Int32).Value = this.IdTypeVente;
                // Enum fields are stored as their underlying integer, so renumbering TypeDeClient,
                // LangueDuClient, EnvoieEtatCompte or TypeFacturation members changes what
                // existing rows mean.
                commande.Parameters.Add("@typeClient", MySqlDbType.Int16).Value = (int)this.TypeDeClient;
                commande.Parameters.Add("@idCredit", MySqlDbType.Int32).Value = this.IdCredit;
                commande.Parameters.Add("@limit", MySqlDbType.Decimal).Value = this.LimiteCredit;
                commande.Parameters.Add("@courriel", MySqlDbType.Text).Value = this.Courriel;
                commande.Parameters.Add("@siteWeb", MySqlDbType.Text).Value = this.SiteWeb;
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = this.IdVendeur;
                commande.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = this.IdFacturerA;
                // Convert.ToInt16 turns the flag into a small integer for the Int16 column, 1 for
                // true and 0 for false when the source is a bool.
                commande.Parameters.Add("@compteCharge", MySqlDbType.Int16).Value = Convert.ToInt16(this.CompteCharge);
                commande.Parameters.Add("@appRabaisClient", MySqlDbType.Int16).Value = Convert.ToBoolean(this.AppliquerRabaisFacturation);
                commande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)this.LangueDuClient;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToBoolean(this.Actif);
                commande.Parameters.Add("@desactiverCourriel", MySqlDbType.Int16).Value = Convert.ToBoolean(this.DesactiverCourriel);
                commande.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = this.RetenueContractuelle;
                commande.Parameters.Add("@neq", MySqlDbType.Text).Value = this.NumeroNEQ;
                commande.Parameters.Add("@impCode", MySqlDbType.Int16).Value = Convert.ToInt16(this.ImprimerCodeProduit);
                commande.Parameters.Add("@desactiverSuivis", MySqlDbType.Int16).Value = Convert.ToInt16(this.DesactiverSuivis);
                commande.Parameters.Add("@numerodos", MySqlDbType.Text).Value = this.NumeroDOS;
                commande.Parameters.Add("@idBanniere", MySqlDbType.Int32).Value = this.IdBanniere;
                commande.Parameters.Add("@envEtatCompte", MySqlDbType.Int16).Value = (int)this.EnvoieEtatCompte;
                commande.Parameters.Add("@numMarchand", MySqlDbType.Text).Value = this.NumeroMarchand;
                commande.Parameters.Add("@compteTransporteur", MySqlDbType.Text).Value = this.NumeroCompteChezTransporteur;
                commande.Parameters.Add("@typeFact", MySqlDbType.Int16).Value = (int)this.TypeFacturation;
                // One statement sets every column at once, so a property left unset on this
                // instance overwrites the stored value. The WHERE clause limits the change to the
                // row whose idclient equals IdClient.
                commande.CommandText = "update client_s set cle_tri = @cleTri, nom = @nom, prenom = @prenom, adresse = @adr, ville = @ville, code_postal = @postal, idpays = @idPays, idprovince = @idProv, idtaxe_groupe = @idTxGr, idterme_paiement = @idTermeP, idrecevable = @idRec, type_vente = @typeVente, type_client = @typeClient, idcredit = @idCredit, limite_credit = @limit, courriel = @courriel, site_web = @siteWeb, idvendeur = @idVendeur, idfacturer_a = @idFactA, compte_charge = @compteCharge, appliquer_rabais_facturation = @appRabaisClient, langue = @langue, actif = @actif, desactiver_courriel = @desactiverCourriel, retenue_contractuelle = @retenue, numero_neq = @neq, imprimer_code_produit = @impCode, desactiver_suivis = @desactiverSuivis,numero_dos = @numerodos, idbanniere = @idBanniere, envoie_etat_de_compte = @envEtatCompte, numero_marchand = @numMarchand, numero_compte_chez_transporteur = @compteTransporteur, type_facturation = @typeFact where idclient = @idClient;";
                // The connection is opened only after all parameters and the SQL are set, and
                // closed right after the single execution.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                // Clearing the parameters leaves the command empty, so another caller of the same
                // Connexion command can add its own without name clashes.
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Same full save as the other Update, but on a caller-owned command. The caller must open
        /// its connection beforehand and close it afterward, so several saves can share one
        /// connection. The instance is normalised here the same way.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            // The normalisation is kept identical to the other overload, so a client saved either
            // way yields the same stored values.
            if (string.IsNullOrWhiteSpace(this.CleTri))
                this.CleTri = null;
            if (string.IsNullOrWhiteSpace(this.Nom))
                this.Nom = null;
            if (string.IsNullOrWhiteSpace(this.Prenom))
                this.Prenom = null;
            if (this.IdTaxeGroupe != null && this.IdTaxeGroupe <= 0)
                this.IdTaxeGroupe = null;
            if (this.IdTermePaiement != null && this.IdTermePaiement <= 0)
                this.IdTermePaiement = null;
            if (this.IdTypeVente != null && this.IdTypeVente <= 0)
                this.IdTypeVente = null;
            if (this.LimiteCredit != null && this.LimiteCredit <= 0)
                this.LimiteCredit = null;
            if (string.IsNullOrWhiteSpace(this.Courriel))
                this.Courriel = null;
            if (string.IsNullOrWhiteSpace(this.SiteWeb))
                this.SiteWeb = null;
            if (this.IdVendeur != null && this.IdVendeur <= 0)
                this.IdVendeur = null;
            if (this.IdFacturerA != null && this.IdFacturerA <= 0)
                this.IdFacturerA = null;
            if (this.RetenueContractuelle != null && this.RetenueContractuelle <= 0)
                this.RetenueContractuelle = null;
            if (string.IsNullOrWhiteSpace(this.NumeroNEQ))
                this.NumeroNEQ = null;
            if (this.IdBanniere != null && this.IdBanniere <= 0)
                this.IdBanniere = null;
            if (string.IsNullOrWhiteSpace(this.NumeroMarchand))
                this.NumeroMarchand = null;
            if (string.IsNullOrWhiteSpace(this.NumeroCompteChezTransporteur))
                this.NumeroCompteChezTransporteur = null;
            // The parameter list and SQL mirror the connection-owning overload. Any column added
            // to one overload must be added to both, or the two paths will diverge.
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
            commande.Parameters.Add("@cleTri", MySqlDbType.Text).Value = this.CleTri;
            commande.Parameters.Add("@nom", MySqlDbType.Text).Value = this.Nom;
            commande.Parameters.Add("@prenom", MySqlDbType.Text).Value = this.Prenom;
            commande.Parameters.Add("@adr", MySqlDbType.Text).Value = this.Adresse;
            commande.Parameters.Add("@ville", MySqlDbType.Text).Value = this.Ville;
            commande.Parameters.Add("@postal", MySqlDbType.Text).Value = this.CodePostal;
            commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = this.IdPays;
            commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = this.IdProvince;
            commande.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = this.IdTaxeGroupe;
            commande.Parameters.Add("@idTermeP", MySqlDbType.Int32).Value = this.IdTermePaiement;
            commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = this.IdRecevable;
            commande.Parameters.Add("@typeVente", MySqlDbType.Int32).Value = this.IdTypeVente;
            commande.Parameters.Add("@typeClient", MySqlDbType.Int16).Value = (int)this.TypeDeClient;
            commande.Parameters.Add("@idCredit", MySqlDbType.Int32).Value = this.IdCredit;
            commande.Parameters.Add("@limit", MySqlDbType.Decimal).Value = this.LimiteCredit;
            commande.Parameters.Add("@courriel", MySqlDbType.Text).Value = this.Courriel;
            commande.Parameters.Add("@siteWeb", MySqlDbType.Text).Value = this.SiteWeb;
            commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = this.IdVendeur;
            commande.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = this.IdFacturerA;
            commande.Parameters.Add("@compteCharge", MySqlDbType.Int16).Value = Convert.ToInt16(this.CompteCharge);
            commande.Parameters.Add("@appRabaisClient", MySqlDbType.Int16).Value = Convert.ToBoolean(this.AppliquerRabaisFacturation);
            commande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)this.LangueDuClient;
            commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToBoolean(this.Actif);
            commande.Parameters.Add("@desactiverCourriel", MySqlDbType.Int16).Value = Convert.ToBoolean(this.DesactiverCourriel);
            commande.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = this.RetenueContractuelle;
            commande.Parameters.Add("@neq", MySqlDbType.Text).Value = this.NumeroNEQ;
            commande.Parameters.Add("@impCode", MySqlDbType.Int16).Value = Convert.ToInt16(this.ImprimerCodeProduit);
            commande.Parameters.Add("@desactiverSuivis", MySqlDbType.Int16).Value = Convert.ToInt16(this.DesactiverSuivis);
            commande.Parameters.Add("@numerodos", MySqlDbType.Text).Value = this.NumeroDOS;
            commande.Parameters.Add("@idBanniere", MySqlDbType.Int32).Value = this.IdBanniere;
            commande.Parameters.Add("@envEtatCompte", MySqlDbType.Int16).Value = (int)this.EnvoieEtatCompte;
            commande.Parameters.Add("@numMarchand", MySqlDbType.Text).Value = this.NumeroMarchand;
            commande.Parameters.Add("@compteTransporteur", MySqlDbType.Text).Value = this.NumeroCompteChezTransporteur;
            commande.Parameters.Add("@typeFact", MySqlDbType.Int16).Value = (int)this.TypeFacturation;
            // The SQL is assigned after the parameters are bound. Any earlier CommandText on the
            // shared command is replaced.
            commande.CommandText = "update client_s set cle_tri = @cleTri, nom = @nom, prenom = @prenom, adresse = @adr, ville = @ville, code_postal = @postal, idpays = @idPays, idprovince = @idProv, idtaxe_groupe = @idTxGr, idterme_paiement = @idTermeP, idrecevable = @idRec, type_vente = @typeVente, type_client = @typeClient, idcredit = @idCredit, limite_credit = @limit, courriel = @courriel, site_web = @siteWeb, idvendeur = @idVendeur, idfacturer_a = @idFactA, compte_charge = @compteCharge, appliquer_rabais_facturation = @appRabaisClient, langue = @langue, actif = @actif, desactiver_courriel = @desactiverCourriel, retenue_contractuelle = @retenue, numero_neq = @neq, imprimer_code_produit = @impCode, desactiver_suivis = @desactiverSuivis,numero_dos = @numerodos, idbanniere = @idBanniere, envoie_etat_de_compte = @envEtatCompte, numero_marchand = @numMarchand, numero_compte_chez_transporteur = @compteTransporteur, type_facturation = @typeFact where idclient = @idClient;";
            // The connection is neither opened nor closed here. If it is not already open,
            // ExecuteNonQuery throws.
            commande.ExecuteNonQuery();
            // The parameters are cleared so the caller can reuse the command for the next
            // statement. This line is not reached if ExecuteNonQuery throws, so a caller reusing
            // the command after an error must clear the parameters itself.
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Points this client at a banner and applies the change to its transactions from
        /// dateEffective onward. Earlier transactions keep the banner they had. This instance's
        /// IdBanniere property is not changed.
        /// </summary>
        public void UpdateBanniere(int idBanniere, DateTime dateEffective)
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@idBan", DbType.Int32).Value = idBanniere;
                // Bound as a date only. The SQL compares date(date_transaction), which drops the
                // time part, so a transaction timestamped late on the effective day still matches.
                commande.Parameters.Add("@date", DbType.Date).Value = dateEffective;
                // Two statements travel in one command: the client row first, then every
                // transaction of that client on or after the effective day.
                commande.CommandText = "update client_s set idbanniere = @idBan where idclient = @id;update transactions set idbanniere = @idBan where idclient = @id and date(date_transaction) >= @date;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes only the email column, using the same blank-to-null rule as Update. For example,
        /// an empty Courriel clears the stored address instead of storing "".
        /// </summary>
        public void UpdateCourriel(string database = null, string address = null)
        {
            // This normalisation also changes this instance's Courriel before the save.
            if (string.IsNullOrWhiteSpace(this.Courriel))
                this.Courriel = null;
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@courriel", MySqlDbType.Text).Value = this.Courriel;
                commande.CommandText = "update client_s set courriel = @courriel where idclient = @idClient;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Stores num in the numero column. Unlike the Courriel path, num is not normalised, so a
        /// blank string is written as given. The Numero property of this instance is not updated.
        /// </summary>
        public void UpdateNumero(string num, string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@num", MySqlDbType.Text).Value = num;
                commande.CommandText = "update client_s set numero = @num where idclient = @idClient;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Sets only the receivable account id from the argument. It does not apply the
        /// non-positive-to-null rule, and the IdRecevable property is left unchanged.
        /// </summary>
        public void UpdateRecevable(int idRec, string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                commande.CommandText = "update client_s set idrecevable = @idRec where idclient = @idClient;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Sets only the bill-to client id. Any int is written, including 0, which Update would
        /// have turned into null.
        /// </summary>
        public void UpdateFactureA(int idFactureA)
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@idFactureA", MySqlDbType.Int32).Value = idFactureA;
                commande.CommandText = "update client_s set idfacturer_a = @idFactureA where idclient = @idClient;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Overwrites the date_creation column with clientDepuis through its own connection. The
        /// value is bound as a Date, so only its date part reaches the column.
        /// </summary>
        public void UpdateClientDepuis(DateTime clientDepuis)
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                // The MySqlDbType.Date binding sends only the calendar day. The time of day in
                // clientDepuis is not stored.
                commande.Parameters.Add("@clientDepuis", MySqlDbType.Date).Value = clientDepuis;
                commande.CommandText = "update client_s set date_creation = @clientDepuis where idclient = @idClient;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same date_creation change on a caller-owned command, whose connection must already be
        /// open. The parameters are cleared afterward so the command can be reused.
        /// </summary>
        public void UpdateClientDepuis(MySqlCommand commande, DateTime clientDepuis)
        {
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
            commande.Parameters.Add("@clientDepuis", MySqlDbType.Date).Value = clientDepuis;
            commande.CommandText = "update client_s set date_creation = @clientDepuis where idclient = @idClient;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Reassigns the salesperson on a caller-owned, already-open command. Unlike Update, an
        /// idVendeur of 0 is stored as 0 rather than null, and the IdVendeur property is left
        /// unchanged.
        /// </summary>
        public void UpdateVendeur(MySqlCommand commande, int idVendeur)
        {
            commande.Parameters.Add("@id", DbType.Int32).Value = this.IdClient;
            commande.Parameters.Add("@idV", DbType.Int32).Value = idVendeur;
            commande.CommandText = "update client_s set idvendeur = @idV where idclient = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Removes the banner from this client and from its transactions dated on or after
        /// dateEffective. Earlier transactions keep their banner, mirroring UpdateBanniere.
        /// </summary>
        public void DeleteBanniere(DateTime dateEffective)
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@date", DbType.Date).Value = dateEffective;
                // Both statements set idbanniere to null. The transactions filter again uses
                // date(), so every transaction on the effective day itself is included.
                commande.CommandText = "update client_s set idbanniere = null where idclient = @id;update transactions set idbanniere = null where idclient = @id and date(date_transaction) >= @date;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Deletes only the client_s row for IdClient and touches no other table. The statement
        /// affects at most the rows whose idclient matches, and zero if none do.
        /// </summary>
        public void DeleteClientSeulement(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = con.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@num", MySqlDbType.Text).Value = this.Numero;
                // The delete is keyed only on idclient. The @num value bound just above does not
                // appear in this SQL.
                commande.CommandText = "delete from client_s where idclient = @idClient;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
    }
}
