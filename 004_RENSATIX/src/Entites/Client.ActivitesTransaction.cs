/*
 * Builds and runs one large MySQL query that lists client activities, then turns each row into an
 * Activite with a display colour code. The query is a UNION ALL of two branches. The first holds
 * activities linked to a transaction or other entity (idtransaction not 0). The second holds
 * either pending notes for the given user or, when no user is given, standalone activities. Both
 * branches get the same optional filters, and an outer query adds the user name, client name,
 * reference, supplier and branch before grouping and sorting. Optional filters are switched off by
 * sentinel values (negative, non-positive, blank or DateTime.MinValue). After reading, rows of the
 * two requisition activity types are reloaded through the same open command, and their status or
 * colour is recomputed from requisition dates and CRM day counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENSATIX.Comptabilite;
using MySqlConnector;
using Dapper;
using System.Windows.Forms;
using Activite = RENSATIX.Comptabilite.Client.Activite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            /// <summary>
            /// Returns the activity rows as Object items, each an Activite, ordered by date_du
            /// descending. Negative typeActivite, categorie or statut, non-positive idTransaction,
            /// idsucc or usagercommande, a blank noClient, and a du or au equal to
            /// DateTime.MinValue each leave that filter out. A non-positive idUsager also switches
            /// the second UNION branch from notes to standalone activities. The current Auth.Usager
            /// and the CRM parameters shape the result too, so two users calling with the same
            /// arguments can get different lists.
            /// </summary>
            public List<Object> GetLstActiviteTransactionUpdate(int idUsager, string noClient,
                DateTime du, DateTime au, VirtualMode.VmListeTransactions.Selection selection, 
                int categorie, int statut, int idTransaction, int typeActivite, bool complete, int idsucc, int usagercommande)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    // The connection is opened once here and stays open for the group lookup, the
                    // main reader and the requisition lookups that reuse this command after the
                    // reader is disposed.
                    command.Connection.Open();
                    // True when the current user belongs to the appelService notification group;
                    // it decides below whether @idUsagerRepresentant is the user's own id or 0.
                    bool aAutorisationAppelServiceVoirTout = Singleton.GetInstance.GetDatabase2.GetUsager.UsagerEstDansGroupeNotification(command, Entites.Notification.GroupNotification.appelService, Auth.Usager.Id);
                    // @type is read only by the SQL appended for soumission or bonDeVente; tous
                    // binds 0 and other selections bind nothing.
                    if (selection == VirtualMode.VmListeTransactions.Selection.soumission)
                        command.Parameters.Add("@type", MySqlDbType.Int16).Value = (Int32)Transaction.TypeDeTransaction.soumission;
                    else if (selection == VirtualMode.VmListeTransactions.Selection.bonDeVente)
                        command.Parameters.Add("@type", MySqlDbType.Int16).Value = (Int32)Transaction.TypeDeTransaction.bonDeVente;
                    else if (selection == VirtualMode.VmListeTransactions.Selection.tous)
                        command.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;

                    // A negative typeActivite means any type; the matching SQL condition is
                    // appended to both UNION branches further down.
                    if (typeActivite >= 0)
                    {
                        command.Parameters.Add("@typeActivite", MySqlDbType.Int32).Value = typeActivite;
                    }

                    // Only the date part is bound, and passing default(DateTime) for du or au
                    // leaves that bound out. Both bounds test date_modification, and only on rows
                    // whose date_du is null.
                    if (du.Date != DateTime.MinValue)
                        command.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue)
                        command.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    // @idusager is read by the team filters and, when positive, selects the note
                    // branch of the UNION.
                    if (idUsager > 0)
                        command.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    // @idusagercommande is read only by the HAVING condition built near the end,
                    // for rows of the boncommande type.
                    if (usagercommande > 0)
                        command.Parameters.Add("@idusagercommande", MySqlDbType.Int32).Value = usagercommande;

                    // The client number is resolved to its id here because the SQL filters on
                    // ac.idclient; the parameter is bound only when a client is found.
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        Comptabilite.Client w = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (w != null)
                            command.Parameters.Add("@client", MySqlDbType.Int32).Value = w.IdClient;
                    }

                    command.Parameters.Add("@noNote", MySqlDbType.String).Value = "note";

                    // categorie and statut treat any negative value as no filter, so 0 remains a
                    // valid code to filter on.
                    if (categorie >= 0)
                    {
                        command.Parameters.Add("@categorie", MySqlDbType.Int16).Value = categorie;
                    }

                    if (statut >= 0)
                    {
                        command.Parameters.Add("@statut", MySqlDbType.Int16).Value = statut;
                    }

                    // Only a positive id narrows both branches to one linked entity.
                    if (idTransaction > 0)
                    {
                        command.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    // CRM settings supply the representative user ids and the day counts used both
                    // as query parameters and in the colour rules after reading.
                    CRM.ParametreCrm crm = Singleton.GetInstance.GetDatabase.GetCrm.GetParametre(null, null, true);
                    if (Auth.Usager.Id != crm.Idusager_Representant)
                    {
                        command.Parameters.Add("@personnel", MySqlDbType.Int32).Value = Auth.Usager.Id;
                    }

                    // @dateEchantillon is the day count in the echantillons filter appended below;
                    // the requisition day counts are also read straight from crm when colouring
                    // requisition rows.
                    command.Parameters.Add("@dateAppelService", MySqlDbType.Int32).Value = crm.NbrJoursDateRappelAppelService;
                    command.Parameters.Add("@dateEchantillon", MySqlDbType.Int32).Value = crm.NbrJoursDateEchantillon;
                    command.Parameters.Add("@dateOuvert", MySqlDbType.Int32).Value = crm.NbrJoursAffOuvertReq;
                    command.Parameters.Add("@dateEncours", MySqlDbType.Int32).Value = crm.NbrJoursAffEnCoursReq;
                    command.Parameters.Add("@dateTransit", MySqlDbType.Int32).Value = crm.NbrJoursAffEnTransitReq;
                    // With the appelService group flag set, the user's own id becomes the
                    // representative id, so the team filters count the user as part of that
                    // representative's team; otherwise 0 is bound.
                    command.Parameters.Add("@idUsagerRepresentant", MySqlDbType.Int32).Value = aAutorisationAppelServiceVoirTout == true ? Auth.Usager.Id : 0;
                    // The requisition representative comes straight from the CRM settings, unlike
                    // @idUsagerRepresentant, which depends on the current user's group membership.
                    command.Parameters.Add("@idUsagerRepresentant_req", MySqlDbType.Int32).Value = crm.Idusager_RepresentantRequisitions;
                    // Always bound: when this is 0 or less, the Succursale expression returns 0
                    // without looking anything up.
                    command.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = idsucc;
                    // These enum values are bound so the select list can compare type_activite
                    // with them when picking the table that supplies Succursale, UsagerCommande,
                    // ReferenceEntite, TypeTransaction and Fournisseur for each row.
                    command.Parameters.Add("@activiteGenerales", MySqlDbType.Int16).Value = Comptabilite.Client.Activite.TypeActivite.activiteGenerales;
                    command.Parameters.Add("@transaction", MySqlDbType.Int16).Value = Comptabilite.Client.Activite.TypeActivite.transaction;
                    command.Parameters.Add("@appelService", MySqlDbType.Int16).Value = Comptabilite.Client.Activite.TypeActivite.appelService;
                    command.Parameters.Add("@bonRetour", MySqlDbType.Int16).Value = Comptabilite.Client.Activite.TypeActivite.bonRetour;
                    command.Parameters.Add("@bonRetourClient", MySqlDbType.Int16).Value = Comptabilite.Client.Activite.TypeActivite.bonRetourClient;
                    command.Parameters.Add("@echantillon", MySqlDbType.Int16).Value = Comptabilite.Client.Activite.TypeActivite.echantillon;
                    command.Parameters.Add("@boncommande", MySqlDbType.Int16).Value = Comptabilite.Client.Activite.TypeActivite.boncommande;
                    // Used by NomClient. Company clients show only nom, others show prenom and
                    // nom, and rows with no matching client_s row get an empty string.
                    command.Parameters.Add("@clientCompagnie", MySqlDbType.Int16).Value = Comptabilite.Client.TypeClient.compagnie;


                    // The outer select adds lookups per row. Succursale is the linked entity's
                    // branch, -1 for types with no lookup and 0 when @idsuccursale is not
                    // positive; ReferenceEntite falls back to 'N/A' and TypeTransaction to -1. For
                    // each idtransaction and type_activite, the first branch takes the row due
                    // today, the earliest overdue, the earliest upcoming, the latest modified with
                    // statut 3 and the latest modified undated row without statut 3. It never
                    // takes categorie 1, groups to one row per pair and keeps idtransaction other
                    // than 0.
                    command.CommandText =
@"SELECT selection.idactivite, selection.idclient, selection.idtransaction, selection.categorie, selection.statut, selection.date_modification, 
selection.date_du,selection.type_activite,selection.idusager, selection.details_list,selection.id_note, 
if(@idsuccursale > 0, if(selection.type_activite = @transaction, (select t.idsuccursale from transactions as t where t.idtransactions = selection.idtransaction) , if(selection.type_activite = @appelService, (select ifnull(t.idsuccursale,0) from transactions as t join appelservice as ase on ase.Reference = t.reference where ase.id = selection.idtransaction) , if(selection.type_activite = @bonRetour, (select ifnull(t.idsuccursale,0) from transactions as t join requisitions as req on req.idtransaction = t.idtransactions where req.idrequisitions = selection.idtransaction)  ,  if(selection.type_activite = @echantillon, (select e.succursale from echantillons as e where e.idechantillons = selection.idtransaction) ,  if(selection.type_activite = @boncommande, (select com.IdSuccursale from commande as com where com.Id = selection.idtransaction) ,  if(selection.type_activite = @bonRetourClient,(SELECT IFNULL(t.idsuccursale, 0) FROM transactions AS t JOIN requisition_fournisseur AS req ON req.idtransaction = t.idtransactions WHERE req.idrequisition_fournisseur = selection.idtransaction),-1)))))) ,0) Succursale, 
if(selection.type_activite = @boncommande,(select com.Usager from commande as com where com.Id = selection.idtransaction),0) UsagerCommande,
if(selection.type_activite = @transaction, (select t.reference from transactions as t where t.idtransactions = selection.idtransaction) , if(selection.type_activite = @appelService, (select ase.Numero from appelservice as ase where ase.id = selection.idtransaction) , if(selection.type_activite = @bonRetour, (select req.numero from requisitions as req where req.idrequisitions = selection.idtransaction)  , if(selection.type_activite = @boncommande, (select com.NoCommande from commande as com where com.Id = selection.idtransaction) ,  if(selection.type_activite = @bonRetourClient, (select req.numero from requisition_fournisseur as req where req.idrequisition_fournisseur = selection.idtransaction),'N/A'))))) ReferenceEntite, 
if(selection.type_activite = @transaction, (select t.type_transaction from transactions as t where t.idtransactions = selection.idtransaction) , -1) TypeTransaction,
concat(utilisateur.prenom, ' ', utilisateur.nom) Usager,
if(customer.idclient is null,'',if(customer.type_client = @clientCompagnie,ifnull(customer.nom, ''),concat(ifnull(customer.prenom, ''), ' ', ifnull(customer.nom, '')))) NomClient, 
if(selection.type_activite = @boncommande, (select com.Fournisseur from commande as com where com.Id = selection.idtransaction) ,  if(selection.type_activite = @bonRetour, (select fourn.nom from requisitions as req join fournisseur_s as fourn on fourn.idfournisseur = req.idfournisseur where req.idrequisitions = selection.idtransaction),'') ) Fournisseur,
(select count(note.idclient_note) from client_s_note as note where note.idactivite = selection.idactivite and note.date_note is not null and note.statut = 0) NbrSuivisEnCours,
selection.idusager_destination
FROM
(SELECT ac.*,0 idusager_destination FROM 
(select * from (
  select a4.* from client_s_activite as a4 
  join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate 
  from client_s_activite as a1 where a1.date_du = date(curdate()) and a1.categorie != 1 group by a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction 
 union all 
  select a4.* from client_s_activite as a4 
  join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate 
  from client_s_activite as a1 where a1.date_du < curdate() and a1.categorie != 1 
  group by a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction union all 
 select a4.* from client_s_activite as a4 
 join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate
 from client_s_activite as a1 where a1.date_du > curdate() and a1.categorie != 1
 group by a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction 
 union all
          select a4.*
          from client_s_activite as a4 
          join (select a1.idtransaction IdTransaction2, MAX(a1.date_modification) MaxDateModif
          from client_s_activite as a1
          where a1.statut = 3 and a1.categorie != 1 group by a1.idtransaction,a1.type_activite) as temp on temp.MaxDateModif = a4.date_modification and temp.IdTransaction2 = a4.idtransaction
		  union all
          select a2.*
          from client_s_activite as a2 
          join (select a3.idtransaction IdTransaction2 ,MAX(a3.date_modification) MaxDateModif
          from client_s_activite as a3 
          where a3.date_du is null and a3.statut != 3 and a3.categorie != 1
          group by a3.idtransaction) as temp on temp.MaxDateModif = a2.date_modification and temp.IdTransaction2 = a2.idtransaction)as sel
group by sel.idtransaction, sel.type_activite
) as ac 
 where ac.idtransaction != 0 ";

                    // First branch only: type_activite 1 rows must point at a transaction of the
                    // requested @type, and rows of other types are compared as 0 against that id
                    // list.
                    if (selection == VirtualMode.VmListeTransactions.Selection.soumission || selection == VirtualMode.VmListeTransactions.Selection.bonDeVente)
                    {
                        command.CommandText += "and if(ac.type_activite = 1,ac.idtransaction,0) in (select t.idtransactions from transactions as t where t.type_transaction = @type) ";
                    }
                    // complete hides status codes 5 and 0 in the first branch; the second branch
                    // gets its own version further down.
                    if (complete)
                    {
                        command.CommandText += "and ac.statut != 5 ";
						command.CommandText += "and ac.statut != 0 ";
                    }

                    // The filters from here to the date bounds are repeated after the second
                    // branch, because each UNION ALL member keeps its own WHERE clause.
                    if (typeActivite >= 0)
                    {
                        command.CommandText += "and ac.type_activite = @typeActivite ";
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        command.CommandText += "and ac.idclient = @client ";
                    }

                    if (categorie >= 0)
                    {
                        command.CommandText += "and ac.categorie = @categorie ";
                    }

                    if (idTransaction > 0)
                    {
                        command.CommandText += "and ac.idtransaction = @idTransac ";
                    }

                    if (statut >= 0)
                    {
                        command.CommandText += "and ac.statut = @statut ";
                    }

                    if (du.Date != DateTime.MinValue)
                    {
                        // The bounds apply only to undated rows whose type is not 4, using
                        // date_modification; dated rows and type 4 rows pass through the 1=1
                        // fallback. Example: an undated type 1 row modified two days before @du is
                        // dropped, while the same row with a date_du is kept.
                        command.CommandText += "and if(ac.date_du is null and ac.type_activite != 4, date(ac.date_modification) >= date(@du),1=1) ";
                    }
                    if (au.Date != DateTime.MinValue)
                    {
                        command.CommandText += "and  if(ac.date_du is null and ac.type_activite != 4, date(ac.date_modification) <= date(@au),1=1 )  ";
                    }

                    // The three filters below are built alike and ANDed together. Each limits rows
                    // to owners equal to @idusager or to ids in equipes with idVendeur =
                    // @idusager. A type 2 row skips that owner check when @idusager is in the
                    // @idUsagerRepresentant team, a type 4 row when in the
                    // @idUsagerRepresentant_req team, and a type 5 row when in usager_groupe group
                    // 1. A team here is the idVendeur values of equipes rows with that id, plus
                    // the id itself. This copy branches on the first team.
                    command.CommandText +=
"and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant ), " +
" if(@idusager > 0 and @idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant )," +
" if(ac.type_activite != 2  " +
" and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req)," +
" ac.type_activite != 4,1=1) " +
"AND if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1), " +
" ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID)" +
",1=1),ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID)),if(@idusager > 0 and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req),ac.type_activite != 4,1=1) AND if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1), ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ,1=1)) ";

                    // Same rule, arranged around the @idUsagerRepresentant_req team. Since all
                    // three copies agree, a row is limited to the user's owners unless its type is
                    // exempted by the user's membership.
                    command.CommandText +=
@"and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req ), 
 if(@idusager > 0  and @idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant_req union select @idUsagerRepresentant_req ),
 if(ac.type_activite != 4  and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1)
 AND if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1) ,
 ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID)
 ,1=1),ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID)),
 if(@idusager > 0 and if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1) AND 
 if(@idusager in (select idusager from usager_groupe where idGroupe = 1), ac.type_activite != 5,1=1), 
 ac.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID)
 ,1=1)) ";


                    // Same rule a third time, arranged around membership of usager_groupe group 1.
                    command.CommandText +=
@"and if(@idusager in (select idusager from usager_groupe where idGroupe = 1),IF(@idusager > 0 AND @idusager in (select idusager from usager_groupe where idGroupe = 1), IF(ac.type_activite != 5 AND IF(@idusager IN (SELECT idVendeur FROM equipes WHERE id = @idUsagerRepresentant_req UNION ALL SELECT @idUsagerRepresentant_req), ac.type_activite != 4 , 1 = 1) AND if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1), ac.idusager IN (SELECT id FROM equipes WHERE idVendeur = @idusager UNION ALL SELECT @idusager AS ID), 1 = 1), ac.idusager IN (SELECT id FROM equipes WHERE idVendeur = @idusager UNION ALL SELECT @idusager AS ID)), IF(@idusager > 0 AND IF(@idusager IN (SELECT idVendeur FROM equipes WHERE id = @idUsagerRepresentant_req UNION ALL SELECT @idUsagerRepresentant_req), ac.type_activite != 4, 1 = 1) AND if(@idusager in  (SELECT  idVendeur FROM equipes where id = @idUsagerRepresentant union select @idUsagerRepresentant),ac.type_activite != 2,1=1), ac.idusager IN (SELECT id FROM equipes WHERE idVendeur = @idusager UNION ALL select @idusager AS ID), 1 = 1)) ";

                    // Rows of type 3 stay only when idtransaction is an echantillons id whose
                    // sortie plus @dateEchantillon days is today or earlier and that has a detail
                    // row with retour '0001-01-01'. Other types map to 0, which the added select 0
                    // lets through. Example: with @dateEchantillon 7, a sortie ten days ago gives
                    // three days ago and the row stays; a sortie five days ago gives two days
                    // ahead and the row is dropped.
                    command.CommandText +=
"and if(ac.type_activite = 3,ac.idtransaction,0) in " +
"(SELECT e.idechantillons from echantillons as e join echantillons_detail as ed on ed.idechantillons = e.idechantillons where date_add(e.sortie, interval @dateEchantillon day) <= curdate() and ed.retour = '0001-01-01' group by e.idechantillons union select 0 as Id) ";

                    if (idUsager > 0)
                    {
                        // With a positive idUsager, the second branch lists follow-up notes from
                        // client_s_note as activity-shaped rows. Per activity it takes notes with
                        // statut 0 dated today, the earliest overdue and the earliest upcoming
                        // ones, plus notes whose idusager_destination is @idusager with
                        // statut_note 0. categorie_note 1 is never taken, and categorie_note 3
                        // notes skip the author or destination match. The note's category, status,
                        // date, text, id and user (destination when positive) fill the activity
                        // columns. Notes with no destination user are kept only on activities with
                        // idtransaction 0.
                        command.CommandText +=
"UNION ALL " +
"SELECT ac.idactivite, ac.idclient, ac.idtransaction, n1.categorie_note categorie, n1.statut_note statut, ac.date_modification, " +
"n1.date_note date_du, ac.type_activite, n1.idusager, n1.note details_list, n1.idclient_note, n1.idusager_destination " +
"FROM " +
"(SELECT sel.* " +
"FROM (SELECT a4.idactivite, a4.statut_note, a4.date_note, a4.note, IF(a4.idusager_destination> 0, a4.idusager_destination, a4.idusager) idusager, a4.categorie_note, a4.idclient_note, a4.idusager_destination   " +
"FROM client_s_note AS a4  " +
"  JOIN (SELECT DISTINCT a1.idactivite, act.idtransaction, act.idclient, a1.date_note FROM client_s_note AS a1  " +
"  JOIN client_s_activite AS act ON act.idactivite = a1.idactivite " +
"  WHERE (a1.date_note = DATE(CURDATE()) AND a1.categorie_note != 1 AND a1.statut = 0 AND IF(a1.categorie_note = 3, 1 = 1, IF(a1.idusager_destination > 0, a1.idusager_destination = @idusager, a1.idusager = @idusager)))" +
"  or (a1.idusager_destination > 0 and a1.idusager_destination = @idusager and a1.categorie_note != 1 and a1.statut_note = 0)) AS temp " +
"  ON temp.idactivite = a4.idactivite AND (temp.date_note = a4.date_note or (temp.date_note is null and a4.date_note is null)) AND a4.categorie_note != 1  AND (a4.statut = 0 or (a4.idusager_destination > 0 and a4.idusager_destination = @idusager and a4.categorie_note != 1 and a4.statut_note = 0)) " +
"  AND IF(a4.categorie_note = 3, 1 = 1, IF(a4.idusager_destination > 0, a4.idusager_destination = @idusager , a4.idusager = @idusager)) " +
"UNION ALL " +
"SELECT a4.idactivite, a4.statut_note, a4.date_note, a4.note, IF(a4.idusager_destination> 0, a4.idusager_destination, a4.idusager) idusager, a4.categorie_note, a4.idclient_note, a4.idusager_destination " +
"FROM client_s_note AS a4  " +
"  JOIN (SELECT a1.idactivite, act.idtransaction, act.idclient, MIN(a1.date_note) MinDate FROM client_s_note AS a1  " +
"  JOIN client_s_activite AS act ON act.idactivite = a1.idactivite " +
"  WHERE a1.date_note < DATE(CURDATE()) AND a1.categorie_note != 1 AND a1.statut = 0 AND IF(a1.categorie_note = 3, 1 = 1, IF(a1.idusager_destination > 0, a1.idusager_destination = @idusager, a1.idusager = @idusager)) " +
"  GROUP BY IF(a1.categorie_note != 3, a1.idactivite, a1.idactivite) , IF(a1.categorie_note != 3, a1.idactivite, a1.date_note)  ORDER BY a1.date_note) AS temp " +
"  ON temp.idactivite = a4.idactivite  AND temp.MinDate = a4.date_note  AND a4.categorie_note != 1  AND a4.statut = 0 " +
"  AND IF(a4.categorie_note = 3, 1 = 1, IF(a4.idusager_destination > 0, a4.idusager_destination = @idusager, a4.idusager = @idusager)) " +
"UNION ALL " +
"SELECT a4.idactivite, a4.statut_note, a4.date_note, a4.note, IF(a4.idusager_destination > 0, a4.idusager_destination, a4.idusager) idusager, a4.categorie_note, a4.idclient_note, a4.idusager_destination " +
"FROM client_s_note AS a4  " +
"  JOIN (SELECT a1.idactivite, act.idtransaction, act.idclient, MIN(a1.date_note) MinDate FROM client_s_note AS a1  " +
"  JOIN client_s_activite AS act ON act.idactivite = a1.idactivite " +
"  WHERE a1.date_note > DATE(CURDATE()) AND a1.categorie_note != 1 AND a1.statut = 0 AND IF(a1.categorie_note = 3, 1 = 1, IF(a1.idusager_destination > 0, a1.idusager_destination = @idusager, a1.idusager = @idusager)) " +
"  GROUP BY IF(a1.categorie_note != 3, a1.idactivite, a1.idactivite) , IF(a1.categorie_note != 3, a1.idactivite, a1.date_note)  ORDER BY a1.date_note) AS temp " +
"  ON temp.idactivite = a4.idactivite  AND temp.MinDate = a4.date_note  AND a4.categorie_note != 1  AND a4.statut = 0 " +
"  AND IF(a4.categorie_note = 3, 1 = 1, IF(a4.idusager_destination > 0, a4.idusager_destination = @idusager, a4.idusager = @idusager)) " +
") AS sel JOIN client_s_activite AS a ON a.idactivite = sel.idactivite  " +
" WHERE (sel.date_note IS NOT NULL or (sel.idusager_destination > 0 and sel.idusager_destination = @idusager and sel.categorie_note != 1 and sel.statut_note = 0)) AND IF(sel.idusager_destination = 0, a.idtransaction = 0, 1 = 1)  " +
"GROUP BY IF(a.idtransaction > 0, a.idtransaction, 1 = 1) , IF(a.idtransaction > 0, a.type_activite, 1 = 1) ,  " +
"IF(a.categorie != 3, a.idclient, sel.idactivite) , IF(a.categorie != 3, a.idclient, sel.statut_note) ,  " +
"IF(a.categorie != 3, a.idclient, sel.idusager) , IF(a.categorie != 3, a.idclient, sel.note) , IF(a.categorie != 3, a.idclient, sel.categorie_note) , IF(a.categorie != 3, a.idclient, sel.date_note) ,  " +
"IF(a.idtransaction = 0, sel.idusager, 1 = 1) " +
") AS n1 JOIN client_s_activite AS ac ON ac.idactivite = n1.idactivite  ";
                    }
                    else
                    {
                        // Without a positive idUsager, the second branch lists activities with
                        // idtransaction 0 and a date_du. They are picked like the first branch
                        // (due today, earliest overdue, earliest upcoming, latest modified with
                        // statut 3), but grouped by idclient too, so rows of different clients,
                        // which all share idtransaction 0, stay apart.
                        command.CommandText +=
@"union all
SELECT ac.idactivite, ac.idclient, ac.idtransaction, ac.categorie, ac.statut, ac.date_modification, 
ac.date_du,ac.type_activite, ac.idusager,ac.details_list,ac.id_note,0 idusager_destination
FROM 
(select * from (
select a4.* from client_s_activite as a4 
join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate 
from client_s_activite as a1 where a1.date_du = date(curdate()) and a1.categorie != 1 
group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction 
union all 
select a4.* from client_s_activite as a4 
join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate 
from client_s_activite as a1 where a1.date_du < curdate() and a1.categorie != 1 
group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction union all 
select a4.* from client_s_activite as a4 
join (select a1.idtransaction IdTransaction2 ,min(a1.date_du) MinDate
from client_s_activite as a1 where a1.date_du > curdate() and a1.categorie != 1
group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MinDate = a4.date_du and temp.IdTransaction2 = a4.idtransaction 
 union all
 select a4.*
 from client_s_activite as a4 
 join (select a1.idtransaction IdTransaction2, MAX(a1.date_modification) MaxDateModif
 from client_s_activite as a1
 where a1.statut = 3 and a1.categorie != 1 group by a1.idclient,a1.idtransaction,a1.type_activite) as temp on temp.MaxDateModif = a4.date_modification and temp.IdTransaction2 = a4.idtransaction
)as sel
group by sel.idclient,sel.idtransaction, sel.type_activite
) as ac 
 where ac.idtransaction = 0 and ac.date_du is not null ";

                    }

                    // 0 > 1 is always false, so for soumission or bonDeVente the second branch
                    // contributes nothing and only transaction-linked rows remain.
                    if (selection == VirtualMode.VmListeTransactions.Selection.soumission || selection == VirtualMode.VmListeTransactions.Selection.bonDeVente)
                    {
                        command.CommandText += "and 0 > 1 ";
                    }

                    // In the note branch ac is the parent activity, so its statut is tested. Notes
                    // addressed to @idusager with statut_note 0 and categorie_note other than 1
                    // are still kept on activities with status 5 or 0.
                    if (complete)
                    {
                        if (idUsager > 0)
                        {
                            command.CommandText += "and (ac.statut != 5 or (n1.idusager_destination > 0 and n1.idusager_destination = @idusager and n1.categorie_note != 1 and n1.statut_note = 0)) ";
                            command.CommandText += "and (ac.statut != 0 or (n1.idusager_destination > 0 and n1.idusager_destination = @idusager and n1.categorie_note != 1 and n1.statut_note = 0))";
                        }
                        else
                        {
                            command.CommandText += "and ac.statut != 5 ";
                            command.CommandText += "and ac.statut != 0 ";
                        }
                    }
                    // Note owner check. A categorie_note 3 note is attributed to the
                    // IdUsagerVendeur of the installation assignation reached through its
                    // rendezvous; any other note goes to its destination user if set, otherwise to
                    // its author. That id must be @idusager or one listed in equipes with
                    // idVendeur = @idusager.
                    if (idUsager > 0)
                        command.CommandText += "and if(n1.categorie_note = 3,(select ass.IdUsagerVendeur from installationassignation as ass join installationoccurence as occ join client_s_note_rendezvous as rv on  rv.idoccurence = occ.Id and occ.IdAssignation = ass.Id where rv.idnote_rendezvous = n1.idclient_note limit 1 ) ,if(n1.idusager_destination > 0,n1.idusager_destination,n1.idusager) )  in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    // Second copies of the earlier filters, now on the second branch's ac; in the
                    // note branch they test the parent activity's categorie and statut, not the
                    // note's.
                    if (typeActivite >= 0)
                    {
                        command.CommandText += "and ac.type_activite = @typeActivite ";
                    }

                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        command.CommandText += "and ac.idclient = @client ";
                    }

                    if (categorie >= 0)
                    {
                        command.CommandText += "and ac.categorie = @categorie ";
                    }

                    if (idTransaction > 0)
                    {
                        command.CommandText += "and ac.idtransaction = @idTransac ";
                    }

                    if (statut >= 0)
                    {
                        command.CommandText += "and ac.statut = @statut ";
                    }

                    if (du.Date != DateTime.MinValue)
                    {
                        // Unlike the first branch, undated rows of type 4 are bounded here too.
                        command.CommandText += "and if(ac.date_du is null, date(ac.date_modification) >= date(@du),1=1) ";
                    }
                    if (au.Date != DateTime.MinValue)
                    {
                        command.CommandText += "and  if(ac.date_du is null , date(ac.date_modification) <= date(@au),1=1 )  ";
                    }

                    // Closes the UNION. The inner join drops rows whose idusager has no usager
                    // row, the left join keeps rows without a client_s match, and grouping on
                    // idactivite makes each activity appear once.
                    command.CommandText += " order by idusager_destination desc) as selection join usager as utilisateur on selection.idusager = utilisateur.id  left join client_s as customer on customer.idclient = selection.idclient group by selection.idactivite ";

                    // Rows of types with no branch lookup carry Succursale -1 and are kept for any
                    // branch.
                    if (idsucc > 0)
                        command.CommandText += " having Succursale = @idsuccursale or Succursale = -1 ";

                    if (usagercommande > 0)
                    {
                        // If the branch HAVING was added, this condition is ANDed to it; otherwise
                        // it opens the HAVING. boncommande rows stay only when the commande's
                        // Usager or the row's destination user equals usagercommande, and other
                        // types pass.
                        command.CommandText += idsucc > 0 ? " and if(selection.type_activite = @boncommande,UsagerCommande = @idusagercommande or selection.idusager_destination = @idusagercommande,1=1) " : " having if(selection.type_activite = @boncommande,UsagerCommande = @idusagercommande or selection.idusager_destination = @idusagercommande,1=1) ";
                    }

                    // The final order puts the newest date_du first; MySQL places NULL dates last
                    // in a descending sort.
                    command.CommandText += " order by selection.date_du desc";

                    // Column positions used below: 0 idactivite, 1 idclient, 2 idtransaction, 3
                    // categorie, 4 statut, 5 date_modification, 6 date_du, 7 type_activite, 8
                    // idusager, 9 details_list, 10 id_note, 13 ReferenceEntite, 14
                    // TypeTransaction, 15 Usager, 16 NomClient, 17 Fournisseur, 18
                    // NbrSuivisEnCours and 19 idusager_destination. Columns 11 and 12 serve only
                    // the HAVING clause.
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Object> lstNotifications = new List<object>();
                    while (reader.Read())
                    {
                        // The constructor takes column 2 before column 1, so the transaction id
                        // precedes the client id; the category, status and type codes are cast
                        // from Int16 to the Activite enums.
                        Activite e1 = new Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Activite.Category)reader.GetInt16(3), (Activite.Status)reader.GetInt16(4), (Activite.TypeActivite)reader.GetInt16(7), reader.GetDateTime(5),
                            reader.GetInt32(8));

                        // DateDu stays unset for undated rows, which sends them to the destination
                        // or colour 4 case below.
                        if (!reader.IsDBNull(6))
                        {
                            e1.DateDu = reader.GetDateTime(6);
                        }

                        e1.Details_note = reader.GetString(9).Trim();
                        // In the note branch, column 10 is the note's idclient_note, so IdNote
                        // identifies the note rather than the activity.
                        e1.IdNote = reader.GetInt32(10);
                        e1.ReferenceTransaction = reader.GetString(13);
                        // The SQL yields -1 for rows that are not of the transaction activity
                        // type, and those leave TypeTransaction unset.
                        Int32 nbr = reader.GetInt16(14);

                        if (nbr != -1)
                            e1.TypeTransaction = Transaction.TypeTransactionToString((Transaction.TypeDeTransaction)nbr);
                        e1.Usager = reader.GetString(15);
                        // boncommande rows show the supplier before the client name; supplier F
                        // and client C give "F / C", and a NULL supplier leaves just the client
                        // name.
                        if (e1.TypeAct == Activite.TypeActivite.boncommande)
                        {
                            if (!reader.IsDBNull(17))
                            {
                                e1.NomClient = reader.GetString(17) + " / " + reader.GetString(16);
                            }
                            else
                            { 
                                e1.NomClient = reader.GetString(16);
                            }
                        }
                        else
                            e1.NomClient = reader.GetString(16);
                        // Count of the activity's notes that have a date_note and statut 0.
                        e1.NbrSuivisNonCompletes = reader.GetInt32(18);
                        // 0 in the first branch and for notes without a destination user.
                        Int32 idUsagerDestination = reader.GetInt32(19);
                        e1.IdUsager_Destination = idUsagerDestination;

                        // bonRetour rows show the supplier in NomClient and get their status and
                        // colour from the requisition pass after the reader closes.
                        if (e1.TypeAct == Activite.TypeActivite.bonRetour)
                        {
                            e1.NomClient = reader.GetString(17);
                        }
                        else
                        {
                            // Couleur codes: 1 for prioritaire or due today, 2 for overdue, 3 for
                            // due later or finished, 4 for undated. Complete and cancelled rows
                            // never get 1 or 2 from the date tests, so a complete row due
                            // yesterday gets 3.
                            if (e1.Statut == Activite.Status.prioritaire)
                            {
                                e1.Couleur = 1;
                            }
                            else
                            {
                                if (e1.DateDu is DateTime)
                                {
                                    if (e1.DateDu.Value.Date == DateTime.Now.Date && e1.Statut != Activite.Status.complete && e1.Statut != Activite.Status.annule)
                                    {
                                        e1.Couleur = 1;
                                    }
                                    else if (e1.DateDu.Value.Date < DateTime.Now.Date && e1.Statut != Activite.Status.complete && e1.Statut != Activite.Status.annule)
                                    {
                                        e1.Couleur = 2;
                                    }
                                    else
                                    {
                                        e1.Couleur = 3;
                                    }
                                }
                                else if (idUsagerDestination > 0 && idUsagerDestination == idUsager && e1.Statut == Activite.Status.nonSpecifie)
                                {
                                    // An undated row addressed to the caller's idUsager with
                                    // status nonSpecifie is flagged like a row due today.
                                    e1.Couleur = 1;
                                }
                                else
                                {
                                    e1.Couleur = 4;
                                }
                            }
                        }
                        lstNotifications.Add(e1);
                    }

                    // The reader must be disposed before the same command and connection run the
                    // requisition lookups, because a MySQL connection cannot run another command
                    // while a reader is open.
                    reader.Dispose();
                    // Second pass for bonRetour rows, with IdTypeActivite passed as the
                    // requisition id. A row whose requisition is not found keeps the status read
                    // from SQL and the Couleur it was created with.
                    foreach (Activite a1 in lstNotifications.FindAll(o => ((Activite)o).TypeAct == Activite.TypeActivite.bonRetour))
                    {
                        Requisitions req = Singleton.GetInstance.GetDatabase2.GetRequisition.GetRequisitionParId(command, a1.IdTypeActivite);
                        if (req != null)
                        {
                            // The requisition status replaces the activity status: encours,
                            // enTransit and ouvert map to their Activite counterparts, and any
                            // other status becomes complete.
                            if (req.StatutDeLaRequisition == Requisitions.Statut.encours)
                                a1.Statut = Activite.Status.enCours;
                            else if (req.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                                a1.Statut = Activite.Status.entransit;
                            else if (req.StatutDeLaRequisition == Requisitions.Statut.ouvert)
                                a1.Statut = Activite.Status.ouvert;
                            else
                                a1.Statut = Activite.Status.complete;

                            if (req.StatutDeLaRequisition == Requisitions.Statut.encours)
                            {
                                // Colour follows DateEnCours: later than today gives 3, today
                                // gives 1 and earlier gives 2.
                                if (req.DateEnCours.Date > DateTime.Now.Date)
                                {
                                    a1.Couleur = 3;
                                }
                                else if (req.DateEnCours.Date == DateTime.Now.Date)
                                {
                                    a1.Couleur = 1;
                                }
                                else
                                {
                                    a1.Couleur = 2;
                                }
                            }
                            else if (req.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                            {
                                // An activity due date, when set, takes precedence over the
                                // transit date for colouring.
                                if (a1.DateDu == null)
                                {
                                    // Example: DateEnTransit four days ago with
                                    // NbrJoursAffEnTransitReq 4 lands on today and gives 1; with 2
                                    // days it lands two days ago and gives 2.
                                    if (req.DateEnTransit.AddDays(crm.NbrJoursAffEnTransitReq).Date == DateTime.Now.Date)
                                    {
                                        a1.Couleur = 1;
                                    }
                                    else if (req.DateEnTransit.AddDays(crm.NbrJoursAffEnTransitReq).Date < DateTime.Now.Date)
                                    {
                                        a1.Couleur = 2;
                                    }
                                    else
                                    {
                                        a1.Couleur = 3;
                                    }
                                }
                                else
                                {
                                    if (a1.DateDu == DateTime.Now.Date)
                                    {
                                        a1.Couleur = 1;
                                    }
                                    else if (a1.DateDu < DateTime.Now.Date)
                                    {
                                        a1.Couleur = 2;
                                    }
                                    else if (a1.DateDu > DateTime.Now.Date)
                                    {
                                        a1.Couleur = 3;
                                    }
                                }
                            }
                            else if (req.StatutDeLaRequisition == Requisitions.Statut.ouvert)
                            {
                                // Example: opened five days ago with NbrJoursAffOuvertReq 3, the
                                // threshold is two days ago, so the row gets 2; with 7 days it is
                                // two days ahead and gets 3.
                                if (req.DateOuverture.AddDays(crm.NbrJoursAffOuvertReq).Date > DateTime.Now.Date)
                                {
                                    a1.Couleur = 3;
                                }
                                else if (req.DateOuverture.AddDays(crm.NbrJoursAffOuvertReq).Date == DateTime.Now.Date)
                                {
                                    a1.Couleur = 1;
                                }
                                else
                                {
                                    a1.Couleur = 2;
                                }
                            }else
                            {
                                // Any other requisition status gets the neutral colour 4.
                                a1.Couleur = 4;
                            }
                        }
                    }

                    // Same colour rules for bonRetourClient rows through the supplier requisition,
                    // except that the activity status is not replaced.
                    foreach (Activite a1 in lstNotifications.FindAll(o => ((Activite)o).TypeAct == Activite.TypeActivite.bonRetourClient))
                    {
                        RequisitionFournisseur reqF = Singleton.GetInstance.GetDatabase2.GetRequisitionFournisseur.GetRequisitionFournisseurParId(command, a1.IdTypeActivite);
                        if (reqF.Statut == RequisitionFournisseur.Status.encours)
                        {                               
                            // DateEnCours may be null here; a null date fails both tests and falls
                            // to 2.
                            if (reqF.DateEnCours != null && reqF.DateEnCours.Value.Date > DateTime.Now.Date)
                            {
                                a1.Couleur = 3;
                            }
                            else if (reqF.DateEnCours != null && reqF.DateEnCours.Value.Date == DateTime.Now.Date)
                            {
                                a1.Couleur = 1;
                            }
                            else
                            {
                                a1.Couleur = 2;
                            }
                        }
                        else if (reqF.Statut == RequisitionFournisseur.Status.enTransit)
                        {
                            if (a1.DateDu == null)
                            {
                                // A null DateEnTransit fails both tests and gives 3.
                                if (reqF.DateEnTransit != null &&  reqF.DateEnTransit.Value.AddDays(crm.NbrJoursAffEnTransitReq).Date == DateTime.Now.Date)
                                {
                                    a1.Couleur = 1;
                                }
                                else if (reqF.DateEnTransit != null &&  reqF.DateEnTransit.Value.AddDays(crm.NbrJoursAffEnTransitReq).Date < DateTime.Now.Date)
                                {
                                    a1.Couleur = 2;
                                }
                                else
                                {
                                    a1.Couleur = 3;
                                }
                            }
                            else
                            {
                                if (a1.DateDu == DateTime.Now.Date)
                                {
                                    a1.Couleur = 1;
                                }
                                else if (a1.DateDu < DateTime.Now.Date)
                                {
                                    a1.Couleur = 2;
                                }
                                else if (a1.DateDu > DateTime.Now.Date)
                                {
                                    a1.Couleur = 3;
                                }
                            }
                        }
                        else if (reqF.Statut == RequisitionFournisseur.Status.ouvert)
                        {
                            if (reqF.DateOuverture.AddDays(crm.NbrJoursAffOuvertReq).Date > DateTime.Now.Date)
                            {
                                a1.Couleur = 3;
                            }
                            else if (reqF.DateOuverture.AddDays(crm.NbrJoursAffOuvertReq).Date == DateTime.Now.Date)
                            {
                                a1.Couleur = 1;
                            }
                            else
                            {
                                a1.Couleur = 2;
                            }
                        }
                        else
                        {
                            a1.Couleur = 4;
                        }
                    }

                    // Closes the connection and clears the bound parameters from the command
                    // before the using block disposes the Connexion.
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    // Rows keep the SQL order, newest date_du first; the requisition passes only
                    // change fields in place.
                    return lstNotifications;
                }
            }
        }
    }
}
