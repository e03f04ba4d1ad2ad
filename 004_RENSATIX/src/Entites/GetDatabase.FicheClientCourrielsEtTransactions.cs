// Membres de GetDatabase.Crm / .AppelService appelés par la fiche client (Comptabilite/frmClient : historique des courriels, transactions en cours, appels de service).
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using RENSATIX.CRM;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {
            // Courriels (sans le corps HTML) échangés avec les adresses du client (séparées par des espaces), limités aux boîtes
            // permises (adresses séparées par des espaces) quand il y en a. Colonnes de courriels dans l'ordre de son insert.
            public List<VmHistoriqueCourriel> GetLstHistoriqueCourriels(string courrielsClient, string courrielsPermis)
            {
                // courrielsClient must not be null because Split is called on it directly; runs of
                // spaces give no empty entries, so "a@x  b@y" yields two addresses.
                string[] clients = courrielsClient.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // A null or blank list of permitted mailboxes gives an empty array, which later
                // turns off the mailbox filter and leaves every deMoi false.
                string[] permis = (courrielsPermis ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                List<VmHistoriqueCourriel> lst = new List<VmHistoriqueCourriel>();
                // With no client address there is nothing to match, so this returns before opening
                // a connection and before building a where clause with no condition.
                if (clients.Length == 0) return lst;
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    cmd.CommandText = "select * from courriels where ";
                    // Each address gets its own parameter. With two addresses the clause reads
                    // "email_envoyeur = @c0 or destinataires like concat('%', @c0, '%') or
                    // email_envoyeur = @c1 or destinataires like ...".
                    for (int i = 0; i < clients.Length; i++)
                    {
                        cmd.Parameters.Add("@c" + i, MySqlDbType.String).Value = clients[i];
                        // The destinataires test is a substring match, so an address also matches
                        // any longer address that contains it.
                        cmd.CommandText += (i > 0 ? "or " : "") + "email_envoyeur = @c" + i + " or destinataires like concat('%', @c" + i + ", '%') ";
                    }
                    // Higher idmessage values come first, so the list shows the most recently
                    // inserted messages at the top.
                    cmd.CommandText += "order by idmessage desc;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    while (r.Read())
                    {
                        // Reads a column as text, turning SQL NULL into an empty string so the
                        // checks and the constructor never see null.
                        string S(int i) => r.IsDBNull(i) ? string.Empty : r.GetString(i);
                        string envoyeur = S(6);
                        // deMoi is true only when the sender, column 6, equals one permitted
                        // address exactly, ignoring case.
                        bool deMoi = permis.Any(p => string.Equals(p, envoyeur, StringComparison.OrdinalIgnoreCase));
                        // Joins the sender with columns 9, 12 and 13 into one string, so one
                        // search can find a permitted mailbox in any of them.
                        string tous = envoyeur + " " + S(9) + " " + S(12) + " " + S(13);
                        // Rows are dropped only when a permitted list exists. For example, with
                        // permis = ["ventes@x"], a message whose joined text never contains
                        // "ventes@x" in any case is skipped.
                        if (permis.Length > 0 && !permis.Any(p => tous.IndexOf(p, StringComparison.OrdinalIgnoreCase) >= 0)) continue;
                        // The HTML body, column 3, is passed as null and is fetched later by
                        // GetHtmlCorpsParIdCourriel. Flag columns 4 and 7 are read as Int16 and
                        // turned into bool, with NULL giving false. NULL dates give
                        // DateTime.MinValue and a NULL platform gives 0.
                        lst.Add(new VmHistoriqueCourriel(r.GetInt32(0), S(1), S(2), null, !r.IsDBNull(4) && Convert.ToBoolean(r.GetInt16(4)), r.IsDBNull(5) ? DateTime.MinValue : r.GetDateTime(5),
                            envoyeur, deMoi, !r.IsDBNull(7) && Convert.ToBoolean(r.GetInt16(7)), S(8), S(9), (Parametre.PlatformeCourriel)(r.IsDBNull(10) ? 0 : r.GetInt16(10)),
                            r.IsDBNull(11) ? DateTime.MinValue : r.GetDateTime(11), S(12), S(13)));
                    }
                    cmd.Connection.Close();
                }
                return lst;
            }

            // Corps HTML d'un courriel de l'historique (colonne 3 de courriels).
            public string GetHtmlCorpsParIdCourriel(int idMessage)
            {
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idMessage;
                    cmd.CommandText = "select * from courriels where idmessage = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    // Returns an empty string when the id matches no row or when the body column
                    // is NULL, so callers never get null.
                    string html = r.Read() && !r.IsDBNull(3) ? r.GetString(3) : string.Empty;
                    cmd.Connection.Close();
                    return html;
                }
            }

            // Pièces jointes d'un courriel de l'historique (courriels_pj dans l'ordre de son insert).
            public List<VmHistoriqueCourriel.PieceJointe> GetLstPjsCourriels(int idMessage)
            {
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idMessage;
                    cmd.CommandText = "select * from courriels_pj where messageid = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<VmHistoriqueCourriel.PieceJointe> lst = new List<VmHistoriqueCourriel.PieceJointe>();
                    // Builds one attachment per row. A NULL content column becomes an empty byte
                    // array and NULL text columns become empty strings.
                    while (r.Read())
                        lst.Add(new VmHistoriqueCourriel.PieceJointe(r.GetInt32(0), r.GetInt32(1), r.IsDBNull(2) ? string.Empty : r.GetString(2), r.IsDBNull(3) ? new byte[0] : (byte[])r[3],
                            r.IsDBNull(4) ? string.Empty : r.GetString(4), r.IsDBNull(5) ? string.Empty : r.GetString(5)));
                    cmd.Connection.Close();
                    return lst;
                }
            }

            // Vrai si le client a une activité liée à un document (idtransaction > 0) modifiée depuis la date.
            public bool GetActiviteExistAvecTransaction(int idClient, DateTime depuis)
            {
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // Only the calendar date is sent, and the query compares it with
                    // date(date_modification), so any change made on that day counts no matter the
                    // time.
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = depuis.Date;
                    // "limit 1" stops at the first matching row. The query only tests whether a
                    // row exists and reads no data.
                    cmd.CommandText = "select 1 from client_s_activite where idclient = @idClient and idtransaction > 0 and date(date_modification) >= @date limit 1;";
                    cmd.Connection.Open();
                    // ExecuteScalar returns null when no row matches, so a non-null result means
                    // at least one activity exists.
                    bool existe = cmd.ExecuteScalar() != null;
                    cmd.Connection.Close();
                    return existe;
                }
            }

            // Transactions de la fiche client (onglet Transactions en cours) : celles des nbMois derniers mois,
            // typeTransac 0 = toutes, sinon soumission (1), bon de vente (2) ou facture (3), avec les filtres texte de l'onglet.
            public List<Transaction> GetLstTransactionsEnCoursParIdClient(int idClient, string numeroClient, int nbMois, int typeTransac, string reference, string dateTransac,
                string facture, string dateFacture, string vendeur, string livreA)
            {
                // The call passes its arguments on to the facturation search. With nbMois = 3 the
                // cutoff is the current time minus three months. When typeTransac is 0 or
                // negative, null is sent as the type, meaning every type; values 1 to 3 are cast
                // to the enum.
                return Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactionPourRecherche(DateTime.Now.AddMonths(-nbMois),
                    typeTransac > 0 ? (Transaction.TypeDeTransaction)typeTransac : (Transaction.TypeDeTransaction?)null,
                    reference, dateTransac, facture, dateFacture, numeroClient, vendeur, livreA, true);
            }
        }

        public partial class Client
        {
            // Activités du client liées à un document (transaction, appel de service, échantillon, bon de retour, bon de commande), pour la grille
            // de l'onglet Transactions : une ligne d'en-tête par document (référence) suivie de ses activités, les plus récentes d'abord.
            // Les filtres -1 / texte vide / date vide ne filtrent pas ; reference filtre les documents dont la référence commence par elle.
            public List<Comptabilite.Client.Activite> GetLstActiviteParIdClientDgvTransac(int idClient, string reference, int type, string dateRappel, string dateModif,
                int categorie, int statut, DateTime depuis)
            {
                List<Comptabilite.Client.Activite> activites = new List<Comptabilite.Client.Activite>();
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    // Only activities tied to a document (idtransaction > 0) with a positive type
                    // are read. The filters below add "and" clauses to this base.
                    cmd.CommandText = "select * from client_s_activite where idclient = @idClient and idtransaction > 0 and type_activite > 0 ";
                    // A negative type, category or status, usually -1, adds no clause. Zero is a
                    // real value to filter on.
                    if (type >= 0) { cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = type; cmd.CommandText += "and type_activite = @type "; }
                    if (categorie >= 0) { cmd.Parameters.Add("@cat", MySqlDbType.Int16).Value = categorie; cmd.CommandText += "and categorie = @cat "; }
                    if (statut >= 0) { cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = statut; cmd.CommandText += "and statut = @statut "; }
                    // DateTime.MinValue means no lower date limit. Any other value keeps rows
                    // modified on or after that day.
                    if (depuis > DateTime.MinValue) { cmd.Parameters.Add("@depuis", MySqlDbType.Date).Value = depuis.Date; cmd.CommandText += "and date(date_modification) >= @depuis "; }
                    // The date text is wrapped in % and matched against the yyyy-mm-dd form.
                    // Partial text such as a year and month therefore matches every day of that
                    // month.
                    if (!string.IsNullOrWhiteSpace(dateRappel)) { cmd.Parameters.Add("@rappel", MySqlDbType.String).Value = "%" + dateRappel.Trim() + "%"; cmd.CommandText += "and date_format(date_du, '%Y-%m-%d') like @rappel "; }
                    if (!string.IsNullOrWhiteSpace(dateModif)) { cmd.Parameters.Add("@modif", MySqlDbType.String).Value = "%" + dateModif.Trim() + "%"; cmd.CommandText += "and date_format(date_modification, '%Y-%m-%d') like @modif "; }
                    cmd.CommandText += "order by date_modification desc;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    // Every row read here is a detail row. Header rows are built later, after
                    // grouping.
                    while (r.Read())
                    {
                        var a = new Comptabilite.Client.Activite(r.GetInt32(0), r.GetInt32(2), r.GetInt32(1), (Comptabilite.Client.Activite.Category)r.GetInt16(3),
                            (Comptabilite.Client.Activite.Status)r.GetInt16(4), (Comptabilite.Client.Activite.TypeActivite)r.GetInt16(7), r.GetDateTime(5), r.GetInt32(8));
                        // Columns 6 and 9 may be NULL. The due date and note are set only when
                        // present, so NULL leaves the object's defaults.
                        if (!r.IsDBNull(6)) a.DateDu = r.GetDateTime(6);
                        if (!r.IsDBNull(9)) a.Details_note = r.GetString(9);
                        a.TypeLigne = Comptabilite.Client.Activite.TypeVirtualMode.noteTransaction;
                        activites.Add(a);
                    }
                    cmd.Connection.Close();
                }

                List<Comptabilite.Client.Activite> lst = new List<Comptabilite.Client.Activite>();
                // Rows come sorted by date_modification descending, and GroupBy keeps the order in
                // which groups first appear. Documents are therefore ordered by their latest
                // activity, and each group lists its activities newest first.
                foreach (var groupe in activites.GroupBy(a => new { a.TypeAct, a.IdTypeActivite }))
                {
                    // The reference is looked up once per document rather than once per activity,
                    // because a lookup may hit the database.
                    string refDoc = ReferenceDocument(groupe.Key.TypeAct, groupe.Key.IdTypeActivite);
                    // The reference filter runs here, after the query, because the reference is
                    // only known from ReferenceDocument. When a filter is given, a document with
                    // no reference is left out.
                    if (!string.IsNullOrWhiteSpace(reference) && (refDoc == null || !refDoc.StartsWith(reference.Trim(), StringComparison.OrdinalIgnoreCase))) continue;
                    var premiere = groupe.First();
                    // The header row has id 0. It copies the category, status, date and user of
                    // the document's most recent activity.
                    var entete = new Comptabilite.Client.Activite(0, premiere.IdTypeActivite, idClient, premiere.Categorie, premiere.Statut, premiere.TypeAct, premiere.DateModification, premiere.IdUsager);
                    entete.TypeLigne = Comptabilite.Client.Activite.TypeVirtualMode.enteteTransaction;
                    entete.ReferenceTransaction = refDoc;
                    lst.Add(entete);
                    // Both the header and each detail row carry the reference, so any row can be
                    // tied back to its document.
                    foreach (var a in groupe) { a.ReferenceTransaction = refDoc; lst.Add(a); }
                }
                return lst;
            }

            // Référence affichée du document lié à une activité, selon son type (mêmes lectures que la fiche client).
            private static string ReferenceDocument(Comptabilite.Client.Activite.TypeActivite type, int id)
            {
                GetDatabase db = Singleton.GetInstance.GetDatabase;
                // Each activity type reads its document through a different accessor. A lookup
                // that finds nothing gives null through ?., and a type not listed here falls
                // through to null.
                switch (type)
                {
                    case Comptabilite.Client.Activite.TypeActivite.transaction: return Convert.ToString(db.GetFacturation.GetReferenceParTransac(id));
                    case Comptabilite.Client.Activite.TypeActivite.appelService: return db.GetAppelService.GetAppelServiceParId(id)?.numero.ToString();
                    // Samples show their own id as the reference, with no lookup.
                    case Comptabilite.Client.Activite.TypeActivite.echantillon: return id.ToString();
                    case Comptabilite.Client.Activite.TypeActivite.bonRetour: return db.GetRequisition.GetRequisitionParId(id)?.Numero.ToString();
                    case Comptabilite.Client.Activite.TypeActivite.boncommande: return db.GetCommande.GetCommandeParId(id)?.NoCommande;
                    case Comptabilite.Client.Activite.TypeActivite.bonRetourClient: return db.GetRequisitionFournisseur.GetRequisitionFournisseurParId(id)?.Numero.ToString();
                }
                return null;
            }
        }

        public partial class AppelService
        {
            // Appels de service du client (numéro), filtrés par statut (0 en cours, 1 en attente, 2 fermé, 3 tous, 4 tous sauf fermés)
            // et par les filtres texte de l'onglet (contient).
            public List<Transaction.VmAppelService> GetLstAppelServiceParClient(string numeroClient, string numero, string description, short statut, string reference, string type,
                string fournisseurService, string representant, string dateSuivi, string dateOuverture)
            {
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@client", MySqlDbType.String).Value = numeroClient;
                    // Every text column is wrapped in ifnull, so the GetString calls below never
                    // meet NULL. date_suivi, column 6, is the only column checked for NULL when
                    // read.
                    cmd.CommandText = "select appel.numero, appel.dateouverture, appel.statut, ifnull(ty.descriptionfr, ''), ifnull(ty.descriptionan, ''), ifnull(appel.description, ''), appel.date_suivi, " +
                        "ifnull(u.nomusager, ''), ifnull(concat(fs.prenom, ' ', fs.nom), ''), ifnull(appel.reference, '') from appelservice as appel " +
                        "left join typeentite as ty on ty.id = appel.typeappel left join usager as u on u.id = appel.representant " +
                        "left join fournisseurservice as fs on fs.id = appel.fournisseurservice where appel.client = @client ";
                    // Status values 0 to 2 filter on exactly that status, and 4 excludes closed
                    // calls (2). Value 3 or any other value adds no status clause.
                    if (statut >= 0 && statut <= 2)
                    {
                        cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = statut;
                        cmd.CommandText += "and appel.statut = @statut ";
                    }
                    else if (statut == 4)
                        cmd.CommandText += "and appel.statut <> 2 ";
                    // For each non-blank value, this adds a parameter holding %value% and a "like"
                    // clause on the given SQL expression. Parameter names and expressions are
                    // fixed in this method, and only the value comes from the caller.
                    void Filtre(string valeur, string nom, string expression)
                    {
                        if (string.IsNullOrWhiteSpace(valeur)) return;
                        cmd.Parameters.Add(nom, MySqlDbType.String).Value = "%" + valeur.Trim() + "%";
                        cmd.CommandText += "and " + expression + " like " + nom + " ";
                    }
                    Filtre(numero, "@num", "appel.numero");
                    Filtre(description, "@desc", "appel.description");
                    Filtre(reference, "@ref", "appel.reference");
                    // Both language descriptions are joined with a space, so the type filter
                    // matches text from either language.
                    Filtre(type, "@type", "concat(ifnull(ty.descriptionfr, ''), ' ', ifnull(ty.descriptionan, ''))");
                    Filtre(fournisseurService, "@fs", "concat(ifnull(fs.prenom, ''), ' ', ifnull(fs.nom, ''))");
                    Filtre(representant, "@rep", "ifnull(u.nomusager, '')");
                    // Dates are compared as yyyy-mm-dd text, so partial date text matches as a
                    // substring. Calls with no follow-up date never match when this filter is
                    // used.
                    Filtre(dateSuivi, "@dateSuivi", "date_format(appel.date_suivi, '%Y-%m-%d')");
                    Filtre(dateOuverture, "@dateOuv", "date_format(appel.dateouverture, '%Y-%m-%d')");
                    // Higher call numbers come first.
                    cmd.CommandText += "order by appel.numero desc;";
                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<Transaction.VmAppelService> lst = new List<Transaction.VmAppelService>();
                    while (r.Read())
                    {
                        // The call number is read as an integer and stored as text. Columns 3 and
                        // 4 give the two type descriptions and column 5 the description.
                        var a = new Transaction.VmAppelService(Convert.ToString(r.GetInt32(0)), r.GetDateTime(1), r.GetInt32(2), r.GetString(3), r.GetString(4), r.GetString(5));
                        // A NULL follow-up date leaves DateSuivi at its default.
                        if (!r.IsDBNull(6)) a.DateSuivi = r.GetDateTime(6);
                        a.Representant = r.GetString(7);
                        a.FournisseurService = r.GetString(8);
                        a.Reference = r.GetString(9);
                        lst.Add(a);
                    }
                    cmd.Connection.Close();
                    return lst;
                }
            }
        }
    }
}
