/*
 * Builds one large MySQL query that returns the follow-up activities shown in the hub, then turns
 * each row into an Activite with a display colour. The filter arguments first decide which
 * parameters are bound. The same tests then decide which conditions are appended to a SQL string
 * made of two unioned halves: activities tied to a transaction, and activities without one (read
 * from notes when a user is given). An outer SELECT adds branch, reference, name and follow-up
 * count columns. The read loop depends on that column order and loads requisitions again to
 * recompute their status and colour.
 */
using MySqlConnector;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Entites
{
    /// <summary>
    /// La classe GetDatabase permet de gérer les données provenant de la base de données.
    /// Cette classe comprend toutes les méthodes qui permettent de manipuler les données
    /// provenant de la base de données
    /// </summary>
    public partial class GetDatabase
    {
        /// <summary>
        /// Classe/Region contenant toutes les fonctions de retour et validation des données
        /// pour la prise de rendez-vous.
        /// Région pour la lecture et lancement des requêtes sur la table CLIENT_S_NOTE et CLIENT_S_activite
        /// Correspond à la table client_s_note/client_s_activite de la base de donnée. C'est la où 
        /// sont gérées les notes/transactions et plus
        /// </summary>
        public partial class Client
        {
            /// <summary>
            /// Cette méthode permet d'extraire une liste d'activités pour le Hub.
            /// </summary>
            /// <param name="idUsager">L'usager de l'activité</param>
            /// <param name="noClient">Le client contenant l'activité</param>
            /// <param name="du">Le premier jour de recherche</param>
            /// <param name="au">Le dernier jour de recherche</param>
            /// <param name="selection">Le type de transaction</param>
            /// <param name="categorie">La catégorie de la note</param>
            /// <param name="statut">Statut de l'élément</param>
            /// <param name="idTransaction">Id de la transaction pour la requête.</param>
            /// <param name="typeActivite">Le type de l'activité à chercher.</param>
            /// <param name="complete">Si je veux aller chercher tout sauf les activitées complètes</param>
            /// <param name="idsucc">Id de la succursale pour filtrer.</param>
            /// <returns>Retourne une liste d'obets correspondant à des suivis de l'application</returns>
            public List<object> GetLstActiviteTransactionUpdateTemp(int idUsager, string noClient, DateTime du, DateTime au, VmListeTransactions.Selection selection, int categorie, int statut, int idTransaction, int typeActivite, bool complete, int idsucc, int usagercommande)
            {
                // Every filter is optional. A negative typeActivite, categorie or statut, a
                // non-positive idUsager, idTransaction, usagercommande or idsucc, a blank
                // noClient, or a DateTime.MinValue date leaves that filter off. Each parameter
                // bound below is matched by a condition appended further down, usually in both
                // halves of the union, so a filter has to be changed in every place that tests it.
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    // @type is used only by the transaction-type filter, which is added for
                    // soumission and bonDeVente.
                    if (selection == VmListeTransactions.Selection.soumission)
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;
                    else if (selection == VmListeTransactions.Selection.bonDeVente)
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 2;
                    else if (selection == VmListeTransactions.Selection.tous)
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 5;

                    /// Juste pour le hub. Je dois m'assurer que celui-ci n'a pas de param
                    if (typeActivite >= 0)
                    {
                        // typeActivite is tested with >= 0, so 0 is a real type to filter on and
                        // any negative value means every type.
                        cmd.Parameters.Add("@typeActivite", MySqlDbType.Int32).Value = typeActivite;
                    }
                    // Only the date part is compared with MinValue, so a default DateTime means no
                    // bound on that side. Any time of day in du or au is dropped before binding.
                    if (du.Date != DateTime.MinValue) cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue) cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    // Besides binding @idusager, a positive idUsager picks the note-based second
                    // half of the union further down instead of the dated stand-alone activities.
                    if (idUsager > 0) cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;
                    if (usagercommande > 0) cmd.Parameters.Add("@idusagercommande", MySqlDbType.Int32).Value = usagercommande;
                    if(!string.IsNullOrWhiteSpace(noClient))
                    {
                        // client_s_activite stores a numeric idclient, so the client number is
                        // first resolved through the client lookup. If no client is found, @client
                        // is not bound.
                        RENSATIX.Comptabilite.Client customer = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient);
                        if(customer != null)
                            cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = customer.IdClient;
                    }
                    cmd.Parameters.Add("@noNote", MySqlDbType.String).Value = "note";
                    // categorie and statut use >= 0 like typeActivite, so a value of 0 is a real
                    // filter.
                    if (categorie >= 0)
                    {
                        cmd.Parameters.Add("@categorie", MySqlDbType.Int16).Value = categorie;
                    }
                    if (statut >= 0)
                    {
                        cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = statut;
                    }
                    // idTransaction needs a positive value, because in this query an idtransaction
                    // of 0 marks an activity that has no transaction.
                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }
                    /*
                     * La table crm_parametres donne le nombre de jours pour les notes
                     * ce pour effectuer un contact.
                    */
                    CRM.ParametreCrm prm = Singleton.GetInstance.GetDatabase.GetCrm.GetParametre(null, null);
                    if (Auth.Usager.Id != prm.Idusager_Representant)
                    {
                        cmd.Parameters.Add("@personnel", MySqlDbType.Int32).Value = Auth.Usager.Id;
                    }
                    // These day counts come from the CRM parameters read above. @dateEchantillon
                    // is used by the sample filter. NbrJoursAffEnTransitReq and
                    // NbrJoursAffOuvertReq are read again from prm when requisition colours are
                    // computed in the loop.
                    cmd.Parameters.Add("@dateAppelService", MySqlDbType.Int32).Value = prm.NbrJoursDateRappelAppelService;
                    cmd.Parameters.Add("@dateEchantillon", MySqlDbType.Int32).Value = prm.NbrJoursDateEchantillon;
                    /// Gestion des dates pour les requisitions
                    cmd.Parameters.Add("@dateOuvert", MySqlDbType.Int32).Value = prm.NbrJoursAffOuvertReq;
                    cmd.Parameters.Add("@dateEncours", MySqlDbType.Int32).Value = prm.NbrJoursAffEnCoursReq;
                    cmd.Parameters.Add("@dateTransit", MySqlDbType.Int32).Value = prm.NbrJoursAffEnTransitReq;

                    /// Idusager du représentant des requisitions
                    cmd.Parameters.Add("@idUsagerRepresentant", MySqlDbType.Int32).Value = prm.Idusager_Representant;
                    // The two representative ids are equipes.id values. Users listed as idVendeur
                    // under them, or equal to them, get wider visibility of type 2 and type 4
                    // activities in the ownership clauses below.
                    cmd.Parameters.Add("@idUsagerRepresentant_req", MySqlDbType.Int32).Value = prm.Idusager_RepresentantRequisitions;
                    // @idsuccursale is always bound. When it is zero or less, the SQL sets
                    // Succursale to 0 and no HAVING on branch is appended.
                    cmd.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = idsucc;

                    // The activity and client type enums are bound as parameters and compared with
                    // type_activite and type_client. Elsewhere the SQL compares type_activite with
                    // bare numbers such as 1, 2, 3, 4 and 5.
                    cmd.Parameters.Add("@activiteGenerales", MySqlDbType.Int16).Value = Activite.TypeActivite.activiteGenerales;
                    cmd.Parameters.Add("@transaction", MySqlDbType.Int16).Value = Activite.TypeActivite.transaction;
                    cmd.Parameters.Add("@appelService", MySqlDbType.Int16).Value = Activite.TypeActivite.appelService;
                    cmd.Parameters.Add("@bonRetour", MySqlDbType.Int16).Value = Activite.TypeActivite.bonRetour;
                    cmd.Parameters.Add("@echantillon", MySqlDbType.Int16).Value = Activite.TypeActivite.echantillon;
                    cmd.Parameters.Add("@boncommande", MySqlDbType.Int16).Value = Activite.TypeActivite.boncommande;
                    cmd.Parameters.Add("@clientCompagnie", MySqlDbType.Int16).Value = TypeClient.compagnie;
                    // The outer SELECT wraps a union named selection and adds columns that the
                    // loop reads by index: 11 Succursale (the branch of the linked record, chosen
                    // by type, -1 for types with none, 0 when @idsuccursale is not positive), 12
                    // UsagerCommande, 13 ReferenceEntite ('N/A' when none), 14 TypeTransaction (-1
                    // if not a transaction), 15 Usager, 16 NomClient (company name or first and
                    // last name, '' with no client), 17 Fournisseur, and 18 the count of dated
                    // notes with statut 0 on the activity.
                    cmd.CommandText = "SELECT selection.idactivite, selection.idclient, selection.idtransaction, selection.categorie, selection.statut, selection.date_modification, selection.date_du,selection.type_activite,selection.idusager, selection.details_list,selection.id_note, " +
                        "if(@idsuccursale > 0, " +
                        "if(selection.type_activite = @transaction, (select t.idsuccursale from transactions as t where t.idtransactions = selection.idtransaction) , " +
                        "if(selection.type_activite = @appelService, (select ifnull(t.idsuccursale,0) from transactions as t join appelservice as ase on ase.Reference = t.reference where ase.id = selection.idtransaction) , " +
                        "if(selection.type_activite = @bonRetour, (select ifnull(t.idsuccursale,0) from transactions as t join requisitions as req on req.idtransaction = t.idtransactions where req.idrequisitions = selection.idtransaction)  ,  " +
                        "if(selection.type_activite = @echantillon, (select e.succursale from echantillons as e where e.idechantillons = selection.idtransaction) ,  " +
                        "if(selection.type_activite = @boncommande, (select com.IdSuccursale from commande as com where com.Id = selection.idtransaction) ,  " +
                        "-1))))) ,0) Succursale,if(selection.type_activite = @boncommande,(select com.Usager from commande as com where com.Id = selection.idtransaction),0) UsagerCommande," +
                        "if(selection.type_activite = @transaction, (select t.reference from transactions as t where t.idtransactions = selection.idtransaction) , " +
                        "if(selection.type_activite = @appelService, (select ase.Numero from appelservice as ase where ase.id = selection.idtransaction) , " +
                        "if(selection.type_activite = @bonRetour, (select req.numero from requisitions as req where req.idrequisitions = selection.idtransaction)  , " +
                        "if(selection.type_activite = @boncommande, (select com.NoCommande from commande as com where com.Id = selection.idtransaction) , " +
                        "'N/A')))) ReferenceEntite, " +
                        "if(selection.type_activite = @transaction, (select t.type_transaction from transactions as t where t.idtransactions = selection.idtransaction) , -1) TypeTransaction," +
                        "concat(utilisateur.prenom, ' ', utilisateur.nom) Usager," +
                        "if(customer.idclient is null,'',if(customer.type_client = @clientCompagnie,ifnull(customer.nom, ''),concat(ifnull(customer.prenom, ''), ' ', ifnull(customer.nom, '')))) NomClient, " +
                        "if(selection.type_activite = @boncommande, (select com.Fournisseur from commande as com where com.Id = selection.idtransaction) , " +
                        "if(selection.type_activite = @bonRetour, (select fourn.nom from requisitions as req join fournisseur_s as fourn on fourn.idfournisseur = req.idfournisseur where req.idrequisitions = selection.idtransaction),'') ) Fournisseur," +
                        "(select count(note.idclient_note) from client_s_note as note where note.idactivite = selection.idactivite and note.date_note is not null and note.statut = 0) NbrSuivisEnCours " +
                        "FROM (SELECT ac.* FROM " +
                        " (select * from (" +
                        "   select a4.* from client_s_activite as a4 join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate " +
                        " from client_s_activite as a1 where a1.date_du = date(curdate()) and a1.categorie != 1 group by a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction " +
                        " union all " +
                        " select a4.* from client_s_activite as a4 join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate " +
                        " from client_s_activite as a1 where a1.date_du < curdate() and a1.categorie != 1 " +
                        " group by a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction union all " +
                        " select a4.* from client_s_activite as a4 join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate" +
                        " from client_s_activite as a1 where a1.date_du > curdate() and a1.categorie != 1 group by a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction " +
                        " union all" +
                        " select a4.*from client_s_activite as a4 join (select a1.idtransaction IdTransaction2, MAX(a1.date_modification) MaxDateModif" +
                        " from client_s_activite as a1 where a1.statut = 3 and a1.categorie != 1 group by a1.idtransaction,a1.type_activite) as temp on temp.MaxDateModif = a4.date_modification and temp.IdTransaction2 = a4.idtransaction" +
                        " union all " +
                        " select a2.* from client_s_activite as a2 join (select a3.idtransaction IdTransaction2 ,MAX(a3.date_modification) MaxDateModif from client_s_activite as a3 " +
                        " where a3.date_du is null and a3.statut != 3 and a3.categorie != 1 group by a3.idtransaction) as temp on temp.MaxDateModif = a2.date_modification and temp.IdTransaction2 = a2.idtransaction)as sel group by sel.idtransaction, sel.type_activite " +
                        " ) as ac " +
                        " where ac.idtransaction != 0 ";

                    /// Juste pour soumission et bons de vente
                    if (selection == VmListeTransactions.Selection.soumission || selection == VmListeTransactions.Selection.bonDeVente)
                    {
                        // The first half, written above, takes client_s_activite rows with a
                        // transaction and categorie != 1. For each transaction and type it offers
                        // the earliest row due today, the earliest overdue, the earliest upcoming,
                        // the latest row with statut 3 and the latest undated row, then keeps one
                        // row per pair. This filter requires a type 1 row to point at a
                        // transaction whose type_transaction equals @type. Other types test 0,
                        // which passes only if that subquery returns 0.
                        cmd.CommandText += "and if(ac.type_activite = 1,ac.idtransaction,0) in (select t.idtransactions from transactions as t where t.type_transaction = @type) ";
                    }
                    /// A afficher tous sauf completes
                    if (complete)
                    {
                        // When complete is true, rows with statut 5 or 0 are removed from the
                        // first half. The same two conditions are appended again for the second
                        // half.
                        cmd.CommandText += "and ac.statut != 5 ";
                        cmd.CommandText += "and ac.statut != 0 ";
                    }
                    // Each condition here is guarded by the same test that bound its parameter
                    // above. All of them narrow only the first half, which is still open before
                    // the union.
                    if (typeActivite >= 0)
                    {
                        cmd.CommandText += "and ac.type_activite = @typeActivite ";
                    }
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and ac.idclient = @client ";
                    }
                    if (categorie >= 0)
                    {
                        cmd.CommandText += "and ac.categorie = @categorie ";
                    }
                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and ac.idtransaction = @idTransac ";
                    }
                    if (statut >= 0)
                    {
                        cmd.CommandText += "and ac.statut = @statut ";
                    }
                    /// Je met une condition si mon element n'a pas de date de du alors je prend la date de modification
                    if (du.Date != DateTime.MinValue)
                    {
                        // du and au only restrict rows that have no due date and, in this half,
                        // are not type 4. Those rows are compared on the day of date_modification.
                        // Example: with du on the 10th, an undated type 1 row modified on the 8th
                        // is dropped, while a row due on the 1st stays whatever the bounds are.
                        cmd.CommandText += "and if(ac.date_du is null and ac.type_activite != 4, date(ac.date_modification) >= date(@du),1=1) ";
                    }
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and  if(ac.date_du is null and ac.type_activite != 4, date(ac.date_modification) <= date(@au),1=1 )  ";
                    }
                    // This ownership clause and the next two apply one rule, each for a different
                    // type: 2 here, 4 next, 5 last. If @idusager belongs to that type's
                    // representative set (the team for 2 and 4, usager_groupe idGroupe 1 for 5),
                    // rows of that type pass for any owner. Any other row must be owned by
                    // @idusager or by an equipes.id whose idVendeur is @idusager. The three
                    // clauses are ANDed, so each one also exempts the types granted by the other
                    // two.
                    cmd.CommandText += "and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant ), " +
                                               "if(@idusager > 0 and @idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant ),if(ac.type_activite != 2  and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req),ac.type_activite != 4,1=1) AND if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1),ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID),1=1),ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID)),if(@idusager > 0 and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req),ac.type_activite != 4,1=1) " +
                                               "AND if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1), ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID),1=1)) ";
                    // Same rule for type 4. The exemption comes from being
                    // @idUsagerRepresentant_req or a vendeur in its team, and the type 2 and type
                    // 5 exemptions are carried along so this clause does not block them.
                    cmd.CommandText += "and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req ), " +
                                               "if(@idusager > 0  and @idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req ),if(ac.type_activite != 4  and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1) AND if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1) ,ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID),1=1),ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID)),if(@idusager > 0 and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1) " +
                                               "AND if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1), ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID),1=1)) ";
                    // Same rule for type 5, granted to users in usager_groupe with idGroupe 1.
                    // Worked case: user 7 is only in the representative team. A type 2 row owned
                    // by user 9 passes all three clauses. A type 1 row owned by 9 passes only if
                    // equipes has id 9 with idVendeur 7.
                    cmd.CommandText += "and if(@idusager in (select idusager from usager_groupe where idGroupe = 1)," +
                                             "IF(@idusager > 0 AND @idusager in (select idusager from usager_groupe where idGroupe = 1), " +
                                             "IF(ac.type_activite != 5 AND IF(@idusager IN (SELECT idVendeur FROM equipes WHERE id = @idUsagerRepresentant_req UNION ALL SELECT @idUsagerRepresentant_req), ac.type_activite != 4 , 1 = 1) AND if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1), ac.idusager IN (SELECT id FROM equipes WHERE idVendeur = @idusager UNION ALL SELECT @idusager AS ID), 1 = 1), ac.idusager IN (SELECT id FROM equipes WHERE idVendeur = @idusager UNION ALL SELECT @idusager AS ID)), " +
                                             "IF(@idusager > 0 AND IF(@idusager IN (SELECT idVendeur FROM equipes WHERE id = @idUsagerRepresentant_req UNION ALL SELECT @idUsagerRepresentant_req), ac.type_activite != 4, 1 = 1) AND if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1), ac.idusager IN (SELECT id FROM equipes WHERE idVendeur = @idusager UNION ALL select @idusager AS ID), 1 = 1)) ";

                    // Type 3 rows must point at a sample whose sortie date plus @dateEchantillon
                    // days is today or earlier, and which has a detail with retour '0001-01-01'.
                    // Other types test 0, which the added "select 0" always lets through. Example:
                    // with 7 days, a sample out for 10 days is shown and one out for 3 days is
                    // hidden.
                    cmd.CommandText += "and if(ac.type_activite = 3,ac.idtransaction,0) in (SELECT e.idechantillons from echantillons as e join echantillons_detail as ed on ed.idechantillons = e.idechantillons where date_add(e.sortie, interval @dateEchantillon day) <= curdate() and ed.retour = '0001-01-01' group by e.idechantillons union select 0 as Id) ";

                    // The second half covers activities with idtransaction = 0. With a user it
                    // lists their pending notes; without one it lists dated stand-alone
                    // activities.
                    if (idUsager > 0)
                    {
                        // Note rows come from client_s_note with statut 0 and categorie_note != 1:
                        // the notes dated today plus the earliest past and earliest future note
                        // per activity. The owner is idusager_destination when positive. Note
                        // columns stand in for activity columns (categorie_note as categorie,
                        // statut_note as statut, date_note as date_du, note as details_list,
                        // idclient_note as id_note). Only activities without a transaction are
                        // used. Activities of categorie other than 3 collapse to one row per
                        // client, while categorie 3 keeps distinct notes.
                        cmd.CommandText +=
                "union all select ac.idactivite, ac.idclient, ac.idtransaction, n1.categorie_note categorie, n1.statut_note statut, ac.date_modification, n1.date_note date_du, ac.type_activite, n1.idusager, n1.note details_list, n1.idclient_note " +
                            "FROM (SELECT sel.* FROM (SELECT a4.idactivite, a4.statut_note, a4.date_note, a4.note, IF(a4.idusager_destination > 0, a4.idusager_destination, a4.idusager) idusager, a4.categorie_note, a4.idclient_note FROM client_s_note AS a4 JOIN (SELECT DISTINCT a1.idactivite, act.idtransaction, act.idclient, a1.date_note FROM client_s_note AS a1 JOIN client_s_activite AS act ON act.idactivite = a1.idactivite WHERE a1.date_note = DATE(CURDATE()) AND a1.categorie_note != 1 AND a1.statut = 0 /*AND IF(a1.categorie_note = 3, 1 = 1, IF(a1.idusager_destination > 0, a1.idusager_destination = @idusager, a1.idusager = @idusager))*/) AS temp ON temp.idactivite = a4.idactivite AND temp.date_note = a4.date_note AND a4.categorie_note != 1 AND a4.statut = 0 /*AND IF(a4.categorie_note = 3, 1 = 1, IF(a4.idusager_destination > 0, a4.idusager_destination = @idusager, a4.idusager = @idusager))*/ " +
                            "UNION ALL SELECT a4.idactivite, a4.statut_note, a4.date_note, a4.note, IF(a4.idusager_destination > 0, a4.idusager_destination, a4.idusager) idusager, a4.categorie_note, a4.idclient_note FROM client_s_note AS a4 JOIN (SELECT a1.idactivite, act.idtransaction, act.idclient, MIN(a1.date_note) MinDate FROM client_s_note AS a1 JOIN client_s_activite AS act ON act.idactivite = a1.idactivite WHERE a1.date_note < DATE(CURDATE()) AND a1.categorie_note != 1 AND a1.statut = 0 /*AND IF(a1.categorie_note = 3, 1 = 1, IF(a1.idusager_destination > 0, a1.idusager_destination = @idusager, a1.idusager = @idusager))*/ GROUP BY IF(a1.categorie_note != 3, a1.idactivite, a1.idactivite) , IF(a1.categorie_note != 3, a1.idactivite, a1.date_note) ORDER BY a1.date_note) AS temp ON temp.idactivite = a4.idactivite AND temp.MinDate = a4.date_note AND a4.categorie_note != 1 AND a4.statut = 0 /*AND IF(a4.categorie_note = 3, 1 = 1, IF(a4.idusager_destination > 0, a4.idusager_destination = @idusager, a4.idusager = @idusager))*/ " +
                            "UNION ALL SELECT a4.idactivite, a4.statut_note, a4.date_note, a4.note, IF(a4.idusager_destination > 0, a4.idusager_destination, a4.idusager) idusager, a4.categorie_note, a4.idclient_note FROM client_s_note AS a4 JOIN (SELECT a1.idactivite, act.idtransaction, act.idclient, MIN(a1.date_note) MinDate FROM client_s_note AS a1 JOIN client_s_activite AS act ON act.idactivite = a1.idactivite WHERE a1.date_note > DATE(CURDATE()) AND a1.categorie_note != 1 AND a1.statut = 0 /*AND IF(a1.categorie_note = 3, 1 = 1, IF(a1.idusager_destination > 0, a1.idusager_destination = @idusager, a1.idusager = @idusager))*/ GROUP BY IF(a1.categorie_note != 3, a1.idactivite, a1.idactivite) , IF(a1.categorie_note != 3, a1.idactivite, a1.date_note) ORDER BY a1.date_note) AS temp ON temp.idactivite = a4.idactivite AND temp.MinDate = a4.date_note AND a4.categorie_note != 1 AND a4.statut = 0 /*AND IF(a4.categorie_note = 3, 1 = 1, IF(a4.idusager_destination > 0, a4.idusager_destination = @idusager, a4.idusager = @idusager))*/) AS sel JOIN client_s_activite AS a ON a.idactivite = sel.idactivite WHERE sel.date_note IS NOT NULL AND a.idtransaction = 0 GROUP BY IF(a.categorie != 3, a.idclient, sel.idactivite) , IF(a.categorie != 3, a.idclient, sel.statut_note) , IF(a.categorie != 3, a.idclient, sel.idusager) , IF(a.categorie != 3, a.idclient, sel.note) , IF(a.categorie != 3, a.idclient, sel.categorie_note) , IF(a.categorie != 3, a.idclient, sel.date_note)) AS n1 JOIN client_s_activite AS ac ON ac.idactivite = n1.idactivite " +
                            " ";
                    }
                    else
                    {
                        // Without a user, this half reuses the first half's selection of earliest
                        // and latest rows, grouped also by idclient. It keeps only activities with
                        // no transaction that have a due date, so undated stand-alone activities
                        // never appear.
                        cmd.CommandText +=
            "union all SELECT ac.idactivite, ac.idclient, ac.idtransaction, ac.categorie, ac.statut, ac.date_modification, ac.date_du,ac.type_activite, ac.idusager,ac.details_list,ac.id_note " +
                        "FROM (select * from (   select a4.* from client_s_activite as a4 join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate  from client_s_activite as a1 where a1.date_du = date(curdate()) and a1.categorie != 1  group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction  union all  select a4.* from client_s_activite as a4 join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate  from client_s_activite as a1 where a1.date_du < curdate() and a1.categorie != 1  group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction union all  select a4.* from client_s_activite as a4 join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate from client_s_activite as a1 where a1.date_du > curdate() and a1.categorie != 1 group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction  union all select a4.*from client_s_activite as a4 join (select a1.idtransaction IdTransaction2, MAX(a1.date_modification) MaxDateModif from client_s_activite as a1 where a1.statut = 3 and a1.categorie != 1 group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MaxDateModif = a4.date_modification and temp.IdTransaction2 = a4.idtransaction )as sel group by sel.idclient,sel.idtransaction, sel.type_activite ) as ac " +
                        "where ac.idtransaction = 0 and ac.date_du is not null ";
                    }

                    /// Juste pour soumission et bons de vente
                    if (selection == VmListeTransactions.Selection.tous || selection == VmListeTransactions.Selection.bonDeVente)
                    {
                        // 0 > 1 is always false, so for tous and bonDeVente the second half
                        // returns no rows and only transaction-linked activities remain.
                        cmd.CommandText += "and 0 > 1 ";
                    }
                    /// A afficher tous sauf completes
                    if (complete)
                    {
                        // The complete condition is repeated here because the first half's copy
                        // does not reach past the union all.
                        cmd.CommandText += "and ac.statut != 5 ";
                        cmd.CommandText += "and ac.statut != 0 ";
                    }
                    // For note rows, ownership is checked on the note owner. For categorie_note 3
                    // it is instead the IdUsagerVendeur of the installation assignment reached
                    // through client_s_note_rendezvous and its occurrence. Either way it must be
                    // @idusager or an equipes.id whose idVendeur is @idusager.
                    if (idUsager > 0)
                        cmd.CommandText += "and if(n1.categorie_note = 3,(select ass.IdUsagerVendeur from installationassignation as ass join installationoccurence as occ join client_s_note_rendezvous as rv on  rv.idoccurence = occ.Id and occ.IdAssignation = ass.Id where rv.idnote_rendezvous = n1.idclient_note limit 1 ) ,n1.idusager ) " +
                                               " in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";
                    // Same optional filters as in the first half. In the note branch, ac is the
                    // activity joined to the note, so categorie and statut test the activity's own
                    // columns, not the note values that are returned.
                    if (typeActivite >= 0)
                    {
                        cmd.CommandText += "and ac.type_activite = @typeActivite ";
                    }
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and ac.idclient = @client ";
                    }
                    if (categorie >= 0)
                    {
                        cmd.CommandText += "and ac.categorie = @categorie ";
                    }
                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and ac.idtransaction = @idTransac ";
                    }
                    if (statut >= 0)
                    {
                        cmd.CommandText += "and ac.statut = @statut ";
                    }
                    /// Je met une condition si mon element n'a pas de date de du alors je prend la date de modification
                    if (du.Date != DateTime.MinValue)
                    {
                        // Unlike the first half there is no type 4 exception. In the note branch
                        // the test is on the activity's date_du, not on the note date.
                        cmd.CommandText += "and if(ac.date_du is null, date(ac.date_modification) >= date(@du),1=1) ";
                    }
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and  if(ac.date_du is null , date(ac.date_modification) <= date(@au),1=1 )  ";
                    }

                    // This closes the union. The inner join to usager drops rows whose idusager
                    // has no user, and the left join keeps rows without a client. Grouping by
                    // idactivite leaves one row per activity, even when both halves produced it.
                    cmd.CommandText += ") as selection join usager as utilisateur on selection.idusager = utilisateur.id left join client_s as customer on customer.idclient = selection.idclient group by selection.idactivite ";
                    // Rows of types that have no branch get Succursale -1 and pass any branch
                    // filter.
                    if(idsucc > 0)
                        cmd.CommandText += " having Succursale = @idsuccursale or Succursale = -1 ";
                    if (usagercommande > 0)
                    {
                        // The usagercommande test joins the existing HAVING with "and" when idsucc
                        // added one, and otherwise starts the HAVING itself. It only limits bon de
                        // commande rows, comparing the commande's Usager.
                        cmd.CommandText += idsucc > 0 ? " and if(selection.type_activite = @boncommande,UsagerCommande = @idusagercommande,1=1) " : " having if(selection.type_activite = @boncommande,UsagerCommande = @idusagercommande,1=1) ";
                    }
                    // In a descending MySQL sort, NULL due dates come after all dated rows.
                    cmd.CommandText += " order by selection.date_du desc";
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<object> lstActivte = new List<object>();
                    while (rdr.Read())
                    {
                        // Column 2 (idtransaction) is passed before column 1 (idclient), following
                        // the constructor's order. The short columns are cast straight into the
                        // category, status and type enums.
                        var thisClient = new Activite(rdr.GetInt32(0), rdr.GetInt32(2), rdr.GetInt32(1), (Activite.Category)rdr.GetInt16(3),
                                            (Activite.Status)rdr.GetInt16(4), (Activite.TypeActivite)rdr.GetInt16(7), rdr.GetDateTime(5), rdr.GetInt32(8));
                        // DateDu is only set when column 6 is not NULL. For note rows it holds the
                        // note date.
                        if (!rdr.IsDBNull(6))
                        {
                            thisClient.DateDu = rdr.GetDateTime(6);
                        }
                        thisClient.Details_note = rdr.GetString(9).Trim();
                        // For note rows, IdNote receives idclient_note.
                        thisClient.IdNote = rdr.GetInt32(10);
                        thisClient.ReferenceTransaction = rdr.GetString(13);

                        // -1 is the SQL's marker for a row that is not a transaction, and
                        // TypeTransaction is then left unset.
                        int typeTransaction = rdr.GetInt16(14);
                        if (typeTransaction != -1) thisClient.TypeTransaction = Transaction.TypeTransactionToString((Transaction.TypeDeTransaction)typeTransaction);
                        thisClient.Usager = rdr.GetString(15);
                        // For a bon de commande the displayed name is the commande's supplier, " /
                        // ", then the client name. If the supplier is NULL, only the client name
                        // is shown.
                        if (thisClient.TypeAct == Activite.TypeActivite.boncommande)
                        {
                            if(!rdr.IsDBNull(17))
                            {   
                                thisClient.NomClient = rdr.GetString(17) + " / " + rdr.GetString(16);
                            }
                            else
                            {
                                thisClient.NomClient = rdr.GetString(16);
                            }
                        }
                        else
                        {
                            thisClient.NomClient = rdr.GetString(16);
                        }

                        // Couleur codes as assigned below: 1 today, 2 overdue, 3 future, 4
                        // complete or no date. For rows that are not requisitions, prioritaire
                        // always gives 1. Otherwise a due date of today gives 1 and a past one
                        // gives 2, unless the status is complete or annule. Any other dated row
                        // gives 3 and an undated row gives 4.
                        thisClient.NbrSuivisNonCompletes = rdr.GetInt32(18);
                        // si c une requisiiton, (encours, couleur en fonction du nombre de jours en cours )  (transit, couleur en fonction du nombre de jours par transit) (ouvert, couleures en fonction des param, complete = pas de couleur)
                        if (thisClient.TypeAct == Activite.TypeActivite.bonRetour)
                        {
                            // For bonRetour rows the SQL treats idtransaction as
                            // requisitions.idrequisitions. The requisition is loaded here so its
                            // own status replaces the activity's statut, and its dates drive the
                            // colour.
                            var req = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(thisClient.IdTypeActivite, null);
                            // Column 17 holds the supplier name for bonRetour, so it replaces the
                            // client name.
                            thisClient.NomClient = rdr.GetString(17); /// Fourisseur
                            // The colour chain below has no braces. Each inner if chain ends in
                            // its own else, so the next outer else pairs with the status test.
                            // Removing an inner else would attach the outer else to the wrong if.
                            // An en-cours requisition is coloured from DateEnCours alone.
                            if (req.StatutDeLaRequisition == Requisitions.Statut.encours) thisClient.Statut = Activite.Status.enCours;
                            else if (req.StatutDeLaRequisition == Requisitions.Statut.enTransit) thisClient.Statut = Activite.Status.entransit;
                            else if (req.StatutDeLaRequisition == Requisitions.Statut.ouvert) thisClient.Statut = Activite.Status.ouvert;
                            else thisClient.Statut = Activite.Status.complete;

                            // en cours
                            if (req.StatutDeLaRequisition == Requisitions.Statut.encours)
                                if (req.DateEnCours.Date > DateTime.Now.Date) /// date plus grande qu'aujourd'hui
                                    thisClient.Couleur = 3;
                                else if (req.DateEnCours.Date == DateTime.Now.Date) /// aujourd'hui
                                    thisClient.Couleur = 1;
                                else /// dépassé
                                    thisClient.Couleur = 2;

                            else if (req.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                                if (thisClient.DateDu == null && req.DateEnTransit.AddDays(prm.NbrJoursAffEnTransitReq).Date == DateTime.Now.Date) /// jours en transit aujourd'hui
                                    thisClient.Couleur = 1;
                                else if (thisClient.DateDu == null && req.DateEnTransit.AddDays(prm.NbrJoursAffEnTransitReq).Date < DateTime.Now.Date) /// dépassé
                                    thisClient.Couleur = 2;
                                else if (thisClient.DateDu == null)   /// plus grand qu'aujourd'hui
                                    thisClient.Couleur = 3;
                                else
                                {
                                    // Without a due date, a requisition in transit is due
                                    // DateEnTransit plus NbrJoursAffEnTransitReq. Example: sent 5
                                    // days ago with 3 days allowed, it was due 2 days ago, so
                                    // Couleur is 2. An open requisition uses DateOuverture plus
                                    // NbrJoursAffOuvertReq in the same way.
                                    if (thisClient.DateDu == DateTime.Now.Date) /// jours en transit aujourd'hui
                                        thisClient.Couleur = 1;
                                    else if (thisClient.DateDu < DateTime.Now.Date)/// Dépassé
                                        thisClient.Couleur = 2;
                                    else if (thisClient.DateDu > DateTime.Now.Date)/// plus grand qu'aujourd'hui
                                        thisClient.Couleur = 3;
                                }   

                            //ouverte
                            else if (req.StatutDeLaRequisition == Requisitions.Statut.ouvert)
                                if (req.DateOuverture.AddDays(prm.NbrJoursAffOuvertReq).Date > DateTime.Now.Date) // plus grand que aujourd'hui
                                    thisClient.Couleur = 3;
                                else if (req.DateOuverture.AddDays(prm.NbrJoursAffOuvertReq).Date == DateTime.Now.Date) /// date correspond
                                    thisClient.Couleur = 1;
                                else
                                    thisClient.Couleur = 2;

                            else /// complete
                                thisClient.Couleur = 4;

                        }
                        else
                        if (thisClient.Statut == Activite.Status.prioritaire)  /// seulement pour les prioritaires, avertissement spécial
                            thisClient.Couleur = 1;
                        else if (thisClient.DateDu != null && thisClient.DateDu.Value.Date == DateTime.Now.Date && thisClient.Statut != Activite.Status.complete && thisClient.Statut != Activite.Status.annule) /// aujourd'hui
                            thisClient.Couleur = 1;
                        else if (thisClient.DateDu != null && thisClient.DateDu.Value.Date < DateTime.Now.Date && thisClient.Statut != Activite.Status.complete && thisClient.Statut != Activite.Status.annule)
                            thisClient.Couleur = 2;
                        else if (thisClient.DateDu != null)
                            thisClient.Couleur = 3; /// date future ou activité terminée
                        else
                            thisClient.Couleur = 4; /// si pas de date, ni note ni rien 

                        // Every row read is added, so the list follows the SQL order by due date.
                        lstActivte.Add(thisClient);
                    }
                    // Closing and clearing happen only after the reader loop ends normally.
                    maConnexion.MySqlCommande.Connection.Close();
                    // Clearing empties maConnexion.MySqlCommande, the same object as cmd, of this
                    // call's parameters.
                    cmd.Parameters.Clear();
                    return lstActivte;
                }
            }
        }
        
    }
}
