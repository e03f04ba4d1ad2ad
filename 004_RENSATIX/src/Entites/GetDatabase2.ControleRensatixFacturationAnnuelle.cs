/*
 * Reads client control records, annual invoice links, day-level mobile connection records, price
 * chart rows and change history from MySQL through a MySqlCommand the caller supplies, and deletes
 * annual invoice links. Each method replaces the command's CommandText, runs it, maps rows by
 * column ordinal into model objects and disposes the reader before returning. Most methods also
 * clear the parameters they added, so the same command can be reused for the next call without
 * parameter names such as @date or @type carrying over. The client-list queries all select dev.*
 * followed by c.nom, and their mapping relies on that exact column order. The billing query maps
 * rows inline, while the three report lists share BuildControlePourQueryRapport.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class ControleRensatix
        {
            /// <summary>
            /// Retourne la liste des clients pour la facturation annuelle.
            /// </summary>
            /// <history>
            /// 2023-06-28 Creation de la fonctione 
            /// 2023-07-10 Ajout du champs NePaiePlusFraisDeService
            /// 2023-07-13 Enlevé modification champ FacturerAuBFPasserelleAcomba pour pas de modification dans des factures pour pelvinia
            /// </history>
            public List<Comptabilite.Client.ControleRensatix> GetControleRensatixPourFacturationAnnuelle(MySqlCommand commande, int year)
            {
                // The parameter is January 1 of the given year, so for year Y a client that went
                // live at any time in Y-1 or earlier qualifies, and one that went live on January
                // 1 of Y does not. A NULL go_live makes the comparison NULL, so such a client is
                // selected only when forcer_facturation_annuelle = 1.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = new DateTime(year, 1, 1).Date;
                // The licence clause keeps only clients with at least one of the five licence
                // counts above zero, and the list comes back sorted by c.nom. dev.* fills ordinals
                // 0 to 55 and c.nom lands at ordinal 56, which is the layout the mapping below
                // reads.
                commande.CommandText = $@"SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where (date(dev.go_live) < @date or dev.forcer_facturation_annuelle = 1) and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                // The reader holds the connection until it is disposed below, so no other command
                // can run on the same connection while this loop runs.
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix> cSurfaList = new List<Comptabilite.Client.ControleRensatix>();
                while (reader.Read())
                {
                    // Ordinals 0 and 19 go to the constructor, which is why 19 is skipped in the
                    // property assignments that follow.
                    Comptabilite.Client.ControleRensatix controle = new Comptabilite.Client.ControleRensatix(reader.GetInt32(0), reader.GetInt32(19));
                    // The enum casts are unchecked, so a stored number with no matching member
                    // still becomes an enum value instead of raising an error.
                    controle.TypeDeClient = (Comptabilite.Client.ControleRensatix.TypeClient)reader.GetInt16(1);
                    controle.RegroupementClient = (Comptabilite.Client.ControleRensatix.Regroupement)reader.GetInt16(2);
                    controle.TypeCommerceClient = (Comptabilite.Client.ControleRensatix.TypeCommerce)reader.GetInt16(3);
                    controle.LicenceProprietaire = reader.GetInt32(4);
                    controle.LicenceComplete = reader.GetInt32(5);
                    controle.LicenceLite = reader.GetInt32(6);
                    controle.LicenceNomade = reader.GetInt32(7);
                    // Convert.ToBoolean on a short gives true for any nonzero value, so 1 and 2
                    // both read as true. Columns read without an IsDBNull test must never be NULL,
                    // because a NULL makes the Get call throw and the whole list is lost.
                    controle.ModuleCRM = Convert.ToBoolean(reader.GetInt16(8));
                    controle.ModuleInventaireCamion = Convert.ToBoolean(reader.GetInt16(9));
                    controle.AccesCatalogueFournisseur = Convert.ToBoolean(reader.GetInt16(10));
                    controle.FourniCatalogueFournisseur = Convert.ToBoolean(reader.GetInt16(11));
                    controle.AccesMobileAnnuel = Convert.ToBoolean(reader.GetInt16(12));
                    controle.PostePOS = reader.GetInt32(13);
                    controle.PosteEasypost = reader.GetInt32(14);
                    controle.SynchroShopifyStandard = Convert.ToBoolean(reader.GetInt16(15));
                    controle.SynchroShopifyMultiChannel = Convert.ToBoolean(reader.GetInt16(16));
                    controle.ShopifySuccursaleAdditionelle = reader.GetInt32(17);
                    controle.CloudStorageMaxSize = reader.GetInt32(18);
                    controle.EstBureauChefRegroupement = Convert.ToBoolean(reader.GetInt16(20));
                    controle.SynchroShopifyRegroupement = Convert.ToBoolean(reader.GetInt16(21));
                    controle.SynchroProduitsRegroupement = Convert.ToBoolean(reader.GetInt16(22));
                    controle.PasserelleAcomba = Convert.ToBoolean(reader.GetInt16(23));
                    controle.FacturerAuBFSynchroProduits = Convert.ToBoolean(reader.GetInt16(24));
                    controle.FacturerAuBFPasserelleAcomba = Convert.ToBoolean(reader.GetInt16(25));
                    controle.FacturerAuBFSynchroShopify = Convert.ToBoolean(reader.GetInt16(26));
                    controle.NePaiePlusFraisDeService = Convert.ToBoolean(reader.GetInt16(27));
                    // Nullable columns are guarded, and when the column is NULL the property keeps
                    // whatever value the constructor gave it.
                    if (!reader.IsDBNull(28)) controle.CieDemoInstaller = reader.GetDateTime(28);
                    if (!reader.IsDBNull(29)) controle.CieOfficielleInstaller = reader.GetDateTime(29);
                    if (!reader.IsDBNull(30)) controle.GoLive = reader.GetDateTime(30);
                    controle.Beta = Convert.ToBoolean(reader.GetInt16(31));
                    if (!reader.IsDBNull(32)) controle.CleDePartage = reader.GetString(32);
                    controle.NbreCieMax = reader.GetInt32(33);
                    controle.LicenceProprietaireEnBanque = reader.GetInt32(34);
                    controle.IdInstance = reader.GetInt32(35);
                    controle.SynchroShopifyCentraliser = Convert.ToBoolean(reader.GetInt16(36));
                    controle.SynchroShopifyCentraliserBureauChef = Convert.ToBoolean(reader.GetInt16(37));
                    controle.SynchroShopifyCentraliserSuccAdditionnelle = Convert.ToBoolean(reader.GetInt16(38));
                    controle.SynchroShopifyCentraliserFacturerAuBF = Convert.ToBoolean(reader.GetInt16(39));
                    if (!reader.IsDBNull(40)) controle.SynchroShopifyCentraliserDBDuBF = reader.GetString(40);
                    if (!reader.IsDBNull(41)) controle.TerminalPaiement = (TerminalPaiement.Type)reader.GetInt16(41);
                    if (!reader.IsDBNull(42)) controle.ResponsableFormation = reader.GetString(42);
                    if (!reader.IsDBNull(43)) controle.ResponsableFormation02 = reader.GetString(43);
                    if (!reader.IsDBNull(44)) controle.RessourceAssistanceDepart = reader.GetString(44);
                    if (!reader.IsDBNull(45)) controle.RessourceAssistanceDepart02 = reader.GetString(45);
                    if (!reader.IsDBNull(46)) controle.RessourceAssistanceDepart03 = reader.GetString(46);
                    controle.ForcerFacturationAnnuelle = Convert.ToBoolean(reader.GetInt16(47));
                    controle.CatalogueEnConsultationSeulement = Convert.ToBoolean(reader.GetInt16(48));
                    controle.PaiementMensuel = Convert.ToBoolean(reader.GetInt16(49));
                    controle.FactureMensuelModuleRegroupement = Convert.ToBoolean(reader.GetInt16(50));
                    // Here ordinal 51 is read with GetInt16, while the shared report mapper reads
                    // it with GetInt32. A change to that column's type has to be checked against
                    // both reads.
                    controle.LicenceSousTraitant = reader.GetInt16(51);
                    controle.NeGerePasInventaire = Convert.ToBoolean(reader.GetInt16(52));
                    controle.NbreLicencesNomadeSimultanes = reader.GetInt32(53);
                    controle.LicenceNomadePonctuelle = reader.GetInt32(54);
                    controle.PosteFabrication = reader.GetInt32(55);
                    // The name is stored exactly as read, whereas the report mapper passes it
                    // through Methodes.ToLowerFirstLetterCapitalize.
                    controle.Client = reader.GetString(56);
                    cSurfaList.Add(controle);
                }
                // Disposing frees the connection for the next command. Clearing the parameters
                // removes @date, so a later method that adds its own @date to this command starts
                // from an empty collection.
                reader.Dispose();
                commande.Parameters.Clear();

                return cSurfaList;
            }
            /// <summary>
            /// Retourne la liste des factures annuelle pour l'année en param
            /// </summary>
            /// <history>
            /// 2023-07-13 Creation de la fonction
            /// </history>
            public List<Comptabilite.Client.ControleRensatix.FactureAnnuelle> GetFacturesAnnuelle(MySqlCommand commande, int annee)
            {
                commande.Parameters.Add("@annee", MySqlDbType.Int32).Value = annee;
                // year() keeps invoices whose date falls in the requested calendar year. The inner
                // join drops annual records whose idfacture has no transactions_facture row. ann.*
                // fills ordinals 0 to 4, and f.numero is ordinal 5.
                commande.CommandText = $@"select ann.*, f.numero from controle_rensatix_facture_annuelle as ann join transactions_facture as f on f.idtransactions_facture = ann.idfacture where year(ann.date_facture) = @annee;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix.FactureAnnuelle> listFactAnn = new List<Comptabilite.Client.ControleRensatix.FactureAnnuelle>();
                while (reader.Read())
                {
                    // Ordinal 0 is the annual record's own key. Ordinal 4 is the invoice id that
                    // DeleteFactureAnnuelle filters on.
                    Comptabilite.Client.ControleRensatix.FactureAnnuelle fact = new Comptabilite.Client.ControleRensatix.FactureAnnuelle(reader.GetInt32(0));
                    fact.DateFacture = reader.GetDateTime(1);
                    fact.IdClient = reader.GetInt32(2);
                    fact.TypeDeFacturation = (Comptabilite.Client.ControleRensatix.FactureAnnuelle.TypeFacturation)reader.GetInt16(3);
                    fact.IdFacture = reader.GetInt32(4);
                    // GetString throws on NULL, so every joined invoice must have a numero.
                    fact.NumeroFacture = reader.GetString(5);
                    listFactAnn.Add(fact);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return listFactAnn;
            }
            /// <summary>
            /// Matches on idfacture rather than on the annual record's key, so every annual record
            /// pointing at that invoice is removed. Zero matching rows is not an error, and the
            /// affected-row count is discarded. The method does not open a reader, so it only
            /// clears its parameter afterwards.
            /// </summary>
            public void DeleteFactureAnnuelle(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = $@"delete from controle_rensatix_facture_annuelle where idfacture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Returns the connection record for the client on the calendar day of the date
            /// argument, or null when there is none.
            /// </summary>
            public Comptabilite.Client.ControleRensatix.ConnexionNomade GetConnexionNomadeParIdClientEtDate(MySqlCommand commande, int idClient, DateTime date)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                // date() on both sides compares only the day, so the time of day in date_mensuelle
                // or in the argument has no effect.
                commande.CommandText = $@"select * from surf_connexion_nomade where idclient = @id and date(date_mensuelle) = date(@date);";
                MySqlDataReader reader = commande.ExecuteReader();

                Comptabilite.Client.ControleRensatix.ConnexionNomade connexionNomade = null;
                // Only the first row is read. Without an ORDER BY, the row returned when several
                // match is not determined by the query.
                if (reader.Read())
                {
                    connexionNomade = new Comptabilite.Client.ControleRensatix.ConnexionNomade(reader.GetInt32(0), reader.GetDateTime(1), reader.GetInt32(2));
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return connexionNomade;
            }
            /// <summary>
            /// Returns chart rows for one price type, with the product, category and GL account
            /// descriptions and a price taken from stock.
            /// </summary>
            public List<Comptabilite.Client.ControleRensatix.CharteDesPrix> GetChartePourAffichage(MySqlCommand commande, Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix type)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)type;
                // The subquery takes prixdetail from the stock row with the highest id for the
                // product, and yields NULL when the product has no stock row. The inner joins on
                // produit, categories and comptes_gl drop chart rows whose product, category or
                // sales GL account is missing. c.* fills ordinals 0 to 2, so the three
                // descriptions sit at 3 to 5.
                commande.CommandText = $@"select c.*, p.descriptionfr, cat.descriptionfr, cmpt.description, (select stck.prixdetail from stock as stck where stck.idproduit = c.idproduit order by stck.id desc limit 1) from controle_rensatix_charte_prix as c join produit as p on p.id = c.idproduit join categories as cat on cat.idcategories = p.categorieproduit join comptes_gl as cmpt on cmpt.idcomptes_gl = cat.idcompte_gl_vente where c.type_client = @type;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix.CharteDesPrix> listCharte = new List<Comptabilite.Client.ControleRensatix.CharteDesPrix>();
                while (reader.Read())
                {
                    // The three chart columns go to the constructor as price type, module/licence
                    // and an integer, all cast unchecked.
                    Comptabilite.Client.ControleRensatix.CharteDesPrix charte = new Comptabilite.Client.ControleRensatix.CharteDesPrix((Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix)reader.GetInt16(0), (Comptabilite.Client.ControleRensatix.ModuleEtLicence)reader.GetInt16(1), reader.GetInt32(2));
                    charte.Produit = reader.GetString(3);
                    charte.Categorie = reader.GetString(4);
                    charte.GLRevenu = reader.GetString(5);
                    // Ordinal 6 is the subquery result, which is NULL when the product has no
                    // stock row.
                    if (!reader.IsDBNull(6)) charte.Prix = reader.GetDecimal(6);
                    listCharte.Add(charte);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return listCharte;
            }
            /// <summary>
            /// Retourne la charte des prix complete
            /// </summary>
            /// <history>
            /// 2023-08-29 Creation de la fonction
            /// </history>
            public List<Comptabilite.Client.ControleRensatix.CharteDesPrix> GetChartePourAffichage(MySqlCommand commande)
            {
                // This overload has no type filter and joins only produit, so chart rows lacking a
                // category or GL account are kept. With a single description column, the price
                // moves to ordinal 4, and Categorie and GLRevenu are left unset.
                commande.CommandText = $@"select c.*, p.descriptionfr, (select stck.prixdetail from stock as stck where stck.idproduit = c.idproduit order by stck.id desc limit 1) from controle_rensatix_charte_prix as c join produit as p on p.id = c.idproduit;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix.CharteDesPrix> listCharte = new List<Comptabilite.Client.ControleRensatix.CharteDesPrix>();
                while (reader.Read())
                {
                    Comptabilite.Client.ControleRensatix.CharteDesPrix charte = new Comptabilite.Client.ControleRensatix.CharteDesPrix((Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix)reader.GetInt16(0), (Comptabilite.Client.ControleRensatix.ModuleEtLicence)reader.GetInt16(1), reader.GetInt32(2));
                    charte.Produit = reader.GetString(3);
                    if (!reader.IsDBNull(4)) charte.Prix = reader.GetDecimal(4);
                    listCharte.Add(charte);
                }
                reader.Dispose();
                // No parameters were added here, but the call still removes any parameters already
                // present on the command.
                commande.Parameters.Clear();

                return listCharte;
            }
            public List<Comptabilite.Client.ControleRensatix.Historique> GetHistoriqueParClient(MySqlCommand commande, int idClient)
            {
                // This call uses the DbType overload of Add instead of MySqlDbType, and the value
                // is still bound to @idClient.
                commande.Parameters.Add("@idClient", DbType.Int32).Value = idClient;
                // Sorting by h.date desc puts the newest entries first. The inner join drops
                // history rows whose idusager has no matching usager row.
                commande.CommandText = $@"select h.*, u.nomusager from surf_client_historique as h join rensatixinc.usager as u on u.id = h.idusager where h.idclient = @idClient order by h.date desc;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix.Historique> listHisto = new List<Comptabilite.Client.ControleRensatix.Historique>();
                while (reader.Read())
                {
                    // All seven history columns are read without NULL checks, so each must be set.
                    // Ordinals 4 and 5 are read as decimals and ordinal 6 is cast unchecked to the
                    // Action enum.
                    Comptabilite.Client.ControleRensatix.Historique histo = new Comptabilite.Client.ControleRensatix.Historique(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDateTime(3), reader.GetDecimal(4), reader.GetDecimal(5), (Comptabilite.Client.ControleRensatix.Historique.Action)reader.GetInt16(6));
                    histo.Usager = reader.GetString(7);
                    listHisto.Add(histo);
                }
                // Close releases the reader just as Dispose does in the other methods, which frees
                // the connection for the next command.
                reader.Close();
                commande.Parameters.Clear();

                return listHisto;
            }
            /// <summary>
            /// This mapping is shared by the report queries. It expects the same "dev.*, c.nom"
            /// layout as the billing query, so any column change has to be reflected both here and
            /// in GetControleRensatixPourFacturationAnnuelle.
            /// </summary>
            private Comptabilite.Client.ControleRensatix BuildControlePourQueryRapport(MySqlDataReader reader)
            {
                // Maps only the row the reader is currently on. The caller is responsible for
                // calling Read and for disposing the reader.
                Comptabilite.Client.ControleRensatix controle = new Comptabilite.Client.ControleRensatix(reader.GetInt32(0), reader.GetInt32(19));
                controle.TypeDeClient = (Comptabilite.Client.ControleRensatix.TypeClient)reader.GetInt16(1);
                controle.RegroupementClient = (Comptabilite.Client.ControleRensatix.Regroupement)reader.GetInt16(2);
                controle.TypeCommerceClient = (Comptabilite.Client.ControleRensatix.TypeCommerce)reader.GetInt16(3);
                controle.LicenceProprietaire = reader.GetInt32(4);
                controle.LicenceComplete = reader.GetInt32(5);
                controle.LicenceLite = reader.GetInt32(6);
                controle.LicenceNomade = reader.GetInt32(7);
                controle.ModuleCRM = Convert.ToBoolean(reader.GetInt16(8));
                controle.ModuleInventaireCamion = Convert.ToBoolean(reader.GetInt16(9));
                controle.AccesCatalogueFournisseur = Convert.ToBoolean(reader.GetInt16(10));
                controle.FourniCatalogueFournisseur = Convert.ToBoolean(reader.GetInt16(11));
                controle.AccesMobileAnnuel = Convert.ToBoolean(reader.GetInt16(12));
                controle.PostePOS = reader.GetInt32(13);
                controle.PosteEasypost = reader.GetInt32(14);
                controle.SynchroShopifyStandard = Convert.ToBoolean(reader.GetInt16(15));
                controle.SynchroShopifyMultiChannel = Convert.ToBoolean(reader.GetInt16(16));
                controle.ShopifySuccursaleAdditionelle = reader.GetInt32(17);
                controle.CloudStorageMaxSize = reader.GetInt32(18);
                controle.EstBureauChefRegroupement = Convert.ToBoolean(reader.GetInt16(20));
                controle.SynchroShopifyRegroupement = Convert.ToBoolean(reader.GetInt16(21));
                controle.SynchroProduitsRegroupement = Convert.ToBoolean(reader.GetInt16(22));
                controle.PasserelleAcomba = Convert.ToBoolean(reader.GetInt16(23));
                controle.FacturerAuBFSynchroProduits = Convert.ToBoolean(reader.GetInt16(24));
                controle.FacturerAuBFPasserelleAcomba = Convert.ToBoolean(reader.GetInt16(25));
                controle.FacturerAuBFSynchroShopify = Convert.ToBoolean(reader.GetInt16(26));
                controle.NePaiePlusFraisDeService = Convert.ToBoolean(reader.GetInt16(27));
                if (!reader.IsDBNull(28)) controle.CieDemoInstaller = reader.GetDateTime(28);
                if (!reader.IsDBNull(29)) controle.CieOfficielleInstaller = reader.GetDateTime(29);
                if (!reader.IsDBNull(30)) controle.GoLive = reader.GetDateTime(30);
                controle.Beta = Convert.ToBoolean(reader.GetInt16(31));
                if (!reader.IsDBNull(32)) controle.CleDePartage = reader.GetString(32);
                controle.NbreCieMax = reader.GetInt32(33);
                controle.LicenceProprietaireEnBanque = reader.GetInt32(34);
                controle.IdInstance = reader.GetInt32(35);
                controle.SynchroShopifyCentraliser = Convert.ToBoolean(reader.GetInt16(36));
                controle.SynchroShopifyCentraliserBureauChef = Convert.ToBoolean(reader.GetInt16(37));
                controle.SynchroShopifyCentraliserSuccAdditionnelle = Convert.ToBoolean(reader.GetInt16(38));
                controle.SynchroShopifyCentraliserFacturerAuBF = Convert.ToBoolean(reader.GetInt16(39));
                if (!reader.IsDBNull(40)) controle.SynchroShopifyCentraliserDBDuBF = reader.GetString(40);
                if (!reader.IsDBNull(41)) controle.TerminalPaiement = (TerminalPaiement.Type)reader.GetInt16(41);
                if (!reader.IsDBNull(42)) controle.ResponsableFormation = reader.GetString(42);
                if (!reader.IsDBNull(43)) controle.ResponsableFormation02 = reader.GetString(43);
                if (!reader.IsDBNull(44)) controle.RessourceAssistanceDepart = reader.GetString(44);
                if (!reader.IsDBNull(45)) controle.RessourceAssistanceDepart02 = reader.GetString(45);
                if (!reader.IsDBNull(46)) controle.RessourceAssistanceDepart03 = reader.GetString(46);
                controle.ForcerFacturationAnnuelle = Convert.ToBoolean(reader.GetInt16(47));
                controle.CatalogueEnConsultationSeulement = Convert.ToBoolean(reader.GetInt16(48));
                controle.PaiementMensuel = Convert.ToBoolean(reader.GetInt16(49));
                controle.FactureMensuelModuleRegroupement = Convert.ToBoolean(reader.GetInt16(50));
                // Ordinal 51 is read as a 32-bit value here, unlike the GetInt16 read in the
                // billing method.
                controle.LicenceSousTraitant = reader.GetInt32(51);
                controle.NeGerePasInventaire = Convert.ToBoolean(reader.GetInt16(52));
                controle.NbreLicencesNomadeSimultanes = reader.GetInt32(53);
                controle.LicenceNomadePonctuelle = reader.GetInt32(54);
                controle.PosteFabrication = reader.GetInt32(55);
                // Unlike the billing method, the name is passed through
                // Methodes.ToLowerFirstLetterCapitalize before it is stored.
                controle.Client = Methodes.ToLowerFirstLetterCapitalize(reader.GetString(56));
                return controle;
            }
            public List<Comptabilite.Client.ControleRensatix> GetListeClients(MySqlCommand commande)
            {
                // Uses the same licence clause as the billing query but drops the go-live and
                // forced-billing condition, so every licensed client is returned whatever its
                // go-live date.
                commande.CommandText = $@"SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0 order by c.nom;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix> cSurfaList = new List<Comptabilite.Client.ControleRensatix>();
                while (reader.Read())
                    cSurfaList.Add(BuildControlePourQueryRapport(reader));

                // No parameters are added, so none are cleared, and any parameters already on the
                // command remain for the next user.
                reader.Dispose();

                return cSurfaList;
            }
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsDetaillant(MySqlCommand commande)
            {
                // The value is fixed at 0, so only clients whose type_commerce is 0 are returned.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                commande.CommandText = $@"SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where dev.type_commerce = @type and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix> cSurfaList = new List<Comptabilite.Client.ControleRensatix>();
                while (reader.Read())
                    cSurfaList.Add(BuildControlePourQueryRapport(reader));
                reader.Dispose();
                commande.Parameters.Clear();

                return cSurfaList;
            }
            public List<Comptabilite.Client.ControleRensatix> GetListeClientsDistributeur(MySqlCommand commande)
            {
                // Both values, 1 and 2, must be bound because the query accepts either
                // type_commerce. The licence clause is in parentheses so that it applies to both.
                commande.Parameters.Add("@dis", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@disDetail", MySqlDbType.Int16).Value = 2;
                commande.CommandText = $@"SELECT dev.*, c.nom FROM pelvinia.surf_client as dev join rensatixinc.client_s as c on c.idclient = dev.idclient where (dev.type_commerce = @dis or dev.type_commerce = @disDetail) and (dev.licences_proprietaire > 0 or dev.licences_complete > 0 or dev.licences_lite > 0 or dev.licences_nomade > 0 or dev.licences_soustraitant > 0) order by c.nom;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Comptabilite.Client.ControleRensatix> cSurfaList = new List<Comptabilite.Client.ControleRensatix>();
                while (reader.Read())
                    cSurfaList.Add(BuildControlePourQueryRapport(reader));
                reader.Dispose();
                // Clearing removes @dis and @disDetail so later methods start with an empty
                // parameter collection.
                commande.Parameters.Clear();

                return cSurfaList;
            }
        }
    }
}
