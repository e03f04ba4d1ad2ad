/*
 * Reads report expenses, CRM settings and notes, payment terminals and manufacturing processes
 * from MySQL through a MySqlCommand supplied by the caller and reused across calls. The query
 * methods follow one pattern: add parameters, set CommandText, open a reader, map columns by
 * ordinal position into domain objects, dispose the reader, then clear the parameters so the same
 * command can serve the next call. Columns are read by index, and several queries use select *, so
 * the column order of those tables is part of the contract. The two expense methods build the same
 * Depense rows for one transaction up to a cutoff date. UpdateActivite reads notes through the
 * client queries before writing the activity back.
 */
using MySqlConnector;
using RENSATIX;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CRM;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection.Emit;
using System.Runtime.Remoting.Contexts;
using static RENSATIX.Comptabilite.Client.Activite;
using static RENSATIX.Comptabilite.Client.Note;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using Activite = RENSATIX.Comptabilite.Client.Activite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class RapportComptabilite
        {
            /// <summary>
            /// Builds the material expense list for one transaction up to a date. It unions
            /// committed costs from the purchase and inventory tables, traced through reception and
            /// supplier invoice lines. It adds the other committed costs, negated and typed 1, and,
            /// when the boolean is true, expense lines of the transaction typed 4. After reading,
            /// repeated costs on the same order line are blanked.
            /// </summary>
            public List<frmRapportGestion2.TravauxEnCours.Depense> GetDepensesMaterielPourTravauxEnCours(MySqlCommand commande, int idTransac, DateTime date, bool versionSpecialJALRINEX)
            {
                // Both parameters are shared by every branch of the union. The time part of the
                // date is dropped, so the cutoff is a calendar date.
                commande.Parameters.Add("@idTransac", System.Data.DbType.Int32).Value = idTransac;
                commande.Parameters.Add("@date", System.Data.DbType.Date).Value = date.Date;
                commande.CommandText = "select f.IdFacture, x.idlignecommande, 0 idEcriture, 0 Type, p.descriptionfr Produit, f.numero Numero, f.Date Date, fourn.nom Nom, x.CoutReelEngager, ifnull(dtl.total_modifie, cast(rloc.quantite * dtl.cout as decimal(10,2))) soustotal, ifnull(f.transport,0) transport from (select idfacture IdFacture, idlignecommande, CoutReelEngager from tec_cout_reel_engager_achat_marchandise where idtransactions = @idTransac and date <= @date union all select idfacture IdFacture, idlignecommande, CoutReelEngager from tec_cout_reel_engager_inventaire where idtransactions = @idTransac and date <= @date) x join reception as r on r.idligne = x.idlignecommande join reception_loc as rloc on rloc.idreception = r.idreception join fournisseur_s_facture_detail as dtl on dtl.idreception_loc = rloc.idreception_loc join fournisseur_s_facture as f on f.idfacture = dtl.idfacture join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur join detail_commande as dtlC on dtlC.idlignecommande = r.idligne join produit as p on p.id = dtlC.idproduit group by x.idlignecommande, x.coutreelengager union all select f.idfacture, 0, 0, y.Type, '' Produit, f.numero Numero, f.date Date, fourn.nom Nom, y.CoutReelEngager, f.sous_total, ifnull(f.transport,0) from (select idfacture IdFacture, coutreelengagerrequisition * -1 CoutReelEngager, 1 Type from tec_cout_reel_engager_autres where idtransactions= @idTransac and date <= @date) y join fournisseur_s_facture as f on f.idfacture = y.Idfacture join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";

                if (versionSpecialJALRINEX)
                {
                    // This branch must keep the same eleven columns as the others. It yields zero
                    // ids, no invoice number or supplier, a rounded quantity-times-cost amount and
                    // zero total and transport.
                    commande.CommandText += "union all select 0, 0, 0, 4 Type, dtl.description Produit, '' Numero, t.date_transaction Date, '' Nom, cast(dtl.qte_vendue * dtl.cout as decimal(10, 2)), 0, 0 from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and dtl.est_une_depense = 1 join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where t.idtransactions = @idTransac ";
                }

                // The order by sorts the whole union by the column aliases, which also fixes which
                // row of a duplicate group keeps its cost below.
                commande.CommandText += "order by Nom, Produit, Date;";
                // The timeout stays set on the shared command after this call returns.
                commande.CommandTimeout = 120;
                var reader = commande.ExecuteReader();
                List<frmRapportGestion2.TravauxEnCours.Depense> depenses = [];
                while (reader.Read())
                {
                    // The first three columns are the invoice id, the order line id and a constant
                    // 0.
                    frmRapportGestion2.TravauxEnCours.Depense d = new frmRapportGestion2.TravauxEnCours.Depense(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    // The literal Type column is read as a short and cast to the expense type
                    // enum.
                    d.TypeDepense = (frmRapportGestion2.TravauxEnCours.Depense.Type)reader.GetInt16(3);
                    // Supplier names go into Description, and both text fields are normalised by
                    // ToLowerFirstLetterCapitalize.
                    d.Produit = reader.GetString(4).ToLowerFirstLetterCapitalize();
                    d.Numero = reader.GetString(5);
                    d.Date = reader.GetDateTime(6);
                    d.Description = reader.GetString(7).ToLowerFirstLetterCapitalize();
                    d.CoutReelEngager = reader.GetDecimal(8);
                    d.DepenseTotal = reader.GetDecimal(9);
                    d.Transport = reader.GetDecimal(10);
                    depenses.Add(d);
                }
                // The reader must be closed before the command or its connection is used again.
                reader.Dispose();
                commande.Parameters.Clear();
                foreach (var depenseParLigne in depenses.GroupBy(d => d.IdLigneCommande))
                {
                    // Line id 0 gathers the negated other costs and the type 4 rows, which are not
                    // order lines and keep their amounts.
                    if (depenseParLigne.Key == 0) continue;
                    foreach (var depensesAvecMemeCout in depenseParLigne.ToList().GroupBy(d => d.CoutReelEngager))
                    {
                        var list = depensesAvecMemeCout.ToList();
                        if (list.Count <= 1) continue;
                        for (int d = 1; d < list.Count; d++)
                        {
                            list[d].CoutReelEngager = null;
                        }
                    }

                }
                return depenses;
            }

            /// <summary>
            /// Builds the installation expense list for one transaction up to a date. It takes
            /// committed installation costs with their supplier invoice, adds one type 3 row per
            /// finish date of installer orders, and, when the boolean is true, adds type 4 expense
            /// lines. Unlike the material list, no cost is blanked.
            /// </summary>
            public List<frmRapportGestion2.TravauxEnCours.Depense> GetDepensesInstallationPourTravauxEnCours(MySqlCommand commande, int idTransac, DateTime date, bool versionSpecialJALRINEX)
            {
                commande.Parameters.Add("@idTransac", System.Data.DbType.Int32).Value = idTransac;
                commande.Parameters.Add("@date", System.Data.DbType.Date).Value = date.Date;
                // The description prefers the detailed installation item and falls back to the
                // transaction line through the left join. The type 3 branch sums only paid
                // installer lines whose work ended by the cutoff. For example, 2 × 40.00 and 1 ×
                // 15.50 ending on the same date give one row of 95.50.
                commande.CommandText = "select ins.idfacture IdFacture, 0, 0, 0 Type, ifnull(insD.description, dtl.description) Produit, f.numero Numero, f.date Date, fourn.nom Nom, CoutReelEngager, f.sous_total, ifnull(f.transport,0) from tec_cout_reel_engager_installation as ins join transactions_detail as dtl on dtl.idtransactions_detail = ins.idtransaction_detail join fournisseur_s_facture as f on f.idfacture = ins.idfacture join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur left join transactions_installation_detaille as insD on insD.idtransactions_installation_detaille = ins.idinstallation_detaille where idtransactions = @idTransac and ins.date <= @date union all select 0, 0, 0, 3 Type, concat('Travaux se terminant le ', c.fin_travaux) Produit, '' Numero, c.fin_travaux Date, '' Nom, sum(cast(co.quantite * co.cout as decimal(10, 2))), 0, 0 FROM commande_poseur_detail as co join commande_poseur as c on c.idcommande_poseur = co.idcommande_poseur and c.idtransaction = @idTransac and c.fin_travaux <= @date where co.payer = 1 group by c.fin_travaux ";

                if (versionSpecialJALRINEX)
                {
                    // The shape matches the material version with a different category filter. The
                    // verbatim prefix changes nothing in this string.
                    commande.CommandText += @"union all select 0, 0, 0, 4 Type, dtl.description Produit, '' Numero, t.date_transaction Date, '' Nom, cast(dtl.qte_vendue * dtl.cout as decimal(10, 2)), 0, 0 from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and dtl.est_une_depense = 1 join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) where t.idtransactions = @idTransac ";
                }

                commande.CommandText += "order by Nom, Produit, Date;";
                commande.CommandTimeout = 120;
                var reader = commande.ExecuteReader();
                List<frmRapportGestion2.TravauxEnCours.Depense> depenses = [];
                while (reader.Read())
                {
                    frmRapportGestion2.TravauxEnCours.Depense d = new frmRapportGestion2.TravauxEnCours.Depense(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
                    d.TypeDepense = (frmRapportGestion2.TravauxEnCours.Depense.Type)reader.GetInt16(3);
                    d.Produit = reader.GetString(4).ToLowerFirstLetterCapitalize();
                    d.Numero = reader.GetString(5);
                    d.Date = reader.GetDateTime(6);
                    d.Description = reader.GetString(7).ToLowerFirstLetterCapitalize();
                    d.CoutReelEngager = reader.GetDecimal(8);
                    d.DepenseTotal = reader.GetDecimal(9);
                    d.Transport = reader.GetDecimal(10);
                    depenses.Add(d);
                }
                reader.Dispose();
                // Clearing keeps these two parameter names from colliding on the next call with
                // the same command.
                commande.Parameters.Clear();
                return depenses;
            }
        }

        public class Crm
        {
            public Crm()
            { }
            /// <summary>
            /// Reads the single settings row with id 1 and returns null when that row does not
            /// exist.
            /// </summary>
            public ParametreCrm GetParametre(MySqlCommand commande)
            {
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.CommandText = "select * from parametres_crm where idparametres_crm = @idParam";
                var reader = commande.ExecuteReader();
                ParametreCrm pm = null;
                if (reader.Read())
                {
                    // Constructor arguments follow column positions, except that columns 4 and 5
                    // are passed in swapped order. Columns 21 and 22 come after 17 because the
                    // nullable columns 18 to 20 are handled separately.
                    pm = new ParametreCrm(reader.GetInt32(0), reader.GetInt16(1), reader.GetInt32(2), reader.GetInt16(3), reader.GetInt16(5), reader.GetInt16(4), reader.GetInt16(6), reader.GetInt16(7), (Activite.Status)reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10), reader.GetInt32(11), (Activite.Status)reader.GetInt32(12), reader.GetInt32(13), reader.GetInt32(14), reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17), reader.GetInt32(21), reader.GetInt32(22));

                    if (!reader.IsDBNull(18)) pm.DisqueDurPstFile = reader.GetString(18);
                    // A null interval sets intervalEstNull, so callers can tell a missing interval
                    // from the enum default.
                    if (!reader.IsDBNull(19)) pm.IntervalTachePlanifiePstFile = (ParametreCrm.Interval)reader.GetInt16(19); else pm.intervalEstNull = true;
                    if (!reader.IsDBNull(20)) pm.DernierRefreshPSTFile = reader.GetDateTime(20);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return pm;
            }

            /// <summary>
            /// Returns true when at least one usager_groupe row links the user to group id 1. No
            /// column is read, only whether a row exists.
            /// </summary>
            public bool UsagerResponsableCommande(MySqlCommand commande, int idusager)
            {
                commande.Parameters.Add("@usager", MySqlDbType.Int32).Value = idusager;
                commande.CommandText = "select * from usager_groupe where idusager = @usager and idGroupe = 1";
                var reader = commande.ExecuteReader();
                bool responsable = false;
                if (reader.Read())
                {
                    responsable = true;
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return responsable;
            }

            /// <summary>
            /// When the activity has an upcoming note, that note's status, date, body, id and
            /// category are copied onto it. Otherwise the activity is marked complete, loses its
            /// due date and takes its body, id and category from its last note. In both cases the
            /// modification time is stamped and Update2 saves it.
            /// </summary>
            public void UpdateActivite(MySqlCommand commande, Activite activite)
            {
                // A new GetDatabase2 gives access to the client queries. They run on the same
                // command, and therefore on the caller's connection.
                GetDatabase2 _get = new GetDatabase2();
                Note note = _get.GetClient.GetProchaineNoteParIdActivite(commande, activite.IdActivite);
                if (note != null)
                {

                    activite.Statut = note.StatutNote;
                    activite.DateDu = note.DateNote;
                    activite.Details_note = note.Corps;
                    activite.IdNote = note.IdNote;
                    activite.Categorie = note.CategoryNote;

                }
                else
                {
                    // cette activite n'a donc pas de note à venir
                    //mettre status a  complet
                    activite.Statut = Activite.Status.complete;
                    activite.DateDu = null;
                    Note note2 = _get.GetClient.GetLastNoteParIdActivite(commande, activite.IdActivite);//quon considere la derniere
                    activite.Details_note = note2.Corps;
                    activite.IdNote = note2.IdNote;
                    activite.Categorie = note2.CategoryNote;


                }
                // Local time is used for the modification stamp.
                activite.DateModification = DateTime.Now;//date modifier
                activite.Update2(commande, null, null, true);//update


            }

            /// <summary>
            /// Joins the participant names of a rendezvous note into one comma-separated string.
            /// </summary>
            public string getParticipant(MySqlCommand commande, int idnote)
            {
                commande.Parameters.Add("@idnote", MySqlDbType.Int32).Value = idnote;
                commande.CommandText = "select group_concat(participant separator ', ') from client_s_note_rendezvous_participants where idnote = @idnote ";
                var reader = commande.ExecuteReader();
                // An aggregate without group by returns one row, NULL when there are no
                // participants, so the result then stays a single space.
                string p = " ";
                if (reader.Read())
                {

                    if (!reader.IsDBNull(0))
                    {
                        p = reader.GetString(0);
                    }
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return p;
            }

            /// <summary>
            /// The inner query takes, per activity, the earliest date among rendezvous with status
            /// 0. The outer query keeps status 0 rendezvous whose date equals such a minimum, then
            /// keeps the notes of the requested activity. Only the first matching row is returned,
            /// or null when none matches.
            /// </summary>
            public Note getNoteProchainRendezvous(MySqlCommand commande, int idactivite)//Pour récupérer la note de prochain rendez-vous.
            {
                commande.Parameters.Add("@idactivite", MySqlDbType.Int32).Value = idactivite;
                commande.CommandText = "select n.* from client_s_note as n join (select rdvous.idnote_rendezvous from client_s_note_rendezvous as rdvous join (select min(rv.date_rv) MINIMUM , rv.idnote_rendezvous, n2.idactivite,n2.note from  (select * from client_s_note_rendezvous as rdv ) as rv  join client_s_note as n2 on n2.idclient_note = rv.idnote_rendezvous where rv.statut = 0 group by n2.idactivite) as temp on temp.MINIMUM = rdvous.date_rv where rdvous.statut = 0) as rendezvous on rendezvous.idnote_rendezvous = n.idclient_note where n.idactivite = @idactivite ";
                var reader = commande.ExecuteReader();
                Note n = null;
                if (reader.Read())
                {
                    // Column 8 is not read and null is passed in its place. Columns 9, 11 and 12
                    // are assigned after construction.
                    n = new Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4), (Note.Type)reader.GetInt16(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7), null, (Activite.Status)reader.GetInt16(10), (Activite.Category)reader.GetInt16(13));
                    if (!reader.IsDBNull(9))
                    {
                        n.DateNote = reader.GetDateTime(9);
                    }
                    n.IdUsagerModif = reader.GetInt32(11);
                    if (!reader.IsDBNull(12))
                    {
                        n.DateDeModification = reader.GetDateTime(12);
                    }
                    else { n.DateDeModification = null; }
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return n;
            }
        }

        /// <summary>
        /// Reads payment terminals. Columns 6 and 7 are nullable strings, and column 8 is a small
        /// integer turned into a boolean where any nonzero value is true.
        /// </summary>
        public class POS
        {
            public POS()
            {

            }

            /// <summary>
            /// Returns the terminal with the given id, or null when there is none.
            /// </summary>
            public TerminalPaiement GetTerminalParIdTerminal(MySqlCommand commande, int idterminal)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idterminal;
                commande.CommandText = "SELECT * FROM terminal_paiement where idterminal = @id";
                var reader = commande.ExecuteReader();
                TerminalPaiement t = null;
                if (reader.Read())
                {
                    t = new TerminalPaiement(reader.GetInt32(0), reader.GetString(1), (TerminalPaiement.Type)reader.GetInt16(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.IsDBNull(7) ? null : reader.GetString(7), Convert.ToBoolean(reader.GetInt16(8)));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return t;
            }

            /// <summary>
            /// Returns only the active terminals of one branch, or an empty list when there are
            /// none.
            /// </summary>
            public List<TerminalPaiement> GetLstTerminauxParSuccursale(MySqlCommand commande, int idsuccursale)
            {
                commande.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = idsuccursale;
                commande.CommandText = "SELECT * FROM terminal_paiement where idsuccursale = @idsucc and actif = 1;";
                var reader = commande.ExecuteReader();
                List<TerminalPaiement> terminaux = new List<TerminalPaiement>();
                while (reader.Read())
                {
                    terminaux.Add(new TerminalPaiement(reader.GetInt32(0), reader.GetString(1), (TerminalPaiement.Type)reader.GetInt16(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.IsDBNull(7) ? null : reader.GetString(7), Convert.ToBoolean(reader.GetInt16(8))));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return terminaux;
            }

            /// <summary>
            /// Returns every terminal, active or not. No parameter is added, so none needs
            /// clearing.
            /// </summary>
            public List<TerminalPaiement> GetLstTerminaux(MySqlCommand commande)
            {
                commande.CommandText = "SELECT * FROM terminal_paiement";
                var reader = commande.ExecuteReader();
                List<TerminalPaiement> terminaux = new List<TerminalPaiement>();
                while (reader.Read())
                {
                    terminaux.Add(new TerminalPaiement(reader.GetInt32(0), reader.GetString(1), (TerminalPaiement.Type)reader.GetInt16(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.IsDBNull(7) ? null : reader.GetString(7), Convert.ToBoolean(reader.GetInt16(8))));
                }
                reader.Dispose();
                return terminaux;
            }
        }

        public partial class Fabrication
        {
            /// <summary>
            /// Columns 6 and 11 are nullable strings and columns 7 to 10 are read as booleans.
            /// Returns null when no process has the id.
            /// </summary>
            public ProcedeFabrication GetProcedeFabricationParID(MySqlCommand commande, int idprocede)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idprocede;
                commande.CommandText = "SELECT * FROM procede_fabrication where idprocede = @id";
                var reader = commande.ExecuteReader();
                ProcedeFabrication o = null;
                if (reader.Read())
                {
                    o = new ProcedeFabrication(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetInt32(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.GetBoolean(7), reader.GetBoolean(8), reader.GetBoolean(9), reader.GetBoolean(10), reader.IsDBNull(11) ? null : reader.GetString(11));
                }


                reader.Dispose();
                commande.Parameters.Clear();
                return o;
            }

            /// <summary>
            /// Uses the same column mapping as the lookup by id. If several rows share the code,
            /// only the first one read is returned.
            /// </summary>
            public ProcedeFabrication GetProcedeFabricationParCode(MySqlCommand commande, string code)
            {
                commande.Parameters.Add("@code", MySqlDbType.String).Value = code;
                commande.CommandText = "SELECT * FROM procede_fabrication where code = @code";
                var reader = commande.ExecuteReader();
                ProcedeFabrication o = null;
                if (reader.Read())
                {
                    o = new ProcedeFabrication(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetInt32(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.GetBoolean(7), reader.GetBoolean(8), reader.GetBoolean(9), reader.GetBoolean(10), reader.IsDBNull(11) ? null : reader.GetString(11));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return o;
            }
        }
    }
}
