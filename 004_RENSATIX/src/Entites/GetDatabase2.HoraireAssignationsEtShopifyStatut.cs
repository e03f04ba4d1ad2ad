/*
 * Loads schedule occurrences and schedule categories from MySQL, and pushes the scheduled and
 * fulfilled states of online orders to Shopify, then sends the matching customer email. Each
 * reading method takes a MySqlCommand owned by the caller and sets its text and parameters. It
 * reads rows by column position, then disposes the reader and clears the parameters, so the same
 * command can serve the next call, including nested calls into other data classes.
 * GetLstAssignationParJourEtType builds its SQL piece by piece from the filters and from the
 * user's permission. The two Shopify methods fetch the online order and update its state through
 * the other database object. They then pick one email from the delivery type, the client's
 * language, the client grouping and the online-store settings.
 */
using System;
using DevExpress.ClipboardSource.SpreadsheetML;
using MySqlConnector;
using RENSATIX.BO;
using RENSATIX.Comptabilite;
using System.Security.AccessControl;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region ====== Horaires =======================================================================
        public partial class Horaire
        {
            /// <summary>
            /// Returns one Semaine per occurrence whose date, compared by date part only, lies from
            /// debut to fin inclusive and whose assignation has the given type. With the
            /// HoraireTousUsagers permission, idFs, idClient, idVendeur, afficherAnnule and
            /// lstTypesInstallateur narrow the query, and values of 0 or less for the ids mean no
            /// filter. Without that permission, the user's own supplier id replaces idFs and the
            /// other filters have no effect. lstTypesInstallateur must not be null because its
            /// Count is read.
            /// </summary>
            public List<Semaine> GetLstAssignationParJourEtType(MySqlCommand commande, DateTime debut, DateTime fin, InstallationAssignation.Type type, int idFs, int idClient, int idVendeur, bool afficherAnnule, List<Entites.TypeEntite> lstTypesInstallateur)
            {
                // The teams are fetched first, on the same command, before this method adds its
                // own parameters and text. The list stays null when idVendeur is 0 or less, and it
                // is only enumerated under that same idVendeur > 0 test.
                List<Entites.Equipe> lstEquipesDuVendeur = null;
                if (idVendeur > 0)
                    lstEquipesDuVendeur = Singleton.GetInstance.GetDatabase2.GetEquipe.GetLstEquipesParVendeur(commande, idVendeur);

                // All six parameters are added whatever their values, but the SQL only references
                // them when the matching filter is on.
                commande.Parameters.Add("@debut", MySqlDbType.Date).Value = debut.Date;
                commande.Parameters.Add("@fin", MySqlDbType.Date).Value = fin.Date;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                // Users with this permission get the filterable query; everyone else gets the
                // fixed query in the else branch, limited to their own supplier.
                if (Auth.Usager.Permissions.HoraireTousUsagers)
                {
                    // Both branches must produce the same 24 columns in the same order, because
                    // the reader loop reads them by index. Through group_concat, an occurrence
                    // with several suppliers gets their names joined with ';', for example "A;B",
                    // with nom_affichage preferred over nom.
                    commande.CommandText = "select ins.id, ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') as fsNom, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), coalesce(concat(u.prenom, ' ', u.nom), '???'), ins.noreference, ty.descriptionfr, ty.descriptionan, ty.couleur, occ.date, occ.id idOcc, occ.tempsreserve, occ.strtemps_reserve, ";
                    // AssMultiple counts the occurrences of the same assignation that fall inside
                    // the window, so it is the total number of visits for that job in the period
                    // shown.
                    commande.CommandText += "(select count(id) from installationoccurence as o ";
                    // With a supplier filter, both counts only include occurrences that this
                    // supplier is attached to, so the total and the position are relative to that
                    // supplier's work.
                    if (idFs > 0)
                        commande.CommandText += "join installationoccurence_fs as occFs2 on occFs2.idoccurence = o.id and occFs2.idfournisseur = @idFs ";
                    commande.CommandText += "where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(@fin)";
                    commande.CommandText += ") AssMultiple, ";
                    // ordre counts the occurrences of the same assignation from the window start
                    // up to this row's date, inclusive, which gives the row's position. For visits
                    // on Monday, Wednesday and Friday, the Wednesday row gets AssMultiple 3 and
                    // ordre 2. Since only dates are compared, two visits on the same day share the
                    // same ordre.
                    commande.CommandText += "(select count(id) from installationoccurence as o ";
                    if (idFs > 0)
                        commande.CommandText += "join installationoccurence_fs as occFs2 on occFs2.idoccurence = o.id and occFs2.idfournisseur = @idFs ";
                    commande.CommandText += "where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(occ.date)";
                    commande.CommandText += ") ordre,";
                    // The delivery number comes from the delivery linked through
                    // idoccurence_livraison when there is one, else from the one linked through
                    // idoccurence, else it is empty.
                    commande.CommandText += "ifnull(l2.numero,ifnull(l.numero,'')),";
                    commande.CommandText += "ifnull(hc.couleur,''),";
                    commande.CommandText += "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),";
                    commande.CommandText += "c.adresse,c.ville,";
                    commande.CommandText += "occ.commentaire,";
                    commande.CommandText += "ins.disposition_materiel,";
                    // Replacing NULL with this literal keeps GetDateTime(21) from failing on a
                    // missing meeting date. The same literal is used in the constant table below,
                    // so both join shapes yield a readable date.
                    commande.CommandText += "ifnull(crv.date_rv,'1111-11-11') DateRendezVous,";
                    commande.CommandText += "ifnull(crv.lieu_rencontre,'')";
                    // h.lieu is the one column left nullable, which is why the reader checks
                    // IsDBNull(23) before using it.
                    commande.CommandText += ",h.lieu  ";
                    commande.CommandText += "from installationoccurence as occ ";
                    commande.CommandText += "join installationassignation as ins on ins.id = occ.idassignation ";
                    commande.CommandText += "join client_s as c on c.numero = ins.noclient ";
                    commande.CommandText += "left join usager as u on u.id = ins.idusagervendeur ";
                    // With no supplier or type filter, left joins keep occurrences that have no
                    // supplier at all, and their fsNom falls back to an empty string.
                    if (idFs <= 0 && !(lstTypesInstallateur.Count > 0))
                        commande.CommandText += "left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                    else
                    {
                        // With a filter, inner joins drop occurrences that have no matching
                        // supplier, and group_concat then names only the suppliers that matched.
                        commande.CommandText += "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                        if (idFs > 0)
                            commande.CommandText += "and occFs.idfournisseur = @idFs ";
                        commande.CommandText += "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                       
                        if (lstTypesInstallateur.Count > 0)
                        {
                            // The type ids go into the ON clause of the supplier join as one OR
                            // group. Ids 3 and 5 give "and (fs.idtype_fournisseur_service = 3 or
                            // fs.idtype_fournisseur_service = 5 )", so an occurrence is kept when
                            // at least one of its suppliers has a listed type.
                            commande.CommandText += "and (";
                            for (int i = 0; i < lstTypesInstallateur.Count; i++)
                            {
                                if (i > 0)
                                    commande.CommandText += "or fs.idtype_fournisseur_service = " + lstTypesInstallateur[i].Id.ToString() + " ";
                                else
                                    commande.CommandText += "fs.idtype_fournisseur_service = " + lstTypesInstallateur[i].Id.ToString() + " ";
                            }
                            commande.CommandText += ") ";
                        }
                    }
                    // Meeting notes are joined only when the CRM is active and the type is
                    // rendezvous. Otherwise a one-row constant table is joined on 1 = 1, so the
                    // crv columns still exist and every row gets the placeholder values.
                    if (Singleton.GetInstance.GetCrmActif && type == InstallationAssignation.Type.rendezvous)
                    {
                        commande.CommandText += " left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id ";
                    }
                    else
                    {
                        commande.CommandText += " join (select '1111-11-11' date_rv,'' lieu_rencontre) as crv on 1 = 1 ";
                    }
                    // This inner join drops any occurrence whose statut has no typeentite row. The
                    // status texts and colour in columns 5 to 7 come from it.
                    commande.CommandText += "join typeentite as ty on ty.id = occ.statut ";
                    commande.CommandText += "left join livraisons as l on l.idoccurence = occ.id ";
                    commande.CommandText += "left join livraisons as l2 on l2.idoccurence_livraison = occ.id ";
                    // The schedule chain is left-joined so that occurrences not placed on a
                    // schedule still appear, with an empty category colour and a NULL place.
                    commande.CommandText += "left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";
                    commande.CommandText += "left join transactions as t on t.reference = ins.NoReference ";
                    commande.CommandText += "where date(occ.date) >= date(@debut) and date(occ.date) <= date(@fin) and ins.type = @type ";
                    if (idClient > 0)
                        commande.CommandText += "and c.idclient = @idClient ";
                    if (idVendeur > 0)
                    {
                        // The vendor filter accepts the vendor and each team id of that vendor,
                        // compared against u.id. Vendor 12 with teams 40 and 41 gives "and (u.id =
                        // @idVendeur or u.id = 40 or u.id = 41 )".
                        commande.CommandText += "and (u.id = @idVendeur ";
                        foreach (Entites.Equipe equipe in lstEquipesDuVendeur)
                            commande.CommandText += string.Format("or u.id = {0} ", equipe.Id);
                        commande.CommandText += ") ";
                    }
                    // When afficherAnnule is false, occurrences are left out if their statut is
                    // either of the two typeentite ids that have type 7 with numero 5 or 6.
                    if (!afficherAnnule)
                        commande.CommandText += "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) ";
                    // Grouping by occ.id collapses the duplicate rows that several suppliers,
                    // deliveries or schedule links would produce, leaving one row per occurrence.
                    // CRM meetings are sorted by meeting date first; everything else by reference,
                    // then status.
                    if (Singleton.GetInstance.GetCrmActif && type == InstallationAssignation.Type.rendezvous)
                        commande.CommandText += "group by occ.id order by DateRendezVous,ins.noreference, occ.statut;";
                    else
                        commande.CommandText += "group by occ.id order by ins.noreference/* AssMultiple desc*/, occ.statut;";
                }
                else
                {
                    // The caller's idFs is overwritten by the user's own supplier id, and the
                    // joins below always filter on it.
                    commande.Parameters["@idFs"].Value = Auth.Usager.IdFournisseurService;

                    // The column layout matches the other branch. Here fsNom is the single matched
                    // supplier's nom_affichage, with no fallback to nom, and the two counts are
                    // not limited to that supplier.
                    commande.CommandText = "select ins.id, ifnull(fs.nom_affichage, '') as fsNom, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), coalesce(concat(u.prenom, ' ', u.nom), '???'), ins.noreference, ty.descriptionfr, ty.descriptionan, ty.couleur, occ.date, occ.id idOcc, occ.tempsreserve, occ.strtemps_reserve, ";
                    commande.CommandText += "(select count(id) from installationoccurence as o where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(@fin)) AssMultiple, ";
                    commande.CommandText += "(select count(id) from installationoccurence as o where o.idassignation = occ.idassignation and date(o.date) >= date(@debut) and date(o.date) <= date(occ.date)) ordre,";
                    commande.CommandText += "ifnull(l2.numero,ifnull(l.numero,'')),";
                    commande.CommandText += "ifnull(hc.couleur,''),";
                    commande.CommandText += "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),";
                    commande.CommandText += "c.adresse,c.ville,";
                    commande.CommandText += "occ.commentaire,";
                    commande.CommandText += "ins.disposition_materiel,";
                    commande.CommandText += "ifnull(crv.date_rv,'1111-11-11'),";
                    commande.CommandText += "ifnull(crv.lieu_rencontre,''),";
                    commande.CommandText += "h.lieu ";
                    commande.CommandText += "from installationoccurence as occ ";
                    commande.CommandText += "join installationassignation as ins on ins.id = occ.idassignation ";
                    commande.CommandText += "join client_s as c on c.numero = ins.noclient ";
                    commande.CommandText += "left join usager as u on u.id = ins.idusagervendeur ";
                    commande.CommandText += "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id ";
                    commande.CommandText += "and occFs.idfournisseur = @idFs ";
                    commande.CommandText += "join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur ";
                    commande.CommandText += "join typeentite as ty on ty.id = occ.statut ";
                    commande.CommandText += "left join livraisons as l on l.idoccurence = occ.id ";
                    commande.CommandText += "left join livraisons as l2 on l2.idoccurence_livraison = occ.id ";
                    commande.CommandText += "left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire left join horaire_categorie as hc on hc.idhoraire_categorie = h.idcategorie_horaire ";
                    commande.CommandText += "left join transactions as t on t.reference = ins.NoReference ";
                    // In this branch the meeting notes are always left-joined, with no CRM or type
                    // check. Occurrences without a note get the placeholder values through ifnull.
                    commande.CommandText += "left join client_s_note_rendezvous as crv on crv.idoccurence = occ.id ";
                    // Only the date window and the type filter apply here, on top of the supplier
                    // join.
                    commande.CommandText += "where date(occ.date) >= date(@debut) and date(occ.date) <= date(@fin) and ins.type = @type ";
                    commande.CommandText += "group by occ.id order by ins.noreference /*AssMultiple desc*/, occ.statut;";
                }

                // The reader has to be disposed before the connection can run another command, so
                // no other query may run on this command inside the loop.
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Semaine> liste = new List<Semaine>();
                while (lecteur.Read())
                {
                    // The status text comes from the English or French column, following the
                    // current interface language.
                    string sttDesc = Langue.IsAnglais() ? lecteur.GetString(6) : lecteur.GetString(5);
                    // The constructor arguments follow column indexes 0 to 18. The reference is
                    // read as an integer and turned into a string. A colour text such as "#FF0000"
                    // is parsed by ColorTranslator.FromHtml, and column 10 is cast to
                    // InstallationTemps.
                    Semaine assignation = new Semaine(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), lecteur.GetString(3), Convert.ToString(lecteur.GetInt32(4)), sttDesc, ColorTranslator.FromHtml(lecteur.GetString(7)), lecteur.GetDateTime(8), lecteur.GetInt32(9), (InstallationTemps)lecteur.GetInt16(10), lecteur.GetString(11), lecteur.GetInt32(12), lecteur.GetInt32(13), lecteur.GetString(14), lecteur.GetString(15), lecteur.GetString(16), lecteur.GetString(17),lecteur.GetString(18));
                    assignation.Commentaire = lecteur.GetString(19);
                    assignation.DispositionDuMateriel = (InstallationAssignation.DispositionMateriel)lecteur.GetInt16(20);
                    assignation.DateDebutRdv = lecteur.GetDateTime(21);
                    // The place is the meeting place from the rendezvous note when it is not
                    // blank, else the schedule's place when it is not NULL. Any non-blank place
                    // then replaces the ExpedieA value built from the ship-to columns, so the
                    // displayed destination becomes that place.
                    assignation.Lieu = lecteur.GetString(22);                   
                    if (string.IsNullOrWhiteSpace(assignation.Lieu) && !lecteur.IsDBNull(23))
                        assignation.Lieu = lecteur.GetString(23);
                    if (!string.IsNullOrWhiteSpace(assignation.Lieu))
                        assignation.ExpedieA = assignation.Lieu;
                    liste.Add(assignation);
                }
                lecteur.Dispose();
                // Clearing the parameters lets the caller reuse commande with the same parameter
                // names on a later call.
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Reads every category, including inactive ones. The mapping relies on the column
            /// order of select *: an int id, three strings, then a boolean. DescriptionMobile is
            /// picked from the estanglais argument, not from the interface language.
            /// </summary>
            public List<Entites.Horaire.HoraireCategorie> GetLstCategoriesHoraire(MySqlCommand commande, bool estanglais)
            {
                commande.CommandText = "select * from horaire_categorie";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Entites.Horaire.HoraireCategorie> liste = new List<Entites.Horaire.HoraireCategorie>();
                while (lecteur.Read())
                {
                    Entites.Horaire.HoraireCategorie categorie = new Entites.Horaire.HoraireCategorie(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), lecteur.GetString(3), lecteur.GetBoolean(4));
                    categorie.DescriptionMobile = estanglais ? categorie.DescriptionAn : categorie.DescriptionFr;
                    liste.Add(categorie);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Identical to GetLstCategoriesHoraire except that only rows with actif = 1 are read,
            /// so a change to the mapping has to be made in both methods.
            /// </summary>
            public List<Entites.Horaire.HoraireCategorie> GetLstCategoriesHoraireActif(MySqlCommand commande, bool estanglais)
            {
                commande.CommandText = "select * from horaire_categorie where actif = 1";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Entites.Horaire.HoraireCategorie> liste = new List<Entites.Horaire.HoraireCategorie>();
                while (lecteur.Read())
                {
                    Entites.Horaire.HoraireCategorie categorie = new Entites.Horaire.HoraireCategorie(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), lecteur.GetString(3), lecteur.GetBoolean(4));
                    categorie.DescriptionMobile = estanglais ? categorie.DescriptionAn : categorie.DescriptionFr;
                    liste.Add(categorie);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
        }
        #endregion
        #region ====== ShopifyAPI =====================================================================
        public partial class ShopifyAPI
        {
            /// <summary>
            /// These two helpers are created on the first read of their property and then reused
            /// for the lifetime of this ShopifyAPI instance.
            /// </summary>
            Solvaria solvaria;
            ZalsaRix ce;
            public ShopifyAPI() { }

            public Solvaria GetSolvaria
            {
                get
                {
                    // The return runs whether or not the if was taken, even though it shares the
                    // line.
                    if (solvaria == null)
                        solvaria = new Solvaria(); return solvaria;
                }
            }
            public ZalsaRix GetZalsaRix
            {
                get
                {
                    if (ce == null)
                        ce = new ZalsaRix(); return ce;
                }
            }
            #region ==== Methodes partagées ==============================================

            /// <summary>
            /// Returns the idtransactions of the transaction whose idcommande_en_ligne equals
            /// shopify_id, or 0 when none matches. When several match, the first row read is used,
            /// and without an order by which row that is is not fixed.
            /// </summary>
            public int GetIdtransactionParShopifyID(MySqlCommand commande, long shopify_id)
            {
                commande.Parameters.Add("@shopify_id", MySqlDbType.UInt64).Value = shopify_id;
                commande.CommandText = "select idtransactions from transactions where idcommande_en_ligne = @shopify_id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                int id = 0;
                if (lecteur.Read())
                    id = lecteur.GetInt32(0);
                lecteur.Dispose();
                commande.Parameters.Clear();
                return id;
            }



            /// <summary>
            /// Marks the online order of transac as scheduled, then sends the planned-delivery or
            /// pickup-ready email. An email goes out only when the state update returns true and
            /// the order has an email address. The delivery type picks the kind of email and the
            /// client's language picks French or English. In the path without store notifications,
            /// the client grouping or the logged-on database can send it to a dedicated helper.
            /// </summary>
            public void UpdateScheduledShopifyStatus(MySqlCommand commande, Livraisons liv, Transaction transac)
            {
                // This value is computed before the order is fetched and is passed only to the
                // planned-delivery emails.
                bool delivered = Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyDelivered(commande, transac.IdTransaction);
                // Reading .Value throws InvalidOperationException when the transaction has no
                // online order id. A null order means nothing is updated and no email is sent.
                var shopifyOrder = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(transac.IdCommandeEnLigne.Value, transac.BoutiqueDeLaCommandeEnLigne);

                if (shopifyOrder != null)
                {
                    // Find returns null when no branch number matches, and that null is passed on
                    // to the calls below as is.
                    Entites.Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(x => x.numero == transac.IdSuccursale);
                    bool isLocalPickup = false;
                    // Only a later pickup counts as local pickup; both delivery types and any
                    // other type give false.
                    if (liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                    {
                        isLocalPickup = true;
                    }

                    Parametre.ParametreEnLigne pel = new Parametre.ParametreEnLigne(null, null,true);
                    // When the store sends its own notifications, the notifying call gets pel and
                    // the pickup flag. Otherwise the plain OrderScheduled call is used. In both
                    // paths, emails depend on the call returning true.
                    if (pel.EnvoyerCourrielParBoutiqueEnLigne == true)
                    {
                        if (Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderScheduledNotifShopify(shopifyOrder.id, succursale, transac.BoutiqueDeLaCommandeEnLigne, isLocalPickup, pel))//order placed
                        {
                            // The order state has already been updated at this point; a blank
                            // email address only skips the email.
                            if (String.IsNullOrWhiteSpace(shopifyOrder.email))
                                return;
                            else
                            {
                                RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                                // Both delivery types get the planned-delivery email, which
                                // carries the delivered flag, and a later pickup gets the
                                // pickup-ready email. Any other delivery type gets no email.
                                // French clients get the French version and every other language
                                // value gets English.
                                if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                                {
                                    if (pel.CourrielLivraisonLocalePlanifiee == true)
                                    {

                                        if (client.LangueDuClient == Parametre.Langue.francais)
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeFr(commande, liv, transac, shopifyOrder, succursale, delivered);
                                        else
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeAn(commande, liv, transac, shopifyOrder, succursale, delivered);
                                    }
                                }
                                else if (liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                                {
                                    if (pel.CourrielCueillettePrete == true)
                                    {

                                        if (client.LangueDuClient == Parametre.Langue.francais)
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielCueillettePreteFr(commande, liv, transac, shopifyOrder, succursale);
                                        else
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielCueillettePreteAn(commande, liv, transac, shopifyOrder, succursale);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // In this path, the helper routing below takes precedence over the
                        // online-store email settings.
                        if (Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderScheduled(shopifyOrder.id, succursale, transac.BoutiqueDeLaCommandeEnLigne))//order placed
                        {
                            if (String.IsNullOrWhiteSpace(shopifyOrder.email))
                                return;
                            else
                            {
                                RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                                if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                                {
                                    Parametre.Configuration conf = new Parametre.Configuration(commande, null, null);
                                    if (client.LangueDuClient == Parametre.Langue.francais)
                                    {
                                        // For the solvaria grouping, its own emails are sent
                                        // without checking the scheduled-delivery setting. Other
                                        // groupings need CourrielLivraisonLocalePlanifiee to be
                                        // set.
                                        if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonPlanifierFr(commande, liv, transac, shopifyOrder, delivered);
                                        else
                                        {
                                            if (pel.CourrielLivraisonLocalePlanifiee == true)
                                                Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeFr(commande, liv, transac, shopifyOrder, succursale, delivered);
                                        }
                                    }
                                    else//en
                                    {
                                        // English clients follow the same rule: the grouping check
                                        // comes first, and the setting only gates the generic
                                        // email.
                                        if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonPlanifierAn(commande, liv, transac, shopifyOrder, delivered);
                                        else
                                        {
                                            if (pel.CourrielLivraisonLocalePlanifiee == true)
                                                Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeAn(commande, liv, transac, shopifyOrder, succursale, delivered);
                                        }
                                    }
                                }
                                else if (liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                                {
                                    Parametre.Configuration conf = new Parametre.Configuration(commande, null, null);
                                    if (client.LangueDuClient == Parametre.Langue.francais)
                                    {
                                        if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCueillettePreteFr(commande, liv, transac, shopifyOrder);
                                        else if (Util.DatabaseLoggedOn == "zalsarix" || Util.DatabaseLoggedOn == "zalsarix_stjerome")
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetZalsaRix.EnvoyerCourrielCueillettePreteFr(commande, liv, transac, shopifyOrder, pel.CourrielRegroupement);
                                        else
                                        {
                                            if (pel.CourrielCueillettePrete == true)
                                                Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielCueillettePreteFr(commande, liv, transac, shopifyOrder, succursale);
                                        }
                                    }
                                    else//en
                                    {
                                        if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCueillettePreteAn(commande, liv, transac, shopifyOrder);
                                        else if (Util.DatabaseLoggedOn == "zalsarix" || Util.DatabaseLoggedOn == "zalsarix_stjerome")
                                            Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetZalsaRix.EnvoyerCourrielCueillettePreteAn(commande, liv, transac, shopifyOrder, pel.CourrielRegroupement);
                                        else
                                        {
                                            if (pel.CourrielCueillettePrete == true)
                                                Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielCueillettePreteAn(commande, liv, transac, shopifyOrder, succursale);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }



            /// <summary>
            /// Marks the online order of transac as fulfilled and, on the non-notifying path, sends
            /// the completion email. Unlike UpdateScheduledShopifyStatus, the email address is
            /// checked before anything else, so an order without an email is not marked fulfilled
            /// by this method at all.
            /// </summary>
            public void UpdateFulfilledStatus(MySqlCommand commande, Livraisons liv, Transaction transac)
            {
                var shopifyOrder = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(transac.IdCommandeEnLigne.Value, transac.BoutiqueDeLaCommandeEnLigne);
                if (shopifyOrder != null)
                {
                    if (string.IsNullOrWhiteSpace(shopifyOrder.email))
                        return;
                    else
                    {
                        Entites.Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(x => x.numero == transac.IdSuccursale);
                        bool isLocalPickup = false;
                        if (liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                        {
                            isLocalPickup = true;
                        }

                        // Here the online-store settings are built from commande, whereas the
                        // scheduled method builds them with a different constructor.
                        Parametre.ParametreEnLigne pel = new Parametre.ParametreEnLigne(commande);

                        if (pel.EnvoyerCourrielParBoutiqueEnLigne == true)
                        {
                            // On the store-notification path the result is ignored and no email is
                            // sent from here.
                            Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderFulfilledNotifShopify(shopifyOrder, succursale, transac.BoutiqueDeLaCommandeEnLigne, isLocalPickup, pel);
                        }
                        else
                        {
                            // The completion email is considered only when OrderFulfilled returns
                            // true.
                            if (Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderFulfilled(shopifyOrder, succursale, transac.BoutiqueDeLaCommandeEnLigne))//order finished
                            {
                                if (String.IsNullOrWhiteSpace(shopifyOrder.email))
                                    return;
                                else
                                {
                                    RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                                    Parametre.Configuration conf = new Parametre.Configuration(null, null, true);
                                    if (client.LangueDuClient == Parametre.Langue.francais)
                                    {
                                        // For the solvaria grouping, the completion email does not
                                        // depend on the pickup and delivered settings.
                                        if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                            Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCompleteFr(liv, transac, shopifyOrder);
                                        else
                                        {
                                            // A later pickup needs CourrielCeuilletteRamasse, and
                                            // every other delivery type needs
                                            // CourrielLivraisonLocaleLivree. For example, a
                                            // delivery with CourrielLivraisonLocaleLivree false
                                            // sends nothing, even when the pickup setting is true.
                                            if ((isLocalPickup == true && pel.CourrielCeuilletteRamasse == true) || (isLocalPickup == false && pel.CourrielLivraisonLocaleLivree == true))
                                                Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielCompleteFr(commande, liv, transac, shopifyOrder, succursale);
                                        }
                                    }
                                    else
                                    {
                                        if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                            Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCompleteAn(liv, transac, shopifyOrder);
                                        else
                                        {
                                            // English clients follow the same rule: the grouping
                                            // check comes first, then the pickup or delivered
                                            // setting matching isLocalPickup.
                                            if ((isLocalPickup == true && pel.CourrielCeuilletteRamasse == true) || (isLocalPickup == false && pel.CourrielLivraisonLocaleLivree == true))
                                                Singleton.GetInstance.GetDatabase2.GetShopifyAPI.EnvoyerCourrielCompleteAn(commande, liv, transac, shopifyOrder, succursale);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
