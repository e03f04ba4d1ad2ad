/*
 * Holds one row of the contact table in public fields and saves or reads it through a static
 * ConnexionMySQL shared by all instances. Enregistrer is the save path. It looks the contact up by
 * Numero, Nom and Prenom and binds every field as a parameter. It then either updates the matching
 * row or calls Ajouter, which runs the insert with the parameters Enregistrer left on the command.
 * The single-row lookups read columns by position into the eight-argument constructor.
 * GetListeContact fills the shorter five-field form for listing contacts that share a Numero.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    class ContactSQL
    {
        public int Id;
        public int Fonction;
        public string Numero;
        public string Nom;
        public string Prenom;
        public string Telephone;
        public string Poste;
        public string Courriel;

        /// <summary>
        /// Shared by every instance and the static list method, so one statement's parameters must
        /// be cleared before the next method adds the same names.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        public ContactSQL() { }

        /// <summary>
        /// Argument order matches the contact table's column order, which the lookups read by
        /// position.
        /// </summary>
        public ContactSQL(int id, string numero, string nom, string prenom, int fonction, string telephone, string poste, string courriel)
        {
            this.Id = id;
            this.Numero = numero;
            this.Nom = nom;
            this.Prenom = prenom;
            this.Fonction = fonction;
            this.Telephone = telephone;
            this.Poste = poste;
            this.Courriel = courriel;
        }
        /// <summary>
        /// Used for list rows; Numero and Courriel stay null and Fonction stays 0.
        /// </summary>
        public ContactSQL(int id, string nom, string prenom, string telephone, string poste) { Id = id; Nom = nom; Prenom = prenom; Telephone = telephone; Poste = poste; }

        public void Ajouter()
        {
            // Binds nothing itself: it relies on @numero through @courriel already being on
            // Commande, as Enregistrer adds them before calling it. The first column receives
            // null.
            connexion.Commande.CommandText = "insert into contact values(null, @numero, @nom, @prenom, @fonction, @telephone, @poste, @courriel)";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        public void Enregistrer()
        {
            // The lookup runs first and clears its own parameters before this method adds the same
            // names; reversing the order would add @numero, @nom and @prenom twice.
            ContactSQL contact = GetContactParNumeroNomEtPrenom(Numero, Nom, Prenom);
            // Null fields become empty strings so they bind as '' and match the lookup, which
            // converts nulls the same way; a contact with Prenom null is searched for and saved
            // with Prenom ''.
            if (Numero == null) { Numero = string.Empty; }
            if (Nom == null) { Nom = string.Empty; }
            if (Prenom == null) { Prenom = string.Empty; }
            if (Telephone == null) { Telephone = string.Empty; }
            if (Poste == null) { Poste = string.Empty; }
            if (Courriel == null) { Courriel = string.Empty; }

            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
            connexion.Commande.Parameters.Add("@numero", MySqlDbType.String).Value = Numero;
            connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            connexion.Commande.Parameters.Add("@prenom", MySqlDbType.String).Value = Prenom;
            connexion.Commande.Parameters.Add("@telephone", MySqlDbType.String).Value = Telephone;
            connexion.Commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
            connexion.Commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
            connexion.Commande.Parameters.Add("@fonction", MySqlDbType.Int32).Value = Fonction;
            if (contact != null)
            {
                // Updates the row found by the lookup using that row's Id, not this object's, so a
                // contact built with Id 0 still updates the existing row with the same numero, nom
                // and prenom.
                connexion.Commande.CommandText = "UPDATE contact SET Numero=@numero,Nom=@nom,Prenom=@prenom,Telephone=@telephone,Courriel=@courriel,Poste=@poste, Fonction = @fonction WHERE Id = " + contact.Id + ";";
                connexion.Ouvrir();
                connexion.ExecuteNonQuery();
                connexion.Fermer();
                connexion.ViderParametres();
            }
            else
            {
                // No match: insert a new row with the parameters bound above; Ajouter closes the
                // connection and clears them.
                Ajouter();
            }
        }

        public ContactSQL GetContactParId(int id)
        {
            connexion.Commande.Parameters.Add("@idContact", MySqlDbType.Int32).Value = id;
            // Reads only the first row and returns null when none has this Id; the method uses
            // none of the instance's fields.
            connexion.Commande.CommandText = "select * from contact where Id like @idContact;";
            connexion.Ouvrir();
            MySqlDataReader Reader = connexion.ExecuteReader();
            ContactSQL contactSQL = null;
            if (Reader.Read())
                contactSQL = new ContactSQL(Reader.GetInt32(0), Reader.GetString(1), Reader.GetString(2), Reader.GetString(3), Reader.GetInt32(4), Reader.GetString(5), Reader.GetString(6), Reader.GetString(7));
            connexion.Fermer();
            connexion.ViderParametres();
            return contactSQL;
        }
        public ContactSQL GetContactParNumeroNomEtPrenom(string numero, string nom, string prenom)
        {
            if (numero == null) { numero = string.Empty; }
            if (nom == null) { nom = string.Empty; }
            if (prenom == null) { prenom = string.Empty; }
            connexion.Commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero;
            connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
            connexion.Commande.Parameters.Add("@prenom", MySqlDbType.String).Value = prenom;
            // LIKE on all three columns, so % or _ in the inputs act as wildcards, and only the
            // first matching row becomes the result; an empty string matches only empty values.
            connexion.Commande.CommandText = "select * from contact where Numero like @numero and Nom like @nom and Prenom like @prenom;";
            connexion.Ouvrir();
            MySqlDataReader Reader = connexion.ExecuteReader();
            ContactSQL contactSQL = null;
            if (Reader.Read())
                contactSQL = new ContactSQL(Reader.GetInt32(0), Reader.GetString(1),Reader.GetString(2), Reader.GetString(3), Reader.GetInt32(4), Reader.GetString(5), Reader.GetString(6), Reader.GetString(7));
            connexion.Fermer();
            connexion.ViderParametres();
            return contactSQL;
        }

        public static List<ContactSQL> GetListeContact(string numeroFournisseur)
        {
            List<ContactSQL> liste = new List<ContactSQL>();
            connexion.Commande.Parameters.Add("@numero", MySqlDbType.String).Value = numeroFournisseur;
            // Exact match on Numero, sorted by Nom; only five columns are selected, so positions 0
            // to 4 map to Id, nom, prenom, telephone and poste.
            connexion.Commande.CommandText = "SELECT Id, nom, prenom, telephone, poste FROM contact where Numero=@numero order by Nom";
            MySqlDataReader Reader = connexion.ExecuteReader();

            while (Reader.Read())
            {
                ContactSQL contact = new ContactSQL(Reader.GetInt32(0), Reader.GetString(1), Reader.GetString(2), Reader.GetString(3), Reader.GetString(4));
                liste.Add(contact);
            }

            connexion.Fermer();
            // Empty list when the number has no contacts.
            return liste;
        }
    }
}
