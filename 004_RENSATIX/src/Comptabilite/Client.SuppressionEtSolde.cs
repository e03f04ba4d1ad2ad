/*
 * Deletes a client and its dependent rows, checks whether the client is still referenced before
 * deletion, and computes the client's balance from the accounting data and the local tables. Each
 * database method either builds its own Connexion from the optional database and address
 * arguments, or works on a MySqlCommand the caller passes in, which it neither opens nor closes.
 * CalculerSolde is the balance entry point: it finds the client by number, reads the
 * accounting-side open amounts and floating payments unless the accounting setting is rensatix,
 * then reads the local balance. It fills the two optional ListViews with one row per entry as it
 * goes. Parameters are cleared after each command so the command can be given the same parameter
 * names again.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        /// <summary>
        /// Supprimer le client
        /// </summary>
        /// <param name="database"></param>
        public void Delete(string database = null, string address = null)
        {
            // The using block disposes the Connexion even if ExecuteNonQuery throws; in that case
            // the Close and Parameters.Clear lines below are skipped.
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                // @idClient keys the client_s tables and activities, while @num (the client number
                // string) keys rabaisentete, which stores the client by number rather than by id.
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                // The statements run in order as one batch, and children go before the rows they
                // are found through. rabaisclient rows are reached through rabaisentete, so they
                // must go first. Installation assignations are reached through occurrence,
                // appointment, note and activity, so they precede occurrences, which precede
                // appointments, then notes, then activities. Deleting a parent first would leave
                // its children with nothing to join on.
                commande.CommandText = "delete from client_s where idclient = @idClient;" +
                "delete from client_s_contact where idclient = @idClient;" +
                "delete from client_s_exemption where idclient = @idClient;" +
                "delete from client_s_telephone where idclient = @idClient;" +
                "delete c from rabaisentete as e join rabaisclient as c on c.idrabais = e.id where e.client = @num;" +
                "delete from rabaisentete where client = @num;" +
                "delete p.* from client_s_note_pj as p join client_s_note as n join client_s_activite as a on n.idclient_note = p.idclient_s_note_pj and a.idactivite = n.idactivite where a.idclient = @idClient  ;" +
                "delete ia.* from installationassignation as ia join installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id and occ.IdAssignation = ia.Id where a.idclient = @idClient ;" +
                "delete  occ.* from  installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id where  a.idclient = @idClient ;" +
                "delete r.* from client_s_note_rappel as r join client_s_note as n join client_s_activite as a on n.idclient_note = r.idnote_rappel and a.idactivite = n.idactivite where a.idclient = @idClient ;" +
                "delete rv.* from client_s_note_rendezvous_rappel as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idrendezvous and a.idactivite = n.idactivite where a.idclient = @idClient  ;" +
                "delete pa.* from client_s_note_rendezvous_participants as pa join client_s_note as n join client_s_activite as a on n.idclient_note = pa.idnote and a.idactivite = n.idactivite where a.idclient = @idClient  ;" +
                "delete rv.* from client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idnote_rendezvous and a.idactivite = n.idactivite where a.idclient = @idClient ;" +
                "delete n.* from client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite where  a.idclient = @idClient;" +
                "delete a.* from client_s_activite as a where  a.idclient = @idClient;";
                // The connection is opened only for this batch and closed right after it.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                // Clearing leaves the command with no parameters, so a later Add of @idClient or
                // @num on it starts clean.
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Supprimer le client
        /// </summary>
        public void Delete(MySqlCommand commande)
        {
            // This overload works on a command supplied by the caller, whose connection must
            // already be open because nothing here opens it. Its CommandText is overwritten.
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
            // Same batch and order as the other Delete overload, so a change to one must be made
            // to both.
            commande.CommandText = "delete from client_s where idclient = @idClient;" +
            "delete from client_s_contact where idclient = @idClient;" +
            "delete from client_s_exemption where idclient = @idClient;" +
            "delete from client_s_telephone where idclient = @idClient;" +
            "delete c from rabaisentete as e join rabaisclient as c on c.idrabais = e.id where e.client = @num;" +
            "delete from rabaisentete where client = @num;" +
            "delete p.* from client_s_note_pj as p join client_s_note as n join client_s_activite as a on n.idclient_note = p.idclient_s_note_pj and a.idactivite = n.idactivite where a.idclient = @idClient  ;" +
            "delete ia.* from installationassignation as ia join installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id and occ.IdAssignation = ia.Id where a.idclient = @idClient ;" +
            "delete  occ.* from  installationoccurence as occ join client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and n.idclient_note = rv.idnote_rendezvous and rv.idoccurence = occ.Id where  a.idclient = @idClient ;" +
            "delete r.* from client_s_note_rappel as r join client_s_note as n join client_s_activite as a on n.idclient_note = r.idnote_rappel and a.idactivite = n.idactivite where a.idclient = @idClient ;" +
            "delete rv.* from client_s_note_rendezvous_rappel as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idrendezvous and a.idactivite = n.idactivite where a.idclient = @idClient  ;" +
            "delete pa.* from client_s_note_rendezvous_participants as pa join client_s_note as n join client_s_activite as a on n.idclient_note = pa.idnote and a.idactivite = n.idactivite where a.idclient = @idClient  ;" +
            "delete rv.* from client_s_note_rendezvous as rv join client_s_note as n join client_s_activite as a on n.idclient_note = rv.idnote_rendezvous and a.idactivite = n.idactivite where a.idclient = @idClient ;" +
            "delete n.* from client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite where  a.idclient = @idClient;" +
            "delete a.* from client_s_activite as a where  a.idclient = @idClient;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Supprimer la division
        /// </summary>
        /// <param name="database"></param>
        public void DeleteDivision(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                // Only the client_s_division rows for this id are removed; the client row itself
                // is untouched.
                commande.CommandText = "delete from client_s_division where idclient = @idClient;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Supprimer la division
        /// </summary>
        public void DeleteDivision(MySqlCommand commande)
        {
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            // Same statement as the other DeleteDivision, run on the caller's already-open
            // command.
            commande.CommandText = "delete from client_s_division where idclient = @idClient;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Vérifier si le client est utilisé avant de le supprimer
        /// Acomba X
        /// </summary>
        /// <returns></returns>
        public bool EstUtiliseAcombaX(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                // The trailing limit 1 applies to the whole union, so at most one row comes back
                // and only its presence matters. Each branch fills two columns with placeholders
                // (0 or '') so their shapes match. The branches look in service calls, samples,
                // installation assignations, discount headers and transactions.
                commande.CommandText = "select 0, appel.client from appelservice as appel where appel.client = @num " +
                    "union all select echan.idclient, '' from echantillons as echan where echan.idclient = @idClient " +
                    "union all select 0, ass.noclient from installationassignation as ass where ass.noclient = @num " +
                    "union all select 0, rabais.client from rabaisentete as rabais where rabais.client = @num " +
                    "union all select 0, t.idclient from transactions as t where t.idclient = @idClient limit 1;";
                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                // HasRows is true as soon as any branch matched, meaning the client is in use.
                bool resultat = lecteur.HasRows;
                commande.Connection.Close();
                commande.Parameters.Clear();
                return resultat;
            }
        }

        /// <summary>
        /// Vérifier si le client est utilisé avant de le supprimer
        /// </summary>
        /// <returns></returns>
        public bool EstUtilise(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                // Wider check than EstUtiliseAcombaX: it also covers registrations, where the
                // client appears either as idclient or as the billed party idfacture_a, as well as
                // projects, payments and deposit settlements. It does not look at rabaisentete.
                // Every branch selects one id column, and the final limit 1 caps the union at one
                // row.
                commande.CommandText = "select id from appelservice where client = @num union all " +
                         "select idechantillons from echantillons where idclient = @id union all " +
                         "select idinscription_client from inscription_client where idclient = @id or idfacture_a = @id union all " +
                         "select id from installationassignation where noclient = @num union all " +
                         "select id from projet_contracteur where idclient = @id union all " +
                         "select idclient from projet_multiple_client where idclient = @id union all " +
                         "select idtransactions from transactions where idclient = @id union all " +
                         "select idpaiement from transactions_paiement where idclient = @id union all " +
                         "select idclient from transactions_reglement_depot where idclient = @id limit 1;";
                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                bool resultat = lecteur.HasRows;
                commande.Connection.Close();
                commande.Parameters.Clear();
                return resultat;
            }
        }

        /// <summary>
        /// Récupère le numéro de téléphone principal du client
        /// </summary>
        /// <returns></returns>
        public string GetTelephonePrincipal(string database = null, string address = null)
        {
            // Uses a new GetDatabase instance rather than the Singleton one used elsewhere in this
            // class.
            GetDatabase _syntheseurGet = new GetDatabase();
            string telephone = string.Empty;
            List<Telephone> listedestel = _syntheseurGet.GetClient.GetLstTelephonesParClient(this.IdClient, database, address);
            // Takes the first phone, in list order, whose type is telephone or cellulaire. For a
            // list of another type, then a cellulaire, then a telephone, it returns the cellulaire
            // number. If no phone matches, the result is an empty string.
            if (listedestel.Count(t => t.TypeTelephone == TypeTelephone.telephone || t.TypeTelephone == TypeTelephone.cellulaire) > 0)
                telephone = listedestel.First(t => t.TypeTelephone == TypeTelephone.telephone || t.TypeTelephone == TypeTelephone.cellulaire).Numero;
            return telephone;
        }
        /// <summary>
        /// Returns the English or French label depending on Langue.IsAnglais(); any other enum
        /// value gives an empty string.
        /// </summary>
        public static string TypeClientToString(TypeClient type)
        {
            switch (type)
            {
                case TypeClient.particulier:
                    return Langue.IsAnglais() ? "Individual" : "Particulier";
                case TypeClient.compagnie:
                    return Langue.IsAnglais() ? "Company" : "Compagnie";
            }
            return string.Empty;
        }
        /// <summary>
        /// Same pattern as TypeClientToString: English or French label, and an empty string for any
        /// other value.
        /// </summary>
        public static string TypeFacturationToString(TypeDeFacturation type)
        {
            switch (type)
            {
                case TypeDeFacturation.centraliser:
                    return Langue.IsAnglais() ? "Central" : "Centraliser";
                case TypeDeFacturation.directe:
                    return Langue.IsAnglais() ? "Direct" : "Directe";
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns three amounts in this order: the non-transferred accounting balance, the
        /// transferred local balance, and the overall balance. A blank number or an unknown client
        /// gives three zeros.
        /// </summary>
        public static decimal[] CalculerSolde(string noClient, ListView lstViewRensatix, ListView lstViewAcomba, bool inclureBv, bool inclureDepot)
        {
            if (string.IsNullOrWhiteSpace(noClient))
                return new decimal[] { 0, 0, 0 };

            // Shows the wait cursor; each normal return after this point turns it off again.
            Util.SetCurseurOn();

            // The number is trimmed before the lookup, so surrounding spaces do not prevent a
            // match.
            Client ceClient = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient.Trim());
            if (ceClient == null)
            {
                // The cursor must be reset here because this early return skips the reset at the
                // end.
                Util.SetCurseurOff();
                return new decimal[] { 0, 0, 0 };
            }

            // Both lists are cleared only when both are given; if only one is passed, it is not
            // cleared here and new rows are added after its existing ones.
            if (lstViewRensatix != null && lstViewAcomba != null)
            {
                lstViewRensatix.Items.Clear();
                lstViewAcomba.Items.Clear();
            }

            decimal soldeAcomba = 0, paiementFlottantAc = 0;
            Parametre Params = new Parametre();
            // When accounting is handled by rensatix alone, both accounting amounts stay 0, so the
            // non-transferred balance is 0.
            if (Params.GestionDeLaComptabilite != GestionComptabilite.rensatix)
            {
                soldeAcomba = CalculerSoldeAcomba(ceClient, lstViewAcomba);
                paiementFlottantAc = PaiementFlottantAcomba(ceClient, lstViewAcomba, inclureDepot);
            }

            // CalculerSoldeRensatix adds to paiementsEnCours through its ref parameter, which
            // passes it on to the paiementsEnCours helper.
            decimal paiementsEnCours = 0;
            decimal soldeRensatix = CalculerSoldeRensatix(ceClient, ref paiementsEnCours, inclureBv, lstViewRensatix);
            decimal[] paiements = PaiementNonTransFactureTrans(ceClient, lstViewRensatix, inclureDepot);

            // Example: accounting open 500 and floating payments 100 give a non-transferred
            // balance of 400. With a local balance of 300, paiements[0] = 50, paiements[1] = 80
            // and paiementsEnCours = 20, soldeTrans = 300 − 50 − 20 = 230 and solde = 400 + 300 −
            // 80 = 620.
            decimal soldeNonTransferee = (soldeAcomba - paiementFlottantAc);
            decimal solde = soldeNonTransferee + soldeRensatix - paiements[1];
            decimal soldeTrans = soldeRensatix - paiements[0] - paiementsEnCours;


            Util.SetCurseurOff();
            return new decimal[] { soldeNonTransferee, soldeTrans, solde };
        }

        /// <summary>
        /// Calculer le solde Acomba
        /// </summary>
        /// <param name="ceClient"></param>
        /// <param name="lstViewAcomba"></param>
        /// <returns></returns>
        private static decimal CalculerSoldeAcomba(Client ceClient, ListView lstViewAcomba)
        {
            decimal soldeAcomba = 0, soldeNonTransferee = 0;
            // A null list from the accounting lookup leaves the balance at 0.
            List<AREntry> factures = Util.GetFacturesAPayer(ceClient.Numero);
            if (factures != null)
            {
                // Sorting by date makes the rows appear in date order in the list.
                factures = factures.OrderBy(order => order.Date).ToList();
                foreach (AREntry entry in factures)
                {
                    String date = "";
                    String noFacture = "";
                    String type = "";
                    String description = "";
                    String entete = "";
                    String noComm = "";

                    // Entry type codes map to French labels; any other code leaves the type column
                    // empty.
                    switch (entry.EntryType)
                    {
                        case "010_INVOICE":
                            type = "FACTURE";
                            break;
                        case "020_CREDIT":
                            type = "CRÉDIT";
                            break;
                        case "030_INTERESTCHARGE":
                            type = "INTÉRÊT";
                            break;
                        case "040_ADJUSTMENT":
                            type = "AJUST.";
                            break;
                    }

                    date = entry.Date.ToShortDateString();
                    noFacture = entry.Number;

                    // The description is shown as a reference only when it is numeric; any other
                    // description is dropped.
                    if (entry.Description != null && entry.Description != "" && Methodes.estNumerique(entry.Description))
                    {
                        description = Langue.GetChaine("Ref") + " " + entry.Description;
                        noComm = entry.Description;
                    }
                    if (entry.Reference != null && entry.Reference != "")
                    {
                        entete = entry.Reference;
                    }
                    // Example: Reference "ABC" and Description "1234" give "ABC", then the
                    // localized Ref label, then "1234". With no reference, Trim removes the
                    // leading space.
                    description = (entete + " " + description).Trim();

                    // The open amount is Total − postedAmount. For an invoice with Total 100 and
                    // PaidAmount 40 it is 60. For a credit, the paid amount is negated, so the
                    // open amount is Total + PaidAmount.
                    decimal postedAmount = entry.PaidAmount;
                    if (entry.EntryType == "020_CREDIT")
                        postedAmount *= -1;

                    if (lstViewAcomba != null)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Text = date;
                        item.SubItems.Add(type);
                        item.SubItems.Add(noFacture);
                        item.SubItems.Add(description);
                        // Columns are date, type, number, description, total, an empty column, and
                        // the open amount.
                        item.SubItems.Add(entry.Total.ToString("C"));
                        item.SubItems.Add(string.Empty);
                        item.SubItems.Add(Math.Round(entry.Total - postedAmount, 2, MidpointRounding.AwayFromZero).ToString("C"));
                        lstViewAcomba.Items.Add(item);
                    }
                    // Each entry is rounded to cents, away from zero, before it is added, so the
                    // sum matches the displayed rows. For example, 10.005 becomes 10.01.
                    soldeAcomba += Math.Round(entry.Total - postedAmount, 2, MidpointRounding.AwayFromZero);
                    soldeNonTransferee += Math.Round(entry.Total - postedAmount, 2, MidpointRounding.AwayFromZero);
                }
            }
            return soldeAcomba;
        }
        /// <summary>
        /// Le paiement flottant Acomba =
        /// la somme de tous les paiements de Client (que l'on retire Depot and POSDEPOSIT) qui ont l'utilisation pas complete (utilisation &lt; montant )
        /// </summary>
        private static decimal PaiementFlottantAcomba(Client client, ListView lstViewAcomba, bool inclureDepot)
        {
            decimal paiementFlottant = 0;
            // FirstOrDefault gives null when no customer in accounting has this number;
            // there is then no floating payment.
            Customer clientAcomba = Data.acombax.Read(new QueryParameters<Customer>().AddWhere(x => x.Number == client.Numero)).FirstOrDefault();
            if (clientAcomba == null)
                return paiementFlottant;
            // Only receipts with an unused part (Amount − UsedAmount > 0) are read. When
            // inclureDepot is false, receipt types 020_DEPOSIT and 030_POSDEPOSIT are also left
            // out.
            List<ARReceipt> depotQuery;
            if (inclureDepot)
                depotQuery = Data.acombax.Read(new QueryParameters<ARReceipt>().AddWhere(x => x.CustomerId == clientAcomba.Id && (x.Amount - x.UsedAmount) > 0)).ToList();
            else
                depotQuery = Data.acombax.Read(new QueryParameters<ARReceipt>().AddWhere(x => x.CustomerId == clientAcomba.Id && (x.Amount - x.UsedAmount) > 0 && x.ReceiptType != "020_DEPOSIT" && x.ReceiptType != "030_POSDEPOSIT")).ToList();

            foreach (ARReceipt r in depotQuery)
            {
                String date = "";
                String no = "";
                String description = "";
                String entete = "";
                String noComm = "";

                date = r.Date.ToShortDateString();
                no = r.Number;
                if (r.Description != null && r.Description != "" && Methodes.estNumerique(r.Description))
                {
                    description = Langue.GetChaine("Ref") + " " + r.Description;
                    noComm = r.Description;
                }
                if (r.Reference != null && r.Reference != "")
                {
                    entete = r.Reference;
                }
                description = (entete + " " + description).Trim();
                // The discount tied to this receipt number is added to the amount, so it counts
                // toward the floating payment. Amount 100, discount 2 and UsedAmount 60 leave 42.
                decimal montant = r.Amount + client.GetEscompteParPaiementAcomba(r.Number);
                decimal montant_utilise = r.UsedAmount;

                // Refunds negate both amounts, so they lower the floating total. Amount 100 with
                // 60 used gives −100 − (−60) = −40.
                if (r.ReceiptType == "050_REFUND")
                {
                    montant *= -1;
                    montant_utilise *= -1;
                }

                if (lstViewAcomba != null)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = date;
                    if (Langue.IsAnglais())
                        item.SubItems.Add("PAYMENT");
                    else
                        item.SubItems.Add("PAIEMENT");

                    item.SubItems.Add(no);
                    item.SubItems.Add(description);
                    item.SubItems.Add(String.Empty);
                    // The payment amount goes in the sixth column, which invoice rows leave empty,
                    // and the row is tinted LightCoral to set it apart.
                    item.SubItems.Add((montant - montant_utilise).ToString("C"));
                    item.SubItems.Add(String.Empty);
                    item.BackColor = System.Drawing.Color.LightCoral;
                    lstViewAcomba.Items.Add(item);
                }

                // The floating amounts are summed without rounding, unlike the invoice amounts in
                // CalculerSoldeAcomba.
                paiementFlottant += montant - montant_utilise;
            }
            return paiementFlottant;
        }

        /// <summary>
        /// Calculer le solde dans Rensatix
        /// </summary>
        /// <param name="ceClient"></param>
        /// <param name="totalPaiementTrans"></param>
        /// <param name="inclureBv"></param>
        /// <param name="lstViewRensatix"></param>
        /// <returns></returns>
        private static decimal CalculerSoldeRensatix(Client ceClient, ref decimal totalPaiementTrans, bool inclureBv, ListView lstViewRensatix)
        {
            // soldeSur sums the rounded totals of the listed transactions. totalFactureALP is
            // built up by the paiementsEnCours helper and subtracted at the end.
            // totalPaiementTrans is only passed through to that helper and on to the caller.
            decimal soldeSur = 0;
            decimal totalFactureALP = 0;
            // inclureBv is passed to GetSoldeParClient.
            List<frmSoldeClient.Solde> soldeClientRensatix = Singleton.GetInstance.GetDatabase.GetClient.GetSoldeParClient(ceClient.IdClient, inclureBv);

            foreach (frmSoldeClient.Solde solde in soldeClientRensatix)
            {
                string date = solde.Date.ToShortDateString();
                string type;
                string description = Langue.GetChaine("Ref") + " " + solde.Reference.ToString();
                // An entry with no invoice number is labelled as a sales slip; otherwise it is
                // labelled as an invoice.
                if (string.IsNullOrWhiteSpace(solde.Facture))
                {
                    type = Langue.IsAnglais() ? "Purchase agreement" : "Bon de vente";
                }
                else
                {
                    type = Langue.IsAnglais() ? "Invoice" : "Facture";
                }

                decimal totalFacture = 0;
                // Sales slip totals are read by transaction id and invoice totals by invoice
                // number. Both are subtotal + taxe1 + taxe2, for example 100 + 5 + 9.975 =
                // 114.975.
                if (string.IsNullOrWhiteSpace(solde.Facture))
                {
                    var totaux = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(solde.IdTransaction);
                    totalFacture = totaux.soustotal + totaux.taxe1 + totaux.taxe2;
                }
                else
                {
                    var totaux = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxPourFacture(solde.Facture);
                    totalFacture = totaux.soustotal + totaux.taxe1 + totaux.taxe2;
                }

                // A zero total skips the entry completely: no row is added and paiementsEnCours is
                // not called for it.
                if (totalFacture == 0)
                    continue;

                if (lstViewRensatix != null)
                {
                    ListViewItem itemFacture = new ListViewItem();
                    itemFacture.Text = date;
                    itemFacture.SubItems.Add(type);
                    itemFacture.SubItems.Add(solde.Facture);
                    itemFacture.SubItems.Add(description);
                    itemFacture.SubItems.Add(totalFacture.ToString("C"));
                    itemFacture.SubItems.Add(string.Empty);
                    itemFacture.SubItems.Add(totalFacture.ToString("C"));
                    lstViewRensatix.Items.Add(itemFacture);
                }
                // Rounded to cents, away from zero, only when summed: 114.975 adds 114.98, while
                // the row shows totalFacture as formatted currency.
                soldeSur += Math.Round(totalFacture, 2, MidpointRounding.AwayFromZero);

                // Passes the index of the invoice row just added, which is the last item in the
                // list; −1 is passed when there is no list.
                if (lstViewRensatix != null)
                    paiementsEnCours(solde.IdTransaction, solde.Facture, totalFacture, lstViewRensatix.Items[lstViewRensatix.Items.Count - 1].Index, ref totalFactureALP, ref totalPaiementTrans, lstViewRensatix);
                else
                    paiementsEnCours(solde.IdTransaction, solde.Facture, totalFacture, -1, ref totalFactureALP, ref totalPaiementTrans, lstViewRensatix);
            }

            // The result is the sum of the rounded totals minus what the paiementsEnCours calls
            // accumulated in totalFactureALP.
            return soldeSur - totalFactureALP;
        }
    }
}
