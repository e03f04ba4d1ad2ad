/*
 * Reads and updates a client's contacts, shipping addresses, divisions and transport agreements in
 * a MySQL database through MySqlConnector. Most methods follow the same steps: create a Connexion
 * in a using block, take its MySqlCommande, bind typed parameters, set the SQL text, open the
 * connection, and read rows by column position into Comptabilite.Client objects. They then close
 * the connection and clear the parameters before returning. All seven contact methods map
 * client_s_contact rows by ordinal, so a change in that table's column order affects each of them
 * at once. Single-record lookups return null when no row matches, and list methods return an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using MySqlConnector;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {

        public partial class Client
        {

            /// <summary>
            /// Obtenir les contacts du client selon en lui donnant l'id du client
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <returns></returns>
            public List<Comptabilite.Client.Contact> GetLstContactsParClient(int idClient)
            {
                // The Connexion supplies both the connection and the command used below. The using
                // block disposes it on every exit, including when a read throws before the
                // explicit Close is reached.
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // The client id is bound as a typed Int32 parameter rather than pasted into
                    // the SQL text, so its value cannot change the shape of the query.
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // Because of select *, the loop below depends on the table's column order.
                    // Ordinals 0 to 2 are read as int, int and string with no null check, 3 to 5
                    // as strings that may be NULL, and 6 as a small integer cast to TypeContact.
                    cmd.CommandText = "select * from client_s_contact where idclient = @idClient;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    // The list is created before the loop, so a client with no contacts gets an
                    // empty list, not null.
                    List<Comptabilite.Client.Contact> lstContacts = new List<Comptabilite.Client.Contact>();

                    while (dr.Read())
                    {
                        // Ordinals 3, 4 and 5 may be NULL. Each is tested with IsDBNull before
                        // GetString, and a NULL leaves the local at null, so the Contact receives
                        // null instead of the read throwing.
                        string tel = null;
                        if (!dr.IsDBNull(3))
                            tel = dr.GetString(3);

                        string courriel = null;
                        if (!dr.IsDBNull(4))
                            courriel = dr.GetString(4);

                        string cell = null;
                        if (!dr.IsDBNull(5))
                            cell = dr.GetString(5);


                        // The cast turns the stored small integer straight into TypeContact with
                        // no range check. A stored value with no matching enum member still
                        // becomes that numeric enum value. Ordinals 0, 1 and 2 are read without a
                        // null check, so those columns must hold values.
                        lstContacts.Add(new Comptabilite.Client.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel, courriel, cell, (Parametre.TypeContact)dr.GetInt16(6)));
                    }

                    // Closing the connection and then clearing the parameters leaves the command
                    // with no open connection and no bound parameters when the list is returned.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstContacts;
                }

            }

            /// <summary>
            /// Obtenir tous les contacts des clients
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Client.Contact> GetLstContactsAll()
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // There is no filter and no ORDER BY, so every contact of every client comes
                    // back in whatever order the server returns them.
                    cmd.CommandText = "select * from client_s_contact;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    // An empty table yields an empty list.
                    List<Comptabilite.Client.Contact> lstContacts = new List<Comptabilite.Client.Contact>();

                    while (dr.Read())
                    {
                        string tel = null;
                        if (!dr.IsDBNull(3))
                            tel = dr.GetString(3);

                        string courriel = null;
                        if (!dr.IsDBNull(4))
                            courriel = dr.GetString(4);

                        // Unlike the other contact readers, this one turns a NULL in ordinal 5
                        // into an empty string. Callers of GetLstContactsAll never see a null cell
                        // value, while callers of the other contact methods can.
                        string cell = null;
                        if (!dr.IsDBNull(5))
                            cell = dr.GetString(5);
                        else cell = "";    


                        lstContacts.Add(new Comptabilite.Client.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel, courriel, cell, (Parametre.TypeContact)dr.GetInt16(6)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstContacts;
                }

            }

            /// <summary>
            /// Obtenir les contacts du client selon en lui donnant l'id du client
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <param name="departement">Département du contact</param>
            /// <returns></returns>
            public List<Comptabilite.Client.Contact> GetLstContactsParClientEtDepartement(int idClient, Parametre.TypeContact departement)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // The department enum is compared with the type column as its integer value.
                    // For example, a TypeContact whose numeric value is 2 matches only rows where
                    // type = 2.
                    cmd.Parameters.Add("@depart", MySqlDbType.Int16).Value = (int)departement;
                    // Both conditions must hold, so a contact of another client with the same type
                    // is never returned.
                    cmd.CommandText = "select * from client_s_contact where idclient = @idClient and type = @depart;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Client.Contact> lstContacts = new List<Comptabilite.Client.Contact>();

                    while (dr.Read())
                    {
                        string tel = null;
                        if (!dr.IsDBNull(3))
                            tel = dr.GetString(3);

                        string courriel = null;
                        if (!dr.IsDBNull(4))
                            courriel = dr.GetString(4);

                        string cell = null;
                        if (!dr.IsDBNull(5))
                            cell = dr.GetString(5);


                        lstContacts.Add(new Comptabilite.Client.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel, courriel, cell, (Parametre.TypeContact)dr.GetInt16(6)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstContacts;
                }
            }

            /// <summary>
            /// Obtenir un contact client selon son id
            /// </summary>
            /// <param name="idContact">Id contact</param>
            /// <returns></returns>
            public Comptabilite.Client.Contact GetContactsParId(int idContact)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idContact;
                    // The lookup matches on idclient_contact and reads the same ordinal layout as
                    // the list readers.
                    cmd.CommandText = "select * from client_s_contact where idclient_contact = @id;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    // The contact stays null when no row matches, and that null is what the caller
                    // receives.
                    Comptabilite.Client.Contact contact = null;

                    // An if is used instead of a while, so at most one row is read. Should several
                    // rows match, only the first returned is kept.
                    if (dr.Read())
                    {
                        string tel = null;
                        if (!dr.IsDBNull(3))
                            tel = dr.GetString(3);

                        string courriel = null;
                        if (!dr.IsDBNull(4))
                            courriel = dr.GetString(4);

                        string cell = null;
                        if (!dr.IsDBNull(5))
                            cell = dr.GetString(5);

                        // The construction is identical to the list readers, so a NULL in ordinal
                        // 3, 4 or 5 gives null for that field.
                        contact = new Comptabilite.Client.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel, courriel, cell, (Parametre.TypeContact)dr.GetInt16(6));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return contact;
                }
            }
            /// <summary>
            /// Obtenir les contacts du client selon en lui donnant l'id du client, avec courriel obligatoire
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <returns></returns>
            public List<Comptabilite.Client.Contact> GetLstContactsParClientPourRdv(int idClient)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // The condition courriel is not null filters out SQL NULLs only. A contact
                    // whose email is stored as an empty string still passes and is returned.
                    cmd.CommandText = "select * from client_s_contact where idclient = @idClient and courriel is not null;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    // A client with no matching contacts gets an empty list.
                    List<Comptabilite.Client.Contact> lstContacts = new List<Comptabilite.Client.Contact>();

                    while (dr.Read())
                    {
                        string tel = null;
                        if (!dr.IsDBNull(3))
                            tel = dr.GetString(3);

                        string courriel = null;
                        if (!dr.IsDBNull(4))
                            courriel = dr.GetString(4);

                        string cell = null;
                        if (!dr.IsDBNull(5))
                            cell = dr.GetString(5);


                        lstContacts.Add(new Comptabilite.Client.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel, courriel, cell, (Parametre.TypeContact)dr.GetInt16(6)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstContacts;
                }
            }

            /// <summary>
            /// Obtenir le contact selon le numéro de téléphone
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <param name="pTel">Numéro de téléphone</param>
            /// <returns></returns>
            public Comptabilite.Client.Contact GetContactParTelephone(int idClient, string pTel)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // The telephone is compared by the database exactly as passed, with no
                    // formatting applied here. For example, "555-0100" and "5550100" are different
                    // values and will not match each other.
                    cmd.Parameters.Add("@tel", MySqlDbType.String).Value = pTel;
                    cmd.CommandText = "select * from client_s_contact where idclient = @idClient and telephone = @tel;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    // The contact remains null when the client has no contact with this number.
                    Comptabilite.Client.Contact contact = null;

                    // When several contacts of the client share the number, the first row returned
                    // is used. The query has no ORDER BY, so which row comes first is not set by
                    // the query.
                    if (dr.Read())
                    {
                        string tel = null;
                        if (!dr.IsDBNull(3))
                            tel = dr.GetString(3);

                        string courriel = null;
                        if (!dr.IsDBNull(4))
                            courriel = dr.GetString(4);

                        string cell = null;
                        if (!dr.IsDBNull(5))
                            cell = dr.GetString(5);


                        contact = new Comptabilite.Client.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel, courriel, cell, (Parametre.TypeContact)dr.GetInt16(6));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return contact;
                }
            }

            /// <summary>
            /// Obtenir le contact selon le courriel
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <param name="pCourriel">Courriel du contact</param>
            /// <returns></returns>
            public Comptabilite.Client.Contact GetContactParCourriel(int idClient, string pCourriel)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    cmd.Parameters.Add("@courriel", MySqlDbType.String).Value = pCourriel;
                    // This has the same lookup shape as GetContactParTelephone, keyed on the email
                    // instead. No matching row gives null, and several matches keep only the first
                    // row read.
                    cmd.CommandText = "select * from client_s_contact where idclient = @idClient and courriel = @courriel;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    Comptabilite.Client.Contact contact = null;

                    if (dr.Read())
                    {
                        string tel = null;
                        if (!dr.IsDBNull(3))
                            tel = dr.GetString(3);

                        string courriel = null;
                        if (!dr.IsDBNull(4))
                            courriel = dr.GetString(4);

                        string cell = null;
                        if (!dr.IsDBNull(5))
                            cell = dr.GetString(5);


                        contact = new Comptabilite.Client.Contact(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel, courriel, cell, (Parametre.TypeContact)dr.GetInt16(6));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return contact;
                }
            }

            /// <summary>
            /// Obtenir l'adresse d'expédition par défaut pour la bon de vente
            /// </summary>
            /// <param name="idClient">Id du client d'expédition</param>
            /// <returns></returns>
            public Comptabilite.Client.AdresseExpedition GetAdresseExpeditionParDefaut(int idClient)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // The inner join to province_s drops any address whose idprovince has no
                    // province row. p.nom_an comes after all exp columns and is read below as
                    // ordinal 8. Only rows with defaut_dans_bondevente = 1 qualify.
                    cmd.CommandText = "select exp.*, p.nom_an from client_s_adresse_expedition as exp join province_s as p on p.idprovince = exp.idprovince where exp.idclient = @idClient and exp.defaut_dans_bondevente = 1;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    Comptabilite.Client.AdresseExpedition adresseExp = null;

                    // Only the first qualifying row is used. If several addresses of the client
                    // carry the flag, the query does not fix which one is returned, and when none
                    // does the result is null.
                    if (dr.Read())
                    {
                        // Ordinals 0 and 1 go to the constructor, and 2 to 6 are copied into the
                        // address fields. None of the string columns is null-checked, so they must
                        // hold values.
                        adresseExp = new Comptabilite.Client.AdresseExpedition(dr.GetInt32(0), dr.GetInt32(1));
                        adresseExp.Adresse = dr.GetString(2);
                        adresseExp.Ville = dr.GetString(3);
                        adresseExp.CodePostal = dr.GetString(4);
                        adresseExp.IdPays = dr.GetInt32(5);
                        adresseExp.IdProvince = dr.GetInt32(6);
                        // Convert.ToBoolean on the small integer gives true for any nonzero value.
                        // For example, 1 becomes true and 0 becomes false.
                        adresseExp.DefautDansBV = Convert.ToBoolean(dr.GetInt16(7));
                        adresseExp.Province = dr.GetString(8);

                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return adresseExp;
                }
            }
            /// <summary>
            /// Obtenir la liste des adresse du client
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <returns></returns>
            public List<Comptabilite.Client.AdresseExpedition> GetLstAdresseExpedition(int idClient)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // This is a plain select with no join. Unlike the display variant, addresses
                    // are returned even when their province has no match in province_s.
                    // DefautDansBV and Province are not assigned and keep whatever
                    // AdresseExpedition gives them.
                    cmd.CommandText = "select * from client_s_adresse_expedition where idclient = @idClient;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    // A client with no shipping address gets an empty list.
                    List<Comptabilite.Client.AdresseExpedition> lstAdresses = new List<Comptabilite.Client.AdresseExpedition>();

                    while (dr.Read())
                    {
                        Comptabilite.Client.AdresseExpedition adr = new Comptabilite.Client.AdresseExpedition(dr.GetInt32(0), dr.GetInt32(1));
                        adr.Adresse = dr.GetString(2);
                        adr.Ville = dr.GetString(3);
                        adr.CodePostal = dr.GetString(4);
                        adr.IdPays = dr.GetInt32(5);
                        adr.IdProvince = dr.GetInt32(6);
                        lstAdresses.Add(adr);
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstAdresses;
                }
            }

            /// <summary>
            /// Looks up one shipping address by its idadresse and returns null when none matches.
            /// database and address are handed unchanged to the Connexion constructor, whose
            /// handling decides which server and database are queried.
            /// </summary>
            public Comptabilite.Client.AdresseExpedition GetAdresseExpeditionParIdAdresse(int idadresse, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idadresse;
                    cmd.CommandText = "select * from client_s_adresse_expedition where idadresse = @id;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    Comptabilite.Client.AdresseExpedition adr = null;
                    // At most one row is read. Only ordinals 0 to 6 are mapped, so no province
                    // name or default flag is set here.
                    if (dr.Read())
                    {
                        adr = new Comptabilite.Client.AdresseExpedition(dr.GetInt32(0), dr.GetInt32(1));
                        adr.Adresse = dr.GetString(2);
                        adr.Ville = dr.GetString(3);
                        adr.CodePostal = dr.GetString(4);
                        adr.IdPays = dr.GetInt32(5);
                        adr.IdProvince = dr.GetInt32(6);
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return adr;
                }
            }

            /// <summary>
            /// Obtenir la liste des adresse du client
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <returns></returns>
            public List<Comptabilite.Client.AdresseExpedition> GetLstAdresseExpeditionPourAffichage(int idClient, string database = null, string address = null)
            {
                // database and address are forwarded to Connexion in the same way as in
                // GetAdresseExpeditionParIdAdresse.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // This uses the same join as GetAdresseExpeditionParDefaut without the flag
                    // filter. All of the client's addresses that have a matching province come
                    // back, each with DefautDansBV and Province filled.
                    cmd.CommandText = "select exp.*, p.nom_an from client_s_adresse_expedition as exp join province_s as p on p.idprovince = exp.idprovince where exp.idclient = @idClient;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Client.AdresseExpedition> lstAdresses = new List<Comptabilite.Client.AdresseExpedition>();

                    while (dr.Read())
                    {
                        Comptabilite.Client.AdresseExpedition adr = new Comptabilite.Client.AdresseExpedition(dr.GetInt32(0), dr.GetInt32(1));
                        adr.Adresse = dr.GetString(2);
                        adr.Ville = dr.GetString(3);
                        adr.CodePostal = dr.GetString(4);
                        adr.IdPays = dr.GetInt32(5);
                        adr.IdProvince = dr.GetInt32(6);
                        // Ordinal 7 holds the default flag, and any nonzero value becomes true.
                        adr.DefautDansBV = Convert.ToBoolean(dr.GetInt16(7));
                        adr.Province = dr.GetString(8);
                        lstAdresses.Add(adr);
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstAdresses;
                }
            }

            /// <summary>
            /// Mettre le défaut dans le bon de vente à false pour le client au complet
            /// </summary>
            /// <param name="idClient">Id du client</param>
            public void DefautDansBVToFalse(int idClient)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idCLient", MySqlDbType.Int32).Value = idClient;

                    // The statement clears the flag on every address of the client at once.
                    // Afterwards GetAdresseExpeditionParDefaut returns null for this client until
                    // some row is set back to 1.
                    cmd.CommandText = "update client_s_adresse_expedition set defaut_dans_bondevente = 0 where idclient = @idClient;";

                    cmd.Connection.Open();
                    // The affected-row count is not used. A client with no addresses simply
                    // updates zero rows.
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Obtenir la liste des divisions du client
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <returns></returns>
            public List<Comptabilite.Client.Division> GetLstDivisionsParClient(int idClient, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // Division rows are joined to typeentite on iddivision, so each division
                    // carries its French and English descriptions. The join is an inner join, so a
                    // division id with no typeentite row is left out of the list.
                    cmd.CommandText = "select d.idclient, d.iddivision, ty.descriptionfr, ty.descriptionan from client_s_division as d join typeentite as ty on ty.id = d.iddivision where d.idclient = @idClient;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Client.Division> lstDiv = new List<Comptabilite.Client.Division>();

                    while (dr.Read())
                    {
                        // Following the select list order, ordinal 0 is the client id and ordinal
                        // 1 is the division id. The two descriptions must not be NULL, because
                        // they are read with GetString unchecked.
                        Comptabilite.Client.Division div = new Comptabilite.Client.Division(dr.GetInt32(0), dr.GetInt32(1));
                        div.DescriptionFr = dr.GetString(2);
                        div.DescriptionAn = dr.GetString(3);
                        lstDiv.Add(div);
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDiv;
                }
            }

            /// <summary>
            /// Obtenir la liste des entente transport par client
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <returns></returns>
            public List<Comptabilite.Client.EntenteTransport.VM> GetEntentesTransportPourAffichage(int idClient)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // Both joins are left joins, so an agreement with no carrier or no frequency
                    // is still returned. ifnull turns the missing names into empty strings, so the
                    // GetString calls on ordinals 2 to 4 never meet NULL.
                    cmd.CommandText = "select ent.idclient_entente_transport, ent.idclient, ifnull(f.nom,''), ifnull(ty.DescriptionFr,''), ifnull(ty.DescriptionAn,''), ent.mode_paiement, ent.charge_transport, ent.cueillette, ent.defaut, ent.idfournisseur, ent.idfrequence from client_s_entente_transport as ent left join fournisseur_s as f on f.idfournisseur = ent.idfournisseur left join typeentite as ty on ty.id = ent.idfrequence where idclient = @idClient;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Client.EntenteTransport.VM> lstEntente = new List<Comptabilite.Client.EntenteTransport.VM>();

                    while (dr.Read())
                    {
                        // The ordinals follow the select list: 0 agreement id, 1 client id, 2
                        // carrier name, 3 and 4 French and English frequency descriptions, 5
                        // payment mode, 6 transport charge, 7 pickup flag, 8 default flag, 9
                        // supplier id, 10 frequency id.
                        Comptabilite.Client.EntenteTransport.VM ent = new Comptabilite.Client.EntenteTransport.VM(dr.GetInt32(0), dr.GetInt32(1));
                        ent.Transporteur = dr.GetString(2);
                        ent.EntenteFr = dr.GetString(3);
                        ent.EntenteAn = dr.GetString(4);
                        // Payment mode and charge are optional. On NULL they are skipped and keep
                        // the values the VM starts with. A stored integer is cast to the nullable
                        // ModeDePaiement with no range check.
                        if (!dr.IsDBNull(5))
                            ent.ModePaiement = (Comptabilite.Client.EntenteTransport.ModeDePaiement?)dr.GetInt16(5);
                        if (!dr.IsDBNull(6))
                            ent.ChargeTransport = dr.GetDecimal(6);
                        // The pickup and default flags are read without a null check and converted
                        // with nonzero as true, so those columns must hold values.
                        ent.Cueillette = Convert.ToBoolean(dr.GetInt16(7));
                        ent.Defaut = Convert.ToBoolean(dr.GetInt16(8));
                        // Supplier and frequency ids stay unset when NULL. In that case the
                        // matching names in ordinals 2 to 4 are already empty strings.
                        if (!dr.IsDBNull(9))
                            ent.IdFournisseur = dr.GetInt32(9);
                        if (!dr.IsDBNull(10))
                            ent.IdFrequence = dr.GetInt32(10);

                        lstEntente.Add(ent);
                    }


                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstEntente;
                }
            }

            /// <summary>
            /// Obtenir tous les fournisseurs en livraison seulement
            /// LIVRAISON SEULEMENT.... 
            /// Pas de cueillet
            /// Pas transporteur directe non du client
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Client.EntenteTransport.VM> GetEntentesTransportPourAffichageLivraisonSeulement()
            {
 
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // Only delivery agreements are kept: cueillette = 0 excludes pickup, and
                    // idfournisseur or idfrequence must be above zero. A NULL id fails its
                    // comparison, so a row with a NULL supplier and frequency 4 still passes.
                    // GROUP BY merges agreements sharing carrier, frequency, payment mode, charge
                    // and pickup flag, so two clients with identical terms give one row. That
                    // row's agreement id, client id and default flag come from one grouped row the
                    // query does not choose. Results are sorted by carrier name.
                    cmd.CommandText = "select ent.idclient_entente_transport, ent.idclient, ifnull(f.nom,''), ifnull(ty.DescriptionFr,''), ifnull(ty.DescriptionAn,''), ent.mode_paiement, ent.charge_transport, ent.cueillette, ent.defaut, ent.idfournisseur, ent.idfrequence from client_s_entente_transport as ent left join fournisseur_s as f on f.idfournisseur = ent.idfournisseur left join typeentite as ty on ty.id = ent.idfrequence where cueillette = 0 and (ent.idfournisseur > 0 or ent.idfrequence > 0) group by ent.idfournisseur, ent.idfrequence, ent.mode_paiement, ent.charge_transport, ent.cueillette order by f.nom;";

                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Client.EntenteTransport.VM> lstEntente = new List<Comptabilite.Client.EntenteTransport.VM>();

                    while (dr.Read())
                    {
                        // Each row is mapped exactly as in GetEntentesTransportPourAffichage,
                        // ordinal for ordinal, including the NULL checks on ordinals 5, 6, 9 and
                        // 10.
                        Comptabilite.Client.EntenteTransport.VM ent = new Comptabilite.Client.EntenteTransport.VM(dr.GetInt32(0), dr.GetInt32(1));
                        ent.Transporteur = dr.GetString(2);
                        ent.EntenteFr = dr.GetString(3);
                        ent.EntenteAn = dr.GetString(4);
                        if (!dr.IsDBNull(5))
                            ent.ModePaiement = (Comptabilite.Client.EntenteTransport.ModeDePaiement?)dr.GetInt16(5);
                        if (!dr.IsDBNull(6))
                            ent.ChargeTransport = dr.GetDecimal(6);
                        ent.Cueillette = Convert.ToBoolean(dr.GetInt16(7));
                        ent.Defaut = Convert.ToBoolean(dr.GetInt16(8));
                        if (!dr.IsDBNull(9))
                            ent.IdFournisseur = dr.GetInt32(9);
                        if (!dr.IsDBNull(10))
                            ent.IdFrequence = dr.GetInt32(10);

                        lstEntente.Add(ent);
                    }


                    // No parameters were bound on this command, so only the connection is closed
                    // before the list is returned.
                    cmd.Connection.Close();
                    return lstEntente;
                }
            }
        }     
    }
}
