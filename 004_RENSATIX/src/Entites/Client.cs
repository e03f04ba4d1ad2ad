/*
 * Loads client records from the client_s table through MySqlConnector and turns each row into a
 * Comptabilite.Client. Every method creates its own Connexion in a using block and takes the
 * MySqlCommand it exposes. It then sets the SQL, opens the connection, reads rows with a data
 * reader, and closes the connection before returning. Columns are read by position, from 0 to 36,
 * so the mapping depends on the column order that select * returns. GetDernierClient,
 * GetPrecedentClient and GetSuivantClient each return one client or null, so a caller can start at
 * the highest numero and step down or up; the two list methods return every matching row.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            /// <summary>
            /// Returns the client with the greatest numero, or null when client_s has no rows.
            /// </summary>
            public Comptabilite.Client GetDernierClient()
            {
                // The using block disposes the Connexion when the method leaves, including when a
                // read throws before the explicit Close below is reached.
                using (Connexion conn = new Connexion(true))
                {
                    // The command comes from the Connexion, so its Connection is the one opened
                    // and closed in this method.
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.CommandText = "select * from client_s order by numero desc limit 1;";
                    // ExecuteReader needs an open connection, so Open has to come after the
                    // command text is set and before the read.
                    commande.Connection.Open();

                    var lecteur = commande.ExecuteReader();
                    // Stays null if the query yields no row, and that null is what the caller
                    // receives for an empty table.
                    Comptabilite.Client client = null;
                    // With limit 1 at most one row comes back, so a single Read is enough.
                    if (lecteur.Read())
                    {
                        // Column 0 is read as an int and column 1 as a string, and both go to the
                        // constructor; every read after this uses a fixed ordinal, so adding,
                        // dropping or reordering a column in client_s shifts every later field.
                        client = new Comptabilite.Client(lecteur.GetInt32(0), lecteur.GetString(1));
                        // Each IsDBNull guard leaves the property at whatever the constructor gave
                        // it when the column is NULL; reads without a guard throw on a NULL value.
                        if (!lecteur.IsDBNull(2))
                            client.CleTri = lecteur.GetString(2);
                        if (!lecteur.IsDBNull(3))
                            client.Nom = lecteur.GetString(3);
                        if (!lecteur.IsDBNull(4))
                            client.Prenom = lecteur.GetString(4);

                        // Adresse, Ville and CodePostal are read without a NULL check, so a row
                        // with any of them NULL makes the whole call fail rather than return a
                        // partial client.
                        client.Adresse = lecteur.GetString(5);
                        client.Ville = lecteur.GetString(6);
                        client.CodePostal = lecteur.GetString(7);
                        // The country and province ids are required ints here; only the tax group,
                        // payment term and sale type ids below are optional.
                        client.IdPays = lecteur.GetInt32(8);
                        client.IdProvince = lecteur.GetInt32(9);
                        if (!lecteur.IsDBNull(10))
                            client.IdTaxeGroupe = lecteur.GetInt32(10);
                        if (!lecteur.IsDBNull(11))
                            client.IdTermePaiement = lecteur.GetInt32(11);
                        client.IdRecevable = lecteur.GetInt32(12);
                        if (!lecteur.IsDBNull(13))
                            client.IdTypeVente = lecteur.GetInt32(13);
                        // Casting the short to TypeClient does no range check, so a stored 7
                        // becomes (TypeClient)7 even if no member has that value.
                        client.TypeDeClient = (TypeClient)lecteur.GetInt16(14);
                        // IdCredit is read as a required int, while LimiteCredit just after it may
                        // be NULL.
                        client.IdCredit = lecteur.GetInt32(15);
                        if (!lecteur.IsDBNull(16))
                            client.LimiteCredit = lecteur.GetDecimal(16);
                        if (!lecteur.IsDBNull(17))
                            client.Courriel = lecteur.GetString(17);
                        if (!lecteur.IsDBNull(18))
                            client.SiteWeb = lecteur.GetString(18);
                        if (!lecteur.IsDBNull(19))
                            client.IdVendeur = lecteur.GetInt32(19);
                        if (!lecteur.IsDBNull(20))
                            client.IdFacturerA = lecteur.GetInt32(20);
                        // Convert.ToBoolean on a short gives false for 0 and true for any other
                        // value, so 1 and 2 both read as true.
                        client.CompteCharge = Convert.ToBoolean(lecteur.GetInt16(21));
                        client.AppliquerRabaisFacturation = Convert.ToBoolean(lecteur.GetInt16(22));
                        // The language code is cast from a short in the same unchecked way as the
                        // other enums.
                        client.LangueDuClient = (Entites.Parametre.Langue)lecteur.GetInt16(23);
                        client.Actif = Convert.ToBoolean(lecteur.GetInt16(24));
                        client.DesactiverCourriel = Convert.ToBoolean(lecteur.GetInt16(25));
                        if (!lecteur.IsDBNull(26))
                            client.RetenueContractuelle = lecteur.GetDecimal(26);
                        if (!lecteur.IsDBNull(27))
                            client.NumeroNEQ = lecteur.GetString(27);
                        client.ImprimerCodeProduit = Convert.ToBoolean(lecteur.GetInt16(28));
                        // DateCreation is set only when the column holds a value; otherwise it
                        // keeps the default the Client already had.
                        if (!lecteur.IsDBNull(29))
                            client.DateCreation = lecteur.GetDateTime(29);
                        client.DesactiverSuivis = Convert.ToBoolean(lecteur.GetInt16(30));
                        // NumeroDOS is read without a guard, unlike the optional text columns
                        // around it, so a NULL here throws.
                        client.NumeroDOS = lecteur.GetString(31);
                        if (!lecteur.IsDBNull(32))
                            client.IdBanniere = lecteur.GetInt32(32);
                        // EnvoieEtatCompte is cast from a short with no check that the value is a
                        // defined member.
                        client.EnvoieEtatCompte = (EnvoieEtatDeCompte)lecteur.GetInt16(33);
                        if (!lecteur.IsDBNull(34))
                            client.NumeroMarchand = lecteur.GetString(34);
                        if (!lecteur.IsDBNull(35))
                            client.NumeroCompteChezTransporteur = lecteur.GetString(35);
                        client.TypeFacturation = (TypeDeFacturation)lecteur.GetInt16(36);
                    }
                    // The client has already been filled from the row, so nothing is read after
                    // the connection closes.
                    conn.MySqlCommande.Connection.Close();
                    // Clearing the parameters leaves the command with no bindings for any later
                    // use; this query added none.
                    conn.MySqlCommande.Parameters.Clear();
                    return client;
                }
            }
            /// <summary>
            /// Returns the client whose numero is the largest value below clientEnCours, or null
            /// when none is lower; with numeros 10, 20 and 30 and clientEnCours "20", the where
            /// clause keeps only 10, and the descending order with limit 1 returns it.
            /// </summary>
            public Comptabilite.Client GetPrecedentClient(string clientEnCours)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    // The current number is sent as a string-typed parameter instead of being
                    // written into the SQL text, and the server does the comparison against
                    // numero.
                    commande.Parameters.Add("@encours", MySqlDbType.String).Value = clientEnCours;
                    // Descending order plus limit 1 picks the nearest lower numero rather than the
                    // smallest one.
                    commande.CommandText = "select * from client_s where numero < @encours order by numero desc limit 1;";

                    commande.Connection.Open();
                    var lecteur = commande.ExecuteReader();
                    Comptabilite.Client client = null;
                    // At the lowest numero no row matches, so null is returned and there is
                    // nothing further to step back to.
                    if (lecteur.Read())
                    {
                        // The mapping below repeats the one in GetDernierClient column for column,
                        // so a change to the column layout has to be made in all five methods.
                        client = new Comptabilite.Client(lecteur.GetInt32(0), lecteur.GetString(1));
                        if (!lecteur.IsDBNull(2))
                            client.CleTri = lecteur.GetString(2);
                        if (!lecteur.IsDBNull(3))
                            client.Nom = lecteur.GetString(3);
                        if (!lecteur.IsDBNull(4))
                            client.Prenom = lecteur.GetString(4);
                        client.Adresse = lecteur.GetString(5);
                        client.Ville = lecteur.GetString(6);
                        client.CodePostal = lecteur.GetString(7);
                        client.IdPays = lecteur.GetInt32(8);
                        client.IdProvince = lecteur.GetInt32(9);
                        if (!lecteur.IsDBNull(10))
                            client.IdTaxeGroupe = lecteur.GetInt32(10);
                        if (!lecteur.IsDBNull(11))
                            client.IdTermePaiement = lecteur.GetInt32(11);
                        client.IdRecevable = lecteur.GetInt32(12);
                        if (!lecteur.IsDBNull(13))
                            client.IdTypeVente = lecteur.GetInt32(13);
                        // Unchecked enum cast, as in GetDernierClient.
                        client.TypeDeClient = (TypeClient)lecteur.GetInt16(14);
                        client.IdCredit = lecteur.GetInt32(15);
                        if (!lecteur.IsDBNull(16))
                            client.LimiteCredit = lecteur.GetDecimal(16);
                        if (!lecteur.IsDBNull(17))
                            client.Courriel = lecteur.GetString(17);
                        if (!lecteur.IsDBNull(18))
                            client.SiteWeb = lecteur.GetString(18);
                        if (!lecteur.IsDBNull(19))
                            client.IdVendeur = lecteur.GetInt32(19);
                        if (!lecteur.IsDBNull(20))
                            client.IdFacturerA = lecteur.GetInt32(20);
                        // The flags convert with zero as false and any other value as true.
                        client.CompteCharge = Convert.ToBoolean(lecteur.GetInt16(21));
                        client.AppliquerRabaisFacturation = Convert.ToBoolean(lecteur.GetInt16(22));
                        client.LangueDuClient = (Entites.Parametre.Langue)lecteur.GetInt16(23);
                        client.Actif = Convert.ToBoolean(lecteur.GetInt16(24));
                        client.DesactiverCourriel = Convert.ToBoolean(lecteur.GetInt16(25));
                        if (!lecteur.IsDBNull(26))
                            client.RetenueContractuelle = lecteur.GetDecimal(26);
                        if (!lecteur.IsDBNull(27))
                            client.NumeroNEQ = lecteur.GetString(27);
                        // ImprimerCodeProduit is a required flag column, so a NULL in it throws.
                        client.ImprimerCodeProduit = Convert.ToBoolean(lecteur.GetInt16(28));
                        if (!lecteur.IsDBNull(29))
                            client.DateCreation = lecteur.GetDateTime(29);
                        client.DesactiverSuivis = Convert.ToBoolean(lecteur.GetInt16(30));
                        client.NumeroDOS = lecteur.GetString(31);
                        if (!lecteur.IsDBNull(32))
                            client.IdBanniere = lecteur.GetInt32(32);
                        client.EnvoieEtatCompte = (EnvoieEtatDeCompte)lecteur.GetInt16(33);
                        if (!lecteur.IsDBNull(34))
                            client.NumeroMarchand = lecteur.GetString(34);
                        if (!lecteur.IsDBNull(35))
                            client.NumeroCompteChezTransporteur = lecteur.GetString(35);
                        client.TypeFacturation = (TypeDeFacturation)lecteur.GetInt16(36);
                    }
                    // Closes the connection, then removes @encours so the command no longer
                    // carries that binding.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    // Null here means clientEnCours already had the lowest numero.
                    return client;
                }
            }
            /// <summary>
            /// Returns the client whose numero is the smallest value above clientEnCours, or null
            /// at the end; with numeros 10, 20 and 30, clientEnCours "20" gives 30 and "30" gives
            /// null.
            /// </summary>
            public Comptabilite.Client GetSuivantClient(string clientEnCours)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    // Bound the same way as in GetPrecedentClient, so both directions compare
                    // numero against the same typed value.
                    commande.Parameters.Add("@encours", MySqlDbType.String).Value = clientEnCours;
                    // Ascending order with limit 1 picks the nearest higher numero, mirroring the
                    // query in GetPrecedentClient.
                    commande.CommandText = "select * from client_s where numero > @encours order by numero limit 1;";

                    commande.Connection.Open();
                    var lecteur = commande.ExecuteReader();
                    Comptabilite.Client client = null;

                    // A false Read means the current client was the last one.
                    if (lecteur.Read())
                    {
                        // Same positional mapping as the other methods, starting with the
                        // constructor arguments from columns 0 and 1.
                        client = new Comptabilite.Client(lecteur.GetInt32(0), lecteur.GetString(1));
                        if (!lecteur.IsDBNull(2))
                            client.CleTri = lecteur.GetString(2);
                        if (!lecteur.IsDBNull(3))
                            client.Nom = lecteur.GetString(3);
                        if (!lecteur.IsDBNull(4))
                            client.Prenom = lecteur.GetString(4);
                        client.Adresse = lecteur.GetString(5);
                        client.Ville = lecteur.GetString(6);
                        client.CodePostal = lecteur.GetString(7);
                        client.IdPays = lecteur.GetInt32(8);
                        client.IdProvince = lecteur.GetInt32(9);
                        if (!lecteur.IsDBNull(10))
                            client.IdTaxeGroupe = lecteur.GetInt32(10);
                        if (!lecteur.IsDBNull(11))
                            client.IdTermePaiement = lecteur.GetInt32(11);
                        client.IdRecevable = lecteur.GetInt32(12);
                        if (!lecteur.IsDBNull(13))
                            client.IdTypeVente = lecteur.GetInt32(13);
                        client.TypeDeClient = (TypeClient)lecteur.GetInt16(14);
                        client.IdCredit = lecteur.GetInt32(15);
                        if (!lecteur.IsDBNull(16))
                            client.LimiteCredit = lecteur.GetDecimal(16);
                        if (!lecteur.IsDBNull(17))
                            client.Courriel = lecteur.GetString(17);
                        if (!lecteur.IsDBNull(18))
                            client.SiteWeb = lecteur.GetString(18);
                        if (!lecteur.IsDBNull(19))
                            client.IdVendeur = lecteur.GetInt32(19);
                        if (!lecteur.IsDBNull(20))
                            client.IdFacturerA = lecteur.GetInt32(20);
                        client.CompteCharge = Convert.ToBoolean(lecteur.GetInt16(21));
                        client.AppliquerRabaisFacturation = Convert.ToBoolean(lecteur.GetInt16(22));
                        // The language value is cast without validation, like the other
                        // short-coded fields.
                        client.LangueDuClient = (Entites.Parametre.Langue)lecteur.GetInt16(23);
                        client.Actif = Convert.ToBoolean(lecteur.GetInt16(24));
                        client.DesactiverCourriel = Convert.ToBoolean(lecteur.GetInt16(25));
                        if (!lecteur.IsDBNull(26))
                            client.RetenueContractuelle = lecteur.GetDecimal(26);
                        if (!lecteur.IsDBNull(27))
                            client.NumeroNEQ = lecteur.GetString(27);
                        client.ImprimerCodeProduit = Convert.ToBoolean(lecteur.GetInt16(28));
                        if (!lecteur.IsDBNull(29))
                            client.DateCreation = lecteur.GetDateTime(29);
                        client.DesactiverSuivis = Convert.ToBoolean(lecteur.GetInt16(30));
                        client.NumeroDOS = lecteur.GetString(31);
                        if (!lecteur.IsDBNull(32))
                            client.IdBanniere = lecteur.GetInt32(32);
                        client.EnvoieEtatCompte = (EnvoieEtatDeCompte)lecteur.GetInt16(33);
                        if (!lecteur.IsDBNull(34))
                            client.NumeroMarchand = lecteur.GetString(34);
                        if (!lecteur.IsDBNull(35))
                            client.NumeroCompteChezTransporteur = lecteur.GetString(35);
                        client.TypeFacturation = (TypeDeFacturation)lecteur.GetInt16(36);
                    }
                    // As in the other single-row lookups, the parameter list is cleared after the
                    // connection closes.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();

                    return client;
                }
            }
            /// <summary>
            /// Returns every row of client_s as a new list; the list is empty, not null, when the
            /// table has no rows.
            /// </summary>
            public List<Comptabilite.Client> GetLstClient()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    // There is no order by clause, so the list follows whatever order the server
                    // returns; callers that need a sort must apply it themselves.
                    commande.CommandText = "select * from client_s;";

                    commande.Connection.Open();
                    var lecteur = commande.ExecuteReader();
                    // Created before the loop so an empty result still returns a usable list.
                    List<Comptabilite.Client> liste = new List<Comptabilite.Client>();

                    // Read moves to the next row on each pass and returns false after the last
                    // one, ending the loop.
                    while (lecteur.Read())
                    {
                        // A new Client is built for each row, so every list entry is a separate
                        // object.
                        Comptabilite.Client client = new Comptabilite.Client(lecteur.GetInt32(0), lecteur.GetString(1));
                        if (!lecteur.IsDBNull(2))
                            client.CleTri = lecteur.GetString(2);
                        if (!lecteur.IsDBNull(3))
                            client.Nom = lecteur.GetString(3);
                        if (!lecteur.IsDBNull(4))
                            client.Prenom = lecteur.GetString(4);
                        client.Adresse = lecteur.GetString(5);
                        client.Ville = lecteur.GetString(6);
                        client.CodePostal = lecteur.GetString(7);
                        client.IdPays = lecteur.GetInt32(8);
                        client.IdProvince = lecteur.GetInt32(9);
                        if (!lecteur.IsDBNull(10))
                            client.IdTaxeGroupe = lecteur.GetInt32(10);
                        if (!lecteur.IsDBNull(11))
                            client.IdTermePaiement = lecteur.GetInt32(11);
                        client.IdRecevable = lecteur.GetInt32(12);
                        if (!lecteur.IsDBNull(13))
                            client.IdTypeVente = lecteur.GetInt32(13);
                        client.TypeDeClient = (TypeClient)lecteur.GetInt16(14);
                        client.IdCredit = lecteur.GetInt32(15);
                        if (!lecteur.IsDBNull(16))
                            client.LimiteCredit = lecteur.GetDecimal(16);
                        if (!lecteur.IsDBNull(17))
                            client.Courriel = lecteur.GetString(17);
                        if (!lecteur.IsDBNull(18))
                            client.SiteWeb = lecteur.GetString(18);
                        if (!lecteur.IsDBNull(19))
                            client.IdVendeur = lecteur.GetInt32(19);
                        if (!lecteur.IsDBNull(20))
                            client.IdFacturerA = lecteur.GetInt32(20);
                        client.CompteCharge = Convert.ToBoolean(lecteur.GetInt16(21));
                        client.AppliquerRabaisFacturation = Convert.ToBoolean(lecteur.GetInt16(22));
                        client.LangueDuClient = (Entites.Parametre.Langue)lecteur.GetInt16(23);
                        // Actif is read like the other flags; inactive clients are still included
                        // because the query does not filter on it.
                        client.Actif = Convert.ToBoolean(lecteur.GetInt16(24));
                        client.DesactiverCourriel = Convert.ToBoolean(lecteur.GetInt16(25));
                        if (!lecteur.IsDBNull(26))
                            client.RetenueContractuelle = lecteur.GetDecimal(26);
                        if (!lecteur.IsDBNull(27))
                            client.NumeroNEQ = lecteur.GetString(27);
                        client.ImprimerCodeProduit = Convert.ToBoolean(lecteur.GetInt16(28));
                        if (!lecteur.IsDBNull(29))
                            client.DateCreation = lecteur.GetDateTime(29);
                        client.DesactiverSuivis = Convert.ToBoolean(lecteur.GetInt16(30));
                        // A single row with NULL in an unguarded column such as NumeroDOS throws
                        // inside the loop, and no list is returned at all.
                        client.NumeroDOS = lecteur.GetString(31);
                        if (!lecteur.IsDBNull(32))
                            client.IdBanniere = lecteur.GetInt32(32);
                        client.EnvoieEtatCompte = (EnvoieEtatDeCompte)lecteur.GetInt16(33);
                        if (!lecteur.IsDBNull(34))
                            client.NumeroMarchand = lecteur.GetString(34);
                        if (!lecteur.IsDBNull(35))
                            client.NumeroCompteChezTransporteur = lecteur.GetString(35);
                        client.TypeFacturation = (TypeDeFacturation)lecteur.GetInt16(36);

                        // Added only after every column has been read, so a failed read never puts
                        // a half-filled client in the list.
                        liste.Add(client);
                    }
                    // No parameters were added, so only the connection needs closing.
                    conn.MySqlCommande.Connection.Close();

                    return liste;
                }
            }
            /// <summary>
            /// Returns the clients that have both an email address and a name; rows missing either
            /// are left out by the where clause.
            /// </summary>
            public List<Comptabilite.Client> GetLstClientPourRdv()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    // The server applies the filter on courriel and nom, so rows without either
                    // never reach the mapping code.
                    commande.CommandText = "select * from client_s where courriel is not null and nom is not null;";

                    commande.Connection.Open();
                    var lecteur = commande.ExecuteReader();
                    List<Comptabilite.Client> liste = new List<Comptabilite.Client>();

                    // Same per-row loop as GetLstClient, with an empty list when no row passes the
                    // filter.
                    while (lecteur.Read())
                    {
                        Comptabilite.Client client = new Comptabilite.Client(lecteur.GetInt32(0), lecteur.GetString(1));
                        if (!lecteur.IsDBNull(2))
                            client.CleTri = lecteur.GetString(2);
                        // Because the where clause excludes NULL names, Nom is set for every
                        // client in this list.
                        if (!lecteur.IsDBNull(3))
                            client.Nom = lecteur.GetString(3);
                        if (!lecteur.IsDBNull(4))
                            client.Prenom = lecteur.GetString(4);
                        client.Adresse = lecteur.GetString(5);
                        client.Ville = lecteur.GetString(6);
                        client.CodePostal = lecteur.GetString(7);
                        client.IdPays = lecteur.GetInt32(8);
                        client.IdProvince = lecteur.GetInt32(9);
                        if (!lecteur.IsDBNull(10))
                            client.IdTaxeGroupe = lecteur.GetInt32(10);
                        if (!lecteur.IsDBNull(11))
                            client.IdTermePaiement = lecteur.GetInt32(11);
                        client.IdRecevable = lecteur.GetInt32(12);
                        if (!lecteur.IsDBNull(13))
                            client.IdTypeVente = lecteur.GetInt32(13);
                        client.TypeDeClient = (TypeClient)lecteur.GetInt16(14);
                        client.IdCredit = lecteur.GetInt32(15);
                        if (!lecteur.IsDBNull(16))
                            client.LimiteCredit = lecteur.GetDecimal(16);
                        if (!lecteur.IsDBNull(17))
                            client.Courriel = lecteur.GetString(17);
                        else
                            client.Courriel = "";
                        if (!lecteur.IsDBNull(18))
                            client.SiteWeb = lecteur.GetString(18);
                        if (!lecteur.IsDBNull(19))
                            client.IdVendeur = lecteur.GetInt32(19);
                        if (!lecteur.IsDBNull(20))
                            client.IdFacturerA = lecteur.GetInt32(20);
                        client.CompteCharge = Convert.ToBoolean(lecteur.GetInt16(21));
                        client.AppliquerRabaisFacturation = Convert.ToBoolean(lecteur.GetInt16(22));
                        client.LangueDuClient = (Entites.Parametre.Langue)lecteur.GetInt16(23);
                        client.Actif = Convert.ToBoolean(lecteur.GetInt16(24));
                        // DesactiverCourriel is not part of the filter, so clients with this flag
                        // set are still returned and the caller must check it.
                        client.DesactiverCourriel = Convert.ToBoolean(lecteur.GetInt16(25));
                        if (!lecteur.IsDBNull(26))
                            client.RetenueContractuelle = lecteur.GetDecimal(26);
                        if (!lecteur.IsDBNull(27))
                            client.NumeroNEQ = lecteur.GetString(27);
                        client.ImprimerCodeProduit = Convert.ToBoolean(lecteur.GetInt16(28));
                        if (!lecteur.IsDBNull(29))
                            client.DateCreation = lecteur.GetDateTime(29);
                        client.DesactiverSuivis = Convert.ToBoolean(lecteur.GetInt16(30));
                        // NumeroDOS is still read without a guard here, so the filter on courriel
                        // and nom does not protect against a NULL in this column.
                        client.NumeroDOS = lecteur.GetString(31);
                        if (!lecteur.IsDBNull(32))
                            client.IdBanniere = lecteur.GetInt32(32);
                        client.EnvoieEtatCompte = (EnvoieEtatDeCompte)lecteur.GetInt16(33);
                        if (!lecteur.IsDBNull(34))
                            client.NumeroMarchand = lecteur.GetString(34);
                        if (!lecteur.IsDBNull(35))
                            client.NumeroCompteChezTransporteur = lecteur.GetString(35);
                        // The last column, 36, is cast to TypeDeFacturation unchecked, like the
                        // other short-coded fields.
                        client.TypeFacturation = (TypeDeFacturation)lecteur.GetInt16(36);

                        // Each client is added once its whole row is mapped.
                        liste.Add(client);
                    }
                    conn.MySqlCommande.Connection.Close();

                    // The list keeps the server's row order, since this query has no order by
                    // either.
                    return liste;
                }
            }
        }
    }
}
