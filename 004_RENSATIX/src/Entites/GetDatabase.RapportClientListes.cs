/*
 * Builds client report data from MySQL: client lists, combined client and contact lists, and
 * receivable entries with invoice details. Each method assembles its SQL text from optional
 * filters. Each filter is tested twice, once to add a parameter and once to add the matching
 * clause, so both tests must stay identical. The first two methods use the Connexion's own
 * MySqlCommand with a data reader, then close its connection and clear its parameters. The last
 * two map rows through Dapper by column alias onto Inscription objects, and GetLstFactures makes
 * one extra totals call for each entry that has no invoice.
 */
using Dapper;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportClient
        {
            //---Lste Client
            public List<RENSATIX.Comptabilite.Client> GetLstClients(string clientDe, string clientA, bool? actif, int? idVendeur, int typeClient, int idTypeVente, int idBanniere, RENSATIX.Comptabilite.Client.RapportClient.TriePar triePar, string database = null, string address = null)
            {
                // A Connexion is created for each call and disposed by the using block; database
                // and address are passed to it unchanged.
                using (Connexion connexion = new Connexion(database, address))
                {
                    // Parameters and CommandText are set on the connexion's own command; the Clear
                    // at the end leaves that command with no parameters again.
                    MySqlCommand maCommand = connexion.MySqlCommande;

                    // The number range applies only when both bounds are non-blank; clientDe "100"
                    // with a blank clientA drops the range entirely instead of filtering from 100
                    // upward.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    {
                        maCommand.Parameters.Add("@clientDe", MySqlDbType.String).Value = clientDe;
                        maCommand.Parameters.Add("@clientA", MySqlDbType.String).Value = clientA;
                    }
                    // Null means any status; otherwise true becomes 1 and false becomes 0 to
                    // compare with c.actif.
                    if (actif != null) maCommand.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif.Value);
                    if (idVendeur != null) maCommand.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur.Value;
                    // The sentinels differ: typeClient filters whenever it is 0 or more, while
                    // idTypeVente and idBanniere filter only when above 0.
                    if (typeClient > -1) maCommand.Parameters.Add("@type", MySqlDbType.Int16).Value = typeClient;
                    if (idTypeVente > 0) maCommand.Parameters.Add("@typeVente", MySqlDbType.Int32).Value = idTypeVente;
                    if (idBanniere > 0) maCommand.Parameters.Add("@idBan", MySqlDbType.Int32).Value = idBanniere;

                    // Nom is just nom when type_client is 1, otherwise "prenom nom" with nulls
                    // turned into '', so a null prenom leaves a leading space. The column order
                    // fixes the reader indexes used below: 0 id, 1 number, 8 vendor name, 9 every
                    // phone number joined with ", ", 10 banner. Country and province are inner
                    // joins, so a client without a matching pays_s or province_s row is left out.
                    // Vendor and banner are left joins that fall back to ''.
                    maCommand.CommandText = "select c.idclient, c.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Nom, c.adresse, c.ville, c.code_postal, p.iso_code, prov.iso_code, ifnull(concat(u.prenom, ' ', u.nom), ''), ifnull((select group_concat(t.numero separator ', ') from client_s_telephone as t where t.idclient = c.idclient), ''), ifnull(ty.descriptionfr, '') Banniere from client_s as c join pays_s as p on p.idpays = c.idpays join province_s as prov on prov.idprovince = c.idprovince left join usager as u on u.id = c.idvendeur left join typeentite as ty on ty.id = c.idbanniere ";
                    // Repeats every filter test so that "where 1 = 1" is emitted only when at
                    // least one "and" clause follows; a new filter must be added here as well as
                    // below.
                    if (!(string.IsNullOrWhiteSpace(clientDe) || string.IsNullOrWhiteSpace(clientA)) || actif != null || idVendeur != null || typeClient > -1 || idTypeVente > 0 || idBanniere > 0)
                        maCommand.CommandText += "where 1 = 1 ";
                    // between includes both bounds, so clients numbered exactly clientDe or
                    // clientA are kept.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA)) maCommand.CommandText += "and c.numero between @clientDe and @clientA ";
                    if (actif != null) maCommand.CommandText += "and c.actif = @actif ";
                    if (idVendeur != null) maCommand.CommandText += "and c.idvendeur = @idVendeur ";
                    if (typeClient > -1) maCommand.CommandText += "and c.type_client = @type ";
                    if (idTypeVente > 0) maCommand.CommandText += "and c.type_vente = @typeVente ";
                    if (idBanniere > 0) maCommand.CommandText += "and c.idbanniere = @idBan ";
                    // Nom sorts on the computed alias, and banniere sorts by banner and then name;
                    // any other triePar appends no order by, leaving row order to the server.
                    if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.numero) maCommand.CommandText += "order by c.numero;";
                    else if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.nom) maCommand.CommandText += "order by Nom;";
                    else if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.banniere) maCommand.CommandText += "order by Banniere, Nom;";

                    // The connection opens only after the text and parameters are complete and is
                    // closed again after the read loop.
                    maCommand.Connection.Open();
                    MySqlDataReader monReader = maCommand.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client> lstClients = new List<RENSATIX.Comptabilite.Client>();
                    while (monReader.Read())
                    {
                        // Columns 3 to 7 have no ifnull in the query, so a NULL address, city,
                        // postal code, country code or province code makes GetString throw.
                        RENSATIX.Comptabilite.Client client = new RENSATIX.Comptabilite.Client(monReader.GetInt32(0), monReader.GetString(1));
                        client.Nom = Methodes.ToLowerFirstLetterCapitalize(monReader.GetString(2));
                        client.Adresse = Methodes.ToLowerFirstLetterCapitalize(monReader.GetString(3));
                        client.Ville = Methodes.ToLowerFirstLetterCapitalize(monReader.GetString(4));
                        // The postal code is uppercased, while names, address, city and vendor go
                        // through Methodes.ToLowerFirstLetterCapitalize.
                        client.CodePostal = monReader.GetString(5).ToUpper();
                        client.Pays = monReader.GetString(6);
                        client.Province = monReader.GetString(7);
                        client.Vendeur = Methodes.ToLowerFirstLetterCapitalize(monReader.GetString(8));
                        // StrTelephone holds the single comma-joined string built in the query, or
                        // '' when the client has no phone rows.
                        client.StrTelephone = monReader.GetString(9);
                        client.Banniere = monReader.GetString(10);
                        lstClients.Add(client);
                    }
                    // The connection is closed and the parameters cleared before the Connexion is
                    // disposed.
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();

                    return lstClients;
                }
            }
            //---Liste Contacts
            public List<RENSATIX.Comptabilite.Client> GetLstContacts(string clientDe, string clientA, bool? actif, int? idVendeur, int typeClient, int idTypeVente, int idBanniere, RENSATIX.Comptabilite.Client.RapportClient.TriePar triePar, string database = null, string address = null)
            {
                // Same filters and connection handling as GetLstClients, but each client may yield
                // several rows.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand maCommand = connexion.MySqlCommande;

                    // These parameters are bound once and used by both halves of the union below,
                    // since a named parameter may occur more than once in the text.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    {
                        maCommand.Parameters.Add("@clientDe", MySqlDbType.String).Value = clientDe;
                        maCommand.Parameters.Add("@clientA", MySqlDbType.String).Value = clientA;
                    }
                    if (actif != null) maCommand.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif.Value);
                    if (idVendeur != null) maCommand.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur.Value;
                    if (typeClient > -1) maCommand.Parameters.Add("@type", MySqlDbType.Int16).Value = typeClient;
                    if (idTypeVente > 0) maCommand.Parameters.Add("@typeVente", MySqlDbType.Int32).Value = idTypeVente;
                    if (idBanniere > 0) maCommand.Parameters.Add("@idBan", MySqlDbType.Int32).Value = idBanniere;

                    // The outer select reads from a derived table made of two branches joined by
                    // union all. The first gives one row per client with the client's own email
                    // and phones, Contact '' and Type 0. The second gives one row per
                    // client_s_contact row. A client with two contacts therefore produces three
                    // rows. Because the contact join is inner, a client without contacts appears
                    // only in the first branch.
                    maCommand.CommandText = "select IdClient, NumClient, Nom, Adr, Ville, CP, Prov, Courriel, Tel, Contact, Type, Banniere from " +
                        "(select c.idclient IdClient, c.numero NumClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Nom, " +
                        "c.adresse Adr, c.ville Ville, c.code_postal CP, prov.iso_code Prov, ifnull(c.courriel, '') Courriel, ifnull((select group_concat(t.numero separator ', ') " +
                        "from client_s_telephone as t where t.idclient = c.idclient), '') Tel, '' Contact, 0 Type, ifnull(ty.descriptionfr, '') Banniere from client_s as c join province_s " +
                        "as prov on prov.idprovince = c.idprovince left join typeentite as ty on ty.id = c.idbanniere ";
                    // Each branch gets its own where clause because the filters refer to alias c,
                    // which exists separately inside each branch.
                    if (!(string.IsNullOrWhiteSpace(clientDe) || string.IsNullOrWhiteSpace(clientA)) || actif != null || idVendeur != null || typeClient > -1 || idTypeVente > 0 || idBanniere > 0)
                        maCommand.CommandText += "where 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA)) maCommand.CommandText += "and c.numero between @clientDe and @clientA ";
                    if (actif != null) maCommand.CommandText += "and c.actif = @actif ";
                    if (idVendeur != null) maCommand.CommandText += "and c.idvendeur = @idVendeur ";
                    if (typeClient > -1) maCommand.CommandText += "and c.type_client = @type ";
                    if (idTypeVente > 0) maCommand.CommandText += "and c.type_vente = @typeVente ";
                    if (idBanniere > 0) maCommand.CommandText += "and c.idbanniere = @idBan ";
                    // union all keeps identical rows, so a contact whose fields match the client
                    // row still appears separately.
                    maCommand.CommandText += "union all select c.idclient IdClient, c.numero NumClient, if (c.type_client = 1, " +
                        "ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Nom, c.adresse Adr, c.ville Ville, c.code_postal CP, prov.iso_code Prov, " +
                        "ifnull(con.courriel, '') Courriel, ifnull(con.telephone, '') Tel, con.nom Contact, con.type Type, ifnull(ty.descriptionfr, '') Banniere from " +
                        "client_s as c join province_s as prov on prov.idprovince = c.idprovince join client_s_contact as con on con.idclient = c.idclient " +
                        "left join typeentite as ty on ty.id = c.idbanniere ";
                    // Same test as for the first branch, so both halves are filtered identically.
                    if (!(string.IsNullOrWhiteSpace(clientDe) || string.IsNullOrWhiteSpace(clientA)) || actif != null || idVendeur != null || typeClient > -1 || idTypeVente > 0 || idBanniere > 0)
                        maCommand.CommandText += "where 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA)) maCommand.CommandText += "and c.numero between @clientDe and @clientA ";
                    if (actif != null) maCommand.CommandText += "and c.actif = @actif ";
                    if (idVendeur != null) maCommand.CommandText += "and c.idvendeur = @idVendeur ";
                    if (typeClient > -1) maCommand.CommandText += "and c.type_client = @type ";
                    if (idTypeVente > 0) maCommand.CommandText += "and c.type_vente = @typeVente ";
                    if (idBanniere > 0) maCommand.CommandText += "and c.idbanniere = @idBan ";
                    // MySQL requires an alias on a derived table; the order by after it uses the
                    // outer column names NumClient, Nom and Banniere.
                    maCommand.CommandText += ") x ";
                    if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.numero) maCommand.CommandText += "order by NumClient;";
                    else if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.nom) maCommand.CommandText += "order by Nom;";
                    else if (triePar == RENSATIX.Comptabilite.Client.RapportClient.TriePar.banniere) maCommand.CommandText += "order by Banniere, Nom;";

                    maCommand.Connection.Open();
                    MySqlDataReader monReader = maCommand.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client> lstClients = new List<RENSATIX.Comptabilite.Client>();
                    while (monReader.Read())
                    {
                        RENSATIX.Comptabilite.Client client = new RENSATIX.Comptabilite.Client(monReader.GetInt32(0), monReader.GetString(1));
                        client.Nom = Methodes.ToLowerFirstLetterCapitalize(monReader.GetString(2));
                        // Address, city and postal code are merged into one "adresse, ville CP"
                        // string: address "A" and city "V" with postal code "h7a" give roughly "A,
                        // V H7A", after the capitalize step.
                        client.Adresse = Methodes.ToLowerFirstLetterCapitalize(monReader.GetString(3)) + ", " + Methodes.ToLowerFirstLetterCapitalize(monReader.GetString(4)) + " " + monReader.GetString(5).ToUpper();
                        client.Province = monReader.GetString(6);
                        // Email, phone and contact name are lowercased as they are read.
                        client.Courriel = monReader.GetString(7).ToLower();
                        client.StrTelephone = monReader.GetString(8).ToLower();
                        client.NomContact = monReader.GetString(9).ToLower();
                        // Column 10 is read as Int16 and cast to Parametre.TypeContact; the
                        // client's own row always carries 0.
                        client.TypeContact = (Parametre.TypeContact)monReader.GetInt16(10);
                        client.Banniere = monReader.GetString(11);
                        lstClients.Add(client);
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();

                    return lstClients;
                }
            }

            //---Lst Factures
            public List<RENSATIX.Comptabilite.Client.TransfertClient.Inscription> GetLstFactures(DateTime du, DateTime au, string clientDe, string clientA, bool facture, bool credit, int? idVendeur, bool exclureFactPayees, int idSuccursale, bool exclureFactTaxees, int idProjet, bool exclureInscription, bool seulementInscription, string database = null, string address = null)
            {
                // Column aliases must match Inscription property names for Dapper mapping. Numero
                // and Reference fall back from invoice to entry and from transaction to
                // multitransaction. MtnInscription is always null.
                string base_lst = "select ins.idinscription_client IdInscription, f.idtransactions_facture IdFacture, ifnull(f.numero, ins.numero) Numero, ins.date Date, ifnull(t.reference, mt.reference) Reference, " +
                "if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, concat(u.prenom, ' ', u.nom) NomVendeur, " +
                "f.sous_total SousTotal, f.taxe1 Taxe1, f.taxe2 Taxe2, ins.idrecevable IdRecevable, r.description Recevable, r.iddevise IdDevise, d.iso_code Devise, ins.type TypeInscription, " +
                "null MtnInscription, t.commande_client CommandeClient, ifnull(prov_tx.idprovince,0) IdProvince, ifnull(prov_tx.nom_fr, '') NomProvinceFr, ifnull(prov_tx.nom_an, '') NomProvinceAn, ifnull(tx.description, '') DescriptionTaxe ";
                // Only with exclureFactPayees are Montant and Paye selected. Paye sums
                // non-cancelled payment detail amounts plus discounts dated up to @au, plus cash
                // discrepancy lines up to @au. For example, Montant 100 with payments 60, discount
                // 5 and discrepancy 35 gives Paye 100, so the having clause drops the row.
                if (exclureFactPayees) base_lst += ", ctrl.montant Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and p.date <= @au where dtl.idinscription_client = ins.idinscription_client) , 0) + ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and ec2.date <= @au where ec.idfacture = f.idtransactions_facture),0) Paye ";
                base_lst += "from inscription_client as ins join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise ";
                // When any of these options is set, the invoice and transaction become inner
                // joins, dropping entries that have no invoice. exclureInscription has no clause
                // of its own; it only switches to these inner joins.
                if (idVendeur != null || exclureFactTaxees || idProjet > 0 || exclureInscription)
                {
                    base_lst += "join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";
                    // Keeps only invoices with a non-zero subtotal and both taxes at zero.
                    if (exclureFactTaxees) base_lst += "and f.sous_total <> 0 and f.taxe1 = 0 and f.taxe2 = 0 ";
                    base_lst += "join transactions as t on t.idtransactions = f.idtransaction ";
                    // Vendor and project filters sit on the transaction join, so non-matching
                    // invoices and their entries drop out.
                    if (idVendeur != null) base_lst += "and t.idusager_vendeur = @idVendeur ";
                    if (idProjet > 0) base_lst += "and t.idprojet_contracteur = @idProj ";
                    base_lst += "left join facturation_multitransaction as mt on mt.idmultitransaction = f.idmultitransaction ";
                }
                else base_lst += "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture left join transactions as t on t.idtransactions = f.idtransaction left join facturation_multitransaction as mt on mt.idmultitransaction = f.idmultitransaction ";
                // ctrl is the first receivable-account line of the entry, on the credit side
                // (debit_credit 1) when ins.type is 3 and the debit side otherwise. Type 3 is the
                // value bound to @credit below.
                if (exclureFactPayees) base_lst += "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 ";
                base_lst += "join client_s as c on c.idclient = ins.idclient ";
                // The number range is a condition of the inner client join, which filters just as
                // a where clause would.
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA)) base_lst += "and c.numero between @clientDe and @clientA ";
                // The tax group comes from the multitransaction, else the transaction, else 0;
                // when no group joins, the province and tax columns get the ifnull defaults 0 and
                // ''.
                base_lst += "left join usager as u on u.id = t.idusager_vendeur left join taxe_s_groupe as tx on tx.idtaxe_groupe = ifnull(mt.idgroupe_taxe, ifnull(t.idtaxe_groupe, 0)) " +
                            "left join province_s as prov_tx on prov_tx.idprovince = tx.idprovince " +
                            "where ins.date between @du and @au ";
                // An unchecked facture or credit excludes entry types 2 or 3, the values bound at
                // @fact and @credit.
                if (!facture) base_lst += "and ins.type <> @fact ";
                if (!credit) base_lst += "and ins.type <> @credit ";
                // seulementInscription keeps only entries not linked to an invoice.
                if (seulementInscription) base_lst += "and ins.idfacture is null ";
                if (idSuccursale > 0) base_lst += "and ins.idsuccursale = @succ ";
                // Without group by, MySQL applies having to each row and can use the select
                // aliases Montant and Paye.
                if (exclureFactPayees) base_lst += "having Montant - Paye <> 0 ";
                base_lst += "order by IdRecevable, Date, NomClient;";

                using (Connexion connexionHelper = new Connexion(database, address))
                {
                    // The connection belongs to the connexion's command. Dapper opens a closed
                    // connection for the query and closes it afterwards; the using disposes it
                    // before the Connexion.
                    using (IDbConnection dbConnection = connexionHelper.MySqlCommande.Connection)
                    {
                        var parameters = new DynamicParameters();
                        // Only the date part is sent, so du and au bound whole days and entries
                        // dated on au are included.
                        parameters.Add("@du", du.Date, DbType.Date);
                        parameters.Add("@au", au.Date, DbType.Date);
                        // Parameters are added under the same conditions that added their clauses
                        // to base_lst.
                        if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        {
                            parameters.Add("@clientDe", clientDe, DbType.String);
                            parameters.Add("@clientA", clientA, DbType.String);
                        }
                        if (idVendeur != null) parameters.Add("@idVendeur", idVendeur, DbType.Int32);
                        if (!facture) parameters.Add("@fact", 2, DbType.Int16);
                        if (!credit) parameters.Add("@credit", 3, DbType.Int16);
                        if (idSuccursale > 0) parameters.Add("@succ", idSuccursale, DbType.Int32);
                        if (idProjet > 0) parameters.Add("@idProj", idProjet, DbType.Int32);
                        // Dapper's default buffered Query returns a List, which is what makes this
                        // cast succeed.
                        List<RENSATIX.Comptabilite.Client.TransfertClient.Inscription> lstInscrptListeFact = (List<RENSATIX.Comptabilite.Client.TransfertClient.Inscription>)dbConnection.Query<RENSATIX.Comptabilite.Client.TransfertClient.Inscription>(base_lst, parameters, commandType: CommandType.Text);
                        // Entries without an invoice have null SousTotal, Taxe1 and Taxe2 from the
                        // left joins, so each one costs a separate totals query.
                        if (lstInscrptListeFact.FindAll(i => i.IdFacture == null).Count > 0)
                        {
                            foreach (RENSATIX.Comptabilite.Client.TransfertClient.Inscription item in lstInscrptListeFact.FindAll(i => i.IdFacture == null))
                            {
                                // database and address are passed on so the totals come from the
                                // same database as the list.
                                GetDatabase.StructTotaux structTotaux = MethodesComptabilite.GetTotauxParInscription(item.IdInscription, database, address);
                                item.SousTotal = structTotaux.soustotal;
                                item.Taxe1 = structTotaux.taxe1;
                                item.Taxe2 = structTotaux.taxe2;
                            }
                        }
                        return lstInscrptListeFact;
                    }
                }
            }
            /// <summary>
            /// Returns the non-reversed invoices of one transaction dated on or before dateDu,
            /// oldest first, with their receivable entries. It takes no database or address; the
            /// connection string comes from Util.GetConnectionString.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.TransfertClient.Inscription> GetLstFactureParTransactionEnDateDu(int idTransaction, DateTime dateDu)
            {
                // Every join is inner except the vendor join, so an invoice lacking an entry,
                // receivable, currency or client is omitted.
                string cmd = "select ins.idinscription_client IdInscription, f.idtransactions_facture IdFacture, ifnull(f.numero, ins.numero) Numero, ins.date Date, t.reference Reference, " +
                    "if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, concat(u.prenom, ' ', u.nom) NomVendeur, " +
                    "f.sous_total SousTotal, f.taxe1 Taxe1, f.taxe2 Taxe2, ins.idrecevable IdRecevable, r.description Recevable, r.iddevise IdDevise, d.iso_code Devise, ins.type TypeInscription, " +
                    "null MtnInscription, t.commande_client CommandeClient from transactions_facture as f " +
                    "join inscription_client as ins on ins.idfacture = f.idtransactions_facture " +
                    "join transactions as t on t.idtransactions = f.idtransaction " +
                    "join recevable as r on r.idrecevable = ins.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join client_s as c on c.idclient = ins.idclient " +
                    "left join usager as u on u.id = t.idusager_vendeur " +
                    "where f.idtransaction = @idTransac and f.date <= @date and f.renverse is null order by f.date;";

                using (IDbConnection dbConnection = new MySqlConnection(Util.GetConnectionString()))
                {
                    var parameters = new DynamicParameters();
                    // Time is dropped so invoices dated on dateDu itself satisfy f.date <= @date.
                    parameters.Add("@date", dateDu.Date, DbType.Date);
                    parameters.Add("@idTransac", idTransaction, DbType.Int32);
                    // The same List cast as in GetLstFactures, relying on Dapper's buffered
                    // result.
                    List<RENSATIX.Comptabilite.Client.TransfertClient.Inscription> lstInscrptListeFact = (List<RENSATIX.Comptabilite.Client.TransfertClient.Inscription>)dbConnection.Query<RENSATIX.Comptabilite.Client.TransfertClient.Inscription>(cmd, parameters, commandType: CommandType.Text);
                    return lstInscrptListeFact;
                }
            }
        }
    }
}
