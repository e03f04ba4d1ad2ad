/*
 * Reads installation requests, their detail lines and linked attachments, expense lines,
 * manufacturing-process lines and user records from MySQL, all through a MySqlCommand the caller
 * supplies. Each method adds its own named parameters, replaces CommandText, runs ExecuteReader
 * and maps rows by column ordinal into entity objects. It then disposes the reader and clears the
 * parameters, which lets the caller reuse the same command for the next call. Ordinals follow the
 * column order of the tables or of the select lists, so a change to a table or query shifts every
 * index read after it.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns the supplier's installation requests whose status is anything but refused
            /// and whose whole period, from start to end, falls inside the debut to fin window. The
            /// returned list is empty when no row matches.
            /// </summary>
            public List<Transaction.DemandeInstallation> GetLstDemandeInstallationNonRefuseParIdFournisseur(MySqlCommand commande, int idfournisseur, DateTime debut, DateTime fin)
            {
                commande.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = idfournisseur;
                // The refused enum value is sent as a 16-bit integer so that it compares against
                // the numeric status column.
                commande.Parameters.Add("@refuse", MySqlDbType.Int16).Value = Convert.ToInt16(Transaction.DemandeInstallation.Statut.refuse);
                // Only the day portion is kept, and the query also wraps both sides in date(). A
                // debut that carries 14:00 therefore still admits a request starting at 09:00 on
                // the same day.
                commande.Parameters.Add("@du", MySqlDbType.Date).Value = debut.Date;
                commande.Parameters.Add("@au", MySqlDbType.Date).Value = fin.Date;

                // This tests containment, not overlap. A request that starts one day before debut,
                // or ends one day after fin, is excluded even though most of its period lies in
                // the window.
                commande.CommandText = "select tdi.* from transactions_demande_installation as tdi where tdi.idfournisseur = @idfournisseur and tdi.statut != @refuse and date(tdi.datedebut) >= date(@du) and date(tdi.datefin) <= date(@au);";
                var lecteur = commande.ExecuteReader();
                List<Transaction.DemandeInstallation> lstDIntallations = new List<Transaction.DemandeInstallation>();

                while (lecteur.Read())
                {
                    // The nullable columns (5, 6, 10 and 12 to 15) go into the constructor as null
                    // or false and are filled in below only when the database holds a value.
                    // Reading them directly would throw on a NULL.
                    Transaction.DemandeInstallation depense = new Transaction.DemandeInstallation(lecteur.GetInt32(0),
                                                        lecteur.GetString(1),
                                                        lecteur.GetInt32(2),
                                                        lecteur.GetDateTime(3),
                                                        lecteur.GetDateTime(4),
                                                        null,
                                                        false,
                                                        (Transaction.DemandeInstallation.Statut)lecteur.GetInt16(7),
                                                        lecteur.GetInt32(8),
                                                        lecteur.GetDateTime(9),
                                                        null,
                                                        lecteur.GetInt32(11),
                                                        null,
                                                        null,
                                                        null,
                                                        null,
                                                        lecteur.GetBoolean(16));

                    if (!lecteur.IsDBNull(5))
                        depense.Commentaire = lecteur.GetString(5);
                    // The flag is stored as a small integer, and any nonzero value becomes true.
                    if (!lecteur.IsDBNull(6))
                        depense.DemandeModifie = Convert.ToBoolean(lecteur.GetInt16(6));
                    if (!lecteur.IsDBNull(10))
                        depense.IdHoraire = lecteur.GetInt32(10);
                    if (!lecteur.IsDBNull(12))
                        depense.CommentaireFournisseur = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13))
                        depense.DateEnvoye = lecteur.GetDateTime(13);
                    if (!lecteur.IsDBNull(14))
                        depense.DateAccepteRefus = lecteur.GetDateTime(14);
                    if (!lecteur.IsDBNull(15))
                        depense.IdCommandePoseur = lecteur.GetInt32(15);

                    lstDIntallations.Add(depense);
                }
                // The reader has to be closed before the connection can run another command.
                // Clearing the parameters afterwards stops them from colliding with the names the
                // next method adds.
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstDIntallations;
            }

            /// <summary>
            /// Returns the single detail row with this id, or null when none exists. Only the first
            /// row is read.
            /// </summary>
            public Transaction.DemandeInstallation.Detail GetDemandeInstallationDetailParIdDetail(MySqlCommand commande, int iddetail)
            {
                commande.Parameters.Add("@iddetail", MySqlDbType.Int32).Value = iddetail;

                commande.CommandText = "select * from transactions_demande_installation_detail where iddetail = @iddetail;";
                var lecteur = commande.ExecuteReader();
                Transaction.DemandeInstallation.Detail detDemande = null;
                if (lecteur.Read())
                {
                    detDemande = new Transaction.DemandeInstallation.Detail(
                        lecteur.GetInt32(0),
                        lecteur.GetInt32(1),
                        lecteur.GetString(2));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return detDemande;
            }

            /// <summary>
            /// Collects every detail row that belongs to one installation request, in the order the
            /// database returns them. The list is empty when the request has no details.
            /// </summary>
            public List<Transaction.DemandeInstallation.Detail> GetLstDemandeInstallationDetailParIddemande(MySqlCommand commande, int iddemande)
            {
                commande.Parameters.Add("@iddemande", MySqlDbType.Int32).Value = iddemande;

                commande.CommandText = "select * from transactions_demande_installation_detail where iddemande_installation = @iddemande;";
                var lecteur = commande.ExecuteReader();
                List<Transaction.DemandeInstallation.Detail> lstdemande = new List<Transaction.DemandeInstallation.Detail>();
                while (lecteur.Read())
                {
                    Transaction.DemandeInstallation.Detail detDemande = new Transaction.DemandeInstallation.Detail(
                        lecteur.GetInt32(0),
                        lecteur.GetInt32(1),
                        lecteur.GetString(2));

                    lstdemande.Add(detDemande);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstdemande;
            }

            /// <summary>
            /// Builds the note-plus-attachment entries that are linked to one installation request,
            /// for sending by email. The binary content is fetched only when loadAttachment is
            /// true. Otherwise only the metadata comes back.
            /// </summary>
            public List<Note_PJ> GetLstDemandeInstallationPieceJointePourCourriel(MySqlCommand commande, int idTransac, int iddemande_ins, bool loadAttachment = false)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@iddemande_ins", MySqlDbType.Int32).Value = iddemande_ins;
                // Activity type 1 restricts the notes to activities of that type that are attached
                // to the given transaction.
                commande.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 3;

                // Columns 4, 6 and 7 are constants ('' and the literals 3 and 0) that fill
                // constructor slots with no source column.
                commande.CommandText = "select n.idclient_note,pj.idclient_s_note_pj,pj.nom,n.note,'',n.date,3,0,n.idusager,";
                // Selecting a literal NULL in place of the blob keeps the column count fixed.
                // Because of that, the user name stays at ordinal 10, the type at 11 and the
                // extension at 12 whichever branch is taken.
                if (!loadAttachment)
                    commande.CommandText += "NULL,";
                else
                    commande.CommandText += "pj.piece_jointe,";
                // The left join on usager together with ifnull yields an empty author name when
                // the note's user row is missing. The inner joins keep only attachments whose note
                // activity matches the transaction and type, and that are linked to this request.
                // A note with several such attachments produces one row per attachment.
                commande.CommandText += "ifnull(concat(u.prenom, ' ', u.nom), ''),1 Type,pj.extension from client_s_note as n " +
                    "join client_s_note_pj as pj on pj.idnote = n.idclient_note " +
                    "left join usager as u on u.id = n.idusager " +
                    "join client_s_activite as a on a.idactivite = n.idactivite and a.type_activite = @typeActivite and a.idtransaction = @idTransac " +
                    "join transactions_demande_installation_pj as tdipj on tdipj.idpiece_jointe = pj.idclient_s_note_pj " +
                    "where tdipj.iddemande_installation = @iddemande_ins; ";
                var lecteur = commande.ExecuteReader();
                List<Note_PJ> lstnoteespj = new List<Note_PJ>();
                while (lecteur.Read())
                {
                    Note_PJ notePj = new Note_PJ(lecteur.GetInt32(0),
                       lecteur.GetInt32(1),
                       lecteur.GetString(2),
                       lecteur.GetString(3),
                       lecteur.GetString(4),
                       lecteur.GetDateTime(5),
                       lecteur.GetInt32(6),
                       lecteur.GetInt32(7),
                       lecteur.GetString(10), null);

                    // This is always NULL when loadAttachment is false, so PieceJointe then stays
                    // unset.
                    if (!lecteur.IsDBNull(9))
                        notePj.PieceJointe = (byte[])(lecteur.GetValue(9));
                    // Every row carries the literal 1 selected as Type, so every entry gets the
                    // same attachment type.
                    notePj.TypePieceJointe = (Note_PJ.TypePJ)lecteur.GetInt16(11);

                    // When the note text is empty or whitespace, the titre value (already set by
                    // the constructor) takes its place. Email content built from these entries
                    // therefore has some text.
                    if (String.IsNullOrWhiteSpace(notePj.note))
                        notePj.note = notePj.titre;

                    if (!lecteur.IsDBNull(12))
                        notePj.Extension = lecteur.GetString(12);
                    lstnoteespj.Add(notePj);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstnoteespj;
            }

            /// <summary>
            /// Lists the expense records attached to the detail lines of one transaction, shaped
            /// for display. Each expense row is reached through its detail line via
            /// idlignetransaction.
            /// </summary>
            public List<Transaction.Depense.VirtualMode> GetDepenseParTransactionPourAffichage(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", System.Data.DbType.Int32).Value = idTransac;

                // ifnull turns a missing cost into 0 and a missing description into an empty
                // string, which lets GetDecimal and GetString succeed. A user with no first name
                // gives a name with a leading space, as in " Nom". The inner join on usager drops
                // expenses whose user row does not exist.
                commande.CommandText = "select d.idtransactions_depense, d.timestamp, ifnull(dtl.cout,0), ifnull(dtl.description,''), concat(ifnull(u.prenom,''), ' ', ifnull(u.nom,'')), d.idfacture_fournisseur, d.idecriture_comptable, d.idlignetransaction " +
                    "from transactions as t " +
                    "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                    "join transactions_depense as d on d.idlignetransaction = dtl.idtransactions_detail " +
                    "join usager as u on u.id = d.idusager " +
                    "where t.idtransactions = @idTransac;";
                var lecteur = commande.ExecuteReader();
                List<Transaction.Depense.VirtualMode> lstdepense = new List<Transaction.Depense.VirtualMode>();
                while (lecteur.Read())
                {
                    Transaction.Depense.VirtualMode depense = new Transaction.Depense.VirtualMode(lecteur.GetInt32(0));
                    depense.TimeStamp = lecteur.GetDateTime(1);
                    depense.Prix = lecteur.GetDecimal(2);
                    depense.Description = lecteur.GetString(3);
                    depense.Usager = lecteur.GetString(4);
                    // The supplier invoice and the accounting entry may not exist yet, so both
                    // stay unset when NULL.
                    if (!lecteur.IsDBNull(5))
                        depense.IdFactureFournisseur = lecteur.GetInt32(5);
                    if (!lecteur.IsDBNull(6))
                        depense.IdEcritureComptable = lecteur.GetInt32(6);
                    depense.IdLigneTransaction = lecteur.GetInt32(7);
                    lstdepense.Add(depense);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstdepense;
            }

            /// <summary>
            /// Returns the manufacturing processes of one transaction detail line. The description
            /// is in English when requested and available. When avecinformationdeproduction is
            /// true, each process also gets a production status taken from the production tables.
            /// </summary>
            public List<Transaction.Detail.DetailProcedeFabrication> GetLstProcedeParIdTransactionDetail(MySqlCommand commande, int idlignetransaction, bool isAnglais, bool avecinformationdeproduction = true)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idlignetransaction;
                // The bool becomes 1 or 0 so that the SQL can test @isAnglais = 1. The English
                // description is used only when it is not NULL, and the French one otherwise.
                commande.Parameters.Add("@isAnglais", MySqlDbType.Int16).Value = Convert.ToInt16(isAnglais);

                // The select list assumes tdpf.* yields exactly seven columns, read below as
                // ordinals 0 to 6. The computed columns then land at 7 to 11.
                commande.CommandText = "select tdpf.*,if(@isAnglais = 1 and pf.description_an is not null,pf.description_an,pf.description),pf.code,um.codefr,pf.option_supplementaire,pf.fabrique_soustraitance ";
                if (avecinformationdeproduction)
                {
                    // The subquery returns 1 when at least one production detail row exists for
                    // this product and process, and NULL otherwise. It becomes ordinal 13 after
                    // the completion flag at 12.
                    commande.CommandText += ", pfp.complete, (select 1 from produit_fabrication_procede_detail as pfpd where pfpd.idfabrication_produit = pfp.idfabrication_produit and pfpd.idprocede_fabrication = pfp.idprocede_fabrication limit 1)";
                }
                commande.CommandText += " from transactions_detail_procede_fabrication as tdpf " +
                    "join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication " +
                    "join unite_vente as um on um.id = pf.idunite_mesure ";
                if (avecinformationdeproduction)
                {
                    // A left join lets processes with no production record still appear, with NULL
                    // in columns 12 and 13. A process with several production records appears once
                    // for each record.
                    commande.CommandText += " left join produit_fabrication_procede as pfp on pfp.idtransaction_detail_procede = tdpf.idtransactions_detail_procede ";
                }
                commande.CommandText += " where tdpf.idtransactions_detail = @idLigneTransac;";
                var lecteur = commande.ExecuteReader();
                List<Transaction.Detail.DetailProcedeFabrication> lstprocede = new List<Transaction.Detail.DetailProcedeFabrication>();
                while (lecteur.Read())
                {
                    Transaction.Detail.DetailProcedeFabrication procede = new Transaction.Detail.DetailProcedeFabrication(
                        lecteur.GetInt32(0),
                                lecteur.GetInt32(1),
                                lecteur.GetInt32(2),
                                lecteur.GetDecimal(3),
                                lecteur.GetDecimal(4),
                                lecteur.GetInt32(5),
                                lecteur.IsDBNull(6) ? null : lecteur.GetString(6));
                    procede.DescriptionProcede = lecteur.GetString(7);
                    procede.Code = lecteur.GetString(8);
                    procede.UM = lecteur.GetString(9);
                    procede.OptionObligatoire = lecteur.GetBoolean(10);
                    procede.FabriqueSousTraitance = lecteur.GetBoolean(11);
                    // Every process starts as waiting. Without production info it stays waiting.
                    procede.Statut = Transaction.Detail.DetailProcedeFabrication.StatutProduction.enattente;
                    if (avecinformationdeproduction)
                    {
                        // For example, complete = 1 gives complete. complete = 0 or NULL with a
                        // detail row present gives in progress. No production row at all leaves
                        // waiting.
                        if (!lecteur.IsDBNull(12) && lecteur.GetBoolean(12))
                            procede.Statut = Transaction.Detail.DetailProcedeFabrication.StatutProduction.complete;
                        else if (!lecteur.IsDBNull(13))
                            procede.Statut = Transaction.Detail.DetailProcedeFabrication.StatutProduction.encours;

                    }
                    lstprocede.Add(procede);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstprocede;
            }

            /// <summary>
            /// Checks whether the transaction line has at least one manufacturing process. limit 1
            /// stops at the first match, and HasRows answers without reading the row.
            /// </summary>
            public bool ProcedesExistePourLigneTransaction(MySqlCommand commande, int idlignetransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idlignetransaction;

                commande.CommandText = "select tdpf.idtransactions_detail_procede from transactions_detail_procede_fabrication as tdpf where idtransactions_detail = @idLigneTransac limit 1;";
                var lecteur = commande.ExecuteReader();
                bool existe = false;
                if (lecteur.HasRows)
                {
                    existe = true;
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return existe;
            }
        }
        public partial class Usager
        {
            public Usager()
            {

            }

            /// <summary>
            /// Loads one user by id, or returns null when no row matches. The mapping reads
            /// ordinals 0 to 36 of SELECT * and skips 25 and 35, so the usager table's column order
            /// must stay as listed.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerParId(MySqlCommand commande, int id)
            {
                _ = commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

                commande.CommandText = "SELECT * FROM usager WHERE Id=@id";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Usager usager = null;
                if (lecteur.Read())
                {
                    // Column 21 is nullable and defaults to 0. Columns 32 to 34 become an empty
                    // TimeSpan? when NULL. Every other column read here must be non-NULL, or the
                    // Get call throws.
                    usager = new RENSATIX.Entites.Usager(lecteur.GetInt32(0),      // id
                        lecteur.GetString(1),                                       // nom
                        lecteur.GetInt32(2),                                        // id_groupe
                        lecteur.GetString(3),                                       // groupe
                        lecteur.GetString(4),                                       // mdp
                        Convert.ToBoolean((lecteur.GetInt16(5))),                   // estGerant
                        Convert.ToBoolean((lecteur.GetInt16(6))),                   // estAdmin
                        lecteur.GetString(7),                                       // courriel
                        lecteur.GetDouble(8),                                       // tauxHoraire
                        (RENSATIX.Entites.Usager.DefaultMenu)lecteur.GetInt32(9),             // defaultMenu
                        lecteur.GetString(10),                                      // prenom
                        lecteur.GetString(11),                                      // nomComplet
                        lecteur.GetString(12),                                      // numero_telephone
                        lecteur.GetBoolean(13),                                     // Utiliser le téléphone aussi pour le client
                        lecteur.GetInt32(14),                                       // idcompte_courriel
                        lecteur.GetBoolean(15),                                     // actif
                        Convert.ToBoolean((lecteur.GetInt16(16))),                  // touslesdroits
                        Convert.ToBoolean((lecteur.GetInt16(17))),                  // Ressource partagé avec import
                        lecteur.GetInt32(18),                                       // idressourcerendezvous
                        Convert.ToBoolean((lecteur.GetInt16(19))),                  // AfficheDialogueModeRecrutement
                        lecteur.GetString(20),                                      // IdFacebookDrabetix
                        lecteur.IsDBNull(21) ? 0 : lecteur.GetInt32(21),            // Idfournisseur pour le mode recrutement
                        lecteur.GetString(22),                                      // matériel côté webplanning
                        lecteur.GetInt16(23),                                       // grandeur matériel
                        lecteur.GetString(24),                                      // localisation matériel
                        lecteur.GetString(26),                                      // Accès à partir de l'application
                        (RENSATIX.Entites.Usager.PlatformeCourriel)lecteur.GetInt16(27),       // PlateformeCourriel
                        lecteur.GetString(28),                                      // CourrielConfig
                        (RENSATIX.Entites.Usager.Visibilite)lecteur.GetInt16(29), //Visibilite
                        (RENSATIX.Entites.Usager.License)lecteur.GetInt16(30), //License
                        (RENSATIX.Entites.Usager.TypeEmploye)lecteur.GetInt16(31), //Type d'employe
                        lecteur.IsDBNull(32) ? new TimeSpan?() : lecteur.GetTimeSpan(32), // Début pause midi
                        lecteur.IsDBNull(33) ? new TimeSpan?() : lecteur.GetTimeSpan(33), // Fin pause midi
                        lecteur.IsDBNull(34) ? new TimeSpan?() : lecteur.GetTimeSpan(34), // Taxe de déplacement (temps)
                        null, // Condition en sortie de default bd
                        Convert.ToBoolean(lecteur.GetInt16(36)), // Dernier horaire saisie
                        null // Identifiant employé pointage
                    );
                }

                // MapAdditionalFields receives the reader while it is still positioned on the user
                // row. It must therefore run before Dispose, and only when a row was actually
                // read.
                if (usager != null)
                    RENSATIX.Entites.Usager.MapAdditionalFields(usager, lecteur);

                lecteur.Dispose();
                commande.Parameters.Clear();
                return usager;
            }

            /// <summary>
            /// Loads a user by email address with the same column mapping as GetUsagerParId. Only
            /// the first matching row is read. With no ORDER BY, which user comes back when several
            /// share an address is not fixed. Null is returned when none match.
            /// </summary>
            public RENSATIX.Entites.Usager GetUsagerParCourriel(MySqlCommand commande, string courriel)
            {
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = courriel;

                commande.CommandText = "SELECT * FROM usager where courriel = @courriel;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Usager usager = null;
                if (lecteur.Read())
                {

                    usager = new RENSATIX.Entites.Usager(lecteur.GetInt32(0),      // id
                        lecteur.GetString(1),                                       // nom
                        lecteur.GetInt32(2),                                        // id_groupe
                        lecteur.GetString(3),                                       // groupe
                        lecteur.GetString(4),                                       // mdp
                        Convert.ToBoolean((lecteur.GetInt16(5))),                   // estGerant
                        Convert.ToBoolean((lecteur.GetInt16(6))),                   // estAdmin
                        lecteur.GetString(7),                                       // courriel
                        lecteur.GetDouble(8),                                       // tauxHoraire
                        (RENSATIX.Entites.Usager.DefaultMenu)lecteur.GetInt32(9),             // defaultMenu
                        lecteur.GetString(10),                                      // prenom
                        lecteur.GetString(11),                                      // nomComplet
                        lecteur.GetString(12),                                      // numero_telephone
                        lecteur.GetBoolean(13),                                     // Utiliser le téléphone aussi pour le client
                        lecteur.GetInt32(14),                                       // idcompte_courriel
                        lecteur.GetBoolean(15),                                     // actif
                        Convert.ToBoolean((lecteur.GetInt16(16))),                  // touslesdroits
                        Convert.ToBoolean((lecteur.GetInt16(17))),                  // Ressource partagé avec import
                        lecteur.GetInt32(18),                                       // idressourcerendezvous
                        Convert.ToBoolean((lecteur.GetInt16(19))),                  // AfficheDialogueModeRecrutement
                        lecteur.GetString(20),                                      // IdFacebookDrabetix
                        lecteur.IsDBNull(21) ? 0 : lecteur.GetInt32(21),            // Idfournisseur pour le mode recrutement
                        lecteur.GetString(22),                                      // matériel côté webplanning
                        lecteur.GetInt16(23),                                       // grandeur matériel
                        lecteur.GetString(24),                                      // localisation matériel
                        lecteur.GetString(26),                                      // Accès à partir de l'application
                        (RENSATIX.Entites.Usager.PlatformeCourriel)lecteur.GetInt16(27),       // PlateformeCourriel
                        lecteur.GetString(28),                                      // CourrielConfig
                        (RENSATIX.Entites.Usager.Visibilite)lecteur.GetInt16(29), //Visibilite
                        (RENSATIX.Entites.Usager.License)lecteur.GetInt16(30) //License
                        , (RENSATIX.Entites.Usager.TypeEmploye)lecteur.GetInt16(31) //Type d'employé
                        , lecteur.IsDBNull(32) ? new TimeSpan?() : lecteur.GetTimeSpan(32) // Début pause midi
                        , lecteur.IsDBNull(33) ? new TimeSpan?() : lecteur.GetTimeSpan(33) // Fin pause midi
                        , lecteur.IsDBNull(34) ? new TimeSpan?() : lecteur.GetTimeSpan(34) // Taxe de déplacement (temps)
                        , null // Condition en sortie de default bd
                        , Convert.ToBoolean(lecteur.GetInt16(36)) // Dernier horaire saisie
                        , null // Identifiant employé pointage
                        );
                }

                // As in the lookup by id, the extra fields are mapped from the open reader before
                // it is disposed.
                if (usager != null)
                    RENSATIX.Entites.Usager.MapAdditionalFields(usager, lecteur);

                lecteur.Dispose();
                commande.Parameters.Clear();
                return usager;
            }
        }
    }
}
